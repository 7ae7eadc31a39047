/*
 * Drives the right-hand parameter editor and defines the WPF value converters used by the
 * parameter views. EditorType_Right picks one editor kind and sets the six Visibility_*_Right
 * flags from it. EditorInput_Right is the single string gateway: its getter builds a value from
 * the active editor's own property, and its setter routes a string into that property.
 * EditorType_Right must therefore be set before EditorInput_Right is written or read. All editor
 * state is kept in MyClassData, and each setter raises its own change notification. The same part
 * also handles the grid's mouse activation, the connect, copy and init commands, the dynamic
 * filter gate, and the range values that feed the numeric scale.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using static valviRel.common_lib.Model.enums;
using valviRel.de90_support_lib.Content.DynFilter.ViewModel;
using valviRel.de90_support_lib.Model;
using valviRel.Dialogs.MessageBoxDialog;
using static valviRel.DeviceInfo.SupportedDevices;
using valviRel.Localisation;
using valviRel.Utilities;
using MvvmDialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    public partial class DE90_ParameteringUserControlViewModel : ViewModelBase, ISerializable
    {
        /// <summary>
        /// Parametermenu selection to visualize data. Left or Right Parameter
        /// </summary>
        public enum PARAMETER_WINDOW : int
        {
            LEFT = 0,
            RIGHT = 1
        }

        #region Dataview
        /// <summary>
        /// The values are set explicitly so the mode can be cast to and from int. MODE_COLLAPSED is
        /// 0, so a default-initialised field of this type reads as collapsed.
        /// </summary>
        public enum VIEW_MODES : int
        {
            MODE_COLLAPSED = 0,
            MODE_ONLINE = 1,
            MODE_OFFLINE = 2,
            MODE_CFG_FILE = 3,
        }
        #endregion

        #region Mouse Actions
        /// <summary>
        /// Walks up the visual tree from the clicked element to the enclosing Infragistics cell
        /// presenter and its XamDataGrid. The cell is made the active cell only when both are
        /// found, so clicks outside a grid cell leave activation unchanged.
        /// </summary>
        public void OnPreviewMouseLeftButtonDown_RightAction(MouseButtonEventArgs e)
        {
            // find the cell from the mouse click event
            DependencyObject originalSource = e.OriginalSource as DependencyObject;

            // The as-cast gives null when the source is not a DependencyObject, and then there is
            // no tree to search.
            if (originalSource == null)
                return;

            // A click that is not inside a cell presenter, for example on a header or an empty
            // area, ends the handler here.
            Infragistics.Windows.DataPresenter.CellValuePresenter cvp = Infragistics.Windows.Utilities.GetAncestorFromType(originalSource, typeof(Infragistics.Windows.DataPresenter.CellValuePresenter), true) as
                                     Infragistics.Windows.DataPresenter.CellValuePresenter;

            if (cvp == null)
                return;

            // The grid is only used as a guard. The method never reads it beyond the null check.
            Infragistics.Windows.DataPresenter.XamDataGrid grid = Infragistics.Windows.Utilities.GetAncestorFromType(originalSource, typeof(Infragistics.Windows.DataPresenter.XamDataGrid), true) as Infragistics.Windows.DataPresenter.XamDataGrid;

            if (grid == null)
                return;

            cvp.IsActive = true;
        }

        /// <summary>
        /// Copies the right editor's current value into the left parameter view. The list type
        /// comes from the Index string of the right view's selected grid item, so an Index of "3"
        /// selects the list type whose value is 3.
        /// </summary>
        private void OnParameterChangedCopyRightAction()
        {
            //View
            VIEWS viewIndex = VIEWS.RIGHT_PARAMETER;

            DE90_Parameter_DataClass curPar = GetData(viewIndex);
            // Nothing is copied when the right view has no data or no selected item.
            if (curPar != null && curPar.SelectedItem != null)
            {
                //Type
                DE90_ParameterListe.DE90_PARAMETER_LISTE curListType = (DE90_ParameterListe.DE90_PARAMETER_LISTE)Converter.StringToInt32(curPar.SelectedItem.SelectedDataGridItem.Index);
                // Reading EditorInput_Right here rebuilds the value from the active right editor.
                // A checkbox editor therefore sends the localized on or off text, not a bool.
                DataGrid2ParameterData(VIEWS.LEFT_PARAMETER, curListType, EditorInput_Right);
            }
        }

        //#################################################################
        // Button Action Connection - Right
        //#################################################################
        private void OnButtonConnectParameterWindowRightAction()
        {
            // Works as a toggle. With no connection, the window that is currently selected becomes
            // the connected one. With any connection, the connection is dropped whatever window is
            // selected now.
            if (ConnectedParameterWindow == VIEWS.PARAMETER_NONE)
            {
                ConnectedParameterWindow = SelectedParameterWindow;
            }
            else
            {
                ConnectedParameterWindow = VIEWS.PARAMETER_NONE;
            }
            // The parameter window is refreshed after every toggle, so the view shows the new
            // connection state.
            RefreshParameterWindow(VIEWS.PARAMETER_WINDOW);
        }

        private bool OnButtonConnectParameterWindowRightCanExecute()
        {
            // The connect command is enabled only while the right side holds valid data.
            return DataValidRight;
        }

        #endregion
        //#################################################################
        // Button Action Init Parameter - Right
        //#################################################################
        private void OnParameterInitRightAction()
        {
            // TableInputDataSource_Right is an iterator, so this is a lazy sequence over the
            // stored rows. The loop below enumerates it into a new TableItems collection, which
            // InitTable then receives.
            IEnumerable<TableItem> inTab = TableInputDataSource_Right;
            TableItems outTab = new TableItems { };
            DE90_Parameter_DataClass curPar = GetData(VIEWS.RIGHT_PARAMETER);

            foreach (TableItem tabItem in inTab)
            {
                outTab.Add(tabItem);
            }
            // The result goes through the property setter, so the change notification fires and
            // the table binding picks up the initialised rows.
            TableInputDataSource_Right = curPar.InitTable(outTab);
        }

        #region DynFilter
        private void OnClickDynFilterAction()
        {
            // The filter view is reset to its main step each time before it may be shown.
            DE90_DynFilterVM.StepCounter = DE90_DynFilterUserControlViewModel.STEP_COUNTER_LIST.MAIN_VIEW;
            // The control becomes visible only when the filter is available. Otherwise it stays
            // hidden and the not-available message is shown instead.
            VisibilityDynFilterUserControl = IsEnabledInstDynFilter;
            if (!VisibilityDynFilterUserControl)
            {
                ErrorDynFilter();
            }
        }

        /// <summary>
        /// Gated by the LEFT parameter data, not the right. It is true only when that data is
        /// valid, IsDE90_K2_Enable returns true, and the device is one of the two listed V3_1
        /// types. The single &amp; operators evaluate every operand, so IsDE90_K2_Enable is called
        /// even when DataValid is false.
        /// </summary>
        public bool IsEnabledInstDynFilter
        {
            get
            {
                DE90_Parameter_DataClass curPar = GetData(VIEWS.LEFT_PARAMETER);
                return curPar.DataValid & curPar.IsDE90_K2_Enable() &
                    (DeviceType == DeviceList.DE90_12_36_V3_1 || DeviceType == DeviceList.DE90_115_230_V3_1);
            }
        }

        /// <summary>
        /// Builds a message box with a localized title, a not-available text and an OK button only,
        /// with no cancel.
        /// </summary>
        public void ErrorDynFilter()
        {
            MessageBoxDialogViewModel md = new MessageBoxDialogViewModel
            {
                Message = Localisation.Localisation.GetString("TEXT_INBETRIEBNAHME", Localisation.Localisation.RESOURCES.STRING_RESOURCES),
                MessageBoxText = Localisation.Localisation.GetString("TEXT_FUNCTION_NOT_AVAILABLE", Localisation.Localisation.RESOURCES.STRING_RESOURCES),
                OKButtonText = Localisation.Localisation.GetString("TEXT_OK", Localisation.Localisation.RESOURCES.STRING_RESOURCES),
                VisibilityOKButton = true,
                VisibilityCancelButton = false
            };
            // The dialog service shows the message modally, with this view model as its owner.
            dialogService.ShowDialog(this, md);
        }
        #endregion

        #region Parameter maschine connect information

        #region Parameter Visibility
        /// <summary>
        /// Backed by MyClassData like the other five editor flags. The EditorType_Right setter
        /// writes all six of them together, so at most one editor is visible at a time.
        /// </summary>
        public bool Visibility_NumberInput_Right
        {
            get
            {
                return this.MyClassData._Visibility_NumberInput_Right;
            }
            set
            {
                this.MyClassData._Visibility_NumberInput_Right = value;
                this.RaisePropertyChanged(() => Visibility_NumberInput_Right);
            }
        }

        public bool Visibility_ListViewInput_Right
        {
            get
            {
                return this.MyClassData._Visibility_ListViewInput_Right;
            }
            set
            {
                this.MyClassData._Visibility_ListViewInput_Right = value;
                this.RaisePropertyChanged(() => Visibility_ListViewInput_Right);
            }
        }

        public bool Visibility_SwitchInput_Right
        {
            get
            {
                return this.MyClassData._Visibility_SwitchInput_Right;
            }
            set
            {
                this.MyClassData._Visibility_SwitchInput_Right = value;
                this.RaisePropertyChanged(() => Visibility_SwitchInput_Right);
            }
        }

        public bool Visibility_TextInput_Right
        {
            get
            {
                return this.MyClassData._Visibility_TextInput_Right;
            }
            set
            {
                this.MyClassData._Visibility_TextInput_Right = value;
                this.RaisePropertyChanged(() => Visibility_TextInput_Right);
            }
        }

        public bool Visibility_TableInput_Right
        {
            get
            {
                return this.MyClassData._Visibility_TableInput_Right;
            }
            set
            {
                this.MyClassData._Visibility_TableInput_Right = value;
                this.RaisePropertyChanged(() => Visibility_TableInput_Right);
            }
        }

        public bool Visibility_FlagsInput_Right
        {
            get
            {
                return this.MyClassData._Visibility_FlagsInput_Right;
            }
            set
            {
                this.MyClassData._Visibility_FlagsInput_Right = value;

                this.RaisePropertyChanged(() => Visibility_FlagsInput_Right);

                // The sixteen flag rows are rebuilt every time this flag is set to true, even if
                // it was already true. Setting it to false leaves the bit texts and values as they
                // were.
                if (Visibility_FlagsInput_Right)
                {
                    UpdateFlagElements_Right(ActiveDataGridItem);
                }
            }
        }
        #region Update Flags

        /// <summary>
        /// Fills the right flag editor for the given item, one bit at a time from bit 0 to bit 15.
        /// GetInputFlags returns a label and a tri-state value for each bit. A null value hides
        /// that bit's checkbox, and true or false become its checked state. For example, a bit that
        /// returns a label with false shows as a visible, unchecked box with that label. A bit that
        /// returns null is hidden and unchecked.
        /// </summary>
        private void UpdateFlagElements_Right(DataGridItem dgi)
        {
            VIEWS view = VIEWS.RIGHT_PARAMETER;
            int bit = 0;

            string tagetText;
            bool? visibilityFlag;

            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit0_Right = tagetText;
            // Null and false both give an unchecked value. Only the visibility line that follows
            // tells an unused bit apart from a cleared one.
            this.ParameterInputFlagValue_Bit0_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit0_Right = visibilityFlag != null;

            bit = 1;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit1_Right = tagetText;
            this.ParameterInputFlagValue_Bit1_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit1_Right = visibilityFlag != null;

            bit = 2;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit2_Right = tagetText;
            this.ParameterInputFlagValue_Bit2_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit2_Right = visibilityFlag != null;

            bit = 3;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit3_Right = tagetText;
            this.ParameterInputFlagValue_Bit3_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit3_Right = visibilityFlag != null;

            bit = 4;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit4_Right = tagetText;
            this.ParameterInputFlagValue_Bit4_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit4_Right = visibilityFlag != null;

            bit = 5;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit5_Right = tagetText;
            this.ParameterInputFlagValue_Bit5_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit5_Right = visibilityFlag != null;

            bit = 6;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit6_Right = tagetText;
            this.ParameterInputFlagValue_Bit6_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit6_Right = visibilityFlag != null;

            bit = 7;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit7_Right = tagetText;
            this.ParameterInputFlagValue_Bit7_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit7_Right = visibilityFlag != null;

            bit = 8;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit8_Right = tagetText;
            this.ParameterInputFlagValue_Bit8_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit8_Right = visibilityFlag != null;

            bit = 9;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit9_Right = tagetText;
            this.ParameterInputFlagValue_Bit9_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit9_Right = visibilityFlag != null;

            bit = 10;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit10_Right = tagetText;
            this.ParameterInputFlagValue_Bit10_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit10_Right = visibilityFlag != null;

            bit = 11;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit11_Right = tagetText;
            this.ParameterInputFlagValue_Bit11_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit11_Right = visibilityFlag != null;

            bit = 12;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit12_Right = tagetText;
            this.ParameterInputFlagValue_Bit12_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit12_Right = visibilityFlag != null;

            bit = 13;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit13_Right = tagetText;
            this.ParameterInputFlagValue_Bit13_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit13_Right = visibilityFlag != null;

            bit = 14;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit14_Right = tagetText;
            this.ParameterInputFlagValue_Bit14_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit14_Right = visibilityFlag != null;

            bit = 15;
            GetInputFlags(view, dgi, bit, out tagetText, out visibilityFlag);
            ParameterInputText_Bit15_Right = tagetText;
            this.ParameterInputFlagValue_Bit15_Right = visibilityFlag == true;
            this.VisibilityInputFlag_Bit15_Right = visibilityFlag != null;
        }
        #endregion
        /// <summary>
        /// True only when a non-empty info text exists. The number and text setters run their
        /// validation only in this case.
        /// </summary>
        public bool Visibility_ParameterChangeArea_Right
        {
            get
            {
                return this.ParameterInfoText_Right != null && this.ParameterInfoText_Right.Length > 0;
            }
        }

        /// <summary>
        /// Always true, so the confirm buttons of the right editor never hide.
        /// </summary>
        public bool Visibility_ConfirmButtons_Right
        {
            get
            {
                return true;
            }
        }


        #endregion
        #endregion
        #region edit controls Right
        /// <summary>
        /// The stored reset text, exposed for binding with its own change notification.
        /// </summary>
        public string ResetInputValue_Right
        {
            get
            {
                return this.MyClassData._ResetInputvalueString_Right;
            }
            set
            {
                this.MyClassData._ResetInputvalueString_Right = value;
                this.RaisePropertyChanged(() => ResetInputValue_Right);
            }
        }
        #region comboBox list Input
        /// <summary>
        /// Items offered by the combo editor. Replacing the whole collection raises a notification,
        /// while changes inside the collection rely on ObservableCollection's own events.
        /// </summary>
        public ObservableCollection<string> ParameterValueList_Right
        {
            get
            {
                return this.MyClassData._ParameterValueList_Right;
            }
            set
            {
                this.MyClassData._ParameterValueList_Right = value;
                this.RaisePropertyChanged(() => ParameterValueList_Right);
            }
        }
        #endregion
        /// <summary>
        /// ## Value: maximum parameter value ##
        /// </summary>
        public string ParameterMaxValue_Right
        {
            get
            {
                // A null backing value reads as "0", so the dependent double and length properties
                // always have text to parse.
                if (this.MyClassData._ParameterMaxValue_Right != null)
                    return this.MyClassData._ParameterMaxValue_Right;
                return "0";
            }
            set
            {
                this.MyClassData._ParameterMaxValue_Right = value;
                this.RaisePropertyChanged(() => ParameterMaxValue_Right);
                // The double view and the text-length limit have no storage of their own, so they
                // are notified whenever the string changes. The label spacing is then recomputed
                // as a quarter of the range. For example, min 0 and max 100 give 25. Abs keeps the
                // spacing positive when min is larger than max, so min 100 and max 0 also give 25.
                this.RaisePropertyChanged(() => ParameterMaxValue_Right_double);
                this.RaisePropertyChanged(() => ParameterInputMaxTextLength_Right);

                // refresh slot
                this.ParameterLabelIntervall_Right = Math.Abs((this.ParameterMaxValue_Right_double - this.ParameterMinValue_Right_double)) / 4.0;
            }
        }
        /// <summary>
        /// Parsed again from ParameterMaxValue_Right on every read. Nothing is cached.
        /// </summary>
        public double ParameterMaxValue_Right_double
        {
            get
            {
                return Converter.StringToDouble(this.ParameterMaxValue_Right, -1);
            }
        }
        public int ParameterInputMaxTextLength_Right
        {
            get
            {
                // The maximum value also serves as the maximum text length. The int cast truncates
                // toward zero, and Math.Max turns negative results into 0. For example, a max of
                // 12.7 gives 12, and a max of -5 gives 0.
                return Math.Max(0, (int)Converter.StringToDouble(ParameterMaxValue_Right, -1));
            }
        }
        /// <summary>
        /// ## Value: minimum parameter value ##
        /// </summary>
        public string ParameterMinValue_Right
        {
            get
            {
                // A null backing value reads as "0", just like the maximum.
                if (this.MyClassData._ParameterMinValue_Right != null)
                    return this.MyClassData._ParameterMinValue_Right;
                return "0";
            }
            set
            {
                this.MyClassData._ParameterMinValue_Right = value;
                this.RaisePropertyChanged(() => ParameterMinValue_Right);
                // Only the double view is notified here. The text-length limit depends on the
                // maximum alone, so it is left alone. The label spacing below uses the same
                // quarter-of-range rule as the max setter.
                this.RaisePropertyChanged(() => ParameterMinValue_Right_double);

                // refresh slot
                this.ParameterLabelIntervall_Right = Math.Abs((this.ParameterMaxValue_Right_double - this.ParameterMinValue_Right_double)) / 4.0;
            }
        }
        public double ParameterMinValue_Right_double
        {
            get
            {
                return Converter.StringToDouble(this.ParameterMinValue_Right, -1);
            }
        }
        /// <summary>
        /// Written by both the min and max setters. Each setter uses the other bound's current
        /// value, so setting min and max one after the other leaves the correct spacing.
        /// </summary>
        public double ParameterLabelIntervall_Right
        {
            get
            {
                return this.MyClassData._ParameterLabelIntervall_Right;
            }
            set
            {
                this.MyClassData._ParameterLabelIntervall_Right = value;
                this.RaisePropertyChanged(() => ParameterLabelIntervall_Right);
            }
        }
        /// <summary>
        /// Unit text shown next to the right-hand input, stored with a change notification.
        /// </summary>
        public string ParameterInputUnit_Right
        {
            get
            {
                return this.MyClassData._ParameterInputUnit_Right;
            }
            set
            {
                this.MyClassData._ParameterInputUnit_Right = value;
                this.RaisePropertyChanged(() => ParameterInputUnit_Right);
            }
        }
        #region numeric Input
        public string ParameterInputValueNumber_Right
        {
            get
            {
                return this.MyClassData._ParameterInputValueNumber_Right;
            }
            set
            {
                // Validation runs only while the change area is visible, and the value is stored
                // whether it passes or not. The box keeps what the user typed, while
                // EditorInputValid_Right records the result. When the area is hidden, the value is
                // stored and the valid flag is left untouched.
                if (Visibility_ParameterChangeArea_Right)
                {
                    // The text is parsed to a double before CheckNumberInput sees it, so the range
                    // check works on numbers, not on text.
                    this.EditorInputValid_Right = CheckNumberInput(VIEWS.RIGHT_PARAMETER, Converter.StringToDouble(value, -1));
                    this.MyClassData._ParameterInputValueNumber_Right = value;
                }
                else
                {
                    this.MyClassData._ParameterInputValueNumber_Right = value;
                }
                this.RaisePropertyChanged(() => ParameterInputValueNumber_Right);
            }
        }
        #endregion

        #region Text Input
        public string ParameterInputValueString_Right
        {
            get
            {
                return this.MyClassData._ParameterInputValueString_Right;
            }
            set
            {
                // Unlike the number setter, text that fails CheckTextInput is not stored. The
                // previous text is kept, and the notification is still raised so bound controls
                // can read the stored value again.
                if (Visibility_ParameterChangeArea_Right)
                {
                    this.EditorInputValid_Right = CheckTextInput(VIEWS.RIGHT_PARAMETER, value);
                    if (this.EditorInputValid_Right)
                        this.MyClassData._ParameterInputValueString_Right = value;
                }
                else
                {
                    this.MyClassData._ParameterInputValueString_Right = value;
                }
                this.RaisePropertyChanged(() => ParameterInputValueString_Right);
            }
        }

        #endregion

        #region ComboBox Input
        public string ParameterInputValueComboBox_Right
        {
            get
            {
                return this.MyClassData._ParameterInputValueComboBox_Right;
            }
            set
            {
                // No check runs for combo choices. Any selection, including null, marks the editor
                // input as valid.
                this.MyClassData._ParameterInputValueComboBox_Right = value;
                this.RaisePropertyChanged(() => ParameterInputValueComboBox_Right);
                this.EditorInputValid_Right = true;
            }
        }
        #endregion

        #region FLAGS Input
        public string ParameterInputValueFlags_Right
        {
            get
            {
                return this.MyClassData._ParameterInputValueFlags_Right;
            }
            set
            {
                // Like the combo and boolean setters, the flags value is accepted without a check
                // and marks the input valid.
                this.MyClassData._ParameterInputValueFlags_Right = value;
                this.RaisePropertyChanged(() => ParameterInputValueFlags_Right);
                this.EditorInputValid_Right = true;
            }
        }
        #endregion

        #region Boolean Input
        public bool ParameterInputValueBoolean_Right
        {
            get
            {
                return this.MyClassData._ParameterInputValueBoolean_Right;
            }
            set
            {
                // A boolean can't hold an invalid value, so setting it always marks the input
                // valid.
                this.MyClassData._ParameterInputValueBoolean_Right = value;
                this.RaisePropertyChanged(() => ParameterInputValueBoolean_Right);
                this.EditorInputValid_Right = true;
            }
        }
        #endregion

        #endregion
        #region Table Input_Right
        /// <summary>
        /// The getter is an iterator. Each read returns a new lazy sequence over the stored
        /// collection, and a null store gives an empty sequence rather than null. Because it is
        /// lazy, the stored collection is only read when the caller enumerates the sequence.
        /// </summary>
        public IEnumerable<TableItem> TableInputDataSource_Right
        {
            get
            {
                if (this.MyClassData._TableInputDataSource_Right != null)
                {
                    foreach (TableItem ps in this.MyClassData._TableInputDataSource_Right)
                    {
                        yield return ps;
                    }
                }
            }
            set
            {
                // The given sequence itself is stored. A lazy sequence passed in is kept
                // unevaluated, and the getter enumerates it afresh each time.
                this.MyClassData._TableInputDataSource_Right = value;

                this.RaisePropertyChanged(() => TableInputDataSource_Right);
            }
        }
        #endregion

        #region EditControl
        public DE90_ParameterDefine.EDIT_TYPE_LIST EditorType_Right
        {
            get
            {
                return this.MyClassData._EditType_Right;
            }
            set
            {
                // Each of the six flags below is true only for its own editor type, so any other
                // type, such as TABLE_EDITOR without a match, leaves... in fact TABLE_EDITOR has
                // its own flag, and a type outside the six hides every editor. The flags line
                // comes last, so when it turns true, UpdateFlagElements_Right runs after the other
                // editors are already hidden.
                this.MyClassData._EditType_Right = value;

                #region OnPropertyChanged
                // Boolean
                this.Visibility_SwitchInput_Right = value == DE90_ParameterDefine.EDIT_TYPE_LIST.CHECK_EDITOR ? true : false;
                // Numeric
                this.Visibility_NumberInput_Right = value == DE90_ParameterDefine.EDIT_TYPE_LIST.NUMERIC_EDITOR ? true : false;
                // ListView
                this.Visibility_ListViewInput_Right = value == DE90_ParameterDefine.EDIT_TYPE_LIST.COMBO_EDITOR ? true : false;
                // Text
                this.Visibility_TextInput_Right = value == DE90_ParameterDefine.EDIT_TYPE_LIST.TEXT_EDITOR ? true : false;
                // Table
                this.Visibility_TableInput_Right = value == DE90_ParameterDefine.EDIT_TYPE_LIST.TABLE_EDITOR ? true : false;
                // Flag
                this.Visibility_FlagsInput_Right = value == DE90_ParameterDefine.EDIT_TYPE_LIST.FLAGS_EDITOR ? true : false;
                #endregion
            }
        }

        /// <summary>
        /// Valid Test result of the input control
        /// </summary>
        public bool EditorInputValid_Right
        {
            // Written by the input setters: computed for numbers and text, and forced to true for
            // combo, flags and boolean values.
            get
            {
                return this.MyClassData._EditorInputValid_Right;
            }
            set
            {
                this.MyClassData._EditorInputValid_Right = value;
                this.RaisePropertyChanged(() => EditorInputValid_Right);
            }
        }

        /// <summary>
        /// Edits a variable and stores him back to the type converter
        /// </summary>
        public string EditorInput_Right
        {
            // Reading has a side effect. The getter overwrites the stored _EditorInput_Right with
            // a value built from the active editor's property. Any type without a case here,
            // including TABLE_EDITOR, yields an empty string.
            get
            {
                switch (EditorType_Right)
                {
                    // Boolean
                    case DE90_ParameterDefine.EDIT_TYPE_LIST.CHECK_EDITOR:
                        // Read
                        string tmpBoolean = ParameterInputValueBoolean_Right.ToString();
                        // bool.ToString gives "True" or "False", so after ToLower this test is
                        // true exactly when the checkbox value is true.
                        if (tmpBoolean.ToLower().Contains("true"))
                        {
                            // The checkbox state is reported as the localized on or off text, not
                            // as true or false. The setter below reads that same text back.
                            tmpBoolean = Localisation.Properties.ResStrings.TEXT_EIN.ToString();
                        }
                        else
                        {
                            tmpBoolean = Localisation.Properties.ResStrings.TEXT_AUS.ToString();
                        }
                        this.MyClassData._EditorInput_Right = tmpBoolean;
                        break;
                    case DE90_ParameterDefine.EDIT_TYPE_LIST.COMBO_EDITOR:
                        this.MyClassData._EditorInput_Right = ParameterInputValueComboBox_Right;
                        break;
                    case DE90_ParameterDefine.EDIT_TYPE_LIST.NUMERIC_EDITOR:
                        this.MyClassData._EditorInput_Right = ParameterInputValueNumber_Right;
                        break;
                    case DE90_ParameterDefine.EDIT_TYPE_LIST.TEXT_EDITOR:
                        this.MyClassData._EditorInput_Right = ParameterInputValueString_Right;
                        break;
                    case DE90_ParameterDefine.EDIT_TYPE_LIST.FLAGS_EDITOR:
                        this.MyClassData._EditorInput_Right = ParameterInputValueFlags_Right;
                        break;
                    default:
                        this.MyClassData._EditorInput_Right = "";
                        break;
                }
                return this.MyClassData._EditorInput_Right;
            }
            // The raw string is stored first and then routed into the active editor's property.
            // That property's setter runs its own validation and sets the valid flag. The switch
            // reads EditorType_Right, so the editor type must be set before this value.
            set
            {
                this.MyClassData._EditorInput_Right = value;

                // modify variables based on available controls
                switch (EditorType_Right)
                {
                    // Boolean
                    case DE90_ParameterDefine.EDIT_TYPE_LIST.CHECK_EDITOR:
                        // Write
                        string tmpBoolean = this.MyClassData._EditorInput_Right;
                        // Any text that contains the localized on word, compared
                        // case-insensitively, maps to true. All other text, including an empty
                        // string, maps to false.
                        if (tmpBoolean.ToLower().Contains(Localisation.Properties.ResStrings.TEXT_EIN.ToLower()))
                        {
                            tmpBoolean = "true";
                        }
                        else
                        {
                            tmpBoolean = "false";
                        }
                        // Convert.ToBoolean only ever sees "true" or "false" here, so the call
                        // can't fail on the format.
                        this.ParameterInputValueBoolean_Right = Convert.ToBoolean(tmpBoolean);
                        break;
                    case DE90_ParameterDefine.EDIT_TYPE_LIST.COMBO_EDITOR:
                        this.ParameterInputValueComboBox_Right = this.MyClassData._EditorInput_Right;
                        break;
                    case DE90_ParameterDefine.EDIT_TYPE_LIST.NUMERIC_EDITOR:
                        // The value is passed through Converter.FirstWordOfString before it
                        // reaches the number setter, which then validates it.
                        this.ParameterInputValueNumber_Right = Converter.FirstWordOfString(this.MyClassData._EditorInput_Right);
                        break;
                    case DE90_ParameterDefine.EDIT_TYPE_LIST.TEXT_EDITOR:
                        this.ParameterInputValueString_Right = this.MyClassData._EditorInput_Right;
                        break;
                    case DE90_ParameterDefine.EDIT_TYPE_LIST.FLAGS_EDITOR:
                        this.ParameterInputValueFlags_Right = this.MyClassData._EditorInput_Right;
                        break;
                    default:
                        // A type without a case here clears the text editor's value, not a table
                        // or any other editor.
                        this.ParameterInputValueString_Right = "";
                        break;
                }
            }
        }
        #endregion
        #region MessageBox
        /// <summary>
        /// Search text for the right-hand side, stored in MyClassData with a change notification.
        /// </summary>
        public string SearchTextRight
        {
            get
            {
                return this.MyClassData._SearchTextRight;
            }
            set
            {
                this.MyClassData._SearchTextRight = value;
                this.RaisePropertyChanged(() => SearchTextRight);
            }
        }

        #endregion
    }

    #region Converter

    /// <summary>
    /// Returns true if the node content is a folder or node collection.
    /// </summary>
    public class NodeContentCollectionCheckConverter : IValueConverter
    {
        /// <summary>
        /// Compares the value's text with "Folders" and "Nodes" exactly and with case. Any other
        /// non-null value gives false. A null value returns Binding.DoNothing, so the binding
        /// leaves its target unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {

                if (value.ToString().Equals("Folders") || value.ToString().Equals("Nodes"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter works one way only, and a two-way binding that writes back would throw
            // here.
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Converts (a long string) into another DataType
    /// </summary>
    [ValueConversion(typeof(object), typeof(string))]
    public class Double2Gauge : IValueConverter
    {
        /// <summary>
        /// Only string values are parsed. Commas are turned into points first, so "3,5" becomes
        /// "3.5" before parsing. Any non-string value, a boxed double included, parses the empty
        /// string instead.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Check if we got strings
            string number = "";
            string str = value as String;
            if (str != null)
            {
                number = str.Replace(',', '.');
            }
            return Converter.StringToDouble(number, -1);
        }

        /// <summary>
        /// Parses the text back to a double and formats it again, passing 3 to DoubleToString.
        /// </summary>
        private string FormatNumber(string value)
        {
            return Converter.DoubleToString(Converter.StringToDouble(value, -1), 3);
        }

        /// <summary>
        /// A non-null value must be a boxed double, because the direct cast unboxes it. A null
        /// value gives an empty string.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = "";
            if (value != null)
            {
                str = Converter.DoubleToString((double)value);
                str = FormatNumber(str);
            }
            return str;
        }
    }

    /// <summary>
    /// Converts chr-signs from Device Set to PC Set and back
    /// </summary>
    [ValueConversion(typeof(object), typeof(string))]
    public class ChrSetDevice2PC : IValueConverter
    {
        /// <summary>
        /// Returns the character it is given, unchanged.
        /// </summary>
        private char Device2PC(char c)
        {
            char newChr;
            //Device Ä
            // same for all

            // convert to PC Ä
            newChr = c;
            return newChr;
        }
        /// <summary>
        /// Returns the character it is given, unchanged, just like Device2PC.
        /// </summary>
        private char PC2Device(char c)
        {
            char newChr;
            //PC Ä

            // same for all

            // convert to Device
            newChr = c;
            return newChr;
        }

        /// <summary>
        /// Builds the result one character at a time through Device2PC. Input that is not a string
        /// gives an empty string, not null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Check if we got strings
            string number = "";
            string str = value as String;
            if (str != null)
            {
                foreach (char c in str)
                {
                    number += Device2PC(c);
                }
            }
            return number;
        }

        /// <summary>
        /// The reverse of Convert, mapping each character through PC2Device. Input that is not a
        /// string gives an empty string.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Check if we got strings
            string str = value as String;
            string number = "";
            if (str != null)
            {
                foreach (char c in str)
                {
                    number += PC2Device(c);
                }
            }
            return number;
        }
    }

    /// <summary>
    /// Returns a fixed color for any value
    /// </summary>
    [ValueConversion(typeof(object), typeof(System.Windows.Media.Color))]
    public class BoolToColor : IValueConverter
    {
        /// <summary>
        /// The bound value is ignored. A Brush is returned when the target type can hold one, and a
        /// Color otherwise, so the same converter works for Background-style and Color properties.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != null && typeof(System.Windows.Media.Brush).IsAssignableFrom(targetType))
            {
                return System.Windows.Media.Brushes.BlueViolet;
            }
            return System.Windows.Media.Colors.BlueViolet;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns null for every value, so a write-back pushes null to the source.
            return null;
        }
    }

    /// <summary>
    /// Returns whether the parent menu of the current item has sub sub menus
    /// </summary>
    [ValueConversion(typeof(object), typeof(TreeViewItem))]
    public class HasVisibleItemsConverter : IValueConverter
    {
        /// <summary>
        /// Expects a non-null ItemCollection, because the as-cast result is used directly. The
        /// result is true only when its CurrentItem is a DE90_TreeMenuItem whose Parent exists and
        /// reports HasSubSubMenus.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool hasCollapsed = false;

            ItemCollection t = value as ItemCollection;
            DE90_TreeMenuItem i = (t.CurrentItem as DE90_TreeMenuItem);

            if (i != null && i.Parent != null)
            {
                hasCollapsed = i.Parent.HasSubSubMenus;
            }

            return hasCollapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns null for every value, so a write-back pushes null to the source.
            return null;
        }
    }
    #endregion
}
