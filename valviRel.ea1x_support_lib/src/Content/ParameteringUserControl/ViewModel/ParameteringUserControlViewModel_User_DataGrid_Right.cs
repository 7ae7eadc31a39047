/*
 * Right panel of the two-slot editor, built like the left one but bound to slot RIGHT.
 * InitCommandsRight wires the XAML commands, and the properties here keep the right edit area's
 * state in MyClassData. A grid selection change loads the row into the edit area through
 * SetParameterInputArea, the editor controls write typed values, EditorInput_Right merges them
 * into one string by edit type, and confirm writes it back through DataGrid2ParameterData before
 * refreshing the right tree and grid. The copy action pushes the right editor's value into the
 * left slot, and the link action ties both trees to one selection path.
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
        public GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.EditModeStartingEventArgs> EditModeStartingCommand_Right { get; private set; }

        /// <summary>
        /// Grid event commands for the right XamDataGrid, each created in InitCommandsRight with
        /// its handler.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.CellChangedEventArgs> CellChangedCommand_Right { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.SortingEventArgs> OnDataGridSortingCommand_Right { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.CellActivatingEventArgs> OnCellActivatingCommand_Right { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.CellActivatedEventArgs> OnCellActivatedCommand_Right { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.SelectedItemsChangingEventArgs> OnSelectedItemsChangingCommand_Right { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Input.MouseButtonEventArgs> OnPreviewMouseLeftButtonDownCommand_Right { get; private set; }

        public GalaSoft.MvvmLight.Command.RelayCommand<object> LabelPresenter_Loaded_Command_Right { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnMouseLeftButtonDown_Right_Command { get; private set; }

        public GalaSoft.MvvmLight.Command.RelayCommand OnButtonSubMenuDataGridRightCommand { get; private set; }


        /// <summary>
        /// Submenu and edit area commands of the right panel; UpdateCanExecuteChanged re-queries
        /// the ones whose CanExecute depends on state.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand OnSimulationParameterRightCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnDisconnectConnectionRightCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnRescanUSBRightCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnSwitchButtonRightCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand NewOnSwitchButtonRightCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand NewOffSwitchButtonRightCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnParameterChangedConfirmRightCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnParameterChangedResetRightCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Controls.TextChangedEventArgs> OnParameterTextInputChangedRightCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Controls.TextChangedEventArgs> OnNumberInput_TextChangedRightCommand { get; private set; }

        public GalaSoft.MvvmLight.Command.RelayCommand OnExportParameterRightCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnImportParameterRightCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<MouseButtonEventArgs> OnClickParameterInputRightCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnParameterChangedCopyRightCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnButtonConnectParameterWindowRightCommand { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand OnParameterInitRightCommand { get; private set; }

        /// <summary>
        /// Creates the right-panel commands; the preferred constructor calls it after
        /// InitCommandsLeft, before the view binds. Commands without a CanExecute method are always
        /// enabled.
        /// </summary>
        private void InitCommandsRight()
        {
            CellChangedCommand_Right = new GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.CellChangedEventArgs>(CellChanged_RightAction);
            OnDataGridSortingCommand_Right = new GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.SortingEventArgs>(OnDataGridSorting_RightAction);
            OnMouseLeftButtonDown_Right_Command = new GalaSoft.MvvmLight.Command.RelayCommand(OnMouseLeftButtonDown_Right_Action);
            OnCellActivatingCommand_Right = new GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.CellActivatingEventArgs>(OnCellActivating_RightAction);
            OnCellActivatedCommand_Right = new GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.CellActivatedEventArgs>(OnCellActivated_RightAction);
            OnSelectedItemsChangingCommand_Right = new GalaSoft.MvvmLight.Command.RelayCommand<Infragistics.Windows.DataPresenter.Events.SelectedItemsChangingEventArgs>(OnSelectedItemsChanging_RightAction);
            OnPreviewMouseLeftButtonDownCommand_Right = new GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Input.MouseButtonEventArgs>(OnPreviewMouseLeftButtonDown_RightAction);
            LabelPresenter_Loaded_Command_Right = new GalaSoft.MvvmLight.Command.RelayCommand<object>(LabelPresenter_Loaded_Right_Action);
            OnMouseLeftButtonDown_Right_Command = new GalaSoft.MvvmLight.Command.RelayCommand(OnMouseLeftButtonDown_Right_Action);


            OnParameterTextInputChangedRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Controls.TextChangedEventArgs>(OnParameterTextInputChangedRightAction);
            OnNumberInput_TextChangedRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Controls.TextChangedEventArgs>(OnNumberInput_TextChangedRightAction);

            OnExportParameterRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnExportParameterRightAction, OnExportParameterRightCanExecute);
            OnImportParameterRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnImportParameterRightAction, OnImportParameterRightCanExecute);

            OnButtonSubMenuDataGridRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnButtonSubMenuDataGridRightAction);
            OnSimulationParameterRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnSimulationParameterRightAction, OnSimulationParameterRightCanExecute);
            OnDisconnectConnectionRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnDisconnectConnectionRightAction, OnDisconnectConnectionRightCanExecute);
            OnRescanUSBRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnRescanUSBRightAction, OnRescanUSBRightCanExecute);
            OnSwitchButtonRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnSwitchButtonRightAction, OnSwitchButtonRightCanExecute);
            NewOnSwitchButtonRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand(NewOnSwitchButtonRightAction, NewOnSwitchButtonRightCanExecute);
            NewOffSwitchButtonRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand(NewOffSwitchButtonRightAction, NewOffSwitchButtonRightCanExecute);

            OnParameterChangedConfirmRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnParameterChangedConfirmRightAction, OnParameterChangedConfirmRightCanExecute);
            OnParameterChangedResetRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnParameterChangedResetRightAction, OnParameterChangedResetRightCanExecute);
            // The lambda adapts the handler to the command's parameter type.
            OnClickParameterInputRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand<MouseButtonEventArgs>((param) => OnClickParameterInputRightAction(param));




            OnParameterChangedCopyRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnParameterChangedCopyRightAction);
            OnButtonConnectParameterWindowRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnButtonConnectParameterWindowRightAction, OnButtonConnectParameterWindowRightCanExecute);
            OnParameterInitRightCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnParameterInitRightAction);

        }



        private ParameteringUserControlViewModel.VIEW_MODES _ParameterViewMode_Right;
        private double _DataGridVerticalOffset_Right;
        private bool _DataGridResetVerticalOffset_Right;
        private bool _DataGridKeepVerticalOffset_Right;


        /// <summary>
        /// Display mode of the right slot, set by SetparameterViewMode after loads.
        /// </summary>
        public ParameteringUserControlViewModel.VIEW_MODES ParameterViewMode_Right
        {
            get { return MyClassData._ParameterViewMode_Right; }
            set
            {
                MyClassData._ParameterViewMode_Right = value;
                RaisePropertyChanged(() => ParameterViewMode_Right);

            }
        }



        /// <summary>
        /// True only while RIGHT is the selected slot; export, disconnect and the overlay depend on
        /// it.
        /// </summary>
        public bool IsEnabledParameterWindowRight 
        { 
            get { return (SelectedParameterWindow == enums.VIEWS.RIGHT); }
        }

        /// <summary>
        /// Scroll state of the right grid, stored in MyClassData without change notification.
        /// </summary>
        public double DataGridVerticalOffset_Right
        {
            get { return MyClassData._DataGridVerticalOffset_Right; }
            set
            {
                MyClassData._DataGridVerticalOffset_Right = value;
            }
        }

        public bool DataGridResetVerticalOffset_Right
        {
            get { return MyClassData._DataGridResetVerticalOffset_Right; }
            set
            {
                MyClassData._DataGridResetVerticalOffset_Right = value;
            }
        }

        /// <summary>
        /// Set to true each time Data2DataGrid_Right yields rows from valid data.
        /// </summary>
        public bool DataGridKeepVerticalOffset_Right
        {
            get { return MyClassData._DataGridKeepVerticalOffset_Right; }
            set
            {
                MyClassData._DataGridKeepVerticalOffset_Right = value;
            }
        }

        /// <summary>
        /// Tree node selected in the right side menu, read from the right slot's selected item;
        /// null while the slot has no selection.
        /// </summary>
        public object SelectedMenuItem_Right
        {
            get
            {
                Touch_Parameter_DataClass data = GetData(enums.VIEWS.RIGHT);

                if (data != null)
                    if (data.SelectedItem != null)
                        return data.SelectedItem.SelectedSideMenuItem;

                return null;
            }
            set
            {
                // Null and the current node are ignored, so a repeated assignment does not reset
                // the filter or the edit area.
                if (value != null && SelectedMenuItem_Right != value)
                {
                    string s = "";

                    MenuLevelBase mlb = value as MenuLevelBase;
                    Touch_Parameter_DataClass data = GetData(enums.VIEWS.RIGHT);
                    if (mlb != null)
                    {
                        // A new selection object is built from the node and its
                        // DataGridFilterString becomes the right grid filter; a value that is not
                        // a MenuLevelBase keeps the old selection but clears the filter.
                        data.SelectedItem = new Touch_SelectedParameterItem_DataClass(mlb);
                        s = data.SelectedItem.DataGridFilterString;
                    }
                    GridFilterString_Right = s;
                    RaisePropertyChanged(() => SelectedMenuItem_Right);
                    RaisePropertyChanged(() => GridFilterString_Right);
                    // Clearing the info text hides the right edit area until a row is selected
                    // again.
                    ParameterInfoText_Right = "";
                    RaisePropertyChanged(() => Visibility_ParameterChangeArea_Right);

                    // While linked, the left tree follows to the node with the same parameter
                    // path.
                    if (ConnectedParameterWindow != enums.VIEWS.NONE)
                        SelectDataTreeItem_Left(MySideMenuTree_Left, data.SelectedItem.ParameterPath);

                }
            }
        }

        /// <summary>
        /// Tree header shows the right slot's device type text.
        /// </summary>
        public string DataTreeHeaderTextRight
        {
            get
            {
                if (MyData != null)
                    return MyData[(int)enums.VIEWS.RIGHT].DeviceType;
                return "";
            }
        }

        /// <summary>
        /// Window header from the right slot: device key, then F/W and the firmware version string.
        /// </summary>
        public string ParameterWindowHeaderTextRight
        {
            get
            {
                string ret = "";

                if (MyData != null)
                {
                    Touch_Parameter_DataClass tp = MyData[(int)enums.VIEWS.RIGHT];

                    ret = tp.DeviceKey;

                    ret += " F/W " + tp.FirmwareVersionString;

                }
                return ret;
            }
        }

        /// <summary>
        /// Requires valid right data. While unlinked the tree shows only when RIGHT is selected;
        /// while linked it shows only when the link is RIGHT, so a link to LEFT hides it even with
        /// RIGHT selected.
        /// </summary>
        public System.Windows.Visibility VisibilitySideMenu_Right
        {
            get
            {
                System.Windows.Visibility vis = System.Windows.Visibility.Collapsed;

                if (DataValidRight)
                    if (ConnectedParameterWindow == enums.VIEWS.NONE)
                    {
                        if(SelectedParameterWindow == enums.VIEWS.RIGHT)
                            vis = System.Windows.Visibility.Visible;
                    }
                    else
                        if(ConnectedParameterWindow == enums.VIEWS.RIGHT)
                            vis = System.Windows.Visibility.Visible;
                        else
                            vis = System.Windows.Visibility.Collapsed;


                return vis;
            }
        }

        /// <summary>
        /// True when the right slot holds valid data.
        /// </summary>
        public bool VisibilityDataGrid_Right
        {
            get
            {
                bool res = false;

                if (MyData != null)
                    res = MyData[(int)enums.VIEWS.RIGHT].DataValid;

                return res;
            }
        }

        /// <summary>
        /// Drop-down submenu of the right panel; most submenu actions collapse it.
        /// </summary>
        public System.Windows.Visibility VisibiliySubMenuDataGridRight
        {
            get { return MyClassData._VisibiliySubMenuDataGridRight; }
            set
            {
                MyClassData._VisibiliySubMenuDataGridRight = value;
                RaisePropertyChanged(() => VisibiliySubMenuDataGridRight);
            }
        }





        public System.Windows.Media.SolidColorBrush ParameterDataGrid_Brush_Right
        {
            get { return _ParameterDataDrid_Brush_Right; }
            set
            {
                _ParameterDataDrid_Brush_Right = value;
                RaisePropertyChanged(() => ParameterDataGrid_Brush_Right);
            }
        }


        private SolidColorBrush _ParameterDataDrid_Brush_Right;




        /// <summary>
        /// Grey overlay covers the right window whenever it is not the selected slot.
        /// </summary>
        public bool VisibilityOverlayRight
        {
            get
            {
                return (!IsEnabledParameterWindowRight);
            }
        }



        /// <summary>
        /// The grid accepts input when its tree is shown or while the windows are linked.
        /// </summary>
        public bool EnabledDataGridRight 
        {
            get { return ( VisibilitySideMenu_Right == System.Windows.Visibility.Visible || ConnectedParameterWindow != enums.VIEWS.NONE); }
        }

        //Parameter Edit Right
        public string ParameterInfoText_Right
        {
            // Name of the parameter being edited; non-empty text makes the right edit area
            // visible, and RefreshDataGrid clears it for RIGHT.
            get { return MyClassData._ParameterInfoText_Right; }
            set
            {
                MyClassData._ParameterInfoText_Right = value;
                RaisePropertyChanged(() => ParameterInfoText_Right);
                RaisePropertyChanged(() => Visibility_ParameterChangeArea_Right);
            }
        }





        /// <summary>
        /// Rows for the right grid, produced lazily: each enumeration builds one row per parameter,
        /// in index order, for the model's current access level. An invalid or missing slot yields
        /// nothing.
        /// </summary>
        public IEnumerable<DataGridItem> Data2DataGrid_Right
        {
            get
            {
                enums.VIEWS view = enums.VIEWS.RIGHT;
                var source_data = MyData[(int)view];


                if (source_data != null && source_data.DataValid)
                {
                    DataGridKeepVerticalOffset_Right = true;

                    for (int i = 0; i < source_data.GetParameterCount(); i++)
                    {
                        DataGridItem d = source_data.GetDataGridItem(i, MyValviRelData.AccessLevelIndex);

                        yield return d;
                    }
                }


                // Reached only after the consumer has enumerated every row.
                RaisePropertyChanged(() => VisibilitySideMenu_Right); //Update Visibility Treeview Left/Right side
                RaisePropertyChanged(() => VisibilityDataGrid_Right); //Update Visibility DataGrid Left/Right side

            }
        }




        /// <summary>
        /// Filter string stored in the model; set from the selected right tree node.
        /// </summary>
        public string GridFilterString_Right
        {
            get
            {
                return MyValviRelData._gridFilterString_Right;
            }
            set
            {
                MyValviRelData._gridFilterString_Right = value;
                RaisePropertyChanged(() => GridFilterString_Right);
            }
        }


        public void CellChanged_RightAction(Infragistics.Windows.DataPresenter.Events.CellChangedEventArgs e)
        {
            XamDataGrid xdg = e.Source as XamDataGrid;

            var item = xdg.ActiveDataItem;

        }

        public void OnDataGridSorting_RightAction(Infragistics.Windows.DataPresenter.Events.SortingEventArgs e)
        {
            //no sorting
            e.Cancel = true;
        }

        /// <summary>
        /// Every cell may become active.
        /// </summary>
        public void OnCellActivating_RightAction(Infragistics.Windows.DataPresenter.Events.CellActivatingEventArgs e)
        {
            e.Cancel = false;
        }

        /// <summary>
        /// Marks the routed activation event handled.
        /// </summary>
        public void OnCellActivated_RightAction(Infragistics.Windows.DataPresenter.Events.CellActivatedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Hides the element named WhiteInnerBorder in each loaded label presenter; the template
        /// must contain it.
        /// </summary>
        public void LabelPresenter_Loaded_Right_Action(object sender)
        {
            Border _WhiteInnerBorder = Infragistics.Windows.Utilities.GetDescendantFromName(sender as DependencyObject, "WhiteInnerBorder") as Border;
            _WhiteInnerBorder.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Clicking anywhere in the right window selects slot RIGHT, which runs the full
        /// SelectedParameterWindow update.
        /// </summary>
        public void OnMouseLeftButtonDown_Right_Action()
        {
            SelectedParameterWindow = enums.VIEWS.RIGHT;
        }

       

        /// <summary>
        /// Toggles the right submenu between visible and collapsed.
        /// </summary>
        private void OnButtonSubMenuDataGridRightAction()
        {
            if (VisibiliySubMenuDataGridRight == Visibility.Visible)
                VisibiliySubMenuDataGridRight = Visibility.Collapsed;
            else
                VisibiliySubMenuDataGridRight = Visibility.Visible;
        }


        /// <summary>
        /// Ignored while the progress bar is visible. The submenu closes before the device dialog
        /// opens; SendUSBData then exports the selected slot, which CanExecute restricts to RIGHT.
        /// </summary>
        private void OnExportParameterRightAction()
        {
            if(!(ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>().Visibility))
            {
                VisibiliySubMenuDataGridRight = Visibility.Collapsed;

                USBItem uSBItem = MainVM.SelectUSBDevice();

                MainVM.SendUSBData(uSBItem);

                VisibiliySubMenuDataGridRight = Visibility.Collapsed;
            }


        }

        /// <summary>
        /// Export needs valid right data, ENDUSER access or higher, and RIGHT selected.
        /// </summary>
        private bool OnExportParameterRightCanExecute()
        {
            return (IsEnabledButtonExportRight && IsEnabledParameterWindowRight);
        }

        /// <summary>
        /// Reads a device into the selected slot with the user object attached to the right slot;
        /// ignored while the progress bar is visible.
        /// </summary>
        private void OnImportParameterRightAction()
        {
            if(!(ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>().Visibility))
            {
                USBItem uSBItem = MainVM.SelectUSBDevice();

                MainVM.ReadUSBData(MainVM.GetData(enums.VIEWS.RIGHT).MyUserAuthentication, uSBItem);

                VisibiliySubMenuDataGridRight = Visibility.Collapsed;
            }


        }

        private bool OnImportParameterRightCanExecute()
        {
            return (IsEnabledButtonImportRight);
        }


        private void OnSimulationParameterRightAction()
        {
            VisibiliySubMenuDataGridRight = Visibility.Collapsed;
        }

        /// <summary>
        /// Always false, so the simulation entry stays disabled.
        /// </summary>
        private bool OnSimulationParameterRightCanExecute()
        {
            return false;
        }

        /// <summary>
        /// Unlinks the windows and refreshes both trees and grids.
        /// </summary>
        private void OnDisconnectConnectionRightAction()
        {
            VisibiliySubMenuDataGridRight = Visibility.Collapsed;
            ConnectedParameterWindow = enums.VIEWS.NONE;
            RefreshParameterWindow();
        }

        private bool OnDisconnectConnectionRightCanExecute()
        {
            return (IsEnabledParameterWindowRight);
        }

        /// <summary>
        /// Reloads the right slot from its recorded file or device; ignored while the progress bar
        /// is visible.
        /// </summary>
        private void OnRescanUSBRightAction()
        {
            if (!(ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>().Visibility))
            {
                RescanDevice(GetData(enums.VIEWS.RIGHT).MyUserAuthentication, enums.VIEWS.RIGHT);

                VisibiliySubMenuDataGridRight = Visibility.Collapsed;
            }

        }

        private bool OnRescanUSBRightCanExecute()
        {
            return (IsEnabledButtonImportRight);
        }

        /// <summary>
        /// Flips the right switch editor; the boolean setter marks the input valid.
        /// </summary>
        private void OnSwitchButtonRightAction()
        {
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

        private bool OnSwitchButtonRightCanExecute() { return true; }

        /// <summary>
        /// Sets the right switch on explicitly; the off command below mirrors it.
        /// </summary>
        private void NewOnSwitchButtonRightAction()
        {
            ParameterInputValueBoolean_Right = true;
            RaisePropertyChanged(() => Visibility_ConfirmButtons_Right);
        }

        private bool NewOnSwitchButtonRightCanExecute() { return true; }

        private void NewOffSwitchButtonRightAction()
        {
            ParameterInputValueBoolean_Right = false;
            RaisePropertyChanged(() => Visibility_ConfirmButtons_Right);
        }

        private bool NewOffSwitchButtonRightCanExecute() { return true; }


        private void OnParameterTextInputChangedRightAction_old(System.Windows.Controls.TextChangedEventArgs e)
        {
            if (e != null)
            {
                TextBox input = e.OriginalSource as TextBox;
                if (input != null)
                {
                    if (Visibility_ParameterChangeArea_Right == true)
                        EditorInputValid_Right = CheckTextInput(enums.VIEWS.RIGHT, input.Text);
                    EditorInput_Right = input.Text;
                }
            }
        }
        /// <summary>
        /// Checks the text length against the right max value, then routes the text through
        /// EditorInput_Right by edit type.
        /// </summary>
        private void OnParameterTextInputChangedRightAction(System.Windows.Controls.TextChangedEventArgs e)
        {
            TextBox input = e.OriginalSource as TextBox;
            EditorInputValid_Right= CheckTextInput(enums.VIEWS.RIGHT, input.Text);
            EditorInput_Right = input.Text;
        }

        /// <summary>
        /// Parses and range-checks the number text; an out-of-range value is kept but
        /// EditorInputValid_Right becomes false.
        /// </summary>
        private void OnNumberInput_TextChangedRightAction(System.Windows.Controls.TextChangedEventArgs e)
        {
            TextBox input = e.OriginalSource as TextBox;
            EditorInputValid_Right = CheckNumberInput(enums.VIEWS.RIGHT, Converter.StringToDouble(input.Text));
            EditorInput_Right = input.Text;
        }

        /// <summary>
        /// Restores the value captured at row load or last confirm.
        /// </summary>
        private void OnParameterChangedResetRightAction()
        {
            EditorInput_Right = ResetInputValue_Right;
            RaisePropertyChanged(() => Visibility_ConfirmButtons_Right);
        }

        /// <summary>
        /// Marks the click handled so it stops bubbling.
        /// </summary>
        private void OnClickParameterInputRightAction(MouseButtonEventArgs e)
        {
            if (e != null)
            {
                e.Handled = true;
            }
        }

        private bool OnParameterChangedResetRightCanExecute() { return true; }


        /// <summary>
        /// Commits the edit to ActiveDataGridItem, the row last selected in either panel: the row
        /// shows the input followed by the right slot's unit, while DataGrid2ParameterData stores
        /// the raw input. The committed value becomes the new reset value before the right tree and
        /// grid are rebuilt.
        /// </summary>
        private void OnParameterChangedConfirmRightAction()
        {
            int index = Convert.ToInt32(ActiveDataGridItem.Index);


            Touch_Parameter_DataClass data = GetData(enums.VIEWS.RIGHT);
            if (data != null)
            {
                DataGridItem dgi = ActiveDataGridItem;
                dgi.ParameterValue = EditorInput_Right + " " + data.GetUnit(index);
                dgi.TableValue = GetTableItems(TableInputDataSource_Right);


                DataGrid2ParameterData(enums.VIEWS.RIGHT, Convert.ToInt32(dgi.Index), EditorInput_Right, dgi.TableValue);

                RaisePropertyChanged(() => Visibility_ConfirmButtons_Right);
                ResetInputValue_Right = EditorInput_Right;

                RefreshDataTree(enums.VIEWS.RIGHT);
                RefreshDataGrid(enums.VIEWS.RIGHT);
            }


        }

        private bool OnParameterChangedConfirmRightCanExecute() { return true; }



        /// <summary>
        /// Tracks the active row and loads it into the right edit area only when its UserAccess
        /// text equals WRITE; read-only rows leave the edit area unchanged, and the selection
        /// change always proceeds.
        /// </summary>
        public void OnSelectedItemsChanging_RightAction(Infragistics.Windows.DataPresenter.Events.SelectedItemsChangingEventArgs e)
        {
            XamDataGrid xdg = e.OriginalSource as XamDataGrid;

            if (xdg != null)
            {
                ActiveDataGridItem = xdg.ActiveDataItem as DataGridItem;
                if (ActiveDataGridItem != null && ActiveDataGridItem.UserAccess == UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST.WRITE.ToString())
                    SetParameterInputArea(enums.VIEWS.RIGHT, ActiveDataGridItem);
            }

            e.Cancel = false;
        }



        /// <summary>
        /// Activates the clicked cell during the preview phase, before the grid handles the press;
        /// clicks outside a cell or a XamDataGrid are ignored.
        /// </summary>
        public void OnPreviewMouseLeftButtonDown_RightAction(System.Windows.Input.MouseButtonEventArgs e)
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
        /// Copies the right editor's value and table into the left slot at the right selection's
        /// parameter index; the left parameter's edit type decides the conversion, and the left
        /// grid is re-raised on success.
        /// </summary>
        private void OnParameterChangedCopyRightAction()
        {
            Touch_Parameter_DataClass data = GetData(enums.VIEWS.RIGHT);
            if (data != null)
            {
                if (data.SelectedItem != null)
                {
                    int index = Convert.ToInt32(data.SelectedItem.SelectedDataGridItem.Index);

                    TableItems tab = GetTableItems(TableInputDataSource_Right);

                    DataGrid2ParameterData(enums.VIEWS.LEFT, index, EditorInput_Right, tab);
                }
            }
        }

        /// <summary>
        /// Links the windows to the selected slot, or unlinks them, then refreshes both.
        /// </summary>
        private void OnButtonConnectParameterWindowRightAction()
        {
            if (ConnectedParameterWindow == enums.VIEWS.NONE)
                ConnectedParameterWindow = SelectedParameterWindow;
            else
                ConnectedParameterWindow = enums.VIEWS.NONE;

            RefreshParameterWindow();
        }


        private bool OnButtonConnectParameterWindowRightCanExecute()
        {
            return (DataValidLeft && DataValidRight);
        }

        /// <summary>
        /// Replaces the right table editor's rows with InitTable's result for a copy of them.
        /// </summary>
        private void OnParameterInitRightAction()
        {
            IEnumerable<TableItem> old_table = TableInputDataSource_Right; // unbedingt kopieren, sonst habe ich zwei list, wenn ich nur die eine unten Aktualisiere
            TableItems new_table = new TableItems();

            Touch_Parameter_DataClass data = GetData(enums.VIEWS.RIGHT);


            foreach (var item in old_table)
            {
                new_table.Add(item);
            }

            TableInputDataSource_Right = data.InitTable(new_table);
        }




        /// <summary>
        /// One flag per editor control; EditorType_Right sets all five together.
        /// </summary>
        public bool Visibility_NumberInput_Right
        {
            get { return MyClassData._Visibility_NumberInput_Right; }
            set
            {
                MyClassData._Visibility_NumberInput_Right = value;
                RaisePropertyChanged(() => Visibility_NumberInput_Right);
            }
        }


        public bool Visibility_ListViewInput_Right
        {
            get { return MyClassData._Visibility_ListViewInput_Right; }
            set
            {
                MyClassData._Visibility_ListViewInput_Right = value;
                RaisePropertyChanged(() => Visibility_ListViewInput_Right);
            }
        }


        public bool Visibility_SwitchInput_Right
        {
            get { return MyClassData._Visibility_SwitchInput_Right; }
            set
            {
                MyClassData._Visibility_SwitchInput_Right = value;
                RaisePropertyChanged(() => Visibility_SwitchInput_Right);
            }
        }


        public bool Visibility_TextInput_Right
        {
            get { return MyClassData._Visibility_TextInput_Right; }
            set
            {
                MyClassData._Visibility_TextInput_Right = value;
                RaisePropertyChanged(() => Visibility_TextInput_Right);
            }
        }

        public bool Visibility_TableInput_Right
        {
            get { return MyClassData._Visibility_TableInput_Right; }
            set
            {
                MyClassData._Visibility_TableInput_Right = value;
                RaisePropertyChanged(() => Visibility_TableInput_Right);
            }
        }

        /// <summary>
        /// True while a parameter is loaded into the right edit area.
        /// </summary>
        public bool Visibility_ParameterChangeArea_Right
        {
            get
            {
                return (ParameterInfoText_Right != null && ParameterInfoText_Right.Length > 0);
            }
        }

        public bool Visibility_ConfirmButtons_Right
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// Snapshot used by reset, taken on row load and on confirm.
        /// </summary>
        public string ResetInputValue_Right
        {
            get { return MyClassData._ResetInputvalueString_Right; }
            set
            {
                MyClassData._ResetInputvalueString_Right = value;
                RaisePropertyChanged(() => ResetInputValue_Right);
            }
        }

        /// <summary>
        /// Choices for the right list editor, filled from GetTextList.
        /// </summary>
        public ObservableCollection<string> ParameterValueList_Right
        {
            get { return MyClassData._ParameterValueList_Right; }
            set
            {
                MyClassData._ParameterValueList_Right = value;
                RaisePropertyChanged(() => ParameterValueList_Right);
            }
        }





        /// <summary>
        /// Upper limit as text, 0 while unset. Setting it recomputes the scale step as a quarter of
        /// the range, e.g. max 50 and min 10 give 10; the step is recomputed again when the min
        /// follows.
        /// </summary>
        public string ParameterMaxValue_Right
        {
            get
            {
                if (MyClassData._ParameterMaxValue_Right != null)
                    return MyClassData._ParameterMaxValue_Right;
                return "0";
            }
            set
            {
                MyClassData._ParameterMaxValue_Right = value;
                RaisePropertyChanged(() => ParameterMaxValue_Right);
                RaisePropertyChanged(() => ParameterMaxValue_Right_double);
                RaisePropertyChanged(() => ParameterInputMaxTextLength_Right);
                ParameterLabelIntervall_Right = Math.Abs(ParameterMaxValue_Right_double - ParameterMinValue_Right_double) / 4;
            }
        }

        public double ParameterMaxValue_Right_double
        {
            get { return Converter.StringToDouble(ParameterMaxValue_Right); }
        }

        /// <summary>
        /// Max value minus one, floored at 0 and truncated first: max 10 gives 9, max 0.5 gives 0.
        /// </summary>
        public int ParameterInputMaxTextLength_Right
        {
            get { return Math.Max(0, (int)Converter.StringToDouble(ParameterMaxValue_Right) - 1); }
        }

        /// <summary>
        /// Lower limit as text, 0 while unset; setting it recomputes the scale step with the
        /// current max.
        /// </summary>
        public string ParameterMinValue_Right
        {
            get
            {
                if (MyClassData._ParameterMinValue_Right != null)
                    return MyClassData._ParameterMinValue_Right;
                return "0";
            }
            set
            {
                MyClassData._ParameterMinValue_Right = value;
                RaisePropertyChanged(() => ParameterMinValue_Right);
                RaisePropertyChanged(() => ParameterMinValue_Right_double);
                ParameterLabelIntervall_Right = Math.Abs(ParameterMaxValue_Right_double - ParameterMinValue_Right_double) / 4;
            }
        }

        public double ParameterMinValue_Right_double
        {
            get { return Converter.StringToDouble(ParameterMinValue_Right); }
        }

        public double ParameterLabelIntervall_Right
        {
            get { return MyClassData._ParameterLabelIntervall_Right; }
            set
            {
                MyClassData._ParameterLabelIntervall_Right = value;
                RaisePropertyChanged(() => ParameterLabelIntervall_Right);
            }
        }

        public string ParameterInputUnit_Right
        {
            get { return MyClassData._ParameterInputUnit_Right; }
            set
            {
                MyClassData._ParameterInputUnit_Right = value;
                RaisePropertyChanged(() => ParameterInputUnit_Right);
            }
        }

        /// <summary>
        /// Range-checked only while the edit area is visible; stored in every case.
        /// </summary>
        public string ParameterInputValueNumber_Right
        {
            get { return MyClassData._ParameterInputValueNumber_Right; }
            set
            {
                if (Visibility_ParameterChangeArea_Right == true)
                {
                    EditorInputValid_Right = CheckNumberInput(enums.VIEWS.RIGHT, Converter.StringToDouble(value));
                    MyClassData._ParameterInputValueNumber_Right = value;
                }
                else
                    MyClassData._ParameterInputValueNumber_Right = value;
                RaisePropertyChanged(() => ParameterInputValueNumber_Right);
            }
        }


        /// <summary>
        /// While the edit area is visible, too-long text is rejected and the old text is kept; the
        /// notification lets the binding re-read it.
        /// </summary>
        public string ParameterInputValueString_Right
        {
            get { return MyClassData._ParameterInputValueString_Right; }
            set
            {
                int length = value.Length;
                if (Visibility_ParameterChangeArea_Right == true)
                {
                    EditorInputValid_Right = CheckTextInput(enums.VIEWS.RIGHT, value);
                    if (EditorInputValid_Right == true)
                        MyClassData._ParameterInputValueString_Right = value;
                }
                else
                    MyClassData._ParameterInputValueString_Right = value;

                RaisePropertyChanged(() => ParameterInputValueString_Right);
            }
        }


        /// <summary>
        /// Any list choice counts as valid input.
        /// </summary>
        public string ParameterInputValueComboBox_Right
        {
            get { return MyClassData._ParameterInputValueComboBox_Right; }
            set
            {
                MyClassData._ParameterInputValueComboBox_Right = value;
                RaisePropertyChanged(() => ParameterInputValueComboBox_Right);
                EditorInputValid_Right = true;
            }
        }

        public bool ParameterInputValueBoolean_Right
        {
            get { return MyClassData._ParameterInputValueBoolean_Right; }
            set
            {
                MyClassData._ParameterInputValueBoolean_Right = value;
                RaisePropertyChanged(() => ParameterInputValueBoolean_Right);
                EditorInputValid_Right = true;
            }
        }

        /// <summary>
        /// Each enumeration reads the currently stored collection, yielding nothing while it is
        /// null.
        /// </summary>
        public IEnumerable<TableItem> TableInputDataSource_Right
        {
            get
            {
                if (MyClassData._TableInputDataSource_Right != null)
                {
                    foreach (TableItem item in MyClassData._TableInputDataSource_Right)
                    {
                        yield return item;
                    }
                }
            }
            set
            {
                MyClassData._TableInputDataSource_Right = value;
                RaisePropertyChanged(() => TableInputDataSource_Right);
            }
        }



        /// <summary>
        /// Selects the visible editor; CURRENCY, DATA_TIME and MASKED types hide all five.
        /// </summary>
        public TouchDefinesClass.EDIT_TYPE_LIST EditorType_Right
        {
            get { return MyClassData._EditType_Right; }
            set
            {
                MyClassData._EditType_Right = value;
                Visibility_SwitchInput_Right = value == TouchDefinesClass.EDIT_TYPE_LIST.CHECK_EDITOR;
                Visibility_NumberInput_Right = value == TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR;
                Visibility_ListViewInput_Right = value == TouchDefinesClass.EDIT_TYPE_LIST.COMBO_EDITOR;
                Visibility_TextInput_Right = value == TouchDefinesClass.EDIT_TYPE_LIST.TEXT_EDITOR;
                Visibility_TableInput_Right = value == TouchDefinesClass.EDIT_TYPE_LIST.TABLE_EDITOR;
            }
        }

        public bool EditorInputValid_Right
        {
            get { return MyClassData._EditorInputValid_Right; }
            set
            {
                MyClassData._EditorInputValid_Right = value;
                RaisePropertyChanged(() => EditorInputValid_Right);
            }
        }








        /// <summary>
        /// One-string form of the active right editor, rebuilt on every read; unlisted types read
        /// as empty.
        /// </summary>
        public string EditorInput_Right
        {
            get
            {
                string str;
                switch (EditorType_Right)
                {
                    // The switch reads as the localized TEXT_EIN or TEXT_AUS.
                    case TouchDefinesClass.EDIT_TYPE_LIST.CHECK_EDITOR:
                        str = ParameterInputValueBoolean_Right.ToString();
                        if (str.ToLower().Contains("true"))
                            str = ResStrings.TEXT_EIN;
                        else
                            str = ResStrings.TEXT_AUS;
                        MyClassData._EditorInput_Right = str.ToString();
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.COMBO_EDITOR:
                        MyClassData._EditorInput_Right = ParameterInputValueComboBox_Right;
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR:
                        MyClassData._EditorInput_Right = ParameterInputValueNumber_Right;
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.TEXT_EDITOR:
                        MyClassData._EditorInput_Right = ParameterInputValueString_Right;
                        break;
                    default:
                        MyClassData._EditorInput_Right = "";
                        break;
                }
                return MyClassData._EditorInput_Right;
            }
            // Routes a string into the editor for the current type, so EditorType_Right must
            // already be set.
            set
            {
                string str;
                MyClassData._EditorInput_Right = value;
                switch (EditorType_Right)
                {
                    case TouchDefinesClass.EDIT_TYPE_LIST.CHECK_EDITOR:
                        str = MyClassData._EditorInput_Right;
                        // Contains TEXT_EIN, ignoring case, means on; anything else means off.
                        if (str.ToLower().Contains(ResStrings.TEXT_EIN.ToLower()))
                            str = "true";
                        else
                            str = "false";
                        ParameterInputValueBoolean_Right = Convert.ToBoolean(str);
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.COMBO_EDITOR:
                        ParameterInputValueComboBox_Right = MyClassData._EditorInput_Right;
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR:
                        // The number field receives only Converter.FirstWordOfString of the text.
                        ParameterInputValueNumber_Right = Converter.FirstWordOfString(MyClassData._EditorInput_Right);
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.TEXT_EDITOR:
                        ParameterInputValueString_Right = MyClassData._EditorInput_Right;
                        break;
                    default:
                        ParameterInputValueString_Right = "";
                        break;
                }
            }
        }



        /// <summary>
        /// Search text of the right panel, kept in MyClassData.
        /// </summary>
        public string SearchTextRight
        {
            get { return MyClassData._SearchTextRight; }
            set
            {
                MyClassData._SearchTextRight = value;
                RaisePropertyChanged(() => SearchTextRight);
            }
        }




    }
}
