/*
 * Builds and maintains a hierarchical menu of DE90 parameters for one view, backed by a
 * DE90_Model. BuildTreeMenu walks a definition list and keeps each parameter whose access check
 * allows display while the device type is valid. It splits the parameter's description into path
 * segments, inserts them level by level through AddMenuItem, and may add a quick-access copy. It
 * then links parents with InitParent and reorders the top level with SortTreeMenu.
 * Parameter2MenuTree and SetTreeMenuValue later push display values into the leaves, so they need
 * BuildTreeMenu to have filled TreeMenuItems first. FindTreeMenuItem, SelectItem and ExpandTree
 * locate an item by its path and open its ancestors, and CalcMenuType derives a menu type from the
 * channel sensor types.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using CommonServiceLocator;

using System.Windows;

using valviRel;
using valviRel.common_lib;
using valviRel.UserAuthentification;
using valviRel.UserAuthentification.DE90;
using valviRel.common_lib.Model;
using valviRel.Utilities;
using static valviRel.Localisation.Localisation;
using valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel;

namespace valviRel.de90_support_lib.Model
{
    public class DE90_TreeMenu : ViewModelBase
    {
        public enum MODE_LINEAR_PARAMETER_LISTE
        {
            MB1_EINHEIT = 0,
            MB1_ANFANG,
            MB1_ENDE,
            MB2_ENHEIT,
            MB2_ANFANG,
            MB2_ENDE,
        }

        /// <summary>
        /// CalcMenuType casts these values to int and compares them with the raw sensor-type
        /// parameter values, so each number must stay equal to the value the parameter holds; the
        /// numbering is explicit and skips 2.
        /// </summary>
        public enum SENSOR_TYPE
        {
            DEAKTIV = 0,
            SMI_B = 1,
            HONEYWELL_HSC = 3,
            SENSIRION_SHT = 4,
            DD90_2K = 5,
            DD90_1K = 6,
            AMS_5915 = 7,
            SENSIRION_SHT45 = 8,
            DD9x_induktiv = 9,
            DE91_U = 10,
            DE91_I = 11,
            DE91_DIGITAL = 12,
         };


        public enum SML_MESSMODUS_LISTE
        {
            STANDARD = 0,
            LINEAR,
            DURCHFLUSS,
            TABELLE,
            VOLUMENSTROM,
            DIFFERENZ,
            DYN_FILTER,
            KUNDENSPEZIFISCH,
        }

        /// <summary>
        /// INVALID is only the starting value of _MenuType; CalcMenuType produces just ALL_1K,
        /// ALL_2K, FT90_2K or FT90_3K from this list.
        /// </summary>
        public enum TREE_MENU_TYPE
        {
            INVALID = -1,
            STANDARD_1K = 0,
            LINEAR_1K = 1,
            DURCHFLUSS_1K = 2,
            TABELLE_1K = 3,
            VOLUMENSTROM_1K = 4,
            ALL_1K = 5,

            STANDARD_2K = 6,
            LINEAR_2K = 7,
            DURCHFLUSS_2K = 8,
            TABELLE_2K = 9,
            VOLUMENSTROM_2K = 10,
            ALL_2K = 11,
            DIFFERENZ_2K = 12,
            DYN_FILTER_2K = 13,
            FT90_2K = 14,
            FT90_3K = 15,
        };

        /// <summary>
        /// Source of all parameter data per view; most methods below call GetParameterData on it
        /// without checking it for null.
        /// </summary>
        public DE90_Model ParameterModel;
        

        /// <summary>
        /// Stays null until BuildTreeMenu runs, which replaces it with a freshly built and sorted
        /// list on every call.
        /// </summary>
        public List<DE90_TreeMenuItem> TreeMenuItems { get; set; }

        /// <summary>
        /// Resolved through the service locator on every read and never cached here, so the
        /// instance depends on the container's registration.
        /// </summary>
        public DE90_ParameteringUserControlViewModel DE90_ParameterVM
        {
            get
            {
                return ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>(); ;
            }
        }

        /// <summary>
        /// Starts as INVALID and changes only through the MenuType setter; nothing in this class
        /// assigns CalcMenuType's result to it.
        /// </summary>
        private TREE_MENU_TYPE _MenuType = TREE_MENU_TYPE.INVALID;
        private List<string> Names = new List<string>();
        private List<string> p_index = new List<string>();

        /// <summary>
        /// Stores the model and asks it to validate the view's data; the bool from InitTreeMenu is
        /// discarded and no tree is built here, so BuildTreeMenu must still be called.
        /// </summary>
        public DE90_TreeMenu(DE90_Model _model, valviRel.common_lib.Model.enums.VIEWS view)
        {
            ParameterModel = _model;
            InitTreeMenu(view);
        }

        /// <summary>
        /// Returns false when no model was given; otherwise it passes on whatever DataValid reports
        /// for the view.
        /// </summary>
        private bool InitTreeMenu(valviRel.common_lib.Model.enums.VIEWS view)
        {
            bool le_result = false;


            if (ParameterModel != null)
            {
                le_result = ParameterModel.DataValid(view);
            }

            return le_result;
        }

        /// <summary>
        /// Stores the type of the tree menu for the whole DE90 parameter tree.
        /// </summary>
        public TREE_MENU_TYPE MenuType
        {
            get
            {
                return _MenuType;
            }

            // The value is only stored: the setter raises no property-change notification even
            // though the class derives from ViewModelBase.
            set
            {
                if (_MenuType != value)
                {
                    _MenuType = value;
                }
            }
        }

        /// <summary>
        /// Returns the live TreeMenuItems list itself, not a copy, so changes made by callers
        /// affect the tree. Before the tree is built it returns a new empty list, so callers never
        /// receive null.
        /// </summary>
        public List<DE90_TreeMenuItem> GetTreeMenuItems()
        {
            List<DE90_TreeMenuItem> tm_items = new List<DE90_TreeMenuItem>();

            if (TreeMenuItems != null)
            {
                tm_items = TreeMenuItems;
            }

            return tm_items;
        }


        /// <summary>
        /// Find a defined menu item in list of existing menu items
        /// </summary>
        /// <param name="mn_list">list of existing menu items</param>
        /// <param name="name">the name of the menu item that is looking for</param>
        /// <returns>the menu item if exist otherwise null</returns>
        private DE90_TreeMenuItem FindTreeMenu(List<DE90_TreeMenuItem> mn_list, string name)
        {
            DE90_TreeMenuItem tm = null;

            if (mn_list != null)
            {
                // Searches one level only and compares Name exactly; the first match wins.
                // AddMenuItem relies on this to merge parameters that share a segment name at the
                // same level into one node.
                foreach (DE90_TreeMenuItem item in mn_list)
                {
                    if (item.Name == name)
                    {
                        tm = item;
                        break;
                    }
                }

            }

            return tm;
        }

        /// <summary>
        /// Depth-first search that compares MenuPath, the full joined path such as "Parametrierung
        /// › Kanal 1", not the item Name. Passing null for tm_items starts the search at the root
        /// list.
        /// </summary>
        public DE90_TreeMenuItem FindTreeMenuItem(List<DE90_TreeMenuItem> tm_items, string path)
        {
            DE90_TreeMenuItem tm_item = null;

            if (tm_items == null)
            {
                tm_items = TreeMenuItems;
            }

            foreach (DE90_TreeMenuItem tm in tm_items)
            {
                if(tm.MenuPath == path)
                {
                    tm_item = tm;
                }
                else if(tm.HasSubMenu)
                {
                    // The recursive result overwrites tm_item, and the break below fires on the
                    // first non-null result, so the first match in pre-order is returned. A branch
                    // without a match leaves null and the loop moves on.
                    tm_item = FindTreeMenuItem(tm.SubMenus, path);
                }

                if (tm_item != null) break;
            }

            return tm_item;
        }


        /// <summary>
        /// Marks the item selected and then opens every ancestor so it becomes visible; a null item
        /// selects and expands nothing.
        /// </summary>
        public void SelectItem(DE90_TreeMenuItem tm)
        {
            if(tm != null) tm.IsSelected = true;
            ExpandTree(tm);
        }

        /// <summary>
        /// Walks up the Parent chain, expanding each node; it depends on InitParent having set
        /// Parent, and it ends at top-level items, whose Parent is null.
        /// </summary>
        public void ExpandTree(DE90_TreeMenuItem tm)
        {
            if(tm != null)
            {
                tm.IsExpanded = true;
                if (tm.Parent != null)
                {
                    ExpandTree(tm.Parent);
                }
            }
        }

        private string GetMenuPath(string description, int level, char sep_cahr = '›')
        {
            string[] splittedString = description.Split(sep_cahr);

            return GetMenuPath(splittedString, level, sep_cahr);
        }

        /// <summary>
        /// Joins segments 0 to level, trimmed of spaces and separated by " › ". For example,
        /// ["Parametrierung ", " Kanal 1", " Einheit"] with level 1 gives "Parametrierung › Kanal
        /// 1". A level beyond the array length stops at the last segment.
        /// </summary>
        private string GetMenuPath(string [] splittedString, int level, char sep_cahr = '›')
        {
            string mn_path = "";
            for(int i=0; i <= level && i < splittedString.Length; i++)
            {
                // The separator goes in only once text exists, so a blank first segment adds no
                // leading separator.
                if(string.IsNullOrWhiteSpace(mn_path) == false)
                {
                    mn_path += " " + sep_cahr.ToString() + " ";
                }

                mn_path += splittedString[i].Trim(' ');
            }
           
            return mn_path;
        }

        /// <summary>
        /// Recursively inserts one parameter along its path. At each level it finds or creates the
        /// node named names[level] and appends the parameter index to that node's list, then
        /// descends. Every node on the path therefore collects the index, so a parent lists all the
        /// parameters beneath it. A new node takes EditType from the parameter that created it.
        /// </summary>
        private void AddMenuItem(valviRel.common_lib.Model.enums.VIEWS view, List<DE90_TreeMenuItem> menu, int level, string []names, DE90_ParameterListe.DE90_PARAMETER_LISTE p_index)
        {
            // A parameter that is missing from the view's data adds nothing, not even the
            // intermediate nodes.
            DE90_ParameterItem pitem = GetParameterItem(view, p_index);
            if (pitem != null)
            {
                if (names != null && names.Length > level)
                {
                    string name = names[level];

                    DE90_TreeMenuItem tm_item = FindTreeMenu(menu, name);
                    if (tm_item == null)
                    {

                        menu.Add(new DE90_TreeMenuItem()
                        {
                            Name = name,
                            SubMenus = new List<DE90_TreeMenuItem>(),
                            ParameterIndexList = new List<int>(),
                            Level = level,
                            EditType = pitem.ParamDefine.DisplayType,
                            MenuPath  = GetMenuPath(names, level, '›'),
                        });

                        // Takes back the item just appended so the rest of the method works on the
                        // same instance as a found one.
                        tm_item = menu[menu.Count - 1];
                    }

                    tm_item.ParameterIndexList.Add((int)p_index);

                    // The pre-increment moves to the next segment. With three names, calls run at
                    // levels 0, 1 and 2; at level 2 the test 3 > 3 fails and the recursion stops.
                    if (names.Length > ++level)
                    {
                        AddMenuItem(view, tm_item.SubMenus, level, names, p_index);
                    }

                    // A node that is still childless after the recursion is a leaf and gets an
                    // empty MenuValue; SetTreeMenuValue fills in the real value later.
                    if (tm_item.SubMenus.Count == 0) tm_item.MenuValue = "";
                }

            }
        }

        private void SaveNames(string[] names)
        {
            foreach(string str in names)
            {
                string name = str.TrimStart(' ');
                name = name.TrimEnd(' ');

                string p_str = name.Replace(' ', '_');
                p_str = p_str.Replace('.', '_');
                p_str = p_str.Replace('-', '_');

                if (!Names.Contains(name))
                {
                    p_index.Add(p_str);
                    Names.Add(name);
                }
            }
        }

        private void StoreNames(string fn)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(fn, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.Default))
            {
                for(int i=0; i < p_index.Count; i++)
                {
                    sw.WriteLine(p_index[i] + "; " + Names[i] + ";");
                }
            }
        }
        /// <summary>
        /// build the tree menu list from the definition list file
        /// </summary>
        /// <param name="pdef"></param>
        public void BuildTreeMenu(valviRel.common_lib.Model.enums.VIEWS view, DE90_ParameterDefine pdef)
        {
            // A null definition list leaves any earlier tree untouched; otherwise the tree is
            // rebuilt from scratch, so items from a previous build are dropped.
            if (pdef != null)
            {
                TreeMenuItems = new List<DE90_TreeMenuItem>();

                for (int i=0; i < pdef.ParameterDefinesCount; i++)
                {
                    DE90_TreeMenuItem tm_item = new DE90_TreeMenuItem();

                    DE90_ParameterListe.DE90_PARAMETER_LISTE p_index = pdef.GetParameterIndex(i);

                    DE90_ParameterItem pitem = GetParameterItem(view, p_index);
                    if (pitem != null)
                    {
                        

                        // The access result is written back onto the parameter item. The model
                        // therefore records the visibility even for parameters that the
                        // device-type check below then leaves out of the menu.
                        pitem.Visibility = IsEnableMenuItem(view, p_index);
                        if (pitem.Visibility == true && ParameterModel.GetParameterData(view).IsDeviceTypeValid)
                        {
                            // The description's segments become the menu levels, so two parameters
                            // whose descriptions share leading segments end up under the same
                            // nodes.
                            string[] names = Converter.SplitPath(pitem.Beschreibung);

                            AddMenuItem(view, TreeMenuItems, 0, names, p_index);


                            int tmlength = names.Length;
                            bool quickaccess = pdef.GetSchnellzugriff(i);

                            // Quick access applies only to paths with at least two segments. A
                            // second two-level entry goes under the localised quick-access
                            // heading, with the parameter's last segment as its leaf. For example,
                            // "Parametrierung › Kanal 1 › Einheit" also appears as heading ›
                            // "Einheit", and both leaves carry the same index, so SetTreeMenuValue
                            // updates both.
                            if (tmlength > 1)
                            {
                                if (quickaccess == true)
                                {
                                    string[] qa_names = new string[2];
                                    qa_names[0] = LocalisationParameter("Schnellzugriff");
                                    qa_names[1] = names[tmlength - 1];

                                    AddMenuItem(view, TreeMenuItems, 0, qa_names, p_index);
                                }
                            }
                        }
                    }
                }

                // Parents are linked before sorting; SortTreeMenu only regroups existing children
                // of Parametrierung, so their Parent links stay correct.
                InitParent(TreeMenuItems, null);

                // Sorting also filters: top-level nodes other than the four headings, and
                // Parametrierung children other than the eight listed, are dropped from the tree.
                TreeMenuItems = SortTreeMenu(TreeMenuItems);
            }
        }

        /// <summary>
        /// Top-level items receive a null parent, which is what stops ExpandTree's upward walk.
        /// </summary>
        void InitParent(List<DE90_TreeMenuItem> items, DE90_TreeMenuItem parent)
        {
            foreach(DE90_TreeMenuItem item in items)
            {
                item.Parent = parent;
                if(item.HasSubMenu)
                {
                    InitParent(item.SubMenus, item);
                }
            }
        }

        /// <summary>
        /// A null item is ignored, so a channel or section absent from the built tree is simply
        /// skipped in the new order.
        /// </summary>
        void AddToSubMenu(ref DE90_TreeMenuItem tm_item, DE90_TreeMenuItem item)
        {
            if (tm_item != null)
            {
                List<DE90_TreeMenuItem> menu = tm_item.SubMenus;
                if (menu != null && item != null)
                {
                    menu.Add(item);
                }
            }
        }

        /// <summary>
        /// Top-level nodes are found by MenuPath, which at level 0 is just the trimmed name, so
        /// each localised heading must equal the segment text exactly. The result order is quick
        /// access, Parametrierung, Login, then Werksabgleich, and absent headings are left out.
        /// </summary>
        List<DE90_TreeMenuItem> SortTreeMenu(List<DE90_TreeMenuItem> items)
        {
            List<DE90_TreeMenuItem> sortedItems = new List<DE90_TreeMenuItem>();

            string id_login = LocalisationParameter("Login");
            string id_parametrierung = LocalisationParameter("Parametrierung");
            string id_werkabgleich = LocalisationParameter("Werksabgleich");
            string id_schnellzugriff = LocalisationParameter("Schnellzugriff");

            DE90_TreeMenuItem tm_login = FindTreeMenuItem(items, id_login);
            DE90_TreeMenuItem tm_parametrierung = FindTreeMenuItem(items, id_parametrierung);
            DE90_TreeMenuItem tm_werksabgleich = FindTreeMenuItem(items, id_werkabgleich);
            DE90_TreeMenuItem tm_schnellsettings = FindTreeMenuItem(items, id_schnellzugriff);

            // Children are looked up by full path, so each string from MenuPathLocalisation must
            // equal the MenuPath that GetMenuPath built, including the " › " spacing, or that
            // child is lost.
            if (tm_parametrierung != null)
            {
                DE90_TreeMenuItem tm_ch1 = FindTreeMenuItem(items, MenuPathLocalisation("Parametrierung › Kanal 1"));
                DE90_TreeMenuItem tm_ch2 = FindTreeMenuItem(items, MenuPathLocalisation("Parametrierung › Kanal 2"));
                DE90_TreeMenuItem tm_ch3 = FindTreeMenuItem(items, MenuPathLocalisation("Parametrierung › Kanal 3"));
                DE90_TreeMenuItem tm_ana = FindTreeMenuItem(items, MenuPathLocalisation("Parametrierung › Analogausgang"));
                DE90_TreeMenuItem tm_dig = FindTreeMenuItem(items, MenuPathLocalisation("Parametrierung › Schaltausgang"));
                DE90_TreeMenuItem tm_anz = FindTreeMenuItem(items, MenuPathLocalisation("Parametrierung › Anzeige"));
                DE90_TreeMenuItem tm_modb = FindTreeMenuItem(items, MenuPathLocalisation("Parametrierung › MODBUS"));
                DE90_TreeMenuItem tm_input = FindTreeMenuItem(items, MenuPathLocalisation("Parametrierung › Eingang"));
                // The child list is replaced outright, so only the eight named children survive,
                // in the fixed order Kanal 1, 2, 3, Eingang, Analogausgang, Schaltausgang,
                // Anzeige, MODBUS.
                tm_parametrierung.SubMenus = new List<DE90_TreeMenuItem>();
                AddToSubMenu(ref tm_parametrierung, tm_ch1);
                AddToSubMenu(ref tm_parametrierung, tm_ch2);
                AddToSubMenu(ref tm_parametrierung, tm_ch3);
                AddToSubMenu(ref tm_parametrierung, tm_input);
                AddToSubMenu(ref tm_parametrierung, tm_ana);
                AddToSubMenu(ref tm_parametrierung, tm_dig);
                AddToSubMenu(ref tm_parametrierung, tm_anz);
                AddToSubMenu(ref tm_parametrierung, tm_modb);
            }

            if(tm_schnellsettings != null)
            {
                sortedItems.Add(tm_schnellsettings);
            }

            if (tm_parametrierung != null)
            {
                sortedItems.Add(tm_parametrierung);
            }

            if (tm_login != null)
            {
                sortedItems.Add(tm_login);
            }

            if (tm_werksabgleich != null)
            {
                sortedItems.Add(tm_werksabgleich);
            }

            return sortedItems;
        }

        /// <summary>
        /// generates a tree menu from the parameter data
        /// </summary>
        public void Parameter2MenuTree(valviRel.common_lib.Model.enums.VIEWS view)
        {
            // Each parameter in the view's data is converted to its display string and pushed into
            // every matching leaf; the status returned by GetDisplayValue is not checked.
            DE90_Parameter_DataClass pData = ParameterModel.GetParameterData(view);
            ErrorStatus le_result = ErrorStatus.OK;

            if (pData != null)
            {
                foreach (KeyValuePair<int, DE90_ParameterItem> kvp in pData.ParameterItems)
                {
                    DE90_ParameterListe.DE90_PARAMETER_LISTE p_index = (DE90_ParameterListe.DE90_PARAMETER_LISTE)kvp.Key;
                    string s_val = pData.GetDisplayValue(p_index, out le_result);
                    SetTreeMenuValue(view, p_index, s_val);
                }
            }
        }

        public void SetTreeMenuValue(valviRel.common_lib.Model.enums.VIEWS view, DE90_ParameterListe.DE90_PARAMETER_LISTE p_index, string val)
        {
            SetTreeMenuValue(view, p_index, val, TreeMenuItems);
        }

        /// <summary>
        /// Recurses through all branches, so every matching leaf is updated, the normal one and any
        /// quick-access copy. A leaf matches only on the first entry of its index list, and it
        /// iterates TreeMenuItems, so the tree must already be built.
        /// </summary>
        void SetTreeMenuValue(valviRel.common_lib.Model.enums.VIEWS view, DE90_ParameterListe.DE90_PARAMETER_LISTE p_index, string val, List<DE90_TreeMenuItem> tm)
        {
            foreach (DE90_TreeMenuItem tm_item in tm)
            {

                if (tm_item.HasNoSubMenu)
                {
                    if (tm_item.ParameterIndexList[0] == (int)p_index)
                    {
                        DE90_ParameterDefineItem two = GetParameterDefinition(view, p_index);
                        // For combo and check boxes, the option texts and their values are copied
                        // into new lists on every update, so TextList[i] pairs with ValueList[i]
                        // just as StringList and ValueList do in the definition.
                        if (two.DisplayType == DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.ComboBox ||
                            two.DisplayType == DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.CheckBox)
                        {
                            tm_item.TextList = new List<string>();
                            tm_item.ValueList = new List<int>();

                            foreach (string str in two.StringList)
                            {
                                tm_item.TextList.Add(str);
                            }

                            foreach (int i in two.ValueList)
                            {
                                tm_item.ValueList.Add(i);
                            }

                        }
                        tm_item.MenuValue = val;
                    }


                }
                else
                {
                    SetTreeMenuValue(view, p_index, val, tm_item.SubMenus);
                }
            }


        }

        /// <summary>
        /// Only VISIBLE and READ_ONLY make an item visible; any other access result hides it. The
        /// model's AccessLevelIndex is cast straight to the access-level enum.
        /// </summary>
        private bool IsEnableMenuItem(valviRel.common_lib.Model.enums.VIEWS view, DE90_ParameterListe.DE90_PARAMETER_LISTE p_index)
        {
            bool isVisible = false;

            DE90_Parameter_DataClass pdata = ParameterModel.GetParameterData(view);
            DE90_ParameterItem pitem = pdata.GetParameter(p_index);

            AccessLevelClass.ACCESS_LIST visibility = pdata.CheckVisibility(pitem, (AccessLevelClass.ACCESS_LEVEL_LIST)ParameterModel.AccessLevelIndex);

            if ((visibility == AccessLevelClass.ACCESS_LIST.VISIBLE) ||
                (visibility == AccessLevelClass.ACCESS_LIST.READ_ONLY))
            {
                isVisible |= true;
            }

            return isVisible;
        }

        /// <summary>
        /// Returns null when the view has no parameter data; otherwise it returns whatever
        /// GetParameter yields for the index.
        /// </summary>
        private DE90_ParameterItem GetParameterItem(valviRel.common_lib.Model.enums.VIEWS view, DE90_ParameterListe.DE90_PARAMETER_LISTE p_index)
        {
            DE90_ParameterItem le_result = null;

            DE90_Parameter_DataClass pData = ParameterModel.GetParameterData(view);
            if (pData != null)
            {
                le_result = pData.GetParameter(p_index);
            }

            return le_result;
        }

        /// <summary>
        /// Reads ParamDefine straight from the result of GetParameterItem without a null check, so
        /// the parameter has to exist in the view's data.
        /// </summary>
        public DE90_ParameterDefineItem GetParameterDefinition(valviRel.common_lib.Model.enums.VIEWS view, DE90_ParameterListe.DE90_PARAMETER_LISTE parameter_index)
        {
            DE90_ParameterDefineItem le_rsult = GetParameterItem(view, parameter_index).ParamDefine;

            return le_rsult;

        }

        /// <summary>
        /// The string goes into a new item built from the definition without any conversion here,
        /// and that item is handed to the view's data. Nothing is stored when the definition is
        /// null.
        /// </summary>
        public void SetParameter(valviRel.common_lib.Model.enums.VIEWS view, DE90_ParameterListe.DE90_PARAMETER_LISTE p_index, string val)
        {
            DE90_ParameterDefineItem p_def = GetParameterDefinition(view, p_index);
            if (p_def != null)
            {
                DE90_ParameterItem p_itm = new DE90_ParameterItem(p_def);
                p_itm.ParameterValue = val;
                ParameterModel.GetParameterData(view).SetParameter(p_index, p_itm);
            }

        }

        private bool IsEnable2K(valviRel.common_lib.Model.enums.VIEWS view)
        {
            bool le_result = true;

            if (ParameterModel != null)
            {
                DE90_Parameter_DataClass pdata = ParameterModel.GetParameterData(view);

                if (pdata != null)
                {
                    DE90_ParameterItem p_itm = pdata.GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_SENSOR_TYPE);
                    if (p_itm != null)
                    {
                        le_result = p_itm.ParameterValue != "0";
                    }
                }
            }

            return le_result;
        }

        /// <summary>
        /// Yields ALL_1K when there is no model. An SHT or SHT45 sensor on channel 1 selects the
        /// FT90 types; otherwise the ALL types apply. A non-zero channel 2 type picks the larger
        /// variant. For example, k1=4 and k2=0 gives FT90_2K, and k1=1 and k2=5 gives ALL_2K. The
        /// result is returned, not stored in MenuType.
        /// </summary>
        public TREE_MENU_TYPE CalcMenuType(valviRel.common_lib.Model.enums.VIEWS view)
        {
            TREE_MENU_TYPE le_result = TREE_MENU_TYPE.ALL_1K;

            if (ParameterModel != null)
            {
                DE90_Parameter_DataClass pdata = ParameterModel.GetParameterData(view);

                int k1_type = pdata.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_SENSOR_TYPE);
                int k2_type = pdata.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_SENSOR_TYPE);

                if (k1_type == (int)SENSOR_TYPE.SENSIRION_SHT || k1_type == (int)SENSOR_TYPE.SENSIRION_SHT45)
                {
                    le_result = (k2_type != 0) ? TREE_MENU_TYPE.FT90_3K : TREE_MENU_TYPE.FT90_2K;
                }
                else
                {
                    le_result = (k2_type != 0) ? TREE_MENU_TYPE.ALL_2K : TREE_MENU_TYPE.ALL_1K;
                }
            }

            return le_result;
        }
        private void SetUserParameter_LinearMode(valviRel.common_lib.Model.enums.VIEWS view, MODE_LINEAR_PARAMETER_LISTE p_index, string p_value)
        {
            DE90_ParameterListe.DE90_PARAMETER_LISTE index;

            ErrorStatus result = ErrorStatus.OK;

            DE90_Parameter_DataClass pdata = ParameterModel.GetParameterData(view);
            if (pdata != null)
            {


                switch (p_index)
                {
                    case MODE_LINEAR_PARAMETER_LISTE.MB1_EINHEIT:
                        {
                            int einheit = pdata.Einheit2Int(p_value);
                            pdata.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_USER_EINHEIT, einheit.ToString());
                        }
                        break;

                    case MODE_LINEAR_PARAMETER_LISTE.MB1_ANFANG:
                        index = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_USER_RANGE_ANF;
                        pdata.SetParameterValue(index, pdata.SetParameterFromDisplayValue(index, p_value, out result));
                        break;

                    case MODE_LINEAR_PARAMETER_LISTE.MB1_ENDE:
                        index = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_USER_RANGE_ENDE;
                        pdata.SetParameterValue(index, pdata.SetParameterFromDisplayValue(index, p_value, out result));

                        break;


                    case MODE_LINEAR_PARAMETER_LISTE.MB2_ENHEIT:
                        {
                            int einheit = pdata.Einheit2Int(p_value);
                            pdata.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_EINHEIT, einheit.ToString());
                        }
                        break;

                    case MODE_LINEAR_PARAMETER_LISTE.MB2_ANFANG:
                        index = DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_RANGE_ANF;
                        pdata.SetParameterValue(index, pdata.SetParameterFromDisplayValue(index, p_value, out result));

                        break;

                    case MODE_LINEAR_PARAMETER_LISTE.MB2_ENDE:
                        index = DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_RANGE_ENDE;
                        pdata.SetParameterValue(index, pdata.SetParameterFromDisplayValue(index, p_value, out result));

                        break;


                    default:
                        break;

                }
            }
        }

        private string Text2ParameterValue(valviRel.common_lib.Model.enums.VIEWS view, DE90_ParameterListe.DE90_PARAMETER_LISTE p_index, string p_value)
        {
            string new_p_val = p_value;
            int index = 0;

            DE90_ParameterDefineItem pdef = GetParameterDefinition(view, p_index);

            ErrorStatus result = ErrorStatus.Fail;

            if (pdef != null)
            {
                if (pdef.StringList.Count > 1)
                {
                    result = ErrorStatus.Fail;

                    foreach (string str in pdef.StringList)
                    {
                        if (str.ToUpper() == p_value.ToUpper())
                        {
                            new_p_val = pdef.ValueList[index].ToString();
                            result = ErrorStatus.OK;
                        }
                        index++;
                    }
                }
                else
                {
                    result = ErrorStatus.Fail;
                    DE90_Parameter_DataClass pdata = ParameterModel.GetParameterData(view);
                    if (pdata != null)
                    {
                        new_p_val = pdata.SetParameterFromDisplayValue(p_index, p_value, out result);
                    }
                }
            }
            return new_p_val;
        }
    }
}
