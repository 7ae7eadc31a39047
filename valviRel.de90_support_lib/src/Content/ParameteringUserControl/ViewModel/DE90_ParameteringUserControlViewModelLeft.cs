/*
 * Backs the left parameter window of a two-window parameter editor: it builds the left-side
 * commands, exposes view state kept in MyClassData and MyModel, and produces the rows of the left
 * data grid. Grid rows come from the parameters under the selected tree menu item, with table
 * blocks trimmed to the lengths the loaded data reports. Selecting a grid row stores it as
 * ActiveDataGridItem, and the editor handlers validate the typed text into EditorInput_Left.
 * Confirming writes that value into the row and the parameter data, then refreshes the tree and
 * grid. Export, import and rescan do nothing while the shared progress bar view model is visible.
 */
using CommonServiceLocator;
using GalaSoft.MvvmLight.Command;
using Infragistics.Windows.DataPresenter.Events;
using valviRel.DeviceInfo;
using static valviRel.DeviceInfo.SupportedDevices;
using valviRel.de90_support_lib.Model;
using valviRel.UserAuthentification;
using valviRel.UserAuthentification.DE90;
using valviRel.Utilities;
using valviRel.Utilities.ProgressBarUserControl.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using static valviRel.common_lib.Model.enums;
using static valviRel.de90_support_lib.Model.DE90_Parameter_DataClass;
using static valviRel.de90_support_lib.Model.DE90_TreeMenu;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    public partial class DE90_ParameteringUserControlViewModel : GalaSoft.MvvmLight.ViewModelBase, ISerializable
    {
        #region Left
        public RelayCommand OnParameterChangedCopyLeftCommand { get; private set; }

        public RelayCommand OnButtonConnectParameterWindowLeftCommand { get; private set; }

        public RelayCommand OnParameterInitLeftCommand { get; private set; }

        /// <summary>
        /// Creates every left-side command, pairing each action with its CanExecute method where
        /// one exists, and also sets up the flag-input commands for both the left and the right
        /// side.
        /// </summary>
        private void InitCommandsLeft()
        {
            CellChangedCommand_Left = new RelayCommand<Infragistics.Windows.DataPresenter.Events.CellChangedEventArgs>(CellChanged_LeftAction);
            OnDataGridSortingCommand_Left = new RelayCommand<Infragistics.Windows.DataPresenter.Events.SortingEventArgs>(OnDataGridSorting_LeftAction);
            OnCellActivatingCommand_Left = new RelayCommand<Infragistics.Windows.DataPresenter.Events.CellActivatingEventArgs>(OnCellActivating_LeftAction);
            OnCellActivatedCommand_Left = new RelayCommand<Infragistics.Windows.DataPresenter.Events.CellActivatedEventArgs>(OnCellActivated_LeftAction);
            OnSelectedItemsChangingCommand_Left = new RelayCommand<Infragistics.Windows.DataPresenter.Events.SelectedItemsChangingEventArgs>(OnSelectedItemsChanging_LeftAction);
            OnPreviewMouseLeftButtonDownCommand_Left = new RelayCommand<MouseButtonEventArgs>(OnPreviewMouseLeftButtonDown_LeftAction);
            LabelPresenter_Loaded_Command_Left = new RelayCommand<object>(LabelPresenter_Loaded_Left_Action);
            OnMouseLeftButtonDown_Left_Command = new RelayCommand(OnMouseLeftButtonDown_Left_Action);
            OnParameterTextInputChangedLeftCommand = new RelayCommand<TextChangedEventArgs>(OnParameterTextInputChangedLeftAction);
            OnNumberInput_TextChangedLeftCommand = new RelayCommand<TextChangedEventArgs>(OnNumberInput_TextChangedLeftAction);
            OnExportParameterLeftCommand = new RelayCommand(OnExportParameterLeftAction, OnExportParameterLeftCanExecute);
            OnImportParameterLeftCommand = new RelayCommand(OnImportParameterLeftAction, OnImportParameterLeftCanExecute);
            OnButtonSubMenuDataGridLeftCommand = new RelayCommand(OnButtonSubMenuDataGridLeftAction);
            OnSimulationParameterLeftCommand = new RelayCommand(OnSimulationParameterLeftAction, OnSimulationParameterLeftCanExecute);
            OnDisconnectConnectionLeftCommand = new RelayCommand(OnDisconnectConnectionLeftAction, OnDisconnectConnectionLeftCanExecute);
            OnRescanUSBLeftCommand = new RelayCommand(OnRescanUSBLeftAction, OnRescanUSBLeftCanExecute);
            OnSwitchButtonLeftCommand = new RelayCommand(OnSwitchButtonLeftAction, OnSwitchButtonLeftCanExecute);
            NewOnSwitchButtonLeftCommand = new RelayCommand(NewOnSwitchButtonLeftAction, NewOnSwitchButtonLeftCanExecute);
            NewOffSwitchButtonLeftCommand = new RelayCommand(NewOffSwitchButtonLeftAction, NewOffSwitchButtonLeftCanExecute);
            OnParameterChangedConfirmLeftCommand = new RelayCommand(OnParameterChangedConfirmLeftAction, OnParameterChangedConfirmLeftCanExecute);
            OnParameterChangedResetLeftCommand = new RelayCommand(OnParameterChangedResetLeftAction, OnParameterChangedResetLeftCanExecute);
            // The lambda only forwards the event args, so it behaves the same as passing the
            // method group.
            OnClickParameterInputLeftCommand = new RelayCommand<MouseButtonEventArgs>((MouseButtonEventArgs param) => OnClickParameterInputLeftAction(param));
            OnParameterChangedCopyLeftCommand = new RelayCommand(OnParameterChangedCopyLeftAction);

            OnButtonConnectParameterWindowLeftCommand = new RelayCommand(OnButtonConnectParameterWindowLeftAction, OnButtonConnectParameterWindowLeftCanExecute);
            OnParameterInitLeftCommand = new RelayCommand(OnParameterInitLeftAction);
            InitCommandsFlagsInput_Left();
            InitCommandsFlagsInput_Right();
        }

        // View
        public VIEW_MODES ParameterViewMode_Left
        {
            // The backing value lives in MyClassData rather than in a field of this class, so it
            // stays with that shared state object.
            get => MyClassData._ParameterViewMode_Left;
            set
            {
                MyClassData._ParameterViewMode_Left = value;
                RaisePropertyChanged(() => ParameterViewMode_Left);
            }
        }

        /// <summary>
        /// The left window counts as enabled only while it is the selected window; the overlay and
        /// several CanExecute checks depend on this.
        /// </summary>
        public bool IsEnabledParameterWindowLeft => SelectedParameterWindow == VIEWS.LEFT;

        /// <summary>
        /// This setter and the two below raise no PropertyChanged, so the view does not learn about
        /// changes made from code until it reads the value again.
        /// </summary>
        public double DataGridVerticalOffset_Left
        {
            get => MyClassData._DataGridVerticalOffset_Left;
            set
            {
                MyClassData._DataGridVerticalOffset_Left = value;
            }
        }

        public bool DataGridResetVerticalOffset_Left
        {
            get => MyClassData._DataGridResetVerticalOffset_Left;
            set
            {
                MyClassData._DataGridResetVerticalOffset_Left = value;
            }
        }
        public bool DataGridKeepVerticalOffset_Left
        {
            get => MyClassData._DataGridKeepVerticalOffset_Left;
            set
            {
                MyClassData._DataGridKeepVerticalOffset_Left = value;
            }
        }

        /// <summary>
        /// Returns an empty string rather than null when no left parameter data is loaded, so the
        /// bound header simply shows nothing.
        /// </summary>
        public string DataTreeHeaderTextLeft
        {
            get
            {
                var pd = MyModel.GetParameterData(VIEWS.LEFT);
                return pd is null ? "" : pd.DeviceType;
            }
        }

        public string ParameterWindowHeaderTextLeft
        {
            get
            {
                var pd = MyModel.GetParameterData(VIEWS.LEFT);
                // Joins the device key and the firmware version string with " F/W " between them.
                return pd is null ? "" : pd.DeviceKey + " F/W " + pd.FirmwareVersionString;
            }
        }

        /// <summary>
        /// Stays collapsed unless the left data is valid. With no windows connected it is visible
        /// only while the left window is selected; once connected, it is visible only if the left
        /// window is the connected one. For example, valid left data with the right window
        /// connected gives Collapsed.
        /// </summary>
        public Visibility VisibilitySideMenu_Left
        {
            get
            {
                var visible = System.Windows.Visibility.Collapsed;
                if (DataValidLeft)
                {
                    if (ConnectedParameterWindow == VIEWS.NONE)
                    {
                        if (SelectedParameterWindow == VIEWS.LEFT)
                        {
                            visible = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            visible = System.Windows.Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        if (ConnectedParameterWindow == VIEWS.LEFT)
                        {
                            visible = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            visible = System.Windows.Visibility.Collapsed;
                        }
                    }
                }
                return visible;
            }
        }

        /// <summary>
        /// True only when left parameter data exists and that data reports DataValid; it is false
        /// while nothing is loaded.
        /// </summary>
        public bool VisibilityDataGrid_Left
        {
            get
            {
                var retval = false;

                var pd = MyModel.GetParameterData(VIEWS.LEFT);
                if (pd != null)
                {
                    retval = pd.DataValid;
                }
                return retval;
            }
        }
        public Visibility VisibiliySubMenuDataGridLeft
        {
            get => MyClassData._VisibiliySubMenuDataGridLeft;
            set
            {
                MyClassData._VisibiliySubMenuDataGridLeft = value;
                RaisePropertyChanged(() => VisibiliySubMenuDataGridLeft);
            }
        }

        public SolidColorBrush ParameterDataGrid_Brush_Left
        {
            get => _ParameterDataDrid_Brush_Left;
            set
            {
                _ParameterDataDrid_Brush_Left = value;
                RaisePropertyChanged(() => ParameterDataGrid_Brush_Left);
            }
        }

        /// <summary>
        /// The option to connect the two windows is offered only when both sides hold valid data.
        /// </summary>
        public bool VisibilityConnectParameterWindow => DataValidLeft && DataValidRight;

        public bool VisibilityOverlayLeft => !IsEnabledParameterWindowLeft;

        /// <summary>
        /// Once the windows are connected, the grid is enabled no matter which side is connected or
        /// selected.
        /// </summary>
        public bool EnabledDataGridLeft => VisibilitySideMenu_Left == System.Windows.Visibility.Visible || ConnectedParameterWindow != VIEWS.NONE;

        public bool Visibility_ViewLocked_Left
        {
            get => _Visibility_ViewLocked_Left;
            set
            {
                _Visibility_ViewLocked_Left = value;
                RaisePropertyChanged(() => Visibility_ViewLocked_Left);
            }
        }

        /// <summary>
        /// The setter also raises Visibility_ParameterChangeArea_Left, so that binding re-reads
        /// whenever the info text changes.
        /// </summary>
        public string ParameterInfoText_Left
        {
            get => MyModel.ParameterInfoText_Left;
            set
            {
                MyModel.ParameterInfoText_Left = value;
                RaisePropertyChanged(() => ParameterInfoText_Left);
                RaisePropertyChanged(() => Visibility_ParameterChangeArea_Left);
            }
        }

        public ObservableCollection<DE90_TreeMenuItem> TreeViewItemsSource_Left
        {
            get => _TreeViewItemsSource_Left;
            set
            {
                _TreeViewItemsSource_Left = value;
                RaisePropertyChanged(() => TreeViewItemsSource_Left);
            }
        }

        public DE90_TreeMenuItem SelectedItemTreeMenuLeft
        {
            get => MyModel.SelectedItemTreeMenuLeft;
            set
            {
                // Acts only on an actual change. Assigning the same item again does not clear the
                // info text, rebuild the selection or re-enumerate the grid.
                if (MyModel.SelectedItemTreeMenuLeft != value)
                {
                    MyModel.SelectedItemTreeMenuLeft = value;
                    RaisePropertyChanged(() => SelectedItemTreeMenuLeft);

                    // Refresh
                    ParameterInfoText_Left = "";
                    // A new selection object is built for the new menu item, which drops any grid
                    // row chosen under the previous item.
                    GetData(VIEWS.LEFT).SelectedItem = new DE90_SelectedParameterItem_DataClass(MyModel.SelectedItemTreeMenuLeft);

                    // Raising Data2DataGrid_Left makes the grid enumerate its rows again under the
                    // new tree filter.
                    RaisePropertyChanged(() => Data2DataGrid_Left);

                    // While the windows are connected, the same menu path is selected in the right
                    // tree so both sides show the same section.
                    if (ConnectedParameterWindow != VIEWS.NONE)
                    {
                        SelectTreeMenuItem_Left(SelectedItemTreeMenuLeft);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the item in the right tree menu that has the same MenuPath as the given item, then
        /// selects it in that tree.
        /// </summary>
        public void SelectTreeMenuItem_Left(DE90_TreeMenuItem sel_item_right)
        {
            var m = MyModel.GetTreeMenu(VIEWS.RIGHT);
            var item_right = sel_item_right.MenuPath;
            var item_left = m.FindTreeMenuItem(m.TreeMenuItems, item_right);
            m.SelectItem(item_left);
        }

        /// <summary>
        /// This is an iterator, so none of its body runs when the property is read, only when the
        /// grid enumerates it; the side effect on DataGridKeepVerticalOffset_Left happens at that
        /// time. It yields nothing when there is no left data or the data is not valid.
        /// </summary>
        public IEnumerable<DataGridItem> Data2DataGrid_Left
        {
            get
            {
                var i = VIEWS.LEFT;
                var p_data = MyModel.GetParameterData(i);

                if (p_data != null && p_data.DataValid)
                {
                    DataGridKeepVerticalOffset_Left = true;

                    var tree_menu_item = SelectedItemTreeMenuLeft;
                    var show_all_filter = false;
                    if (tree_menu_item != null)
                    {
                        // A level 0 tree item turns on show_all_filter when the parameters are
                        // fetched; with no selected item the flag stays false.
                        show_all_filter = tree_menu_item.Level == 0;
                    }
                    var parameter_item_sorted = GetParameterFromTree(i, tree_menu_item, show_all_filter);

                    // The table lengths come from the loaded parameter values and set how many
                    // entries of each fixed index block are shown.
                    int tab_count_k1 = p_data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_COUNT);
                    int tab_count_k2 = p_data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_COUNT);

                    // Fixed index blocks, inclusive. K1 input runs 59–88 and K2 input 89–118. K1
                    // display runs 119–148 and K2 display 149–178. The three K3 columns run
                    // 349–358, 359–368 and 369–378, and the two K3 diff columns 402–431 and
                    // 432–461.
                    int tab_input_start_k1 = 59;
                    int tab_input_start_k2 = 89;

                    int tab_anzeige_start_k1 = 119;
                    int tab_anzeige_start_k2 = 149;

                    int tab_input_ende_k1 = 88;
                    int tab_input_ende_k2 = 118;

                    int tab_anzeige_ende_k1 = 148;
                    int tab_anzeige_ende_k2 = 178;

                    int tab_count_k3 = p_data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TAB_COUNT);
                    int tab_col1_start_k3 = 349;
                    int tab_col2_start_k3 = 359;
                    int tab_col3_start_k3 = 369;
                    int tab_col1_ende_k3 = 358;
                    int tab_col2_ende_k3 = 368;
                    int tab_col3_ende_k3 = 378;

                    int tab_diff_count_k3 = p_data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_LEN);
                    int tab_diff_col1_start_k3 = 402;
                    int tab_diff_col2_start_k3 = 432;
                    int tab_diff_col1_ende_k3 = 431;
                    int tab_diff_col2_ende_k3 = 461;
                    // A parameter is yielded only if all nine range checks pass. An index outside
                    // every block passes all of them. An index inside a block passes only if it is
                    // below the block start plus that block's count. For example, a K1 count of 5
                    // keeps indices 59–63 and 119–123 and hides 64–88 and 124–148. The
                    // non-short-circuit & evaluates every check, but the result is the same as
                    // with &&.
                    foreach (var fi in parameter_item_sorted)
                    {
                        // Null entries from the sorted parameter list are skipped.
                        if (fi != null)
                        {
                            // Filter K1/K2 Tabs
                            if (FilterIndexRange(tab_input_start_k1, tab_input_ende_k1, tab_input_start_k1, tab_input_start_k1 + tab_count_k1, (int)fi.ParameterIndex) &
                                FilterIndexRange(tab_anzeige_start_k1, tab_anzeige_ende_k1, tab_anzeige_start_k1, tab_anzeige_start_k1 + tab_count_k1, (int)fi.ParameterIndex) &
                                FilterIndexRange(tab_input_start_k2, tab_input_ende_k2, tab_input_start_k2, tab_input_start_k2 + tab_count_k2, (int)fi.ParameterIndex) &
                                FilterIndexRange(tab_anzeige_start_k2, tab_anzeige_ende_k2, tab_anzeige_start_k2, tab_anzeige_start_k2 + tab_count_k2, (int)fi.ParameterIndex) &
                                FilterIndexRange(tab_col1_start_k3, tab_col1_ende_k3, tab_col1_start_k3, tab_col1_start_k3 + tab_count_k3, (int)fi.ParameterIndex) &
                                FilterIndexRange(tab_col2_start_k3, tab_col2_ende_k3, tab_col2_start_k3, tab_col2_start_k3 + tab_count_k3, (int)fi.ParameterIndex) &
                                FilterIndexRange(tab_col3_start_k3, tab_col3_ende_k3, tab_col3_start_k3, tab_col3_start_k3 + tab_count_k3, (int)fi.ParameterIndex) &
                                FilterIndexRange(tab_diff_col1_start_k3, tab_diff_col1_ende_k3, tab_diff_col1_start_k3, tab_diff_col1_start_k3 + tab_diff_count_k3, (int)fi.ParameterIndex) &
                                FilterIndexRange(tab_diff_col2_start_k3, tab_diff_col2_ende_k3, tab_diff_col2_start_k3, tab_diff_col2_start_k3 + tab_diff_count_k3, (int)fi.ParameterIndex)
                                )
                            {
                                // The access level is passed as an int when the grid row is built.
                                var di = p_data.GetDataGridItem(fi.ParameterIndex, (int)fi.AccessLevel);
                                yield return di;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true for any index outside checkAnfang..checkEnde (inclusive). Inside that range
        /// it returns true only when filterAnfang &lt;= index &lt; filterEnde. A count of 0 makes
        /// filterEnde equal the start, so the whole block is hidden. A count larger than the block
        /// shows the whole block, because indices past checkEnde are never tested. A negative count
        /// also hides the block.
        /// </summary>
        private bool FilterIndexRange(int checkAnfang, int checkEnde, int filterAnfang, int filterEnde, int index)
        {
            var show = true;
            if (index >= checkAnfang && index <= checkEnde)
            {
                if (index >= filterAnfang && index < filterEnde)
                {
                    show = true;
                }
                else
                {
                    show = false;
                }
            }

            return show;
        }

        /// <summary>
        /// The filter text is kept in MyModel, not in this class.
        /// </summary>
        public string GridFilterString_Left
        {
            get => MyModel._gridFilterString_Left;
            set
            {
                MyModel._gridFilterString_Left = value;
                RaisePropertyChanged(() => GridFilterString_Left);
            }
        }

        public void CellChanged_LeftAction(CellChangedEventArgs e)
        {
        }

        /// <summary>
        /// Sorting is always cancelled, so the rows stay in the order Data2DataGrid_Left yields
        /// them.
        /// </summary>
        public void OnDataGridSorting_LeftAction(SortingEventArgs e)
        {
            // don't allow sorting
            e.Cancel = true;
        }

        public void OnCellActivating_LeftAction(CellActivatingEventArgs e)
        {
            // allow editing
            e.Cancel = false;
        }

        public void OnCellActivated_LeftAction(CellActivatedEventArgs e)
        {
            //Mark the event as handled to prevent it from bubbling up to the pane
            e.Handled = true;
        }

        /// <summary>
        /// Collapses the Border named WhiteInnerBorder inside the loaded label presenter, which
        /// assumes the label template contains such a Border.
        /// </summary>
        public void LabelPresenter_Loaded_Left_Action(object sender)
        {
            var o = Infragistics.Windows.Utilities.GetDescendantFromName(sender as DependencyObject, "WhiteInnerBorder");
            (o as Border).Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Clicking anywhere in the left area makes it the selected window, which enables it and
        /// hides its overlay.
        /// </summary>
        public void OnMouseLeftButtonDown_Left_Action()
        {
            SelectedParameterWindow = VIEWS.LEFT;
        }

        /// <summary>
        /// Toggles the grid submenu between Visible and Collapsed.
        /// </summary>
        private void OnButtonSubMenuDataGridLeftAction()
        {
            if (VisibiliySubMenuDataGridLeft == System.Windows.Visibility.Visible)
                VisibiliySubMenuDataGridLeft = System.Windows.Visibility.Collapsed;
            else
                VisibiliySubMenuDataGridLeft = System.Windows.Visibility.Visible;

        }

        /// <summary>
        /// Does nothing while the progress bar is visible. With a USB device whose info can be
        /// read, it sends only if the downgrade check passes and every parameter is within the
        /// device limits; otherwise it reports the first failing item. If there is no device, or
        /// reading its info fails, it falls back to exporting to a file.
        /// </summary>
        private void OnExportParameterLeftAction()
        {
            var vm = ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();
            if (!vm.Visibility)
            {
                var param_data = GetData(VIEWS.LEFT);
                if (MyUSBDevice_Left != null)
                {
                    // SN auslesen
                    if (MyUSBDevice_Left.ReadDeviceInfo(out DeviceInfoClass deviceInfo))
                    {
                        // Downgrade
                        if (DowngradeWarning(VIEWS.LEFT, new FirmwareVersion(deviceInfo.FwRev)))
                        {
                            // CheckAllLimits uses the device info just read and returns the
                            // offending item through p_item when a limit is broken.
                            if (param_data.CheckAllLimits(deviceInfo, out DE90_ParameterItem p_item))
                            {
                                // Send
                                DE90_Parameter_DataClass.SEND_USB_OPTIONS send_options = SendUsbOptionDialog(VIEWS.LEFT);
                                // Send
                                SendUSBData(MyUserAutentication_Left, MyUSBDevice_Left, send_options, true);
                            }
                            else
                            {
                                // Warning message
                                InvalidParameterMessageBox(ref param_data, p_item);
                            }
                        }
                    }
                    else
                    {
                        // export as File
                        OnMenuExportFileAction();
                    }
                }
                else
                {
                    // export as File
                    OnMenuExportFileAction();
                }
            }

            // The submenu is collapsed even when the export was skipped because the progress bar
            // was showing.
            VisibiliySubMenuDataGridLeft = System.Windows.Visibility.Collapsed;
        }

        private bool OnExportParameterLeftCanExecute()
        {
            return IsEnabledButtonExportLeft && IsEnabledParameterWindowLeft;
        }

        /// <summary>
        /// Does nothing while the progress bar is visible. The USB read and the CFG file read are
        /// independent checks, so when both a device and a file name are set, both run in that
        /// order.
        /// </summary>
        private void OnImportParameterLeftAction()
        {
            var vm = ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();
            if (!vm.Visibility)
            {
                if (MyUSBDevice_Left != null)
                {
                    ReadUSBData(MyUserAutentication_Left, MyUSBDevice_Left, true);
                }
                if (CFGFilename_Left != null)
                {
                    ReadCFGFile(MyUserAutentication_Left, CFGFilename_Left, MESSAGE_OPTIONS.DO_NOT_ASK_FILE_LOAD_FALSE, FILE_OPTION.NEW_FILE);
                }
                VisibiliySubMenuDataGridLeft = System.Windows.Visibility.Collapsed;
            }
        }

        private bool OnImportParameterLeftCanExecute()
        {
            return IsEnabledButtonImportLeft;
        }

        /// <summary>
        /// The simulation command can never run, because its CanExecute always returns false.
        /// </summary>
        private void OnSimulationParameterLeftAction()
        {
            VisibiliySubMenuDataGridLeft = System.Windows.Visibility.Collapsed;
        }

        private bool OnSimulationParameterLeftCanExecute()
        {
            return false;
        }

        /// <summary>
        /// Unlinks the windows and refreshes the parameter window with VIEWS.SIM.
        /// </summary>
        private void OnDisconnectConnectionLeftAction()
        {
            VisibiliySubMenuDataGridLeft = System.Windows.Visibility.Collapsed;

            ConnectedParameterWindow = VIEWS.NONE;
            RefreshParameterWindow(VIEWS.SIM);
        }

        private bool OnDisconnectConnectionLeftCanExecute()
        {
            return IsEnabledParameterWindowLeft;
        }

        /// <summary>
        /// Does nothing while the progress bar is visible, so the submenu then stays open.
        /// </summary>
        private void OnRescanUSBLeftAction()
        {
            var vm = ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();
            if (!vm.Visibility)
            {
                RescanDevice(MyUserAutentication_Left, VIEWS.LEFT);
                VisibiliySubMenuDataGridLeft = System.Windows.Visibility.Collapsed;
            }
        }

        private bool OnRescanUSBLeftCanExecute()
        {
            return IsEnabledButtonImportLeft;
        }

        /// <summary>
        /// Flips the boolean input, then re-raises Visibility_ConfirmButtons_Left so the confirm
        /// and reset buttons can reappear.
        /// </summary>
        private void OnSwitchButtonLeftAction()
        {
            if (ParameterInputValueBoolean_Left)
                ParameterInputValueBoolean_Left = false;
            else
                ParameterInputValueBoolean_Left = true;

            RaisePropertyChanged(() => Visibility_ConfirmButtons_Left);
        }

        private bool OnSwitchButtonLeftCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Forces the boolean input on, unlike the toggle above; the Off command below forces it
        /// off.
        /// </summary>
        private void NewOnSwitchButtonLeftAction()
        {
            ParameterInputValueBoolean_Left = true;
            RaisePropertyChanged(() => Visibility_ConfirmButtons_Left);
        }

        private bool NewOnSwitchButtonLeftCanExecute()
        {
            return true;
        }

        private void NewOffSwitchButtonLeftAction()
        {
            ParameterInputValueBoolean_Left = false;
            RaisePropertyChanged(() => Visibility_ConfirmButtons_Left);
        }

        private bool NewOffSwitchButtonLeftCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Validity is computed from the new text before the text is stored, and the text is stored
        /// even when it is invalid.
        /// </summary>
        private void OnParameterTextInputChangedLeftAction(TextChangedEventArgs e)
        {
            var textbox_arg = e.OriginalSource as TextBox;
            EditorInputValid_Left = CheckTextInput(VIEWS.LEFT, textbox_arg.Text);
            EditorInput_Left = textbox_arg.Text;
        }

        private void OnNumberInput_TextChangedLeftAction(TextChangedEventArgs e)
        {
            var textbox_arg = e.OriginalSource as TextBox;
            // Numeric input is checked on the value returned by Converter.StringToDouble (called
            // with -1 as its second argument), while the raw text is what gets stored.
            EditorInputValid_Left = CheckNumberInput(VIEWS.LEFT, Converter.StringToDouble(textbox_arg.Text, -1));
            EditorInput_Left = textbox_arg.Text;
        }

        /// <summary>
        /// Restores the value saved at the last confirm, or whatever else ResetInputValue_Left was
        /// set to, and refreshes the confirm buttons.
        /// </summary>
        private void OnParameterChangedResetLeftAction()
        {
            EditorInput_Left = ResetInputValue_Left;
            RaisePropertyChanged(() => Visibility_ConfirmButtons_Left);
        }

        /// <summary>
        /// Marks the click as handled so it does not bubble to the surrounding grid; null args are
        /// ignored.
        /// </summary>
        private void OnClickParameterInputLeftAction(MouseButtonEventArgs e)
        {
            if (e != null)
            {
                e.Handled = true;
            }
        }

        private bool OnParameterChangedResetLeftCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Writes the editor value into the active grid row and then into the left parameter data.
        /// ActiveDataGridItem must already be set by the grid selection handler.
        /// </summary>
        private void OnParameterChangedConfirmLeftAction()
        {
            var param_data = GetData(VIEWS.LEFT);

            if (param_data != null)
            {
                // copy data from InputField into DataGrid
                var data = ActiveDataGridItem;

                // The row's Index string is converted to an int and cast to the parameter list
                // enum.
                DE90_ParameterListe.DE90_PARAMETER_LISTE index = (DE90_ParameterListe.DE90_PARAMETER_LISTE)Converter.StringToInt32(data.Index);
                // Appends a space and the parameter's unit to the editor text; for example, input
                // "12" with unit "V" becomes "12 V".
                data.ParameterValue = EditorInput_Left + " " + param_data.GetUnit(index);
                data.TableValue = GetTableItems(TableInputDataSource_Left);

                // copy data from DataGrid into DE90_Parameter_Data
                DataGrid2ParameterData(VIEWS.LEFT, index, data.ParameterValue);

                RaisePropertyChanged(() => Visibility_ConfirmButtons_Left);

                // Updating ResetInputValue_Left makes a later reset return to this confirmed value
                // rather than the earlier one.
                ResetInputValue_Left = EditorInput_Left;
                ParameterInfoText_Left = "";

                // Refresh
                RefreshDataTree(VIEWS.LEFT);
                RefreshDataGrid(VIEWS.LEFT);
            }
        }

        private bool OnParameterChangedConfirmLeftCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Grants access when the user level is at least the parameter level; for example, user 2
        /// against parameter 3 gives false.
        /// </summary>
        private bool CheckUserAccess(int al_user, int al_parameter)
        {
            return al_user >= al_parameter;
        }

        /// <summary>
        /// Takes the active row from the XamDataGrid that raised the event and stores it both as
        /// ActiveDataGridItem and in the left data's selection. The input area is filled only for
        /// rows whose UserAccess text equals the SERVICE level name, and the error status that
        /// returns is not used. The selection change is never cancelled.
        /// </summary>
        public void OnSelectedItemsChanging_LeftAction(SelectedItemsChangingEventArgs e)
        {
            var d = e.OriginalSource as Infragistics.Windows.DataPresenter.XamDataGrid;
            if (d != null)
            {
                ActiveDataGridItem = d.ActiveDataItem as DataGridItem;
                GetData(VIEWS.LEFT).SelectedItem.SelectedDataGridItem = ActiveDataGridItem;
                if ((ActiveDataGridItem != null) && (ActiveDataGridItem.UserAccess == AccessLevelClass.ACCESS_LIST.SERVICE.ToString()))
                {
                    SetParameterInputArea(VIEWS.LEFT, ActiveDataGridItem, out ErrorStatus error);
                }
            }

            e.Cancel = false;
        }
        #endregion
    }
}
