/*
 * Finds parameters whose display name, or formatted first value plus unit, contains a search text,
 * and keeps the hits for later lookup. DoSearch rebuilds a dictionary of hits keyed by parameter
 * index and a comma-separated FilterString of those indexes. GetSearchResult then checks an index
 * against the latest result. A null or empty search clears both, so every index reports false
 * until the next non-empty search.
 */
using System.Collections.Generic;
namespace valviRel.ea1x_support_lib.Model
{
    [System.Serializable]
    class Touch_Data_Search
    {


        // FilterString
        private string _FilterString = "";

        // SearchResult
        private Dictionary<int, SearchResultTyp> MySearchResult = null;

        // Parameter Class
        private Touch_Parameter_DataClass ParameterClass = null;

        // Search Text
        private string _SearchText;


        /// <summary>
        /// Public Constructor
        /// </summary>
        /// <param name="p"></param>
        public Touch_Data_Search(Touch_Parameter_DataClass p)
        {
            ParameterClass = p;
            SearchText = null;

        }


        /// <summary>
        /// Search Text 
        /// </summary>
        public string SearchText
        {
            get { return _SearchText; }
            set { _SearchText = value; }
        }

        /// <summary>
        /// Filter String
        /// </summary>
        public string FilterString
        {
            get { return _FilterString; }
            set { _FilterString = value; }
        }


        /// <summary>
        /// do search
        /// </summary>
        /// <param name="searchText"></param>
        /// <returns></returns>
        public int DoSearch(string searchText)
        {
            int hitCount = 0;
            SearchText = searchText;

            if (!string.IsNullOrEmpty(searchText))
            {
                // A fresh dictionary per call means hits from an earlier search never carry over.
                MySearchResult = new Dictionary<int, SearchResultTyp>();
                if ((MySearchResult != null) && (ParameterClass != null))
                {
                    int count = ParameterClass.GetParameterCount();
                    string input = "";

                    FilterString = "";

                    for (int t = 0; t < count; t++)
                    {
                        ParameterItem itm = ParameterClass.GetParameterFromListIndex(t);
                        string par = ParameterClass.GetDisplayName(itm.Index, itm.ParameterHeader);
                        // Only the first element of Value is formatted, joined to the unit by a
                        // space, e.g. "2.5 bar".
                        input = ParameterClass.ParameterData2DataGrid(itm.Index, itm.Value[0]) + " " + ParameterClass.GetUnit(itm.Index);

                        // string.Contains is ordinal and case-sensitive, so "bar" matches "2.5
                        // bar" but not "Bar".
                        if ((par.Contains(searchText)) || (input.Contains(searchText)))
                        {
                            // Index must be unique in the list, since Add throws ArgumentException
                            // on a repeated key.
                            MySearchResult.Add(itm.Index, new SearchResultTyp { parameter = itm });
                            // Hits at indexes 3 and 17 give "3,17,", which keeps a trailing comma.
                            FilterString = FilterString + itm.Index.ToString() + ",";
                        }
                    }
                    hitCount = MySearchResult.Count;
                }
            }
            else
            {
                MySearchResult = null;
                FilterString = "";
            }
            return hitCount;
        }


        /// <summary>
        /// check for search result
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool GetSearchResult(int index)
        {
            bool result = false;
            if (MySearchResult != null)
            {
                result = MySearchResult.ContainsKey(index);

            }

            return result;
        }




    }
}
