/*
 * Searches every parameter of a DE90_Parameter_DataClass for text in its display name or its
 * displayed value with unit. Matches are stored by parameter index, and their indices are joined
 * into a filter string. GetSearchResult then reports whether a given index matched the last
 * search. Two further classes derive from DataClassBase and only add empty constructors.
 */
using System;
using System.Collections.Generic;
using valviRel.common_lib.Model;

namespace valviRel
{
    namespace de90_support_lib
    {
        namespace Model
        {
            #region Data Parameter Search Class
            [Serializable()]
            class DE90_Data_Search
            {
                /// <summary>
                /// Null until a search with non-empty text has run, so GetSearchResult returns
                /// false before then.
                /// </summary>
                Dictionary<int, SearchResultTyp> MySearchResult;
                DE90_Parameter_DataClass ParameterClass;
                String _SearchText;
                /// <summary>
                /// Each matched index followed by a comma, e.g. matches 3 and 7 give "3,7,".
                /// </summary>
                String _FilterString = "";

                public DE90_Data_Search(DE90_Parameter_DataClass p)
                {
                    this.ParameterClass = p;
                    this.SearchText = null;
                }

                public String SearchText { get { return _SearchText; } set { _SearchText = value; } }
                public String FilterString { get { return _FilterString; } set { _FilterString = value; } }

                public int DoSearch(String searchText)
                {
                    int cnt = 0;
                    this.SearchText = searchText;

                    // For null or empty text the previous results and filter string are kept and 0
                    // is returned.
                    if (!String.IsNullOrEmpty(searchText))
                    {
                        MySearchResult = new Dictionary<int, SearchResultTyp>();

                        // A search only runs when a parameter source was passed to the
                        // constructor; otherwise the count stays 0.
                        if ((MySearchResult != null) && (ParameterClass != null))
                        {
                            int total = ParameterClass.GetParameterCount();
                            String parValue = "";
                            this.FilterString = "";

                            for (int i = 0; i < total; i++)
                            {
                                DE90_ParameterItem parItem = ParameterClass.GetParameterFromListIndex(i);
                                String parName = ParameterClass.GetDisplayName(parItem.ParameterIndex);
                                // Built as grid display text, a space, then the unit, so searching
                                // for a unit string matches every parameter using that unit.
                                parValue = ParameterClass.ParameterData2DataGrid(parItem.ParameterIndex, parItem.ParameterValue) + " " + ParameterClass.GetUnit(parItem.ParameterIndex);

                                // String.Contains compares ordinally, so matching is
                                // case-sensitive.
                                if (parName.Contains(searchText) || (parValue.Contains(searchText)))
                                {
                                    // Dictionary.Add throws if two list entries carry the same
                                    // parameter index.
                                    MySearchResult.Add((Int32)parItem.ParameterIndex, new SearchResultTyp { parameter = parItem });
                                    this.FilterString += parItem.ParameterIndex.ToString() + ",";
                                }
                            }
                            cnt = MySearchResult.Count;
                        }
                    }
                    return cnt;
                }

                /// <summary>
                /// Takes a parameter index, not a list position.
                /// </summary>
                public bool GetSearchResult(int index)
                {
                    bool returnVal = false;

                    if (MySearchResult != null)
                    {
                        returnVal = MySearchResult.ContainsKey(index);
                    }

                    return returnVal;
                }
            }
            #endregion

            #region Event-Class
            class Touch_Event_DataClass : DataClassBase
            {

                public Touch_Event_DataClass()
                {

                }
            }
            #endregion

            #region Class for History Entries
            class Touch_History_DataClass : DataClassBase
            {
                public Touch_History_DataClass()
                {

                }
            }
            #endregion
        }
    }
}
