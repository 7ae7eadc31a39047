/*
 * Defines the menu tree node models used by the parameter views and the printout, and the hardware
 * requirement data attached to menu entries. DataTreeMenuItem carries a node's raw definition:
 * level, text key, a comma-separated filter string of parameter indexes, a parameter path and a
 * RequirementClass built from ReqData. MenuLevel1 to MenuLevel4 each wrap such an item, localise
 * its text and path, and hold an observable collection of next-level nodes filled through their
 * AddLevel methods. MenuLevelBase supplies the shared bindable properties through MVVM Light
 * change notification.
 */
using GalaSoft.MvvmLight;
using valviRel.Localisation;
using valviRel.DeviceInfo;
using System;
using System.Collections.ObjectModel;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel
{
    public class DataTreeMenuItem
    {
        public uint MenuLevel { get; set; }
        public string MenuText { get; set; }
        private string _DataGridFilterString = null;
        /// <summary>
        /// Assigning the filter string clears LimitOK and resolves ParameteringUserControlViewModel
        /// from the service locator. The locator must therefore be configured with that view model
        /// before any item is built through the public constructors, since they all assign this
        /// property.
        /// </summary>
        public string DataGridFilterString {
                    get
                    {
                        return _DataGridFilterString;
                    }
                    set
                    {
                        _DataGridFilterString = value;
                        ParameteringUserControlViewModel.PARAMETER_WINDOW_LIST SelectedParameterWindow = 
                        CommonServiceLocator.ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>().SelectedParameterWindow;
                        LimitOK = false;
                    }
        }
        public string ParameterPath { get; set; }
        public RequirementClass Reqirement { get; set; }

        /// <summary>
        /// Set back to false every time DataGridFilterString is assigned, including during
        /// construction.
        /// </summary>
        public bool LimitOK { get; set; }

        /// <summary>
        /// Leaves the filter string, path and requirement null; it is reached only through the
        /// chained constructors below.
        /// </summary>
        private DataTreeMenuItem(uint menu_level, string menu_text)
        {
            this.MenuLevel = menu_level;
            this.MenuText = menu_text;
        }

        /// <summary>
        /// Assigns the filter through the property setter, then defaults ParameterPath to "" and
        /// Reqirement to a requirement over a new ReqData. Both are always still null at this
        /// point, so the defaults always apply.
        /// </summary>
        private DataTreeMenuItem(uint menu_level, string menu_text, string _filterString)
            : this(menu_level, menu_text)
        {
                this.DataGridFilterString = _filterString;
                if (ParameterPath == null) ParameterPath = "";
                if (Reqirement == null) Reqirement = new RequirementClass(new ReqData());
        }

        public DataTreeMenuItem(uint menu_level, string menu_text, string _filterString, string parameterPath) 
            : this(menu_level, menu_text, _filterString)
        {

            // Overwrites the "" default from the chained constructor, so passing null here leaves
            // ParameterPath null.
            this.ParameterPath = parameterPath;
        }

        public DataTreeMenuItem (uint menu_level, string menu_text, string _filterString, string parameterPath, RequirementClass hw_Level) 
            : this (menu_level, menu_text, _filterString, parameterPath)
        {
            // Replaces the default requirement that was built from an empty ReqData.
            this.Reqirement = hw_Level;
        }
    }

    public class MenuLevel1 : MenuLevelBase
    {
        /// <summary>
        /// Starts empty, so Level2Count is 0 until AddLevel2_Item is called; the printout treats a
        /// count of 0 as a node without sub menus.
        /// </summary>
        private ObservableCollection<MenuLevel2> _menuLevel2_Items = new ObservableCollection<MenuLevel2>();

        /// <summary>
        /// The name is localised from MenuText through StringResources, and Index is the integer
        /// value of the enum key. Parent fields are always "" and 0.
        /// </summary>
        public MenuLevel1(SideMenuTree_Defines.MENU_ITEM_LIST key, DataTreeMenuItem item)
        {
            Name = Localisation.Localisation.LocalisationParameter(item.MenuText, Localisation.Localisation.RESOURCES.StringResources);
            this.Index = (int)key;
            this.ParentName = "";
            this.parentIndex = 0;
            this.FilterString = item.DataGridFilterString;
            this.TreePath = Localisation.Localisation.MenuPathLocalisation(item.ParameterPath, Localisation.Localisation.RESOURCES.StringResources);
        }

        /// <summary>
        /// Always true; no node is hidden by this property.
        /// </summary>
        public Boolean IsVisible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The child node is built from the key and definition here, so its text is localised when
        /// it is added, not when it is shown.
        /// </summary>
        public void AddLevel2_Item(SideMenuTree_Defines.MENU_ITEM_LIST key, DataTreeMenuItem item)
        {
            this._menuLevel2_Items.Add(new MenuLevel2(key, item));
        }

        public int Level2Count
        {
            get
            {
                // Counts through the public property, so a collection replaced through the setter
                // is the one counted.
                return MenuLevel2_Items.Count;
            }
        }

        public ObservableCollection<MenuLevel2> MenuLevel2_Items
        {
            get
            {
                return _menuLevel2_Items;
            }
            set
            {
                // PropertyChanged is raised even when the same collection is assigned again.
                if (_menuLevel2_Items != value)
                {
                    _menuLevel2_Items = value;
                }
                RaisePropertyChanged(() => MenuLevel2_Items);
            }
        }
    }

    public class MenuLevel2 : MenuLevelBase
    {
        /// <summary>
        /// Starts empty, so MenuLevel3Count is 0 until AddLevel3_Item is called; the printout then
        /// prints this node's full filter string.
        /// </summary>
        private ObservableCollection<MenuLevel3> _menu_level3_Items = new ObservableCollection<MenuLevel3>();

        /// <summary>
        /// Built the same way as MenuLevel1: localised name and path, the enum key as Index, and
        /// empty parent fields.
        /// </summary>
        public MenuLevel2(SideMenuTree_Defines.MENU_ITEM_LIST key, DataTreeMenuItem item)
        {
            Name = Localisation.Localisation.LocalisationParameter(item.MenuText, Localisation.Localisation.RESOURCES.StringResources);
            this.Index = (int)key;
            this.ParentName = "";
            this.parentIndex = 0;
            this.FilterString = item.DataGridFilterString;
            this.TreePath = Localisation.Localisation.MenuPathLocalisation(item.ParameterPath, Localisation.Localisation.RESOURCES.StringResources);

        }

        public Boolean IsVisible
        {
            get
            {
                return true;
            }
        }

        public void AddLevel3_Item(SideMenuTree_Defines.MENU_ITEM_LIST key, DataTreeMenuItem item)
        {
            this._menu_level3_Items.Add(new MenuLevel3(key, item));
        }
        /// <summary>
        /// Also counts through the public property, so a replaced collection is the one counted.
        /// </summary>
        public int MenuLevel3Count
        {
            get
            {
                return MenuLevel3_Items.Count;
            }
        }

        public ObservableCollection<MenuLevel3> MenuLevel3_Items
        {
            get
            {
                return _menu_level3_Items;
            }
            set
            {
                if (_menu_level3_Items != value)
                {
                    _menu_level3_Items = value;
                }
                RaisePropertyChanged(() => MenuLevel3_Items);
            }
        }
    }

    public class MenuLevel3 : MenuLevelBase
    {
        private ObservableCollection<MenuLevel4> _menu_level4_Items = new ObservableCollection<MenuLevel4>();


        /// <summary>
        /// Built the same way as the other levels; its children are MenuLevel4 nodes added through
        /// AddLevel4_Item.
        /// </summary>
        public MenuLevel3(SideMenuTree_Defines.MENU_ITEM_LIST key, DataTreeMenuItem item)
        {
            Name = Localisation.Localisation.LocalisationParameter(item.MenuText, Localisation.Localisation.RESOURCES.StringResources);
            this.Index = (int)key;
            this.ParentName = "";
            this.parentIndex = 0;
            this.FilterString = item.DataGridFilterString;
            this.TreePath = Localisation.Localisation.MenuPathLocalisation(item.ParameterPath, Localisation.Localisation.RESOURCES.StringResources);
        }


        public Boolean IsVisible
        {
            get
            {
                return true;
            }
        }

        public void AddLevel4_Item(SideMenuTree_Defines.MENU_ITEM_LIST key, DataTreeMenuItem item)
        {
            this._menu_level4_Items.Add(new MenuLevel4(key, item));
        }

        /// <summary>
        /// The printout does not read this collection; it stops at the third level.
        /// </summary>
        public ObservableCollection<MenuLevel4> MenuLevel4_Items
        {
            get
            {
                return _menu_level4_Items;
            }
            set
            {
                if (_menu_level4_Items != value)
                {
                    _menu_level4_Items = value;
                }
                RaisePropertyChanged(() => MenuLevel4_Items);
            }
        }
    }

    /// <summary>
    /// The deepest level; it has no child collection.
    /// </summary>
    public class MenuLevel4 : MenuLevelBase
    {
        public MenuLevel4(SideMenuTree_Defines.MENU_ITEM_LIST key, DataTreeMenuItem item)
        {
            Name = Localisation.Localisation.LocalisationParameter(item.MenuText, Localisation.Localisation.RESOURCES.StringResources);
            this.Index = (int)key;
            this.ParentName = "";
            this.parentIndex = 0;
            this.FilterString = item.DataGridFilterString;
            this.TreePath = Localisation.Localisation.MenuPathLocalisation(item.ParameterPath, Localisation.Localisation.RESOURCES.StringResources);
        }

        public Boolean IsVisible
        {
            get
            {
                return true;
            }
        }
    }

    /// <summary>
    /// Name, Index, ParentName, parentIndex and FilterString raise PropertyChanged on every set,
    /// even when the value is unchanged. TreePath and LimitOK raise nothing, so bindings do not see
    /// later changes to them. This LimitOK is separate from the one on DataTreeMenuItem.
    /// </summary>
    public class MenuLevelBase : ViewModelBase
    {
        private string _name;
        private int _index;
        private string _ParentName;
        private int _ParentIndex;
        private string _FilterString;
        private string _TreePath;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
                RaisePropertyChanged(() => Index);
            }
        }

        public string ParentName
        {
            get
            {
                return _ParentName;
            }
            set
            {
                _ParentName = value;
                RaisePropertyChanged(() => ParentName);
            }
        }

        public int parentIndex
        {
            get
            {
                return _ParentIndex;
            }
            set
            {
                _ParentIndex = value;
                RaisePropertyChanged(() => parentIndex);
            }
        }

        public string FilterString
        {
            get
            {
                return _FilterString;
            }
            set
            {
                _FilterString = value;
                RaisePropertyChanged(() => FilterString);
                CommonServiceLocator.ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();
            }
        }

        public string TreePath
        {
            get
            {
                return _TreePath;
            }
            set
            {
                _TreePath = value;
            }
        }
        public bool LimitOK { get; set; }
    }

    public class ReqEnums
    {
        public ReqEnums ()
        {
        }

        public enum CHECK_BOX_LIST
        {
            NO_CHECK = 0,
            OPTION1_OFF = 1,
            OPTION2_ON = 2,
        };

        /// <summary>
        /// NO_CHECK is -1 in this list and 0 is LINEAR, unlike the other lists where NO_CHECK is 0.
        /// A field of this type left at its default therefore reads LINEAR.
        /// </summary>
        public enum INPUT_FUNCTION_LIST
        {
            NO_CHECK = -1,
            LINEAR = 0,
            SQUARE_ROOT = 1,
            FLOW = 2,
            TABLE = 3,
            MATH_FUNCTION = 4,
            DYN_FILTER = 5,
            DIFFERENTIAL = 6
        };

        public enum SCHALTAUSGANG_ZUORDNUNG_LIST
        {
            NO_CHECK = 0,
            EINGANG = 1,
            FARBWECHSEL = 2,
            AUS = 3
        };

        public enum RELAIS_LIST
        {
            NO_CHECK = 0,
            RELAIS_NONE = 1,
            RELAIS_TWO = 2,
            RELAIS_FOUR = 3
        };

        public enum CHANNEL_LIST
        {
            NO_CHECK = 0,
            MIN_CHANNELS_2 = 1,
            MIN_CHANNELS_4 = 2,
            EQU_CHANNELS_2 = 3,
            EQU_CHANNELS_4 = 4,
            MIN_CHANNELS_4_OR_DYN_FILTER = 5,
        };
    }

    /// <summary>
    /// In a new instance, every enum field holds NO_CHECK: 0 for most lists, and explicit
    /// initialisers for the input functions. Every nullable flag is null. DataTreeMenuItem wraps
    /// such an instance when no requirement is given.
    /// </summary>
    public class ReqData
    {
        public  ReqEnums.CHANNEL_LIST InputChannels;
        public ReqEnums.CHANNEL_LIST OutputChannels;
        public ReqEnums.RELAIS_LIST Relays;
        public Nullable <Boolean> ModbusEnable;
        public Nullable <Boolean> FF62Enable;
        public Nullable <Boolean> DynFilter; 
        public Nullable <Boolean> Sammelalarm;
        public  FirmwareVersion MinVersion;
        public FirmwareVersion MaxVersion;
        public  ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST SchaltausgangZuordnung_SP1;
        public ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST SchaltausgangZuordnung_SP2;
        public ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST SchaltausgangZuordnung_SP3;
        public ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST SchaltausgangZuordnung_SP4;
        public ReqEnums.CHECK_BOX_LIST InputType_AE1;
        public ReqEnums.CHECK_BOX_LIST InputType_AE2;
        public ReqEnums.CHECK_BOX_LIST InputType_AE3;
        public ReqEnums.CHECK_BOX_LIST InputType_AE4;
        /// <summary>
        /// The explicit initialisers keep these fields at NO_CHECK instead of the default 0, which
        /// is LINEAR.
        /// </summary>
        public ReqEnums.INPUT_FUNCTION_LIST InputFunction_AE1 = ReqEnums.INPUT_FUNCTION_LIST.NO_CHECK;
        public ReqEnums.INPUT_FUNCTION_LIST InputFunction_AE2 = ReqEnums.INPUT_FUNCTION_LIST.NO_CHECK;
        public ReqEnums.INPUT_FUNCTION_LIST InputFunction_AE3 = ReqEnums.INPUT_FUNCTION_LIST.NO_CHECK;
        public ReqEnums.INPUT_FUNCTION_LIST InputFunction_AE4 = ReqEnums.INPUT_FUNCTION_LIST.NO_CHECK;
    }
}
