/*
 * Builds the side-menu tree of one parameter window from a fixed menu definition and the loaded
 * parameter data, and keeps a map saying which parameter indexes belong to an enabled menu entry.
 * MenuLevel1_Items is built lazily on first read. It walks
 * SideMenuTree_Defines.DATA_GRID_FILTER_LIST in order, asks the data class whether each entry is
 * enabled, and hangs entries of levels 2 to 4 under the most recently added parent. It then
 * appends entries for unknown parameters and for the current search. Assigning MenuLevel1_Items
 * clears the map and raises PropertyChanged, so the next read rebuilds everything from the current
 * data. RequirementClass holds a set of device requirements in a ReqData object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel
{
    /// <summary>
    /// Eigenschaftsübergreifende Zusammengehörigkeiten
    /// Bildet Begrenzungen der Eigenschaften ab
    /// bzw modelliert deren Zusammenhänge
    /// </summary>
    public class RequirementClass
    {
        /// <summary>
        /// Every property below reads and writes this object directly and raises no change
        /// notification.
        /// </summary>
        protected ReqData req = new ReqData();

        /// <summary>
        /// The constructor copies each value of r into this instance's own req, which is a separate
        /// object from r.
        /// </summary>
        public RequirementClass(ReqData r)
        {
            this.InputChannels = r.InputChannels;
            this.OutputChannels = r.OutputChannels;
            this.Relays = r.Relays;
            this.ModbusEnable = r.ModbusEnable;
            this.FF62Enable = r.FF62Enable;
            this.DynFilter = r.DynFilter;
            this.Sammelalarm = r.Sammelalarm;
            this.InputFunction_AE1 = r.InputFunction_AE1;
            this.InputFunction_AE2 = r.InputFunction_AE2;
            this.InputFunction_AE3 = r.InputFunction_AE3;
            this.InputFunction_AE4 = r.InputFunction_AE4;
            this.MinVersion = r.MinVersion;
            this.MaxVersion = r.MaxVersion;
            this.SchaltausgangZuordnung_SP1 = r.SchaltausgangZuordnung_SP1;
            this.SchaltausgangZuordnung_SP2 = r.SchaltausgangZuordnung_SP2;
            this.SchaltausgangZuordnung_SP3 = r.SchaltausgangZuordnung_SP3;
            this.SchaltausgangZuordnung_SP4 = r.SchaltausgangZuordnung_SP4;
            this.InputType_AE1 = r.InputType_AE1;
            this.InputType_AE2 = r.InputType_AE2;
            this.InputType_AE3 = r.InputType_AE3;
            this.InputType_AE4 = r.InputType_AE4;
        }

        public ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST SchaltausgangZuordnung_SP1
        {
            get { return req.SchaltausgangZuordnung_SP1; }
            set { req.SchaltausgangZuordnung_SP1 = value; }
        }

        public ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST SchaltausgangZuordnung_SP2
        {
            get { return req.SchaltausgangZuordnung_SP2; }
            set { req.SchaltausgangZuordnung_SP2 = value; }
        }

        public ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST SchaltausgangZuordnung_SP3
        {
            get { return req.SchaltausgangZuordnung_SP3; }
            set { req.SchaltausgangZuordnung_SP3 = value; }
        }

        public ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST SchaltausgangZuordnung_SP4
        {
            get { return req.SchaltausgangZuordnung_SP4; }
            set { req.SchaltausgangZuordnung_SP4 = value; }
        }

        /// <summary>
        /// Anzahl der Eingänge
        /// </summary>
        public ReqEnums.CHANNEL_LIST InputChannels
        {
            get { return req.InputChannels; }
            set { req.InputChannels = value; }
        }

        /// <summary>
        /// Anzahl der Ausgänge
        /// </summary>
        public ReqEnums.CHANNEL_LIST OutputChannels
        {
            get { return req.OutputChannels; }
            set { req.OutputChannels = value; }
        }

        /// <summary>
        /// Anzahl der Relais
        /// </summary>
        public ReqEnums.RELAIS_LIST Relays
        {
            get { return req.Relays; }
            set { req.Relays = value; }
        }

        /// <summary>
        /// Modbus - Parameter
        /// </summary>
        public bool? ModbusEnable
        {
            get { return req.ModbusEnable; }
            set { req.ModbusEnable = value; }
        }

        public bool? FF62Enable
        {
            get { return req.FF62Enable; }
            set { req.FF62Enable = value; }
        }

        /// <summary>
        /// Dynamik-Filter Parameter
        /// </summary>
        public bool? DynFilter
        {
            get { return req.DynFilter; }
            set { req.DynFilter = value; }
        }

        /// <summary>
        /// Sammelalarm Parameter vorhanden
        /// </summary>
        public bool? Sammelalarm
        {
            get { return req.Sammelalarm; }
            set { req.Sammelalarm = value; }
        }

        /// <summary>
        /// Digitaleingang-Funktionsparameter
        /// </summary>
        public ReqEnums.INPUT_FUNCTION_LIST InputFunction_AE1
        {
            get { return req.InputFunction_AE1; }
            set { req.InputFunction_AE1 = value; }
        }

        /// <summary>
        /// Digitaleingang-Funktionsparameter
        /// </summary>
        public ReqEnums.INPUT_FUNCTION_LIST InputFunction_AE2
        {
            get { return req.InputFunction_AE2; }
            set { req.InputFunction_AE2 = value; }
        }

        /// <summary>
        /// Digitaleingang-Funktionsparameter
        /// </summary>
        public ReqEnums.INPUT_FUNCTION_LIST InputFunction_AE3
        {
            get { return req.InputFunction_AE3; }
            set { req.InputFunction_AE3 = value; }
        }

        /// <summary>
        /// Digitaleingang-Funktionsparameter
        /// </summary>
        public ReqEnums.INPUT_FUNCTION_LIST InputFunction_AE4
        {
            get { return req.InputFunction_AE4; }
            set { req.InputFunction_AE4 = value; }
        }

        /// <summary>
        /// Digitaleingang-Typparameter
        /// </summary>
        public ReqEnums.CHECK_BOX_LIST InputType_AE1
        {
            get { return req.InputType_AE1; }
            set { req.InputType_AE1 = value; }
        }

        /// <summary>
        /// Digitaleingang-Typparameter
        /// </summary>
        public ReqEnums.CHECK_BOX_LIST InputType_AE2
        {
            get { return req.InputType_AE2; }
            set { req.InputType_AE2 = value; }
        }

        /// <summary>
        /// Digitaleingang-Typparameter
        /// </summary>
        public ReqEnums.CHECK_BOX_LIST InputType_AE3
        {
            get { return req.InputType_AE3; }
            set { req.InputType_AE3 = value; }
        }

        /// <summary>
        /// Digitaleingang-Typparameter
        /// </summary>
        public ReqEnums.CHECK_BOX_LIST InputType_AE4
        {
            get { return req.InputType_AE4; }
            set { req.InputType_AE4 = value; }
        }

        /// <summary>
        /// Firmware Min Version
        /// </summary>
        public valviRel.DeviceInfo.FirmwareVersion MinVersion
        {
            get { return req.MinVersion; }
            set { req.MinVersion = value; }
        }

        /// <summary>
        /// Firmware Max Version
        /// </summary>
        public valviRel.DeviceInfo.FirmwareVersion MaxVersion
        {
            get { return req.MaxVersion; }
            set { req.MaxVersion = value; }
        }
    }

    public class SideMenuTree : ViewModelBase
    {
        /// <summary>
        /// Maps a parameter index to whether any enabled menu entry lists it. It is filled as a
        /// side effect of IsMenuItemEnable while the tree is built and is only reset by the
        /// MenuLevel1_Items setter.
        /// </summary>
        private Dictionary<int, bool> ParameterEnableDictionary = new Dictionary<int, bool>();

        #region 

        public SideMenuTree()
        {
        }

        // Baum eines Parameterfensters (LEFT/RIGHT); ohne Seite (PrintHelper) das gewaehlte Fenster
        private common_lib.Model.enums.VIEWS View = common_lib.Model.enums.VIEWS.NONE;

        /// <summary>
        /// With LEFT or RIGHT the tree always reads that window's data.
        /// </summary>
        public SideMenuTree(common_lib.Model.enums.VIEWS view)
        {
            View = view;
        }

        private common_lib.Model.enums.VIEWS OwnView(ParameteringUserControlViewModel pViewModel)
        {
            return (View != common_lib.Model.enums.VIEWS.NONE) ? View : pViewModel.SelectedParameterWindow;
        }

        /// <summary>
        /// Resolved from the service locator on every access, so it always reflects the currently
        /// registered instance.
        /// </summary>
        public ParameteringUserControlViewModel ParameterViewModel
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();
            }
        }

        /// <summary>
        /// Indexes that were never seen while building return false, the same as disabled ones.
        /// </summary>
        public bool IsParameterEnable(int index)
        {
            return (ParameterEnableDictionary.ContainsKey(index) && ParameterEnableDictionary[index]);
        }

        /// <summary>
        /// IsMenuItemEnable
        /// setzt gleichzeitig ParameterEnableDictionary
        /// </summary>
        private bool IsMenuItemEnable(SideMenuTree_Defines.MENU_ITEM_LIST mn_index, DataTreeMenuItem item)
        {
            // When no data is loaded for the window, the entry counts as disabled and the map is
            // left untouched.
            ParameteringUserControlViewModel pViewModel = ParameterViewModel;
            Model.Touch_Parameter_DataClass dc = pViewModel.GetData(OwnView(pViewModel));
            bool ret = false;
            if (dc != null)
            {
                ret = dc.IsEnableDataTreeItem(mn_index, item);
                // DataGridFilterString is a comma-separated list of parameter indexes. Empty
                // pieces, such as the one left after a trailing comma, are skipped. A non-numeric
                // piece makes Convert.ToInt32 throw.
                string[] index_list = item.DataGridFilterString.Split(',');
                foreach (string s in index_list)
                {
                    if (s != "")
                    {
                        int i = Convert.ToInt32(s);
                        // Once an index is true it stays true. If index 5 is listed by a disabled
                        // entry and later by an enabled one, it ends up true. In the reverse order
                        // the later false does not overwrite it.
                        if (!ParameterEnableDictionary.ContainsKey(Convert.ToInt32(s)))
                        {
                            ParameterEnableDictionary.Add(i, ret);
                        }
                        else if (ret)
                        {
                            ParameterEnableDictionary[i] = ret;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Adds one level-1 entry that lists every parameter whose Description is
        /// "unknown_parameter", and reports whether it was added.
        /// </summary>
        private bool AddUnknownParameter(ref ObservableCollection<MenuLevel1> _menuLevel1)
        {
            ParameteringUserControlViewModel pViewModel = ParameterViewModel;
            Model.Touch_Parameter_DataClass dc = pViewModel.GetData(OwnView(pViewModel));
            bool added = false;
            string index_list = "";
            if (dc != null)
            {
                int numOfParams = dc.GetParameterCount();
                for (int i = 0; i < numOfParams; i++)
                {
                    Model.ParameterItem pitem = dc.GetParameterFromListIndex(i);
                    if (pitem.Description == "unknown_parameter")
                    {
                        // Each index gets a trailing comma. For unknown parameters 7 and 9 the
                        // list is "7,9,", and its empty last piece is skipped when split.
                        index_list += (pitem.Index.ToString() + @","); 
                    }
                }
                added = (index_list != "");
                if (added)
                {
                    string mliste = Localisation.Properties.ResStrings.SIDE_MENU_TEXT_G_UNBEKANNT;
                    DataTreeMenuItem item_uk = new DataTreeMenuItem(0, mliste, index_list, mliste);
                    _menuLevel1.Add(new MenuLevel1(SideMenuTree_Defines.MENU_ITEM_LIST.UNKNOWNPARAMETER, item_uk));
                    // The entry's position is recorded as the last level-1 index, so its
                    // DataTreeInfos entry matches where it sits in the list.
                    _DataTreeInfos.Add(SideMenuTree_Defines.MENU_ITEM_LIST.UNKNOWNPARAMETER, new SideMenuTree.ItemInfoClass()
                    {
                        Level1_Index = (_menuLevel1.Count - 1)
                    });
                }
            }
            return added;
        }

        private bool AddSearchItem2DataTree(ref ObservableCollection<MenuLevel1> _menuLevel1)
        {
            ParameteringUserControlViewModel pViewModel = ParameterViewModel;
            Model.Touch_Parameter_DataClass dc = pViewModel.GetData(OwnView(pViewModel));
            // The entry is added only if data is loaded and SearchText is non-empty.
            bool added = (dc != null && !String.IsNullOrEmpty(SearchText));
            if (added)
            {
                string mliste = Localisation.Properties.ResStrings.SIDE_MENU_TEXT_H_SUCHFILTER;
                // The label is the localized text followed by the quoted search term, for example
                // the text then "abc" in quotes. Its filter is whatever SearchFilterString the
                // data class holds at build time.
                DataTreeMenuItem item_uk = new DataTreeMenuItem(0, mliste + " \"" + SearchText + "\"", dc.SearchFilterString, mliste);
                _menuLevel1.Add(new MenuLevel1(SideMenuTree_Defines.MENU_ITEM_LIST.SEARCH_RESULT, item_uk));
                _DataTreeInfos.Add(SideMenuTree_Defines.MENU_ITEM_LIST.SEARCH_RESULT, new SideMenuTree.ItemInfoClass()
                {
                    Level1_Index = (_menuLevel1.Count - 1)
                });
            }
            return added;
        }

        #endregion

        #region IDataCollection

        private ObservableCollection<MenuLevel1> _menuLevel1;
        private string _SearchText;

        public string SearchText
        {
            get { return _SearchText; }
            set { _SearchText = value; }
        }

        /// <summary>
        /// Maps a menu key to the position of its node, so callers can find a node by key without
        /// walking the tree.
        /// </summary>
        private Dictionary<SideMenuTree_Defines.MENU_ITEM_LIST, SideMenuTree.ItemInfoClass> _DataTreeInfos = new Dictionary<SideMenuTree_Defines.MENU_ITEM_LIST, SideMenuTree.ItemInfoClass>();
        public Dictionary<SideMenuTree_Defines.MENU_ITEM_LIST, SideMenuTree.ItemInfoClass> DataTreeInfos
        {
            get { return _DataTreeInfos; }
        }

        /// <summary>
        /// A value of -1 means that level does not apply. A level-1 node sets only Level1_Index,
        /// and a level-2 node sets the first two.
        /// </summary>
        public class ItemInfoClass
        {
            public int Level1_Index = -1;
            public int Level2_Index = -1;
            public int Level3_Index = -1;
        }

        public ObservableCollection<MenuLevel1> MenuLevel1_Items
        {
            get
            {
                // The tree is built only while the field is null. Later reads return the same
                // collection until the setter replaces it.
                if (_menuLevel1 == null)
                {
                    _menuLevel1 = new ObservableCollection<MenuLevel1>();
            
                    // Replaced on every build, so the Add calls below never meet a key from an
                    // earlier build; within one build each key may be added only once.
                    _DataTreeInfos = new  Dictionary<SideMenuTree_Defines.MENU_ITEM_LIST, 
                                            SideMenuTree.ItemInfoClass>();
                
                    // Entries are taken in the dictionary's enumeration order, and that position,
                    // cast to MENU_ITEM_LIST, is the key passed to IsMenuItemEnable.
                    // IsMenuItemEnable runs for every entry, so when data is loaded the enable map
                    // covers every listed index.
                    for (int i = 0; i < SideMenuTree_Defines.DATA_GRID_FILTER_LIST.Count; i++)
                    {
                        KeyValuePair<SideMenuTree_Defines.MENU_ITEM_LIST, DataTreeMenuItem> e = SideMenuTree_Defines.DATA_GRID_FILTER_LIST.ElementAt(i);
                        if (IsMenuItemEnable(((SideMenuTree_Defines.MENU_ITEM_LIST)i), e.Value))
                        {
                            if (e.Value.MenuLevel == 1)
                            {
                                _menuLevel1.Add(new MenuLevel1(e.Key, e.Value));

                                _DataTreeInfos.Add(e.Key, new  SideMenuTree.ItemInfoClass() { Level1_Index = (_menuLevel1.Count - 1) }); // bei Menu Level1 -> index von sich selbst und alle 2,3,4 unerheblich !

                            }
                            if (e.Value.MenuLevel == 2)
                            {
                                // A level-2 entry belongs to the last added level-1 node. If no
                                // level-1 entry has been added yet, the index is -1 and the list
                                // indexer throws.
                                MenuLevel1 parentM1 = _menuLevel1[_menuLevel1.Count - 1];
                                // Parents gather the indexes of their children. A level-1 filter
                                // "1,2" followed by an enabled level-2 entry "3" becomes "1,2,3",
                                // so selecting the parent covers all its descendants.
                                parentM1.FilterString += "," + e.Value.DataGridFilterString;
                                parentM1.AddLevel2_Item(e.Key, e.Value);

                                _DataTreeInfos.Add(e.Key, new  SideMenuTree.ItemInfoClass() { Level1_Index = (_menuLevel1.Count - 1), Level2_Index = (parentM1.Level2Count - 1)  }); // bei Menu Level2 -> indicees von 1 und 2 relevant

                            }
                            if (e.Value.MenuLevel == 3)
                            {
                                MenuLevel1 parentM1 = _menuLevel1[_menuLevel1.Count - 1];
                                MenuLevel2 parentM2 = parentM1.MenuLevel2_Items[parentM1.MenuLevel2_Items.Count - 1];
                                parentM2.FilterString += "," + e.Value.DataGridFilterString;
                                parentM1.FilterString += "," + e.Value.DataGridFilterString;
                                parentM2.AddLevel3_Item(e.Key, e.Value);

                                _DataTreeInfos.Add(e.Key, new  SideMenuTree.ItemInfoClass() { Level1_Index = (_menuLevel1.Count - 1), Level2_Index = (parentM1.Level2Count - 1), Level3_Index = (parentM2.MenuLevel3Count - 1)  }); // bei Menu Level3 -> indicees von 1,2 und 3 relevant

                            }
                            // Level-4 entries are attached to the last level-3 node and get no
                            // DataTreeInfos record.
                            if (e.Value.MenuLevel == 4)
                            {
                                MenuLevel1 parentM1 = _menuLevel1[_menuLevel1.Count - 1];
                                MenuLevel2 parentM2 = parentM1.MenuLevel2_Items[parentM1.MenuLevel2_Items.Count - 1];
                                MenuLevel3 parentM3 = parentM2.MenuLevel3_Items[parentM2.MenuLevel3_Items.Count - 1];
                                parentM3.FilterString += "," + e.Value.DataGridFilterString;
                                parentM2.FilterString += "," + e.Value.DataGridFilterString;
                                parentM1.FilterString += "," + e.Value.DataGridFilterString;

                                parentM3.AddLevel4_Item(e.Key, e.Value); 
                            }
                        }
                    }
                
                    ParameteringUserControlViewModel pViewModel = CommonServiceLocator.ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();

                    // Unknown parameters are added before the search entry, so when both exist the
                    // search result is the last level-1 node.
                    AddUnknownParameter(ref _menuLevel1);
                    AddSearchItem2DataTree(ref _menuLevel1);
                }
                return _menuLevel1;
            }
            set
            {
                // Assigning null and raising PropertyChanged makes the next read rebuild the tree.
                // The enable map is emptied here first so the rebuild starts from no indexes.
                _menuLevel1 = value;
                ParameterEnableDictionary = new Dictionary<int, bool>();
                RaisePropertyChanged(() => MenuLevel1_Items);
            }
        }

        #endregion
    }
}
