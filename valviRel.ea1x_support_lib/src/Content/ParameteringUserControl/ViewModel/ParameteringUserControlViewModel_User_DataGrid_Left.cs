/*
 * Left panel of the two-slot editor: the XAML binds to the commands and properties here, all of
 * which act on slot LEFT of the shared model. InitCommandsLeft, called from the preferred
 * constructor, pairs each command with its action and, where there is one, its CanExecute method.
 * Editing runs in a fixed order: a grid selection change loads the row into the edit area through
 * SetParameterInputArea, the editor controls write their typed value properties, EditorInput_Left
 * gathers them into one string by edit type, and the confirm action writes it back through
 * DataGrid2ParameterData and refreshes the tree and grid. Most state sits in MyClassData so it is
 * serialized with the view model, while the grid filter string lives in the model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Runtime.Serialization;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections.ObjectModel;


using Infragistics.Windows.DataPresenter;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.CommandWpf;

using MvvmDialogs;
using CommonServiceLocator;
using valviRel.Utilities;
using valviRel.Utilities.ProgressBarUserControl.ViewModel;
using valviRel.common_lib.Model;
using valviRel.ea1x_support_lib.Model;
using valviRel.Localisation.Properties;


namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel
{
    public partial class ParameteringUserControlViewModel : ViewModelBase, ISerializable
    {
        public GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.EditModeStartingEventArgs> EditModeStartingCommand_Left { get; private set; }

        /// <summary>
        /// Grid event commands: the XAML forwards XamDataGrid events to these, and InitCommandsLeft
        /// creates each with its handler.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.CellChangedEventArgs> CellChangedCommand_Left { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.SortingEventArgs> OnDataGridSortingCommand_Left { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.CellActivatingEventArgs> OnCellActivatingCommand_Left { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.CellActivatedEventArgs> OnCellActivatedCommand_Left { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.SelectedItemsChangingEventArgs> OnSelectedItemsChangingCommand_Left { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Input.MouseButtonEventArgs> OnPreviewMouseLeftButtonDownCommand_Left { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<object> LabelPresenter_Loaded_Command_Left { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnMouseLeftButtonDown_Left_Command { get; private set; }

        public GalaSoft.MvvmLight.Command.RelayCommand OnButtonSubMenuDataGridLeftCommand { get; private set; }


        /// <summary>
        /// Submenu and edit area commands; UpdateCanExecuteChanged re-queries the ones whose
        /// CanExecute depends on state.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand OnSimulationParameterLeftCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnDisconnectConnectionLeftCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnRescanUSBLeftCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnSwitchButtonLeftCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand NewOnSwitchButtonLeftCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand NewOffSwitchButtonLeftCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnParameterChangedConfirmLeftCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnParameterChangedResetLeftCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Controls.TextChangedEventArgs> OnParameterTextInputChangedLeftCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Controls.TextChangedEventArgs> OnNumberInput_TextChangedLeftCommand { get; private set; }

        public GalaSoft.MvvmLight.Command.RelayCommand OnExportParameterLeftCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnImportParameterLeftCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<MouseButtonEventArgs> OnClickParameterInputLeftCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnParameterChangedCopyLeftCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnButtonConnectParameterWindowLeftCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnParameterInitLeftCommand { get; private set; }

        /// <summary>
        /// Creates the left-panel commands; it must run before the view binds, so the preferred
        /// constructor calls it. Commands created without a CanExecute method are always enabled.
        /// </summary>
        private void InitCommandsLeft()
        {
            CellChangedCommand_Left = new GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.CellChangedEventArgs>(CellChanged_LeftAction);
            OnDataGridSortingCommand_Left = new GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.SortingEventArgs>(OnDataGridSorting_LeftAction);
            OnCellActivatingCommand_Left = new GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.CellActivatingEventArgs>(OnCellActivating_LeftAction);
            OnCellActivatedCommand_Left = new GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.CellActivatedEventArgs>(OnCellActivated_LeftAction);
            OnSelectedItemsChangingCommand_Left = new GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.SelectedItemsChangingEventArgs>(OnSelectedItemsChanging_LeftAction);
            OnPreviewMouseLeftButtonDownCommand_Left = new GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Input.MouseButtonEventArgs>(OnPreviewMouseLeftButtonDown_LeftAction);
            LabelPresenter_Loaded_Command_Left = new GalaSoft.MvvmLight.Command.RelayCommand<object>(LabelPresenter_Loaded_Left_Action);
            OnMouseLeftButtonDown_Left_Command = new GalaSoft.MvvmLight.Command.RelayCommand(OnMouseLeftButtonDown_Left_Action);



            OnParameterTextInputChangedLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Controls.TextChangedEventArgs>(OnParameterTextInputChangedLeftAction);
            OnNumberInput_TextChangedLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Controls.TextChangedEventArgs>(OnNumberInput_TextChangedLeftAction);

            OnExportParameterLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnExportParameterLeftAction, OnExportParameterLeftCanExecute);
            OnImportParameterLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnImportParameterLeftAction, OnImportParameterLeftCanExecute);

            OnButtonSubMenuDataGridLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnButtonSubMenuDataGridLeftAction);
            OnSimulationParameterLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnSimulationParameterLeftAction, OnSimulationParameterLeftCanExecute);
            OnDisconnectConnectionLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnDisconnectConnectionLeftAction, OnDisconnectConnectionLeftCanExecute);
            OnRescanUSBLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnRescanUSBLeftAction, OnRescanUSBLeftCanExecute);
            OnSwitchButtonLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnSwitchButtonLeftAction, OnSwitchButtonLeftCanExecute);
            NewOnSwitchButtonLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand(NewOnSwitchButtonLeftAction, NewOnSwitchButtonLeftCanExecute);
            NewOffSwitchButtonLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand(NewOffSwitchButtonLeftAction, NewOffSwitchButtonLeftCanExecute);
            OnParameterChangedConfirmLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnParameterChangedConfirmLeftAction, OnParameterChangedConfirmLeftCanExecute);
            OnParameterChangedResetLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnParameterChangedResetLeftAction, OnParameterChangedResetLeftCanExecute);
            // The lambda adapts the handler to the command's parameter type.
            OnClickParameterInputLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand<MouseButtonEventArgs>((param) => OnClickParameterInputLeftAction(param));




            OnParameterChangedCopyLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnParameterChangedCopyLeftAction);
            OnButtonConnectParameterWindowLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnButtonConnectParameterWindowLeftAction, OnButtonConnectParameterWindowLeftCanExecute);
            OnParameterInitLeftCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnParameterInitLeftAction);
        }





        /// <summary>
        /// Display mode of the left slot, set by SetparameterViewMode after loads.
        /// </summary>
        public ParameteringUserControlViewModel.VIEW_MODES ParameterViewMode_Left
        {
            get { return MyClassData._ParameterViewMode_Left; }
            set
            {
                MyClassData._ParameterViewMode_Left = value;
                RaisePropertyChanged(() => ParameterViewMode_Left);

            }
        }



        /// <summary>
        /// True only while LEFT is the selected slot; export, disconnect and the overlay depend on
        /// it.
        /// </summary>
        public bool IsEnabledParameterWindowLeft 
        { 
            get { return (SelectedParameterWindow == enums.VIEWS.LEFT); }
        }

        /// <summary>
        /// Scroll state of the left grid, stored in MyClassData without change notification.
        /// </summary>
        public double DataGridVerticalOffset_Left
        {
            get { return MyClassData._DataGridVerticalOffset_Left; }
            set
            {
                MyClassData._DataGridVerticalOffset_Left = value;
            }
        }

        public bool DataGridResetVerticalOffset_Left
        {
            get { return MyClassData._DataGridResetVerticalOffset_Left; }
            set
            {
                MyClassData._DataGridResetVerticalOffset_Left = value;
            }
        }

        /// <summary>
        /// Set to true each time Data2DataGrid_Left yields rows from valid data.
        /// </summary>
        public bool DataGridKeepVerticalOffset_Left
        {
            get { return MyClassData._DataGridKeepVerticalOffset_Left; }
            set
            {
                MyClassData._DataGridKeepVerticalOffset_Left = value;
            }
        }


        private Touch_SelectedParameterItem_DataClass _SelectedItemLeft;
        public Touch_SelectedParameterItem_DataClass SelectedItem
        {
            get { return _SelectedItemLeft; }
            set { _SelectedItemLeft = value; }
        }


        /// <summary>
        /// Tree node selected in the left side menu, read from the left slot's selected item; null
        /// while the slot has no selection.
        /// </summary>
        public object SelectedMenuItem_Left
        {
            get 
            {
                Touch_Parameter_DataClass data = GetData(enums.VIEWS.LEFT);

                if (data != null)
                    if (data.SelectedItem != null)
                        return data.SelectedItem.SelectedSideMenuItem;

                return null;
            }
            set
            {
                // Null and the current node are ignored, so reassigning the same node does not
                // reset the filter or clear the edit area.
                if (value != null && SelectedMenuItem_Left != value)
                {
                    string s = "";

                    MenuLevelBase mlb = value as MenuLevelBase;
                    Touch_Parameter_DataClass data = GetData(enums.VIEWS.LEFT);
                    if (mlb != null)
                    {

                        // A new selection object is built from the node and its
                        // DataGridFilterString becomes the left grid filter; a value that is not a
                        // MenuLevelBase keeps the old selection but clears the filter.
                        data.SelectedItem = new Touch_SelectedParameterItem_DataClass(mlb);
                        s = data.SelectedItem.DataGridFilterString;
                    }
                    else
                        Console.WriteLine("SelectedMenuItem_Left: Sel = null");

                    GridFilterString_Left = s;
                    RaisePropertyChanged(() => SelectedMenuItem_Left);
                    RaisePropertyChanged(() => GridFilterString_Left);
                    // Clearing the info text hides the edit area until a row is selected again.
                    ParameterInfoText_Left = "";
                    RaisePropertyChanged(() => Visibility_ParameterChangeArea_Left);
                    // While linked, the right tree follows to the node with the same parameter
                    // path.
                    if (ConnectedParameterWindow != enums.VIEWS.NONE)
                        SelectDataTreeItem_Right(MySideMenuTree_Right, data.SelectedItem.ParameterPath);
                        
                }
                else
                    Console.WriteLine("SelectedMenuItem_Left: Value = null, SelectedMenuItem_Left == value");
            }
        }

        /// <summary>
        /// Tree header shows the left slot's device type text.
        /// </summary>
        public string DataTreeHeaderTextLeft
        {
            get
            {
                if (MyData != null)
                    return MyData[(int)enums.VIEWS.LEFT].DeviceType;
                return "";
            }
        }

        /// <summary>
        /// Window header built from the left slot, e.g. device key K1 and firmware 1.52 give K1 F/W
        /// 1.52.
        /// </summary>
        public string ParameterWindowHeaderTextLeft
        {
            get
            {
                string ret = "";

                if (MyData != null)
                {
                    Touch_Parameter_DataClass tp = MyData[(int)enums.VIEWS.LEFT];

                    ret = tp.DeviceKey;

                    ret += " F/W " + tp.FirmwareVersionString;
                }

                return ret;
            }
        }

        /// <summary>
        /// Requires valid left data. While unlinked the tree shows only when LEFT is selected;
        /// while linked it shows only when the link is LEFT, whichever slot is selected, e.g.
        /// linked to RIGHT with LEFT selected gives Collapsed.
        /// </summary>
        public System.Windows.Visibility VisibilitySideMenu_Left
        {
            get
            {
                System.Windows.Visibility vis = System.Windows.Visibility.Collapsed;

                if (DataValidLeft)
                    if (ConnectedParameterWindow == enums.VIEWS.NONE)
                    {
                        if(SelectedParameterWindow == enums.VIEWS.LEFT)
                            vis = System.Windows.Visibility.Visible;
                    }
                    else
                        if(ConnectedParameterWindow == enums.VIEWS.LEFT)
                            vis = System.Windows.Visibility.Visible;
                        else
                            vis = System.Windows.Visibility.Collapsed;


                return vis;
            }
        }

        /// <summary>
        /// True when the left slot holds valid data.
        /// </summary>
        public bool VisibilityDataGrid_Left
        {
            get
            {
                bool res = false;

                if(MyData !=null )
                    res = MyData[(int)enums.VIEWS.LEFT].DataValid;

                return res;
            }
        }

        /// <summary>
        /// Drop-down submenu of the left panel; most submenu actions collapse it after running.
        /// </summary>
        public System.Windows.Visibility VisibiliySubMenuDataGridLeft
        {
            get { return MyClassData._VisibiliySubMenuDataGridLeft; }
            set
            {
                MyClassData._VisibiliySubMenuDataGridLeft = value;
                RaisePropertyChanged(() => VisibiliySubMenuDataGridLeft);
            }
        }





        public System.Windows.Media.SolidColorBrush ParameterDataGrid_Brush_Left
        {
            get { return _ParameterDataDrid_Brush_Left; }
            set
            {
                _ParameterDataDrid_Brush_Left = value;
                RaisePropertyChanged(() => ParameterDataGrid_Brush_Left);
            }
        }


        private SolidColorBrush _ParameterDataDrid_Brush_Left;




        /// <summary>
        /// The link button shows only when both slots hold valid data, the same test the link
        /// commands use for CanExecute.
        /// </summary>
        public bool VisibilityConnectParameterWindow { get { return ((DataValidLeft && DataValidRight)); } }


        /// <summary>
        /// Grey overlay covers the left window whenever it is not the selected slot.
        /// </summary>
        public bool VisibilityOverlayLeft
        {
            get
            {
                return (!IsEnabledParameterWindowLeft);
            }
        }



        /// <summary>
        /// The grid accepts input when its tree is shown or while the windows are linked; while
        /// linked both grids are enabled.
        /// </summary>
        public bool EnabledDataGridLeft 
        {
            get { return ( VisibilitySideMenu_Left == System.Windows.Visibility.Visible || ConnectedParameterWindow != enums.VIEWS.NONE); }
        }


        //Parameter Edit Left
        public string ParameterInfoText_Left
        {
            // Name of the parameter being edited; non-empty text is what makes the edit area
            // visible.
            get { return MyClassData._ParameterInfoText_Left; }
            set
            {
                MyClassData._ParameterInfoText_Left = value;
                RaisePropertyChanged(() => ParameterInfoText_Left);
                RaisePropertyChanged(() => Visibility_ParameterChangeArea_Left);
            }
        }




        /// <summary>
        /// Rows for the left grid, produced lazily: each enumeration walks the slot's parameters in
        /// index order and builds one row per parameter for the model's current access level. An
        /// invalid or missing slot yields nothing.
        /// </summary>
        public IEnumerable<DataGridItem> Data2DataGrid_Left
        {
            get
            {
                enums.VIEWS view = enums.VIEWS.LEFT;
                var source_data = MyData[(int)view];


                if (source_data != null && source_data.DataValid)
                {
                    DataGridKeepVerticalOffset_Left = true;

                    for (int i = 0; i < source_data.GetParameterCount(); i++)
                    {
                        DataGridItem d = source_data.GetDataGridItem(i, MyValviRelData.AccessLevelIndex);

                        yield return d;
                    }
                }


                // These notifications run only once the consumer has enumerated every row.
                RaisePropertyChanged(() => VisibilitySideMenu_Left); //Update Visibility Treeview Left/Right side
                RaisePropertyChanged(() => VisibilityDataGrid_Left); //Update Visibility DataGrid Left/Right side

            }
        }



        /// <summary>
        /// Filter string kept in the model rather than in MyClassData; set from the selected tree
        /// node.
        /// </summary>
        public string GridFilterString_Left
        {
            get
            {
                return MyValviRelData._gridFilterString_Left;
            }
            set
            {
                MyValviRelData._gridFilterString_Left = value;
                RaisePropertyChanged(() => GridFilterString_Left);
            }
        }


        public void CellChanged_LeftAction(Infragistics.Windows.DataPresenter.Events.CellChangedEventArgs e)
        {
            XamDataGrid xdg = e.Source as XamDataGrid;

            var item = xdg.ActiveDataItem;

        }

        public void OnDataGridSorting_LeftAction(Infragistics.Windows.DataPresenter.Events.SortingEventArgs e)
        {
            //no sorting
            e.Cancel = true;
        }

        /// <summary>
        /// Every cell may become active.
        /// </summary>
        public void OnCellActivating_LeftAction(Infragistics.Windows.DataPresenter.Events.CellActivatingEventArgs e)
        {
            e.Cancel = false;
        }

        /// <summary>
        /// Marks the routed activation event handled.
        /// </summary>
        public void OnCellActivated_LeftAction(Infragistics.Windows.DataPresenter.Events.CellActivatedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Hides the element named WhiteInnerBorder inside each loaded label presenter; the
        /// template must contain an element of that name.
        /// </summary>
        public void LabelPresenter_Loaded_Left_Action(object sender)
        {
            Border _WhiteInnerBorder = Infragistics.Windows.Utilities.GetDescendantFromName(sender as DependencyObject, "WhiteInnerBorder") as Border;
            _WhiteInnerBorder.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Clicking anywhere in the left window selects slot LEFT, which runs the full
        /// SelectedParameterWindow update.
        /// </summary>
        public void OnMouseLeftButtonDown_Left_Action()
        {
            SelectedParameterWindow = enums.VIEWS.LEFT;
        }

        /// <summary>
        /// Toggles the left submenu between visible and collapsed.
        /// </summary>
        private void OnButtonSubMenuDataGridLeftAction()
        {
            if (VisibiliySubMenuDataGridLeft == Visibility.Visible)
                VisibiliySubMenuDataGridLeft = Visibility.Collapsed;
            else
                VisibiliySubMenuDataGridLeft = Visibility.Visible;
        }


        /// <summary>
        /// Ignored while the progress bar is visible. SendUSBData exports the selected slot, which
        /// CanExecute restricts to LEFT; the device is picked through MainVM, so the registered
        /// instance's dialog service shows the list.
        /// </summary>
        private void OnExportParameterLeftAction()
        {
            if(!(ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>().Visibility))
            {
                USBItem uSBItem = MainVM.SelectUSBDevice();

                MainVM.SendUSBData(uSBItem);

                VisibiliySubMenuDataGridLeft = Visibility.Collapsed;
            }


        }

        /// <summary>
        /// Export needs valid left data, ENDUSER access or higher, and LEFT selected.
        /// </summary>
        private bool OnExportParameterLeftCanExecute()
        {
            return (IsEnabledButtonExportLeft && IsEnabledParameterWindowLeft);
        }

        /// <summary>
        /// Reads a device into the selected slot, passing the user object attached to the left
        /// slot; ignored while the progress bar is visible.
        /// </summary>
        private void OnImportParameterLeftAction()
        {
            if(!(ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>().Visibility))
            {
                USBItem usbDevice = MainVM.SelectUSBDevice();

                MainVM.ReadUSBData(MainVM.GetData(enums.VIEWS.LEFT).MyUserAuthentication, usbDevice);

                VisibiliySubMenuDataGridLeft = Visibility.Collapsed;
            }


        }

        private bool OnImportParameterLeftCanExecute()
        {
            return (IsEnabledButtonImportLeft);
        }


        private void OnSimulationParameterLeftAction()
        {
            VisibiliySubMenuDataGridLeft = Visibility.Collapsed;
        }

        /// <summary>
        /// Always false, so the simulation entry stays disabled.
        /// </summary>
        private bool OnSimulationParameterLeftCanExecute()
        {
            return false;
        }

        /// <summary>
        /// Unlinks the windows and refreshes both, since the link affected both trees and grids.
        /// </summary>
        private void OnDisconnectConnectionLeftAction()
        {
            VisibiliySubMenuDataGridLeft = Visibility.Collapsed;
            ConnectedParameterWindow = enums.VIEWS.NONE;
            RefreshParameterWindow();
        }

        private bool OnDisconnectConnectionLeftCanExecute()
        {
            return (IsEnabledParameterWindowLeft);
        }

        /// <summary>
        /// Reloads the left slot from its recorded file or device with the user object stored on
        /// it; ignored while the progress bar is visible.
        /// </summary>
        private void OnRescanUSBLeftAction()
        {
            if (!(ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>().Visibility))
            {
                UserAuthentification.UserAuthentication ua = GetData(enums.VIEWS.LEFT).MyUserAuthentication;

                RescanDevice(ua, enums.VIEWS.LEFT);

                VisibiliySubMenuDataGridLeft = Visibility.Collapsed;
            }

        }

        private bool OnRescanUSBLeftCanExecute()
        {
            return (IsEnabledButtonImportLeft);
        }

        /// <summary>
        /// Flips the switch editor; the boolean setter also marks the input valid.
        /// </summary>
        private void OnSwitchButtonLeftAction()
        {
            if (ParameterInputValueBoolean_Left == false)
            {
                ParameterInputValueBoolean_Left = true;
            }
            else
            {
                ParameterInputValueBoolean_Left = false;
            }
            RaisePropertyChanged(() => Visibility_ConfirmButtons_Left);
        }

        private bool OnSwitchButtonLeftCanExecute() { return true; }

        /// <summary>
        /// Sets the switch editor on explicitly; the off command below mirrors it.
        /// </summary>
        private void NewOnSwitchButtonLeftAction()
        {
            ParameterInputValueBoolean_Left = true;
            RaisePropertyChanged(() => Visibility_ConfirmButtons_Left);
        }

        private bool NewOnSwitchButtonLeftCanExecute() { return true; }

        private void NewOffSwitchButtonLeftAction()
        {
            ParameterInputValueBoolean_Left = false;
            RaisePropertyChanged(() => Visibility_ConfirmButtons_Left);
        }

        private bool NewOffSwitchButtonLeftCanExecute() { return true; }


        private void OnParameterTextInputChangedLeftAction_old(System.Windows.Controls.TextChangedEventArgs e)
        {
            if (e != null)
            {
                TextBox input = e.OriginalSource as TextBox;
                if (input != null)
                {
                    if (Visibility_ParameterChangeArea_Left == true)
                        EditorInputValid_Left = CheckTextInput(enums.VIEWS.LEFT, input.Text);
                    EditorInput_Left = input.Text;
                }
            }
        }
        /// <summary>
        /// Checks the text length against the left max value and stores the text through
        /// EditorInput_Left, which routes it by the current edit type.
        /// </summary>
        private void OnParameterTextInputChangedLeftAction(System.Windows.Controls.TextChangedEventArgs e)
        {
            TextBox input = e.OriginalSource as TextBox;
                    EditorInputValid_Left = CheckTextInput(enums.VIEWS.LEFT, input.Text);
                    EditorInput_Left = input.Text;
        }

        /// <summary>
        /// Number editor: the text is parsed and range-checked; an out-of-range value is still
        /// stored, but EditorInputValid_Left turns false.
        /// </summary>
        private void OnNumberInput_TextChangedLeftAction(System.Windows.Controls.TextChangedEventArgs e)
        {
            TextBox input = e.OriginalSource as TextBox;
            EditorInputValid_Left = CheckNumberInput(enums.VIEWS.LEFT, Converter.StringToDouble(input.Text));
            EditorInput_Left = input.Text;
        }

        /// <summary>
        /// Puts back the value captured when the row was loaded or last confirmed.
        /// </summary>
        private void OnParameterChangedResetLeftAction()
        {
            EditorInput_Left = ResetInputValue_Left;
            RaisePropertyChanged(() => Visibility_ConfirmButtons_Left);
        }

        /// <summary>
        /// Marks the click handled so it stops bubbling to outer handlers.
        /// </summary>
        private void OnClickParameterInputLeftAction(MouseButtonEventArgs e)
        {
            if (e != null)
            {
                e.Handled = true;
            }
        }

        private bool OnParameterChangedResetLeftCanExecute() { return true; }


        /// <summary>
        /// Commits the edit to the row selected last (ActiveDataGridItem, shared by both panels):
        /// the row shows the input plus the unit, e.g. input 12.5 and unit V give 12.5 V, while
        /// DataGrid2ParameterData stores the raw input. The new value becomes the reset value, then
        /// the left tree and grid are rebuilt.
        /// </summary>
        private void OnParameterChangedConfirmLeftAction()
        {
            int index = Convert.ToInt32(ActiveDataGridItem.Index);

            Touch_Parameter_DataClass data = GetData(enums.VIEWS.LEFT);
            if (data != null)
            {
                DataGridItem dgi = ActiveDataGridItem;
                dgi.ParameterValue = EditorInput_Left + " " + data.GetUnit(index);
                dgi.TableValue = GetTableItems(TableInputDataSource_Left);


                DataGrid2ParameterData(enums.VIEWS.LEFT, Convert.ToInt32(dgi.Index), EditorInput_Left, dgi.TableValue);

                RaisePropertyChanged(() => Visibility_ConfirmButtons_Left);
                ResetInputValue_Left = EditorInput_Left;

                RefreshDataTree(enums.VIEWS.LEFT);
                RefreshDataGrid(enums.VIEWS.LEFT);
            }


        }

        private bool OnParameterChangedConfirmLeftCanExecute() { return true; }




        /// <summary>
        /// A user may write a parameter when their access level is at least the parameter's: user 3
        /// and parameter 3 pass, user 2 and parameter 3 fail.
        /// </summary>
        private bool CheckUserAccess(int al_user, int al_parameter)
        {
            return al_user >= al_parameter;
        }


        /// <summary>
        /// Tracks the grid's active row and loads it into the edit area only when its UserAccess
        /// text equals WRITE; other rows leave the edit area as it was. The selection change is
        /// never cancelled.
        /// </summary>
        public void OnSelectedItemsChanging_LeftAction(Infragistics.Windows.DataPresenter.Events.SelectedItemsChangingEventArgs e)
        {
            XamDataGrid xdg = e.OriginalSource as XamDataGrid;

            if (xdg != null)
            {
                ActiveDataGridItem = xdg.ActiveDataItem as DataGridItem;

                if (ActiveDataGridItem != null && ActiveDataGridItem.UserAccess == UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST.WRITE.ToString())
                    SetParameterInputArea(enums.VIEWS.LEFT, ActiveDataGridItem);
            }

            e.Cancel = false;
        }



        /// <summary>
        /// Activates the clicked cell on the tunnelling preview event, before the grid handles the
        /// press; clicks outside a cell or outside a XamDataGrid are ignored.
        /// </summary>
        public void OnPreviewMouseLeftButtonDown_LeftAction(System.Windows.Input.MouseButtonEventArgs e)
        {
            DependencyObject cellPresenterAsDependencyObj = e.OriginalSource as DependencyObject;

            if (cellPresenterAsDependencyObj == null)
                return;

            // Get the cell element itself
            Infragistics.Windows.DataPresenter.CellValuePresenter cell = Infragistics.Windows.Utilities.GetAncestorFromType(cellPresenterAsDependencyObj, typeof(Infragistics.Windows.DataPresenter.CellValuePresenter), true) as Infragistics.Windows.DataPresenter.CellValuePresenter;

            // Get the containing data grid
            Infragistics.Windows.DataPresenter.XamDataGrid dataGrid = Infragistics.Windows.Utilities.GetAncestorFromType(cellPresenterAsDependencyObj, typeof(Infragistics.Windows.DataPresenter.XamDataGrid), true) as Infragistics.Windows.DataPresenter.XamDataGrid;

            if (cell == null)
                return;

            if (dataGrid == null)
                return;

            // Activate the cell.
            cell.IsActive = true;
        }

        /// <summary>
        /// Copies the left editor's value and table into the right slot at the same parameter index
        /// as the left selection; DataGrid2ParameterData converts it by the right parameter's edit
        /// type and re-raises the right grid on success.
        /// </summary>
        private void OnParameterChangedCopyLeftAction()
        {
            Touch_Parameter_DataClass data = GetData(enums.VIEWS.LEFT);
            if (data != null)
            {
                if (data.SelectedItem != null)
                {
                    int index = Convert.ToInt32(data.SelectedItem.SelectedDataGridItem.Index);
                    TableItems tab = GetTableItems(TableInputDataSource_Left);


                    DataGrid2ParameterData(enums.VIEWS.RIGHT, index, EditorInput_Left, tab);
                }
            }
        }

        /// <summary>
        /// Links the windows to the selected slot, or unlinks them if already linked, then
        /// refreshes both.
        /// </summary>
        private void OnButtonConnectParameterWindowLeftAction()
        {
            if (ConnectedParameterWindow == enums.VIEWS.NONE)
                ConnectedParameterWindow = SelectedParameterWindow;
            else
                ConnectedParameterWindow = enums.VIEWS.NONE;

            RefreshParameterWindow();
        }

        private bool OnButtonConnectParameterWindowLeftCanExecute()
        {
            return (DataValidLeft && DataValidRight);
        }

        /// <summary>
        /// Replaces the left table editor's rows with the result of InitTable applied to a copy of
        /// them.
        /// </summary>
        private void OnParameterInitLeftAction()
        {
            IEnumerable<TableItem> old_table = TableInputDataSource_Left; // unbedingt kopieren, sonst habe ich zwei list, wenn ich nur die eine unten Aktualisiere
            TableItems new_table = new TableItems();

            Touch_Parameter_DataClass data = GetData(enums.VIEWS.LEFT);


            foreach (var item in old_table)
            {
                new_table.Add(item);
            }

            TableInputDataSource_Left = data.InitTable(new_table);
        }




        /// <summary>
        /// One flag per editor control; EditorType_Left sets all five together.
        /// </summary>
        public bool Visibility_NumberInput_Left
        {
            get { return MyClassData._Visibility_NumberInput_Left; }
            set
            {
                MyClassData._Visibility_NumberInput_Left = value;
                RaisePropertyChanged(() => Visibility_NumberInput_Left);
            }
        }


        public bool Visibility_ListViewInput_Left
        {
            get { return MyClassData._Visibility_ListViewInput_Left; }
            set
            {
                MyClassData._Visibility_ListViewInput_Left = value;
                RaisePropertyChanged(() => Visibility_ListViewInput_Left);
            }
        }


        public bool Visibility_SwitchInput_Left
        {
            get { return MyClassData._Visibility_SwitchInput_Left; }
            set
            {
                MyClassData._Visibility_SwitchInput_Left = value;
                RaisePropertyChanged(() => Visibility_SwitchInput_Left);
            }
        }


        public bool Visibility_TextInput_Left
        {
            get { return MyClassData._Visibility_TextInput_Left; }
            set
            {
                MyClassData._Visibility_TextInput_Left = value;
                RaisePropertyChanged(() => Visibility_TextInput_Left);
            }
        }

        public bool Visibility_TableInput_Left
        {
            get { return MyClassData._Visibility_TableInput_Left; }
            set
            {
                MyClassData._Visibility_TableInput_Left = value;
                RaisePropertyChanged(() => Visibility_TableInput_Left);
            }
        }

        /// <summary>
        /// True while a parameter is loaded into the left edit area.
        /// </summary>
        public bool Visibility_ParameterChangeArea_Left
        {
            get
            {
                return (ParameterInfoText_Left != null && ParameterInfoText_Left.Length > 0);
            }
        }

        public bool Visibility_ConfirmButtons_Left
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Value captured by SetParameterInputArea and by the confirm action, restored by reset.
        /// </summary>
        public string ResetInputValue_Left
        {
            get { return MyClassData._ResetInputvalueString_Left; }
            set
            {
                MyClassData._ResetInputvalueString_Left = value;
                RaisePropertyChanged(() => ResetInputValue_Left);
            }
        }
        /// <summary>
        /// Choices for the left list editor, filled from GetTextList.
        /// </summary>
        public ObservableCollection<string> ParameterValueList_Left
        {
            get { return MyClassData._ParameterValueList_Left; }
            set
            {
                MyClassData._ParameterValueList_Left = value;
                RaisePropertyChanged(() => ParameterValueList_Left);
            }
        }





        /// <summary>
        /// Upper limit as text, reading 0 while unset. Setting it recomputes the scale step as a
        /// quarter of the range: max 100 and min 20 give 20. SetParameterInputArea sets max first,
        /// so the step uses the old min until the min setter recomputes it.
        /// </summary>
        public string ParameterMaxValue_Left
        {
            get
            {
                if (MyClassData._ParameterMaxValue_Left != null)
                    return MyClassData._ParameterMaxValue_Left;
                return "0";
            }
            set
            {
                MyClassData._ParameterMaxValue_Left = value;
                RaisePropertyChanged(() => ParameterMaxValue_Left);
                RaisePropertyChanged(() => ParameterMaxValue_Left_double);
                RaisePropertyChanged(() => ParameterInputMaxTextLength_Left);
                ParameterLabelIntervall_Left = Math.Abs(ParameterMaxValue_Left_double - ParameterMinValue_Left_double) / 4;
            }
        }

        public double ParameterMaxValue_Left_double
        {
            get { return Converter.StringToDouble(ParameterMaxValue_Left); }
        }

        /// <summary>
        /// Text editor length limit: the max value minus one, never below 0; max 16 gives 15, max 0
        /// gives 0, and a fractional max is truncated first, so 7.9 gives 6.
        /// </summary>
        public int ParameterInputMaxTextLength_Left
        {
            get { return Math.Max(0, (int)Converter.StringToDouble(ParameterMaxValue_Left) - 1); }
        }

        /// <summary>
        /// Lower limit as text, reading 0 while unset; setting it recomputes the scale step with
        /// the current max.
        /// </summary>
        public string ParameterMinValue_Left
        {
            get
            {
                if (MyClassData._ParameterMinValue_Left != null)
                    return MyClassData._ParameterMinValue_Left;
                return "0";
            }
            set
            {
                MyClassData._ParameterMinValue_Left = value;
                RaisePropertyChanged(() => ParameterMinValue_Left);
                RaisePropertyChanged(() => ParameterMinValue_Left_double);
                ParameterLabelIntervall_Left = Math.Abs(ParameterMaxValue_Left_double - ParameterMinValue_Left_double) / 4;
            }
        }

        public double ParameterMinValue_Left_double
        {
            get { return Converter.StringToDouble(ParameterMinValue_Left); }
        }

        public double ParameterLabelIntervall_Left
        {
            get { return MyClassData._ParameterLabelIntervall_Left; }
            set
            {
                MyClassData._ParameterLabelIntervall_Left = value;
                RaisePropertyChanged(() => ParameterLabelIntervall_Left);
            }
        }

        public string ParameterInputUnit_Left
        {
            get { return MyClassData._ParameterInputUnit_Left; }
            set
            {
                MyClassData._ParameterInputUnit_Left = value;
                RaisePropertyChanged(() => ParameterInputUnit_Left);
            }
        }

        /// <summary>
        /// Validated against the limits only while the edit area is visible; the value is stored
        /// either way.
        /// </summary>
        public string ParameterInputValueNumber_Left
        {
            get { return MyClassData._ParameterInputValueNumber_Left; }
            set
            {
                if (Visibility_ParameterChangeArea_Left == true)
                {
                    EditorInputValid_Left = CheckNumberInput(enums.VIEWS.LEFT, Converter.StringToDouble(value));
                    MyClassData._ParameterInputValueNumber_Left = value;
                }
                else
                    MyClassData._ParameterInputValueNumber_Left = value;
                RaisePropertyChanged(() => ParameterInputValueNumber_Left);
            }
        }


        /// <summary>
        /// While the edit area is visible, text longer than the max is rejected: the old text stays
        /// and the notification lets the binding re-read it.
        /// </summary>
        public string ParameterInputValueString_Left
        {
            get { return MyClassData._ParameterInputValueString_Left; }
            set
            {
                int length = value.Length;
                if (Visibility_ParameterChangeArea_Left == true)
                {
                    EditorInputValid_Left = CheckTextInput(enums.VIEWS.LEFT, value);
                    if (EditorInputValid_Left == true)
                        MyClassData._ParameterInputValueString_Left = value;
                }
                else
                    MyClassData._ParameterInputValueString_Left = value;

                RaisePropertyChanged(() => ParameterInputValueString_Left);
            }
        }


        /// <summary>
        /// Any list choice counts as valid input.
        /// </summary>
        public string ParameterInputValueComboBox_Left
        {
            get { return MyClassData._ParameterInputValueComboBox_Left; }
            set
            {
                MyClassData._ParameterInputValueComboBox_Left = value;
                RaisePropertyChanged(() => ParameterInputValueComboBox_Left);
                EditorInputValid_Left = true;
            }
        }

        public bool ParameterInputValueBoolean_Left
        {
            get { return MyClassData._ParameterInputValueBoolean_Left; }
            set
            {
                MyClassData._ParameterInputValueBoolean_Left = value;
                RaisePropertyChanged(() => ParameterInputValueBoolean_Left);
                EditorInputValid_Left = true;
            }
        }

        /// <summary>
        /// Each enumeration reads the currently stored collection and yields nothing while it is
        /// null; the setter stores the reference it is given.
        /// </summary>
        public IEnumerable<TableItem> TableInputDataSource_Left
        {
            get
            {
                if (MyClassData._TableInputDataSource_Left != null)
                {
                    foreach (TableItem item in MyClassData._TableInputDataSource_Left)
                    {
                        yield return item;
                    }
                }
            }
            set
            {
                MyClassData._TableInputDataSource_Left = value;
                RaisePropertyChanged(() => TableInputDataSource_Left);
            }
        }



        /// <summary>
        /// Selects which editor control is shown; CURRENCY, DATA_TIME and MASKED types show none of
        /// the five.
        /// </summary>
        public TouchDefinesClass.EDIT_TYPE_LIST EditorType_Left
        {
            get { return MyClassData._EditType_Left; }
            set
            {
                MyClassData._EditType_Left = value;
                Visibility_SwitchInput_Left = value == TouchDefinesClass.EDIT_TYPE_LIST.CHECK_EDITOR;
                Visibility_NumberInput_Left = value == TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR;
                Visibility_ListViewInput_Left = value == TouchDefinesClass.EDIT_TYPE_LIST.COMBO_EDITOR;
                Visibility_TextInput_Left = value == TouchDefinesClass.EDIT_TYPE_LIST.TEXT_EDITOR;
                Visibility_TableInput_Left = value == TouchDefinesClass.EDIT_TYPE_LIST.TABLE_EDITOR;
            }
        }

        public bool EditorInputValid_Left
        {
            get { return MyClassData._EditorInputValid_Left; }
            set
            {
                MyClassData._EditorInputValid_Left = value;
                RaisePropertyChanged(() => EditorInputValid_Left);
            }
        }








        /// <summary>
        /// Single string form of the active editor's value, rebuilt from that editor on every read;
        /// unlisted types read as empty.
        /// </summary>
        public string EditorInput_Left
        {
            get
            {
                string str;
                switch (EditorType_Left)
                {
                    // The switch reads as the localized TEXT_EIN or TEXT_AUS.
                    case TouchDefinesClass.EDIT_TYPE_LIST.CHECK_EDITOR:
                        str = ParameterInputValueBoolean_Left.ToString();
                        if (str.ToLower().Contains("true"))
                            str = ResStrings.TEXT_EIN;
                        else
                            str = ResStrings.TEXT_AUS;
                        MyClassData._EditorInput_Left = str.ToString();
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.COMBO_EDITOR:
                        MyClassData._EditorInput_Left = ParameterInputValueComboBox_Left;
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR:
                        MyClassData._EditorInput_Left = ParameterInputValueNumber_Left;
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.TEXT_EDITOR:
                        MyClassData._EditorInput_Left = ParameterInputValueString_Left;
                        break;
                    default:
                        MyClassData._EditorInput_Left = "";
                        break;
                }
                return MyClassData._EditorInput_Left;
            }
            // Routes a string into the editor for the current type, so EditorType_Left must be set
            // first.
            set
            {
                string str;
                MyClassData._EditorInput_Left = value;
                switch (EditorType_Left)
                {
                    case TouchDefinesClass.EDIT_TYPE_LIST.CHECK_EDITOR:
                        str = MyClassData._EditorInput_Left;
                        // A switch value counts as on when it contains TEXT_EIN, ignoring case;
                        // anything else is off.
                        if (str.ToLower().Contains(ResStrings.TEXT_EIN.ToLower()))
                            str = "true";
                        else
                            str = "false";
                        ParameterInputValueBoolean_Left = Convert.ToBoolean(str);
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.COMBO_EDITOR:
                        ParameterInputValueComboBox_Left = MyClassData._EditorInput_Left;
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR:
                        // Only Converter.FirstWordOfString of the text reaches the number field.
                        ParameterInputValueNumber_Left = Converter.FirstWordOfString(MyClassData._EditorInput_Left);
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.TEXT_EDITOR:
                        ParameterInputValueString_Left = MyClassData._EditorInput_Left;
                        break;
                    default:
                        // Other edit types clear the text field.
                        ParameterInputValueString_Left = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Search text of the left panel, kept in MyClassData.
        /// </summary>
        public string SearchTextLeft
        {
            get { return MyClassData._SearchTextLeft; }
            set
            {
                MyClassData._SearchTextLeft = value;
                RaisePropertyChanged(() => SearchTextLeft);
            }
        }


    }
}
