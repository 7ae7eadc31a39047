/*
 * Handles the view model's side of two parameter windows, the left and the right one: which of
 * them is selected, each window's view mode, the visibility of the data grid columns for the
 * current user group, and writing edited grid cells back into the parameter data. Window selection
 * and parameter data are kept in MyModel, while column visibility, the active item, the user group
 * and the connected window are kept in MyClassData. An edited cell goes through
 * DataGrid2ParameterData, which turns the display text into a stored value according to the
 * parameter's display type, sets it, and then notifies the matching grid. A change to a table
 * length can also open a dialog that re-initialises that channel's table. Setting UserGroupIndex
 * does not change the columns by itself, so UpdateVisibility has to be called afterwards.
 */
using GalaSoft.MvvmLight;
using valviRel.de90_support_lib.Model;
using valviRel.common_lib.Model;
using static valviRel.common_lib.Model.enums;
using MvvmDialogs;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Runtime.Serialization;
using System;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    /// <summary>
    /// Klasse für Parameterfenster
    /// Variablen, Funktionen und Events
    /// </summary>
    public partial class DE90_ParameteringUserControlViewModel : ViewModelBase, ISerializable
    {

        /// <summary>
        /// The selected window is stored in MyModel. Many panel, overlay, enable and validity
        /// properties are derived from it or shown next to it, so the setter raises a change
        /// notification for each of them. Without these, bindings would keep showing the old window
        /// state. After that it refreshes the grid: both windows when ConnectedParameterWindow is
        /// NoView, otherwise only the newly selected view.
        /// </summary>
        public VIEWS SelectedParameterWindow
        {
            get { return MyModel._SelectedParameterWindow; }
            set
            {
                MyModel._SelectedParameterWindow = value;
                RaisePropertyChanged(() => SelectedParameterWindow);
                RaisePropertyChanged(() => VisibilitySideMenu_Left);
                RaisePropertyChanged(() => VisibilitySideMenu_Right);
                RaisePropertyChanged(() => VisibilityDataGrid_Left);
                RaisePropertyChanged(() => VisibilityDataGrid_Right);
                RaisePropertyChanged(() => VisibilityOverlayLeft);
                RaisePropertyChanged(() => VisibilityOverlayRight);
                RaisePropertyChanged(() => IsEnabledParameterWindowLeft);
                RaisePropertyChanged(() => IsEnabledParameterWindowRight);
                RaisePropertyChanged(() => SelectedParameterWindowLeft);
                RaisePropertyChanged(() => SelectedParameterWindowRight);
                RaisePropertyChanged(() => DataValidLeft);
                RaisePropertyChanged(() => DataValidRight);
                RaisePropertyChanged(() => VisibilityConnectParameterWindow);
                RaisePropertyChanged(() => EnabledDataGridLeft);
                RaisePropertyChanged(() => EnabledDataGridRight);
                RaisePropertyChanged(() => IsRightWindowVisible);
                RaisePropertyChanged(() => VisibilityDynFilterUserControl);
                RaisePropertyChanged(() => VisibilityInstallationmenu);
                RaisePropertyChanged(() => IsRightWindowVisible);
                if (ConnectedParameterWindow == VIEWS.NoView)
                {
                    RefreshDataGrid(VIEWS.ConntectedWindows);
                }
                else
                {
                    RefreshDataGrid(SelectedParameterWindow);
                }
            }
        }
        
        /// <summary>
        /// This is a computed flag with no notification of its own. It updates in the UI only
        /// because the SelectedParameterWindow setter raises it.
        /// </summary>
        public bool SelectedParameterWindowLeft =>  
            SelectedParameterWindow == VIEWS.LeftWindow;

        public bool SelectedParameterWindowRight =>
            SelectedParameterWindow == VIEWS.RightWindow;

        /// <summary>
        /// Asks the model whether the left window currently holds valid data. The right-window
        /// variant below does the same for the right window.
        /// </summary>
        public bool DataValidLeft =>
           MyModel.DataValid(VIEWS.LeftWindow);

        public bool DataValidRight =>
            MyModel.DataValid(VIEWS.RightWindow);

        /// <summary>
        /// The right window is treated as visible when it holds valid data, or when either the
        /// dynamic filter control or the installation menu is shown. Any one of the three is
        /// enough.
        /// </summary>
        public bool IsRightWindowVisible => DataValidRight || VisibilityDynFilterUserControl || VisibilityInstallationmenu;

        /// <summary>
        /// Only LeftWindow and RightWindow keep a mode. Any other view, for example NoView or
        /// ConntectedWindows, is silently ignored.
        /// </summary>
        public void SetparameterViewMode(VIEWS view, VIEW_MODES mode)
        {
            switch (view)
            {
                case VIEWS.LeftWindow: ParameterViewMode_Left = mode; break;
                case VIEWS.RightWindow: ParameterViewMode_Right = mode; break;
            }
        }

        /// <summary>
        /// For any view other than left or right the default MODE_COLLAPSED is returned. So a
        /// caller passing ConntectedWindows gets Collapsed and not the mode of either window.
        /// </summary>
        public VIEW_MODES GetparameterViewMode(VIEWS view)
        {
            VIEW_MODES mode = VIEW_MODES.MODE_COLLAPSED;
            switch (view)
            {
                case VIEWS.LeftWindow: mode = ParameterViewMode_Left; break;
                case VIEWS.RightWindow: mode = ParameterViewMode_Right; break;
            }
            return mode;
        }

        public BreadCrumb BreadCrumb => MyBreadCrumb;

        /// <summary>
        /// NoView is rejected here, so neither the model nor the grid is touched for it. For any
        /// other view the data is stored first and the grid is refreshed afterwards, so the refresh
        /// reads the new data.
        /// </summary>
        public void SetData(VIEWS view, DE90_Parameter_DataClass data)
        {
            if (view != VIEWS.NoView)
            {
                MyModel.SetParameterData(view, data);
                RefreshDataGrid(view);
            }
        }

        #region DataGridColumnVisibilty

        /// <summary>
        /// Each column visibility below is backed by MyClassData. Unlike UserGroupIndex, these
        /// setters raise a notification on every assignment, even when the value is unchanged.
        /// UpdateVisibility is the place that sets them in bulk.
        /// </summary>
        public System.Windows.Visibility VisibilityDataGridChannel
        {
            get { return MyClassData._VisibilityDataGridChannel; }
            set
            {
                MyClassData._VisibilityDataGridChannel = value;
                RaisePropertyChanged(() => VisibilityDataGridChannel);
            }
        }

        public System.Windows.Visibility VisibilityDataGridParameterName
        {
            get { return MyClassData._VisibilityDataGridParameterName; }
            set
            {
                MyClassData._VisibilityDataGridParameterName = value;
                RaisePropertyChanged(() => VisibilityDataGridParameterName);
            }
        }

        public System.Windows.Visibility VisibilityDataGridWriteEnable
        {
            get { return MyClassData._VisibilityDataGridWriteEnable; }
            set
            {
                MyClassData._VisibilityDataGridWriteEnable = value;
                RaisePropertyChanged(() => VisibilityDataGridWriteEnable);
            }
        }
        public System.Windows.Visibility VisibilityDataGridParameterType
        {
            get { return MyClassData._VisibilityDataGridParameterType; }
            set
            {
                MyClassData._VisibilityDataGridParameterType = value;
                RaisePropertyChanged(() => VisibilityDataGridParameterType);
            }
        }

        public System.Windows.Visibility VisibilityDataGridUserAccess
        {
            get { return MyClassData._VisibilityDataGridUserAccess; }
            set
            {
                MyClassData._VisibilityDataGridUserAccess = value;
                RaisePropertyChanged(() => VisibilityDataGridUserAccess);
            }
        }

        public System.Windows.Visibility VisibilityDataGridUserAccessIcon
        {
            get { return MyClassData._VisibilityDataGridUserAccessIcon; }
            set
            {
                MyClassData._VisibilityDataGridUserAccessIcon = value;
                RaisePropertyChanged(() => VisibilityDataGridUserAccessIcon);
            }
        }

        public System.Windows.Visibility VisibilityDataGridParameterValue
        {
            get { return MyClassData._VisibilityDataGridParameterValue; }
            set
            {
                MyClassData._VisibilityDataGridParameterValue = value;
                RaisePropertyChanged(() => VisibilityDataGridParameterValue);
            }
        }

        public System.Windows.Visibility VisibilityDataGridUnit
        {
            get { return MyClassData._VisibilityDataGridUnit; }
            set
            {
                MyClassData._VisibilityDataGridUnit = value;
                RaisePropertyChanged(() => VisibilityDataGridUnit);
            }
        }
        public System.Windows.Visibility VisibilityDataGridOrderIndex
        {
            get { return MyClassData._VisibilityDataGridOrderIndex; }
            set
            {
                MyClassData._VisibilityDataGridOrderIndex = value;
                RaisePropertyChanged(() => VisibilityDataGridOrderIndex);
            }
        }
        public System.Windows.Visibility VisibilityDataGridIndex
        {
            get { return MyClassData._VisibilityDataGridIndex; }
            set
            {
                MyClassData._VisibilityDataGridIndex = value;
                RaisePropertyChanged(() => VisibilityDataGridIndex);
            }
        }

        public System.Windows.Visibility VisibilityDataGridLowerLimit
        {
            get { return MyClassData._VisibilityDataGridLowerLimit; }
            set
            {
                MyClassData._VisibilityDataGridLowerLimit = value;
                RaisePropertyChanged(() => VisibilityDataGridLowerLimit);
            }
        }
        public System.Windows.Visibility VisibilityDataGridUpperLimit
        {
            get { return MyClassData._VisibilityDataGridUpperLimit; }
            set
            {
                MyClassData._VisibilityDataGridUpperLimit = value;
                RaisePropertyChanged(() => VisibilityDataGridUpperLimit);
            }
        }
        /// <summary>
        /// This is not a grid column. It is the filter text box, and it is switched on and off
        /// together with the columns by user group.
        /// </summary>
        public System.Windows.Visibility VisibilityTextBoxFilterString
        {
            get { return MyClassData._VisibilityTextBoxFilterString; }
            set
            {
                MyClassData._VisibilityTextBoxFilterString = value;
                RaisePropertyChanged(() => VisibilityTextBoxFilterString);
            }
        }

        public System.Windows.Visibility VisibilityDataGridAccessLevel
        {
            get { return MyClassData._VisibilityDataGridAccessLevel; }
            set
            {
                MyClassData._VisibilityDataGridAccessLevel = value;
                RaisePropertyChanged(() => VisibilityDataGridAccessLevel);
            }
        }
        public System.Windows.Visibility VisibilityDataGridAccess
        {
            get { return MyClassData._VisibilityDataGridAccess; }
            set
            {
                MyClassData._VisibilityDataGridAccess = value;
                RaisePropertyChanged(() => VisibilityDataGridAccess);
            }
        }
        public System.Windows.Visibility VisibilityDataGridLimitOK
        {
            get { return MyClassData._VisibilityDataGridLimitOK; }
            set
            {
                MyClassData._VisibilityDataGridLimitOK = value;
                RaisePropertyChanged(() => VisibilityDataGridLimitOK);
            }
        }

        public System.Windows.Visibility VisibilityDataGridMarkItem
        {
            get { return MyClassData._VisibilityDataGridMarkItem; }
            set
            {
                MyClassData._VisibilityDataGridMarkItem = value;
                RaisePropertyChanged(() => VisibilityDataGridMarkItem);
            }
        }
        public System.Windows.Visibility VisibilityDataGridPath
        {
            get { return MyClassData._VisibilityDataGridPath; }
            set
            {
                MyClassData._VisibilityDataGridPath = value;
                RaisePropertyChanged(() => VisibilityDataGridPath);
            }
        }
        #endregion DataGridColumnVisibilty

        /// <summary>
        /// Holds the grid item that is currently active. It is stored in MyClassData and bound
        /// two-way through the change notification.
        /// </summary>
        public DataGridItem ActivDataItem
        {
            get { return MyClassData._ActivDataItem; }
            set
            {
                MyClassData._ActivDataItem = value;
                RaisePropertyChanged(() => ActivDataItem);
            }
        }

        /// <summary>
        /// This setter writes and notifies only when the value really changes. The new index is
        /// also copied into Application_Settings.Settings.UserGroupIndex. It does not update the
        /// column visibility, so callers must call UpdateVisibility afterwards.
        /// </summary>
        public int UserGroupIndex
        {
            get { return MyClassData._UserGroupIndex; }
            set
            {
                if(MyClassData._UserGroupIndex != value)
                {
                    MyClassData._UserGroupIndex = value;
                    Application_Settings.Settings.UserGroupIndex = UserGroupIndex;
                    RaisePropertyChanged(() => UserGroupIndex);
                }
            }
        }

        /// <summary>
        /// Setting the connected window only stores it and notifies. It is read later by the
        /// SelectedParameterWindow setter to decide which grids to refresh.
        /// </summary>
        public VIEWS ConnectedParameterWindow
        {
            get { return MyClassData._ConnectedParameterWindow; }
            set
            {
                MyClassData._ConnectedParameterWindow = value;
                RaisePropertyChanged(() => ConnectedParameterWindow);
            }

        }
        #region -----------------------------------UpdateVisibility---------------------------------------
        /// <summary>
        /// Updates all datagrid column visibility with selected index
        /// </summary>
        public void UpdateVisibility()
        {
            // UserGroupIndex is used directly as an index into DataItemsDefines, with no range
            // check, and the entry's Value is cast to the access group enum.
            int actIndex = UserGroupIndex;
            Touch_UserGroups_DataClass.ACCESS_GROUP_LIST actAccess = (Touch_UserGroups_DataClass.ACCESS_GROUP_LIST)Touch_UserGroups_DataClass.DataItemsDefines[actIndex].Value;

            // The admin, complete and Authorised_Personall groups get the full editing view. Every
            // other group falls to the default and sees only the parameter name, type and value
            // columns.
            switch (actAccess) 
            {
                case Touch_UserGroups_DataClass.ACCESS_GROUP_LIST.admin:
                case Touch_UserGroups_DataClass.ACCESS_GROUP_LIST.complete:
                case Touch_UserGroups_DataClass.ACCESS_GROUP_LIST.Authorised_Personall:
                    // In the full view, the channel, order index, index and unit columns stay
                    // collapsed. All the other columns, and the filter box, are shown.
                    VisibilityDataGridChannel = Visibility.Collapsed;

                    VisibilityDataGridOrderIndex = Visibility.Collapsed;
                    VisibilityDataGridIndex = Visibility.Collapsed;
                    VisibilityDataGridLowerLimit = Visibility.Visible;
                    VisibilityDataGridParameterName = Visibility.Visible;

                    VisibilityDataGridParameterType = Visibility.Visible;
                    VisibilityDataGridUserAccess = Visibility.Visible;
                    VisibilityDataGridUserAccessIcon = Visibility.Visible;
                    VisibilityDataGridParameterValue = Visibility.Visible;
                    VisibilityDataGridUnit = Visibility.Collapsed;
                    VisibilityDataGridUpperLimit = Visibility.Visible;
                    VisibilityDataGridWriteEnable = Visibility.Visible;
                    VisibilityTextBoxFilterString = Visibility.Visible;
                    VisibilityDataGridAccessLevel = Visibility.Visible;
                    VisibilityDataGridAccess = Visibility.Visible;
                    VisibilityDataGridLimitOK = Visibility.Visible;
                    VisibilityDataGridMarkItem = Visibility.Visible;
                    VisibilityDataGridPath = Visibility.Visible;
                    break;
                default:
                    // This is a chained assignment. Every property in the chain receives
                    // Visibility.Collapsed, and each of them still raises its own change
                    // notification.
                    VisibilityDataGridChannel = 
                    VisibilityDataGridOrderIndex = 
                    VisibilityDataGridIndex = 
                    VisibilityDataGridLowerLimit = 
                    VisibilityDataGridUserAccess =
                    VisibilityDataGridUserAccessIcon =
                    VisibilityDataGridUnit = 
                    VisibilityDataGridUpperLimit = 
                    VisibilityDataGridWriteEnable = 
                    VisibilityTextBoxFilterString =
                    VisibilityDataGridAccessLevel = 
                    VisibilityDataGridAccess = 
                    VisibilityDataGridLimitOK = 
                    VisibilityDataGridMarkItem = 
                    VisibilityDataGridPath = Visibility.Collapsed;
                    // The name, type and value columns are the only ones left visible for
                    // restricted groups.
                    VisibilityDataGridParameterName = 
                    VisibilityDataGridParameterType = 
                    VisibilityDataGridParameterValue = Visibility.Visible;
                    break;
            }
            

            // These panel-level visibility properties are computed elsewhere. They are raised
            // again here so that bindings re-read them after the columns have been switched.
            RaisePropertyChanged(() => VisibilitySideMenu_Left);
            RaisePropertyChanged(() => VisibilitySideMenu_Right);
            RaisePropertyChanged(() => VisibilityDataGrid_Left);
            RaisePropertyChanged(() => VisibilityDataGrid_Right);
            RaisePropertyChanged(() => VisibilityOverlayLeft);
            RaisePropertyChanged(() => VisibilityOverlayRight);
            RaisePropertyChanged(() => VisibilityConnectParameterWindow);
            RaisePropertyChanged(() => VisibilityDynFilterUserControl);
            RaisePropertyChanged(() => VisibilityInstallationmenu);
            RaisePropertyChanged(() => VisibilityDynFilterUserControl);
        }

        #endregion UpdateVisibility

        #region --------------------------------DataGridFiltering-------------------------------------


        /// <summary>
        /// Exposes the edit icon drawing so the grid can bind to it.
        /// </summary>
        public DrawingImage DrawingImage_Edit_Icon => DrawingImage_Edit;

        #endregion DataGridFiltering

        /// <summary>
        /// Packs up to 16 characters into a 16-bit number, with the first character as the most
        /// significant bit. Only '1' counts as set. Positions beyond the string's end count as 0,
        /// and characters past the sixteenth are ignored. For example, "101" gives 1, then 2, then
        /// 5, and the remaining 13 doublings give 5·2^13 = 40960, so the method returns "40960".
        /// </summary>
        string Display2ParameterFlags(string value)
        {
            uint bitvalue = 0;
            for (int i = 0; i < 16; i++)
            {
                uint bit = 0;
                bitvalue *= 2;
                if (i < value.Length)
                {
                    bit = (value[i] == '1') ? (uint)1 : 0;
                }
                bitvalue += bit;
            }
            return bitvalue.ToString();
        }

        /// <summary>
        /// This is the public entry point for a cell edit. It writes the value first, and only then
        /// synchronises the alarm and alert limits, so that the limits are computed from the value
        /// that was just stored.
        /// </summary>
        public void DataGrid2ParameterData(VIEWS view, DE90_ParameterListe.DE90_PARAMETER_LISTE index, string value)
        {
            DataGrid2ParameterData_Private(view, index, value);
            DE90_Parameter_DataClass data = GetData(view);  // For safety to kill another nullpointer
            data?.Sync_AA_Limits();  // Synchronise Alarm / Alert Limits on Enter
        }
        /// <summary>
        /// Converts the text typed into a grid cell into a stored parameter value, according to the
        /// display type of the parameter's definition. When the parameter has no definition,
        /// nothing is written and no notification is sent.
        /// </summary>
        void DataGrid2ParameterData_Private(VIEWS view, DE90_ParameterListe.DE90_PARAMETER_LISTE index, string value)
        {

            bool result = false;
            bool tablerefresh = false;
            KanalListeClass.KANAL_LISTE kanal = KanalListeClass.KANAL_LISTE.K_1;
            int tabanzahl = 0;
            // The data and the item are taken from the model for the given view. Both are used
            // without a null check.
            DE90_Parameter_DataClass data = MyModel.GetParameterData(view);
            DE90_ParameterItem item = data.GetParameter(index);
            DE90_ParameterDefineItem def = item.ParamDefine;
            ErrorStatus status = ErrorStatus.OK;
            if (def != null)
            {
                switch (def.DisplayType)
                {
                    // The typed text is compared, trimmed and upper-cased, with the upper-cased
                    // localisation of StringList[1]. A match stores MaxValue and anything else
                    // stores MinValue. For example, with min 0 and max 1, text that equals the
                    // localised StringList[1] entry is stored as "1".
                    case DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.CheckBox:
                        {
                            string checkedText = value.Trim().ToUpper();
                            string UncheckString = Localisation.Localisation.LocalisationParameterValue(def.StringList[1], Localisation.Localisation.RESOURCES.SUPPORT).ToUpper();
                            int indexValue = Convert.ToInt32((checkedText == UncheckString) ? def.MaxValue : def.MinValue);

                            result = data.SetParameterValue(index, indexValue.ToString());
                        }
                        break;
                    case DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.ComboBox:
                        tablerefresh = false;
                        // Only the three table-length parameters, and only when the new text
                        // differs from the current value, mark the table for re-initialisation.
                        // The channel to re-initialise is remembered at the same time. Selecting
                        // the same value again leaves tablerefresh false.
                        if ((index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_COUNT) && (item.ParameterValue != value))
                        {
                            tablerefresh = true;
                            kanal = KanalListeClass.KANAL_LISTE.K_1;
                        }
                        else if ((index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_COUNT) && (item.ParameterValue != value))
                        {
                            tablerefresh = true;
                            kanal = KanalListeClass.KANAL_LISTE.K_2;
                        }
                        else if ((index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_LEN) && (item.ParameterValue != value))
                        {
                            tablerefresh = true;
                            kanal = KanalListeClass.KANAL_LISTE.K_3;
                        }

                        // The old table count is read before SetParameterValue overwrites it.
                        // GetTableRange below needs this old count to propose the current range.
                        tabanzahl = Utilities.Converter.StringToInt32(item.ParameterValue); // OldValue Stored


                        // Find Index from ID in List
                        int newindex = GetComboBoxIndexFromString(item, value.ToString());   // indexed Value Index
                        
                        // A combo box parameter is stored as the index of the chosen entry, found
                        // from its display text, and not as the text itself.
                        result = data.SetParameterValue(index, newindex.ToString());
                        break;
                    case DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.FLAGS:
                        // Flag parameters arrive as a string of bits and are stored as the decimal
                        // value produced by Display2ParameterFlags.
                        result = data.SetParameterValue(index, Display2ParameterFlags(value));
                        break;
                    case DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.Value:  // Value
                        // String parameters are stored as typed. Every other type goes through
                        // SetParameterFromDisplayValue to be converted from its display form
                        // before it is stored.
                        if (def.Type == DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.STRING)
                            result = data.SetParameterValue(index, value);
                        else
                        {
                            string strValue = data.SetParameterFromDisplayValue(index, value, out status);
                            result = data.SetParameterValue(index, strValue);    // Direction
                        }
                        break;
                    default:
                        break;
                }
                // The table dialog opens whenever a table length changed, whatever result the
                // write returned.
                if (tablerefresh)
                {
                    // Fenster zeigen und f---s Dialog init frage 
                    Dialogs.TabInitDialog.TabInitDialogViewModel tabinit = new Dialogs.TabInitDialog.TabInitDialogViewModel();
                    DE90_ParameterListe.DE90_PARAMETER_LISTE einheitindex = DE90_ParameterListe.DE90_PARAMETER_LISTE.LABEL;
                    DE90_ParameterListe.DE90_PARAMETER_LISTE anzindex = DE90_ParameterListe.DE90_PARAMETER_LISTE.LABEL;

                    // The channel picks the pair of parameters to use: the unit parameter, which
                    // fills and receives the unit text, and the count parameter, which gives the
                    // new table count.
                    switch (kanal)
                    {
                        case KanalListeClass.KANAL_LISTE.K_1:
                            einheitindex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_EINHEIT;
                            anzindex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_COUNT;
                            break;
                        case KanalListeClass.KANAL_LISTE.K_2:
                            einheitindex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_EINHEIT;
                            anzindex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_COUNT;
                            break;
                        case KanalListeClass.KANAL_LISTE.K_3:
                            einheitindex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_UNIT;
                            anzindex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_LEN;
                            break;
                        default:
                            throw new Exception("Kanal invalid!");
                    }

                    DE90_ParameterItem einheitItem = data.GetParameter(einheitindex);

                    string start, end, step;
                    // The proposed start and end come from the old count in tabanzahl. TabCount,
                    // on the other hand, is read after the write, so the dialog shows the new
                    // count next to the old range.
                    data.GetTableRange(kanal, tabanzahl, out start, out end, out step);
                    tabinit.TextBoxAnzBereichAnfang = start;
                    tabinit.TextBoxAnzBereichEnde = end;
                    tabinit.TextBoxAnzBereichEinheit = einheitItem.ParameterValue;
                    tabinit.TabCount = data.GetParameterValue(anzindex);
                    tabinit.Message = Localisation.Localisation.GetString("TEXT_TABLE_INIT", Localisation.Localisation.RESOURCES.COMMON);

                    // A cancelled or closed dialog returns false or null. The null-coalescing
                    // check treats both as "do nothing", so the table is left unchanged.
                    bool? dialogresult = dialogService.ShowDialog(this, tabinit);      // Testdialog, no error window
                    if (dialogresult ?? false)
                    {
                        // Start and end text that cannot be parsed becomes -1 before being passed
                        // to the table init.
                        double start_result = Utilities.Converter.StringToDouble(tabinit.TextBoxAnzBereichAnfang, -1);
                        double end_result = Utilities.Converter.StringToDouble(tabinit.TextBoxAnzBereichEnde, -1);
                        string unit_result = tabinit.TextBoxAnzBereichEinheit;
                        // The unit is written whenever the dialog is confirmed. The table itself
                        // is rebuilt only for the Linear or Quadratisch choice, using InitLinTable
                        // or InitRadTable respectively.
                        data.SetParameterValue(einheitindex, unit_result);
                        if (tabinit.ResultFunction == Dialogs.TabInitDialog.TabInitDialogViewModel.RESULT_FUNKTION_LIST.Linear)
                             data.InitLinTable(kanal, start_result, end_result);
                        if (tabinit.ResultFunction == Dialogs.TabInitDialog.TabInitDialogViewModel.RESULT_FUNKTION_LIST.Quadratisch)
                            data.InitRadTable(kanal, start_result, end_result);  // DE90 Feature Request
                    }
                }
                // After a successful write, ParameterChangedSpecial handles the side effects of
                // the change. Then only the grid of the edited window is notified. For a
                // ConntectedWindows or NoView value neither grid is raised.
                if (result)
                {
                    // write PLC necessary values
                    data.ParameterChangedSpecial(item);
                    if (view == VIEWS.LeftWindow)
                        RaisePropertyChanged(() => Data2DataGrid_Left); 
                    if (view == VIEWS.RightWindow)
                        RaisePropertyChanged(() => Data2DataGrid_Right);
                }
                ;
            }
        }

        #region Datagrid2Parameters
        /// <summary>
        /// With the default value ConntectedWindows, both windows are refreshed. For each window
        /// the data tree is refreshed before the grid.
        /// </summary>
        public void RefreshParameterWindow(VIEWS view = VIEWS.ConntectedWindows)
        {
            if ((view == VIEWS.LeftWindow) || (view == VIEWS.ConntectedWindows))
            {
                RefreshDataTree(VIEWS.LeftWindow);
                RefreshDataGrid(VIEWS.LeftWindow);
            }
            if ((view == VIEWS.RightWindow) || (view == VIEWS.ConntectedWindows))
            {
                RefreshDataTree(VIEWS.RightWindow);
                RefreshDataGrid(VIEWS.RightWindow);  // View right aktualisieren
            }
        }
        #endregion Datagrid2Parameters
    }
}
