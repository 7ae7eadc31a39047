/*
 * Right-hand parameter window of a two-window parameter editor. It builds the commands for that
 * window, handles its side menu (export, import, rescan, disconnect) and edits to single parameter
 * values, and exposes the properties its grid and tree bind to. Most state is kept in MyClassData
 * or MyModel under right-side keys, so these properties only forward to it and raise change
 * notifications. Edits follow a fixed path: selecting a grid row fills the input area, typing
 * validates into EditorInput_Right, and confirming writes the value back to the parameter data and
 * refreshes the tree and grid. The window only reacts to most input once SelectedParameterWindow
 * or ConnectedParameterWindow points at the right view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Input;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows.Media;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.DataPresenter;

using valviRel.de90_support_lib.Model;
using static valviRel.DeviceInfo.SupportedDevices;
using valviRel.DeviceInfo;
using valviRel.UserAuthentification;
using valviRel.UserAuthentification.DE90;
using valviRel.Utilities;
using valviRel.common_lib;
using valviRel.common_lib.Model;
using static valviRel.common_lib.Model.enums;

using valviRel.Utilities.ProgressBarUserControl.ViewModel;
using CommonServiceLocator;

using GalaSoft.MvvmLight.Threading;
using MvvmDialogs;
using valviRel.Application_Settings;
using System.Windows.Threading;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    public partial class DE90_ParameteringUserControlViewModel : ViewModelBase, ISerializable
    {
        /// <summary>
        /// Creates every command of the right window and its shared filter command. A RelayCommand
        /// given a second delegate asks that predicate before running, so buttons bound to those
        /// commands follow the IsEnabled... flags read by the CanExecute methods below.
        /// </summary>
        void InitCommandsRight()
        {  
            CellChangedCommand_Right = new RelayCommand<CellChangedEventArgs>(CellChanged_RightAction);

            OnDataGridSortingCommand_Right = new RelayCommand<SortingEventArgs>(OnDataGridSorting_RightAction);
            OnMouseLeftButtonDown_Right_Command = new RelayCommand(OnMouseLeftButtonDown_Right_Action);
            OnCellActivatingCommand_Right = new RelayCommand<CellActivatingEventArgs>(OnCellActivating_RightAction);
            OnCellActivatedCommand_Right = new RelayCommand<CellActivatedEventArgs>(OnCellActivated_RightAction);
            OnSelectedItemsChangingCommand_Right = new RelayCommand<SelectedItemsChangingEventArgs>(OnSelectedItemsChanging_RightAction);
            OnPreviewMouseLeftButtonDownCommand_Right = new RelayCommand<MouseButtonEventArgs>(OnPreviewMouseLeftButtonDown_RightAction);
            LabelPresenter_Loaded_Command_Right = new RelayCommand<object>(LabelPresenter_Loaded_Right_Action);

            OnMouseLeftButtonDown_Right_Command = new RelayCommand(OnMouseLeftButtonDown_Right_Action);

            

            /*************/
            OnParameterTextInputChangedRightCommand = new RelayCommand<TextChangedEventArgs>(OnParameterTextInputChangedRightAction);
            OnNumberInput_TextChangedRightCommand = new RelayCommand<TextChangedEventArgs>(OnNumberInput_TextChangedRightAction);
            OnExportParameterRightCommand = new RelayCommand(OnExportParameterRightAction, OnExportParameterRightCanExecute);
            OnImportParameterRightCommand = new RelayCommand(OnImportParameterRightAction, OnImportParameterRightCanExecute);
            OnButtonSubMenuDataGridRightCommand = new RelayCommand(OnButtonSubMenuDataGridRightAction);
            OnSimulationParameterRightCommand = new RelayCommand(OnSimulationParameterRightAction, OnSimulationParameterRightCanExecute);
            OnDisconnectConnectionRightCommand = new RelayCommand(OnDisconnectConnectionRightAction, OnDisconnectConnectionRightCanExecute);
            OnRescanUSBRightCommand = new RelayCommand(OnRescanUSBRightAction, OnRescanUSBRightCanExecute);
            OnSwitchButtonRightCommand = new RelayCommand(OnSwitchButtonRightAction, OnSwitchButtonRightCanExecute);
            NewOnSwitchButtonRightCommand = new RelayCommand(NewOnSwitchButtonRightAction, NewOnSwitchButtonRightCanExecute);
            NewOffSwitchButtonRightCommand = new RelayCommand(NewOffSwitchButtonRightAction, NewOffSwitchButtonRightCanExecute);
            OnParameterChangedConfirmRightCommand = new RelayCommand(OnParameterChangedConfirmRightAction, OnParameterChangedConfirmRightCanExecute);
            OnParameterChangedResetRightCommand = new RelayCommand(OnParameterChangedResetRightAction, OnParameterChangedResetRightCanExecute);
            OnClickParameterInputRightCommand = new RelayCommand<MouseButtonEventArgs>((MouseButtonEventArgs param) =>
            {
                OnClickParameterInputRightAction(param);
            });
            OnParameterChangedCopyRightCommand = new RelayCommand(OnParameterChangedCopyRightAction);

            OnButtonConnectParameterWindowRightCommand = new RelayCommand(OnButtonConnectParameterWindowRightAction, OnButtonConnectParameterWindowRightCanExecute);
            OnParameterInitRightCommand = new RelayCommand(OnParameterInitRightAction);

            OnClickDynFilterCommand = new RelayCommand(OnClickDynFilterAction);
        }
        /***********************************************************/
        // RelayCommands 
        /***********************************************************/
        #region RelayCommands
        #region RightSideMenu
        private void OnButtonSubMenuDataGridRightAction()
        {
            // Toggles the right grid's sub-menu between Visible and Collapsed; any other value,
            // such as Hidden, is treated as not visible and becomes Visible.
            if (VisibiliySubMenuDataGridRight == Visibility.Visible)
            {
                VisibiliySubMenuDataGridRight = Visibility.Collapsed;
            }
            else
            {
                VisibiliySubMenuDataGridRight=Visibility.Visible;
            }
        }

        private void OnExportParameterRightAction()
        {
            // Nothing is exported while the shared progress bar is showing, so two USB or file
            // transfers cannot overlap.
            if (!ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>().Visibility)
            {
                DE90_Parameter_DataClass p_data = GetData(VIEWS.VIEW_RIGHT);
                // Without a right-side USB device, or when its device info cannot be read, export
                // falls back to writing a file instead.
                if (MyUSBDevice_Right != null)
                {
                    DeviceInfoClass device_info_data;
                    if (MyUSBDevice_Right.ReadDeviceInfo(out device_info_data))
                    {
                        // The firmware revision read from the device is checked first; if
                        // DowngradeWarning returns false, export stops here with no file fallback.
                        var _fw_dev = new FirmwareVersion(device_info_data.FwRev);
                        if (DowngradeWarning(VIEWS.VIEW_RIGHT, _fw_dev))
                        {
                            DE90_ParameterItem temp_parameter_item;
                            // Every parameter must lie within the device limits before anything is
                            // sent; the first failing item comes back through temp_parameter_item
                            // and is shown to the user.
                            if (p_data.CheckAllLimits(device_info_data, out temp_parameter_item))
                            {
                                var _PUsendOption = SendUsbOptionDialog(VIEWS.VIEW_RIGHT);
                                SendUSBData(MyUserAutentication_Right, MyUSBDevice_Right, _PUsendOption, true);
                            }
                            else
                            {
                                InvalidParameterMessageBox(ref p_data, temp_parameter_item);
                            }
                        }
                    }
                    else
                    {
                        OnMenuExportFileAction();
                    }
                }
                else
                {
                    OnMenuExportFileAction();
                }
            }
            // Runs even when the progress bar blocked the export, so the sub-menu closes in both
            // cases.
            VisibiliySubMenuDataGridRight = Visibility.Collapsed;
        }
        private Boolean OnExportParameterRightCanExecute()
        {
            // Export needs both the export flag and the right window being the selected one.
            return IsEnabledButtonExportRight && IsEnabledParameterWindowRight;
        }

        private void OnImportParameterRightAction()
        {
            if (!ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>().Visibility)
            {
                // The two sources are not exclusive: with both a device and a CFG file name set,
                // the device is read first and the file is then loaded silently on top.
                if (MyUSBDevice_Right != null)
                {
                    ReadUSBData(MyUserAutentication_Right, MyUSBDevice_Right, true);
                }
                if (CFGFilename_Right != null)
                {
                    ReadCFGFile(MyUserAutentication_Right, CFGFilename_Right, MESSAGE_OPTIONS.NO_OPTION, FILE_OPTION.SILENT_LOAD);
                }
                // Unlike export, the sub-menu stays open when the progress bar blocks the import.
                VisibiliySubMenuDataGridRight = Visibility.Collapsed;
            }
        }
        private Boolean OnImportParameterRightCanExecute()
        {
            return IsEnabledButtonImportRight;
        }

        private void OnSimulationParameterRightAction()
        {
            VisibiliySubMenuDataGridRight = Visibility.Collapsed;

        }
        private Boolean OnSimulationParameterRightCanExecute()
        {
            // Returns false in every case, so controls bound to the simulation command stay
            // disabled.
            return false;
        }

        private void OnDisconnectConnectionRightAction()
        {
            VisibiliySubMenuDataGridRight = Visibility.Collapsed;
            // Clearing the connection affects both windows, which is why both are refreshed rather
            // than only the right one.
            ConnectedParameterWindow = VIEWS.NONE_SELECTED;
            RefreshParameterWindow(VIEWS.VIEW_BOTH);
        }
        private Boolean OnDisconnectConnectionRightCanExecute()
        {
            return IsEnabledParameterWindowRight;
        }

        private void OnRescanUSBRightAction()
        {
            // Rescans only when no transfer is shown by the progress bar; the sub-menu stays open
            // otherwise.
            if (!ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>().Visibility)
            {
                RescanDevice(MyUserAutentication_Right, VIEWS.VIEW_RIGHT);
                VisibiliySubMenuDataGridRight = Visibility.Collapsed;
            }
        }
        private Boolean OnRescanUSBRightCanExecute()
        {
            // Rescan shares the import enable flag.
            return IsEnabledButtonImportRight;
        }
        #endregion
        #region Parameter change
        private void OnSwitchButtonRightAction()
        {
            // Flips the boolean parameter value; the confirm buttons are re-read afterwards
            // because their visibility is raised after each change of the input.
            if (ParameterInputValueBoolean_Right == false)
            {
                ParameterInputValueBoolean_Right = true;
            }
            else
            {
                ParameterInputValueBoolean_Right = false;
            }
            RaisePropertyChanged(() => Visibility_ConfirmButtons_Right);
        }
        private Boolean OnSwitchButtonRightCanExecute()
        {
            return true;
        }
        private void NewOnSwitchButtonRightAction()
        {
            // Sets the value to true regardless of its current state, unlike the toggle above.
            ParameterInputValueBoolean_Right = true;
            RaisePropertyChanged(() => Visibility_ConfirmButtons_Right);
        }
        private Boolean NewOnSwitchButtonRightCanExecute()
        {
            return true;
        }

        private void NewOffSwitchButtonRightAction()
        {
            // Sets the value to false regardless of its current state.
            ParameterInputValueBoolean_Right = false;
            RaisePropertyChanged(() => Visibility_ConfirmButtons_Right);
        }
        private Boolean NewOffSwitchButtonRightCanExecute()
        {
            return true;
        }

        private void OnParameterTextInputChangedRightAction(TextChangedEventArgs e)
        {
            // The raw text is stored even when CheckTextInput rejects it; validity is tracked
            // separately in EditorInputValid_Right.
            var txtbox = e.OriginalSource as TextBox;
            EditorInputValid_Right = CheckTextInput(VIEWS.VIEW_RIGHT, txtbox.Text);
            EditorInput_Right = txtbox.Text;
        }

        private void OnNumberInput_TextChangedRightAction(TextChangedEventArgs e)
        {
            var txtbox = e.OriginalSource as TextBox;
            // The text is converted to a double before the range check, but the unconverted text
            // is what gets stored as the editor input.
            EditorInputValid_Right = CheckNumberInput(VIEWS.VIEW_RIGHT, Converter.StringToDouble(txtbox.Text));
            EditorInput_Right = txtbox.Text;
        }

        private void OnParameterChangedResetRightAction()
        {
            // Restores the last confirmed value, which OnParameterChangedConfirmRightAction saves
            // into ResetInputValue_Right.
            EditorInput_Right = ResetInputValue_Right;
            RaisePropertyChanged(() => Visibility_ConfirmButtons_Right);
        }

        private void OnClickParameterInputRightAction(MouseButtonEventArgs e)
        {
            if (e != null)
            {
                // Marking the click handled stops it from routing further up the visual tree to
                // the parent controls.
                e.Handled = true;
            }
        }
        private Boolean OnParameterChangedResetRightCanExecute()
        {
            return true;
        }
        private void OnParameterChangedConfirmRightAction()
        {
            // The grid row's Index string is converted to the parameter enumeration to look up the
            // unit for this parameter.
            DE90_ParameterListe.DE90_PARAMETER_LISTE tempNo = (DE90_ParameterListe.DE90_PARAMETER_LISTE)Converter.StringToInt32(ActiveDataGridItem.Index);

            DE90_Parameter_DataClass p_data = GetData(VIEWS.VIEW_RIGHT);
            // Without parameter data for the right view the confirm does nothing.
            if (p_data!=null)
            {
                var temp_row = ActiveDataGridItem;
                // The stored grid value is the editor text plus a space and the unit, e.g. input
                // "12" with unit "mm" gives "12 mm".
                temp_row.ParameterValue = EditorInput_Right+" "+ p_data.GetUnit(tempNo);

                temp_row.TableValue = GetTableItems(TableInputDataSource_Right);

                DE90_ParameterListe.DE90_PARAMETER_LISTE index = (DE90_ParameterListe.DE90_PARAMETER_LISTE)Converter.StringToInt32(temp_row.Index);
                // Writes the row's value back into the right view's parameter data, parsed from
                // the same text that was just built.
                DataGrid2ParameterData(VIEWS.VIEW_RIGHT, index, temp_row.ParameterValue);
                RaisePropertyChanged(() => Visibility_ConfirmButtons_Right);
                // Saving the confirmed value here makes a later reset return to it instead of to
                // the value before this edit.
                ResetInputValue_Right = EditorInput_Right;
                // Clearing the info text also raises Visibility_ParameterChangeArea_Right through
                // its setter.
                ParameterInfoText_Right = "";

                // The tree is refreshed before the grid so the grid is rebuilt from the updated
                // data.
                RefreshDataTree(VIEWS.VIEW_RIGHT);
                RefreshDataGrid(VIEWS.VIEW_RIGHT);
            }
        }
        private Boolean OnParameterChangedConfirmRightCanExecute()
        {
            return true;
        }

        #endregion
        #region Right window selection only
        public void CellChanged_RightAction(CellChangedEventArgs e)
        {

        }

        public void OnDataGridSorting_RightAction(SortingEventArgs e)
        {
            // Cancelling every sort keeps the rows in the order Data2DataGrid_Right yields them.
            e.Cancel = true;
        }

        public void OnCellActivating_RightAction(CellActivatingEventArgs e)
        {
            // Lets every cell activation go ahead.
            e.Cancel = false;
        }
        public void OnCellActivated_RightAction(CellActivatedEventArgs e)
        {
            e.Handled = true;
        }


        public void LabelPresenter_Loaded_Right_Action(object sender)
        {
            // Hides the header border named "WhiteInnerBorder" below the loaded label presenter;
            // Hidden keeps its layout space, unlike Collapsed.
            Border headerLabelPresenter = Infragistics.Windows.Utilities.GetDescendantFromName(sender as DependencyObject, "WhiteInnerBorder") as Border;
            headerLabelPresenter.Visibility = Visibility.Hidden;
        }


        public void OnMouseLeftButtonDown_Right_Action()
        {
            // A click anywhere in the right window selects it, which enables its commands and side
            // menu.
            SelectedParameterWindow = VIEWS.VIEW_RIGHT;
        }

        public void OnSelectedItemsChanging_RightAction(SelectedItemsChangingEventArgs e)
        {
            // Only events raised by a XamDataGrid are handled; other sources just let the
            // selection change.
            var _dataGridTreeView = e.OriginalSource as XamDataGrid;
            if (_dataGridTreeView != null)
            {
                ActiveDataGridItem = _dataGridTreeView.ActiveDataItem as DataGridItem;
                // The active row is also stored in the right view's selected item, so the model
                // knows which row is being edited.
                GetData(VIEWS.VIEW_RIGHT).SelectedItem.SelectedDataGridItem = ActiveDataGridItem;
                // The input area is filled only for rows whose UserAccess text equals
                // AccessLevelClass.ACCESS_LIST.Self; other rows can be selected but not edited
                // here.
                if (ActiveDataGridItem != null && ActiveDataGridItem.UserAccess == AccessLevelClass.ACCESS_LIST.Self.ToString())
                {
                    ErrorStatus temp_error_code;
                    SetParameterInputArea(VIEWS.VIEW_RIGHT, ActiveDataGridItem, out temp_error_code);
                }
            }
            e.Cancel = false;
        }


        #endregion
        #endregion
        /***********************************************************/
        // Properties right 
        /***********************************************************/
        #region Properties right
        public VIEW_MODES ParameterViewMode_Right
        {
            // Stored in MyClassData, the shared state object, rather than in a field of this
            // class.
            get { return MyClassData._ParameterViewMode_Right; }
            set
            {
                MyClassData._ParameterViewMode_Right = value;
                RaisePropertyChanged(() => ParameterViewMode_Right);
            }
        }

        /// <summary>
        /// True only while the right window is the selected one; several CanExecute methods and the
        /// overlay depend on it.
        /// </summary>
        public bool IsEnabledParameterWindowRight => (SelectedParameterWindow == VIEWS.VIEW_RIGHT);
        public double DataGridVerticalOffset_Right
        {
            // This and the two offset flags below write to MyClassData without raising change
            // notifications.
            get { return MyClassData._DataGridVerticalOffset_Right; }
            set { MyClassData._DataGridVerticalOffset_Right = value; }
        }
        public bool DataGridResetVerticalOffset_Right
        {
            get { return MyClassData._DataGridResetVerticalOffset_Right; }
            set { MyClassData._DataGridResetVerticalOffset_Right = value; }
        }
        public bool DataGridKeepVerticalOffset_Right
        {
            get { return MyClassData._DataGridKeepVerticalOffset_Right; }
            set { MyClassData._DataGridKeepVerticalOffset_Right = value; }
        }

        public string DataTreeHeaderTextRight
        {
            get
            {
                // Returns the device type of the right view's data, or an empty string while no
                // data is loaded.
                var p_data = MyModel.GetParameterData(VIEWS.VIEW_RIGHT);
                if (p_data != null)
                {
                    return p_data.DeviceType;
                }
                return "";
            }
        }
        public string ParameterWindowHeaderTextRight
        {
            get
            {
                var p_data = MyModel.GetParameterData(VIEWS.VIEW_RIGHT);
                if (p_data != null)
                {
                    // Combines device key and firmware text, e.g. key "K" and firmware "1.0" give
                    // "K F/W 1.0".
                    return p_data.DeviceKey + " F/W " + p_data.FirmwareVersionString;
                }
                return "";
            }
        }
       public Visibility VisibilitySideMenu_Right
        {
            get
            {
                // Collapsed unless the right data is valid; then, without a connection, it follows
                // the selected window, and with a connection, it follows the connected window.
                Visibility ausgabe = Visibility.Collapsed;
                if (DataValidRight)
                {
                    if (ConnectedParameterWindow == VIEWS.NONE_SELECTED)
                    {
                        if (SelectedParameterWindow == VIEWS.VIEW_RIGHT)
                        {
                            ausgabe = Visibility.Visible;
                        }
                        else
                        {
                            ausgabe = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        if (ConnectedParameterWindow == VIEWS.VIEW_RIGHT)
                        {
                            ausgabe = Visibility.Visible;
                        }
                        else
                        {
                            ausgabe = Visibility.Collapsed;
                        }
                    }
                }
                return ausgabe;
            }
        }
        public bool VisibilityDataGrid_Right
        {
            get
            {
                // True only when right-side parameter data exists and reports DataValid.
                bool ausgabe = false;
                var p_data = MyModel.GetParameterData(VIEWS.VIEW_RIGHT);
                if (p_data!=null)
                {
                    ausgabe = p_data.DataValid;
                }
                return ausgabe;
            }
        }

        public Visibility VisibiliySubMenuDataGridRight
        {
            get { return MyClassData._VisibiliySubMenuDataGridRight; }
            set
            {
                MyClassData._VisibiliySubMenuDataGridRight = value;
                RaisePropertyChanged(() => VisibiliySubMenuDataGridRight);
            }
        }

        public SolidColorBrush ParameterDataGrid_Brush_Right
        {
            get { return _ParameterDataDrid_Brush_Right; }
            set
            {
                _ParameterDataDrid_Brush_Right = value;
                RaisePropertyChanged(() => ParameterDataGrid_Brush_Right);
            }
        }

        public SolidColorBrush ParameterDataGrid_Title_Brush_Right
        {
            get { return _ParameterDataGridTitle_Brush_Right; }
            set
            {
                _ParameterDataGridTitle_Brush_Right = value;
                RaisePropertyChanged(() => ParameterDataGrid_Title_Brush_Right);
            }
        }
        public bool VisibilityOverlayRight
        {
            // Shows the overlay only when the right window is not selected and neither the dynamic
            // filter nor the installation menu is open; the non-short-circuit & evaluates all
            // three.
            get { return !IsEnabledParameterWindowRight & !VisibilityDynFilterUserControl & !VisibilityInstallationmenu; ; }
        }
        public bool EnabledDataGridRight
        {
            // The grid is usable when the side menu shows or whenever the two windows are
            // connected.
            get { return (VisibilitySideMenu_Right == Visibility.Visible || ConnectedParameterWindow != VIEWS.NONE_SELECTED); }
        }
        public bool Visibility_ViewLocked_Right
        {
            get { return _Visibility_ViewLocked_Right; }
            set
            {
                _Visibility_ViewLocked_Right = value;
                RaisePropertyChanged(() => Visibility_ViewLocked_Right);
            }
        }

        public string ParameterInfoText_Right
        {
            get
            {
                // Kept in MyModel; the setter also notifies the change-area visibility that
                // depends on it.
                return MyModel.ParameterInfoText_Right;
            }
            set
            {
                MyModel.ParameterInfoText_Right = value;
                RaisePropertyChanged(() => ParameterInfoText_Right);
                RaisePropertyChanged(() => Visibility_ParameterChangeArea_Right);
            }
        }

        public ObservableCollection<DE90_TreeMenuItem> TreeViewItemsSource_Right
        {
            get { return _TreeViewItemsSource_Right; }
            set
            {
                _TreeViewItemsSource_Right = value;
                RaisePropertyChanged(() => TreeViewItemsSource_Right);
            }
        }

        public DE90_TreeMenuItem SelectedItemTreeMenuRight
        {
            get { return MyModel.SelectedItemTreeMenuRight; }
            set
            {
                // Reacts only to a real change, so setting the same item again does not rebuild
                // the grid.
                if (MyModel.SelectedItemTreeMenuRight != value)
                {
                    MyModel.SelectedItemTreeMenuRight = value;
                    RaisePropertyChanged(() => SelectedItemTreeMenuRight);
                    ParameterInfoText_Right = "";
                    // A fresh selected-item object replaces the old one for the new menu entry
                    // before the grid is re-read.
                    GetData(VIEWS.VIEW_RIGHT).SelectedItem = new DE90_SelectedParameterItem_DataClass(MyModel.SelectedItemTreeMenuRight);
                    
                    // Raising this makes the grid re-enumerate Data2DataGrid_Right for the new
                    // menu entry.
                    RaisePropertyChanged(() => Data2DataGrid_Right);
                    // While the windows are connected, the same menu path is selected in the left
                    // tree as well.
                    if (ConnectedParameterWindow != VIEWS.NONE_SELECTED)
                    {
                        SelectTreeMenuItem_Right(SelectedItemTreeMenuRight);
                    }
                }
            }
        }

        public void SelectTreeMenuItem_Right(DE90_TreeMenuItem sel_item_right)
        {
            // Looks up the entry with the same MenuPath in the left tree and selects it; both
            // trees are assumed to share menu paths.
            var temp_left_menu = MyModel.GetTreeMenu(VIEWS.VIEW_LEFT);
            var temp_path = sel_item_right.MenuPath;
            var temp_found = temp_left_menu.FindTreeMenuItem(temp_left_menu.TreeMenuItems, temp_path);
            temp_left_menu.SelectItem(temp_found);
        }

        public IEnumerable<DataGridItem> Data2DataGrid_Right
        {
            // An iterator: nothing below runs until the grid enumerates it, and it runs again on
            // every enumeration, setting the keep-offset flag each time.
            get
            {
                VIEWS SELECTED_VIEW = VIEWS.VIEW_RIGHT;
                var p_data = MyModel.GetParameterData(SELECTED_VIEW);
                // Yields nothing while no valid right-side data is loaded.
                if (p_data != null && p_data.DataValid)
                {
                    DataGridKeepVerticalOffset_Right = true;
                    var selected_menu_entry = SelectedItemTreeMenuRight;
                    bool show_all_elements = false;
                    if (selected_menu_entry != null)
                    {
                        // A level 0 entry asks for every parameter; with no selected entry
                        // show_all_elements stays false.
                        show_all_elements = (selected_menu_entry.Level == 0);
                    }
                    var temp_List = GetParameterFromTree(SELECTED_VIEW, selected_menu_entry, show_all_elements);

                    // The counts read from the loaded parameters set how much of each fixed index
                    // block below is passed on to FilterIndexRange.
                    var tab_count_k1 = p_data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_COUNT);
                    var tab_count_k2 = p_data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_COUNT);
                    
                    int tab_input_start_k1 = 59;
                    int tab_input_start_k2 = 89;

                    int tab_anzeige_start_k1 = 119;
                    int tab_anzeige_start_k2 = 149;

                    int tab_input_ende_k1 = 88;
                    int tab_input_ende_k2 = 118;

                    int tab_anzeige_ende_k1 = 148;
                    int tab_anzeige_ende_k2 = 178;

                    var tab_count_k3 = p_data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TAB_COUNT);

                    int tab_col1_start_k3 = 349;
                    int tab_col2_start_k3 = 359;
                    int tab_col3_start_k3 = 369;

                    int tab_col1_ende_k3 = 358;
                    int tab_col2_ende_k3 = 368;
                    int tab_col3_ende_k3 = 378;

                    var tab_diff_count_k3 = p_data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_LEN);

                    int tab_diff_col1_start_k3 = 402;
                    int tab_diff_col2_start_k3 = 432;

                    int tab_diff_col1_ende_k3 = 431;
                    int tab_diff_col2_ende_k3 = 461;

                    // Each element is checked against nine blocks; each FilterIndexRange call gets
                    // the block's start and end plus the start and the start plus its count, e.g.
                    // block start 59 with a count of 5 gives 64.
                    foreach (var element in temp_List)
                    {
                        // The non-short-circuit & evaluates all nine checks, and an element is
                        // yielded only when every one returns true.
                        if (element != null && FilterIndexRange(tab_input_start_k1, tab_input_ende_k1, tab_input_start_k1, tab_input_start_k1 + tab_count_k1, (int)element.ParameterIndex) & FilterIndexRange(tab_input_start_k2, tab_input_ende_k2, tab_input_start_k2, tab_input_start_k2 + tab_count_k2, (int)element.ParameterIndex) & FilterIndexRange(tab_anzeige_start_k1, tab_anzeige_ende_k1, tab_anzeige_start_k1, tab_anzeige_start_k1 + tab_count_k1, (int)element.ParameterIndex) & FilterIndexRange(tab_anzeige_start_k2, tab_anzeige_ende_k2, tab_anzeige_start_k2, tab_anzeige_start_k2 + tab_count_k2, (int)element.ParameterIndex) & FilterIndexRange(tab_col1_start_k3, tab_col1_ende_k3, tab_col1_start_k3, tab_col1_start_k3 + tab_count_k3, (int)element.ParameterIndex) & FilterIndexRange(tab_col2_start_k3, tab_col2_ende_k3, tab_col2_start_k3, tab_col2_start_k3 + tab_count_k3, (int)element.ParameterIndex) & FilterIndexRange(tab_col3_start_k3, tab_col3_ende_k3, tab_col3_start_k3, tab_col3_start_k3 + tab_count_k3, (int)element.ParameterIndex) & FilterIndexRange(tab_diff_col1_start_k3, tab_diff_col1_ende_k3, tab_diff_col1_start_k3, tab_diff_col1_start_k3 + tab_diff_count_k3, (int)element.ParameterIndex) & FilterIndexRange(tab_diff_col2_start_k3, tab_diff_col2_ende_k3, tab_diff_col2_start_k3, tab_diff_col2_start_k3 + tab_diff_count_k3, (int)element.ParameterIndex))
                        {
                            // The grid item is built from the parameter index and the element's
                            // access level cast to int.
                            var temp_DataGridItem = p_data.GetDataGridItem(element.ParameterIndex, (int)element.AccessLevel);
                            yield return temp_DataGridItem;
                        }
                    }
                }
            }
        }

        public string GridFilterString_Right
        {
            // Stored in MyModel, so the filter text lives with the model state rather than in this
            // view model.
            get { return MyModel._gridFilterString_Right; }
            set
            {
                MyModel._gridFilterString_Right = value;
                RaisePropertyChanged(() => GridFilterString_Right);
            }
        }
        #endregion
    }
}
