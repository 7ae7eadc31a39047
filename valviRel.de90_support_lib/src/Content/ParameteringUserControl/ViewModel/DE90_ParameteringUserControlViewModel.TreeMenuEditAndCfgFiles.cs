/*
 * Connects the two parameter panes, left and right, to the model: it builds and refreshes the tree
 * menus, fills the input area for a chosen grid row, checks entries against limits, and opens and
 * saves parameter and dynamic-filter files through file dialogs. Most methods take a view value
 * and branch to the left or right set of bound properties. Data comes from GetData and MyModel,
 * and dialog paths are kept in application settings. After model changes, RaisePropertyChanged
 * calls make the bindings reread dependent properties. Rebuilding a tree moves its selection to
 * the first top item, so RefreshDataTree saves and restores the selected menu path around the
 * rebuild.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows;
using Microsoft.Win32;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using valviRel.Application_Settings.Properties;
using valviRel.common_lib.Model;
using valviRel.DeviceInfo;
using valviRel.Utilities;
using valviRel.Utilities.ProgressBarUserControl.ViewModel;
using valviRel.de90_support_lib.Model;
using valviRel.Localisation.Properties;
using System.Windows.Controls;
using System.Deployment.Internal;
using valviRel.Application_Settings;
using valviRel.UserAuthentification.DE90;
using System.Runtime.Serialization;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    public partial class DE90_ParameteringUserControlViewModel : ViewModelBase, ISerializable
    {
        #region "BuildTreeMenu"
        /// <summary>
        /// Erstellt das Menü anhand der Parameterdaten auf der übergebenen Maske
        /// </summary>
        /// <param name="view">Parametermaske (Links, Rechts, links&rechts)</param>
        public void BuildTreeMenu(enums.VIEWS view)
        {
            // Build the TreeMenu structur based on the parameters in the parameter data class
            bool valid = MyModel.BuildTreeMenu(view);
            // Must run after the model rebuild so the bound collection is a fresh copy of the new
            // items. It also moves the pane's selection to the first top-level item.
            SetTreeViewItemsSource(view);

            // The lock flag of each pane takes the model's build result directly, so a failed
            // build sets it to false. VIEW_BOTH matches neither branch and leaves both flags
            // unchanged.
            if (view == enums.VIEWS.VIEW_LEFT)
            {
                Visibility_ViewLocked_Left = valid;
            }
            if (view == enums.VIEWS.VIEW_RIGHT)
            {
                Visibility_ViewLocked_Right = valid;
            }
            // Only the left pane feeds the dynamic filter, and it reloads its data only while its
            // control is shown.
            if (view == enums.VIEWS.VIEW_LEFT)
            {
                if (VisibilityDynFilterUserControl)
                {
                    DE90_DynFilterVM.Parameter2Data();
                }
            }
            
        }

        /// <summary>
        /// Rebuilds a pane's tree while keeping the user's place in it. The selection is read first
        /// because BuildTreeMenu and SetTreeViewItemsSource move it to the first top-level item.
        /// </summary>
        private void RefreshDataTree(enums.VIEWS view)
        {
            DE90_Parameter_DataClass data = GetData(enums.VIEWS.VIEW_LEFT);
            DE90_TreeMenuItem activeTreeMenuItem = null;
            // VIEW_BOTH and other values leave activeTreeMenuItem null, so nothing is reselected
            // afterwards.
            switch (view)
            {
                case enums.VIEWS.VIEW_LEFT:
                    activeTreeMenuItem = SelectedItemTreeMenuLeft;
                    break;
                case enums.VIEWS.VIEW_RIGHT:
                    activeTreeMenuItem = SelectedItemTreeMenuRight;
                    break;
                default:
                    break;
            }

            BuildTreeMenu(view);
            SetTreeViewItemsSource(view);

            if (activeTreeMenuItem != null)
            {
                // The menu path is the key used to find the matching item in the new tree, since
                // the old item object is not part of the rebuilt menu.
                string activeTreeMenuItemPath = activeTreeMenuItem.MenuPath;
                if (String.IsNullOrEmpty(activeTreeMenuItemPath) == false)
                {
                    DE90_TreeMenu dataTreeMenu = MyModel.GetTreeMenu(view);
                    // Searches the whole new tree, starting from the root (null), for the item
                    // with the same path. The model's SelectItem then marks it selected again.
                    DE90_TreeMenuItem dataTreeMenuItem = dataTreeMenu.FindTreeMenuItem(null, activeTreeMenuItemPath);
                    dataTreeMenu.SelectItem(dataTreeMenuItem);
                }
            }

            // Validity and window visibility can change when a tree is rebuilt, so the bindings
            // for both panes are told to reread them.
            RaisePropertyChanged(() => DataValidLeft);
            RaisePropertyChanged(() => DataValidRight);

            RaisePropertyChanged(() => VisibilityConnectParameterWindow);
            RaisePropertyChanged(() => IsRightWindowVisible);
        }

        #endregion



        /// <summary>
        /// TreeMenuAnzeige aktualisieren
        /// </summary>
        /// <param name="view"></param>
        private void RefreshDataGrid(enums.VIEWS view)
        {
            // Updates visibility first, so the later notifications are read against the current
            // visibility state.
            UpdateVisibility();

            // VIEW_BOTH matches both blocks and refreshes both panes. Any other value refreshes
            // only the right-window visibility at the end.
            if (view == enums.VIEWS.VIEW_LEFT || view == enums.VIEWS.VIEW_BOTH)
            {
                // Clears the info text of the last edited parameter, because the grid may now show
                // other rows.
                ParameterInfoText_Left = "";

                RaisePropertyChanged(() => EnabledDataGridLeft);

                RaisePropertyChanged(() => DataValidLeft);

                RaisePropertyChanged(() => Data2DataGrid_Left);

                RaisePropertyChanged(() => DataTreeHeaderTextLeft);
                RaisePropertyChanged(() => ParameterWindowHeaderTextLeft);

                // Export and import enable states depend on data validity and access level, so
                // they are reread along with the grid.
                RaisePropertyChanged(() => IsEnabledButtonExportLeft);
                RaisePropertyChanged(() => IsEnabledButtonImportLeft);
                RaisePropertyChanged(() => TreeViewItemsSource_Left);
            }
            if (view == enums.VIEWS.VIEW_RIGHT || view == enums.VIEWS.VIEW_BOTH)
            {
                ParameterInfoText_Right = "";

                RaisePropertyChanged(() => EnabledDataGridRight);

                RaisePropertyChanged(() => DataValidRight);

                RaisePropertyChanged(() => Data2DataGrid_Right);

                RaisePropertyChanged(() => DataTreeHeaderTextRight);
                RaisePropertyChanged(() => ParameterWindowHeaderTextRight);

                RaisePropertyChanged(() => IsEnabledButtonExportRight);
                RaisePropertyChanged(() => IsEnabledButtonImportRight);

                RaisePropertyChanged(() => TreeViewItemsSource_Right);
            }

            RaisePropertyChanged(() => IsRightWindowVisible);
        }

        #region "Bearbeiten"
        /// <summary>
        /// The inputs are read into locals, but the method always returns an empty string.
        /// </summary>
        public string DataGrid2Dialog(DataGridItem dgi, DE90_ParameterItem param)
        {
            string paramValue = dgi.ParameterValue;
            int indexValue = Convert.ToInt32(dgi.Index);
            DE90_ParameterDefineItem paramDefine = param.ParamDefine;

            return "";
        }

        /// <summary>
        /// Liefert den Checkstaus von Bit-orientieten Parametern
        /// </summary>
        /// <param name="param"></param>
        /// <param name="p_value"></param>
        /// <returns></returns>
        public bool GetCheckStatusFromParameterValue(DE90_ParameterItem param, string p_value)
        {
            // Walks the parameter's string list and counts entries until one equals p_value. The
            // count is the position of the match, or the list length when nothing matches.
            DE90_ParameterDefineItem paramDefine = param.ParamDefine;

            int bitValue = 0;
            if (paramDefine != null)
            {
                foreach (string s in paramDefine.StringList)
                {
                    if (s == p_value)
                    {
                        break;
                    }
                    bitValue++;
                }
            }

            // Only a match at position 0 gives false. For example, with list ["Off","On"], "Off"
            // gives 0 and false, "On" gives 1 and true, and an unknown value gives 2 and true. A
            // null ParamDefine leaves the count at 0 and gives false.
            return (bitValue > 0);
        }

        /// <summary>
        /// Prüft ob eine Texteingabe noch gültig ist
        /// </summary>
        /// <param name="view">Mögliche Werte: VIEW_LEFT, VIEW_RIGHT</param>
        /// <param name="value">Eingabewert</param>
        /// <returns>true wenn gültig</returns>
        private bool CheckTextInput(enums.VIEWS view, string value)
        {
            // Checks only the length of the text against the pane's max value, which is read as a
            // number. The min value is not used here.
            string maxValue = "";
            bool isValue = true;

            if (view == enums.VIEWS.VIEW_LEFT)
            {
                maxValue = ParameterMaxValue_Left;
            }
            // VIEW_BOTH and other values keep the empty string, which is not null, so the length
            // check still runs with it.
            if (view == enums.VIEWS.VIEW_RIGHT)
            {
                maxValue = ParameterMaxValue_Right;
            }

            if (maxValue != null)
            {
                // The Length assignment is replaced at once by the parsed max value. Only the
                // parsed value is used in the comparison.
                double maxCount = value.Length;
                int curCount = value.Length;
                maxCount = Converter.StringToDouble(maxValue, -1);
                // A string as long as the limit passes. For example, with max "8", "abcdefgh" (8
                // chars) is valid and "abcdefghi" (9 chars) is not.
                if (curCount > maxCount)
                {
                    isValue = false;
                }
            }
            return isValue;
        }

        /// <summary>
        /// Prüft ob ein Parameter nach Zahlen noch gültig ist
        /// </summary>
        /// <param name="view"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool CheckNumberInput(enums.VIEWS view, double value)
        {
            // Uses both bounds of the pane as numbers and accepts values inside them, limits
            // included.
            string maxValue = "";
            string minValue = "";
            bool isValue = true;

            if (view == enums.VIEWS.VIEW_LEFT)
            {
                maxValue = ParameterMaxValue_Left;
                minValue = ParameterMinValue_Left;
            }
            if (view == enums.VIEWS.VIEW_RIGHT)
            {
                maxValue = ParameterMaxValue_Right;
                minValue = ParameterMinValue_Right;
            }

            // Max and Min sort the two bounds, so a swapped pair still forms a valid range. For
            // example, min "10" and max "2" give the range 2..10, so 5 passes and 11 fails.
            double max = Math.Max(Converter.StringToDouble(minValue, -1), Converter.StringToDouble(maxValue, -1));
            double min = Math.Min(Converter.StringToDouble(minValue, -1), Converter.StringToDouble(maxValue, -1));
            if ((value < min) || (value > max))
            {
                isValue = false;
            }

            return isValue;
        }

        /// <summary>
        /// Liste aller Parameter eines Gruppenpunktes und dessen Children.
        /// </summary>
        /// <param name="view">View</param>
        /// <param name="start">TreeViewItem von dem aus die Parameter gelistet werden sollen.</param>
        /// <param name="includeSubMenus">false (default) DataGrid des Einstellungstreeitems (From and to welding...)
        /// true DataGrid aller Einstellungen von From and to welding</param>
        /// <returns>Parameterliste</returns>
        public List<DE90_ParameterItem> GetParameterFromTree(enums.VIEWS view, DE90_TreeMenuItem start, bool includeSubMenus = false)
        {
            // Gathers the parameters below start, not those of start itself. Leaf items give their
            // own parameters in list order. Branch items are searched depth-first only when
            // includeSubMenus is true. A null start gives an empty list.
            List<DE90_ParameterItem> parameterList = new List<DE90_ParameterItem>();
            if (start != null)
            {
                for (int index = 0; index < start.SubMenus.Count; index++)
                {
                    DE90_TreeMenuItem menuItem = start.SubMenus[index];
                    if (menuItem.HasNoSubMenu == true)
                    {
                        for (int ii = 0; ii < menuItem.ParameterIndexList.Count; ii++)
                        {
                            int parameterIndex = menuItem.ParameterIndexList[ii];
                            // ParameterIndexList holds indexes into the parameter list. The index
                            // is cast to the enum to get the item from the view's parameter data.
                            DE90_ParameterItem parameterItem = MyModel.GetParameterData(view).GetParameter((DE90_ParameterListe.DE90_PARAMETER_LISTE)parameterIndex);
                            // The current access level decides visibility. A parameter that is
                            // HIDDEN at this level is left out, so different levels can give
                            // different lists for the same menu.
                            AccessLevelClass.ACCESS_LEVEL_LIST index2 = (AccessLevelClass.ACCESS_LEVEL_LIST)MyModel.AccessLevelIndex;

                            if (GetData(view).CheckVisibility(parameterItem, index2) != AccessLevelClass.ACCESS_LIST.HIDDEN)
                            {
                                parameterList.Add(parameterItem);
                            }
                        }
                    }
                    else if (includeSubMenus)
                    {
                        // Recursion passes includeSubMenus on, so every deeper level is also
                        // searched. The results are appended after the parameters found so far, in
                        // tree order.
                        List<DE90_ParameterItem> subMenuList = GetParameterFromTree(view, menuItem, includeSubMenus);
                        for (int ii = 0; ii < subMenuList.Count; ii++)
                        {
                            parameterList.Add(subMenuList[ii]);
                        }
                    }
                }
            }
            return parameterList;
        }

        /// <summary>
        /// Anzeigedaten für das ausgewählte Menü
        /// </summary>
        /// <param name="view"></param>
        public void SetTreeViewItemsSource(enums.VIEWS view)
        {
            // Copies the model's top-level items into a new ObservableCollection. Assigning it
            // replaces the binding source, and later changes to the model list are not seen until
            // this is called again.
            DE90_TreeMenu dataTreeMenu = MyModel.GetTreeMenu(view);
            ObservableCollection<DE90_TreeMenuItem> tree = new ObservableCollection<DE90_TreeMenuItem>(dataTreeMenu.TreeMenuItems);

            // For VIEW_BOTH the same collection instance is given to both panes, and each pane
            // selects the first top item. An empty menu leaves the selections unchanged.
            if (view == enums.VIEWS.VIEW_LEFT || view == enums.VIEWS.VIEW_BOTH)
            {
                TreeViewItemsSource_Left = tree;
                if (dataTreeMenu.TreeMenuItems.Count > 0)
                {
                    SelectedItemTreeMenuLeft = dataTreeMenu.TreeMenuItems[0];
                }
            }
            if (view == enums.VIEWS.VIEW_RIGHT || view == enums.VIEWS.VIEW_BOTH)
            {
                TreeViewItemsSource_Right = tree;
                if (dataTreeMenu.TreeMenuItems.Count > 0)
                {
                    SelectedItemTreeMenuRight = dataTreeMenu.TreeMenuItems[0];
                }
            }
        }

        /// <summary>
        /// Wandle Tabellenquellen in TableItems um
        /// </summary>
        /// <param name="tab_source">Tabellenquellen (alle Tabellenspalten)</param>
        private TableItems GetTableItems(IEnumerable<TableItem> tab_source)
        {
            // Copies the column items into a new TableItems in enumeration order. An empty source
            // gives an empty table.
            TableItems tab = new TableItems();
            foreach (TableItem ti in tab_source)
            {
                tab.Add(ti);
            }

            return tab;
        }

        /// <summary>
        /// ActiveDataGridItem wird vom DataGrid initialisiert
        /// </summary>
        public DataGridItem ActiveDataGridItem
        {
            // Stored in the shared MyClassData, so the value set by the grid is seen by every
            // member that reads it.
            get { return MyClassData._ActiveDataGridItem; }
            set
            {
                MyClassData._ActiveDataGridItem = value;
                RaisePropertyChanged(() => ActiveDataGridItem);
            }
        }

        /// <summary>
        /// Zeigt den ausgewählten Parameter an
        /// </summary>
        /// <param name="view">View</param>
        /// <param name="dgi">Paramter den anzuzeigen sind</param>
        /// <param name="errStatus">Fehlerstatus Rückgabe</param>
        private void SetParameterInputArea(enums.VIEWS view, DataGridItem dgi, out ErrorStatus errStatus)
        {
            // The grid row's Index is converted to the parameter enum, and the parameter and its
            // definition are looked up in that pane's data.
            DE90_Parameter_DataClass data = GetData(view);
            DE90_ParameterListe.DE90_PARAMETER_LISTE index = (DE90_ParameterListe.DE90_PARAMETER_LISTE)Convert.ToInt32(dgi.Index);
            DE90_ParameterItem param = data.GetParameter(index);
            DE90_ParameterDefineItem paramDefine = param.ParamDefine;
          
            // Set to OK first, so VIEW_BOTH and other values return OK without touching any input
            // property.
            errStatus = ErrorStatus.OK;

            ParameterConverter pConv = new ParameterConverter(data);

            string infoText;

            switch (view)
            {
                case enums.VIEWS.VIEW_LEFT:
                    // Combobox auffüllen wenn es sich um eine Parameterliste handelt
                    infoText = "";
                    // Fills the combo list for list-type parameters, and the info text produced by
                    // that lookup is shown for the parameter.
                    ParameterValueList_Left = data.GetComboValueList(index, out infoText);
                    ParameterInfoText_Left = infoText;

                    // Prüfe ob Zahl oder Werteliste
                    if (paramDefine.Scaletype == DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.ABSOLUTE)
                    {
                        // Zahl
                        ParameterMaxValue_Left = param.LimitMax;
                        ParameterMinValue_Left = param.LimitMin;
                        // Einheit
                        ParameterInputUnit_Left = "";

                        errStatus = ErrorStatus.OK;
                    }
                    else
                    {
                        // StringList bzw. enum
                        ErrorStatus errStatus1, errStatus1Min;
                        // For other scale types, each limit is turned into its display form. The
                        // error of the max conversion wins when it is not OK; otherwise the min
                        // conversion's error is returned.
                        ParameterMaxValue_Left = data.GetDisplayValueFromValue(index, param.LimitMax, out errStatus1);
                        ParameterMinValue_Left = data.GetDisplayValueFromValue(index, param.LimitMin, out errStatus1Min);
                        // Einheit
                        ParameterInputUnit_Left = param.Unit;

                        errStatus = (errStatus1 != ErrorStatus.OK) ? errStatus1 : errStatus1Min;
                    }

                    EditorType_Left = paramDefine.EditType;

                    EditorInput_Left = dgi.ParameterValue;
                    // Keeps the value shown when the row was chosen, so the input can be reset to
                    // it later.
                    ResetInputValue_Left = EditorInput_Left;

                    // Table-type parameters edit the row's table data through this separate
                    // source.
                    TableInputDataSource_Left = dgi.TableValue;
                    break;

                // Same steps as the left pane, written to the right-pane properties.
                case enums.VIEWS.VIEW_RIGHT:
                    // Combobox auffüllen wenn es sich um eine Parameterliste handelt
                    infoText = "";
                    ParameterValueList_Right = data.GetComboValueList(index, out infoText);
                    ParameterInfoText_Right = infoText;

                    // Prüfe ob Zahl oder Werteliste
                    if (paramDefine.Scaletype == DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.ABSOLUTE)
                    {
                        // Zahl
                        ParameterMaxValue_Right = param.LimitMax;
                        ParameterMinValue_Right = param.LimitMin;
                        // Einheit
                        ParameterInputUnit_Right = "";

                        errStatus = ErrorStatus.OK;
                    }
                    else
                    {
                        // StringList bzw. enum
                        ErrorStatus errStatus2, errStatus2Min;
                        ParameterMaxValue_Right = data.GetDisplayValueFromValue(index, param.LimitMax, out errStatus2);
                        ParameterMinValue_Right = data.GetDisplayValueFromValue(index, param.LimitMin, out errStatus2Min);
                        // Einheit
                        ParameterInputUnit_Right = param.Unit;

                        errStatus = (errStatus2 != ErrorStatus.OK) ? errStatus2 : errStatus2Min;
                    }

                    EditorType_Right = paramDefine.EditType;

                    EditorInput_Right = dgi.ParameterValue;
                    ResetInputValue_Right = EditorInput_Right;

                    TableInputDataSource_Right = dgi.TableValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Liefert den Index eines Comboboxeintrags aus einem String. 
        /// Reale Parameterwerte werden in Indizierte Werte umgewandelt. 
        /// </summary>
        /// <param name="param"></param>
        /// <param name="str_in"></param>
        /// <returns></returns>
        private int GetComboBoxIndexFromString(DE90_ParameterItem param, string str_in)
        {
            // Turns displayed text into the value stored for a list entry. The parameter's string
            // list is localized first, so str_in must be in the current display language.
            string value = "";
            int index = -1;
            DE90_ParameterDefineItem paramDefine = param.ParamDefine;

            // Combobox auffüllen wenn es sich um eine Parameterliste handelt
            index = 0;
            if (str_in != null)
            {
                if (str_in != "")
                {
                    value = str_in;
                }
            }

            if (paramDefine != null)
            {
                string[] strarr = paramDefine.StringList.ToArray();
                strarr = Localisation.Localisation.LocalisationStringListParameterValue(strarr, Localisation.Localisation.RESOURCES.RESSTRINGS);
                // Counts entries until a match. With no match the index equals the entry count.
                foreach (string s in strarr)
                {
                    if (s == value)
                    {
                        break;
                    }
                    index++;
                }
                // When a value list exists and covers the index, the mapped value is returned
                // instead of the position. For example, entries ["Low","High"] with ValueList
                // [5,9] turn "High" into 9. Otherwise the position itself, or the entry count on
                // no match, is returned.
                if (paramDefine.ValueList != null && index < paramDefine.ValueList.Count)
                {
                    return paramDefine.ValueList[index];
                }
            }

            return index;
        }

        #endregion

        #region "Open"
        /// <summary>
        /// Daten in DataClass laden
        /// </summary>
        /// <param name="view">Zielparametermaske wenn Left|Right bzw. Quellenmaske wenn Both (Both-> Default: Left)</param>
        /// <param name="f_option">Dateiformat (cfg oder dat)</param>
        /// <param name="fn">Dateiname; bei null wird ein Dateidialog geöffnet</param>
        public bool OpenCFGFile(enums.VIEWS view, enums.FILE_OPTION f_option, string fn = null)
        {
            // Returns false without any action for VIEW_NONE. The last file name from the settings
            // is used as the dialog's starting point.
            bool result = false;
            string filename = Settings.Filename_CFGFile;

            // Sichere Ziel-Frontend
            if (view != enums.VIEWS.VIEW_NONE)
            {
                // With no file name given, a dialog is shown. A given name is used directly and
                // counts as confirmed.
                if (fn == null)
                {
                    OpenFileDialog ofd = new OpenFileDialog();

                    // Adapt to last used directory
                    string initPath = System.IO.Path.GetDirectoryName(filename);
                    // A stored directory that no longer exists is dropped, so the dialog opens in
                    // its own default place instead of failing on a missing path.
                    if (!Directory.Exists(initPath))
                    {
                        initPath = null;
                    }

                    string filter = "";
                    // DATA_16 offers *.cfg, and every other option offers *.dat. An all-files
                    // entry is always added after it.
                    if (f_option == enums.FILE_OPTION.DATA_16)
                        filter = ResStrings.CFG_FILES + " (*.cfg)|*.cfg|";
                    else
                        filter = ResStrings.DAT_FILES + " (*.dat)|*.dat|";

                    // Configure open file dialog box
                    ofd.InitialDirectory = initPath;
                    ofd.FileName = System.IO.Path.GetFileName(filename);
                    ofd.Filter = filter + ResStrings.ALL_FILES + " (*.*)|*.*";
                    ofd.Title = ResStrings.PARA_TEXT_OPEN_CFG_FILE;

                    result = ofd.ShowDialog().GetValueOrDefault();
                    filename = ofd.FileName;
                    // The dialog's file name is written to the settings right after the dialog
                    // closes, before the result is checked.
                    Settings.Filename_CFGFile = filename;
                }
                else
                {
                    filename = fn;
                    result = true;
                }
                
                if (result == true)
                {
                    // The progress bar view model is taken from the service locator and passed to
                    // the model so loading can report progress.
                    ProgressBarUserControlViewModel proxy = CommonServiceLocator.ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();
                    // DataClass wurde bereits im MyModel für den Neudatensatz geladen
                    MyModel.NewData(view);
                    result = MyModel.OpenDataFile(view, filename, f_option, proxy);

                    if (result == true)
                    {
                        // The pane is refreshed and switched to file mode only after a successful
                        // load, so a failed load leaves the mode and file name unchanged.
                        RefreshParameterWindow(view);
                        // ViewMode setzen
                        SetparameterViewMode(view, VIEW_MODES.MODE_CFG_FILE);

                        // Only single panes keep a file name. VIEW_BOTH loads and refreshes but
                        // stores no name.
                        switch (view)
                        {
                            case enums.VIEWS.VIEW_LEFT:
                                CFGFilename_Left = filename; // Dateiname
                                break;
                            case enums.VIEWS.VIEW_RIGHT:
                                CFGFilename_Right = filename; // Dateiname
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        #region "Save"
        /// <summary>
        /// Speichert die aktuell eingelesenen Parameter in einer Datei
        /// Es wird ein Save As-Dialog geöffnet, vorbelegt mit dem Dateinamen aus Settings.Filename_CFGFile.
        /// Der gewählte Dateiname wird im Settings.Filename_CFGFile hinterlegt.
        /// </summary>
        /// <param name="filename">Falls ein konkreter Dateiname angegeben wird, wird der Dialog damit vorbelegt</param>
        public bool SaveCFGFile(valviRel.common_lib.Model.enums.VIEWS view = enums.VIEWS.VIEW_NONE, string filename = "")
        {
            // The filename argument only fills in the dialog; the dialog is always shown, and the
            // user's choice is the path that gets saved.
            bool result = false;
            string path = Settings.Filename_CFGFile;

            if ((filename != null) && (filename.Length > 0))
            {
                path = filename;
            }

            // With no view given, the currently selected pane is saved. If that is also none, the
            // method returns false.
            if (view == enums.VIEWS.VIEW_NONE)
            {
                view = SelectedParameterWindow;
            }

            // Sichere Ziel-Frontend
            if (view != enums.VIEWS.VIEW_NONE)
            {
                SaveFileDialog sfd = new SaveFileDialog();

                // Adapt to last used directory
                string initPath = System.IO.Path.GetDirectoryName(path);
                if (!Directory.Exists(initPath))
                {
                    initPath = null;
                }

                // Configure save file dialog box
                sfd.InitialDirectory = initPath;
                sfd.FileName = System.IO.Path.GetFileName(path);
                // Only *.cfg and all files are offered here, whatever format the data was opened
                // from.
                sfd.Filter = ResStrings.CFG_FILES + " (*cfg)|*.cfg|" + ResStrings.ALL_FILES + " (*.*)|*.*";
                sfd.Title = ResStrings.PARA_TEXT_CFG_FILE_SAVE_AS;

                result = sfd.ShowDialog().GetValueOrDefault();

                // Process save file dialog box results
                if (result == true)
                {
                    // The chosen path is stored in the settings only after the dialog is
                    // confirmed. The result then comes from the model's save.
                    path = sfd.FileName;
                    ProgressBarUserControlViewModel proxy = CommonServiceLocator.ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();
                    Settings.Filename_CFGFile = path;
                    result = MyModel.SaveDataFile(view, path, proxy);
                    
                }
            }

            return result;
        }
        #endregion
        /// <summary>
        /// Zeigt den Hinweistext im rechten Menü an
        /// </summary>
        public bool HelpTextVisibility
        {
            // Stored in the shared MyClassData. The setter raises no change notification, so
            // bindings see a new value only when something else refreshes them.
            get { return MyClassData._HelpTextVisibility; }
            set { MyClassData._HelpTextVisibility = value; }
        }

        /// <summary>
        /// Suchtext der in den Usercontrols an alle DE90_Parameter_UserControls geht
        /// </summary>
        /// <param name="searchText"></param>
        public void SeachTextInDataGrid(string searchText, enums.VIEWS view = enums.VIEWS.VIEW_NONE)
        {
            // The view argument only decides whether the search runs. When it does, it always runs
            // on both panes.
            if (view != enums.VIEWS.VIEW_NONE)
            {
                DE90_Parameter_DataClass data = GetData(enums.VIEWS.VIEW_LEFT);
                // A pane is searched only if it holds valid data. Both panes are refreshed
                // afterwards either way.
                if (data.DataValid)
                {
                    data.NewSearch(searchText);
                }

                data = GetData(enums.VIEWS.VIEW_RIGHT);
                if (data.DataValid)
                {
                    data.NewSearch(searchText);
                }

                RefreshParameterWindow(enums.VIEWS.VIEW_BOTH);
            }
        }

        /// <summary>
        /// Export needs valid data and an access level above 0. A missing left data class gives
        /// false.
        /// </summary>
        public bool IsEnabledButtonExportLeft
        {
            get
            {
                bool enabled = false;

                DE90_Parameter_DataClass data = GetData(enums.VIEWS.VIEW_LEFT);
                if (data != null)
                {
                    enabled = data.DataValid && (MyModel.AccessLevelIndex > 0);
                }
                return enabled;
            }
        }

        public bool IsEnabledButtonImportLeft
        {
            // Import depends only on the access level and works without loaded data, since it
            // fills the pane.
            get { return MyModel.AccessLevelIndex != 0; }
        }
        public bool IsEnabledButtonExportRight
        {
            // Same rule as the left export button, applied to the right pane's data.
            get { return GetData(enums.VIEWS.VIEW_RIGHT).DataValid && (MyModel.AccessLevelIndex > 0); }
        }

        public bool IsEnabledButtonImportRight
        {
            get { return MyModel.AccessLevelIndex != 0; }
        }

        /// <summary>
        /// Liefert den geöffneten Gerätetyp (F78-C ...)
        /// </summary>
        public SupportedDevices.DeviceList DeviceType
        {
            get
            {
                // Uses the data of the selected pane, not a fixed one. Without data, or for an
                // unrecognized type, the result is unknown.
                SupportedDevices.DeviceList result = SupportedDevices.DeviceList.unknown;
                DE90_Parameter_DataClass xDataClass = GetData(SelectedParameterWindow);
                if (xDataClass != null)
                {
                    result = (new SupportedDevices(xDataClass.DeviceType)).DeviceType;
                }
                return result;
            }
        }

        // Sonderbehandlungen ...
        /// <summary>
        /// Ist eine Datenübertragung von FW 1.40 nach 1.38 nicht erlaubt
        /// </summary>
        /// <param name="view">Ansicht</param>
        /// <param name="fw_dest">Zielfirmware</param>
        /// <returns>true wenn Downgrade erlaubt (fw_dest >=1.40) oder wenn fw >= 1.39 mit User bestätigt wurde</returns>
        public bool DowngradeWarning(enums.VIEWS view, FirmwareVersion fw_dest)
        {
            // Returns true unless the user must confirm and declines. Missing data also gives
            // true.
            DE90_Parameter_DataClass xDataClass = GetData(view);
            FirmwareVersion refFirmwareVersion = new FirmwareVersion("1.40");
            bool result = true;

            if (xDataClass != null)
            {
                FirmwareVersion sourceFW = new FirmwareVersion(xDataClass.FirmwareVersionString);
                // The user is asked only when the source firmware is not VERY_SMALLER than 1.40
                // and the target is VERY_SMALLER than it.
                if ((sourceFW.Compare(refFirmwareVersion) != FirmwareVersion.CompareResult.VERY_SMALLER) &&
                    (fw_dest.Compare(refFirmwareVersion) == FirmwareVersion.CompareResult.VERY_SMALLER))
                {
                    string messageText = "";
                    messageText = Localisation.Localisation.GetString("TEXT_WARNING_DOWNGRADE", Localisation.Localisation.RESOURCES.PUBLISH);
                    // The localized text holds {0} and {1}; they are replaced with the source and
                    // target firmware strings.
                    messageText = messageText.Replace("{0}", sourceFW.Firmware2String);
                    messageText = messageText.Replace("{1}", fw_dest.Firmware2String);
                    string caption = Localisation.Localisation.GetString("TEXT_PARAMETRIERUNG", Localisation.Localisation.RESOURCES.PUBLISH);
                    // Only the Yes button gives true. Any other answer returns false, so the
                    // caller can stop the transfer.
                    result = (MessageBox_valviRel(messageText, caption, MessageBoxButton.YesNo).ClickedButton == Dialogs.DialogResultButtons.Yes);
                }
            }

            return result;
        }

        #region DynFilter

        public bool VisibilityDynFilterUserControl
        {
            get
            {
                // Stored in the dynamic filter view model, not in this class, so both view models
                // read the same flag.
                return DE90_DynFilterVM.VisibilityUserControl;
            }
            set
            {
                DE90_DynFilterVM.VisibilityUserControl = value;
                RaisePropertyChanged(() => VisibilityDynFilterUserControl);
                // The installation menu is hidden while the filter control is shown, so changing
                // the flag must update it too.
                RaisePropertyChanged(() => VisibilityInstallationmenu);
            }
        }

        public bool VisibilityInstallationmenu
        {
            // Visible only when all checks hold: Option6 is 0, the filter control is hidden, the
            // left pane has valid data, the device type is DE90LWS or DE69, K2 is enabled, and the
            // right pane holds no valid data. Each check runs only while all earlier ones hold.
            get
            {
                bool visibility = (Settings.Option6 == 0);
                visibility &= !(VisibilityDynFilterUserControl);

                if (visibility == true)
                {
                    DE90_Parameter_DataClass xDataClass = GetData(enums.VIEWS.VIEW_LEFT);
                    if (xDataClass != null)
                    {
                        visibility &= xDataClass.DataValid;
                        // DeviceType reads the selected pane, which may not be the left pane
                        // checked here.
                        visibility &= ((DeviceType == SupportedDevices.DeviceList.DE90LWS) || (DeviceType == SupportedDevices.DeviceList.DE69)) ? true : false;
                        visibility &= xDataClass.IsDE90_K2_Enable();
                    }
                    else
                    {
                        visibility = false;
                    }
                }

                if (visibility == true)
                {
                    DE90_Parameter_DataClass xDataClass = GetData(enums.VIEWS.VIEW_RIGHT);
                    if (xDataClass != null)
                    {
                        // A missing right data class does not hide the menu; only valid right-pane
                        // data does.
                        visibility &= !xDataClass.DataValid;
                    }
                }

                return visibility;
            }
        }

        /// <summary>
        /// Öffnen einer Installations-Datei
        /// </summary>
        private void OnClickedOpenDynFilterAction()
        {
            // The last-used file from the installation settings is offered. If none is stored,
            // DynFilter.idf in the user's documents folder is used.
            OpenFileDialog ofd = new OpenFileDialog();

            // Adapt to last used directory
            string propDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string propFilename = Installation_DynFilter.Default.DOC_FILENAME;
            if (String.IsNullOrEmpty(propFilename) == true)
            {
                propFilename = propDir + @"\DynFilter.idf";
            }

            // GetFullPath turns a relative stored name into a full path before the directory is
            // taken. A missing directory falls back to the documents folder.
            string initPath = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(propFilename));
            if (!Directory.Exists(initPath))
            {
                initPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }
            
            // Configure open file dialog box
            string filter = ResStrings.IDF_FILES + " (*idf)|*.idf|";

            ofd.InitialDirectory = initPath;
            ofd.FileName = System.IO.Path.GetFileName(propFilename);
            ofd.Filter = filter + ResStrings.ALL_FILES + " (*.*)|*.*";
            ofd.Title = ResStrings.PARA_TEXT_OPEN_IDF_FILE;

            if (ofd.ShowDialog() == true)
            {
                var path = ofd.FileName;
                var result = DE90_DynFilterVM.OpenFile(path);
                // The path is saved to the settings only after a successful load, so a failed file
                // is not offered next time.
                if (result == true)
                {
                    Installation_DynFilter.Default.DOC_FILENAME = path;
                    Installation_DynFilter.Default.Save();
                }
                else
                {
                    string msg = "Die Datei konnte nicht geladen werden!";
                    MessageBox_valviRel(msg, "Inbetriebnahme", MessageBoxButton.OK);
                }
            }
        }

        /// <summary>
        /// DE90_DynFilterVM.OpenFile()
        /// </summary>
        /// <returns></returns>
        private bool OnClickedOpenDynFilterCanExecute()
        {
            // Open, save and print are enabled only when the left pane holds valid data. The
            // filter works on the left pane's parameters.
            bool result = false;

            DE90_Parameter_DataClass xDataClass = GetData(enums.VIEWS.VIEW_LEFT);
            if (xDataClass != null)
            {
                result = xDataClass.DataValid;
            }
            return result;
        }

        /// <summary>
        /// Speichern einer Installations-Datei
        /// </summary>
        private void OnClickedSaveDynFilterAction()
        {
            // Uses the same starting file and folder rules as opening.
            SaveFileDialog sfd = new SaveFileDialog();

            // Adapt to last used directory
            string propDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string propFilename = Installation_DynFilter.Default.DOC_FILENAME;
            if (String.IsNullOrEmpty(propFilename) == true)
            {
                propFilename = propDir + @"\DynFilter.idf";
            }

            string initPath = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(propFilename));
            if (!Directory.Exists(initPath))
            {
                initPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }
            
            // Configure save file dialog box
            string filter = ResStrings.IDF_FILES + " (*idf)|*.idf|";


            sfd.InitialDirectory = initPath;
            sfd.FileName = System.IO.Path.GetFileName(propFilename);
            sfd.Filter = filter + ResStrings.ALL_FILES + " (*.*)|*.*";
            sfd.Title = ResStrings.PARA_TEXT_SAVE_IDF_FILE;
            if (sfd.ShowDialog() == true)
            {
                var path = sfd.FileName;
                // The return of SaveFile is not checked. The path is stored in the settings and
                // saved right after the call.
                DE90_DynFilterVM.SaveFile(path);
                Installation_DynFilter.Default.DOC_FILENAME = path;
                Installation_DynFilter.Default.Save();
            }
        }

        /// <summary>
        /// DE90_DynFilterVM.SaveFile()
        /// </summary>
        /// <returns></returns>
        private bool OnClickedSaveDynFilterCanExecute()
        {
            bool result = false;

            DE90_Parameter_DataClass xDataClass = GetData(enums.VIEWS.VIEW_LEFT);
            if (xDataClass != null)
            {
                result = xDataClass.DataValid;
            }
            return result;
        }

        /// <summary>
        /// Drucken
        /// </summary>
        private void OnClickedPrintDynFilterAction()
        {
            // Printing is done entirely by the dynamic filter view model.
            DE90_DynFilterVM.Printing();
        }

        /// <summary>
        /// DE90_DynFilterVM.Printing()
        /// </summary>
        /// <returns></returns>
        private bool OnClickedPrintDynFilterCanExecute()
        {
            bool result = false;

            DE90_Parameter_DataClass xDataClass = GetData(enums.VIEWS.VIEW_LEFT);
            if (xDataClass != null)
            {
                result = xDataClass.DataValid;
            }
            return result;
        }
        #endregion
    }
}
