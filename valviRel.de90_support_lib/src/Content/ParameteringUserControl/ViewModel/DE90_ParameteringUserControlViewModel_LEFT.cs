/*
 * Holds the left-pane state of the parameter view model and keeps it in sync with the bound view
 * through change notifications. All values live in MyClassData. EditorType_Left decides which
 * input panel is visible. EditorInput_Left turns the active editor's value into one string and
 * parses a string back into the matching typed property, so EditorType_Left must be set before a
 * value is written through it. The number and text setters validate only while the change area is
 * visible. The other members handle cell activation on a mouse click, copying the left value to
 * the right view, linking the parameter windows, resetting the table, and the dialog that picks
 * the USB send option.
 */
using GalaSoft.MvvmLight.Command;

using System;


using static valviRel.common_lib.Model.enums;
using valviRel.de90_support_lib.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using valviRel.Dialogs;
using valviRel.Dialogs.OptionsDialog;
using GalaSoft.MvvmLight;
using static valviRel.de90_support_lib.Model.DE90_ParameterDefine;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using valviRel.UserAuthentification;
using System.Windows.Controls;
using System.IO.Ports;
using System.Windows;
using System.Windows.Input;


namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    /// <summary>
    /// Contains all functions and properties of the leftside gui. (left side of the splitter)
    /// </summary>
    public partial class DE90_ParameteringUserControlViewModel
    {
        /* Datagrid function information: 
         * https://www.infragistics.com/community/forums/f/windows-forms-ultrawingrid-scrollabledatapresenter/9509/maintain-focus-for-the-last-selected-cell-when-clicking-another-window-and-click-back-on-ultrawingrid
        */

        /// <summary>
        /// Activates the clicked cell of the data grid.
        /// </summary>
        /// <param name="e">call informations</param>
        public void OnPreviewMouseLeftButtonDown_LeftAction(System.Windows.Input.MouseButtonEventArgs e)
        {
            // The clicked element can sit deep inside a cell, for example a text element within
            // it, so the ancestor search below starts from the original source. A source that is
            // not a DependencyObject ends the method without changing the active cell.
            System.Windows.DependencyObject depObj = e.OriginalSource as System.Windows.DependencyObject;

            if (depObj == null)
                return;

            // Get the cell value presenter.
            CellValuePresenter cellValuePresenter =
                Infragistics.Windows.Utilities.GetAncestorFromType(depObj, typeof(CellValuePresenter), true)
                as CellValuePresenter;

            // A click outside any cell, such as on a header or a scrollbar, finds no
            // CellValuePresenter, and the current active cell is kept.
            if (cellValuePresenter == null)
                return;

            // Get the grid
            XamDataGrid xamGrid =
                Infragistics.Windows.Utilities.GetAncestorFromType(depObj, typeof(XamDataGrid), true) as XamDataGrid;
            // The cell must belong to a XamDataGrid. If no grid ancestor is found, the method
            // returns before any activation.
            if (xamGrid == null)
                return;

            // Marks the clicked cell as the active cell of its grid, so a click on a value
            // activates that cell directly.
            cellValuePresenter.IsActive = true;
        }

        /// <summary>
        /// Copies the value being edited on the left into the right view. It reads the row index of
        /// the left selection, casts it to a parameter-list entry, and hands that entry and
        /// EditorInput_Left to DataGrid2ParameterData for VIEWS.RIGHT. Nothing happens if there is
        /// no left data or no selected item.
        /// </summary>
        private void OnParameterChangedCopyLeftAction()
        {
            DE90_Parameter_DataClass md = GetData(VIEWS.LEFT);
            if (md != null && md.SelectedItem != null)
            {
                // The row index is used directly as the enum value. For example, row index 5
                // selects the parameter-list entry whose numeric value is 5.
                int selectedIndex = Convert.ToInt32(md.SelectedItem.SelectedDataGridItem.Index);
                DataGrid2ParameterData(VIEWS.RIGHT, (DE90_ParameterListe.DE90_PARAMETER_LISTE)selectedIndex,
                    EditorInput_Left);
            }
        }

        /// <summary>
        /// Toggles the window link. When no window is linked, the currently selected window becomes
        /// the linked one. When any window is linked, the link is cleared to NONE. In both cases
        /// the middle view is refreshed.
        /// </summary>
        private void OnButtonConnectParameterWindowLeftAction()
        {
            if (ConnectedParameterWindow == VIEWS.NONE)
            {
                ConnectedParameterWindow = SelectedParameterWindow;
            }
            else
            {
                ConnectedParameterWindow = VIEWS.NONE;
            }
            RefreshParameterWindow(VIEWS.MIDDLE);
        }

        /// <summary>
        /// Linking is allowed only while both the left and the right data are valid. If either side
        /// is invalid, the connect command is disabled.
        /// </summary>
        private bool OnButtonConnectParameterWindowLeftCanExecute()
        {
            return DataValidLeft && DataValidRight;
        }

        /// <summary>
        /// Rebuilds the left table. The current rows are copied into a new TableItems, passed
        /// through InitTable of the left data, and the result replaces the table source.
        /// </summary>
        private void OnParameterInitLeftAction()
        {

            var newItem = TableInputDataSource_Left;
            TableItems collection = new TableItems();

            DE90_Parameter_DataClass md = GetData(VIEWS.LEFT);
            // Enumerating TableInputDataSource_Left yields nothing when its backing store is null,
            // so the collection is then passed to InitTable empty.
            foreach (TableItem dgi in newItem)
            {
                collection.Add(dgi);
            }

            // Assigning through the property setter raises the change notification, so the bound
            // table shows the new rows.
            TableInputDataSource_Left = md.InitTable(collection);
        }

        /// <summary>
        /// Setter/Getter for NumberInput_Left visibility
        /// </summary>
        public bool Visibility_NumberInput_Left
        {
            // Each of the visibility properties below stores its flag in MyClassData and raises
            // its own notification. EditorType_Left sets all six together.
            get { return MyClassData._Visibility_NumberInput_Left; }
            set
            {
                MyClassData._Visibility_NumberInput_Left = value;
                RaisePropertyChanged(() => this.Visibility_NumberInput_Left);
            }
        }
        /// <summary>
        /// Setter/Getter for ListViewInput_Left visibility
        /// </summary>
        public bool Visibility_ListViewInput_Left
        {
            get { return MyClassData._Visibility_ListViewInput_Left; }
            set
            {
                MyClassData._Visibility_ListViewInput_Left = value;
                RaisePropertyChanged(() => this.Visibility_ListViewInput_Left);
            }
        }
        /// <summary>
        /// Setter/Getter for SwitchInput_Left visibility
        /// </summary>
        public bool Visibility_SwitchInput_Left
        {
            get { return MyClassData._Visibility_SwitchInput_Left; }
            set
            {
                MyClassData._Visibility_SwitchInput_Left = value;
                RaisePropertyChanged(() => this.Visibility_SwitchInput_Left);
            }
        }

        /// <summary>
        /// Setter/Getter for TextInput_Left visibility
        /// </summary>
        public bool Visibility_TextInput_Left
        {
            get { return MyClassData._Visibility_TextInput_Left; }
            set
            {
                MyClassData._Visibility_TextInput_Left = value;
                RaisePropertyChanged(() => this.Visibility_TextInput_Left);
            }
        }

        /// <summary>
        /// Setter/Getter for TableInput_Left visibility
        /// </summary>
        public bool Visibility_TableInput_Left
        {
            get { return MyClassData._Visibility_TableInput_Left; }
            set
            {
                MyClassData._Visibility_TableInput_Left = value;
                RaisePropertyChanged(() => this.Visibility_TableInput_Left);
            }
        }

        /// <summary>
        /// Setter/Getter for FlagsInput_Left visibility
        /// </summary>
        public bool Visibility_FlagsInput_Left
        {
            get { return MyClassData._Visibility_FlagsInput_Left; }
            set
            {
                MyClassData._Visibility_FlagsInput_Left = value;
                RaisePropertyChanged(() => this.Visibility_FlagsInput_Left);
                // The getter is read after the store, so the bit rows are refreshed only when the
                // flags panel becomes visible. Hiding the panel leaves the bit properties
                // unchanged.
                if (Visibility_FlagsInput_Left)
                {
                    // The bit rows are filled from the currently active grid item, so they show
                    // the flags of the parameter being edited.
                    UpdateFlagElements_Left(ActiveDataGridItem);
                }
            }
        }

        /// <summary>
        /// Fills the sixteen flag rows, bits 0 to 15, of the left editor. For each bit,
        /// GetInputFlags returns a label and a nullable state. The label is always shown. A null
        /// state hides that bit's checkbox and clears its value. For example, a null result for bit
        /// 12 sets ParameterInputFlagValue_Bit12_Left to false and VisibilityInputFlag_Bit12_Left
        /// to false.
        /// </summary>
        private void UpdateFlagElements_Left(DataGridItem dgi)
        {
            int bitNumber;
            VIEWS view = VIEWS.LEFT;

            bitNumber = 0;
            string text;
            bool? value;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit0_Left = text;
            this.ParameterInputFlagValue_Bit0_Left = value ?? false;
            // A bit counts as present only when its state is not null. A false state still shows
            // an unchecked box.
            this.VisibilityInputFlag_Bit0_Left = value != null;

            bitNumber = 1;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit1_Left = text;
            this.ParameterInputFlagValue_Bit1_Left = value ?? false;
            this.VisibilityInputFlag_Bit1_Left = value != null;

            bitNumber = 2;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit2_Left = text;
            this.ParameterInputFlagValue_Bit2_Left = value ?? false;
            this.VisibilityInputFlag_Bit2_Left = value != null;

            bitNumber = 3;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit3_Left = text;
            this.ParameterInputFlagValue_Bit3_Left = value ?? false;
            this.VisibilityInputFlag_Bit3_Left = value != null;

            bitNumber = 4;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit4_Left = text;
            this.ParameterInputFlagValue_Bit4_Left = value ?? false;
            this.VisibilityInputFlag_Bit4_Left = value != null;

            bitNumber = 5;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit5_Left = text;
            this.ParameterInputFlagValue_Bit5_Left = value ?? false;
            this.VisibilityInputFlag_Bit5_Left = value != null;

            bitNumber = 6;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit6_Left = text;
            this.ParameterInputFlagValue_Bit6_Left = value ?? false;
            this.VisibilityInputFlag_Bit6_Left = value != null;

            bitNumber = 7;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit7_Left = text;
            this.ParameterInputFlagValue_Bit7_Left = value ?? false;
            this.VisibilityInputFlag_Bit7_Left = value != null;

            bitNumber = 8;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit8_Left = text;
            this.ParameterInputFlagValue_Bit8_Left = value ?? false;
            this.VisibilityInputFlag_Bit8_Left = value != null;

            bitNumber = 9;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit9_Left = text;
            this.ParameterInputFlagValue_Bit9_Left = value ?? false;
            this.VisibilityInputFlag_Bit9_Left = value != null;

            bitNumber = 10;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit10_Left = text;
            this.ParameterInputFlagValue_Bit10_Left = value ?? false;
            this.VisibilityInputFlag_Bit10_Left = value != null;

            bitNumber = 11;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit11_Left = text;
            this.ParameterInputFlagValue_Bit11_Left = value ?? false;
            this.VisibilityInputFlag_Bit11_Left = value != null;

            bitNumber = 12;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit12_Left = text;
            this.ParameterInputFlagValue_Bit12_Left = value ?? false;
            this.VisibilityInputFlag_Bit12_Left = value != null;

            bitNumber = 13;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit13_Left = text;
            this.ParameterInputFlagValue_Bit13_Left = value ?? false;
            this.VisibilityInputFlag_Bit13_Left = value != null;

            bitNumber = 14;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit14_Left = text;
            this.ParameterInputFlagValue_Bit14_Left = value ?? false;
            this.VisibilityInputFlag_Bit14_Left = value != null;

            bitNumber = 15;
            GetInputFlags(view, dgi, bitNumber, out text, out value);
            this.ParameterInputText_Bit15_Left = text;
            this.ParameterInputFlagValue_Bit15_Left = value ?? false;
            // Bit 15 is the last row filled. Any bit above 15 has no row on the left side.
            this.VisibilityInputFlag_Bit15_Left = value != null;
        }

        /// <summary>
        /// Get the visibility of the parameter change area
        /// </summary>
        public bool Visibility_ParameterChangeArea_Left
        {
            // True only when the info text is non-null and non-empty. The number and text setters
            // use this to decide whether to validate input.
            get { return (ParameterInfoText_Left != null) && (ParameterInfoText_Left.Length > 0); }
        }

        /// <summary>
        /// Get the visibility of the comfirm buttons
        /// </summary>
        public bool Visibility_ConfirmButtons_Left
        {
            // Always true, so the confirm buttons never hide through this property.
            get { return true; }
        }

        /// <summary>
        /// Setter/Getter for value for undoing the input
        /// </summary>
        public string ResetInputValue_Left
        {
            get { return MyClassData._ResetInputvalueString_Left; }
            set
            {
                // The value is stored as given, with no validation.
                MyClassData._ResetInputvalueString_Left = (string)value;
                RaisePropertyChanged(() => this.ResetInputValue_Left);
            }
        }

        /// <summary>
        /// Setter/Getter for all possible values
        /// </summary>
        public ObservableCollection<string> ParameterValueList_Left
        {
            get { return MyClassData._ParameterValueList_Left; }
            set
            {
                MyClassData._ParameterValueList_Left = (ObservableCollection<string>)value;
                RaisePropertyChanged(() => this.ParameterValueList_Left);
            }
        }

        /// <summary>
        /// Setter/Getter for maximum possible input value
        /// </summary>
        public string ParameterMaxValue_Left
        {
            // A null backing value reads as "0", so the double converters and the interval
            // calculation below never receive null from here.
            get { return MyClassData._ParameterMaxValue_Left == null ? "0" : MyClassData._ParameterMaxValue_Left; }
            set
            {
                MyClassData._ParameterMaxValue_Left = (string)value;
                RaisePropertyChanged(() => this.ParameterMaxValue_Left);
                // The double value and the max text length are both computed from this string, so
                // they are notified together with it.
                RaisePropertyChanged(() => this.ParameterMaxValue_Left_double);//Converter value
                RaisePropertyChanged(() => this.ParameterInputMaxTextLength_Left);
                // The label interval is a quarter of the range. For example, max "100" and min
                // "20" give |100 − 20| / 4 = 20. Abs keeps the interval positive when min is
                // greater than max.
                this.ParameterLabelIntervall_Left = Math.Abs(this.ParameterMaxValue_Left_double - this.ParameterMinValue_Left_double) / 4;
            }
        }

        /// <summary>
        /// Converter to double.
        /// </summary>
        public double ParameterMaxValue_Left_double { get { return Utilities.Converter.StringToDouble(ParameterMaxValue_Left, -1); } }
        /// <summary>
        /// Get the numbers before the komma as max text length. For numeric input of the parameter.
        /// </summary>
        public int ParameterInputMaxTextLength_Left
        {
            get
            {
                // Returns the truncated maximum value itself, not its number of digits. For
                // example, "250.7" gives 250. Any negative result, including the -1 fallback
                // passed to the converter, is clamped to 0.
                return Math.Max(0, (int)Utilities.Converter.StringToDouble(ParameterMaxValue_Left, -1));
            }
        }

        /// <summary>
        /// Setter/Getter for minimum possible input value
        /// </summary>
        public string ParameterMinValue_Left
        {
            get
            {
                return MyClassData._ParameterMinValue_Left == null ? "0" : MyClassData._ParameterMinValue_Left;
            }
            set
            {
                MyClassData._ParameterMinValue_Left = (string)value;
                RaisePropertyChanged(() => this.ParameterMinValue_Left);
                RaisePropertyChanged(() => this.ParameterMinValue_Left_double);//Converter value
                // Changing the minimum recomputes the same quarter-range interval as the max
                // setter. The max text length depends only on the maximum, so it is not notified
                // here.
                this.ParameterLabelIntervall_Left = Math.Abs(this.ParameterMaxValue_Left_double - this.ParameterMinValue_Left_double) / 4;
            }
        }

        /// <summary>
        /// Converter to double.
        /// </summary>
        public double ParameterMinValue_Left_double { get { return Utilities.Converter.StringToDouble(ParameterMinValue_Left, -1); } }


        /// <summary>
        /// Setter/Getter for the iterval for numeric input.
        /// </summary>
        public double ParameterLabelIntervall_Left
        {
            get
            {
                return MyClassData._ParameterLabelIntervall_Left;
            }
            set
            {
                // The interval is stored without any range check. Setting min or max overwrites
                // any value assigned here directly.
                MyClassData._ParameterLabelIntervall_Left = value;
                RaisePropertyChanged(() => this.ParameterLabelIntervall_Left);
            }
        }

        /// <summary>
        /// Setter/Getter for visible input unit
        /// </summary>
        public string ParameterInputUnit_Left
        {
            get { return MyClassData._ParameterInputUnit_Left; }
            set
            {
                MyClassData._ParameterInputUnit_Left = value;
                RaisePropertyChanged(() => this.ParameterInputUnit_Left);
            }
        }

        /// <summary>
        /// Number input. While the change area is visible, the value is validated against the left
        /// limits, but it is stored whether it is valid or not. Only EditorInputValid_Left records
        /// the result of the check.
        /// </summary>
        public string ParameterInputValueNumber_Left
        {
            get { return MyClassData._ParameterInputValueNumber_Left; }
            set
            {
                //Check number input area.
                if (Visibility_ParameterChangeArea_Left)
                {
                    // The text is converted to double with -1 as the fallback before
                    // CheckNumberInput runs, so the check always receives a number.
                    EditorInputValid_Left = CheckNumberInput(VIEWS.LEFT, Utilities.Converter.StringToDouble(value, -1));
                    MyClassData._ParameterInputValueNumber_Left = value;
                }
                else
                {
                    MyClassData._ParameterInputValueNumber_Left = value;
                }
                RaisePropertyChanged(() => this.ParameterInputValueNumber_Left);
            }
        }

        /// <summary>
        /// Getter for the number of decimals. Setting a value is ignored.
        /// </summary>
        public int ParameterNumberInput_Left_Nachkomma
        {
            // Reads a field of this class, not of MyClassData. The empty setter lets a two-way
            // binding write to it without any effect.
            get { return _ParameterNumberInput_Left_Nachkomma; }
            set
            {
                //Don't store value
            }
        }

        /// <summary>
        /// Setter/Getter for the various types of input as string
        /// </summary>
        public string ParameterInputValueString_Left
        {
            get { return MyClassData._ParameterInputValueString_Left; }
            set
            {
                //Check text input area. Set value only be valid.
                if (Visibility_ParameterChangeArea_Left)
                {
                    // Unlike the number setter, invalid text is not stored here. The previous
                    // value stays, while EditorInputValid_Left becomes false.
                    EditorInputValid_Left = CheckTextInput(VIEWS.LEFT, value);
                    if (EditorInputValid_Left)
                    {
                        MyClassData._ParameterInputValueString_Left = value;
                    }
                }
                else
                {
                    MyClassData._ParameterInputValueString_Left = value;
                }
                // The notification is raised even when the value was rejected, so the binding
                // reads back the value that is actually kept.
                RaisePropertyChanged(() => this.ParameterInputValueString_Left);
            }
        }

        /// <summary>
        /// Setter/Getter for the various types of input as index of a combobox
        /// </summary>
        public string ParameterInputValueComboBox_Left
        {
            get { return MyClassData._ParameterInputValueComboBox_Left; }
            set
            {
                MyClassData._ParameterInputValueComboBox_Left = value;
                RaisePropertyChanged(() => this.ParameterInputValueComboBox_Left);
                // Combo, flags and boolean input are marked valid with no check, because only
                // these setters can change them.
                EditorInputValid_Left = true;
            }
        }

        /// <summary>
        /// Setter/Getter for the various types of input as index of flags
        /// </summary>
        public string ParameterInputValueFlags_Left
        {
            get { return MyClassData._ParameterInputValueFlags_Left; }
            set
            {
                MyClassData._ParameterInputValueFlags_Left = value;
                RaisePropertyChanged(() => this.ParameterInputValueFlags_Left);
                EditorInputValid_Left = true;
            }
        }

        /// <summary>
        /// Setter/Getter for the various types of input as boolean
        /// </summary>
        public bool ParameterInputValueBoolean_Left
        {
            get { return MyClassData._ParameterInputValueBoolean_Left; }
            set
            {
                MyClassData._ParameterInputValueBoolean_Left = value;
                RaisePropertyChanged(() => this.ParameterInputValueBoolean_Left);
                EditorInputValid_Left = true;
            }
        }

        /// <summary>
        /// Setter/Getter for data source of the table for all items
        /// </summary>
        public IEnumerable<TableItem> TableInputDataSource_Left
        {
            // Being an iterator, the getter reads the backing collection only when it is
            // enumerated, and it yields an empty sequence rather than null when nothing is stored.
            get
            {
                if (MyClassData._TableInputDataSource_Left != null)
                {
                    foreach (TableItem dt_tmp in MyClassData._TableInputDataSource_Left)
                    {
                        yield return dt_tmp;
                    }
                }
            }
            set
            {
                // The given sequence is stored as-is. It is not copied here.
                MyClassData._TableInputDataSource_Left = (IEnumerable<TableItem>)value;
                RaisePropertyChanged(() => this.TableInputDataSource_Left);
            }
        }

        /// <summary>
        /// Store and switch between the editor types. (NUMERIC_EDITOR, COMBO_EDITOR, CHECK_EDITOR)
        /// </summary>
        public EDIT_TYPE_LIST EditorType_Left
        {
            get { return MyClassData._EditType_Left; }
            set
            {
                // Exactly one of the six panels becomes visible for these six editor types. Any
                // other type hides all six. The flags panel is set last, so its bit refresh runs
                // after the new type is already stored.
                MyClassData._EditType_Left = (EDIT_TYPE_LIST)value;
                Visibility_SwitchInput_Left = ((EDIT_TYPE_LIST)value == EDIT_TYPE_LIST.CHECK_EDITOR);
                Visibility_NumberInput_Left = ((EDIT_TYPE_LIST)value == EDIT_TYPE_LIST.NUMERIC_EDITOR);
                Visibility_ListViewInput_Left = ((EDIT_TYPE_LIST)value == EDIT_TYPE_LIST.COMBO_EDITOR);
                Visibility_TextInput_Left = ((EDIT_TYPE_LIST)value == EDIT_TYPE_LIST.TEXT_EDITOR);
                Visibility_TableInput_Left = ((EDIT_TYPE_LIST)value == EDIT_TYPE_LIST.TABLE_EDITOR);
                Visibility_FlagsInput_Left = ((EDIT_TYPE_LIST)value == EDIT_TYPE_LIST.FLAGS_EDITOR);
            }
        }

        /// <summary>
        /// Setter/Getter for editor input is valid
        /// </summary>
        public bool EditorInputValid_Left
        {
            get { return MyClassData._EditorInputValid_Left; }
            set
            {
                MyClassData._EditorInputValid_Left = (bool)value;
                RaisePropertyChanged(() => this.EditorInputValid_Left);
            }
        }

        /// <summary>
        /// Setter/Getter for active the current editor value input
        /// </summary>
        public string EditorInput_Left
        {
            get
            {
                // The getter rebuilds the string from the active editor each time and caches it in
                // MyClassData._EditorInput_Left before returning it. A type without a case here,
                // such as TABLE_EDITOR, gives an empty string.
                switch ((EDIT_TYPE_LIST)EditorType_Left)
                {
                    case EDIT_TYPE_LIST.CHECK_EDITOR:
                        {
                            // For the switch editor, the boolean is turned into the localized ON
                            // or OFF text, so true reads as ResStrings.TEXT_EIN.
                            string ret = ParameterInputValueBoolean_Left.ToString();
                            if (ret.ToLower().Contains("true"))
                            {
                                ret = Localisation.Properties.ResStrings.TEXT_EIN;
                            }
                            else
                            {
                                ret = Localisation.Properties.ResStrings.TEXT_AUS;
                            }
                            MyClassData._EditorInput_Left = ret.ToString();
                        }
                        break;
                    case EDIT_TYPE_LIST.COMBO_EDITOR:
                        MyClassData._EditorInput_Left = ParameterInputValueComboBox_Left;
                        break;
                    case EDIT_TYPE_LIST.NUMERIC_EDITOR:
                        MyClassData._EditorInput_Left = ParameterInputValueNumber_Left;
                        break;
                    case EDIT_TYPE_LIST.TEXT_EDITOR:
                        MyClassData._EditorInput_Left = ParameterInputValueString_Left;
                        break;
                    case EDIT_TYPE_LIST.FLAGS_EDITOR:
                        MyClassData._EditorInput_Left = ParameterInputValueFlags_Left;
                        break;
                    default:
                        MyClassData._EditorInput_Left = "";
                        break;
                }
                return MyClassData._EditorInput_Left;
            }
            set
            {
                // The raw string is stored first. It is then routed through the typed setter of
                // the active editor type, so the validation in those setters still runs.
                MyClassData._EditorInput_Left = (string)value;

                switch ((EDIT_TYPE_LIST)EditorType_Left)
                {
                    case EDIT_TYPE_LIST.CHECK_EDITOR:
                        {
                            string m = this.MyClassData._EditorInput_Left;

                            // The check is a case-insensitive substring test. Any text that
                            // contains the localized ON text becomes true, and every other text
                            // becomes false.
                            if (m.ToUpper().Contains(Localisation.Properties.ResStrings.TEXT_EIN.ToUpper()))
                            {
                                m = "true";
                            }
                            else
                            {
                                m = "false";
                            }
                            ParameterInputValueBoolean_Left = Convert.ToBoolean(m);
                        }
                        break;
                    case EDIT_TYPE_LIST.COMBO_EDITOR:
                        ParameterInputValueComboBox_Left = this.MyClassData._EditorInput_Left;
                        break;
                    case EDIT_TYPE_LIST.NUMERIC_EDITOR:
                        // Only what FirstWordOfString returns reaches the number setter and its
                        // validation.
                        ParameterInputValueNumber_Left = Utilities.Converter.FirstWordOfString(this.MyClassData._EditorInput_Left);
                        break;
                    case EDIT_TYPE_LIST.TEXT_EDITOR:
                        ParameterInputValueString_Left = this.MyClassData._EditorInput_Left;
                        break;
                    case EDIT_TYPE_LIST.FLAGS_EDITOR:
                        ParameterInputValueFlags_Left = this.MyClassData._EditorInput_Left;
                        break;

                    default:
                        // For an unhandled editor type, the text value is cleared instead of being
                        // left stale.
                        ParameterInputValueString_Left = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Asks which parameter sets to send and returns the matching option. Without the
        /// permission checked by IsEnableHersteller, no dialog is shown and the result is
        /// USER_PARAMETER_ONLY. Otherwise, a dialog offers the user parameters (pre-checked) plus
        /// the three adjustment sets. Cancelling gives INVALID_NO_SEND.
        /// </summary>
        public DE90_Parameter_DataClass.SEND_USB_OPTIONS SendUsbOptionDialog(VIEWS view)
        {
            DE90_Parameter_DataClass.SEND_USB_OPTIONS ret;
            if (GetData(view).IsEnableHersteller())
            {
                OptionsDialogViewModel m = new OptionsDialogViewModel
                {
                    IsVisbleCheckBox = true,
                    IsVisibleTextBox = false,
                    MessageText = Localisation.Properties.ResStrings.PARA_TEXT_SEND_PARAMETER,
                    TextCheckBox1 = Localisation.Properties.ResStrings.PARA_TEXT_ANWENDERPARAMETER,
                    IsCheckedCheckBox1 = true,
                    TextCheckBox2 = Localisation.Properties.ResStrings.PARA_TEXT_WERKSABGLEICH,
                    IsCheckedCheckBox2 = false,
                    TextCheckBox3 = Localisation.Properties.ResStrings.PARA_TEXT_DRUCKABGLEICH,
                    IsCheckedCheckBox3 = false,
                    TextCheckBox4 = Localisation.Properties.ResStrings.PARA_TEXT_DAC_ABGLEICH,
                    IsCheckedCheckBox4 = false,
                    TextCheckBox5 = ""
                };

                bool? dialogResult = this.dialogService.ShowDialog(this, m);
                // Only an explicit true counts as confirmed. A false result or a null result
                // (dialog closed) both lead to INVALID_NO_SEND.
                if (dialogResult == true)
                {
                    // The first checkbox is never read, so the base result is USER_PARAMETER_ONLY
                    // even if the user unticks it.
                    ret = DE90_Parameter_DataClass.SEND_USB_OPTIONS.USER_PARAMETER_ONLY;
                    if (m.IsCheckedCheckBox2)
                    {
                        ret = DE90_Parameter_DataClass.SEND_USB_OPTIONS.USER_MANUFACTURER;
                    }
                    // Later checks overwrite earlier ones. For example, boxes 2 and 3 give
                    // USER_MANUFACTURER_ADC, and box 4 alone gives USER_MANUFACTURER_DAC.
                    if (m.IsCheckedCheckBox3)
                    {
                        ret = DE90_Parameter_DataClass.SEND_USB_OPTIONS.USER_MANUFACTURER_ADC;
                    }
                    if (m.IsCheckedCheckBox4)
                    {
                        ret = DE90_Parameter_DataClass.SEND_USB_OPTIONS.USER_MANUFACTURER_DAC;
                    }
                    // Boxes 3 and 4 together override the single choices and give
                    // USER_MANUFACTURER_ADC_DAC, whether or not box 2 is also checked.
                    if (m.IsCheckedCheckBox3 && m.IsCheckedCheckBox4)
                    {
                        ret = DE90_Parameter_DataClass.SEND_USB_OPTIONS.USER_MANUFACTURER_ADC_DAC;
                    }
                }
                else
                {
                    ret = DE90_Parameter_DataClass.SEND_USB_OPTIONS.INVALID_NO_SEND;
                }
            }
            else
            {
                ret = DE90_Parameter_DataClass.SEND_USB_OPTIONS.USER_PARAMETER_ONLY;
            }

            return ret;
        }

        /// <summary>
        /// Setter/Getter for search input
        /// </summary>
        public string SearchTextLeft
        {
            get { return MyClassData._SearchTextLeft; }
            set
            {
                // The search text is stored without any filtering here. The notification lets any
                // filter bound to it react to the change.
                MyClassData._SearchTextLeft = (string)value;
                RaisePropertyChanged(() => this.SearchTextLeft);
            }
        }


        /// <summary>
        /// Init command Property parameter table execute on value change
        /// </summary>
        public RelayCommand<CellActivatedEventArgs> OnCellActivatedCommand_Right { get; private set; }
        /// <summary>
        /// Init command Property parameter table execute on value change
        /// </summary>
        public RelayCommand<CellActivatingEventArgs> OnCellActivatingCommand_Right { get; private set; }
        /// <summary>
        /// Init command Property parameter table execute on value change
        /// </summary>
        public RelayCommand<CellChangedEventArgs> CellChangedCommand_Right { get; private set; }
        /// <summary>
        /// Init command Property parameter table execute on value change
        /// </summary>
        public RelayCommand<EditModeStartingEventArgs> EditModeStartingCommand_Right { get; private set; }
        /// <summary>
        /// Init command Property parameter table execute on sorting
        /// </summary>
        public RelayCommand<SortingEventArgs> OnDataGridSortingCommand_Right { get; private set; }
        /// <summary>
        /// Init command Property parameter table execute on selection change
        /// </summary>
        public RelayCommand<SelectedItemsChangingEventArgs> OnSelectedItemsChangingCommand_Right { get; private set; }
        /// <summary>
        /// Init command Property parameter execute left mouse on table
        /// </summary>
        public RelayCommand<System.Windows.Input.MouseButtonEventArgs> OnPreviewMouseLeftButtonDownCommand_Right { get; private set; }

        /// <summary>
        /// Init command wind title bar
        /// </summary>
        public RelayCommand<object> LabelPresenter_Loaded_Command_Right { get; private set; }
        /// <summary>
        /// Init command Property move window (mouse ---> down left on window area) 
        /// </summary>
        public RelayCommand OnMouseLeftButtonDown_Right_Command { get; private set; }
        /// <summary>
        /// Init command Property execute MenuItemRight
        /// </summary>
        public RelayCommand OnButtonSubMenuDataGridRightCommand { get; private set; }
        /// <summary>
        /// Init command to simulate a de90_parameter
        /// </summary>
        public RelayCommand OnSimulationParameterRightCommand { get; private set; }
        /// <summary>
        /// Init command disconnect connection
        /// </summary>
        public RelayCommand OnDisconnectConnectionRightCommand { get; private set; }
        /// <summary>
        /// Init command reinit/rescan USB devices
        /// </summary>
        public RelayCommand OnRescanUSBRightCommand { get; private set; }
        /// <summary>
        /// Init command old switch button
        /// </summary>
        public RelayCommand OnSwitchButtonRightCommand { get; private set; }
        /// <summary>
        /// Init command switch button ON
        /// </summary>
        public RelayCommand NewOnSwitchButtonRightCommand { get; private set; }
        /// <summary>
        /// Init command switch button OFF
        /// </summary>
        public RelayCommand NewOffSwitchButtonRightCommand { get; private set; }
        /// <summary>
        /// Init command to commit the change
        /// </summary>
        public RelayCommand OnParameterChangedConfirmRightCommand { get; private set; }
        /// <summary>
        /// Init command to undo the change
        /// </summary>
        public RelayCommand OnParameterChangedResetRightCommand { get; private set; }
        /// <summary>
        /// Init command get change text
        /// </summary>
        public RelayCommand<System.Windows.Controls.TextChangedEventArgs> OnParameterTextInputChangedRightCommand { get; private set; }
        /// <summary>
        /// Init command get change text
        /// </summary>
        public RelayCommand<System.Windows.Controls.TextChangedEventArgs> OnNumberInput_TextChangedRightCommand { get; private set; }
        /// <summary>
        /// Init command execute JSON export
        /// </summary>
        public RelayCommand OnExportParameterRightCommand { get; private set; }
        /// <summary>
        /// Init command execute JSON import
        /// </summary>
        public RelayCommand OnImportParameterRightCommand { get; private set; }
        /// <summary>
        /// Init command execute mouse left click on some editor (flags - textbox, numeric - slider button)
        /// </summary>
        public RelayCommand<System.Windows.Input.MouseButtonEventArgs> OnClickParameterInputRightCommand { get; private set; }
        /// <summary>
        /// Init command execute copy button
        /// </summary>
        public RelayCommand OnParameterChangedCopyRightCommand { get; private set; }
        /// <summary>
        /// Init command execute connection button
        /// </summary>
        public RelayCommand OnButtonConnectParameterWindowRightCommand { get; private set; }
        /// <summary>
        /// Init command execute RESET
        /// </summary>
        public RelayCommand OnParameterInitRightCommand { get; private set; }
        /// <summary>
        /// Init command execute dynamic filter
        /// </summary>
        public RelayCommand OnClickDynFilterCommand { get; private set; }
    }
}
