/*
 * Shows each flag bit 2 to 15 of the left pane as three change-notifying properties: a checked
 * value, a label and a visibility flag. The data behind them comes from MyModel, which keeps
 * parameter data separately for the LEFT and RIGHT views. Helpers turn a view into its parameter
 * data, USB device and device info. A bit's label comes from the parameter definition's paired
 * ValueList and StringList, whose entries are bit masks tested with 1 << bitNo. The public
 * constructor must finish before UpdateCanExecuteChanged runs, because that method touches every
 * command the constructor creates, and serialization carries only MyClassData under one shared
 * key.
 */
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using valviRel.common_lib.Model;
using valviRel.de90_support_lib.Content.DynFilter.View;
using valviRel.de90_support_lib.Model;
using valviRel.DeviceInfo;
using MvvmDialogs;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;
using valviRel.de90_support_lib.Content.DynFilter.ViewModel;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    public partial class DE90_ParameteringUserControlViewModel : ViewModelBase, ISerializable
    {
        #region ViewModel variables

        /// <summary>
        /// Created once with the view model; readonly fixes the reference, not the object's
        /// content.
        /// </summary>
        private readonly BreadCrumb MyBreadCrumb = new BreadCrumb();

        /// <summary>
        /// The only member that GetObjectData writes and the deserialization constructor restores;
        /// everything else starts fresh after deserialization.
        /// </summary>
        public DE90_ParameteringUserControl_DataClass MyClassData = new DE90_ParameteringUserControl_DataClass();
        /// <summary>
        /// Holds the parameter data per view; GetData and NewData both go through it, so every flag
        /// and device lookup starts here.
        /// </summary>
        public DE90_Model MyModel = new DE90_Model();
        #endregion
        /// <summary>
        /// Readonly and fixed at 3 when the instance is created.
        /// </summary>
        private readonly int _ParameterNumberInput_Left_Nachkomma = 3;

        /// <summary>
        /// Resolved through the service locator on every read instead of being stored, so the
        /// instance used is whichever one the container hands out at that moment.
        /// </summary>
        private DE90_DynFilterUserControlViewModel DE90_DynFilterVM
        {
            get
            {
                return ServiceLocator.Current.GetInstance<DE90_DynFilterUserControlViewModel>();
            }
        }
        /// <summary>
        /// Returns the container's instance of this view model, which need not be this object, for
        /// example when this one was built by the deserialization constructor.
        /// </summary>
        public DE90_ParameteringUserControlViewModel Main
        {
            get
            {
                return ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();
            }
        }

        #region Flags

        #region 2
        /// <summary>
        /// As with every property in these regions, the setter stores the value and raises
        /// PropertyChanged even when the value is unchanged, so bindings refresh on every
        /// assignment; the expression form names the property in a way the compiler checks.
        /// </summary>
        public bool ParameterInputFlagValue_Bit2_Left
        {
            get { return _ParameterInputFlagValue_Bit2_Left; }
            set
            {
                _ParameterInputFlagValue_Bit2_Left = value;
                RaisePropertyChanged<bool>(() => ParameterInputFlagValue_Bit2_Left);
            }
        }

        /// <summary>
        /// A label of this kind is what GetInputFlagsText yields from the parameter definition; it
        /// is empty when no definition entry covers the bit.
        /// </summary>
        public string ParameterInputText_Bit2_Left
        {
            get { return _ParameterInputText_Bit2_Left; }
            set
            {
                _ParameterInputText_Bit2_Left = value;
                RaisePropertyChanged<string>(() => ParameterInputText_Bit2_Left);
            }
        }

        /// <summary>
        /// A plain bool rather than a Visibility value, so the view converts it when it shows or
        /// hides the bit's row.
        /// </summary>
        public bool VisibilityInputFlag_Bit2_Left
        {
            get { return _VisibilityInputFlag_Bit2_Left; }
            set
            {
                _VisibilityInputFlag_Bit2_Left = value;
                RaisePropertyChanged<bool>(() => VisibilityInputFlag_Bit2_Left);
            }
        }
        #endregion

        #region 3
        /// <summary>
        /// The same value, label and visibility trio as the bit 2 region; only the bit number in
        /// the names differs.
        /// </summary>
        public bool ParameterInputFlagValue_Bit3_Left
        {
            get { return _ParameterInputFlagValue_Bit3_Left; }
            set
            {
                _ParameterInputFlagValue_Bit3_Left = value;
                RaisePropertyChanged<bool>(() => ParameterInputFlagValue_Bit3_Left);
            }
        }

        public string ParameterInputText_Bit3_Left
        {
            get { return _ParameterInputText_Bit3_Left; }
            set
            {
                _ParameterInputText_Bit3_Left = value;
                RaisePropertyChanged<string>(() => ParameterInputText_Bit3_Left);
            }
        }

        public bool VisibilityInputFlag_Bit3_Left
        {
            get { return _VisibilityInputFlag_Bit3_Left; }
            set
            {
                _VisibilityInputFlag_Bit3_Left = value;
                RaisePropertyChanged<bool>(() => VisibilityInputFlag_Bit3_Left);
            }
        }
        #endregion

        #region 4
        public bool ParameterInputFlagValue_Bit4_Left
        {
            get { return _ParameterInputFlagValue_Bit4_Left; }
            set
            {
                _ParameterInputFlagValue_Bit4_Left = value;
                RaisePropertyChanged<bool>(() => ParameterInputFlagValue_Bit4_Left);
            }
        }

        public string ParameterInputText_Bit4_Left
        {
            get { return _ParameterInputText_Bit4_Left; }
            set
            {
                _ParameterInputText_Bit4_Left = value;
                RaisePropertyChanged<string>(() => ParameterInputText_Bit4_Left);
            }
        }

        public bool VisibilityInputFlag_Bit4_Left
        {
            get { return _VisibilityInputFlag_Bit4_Left; }
            set
            {
                _VisibilityInputFlag_Bit4_Left = value;
                RaisePropertyChanged<bool>(() => VisibilityInputFlag_Bit4_Left);
            }
        }
        #endregion

        #region 5
        public bool ParameterInputFlagValue_Bit5_Left
        {
            get { return _ParameterInputFlagValue_Bit5_Left; }
            set
            {
                _ParameterInputFlagValue_Bit5_Left = value;
                RaisePropertyChanged<bool>(() => ParameterInputFlagValue_Bit5_Left);
            }
        }

        public string ParameterInputText_Bit5_Left
        {
            get { return _ParameterInputText_Bit5_Left; }
            set
            {
                _ParameterInputText_Bit5_Left = value;
                RaisePropertyChanged<string>(() => ParameterInputText_Bit5_Left);
            }
        }

        public bool VisibilityInputFlag_Bit5_Left
        {
            get { return _VisibilityInputFlag_Bit5_Left; }
            set
            {
                _VisibilityInputFlag_Bit5_Left = value;
                RaisePropertyChanged<bool>(() => VisibilityInputFlag_Bit5_Left);
            }
        }
        #endregion

        #region 6
        public bool ParameterInputFlagValue_Bit6_Left
        {
            get { return _ParameterInputFlagValue_Bit6_Left; }
            set
            {
                _ParameterInputFlagValue_Bit6_Left = value;
                RaisePropertyChanged<bool>(() => ParameterInputFlagValue_Bit6_Left);
            }
        }

        public string ParameterInputText_Bit6_Left
        {
            get { return _ParameterInputText_Bit6_Left; }
            set
            {
                _ParameterInputText_Bit6_Left = value;
                RaisePropertyChanged<string>(() => ParameterInputText_Bit6_Left);
            }
        }

        public bool VisibilityInputFlag_Bit6_Left
        {
            get { return _VisibilityInputFlag_Bit6_Left; }
            set
            {
                _VisibilityInputFlag_Bit6_Left = value;
                RaisePropertyChanged<bool>(() => VisibilityInputFlag_Bit6_Left);
            }
        }
        #endregion

        #region 7
        public bool ParameterInputFlagValue_Bit7_Left
        {
            get { return _ParameterInputFlagValue_Bit7_Left; }
            set
            {
                _ParameterInputFlagValue_Bit7_Left = value;
                RaisePropertyChanged<bool>(() => ParameterInputFlagValue_Bit7_Left);
            }
        }

        public string ParameterInputText_Bit7_Left
        {
            get { return _ParameterInputText_Bit7_Left; }
            set
            {
                _ParameterInputText_Bit7_Left = value;
                RaisePropertyChanged<string>(() => ParameterInputText_Bit7_Left);
            }
        }

        public bool VisibilityInputFlag_Bit7_Left
        {
            get { return _VisibilityInputFlag_Bit7_Left; }
            set
            {
                _VisibilityInputFlag_Bit7_Left = value;
                RaisePropertyChanged<bool>(() => VisibilityInputFlag_Bit7_Left);
            }
        }
        #endregion

        #region 8
        public bool ParameterInputFlagValue_Bit8_Left
        {
            get { return _ParameterInputFlagValue_Bit8_Left; }
            set
            {
                _ParameterInputFlagValue_Bit8_Left = value;
                RaisePropertyChanged<bool>(() => ParameterInputFlagValue_Bit8_Left);
            }
        }

        public string ParameterInputText_Bit8_Left
        {
            get { return _ParameterInputText_Bit8_Left; }
            set
            {
                _ParameterInputText_Bit8_Left = value;
                RaisePropertyChanged<string>(() => ParameterInputText_Bit8_Left);
            }
        }

        public bool VisibilityInputFlag_Bit8_Left
        {
            get { return _VisibilityInputFlag_Bit8_Left; }
            set
            {
                _VisibilityInputFlag_Bit8_Left = value;
                RaisePropertyChanged<bool>(() => VisibilityInputFlag_Bit8_Left);
            }
        }
        #endregion

        #region 9
        public bool ParameterInputFlagValue_Bit9_Left
        {
            get { return _ParameterInputFlagValue_Bit9_Left; }
            set
            {
                _ParameterInputFlagValue_Bit9_Left = value;
                RaisePropertyChanged<bool>(() => ParameterInputFlagValue_Bit9_Left);
            }
        }

        public string ParameterInputText_Bit9_Left
        {
            get { return _ParameterInputText_Bit9_Left; }
            set
            {
                _ParameterInputText_Bit9_Left = value;
                RaisePropertyChanged<string>(() => ParameterInputText_Bit9_Left);
            }
        }

        public bool VisibilityInputFlag_Bit9_Left
        {
            get { return _VisibilityInputFlag_Bit9_Left; }
            set
            {
                _VisibilityInputFlag_Bit9_Left = value;
                RaisePropertyChanged<bool>(() => VisibilityInputFlag_Bit9_Left);
            }
        }
        #endregion

        #region 10
        public bool ParameterInputFlagValue_Bit10_Left
        {
            get { return _ParameterInputFlagValue_Bit10_Left; }
            set
            {
                _ParameterInputFlagValue_Bit10_Left = value;
                RaisePropertyChanged<bool>(() => ParameterInputFlagValue_Bit10_Left);
            }
        }

        public string ParameterInputText_Bit10_Left
        {
            get { return _ParameterInputText_Bit10_Left; }
            set
            {
                _ParameterInputText_Bit10_Left = value;
                RaisePropertyChanged<string>(() => ParameterInputText_Bit10_Left);
            }
        }

        public bool VisibilityInputFlag_Bit10_Left
        {
            get { return _VisibilityInputFlag_Bit10_Left; }
            set
            {
                _VisibilityInputFlag_Bit10_Left = value;
                RaisePropertyChanged<bool>(() => VisibilityInputFlag_Bit10_Left);
            }
        }
        #endregion

        #region 11
        public bool ParameterInputFlagValue_Bit11_Left
        {
            get { return _ParameterInputFlagValue_Bit11_Left; }
            set
            {
                _ParameterInputFlagValue_Bit11_Left = value;
                RaisePropertyChanged<bool>(() => ParameterInputFlagValue_Bit11_Left);
            }
        }

        public string ParameterInputText_Bit11_Left
        {
            get { return _ParameterInputText_Bit11_Left; }
            set
            {
                _ParameterInputText_Bit11_Left = value;
                RaisePropertyChanged<string>(() => ParameterInputText_Bit11_Left);
            }
        }

        public bool VisibilityInputFlag_Bit11_Left
        {
            get { return _VisibilityInputFlag_Bit11_Left; }
            set
            {
                _VisibilityInputFlag_Bit11_Left = value;
                RaisePropertyChanged<bool>(() => VisibilityInputFlag_Bit11_Left);
            }
        }
        #endregion

        #region 12
        public bool ParameterInputFlagValue_Bit12_Left
        {
            get { return _ParameterInputFlagValue_Bit12_Left; }
            set
            {
                _ParameterInputFlagValue_Bit12_Left = value;
                RaisePropertyChanged<bool>(() => ParameterInputFlagValue_Bit12_Left);
            }
        }

        public string ParameterInputText_Bit12_Left
        {
            get { return _ParameterInputText_Bit12_Left; }
            set
            {
                _ParameterInputText_Bit12_Left = value;
                RaisePropertyChanged<string>(() => ParameterInputText_Bit12_Left);
            }
        }

        public bool VisibilityInputFlag_Bit12_Left
        {
            get { return _VisibilityInputFlag_Bit12_Left; }
            set
            {
                _VisibilityInputFlag_Bit12_Left = value;
                RaisePropertyChanged<bool>(() => VisibilityInputFlag_Bit12_Left);
            }
        }
        #endregion

        #region 13
        public bool ParameterInputFlagValue_Bit13_Left
        {
            get { return _ParameterInputFlagValue_Bit13_Left; }
            set
            {
                _ParameterInputFlagValue_Bit13_Left = value;
                RaisePropertyChanged<bool>(() => ParameterInputFlagValue_Bit13_Left);
            }
        }

        public string ParameterInputText_Bit13_Left
        {
            get { return _ParameterInputText_Bit13_Left; }
            set
            {
                _ParameterInputText_Bit13_Left = value;
                RaisePropertyChanged<string>(() => ParameterInputText_Bit13_Left);
            }
        }

        public bool VisibilityInputFlag_Bit13_Left
        {
            get { return _VisibilityInputFlag_Bit13_Left; }
            set
            {
                _VisibilityInputFlag_Bit13_Left = value;
                RaisePropertyChanged<bool>(() => VisibilityInputFlag_Bit13_Left);
            }
        }
        #endregion

        #region 14
        public bool ParameterInputFlagValue_Bit14_Left
        {
            get { return _ParameterInputFlagValue_Bit14_Left; }
            set
            {
                _ParameterInputFlagValue_Bit14_Left = value;
                RaisePropertyChanged<bool>(() => ParameterInputFlagValue_Bit14_Left);
            }
        }

        public string ParameterInputText_Bit14_Left
        {
            get { return _ParameterInputText_Bit14_Left; }
            set
            {
                _ParameterInputText_Bit14_Left = value;
                RaisePropertyChanged<string>(() => ParameterInputText_Bit14_Left);
            }
        }

        public bool VisibilityInputFlag_Bit14_Left
        {
            get { return _VisibilityInputFlag_Bit14_Left; }
            set
            {
                _VisibilityInputFlag_Bit14_Left = value;
                RaisePropertyChanged<bool>(() => VisibilityInputFlag_Bit14_Left);
            }
        }

        #endregion

        #region 15
        /// <summary>
        /// With bitNo 15 the mask 1 &lt;&lt; 15 is 32768, the top bit of a 16-bit value.
        /// </summary>
        public bool ParameterInputFlagValue_Bit15_Left
        {
            get { return _ParameterInputFlagValue_Bit15_Left; }
            set
            {
                _ParameterInputFlagValue_Bit15_Left = value;
                RaisePropertyChanged<bool>(() => ParameterInputFlagValue_Bit15_Left);
            }
        }

        public string ParameterInputText_Bit15_Left
        {
            get { return _ParameterInputText_Bit15_Left; }
            set
            {
                _ParameterInputText_Bit15_Left = value;
                RaisePropertyChanged<string>(() => ParameterInputText_Bit15_Left);
            }
        }

        public bool VisibilityInputFlag_Bit15_Left
        {
            get { return _VisibilityInputFlag_Bit15_Left; }
            set
            {
                _VisibilityInputFlag_Bit15_Left = value;
                RaisePropertyChanged<bool>(() => VisibilityInputFlag_Bit15_Left);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Walks v_liste in order and counts only the entries whose mask has bit no set; when that
        /// count equals no at a matching entry, it returns s_liste[count] and v_liste[count] and
        /// stops. If no entry qualifies, v_ret stays 0 and s_ret stays empty. Example with no = 0
        /// and v_liste [1, 2, 4]: entry 1 has bit 0 and count is 0, so the result is 1 with
        /// s_liste[0].
        /// </summary>
        private void GetStringListItem(int no, List<int> v_liste, List<string> s_liste, out int v_ret, out string s_ret)
        {
            int count = 0;
            v_ret = 0;
            s_ret = "";

            foreach (int item in v_liste)
            {
                // 1 << no builds the mask for bit no; no = 3 gives 8, so an entry of 12 matches
                // and an entry of 4 does not.
                if ((item & (1 << no)) != 0)
                {
                    if (count == no)
                    {
                        s_ret = s_liste[count];
                        v_ret = v_liste[count];
                        return;
                    }
                    // Only matching entries advance count; entries without the bit are skipped
                    // uncounted.
                    count++;
                }
            }
        }

        /// <summary>
        /// Ermittelt den Flag-Wert für den Parameter ParameterInputFlagValue_Bit0
        /// </summary>
        /// <param name="view"></param>
        /// <param name="dgi"></param>
        private string GetFlagText(enums.VIEWS view, DataGridItem dgi, int bitNo)
        {
            string ret = "";
            int value = 0;
            string text = "";

            // Without a selected row nothing is read and the flag property keeps its previous
            // value.
            if (dgi != null)
            {
                DE90_Parameter_DataClass Parameter_DataClass = this.GetData(view);

                // dgi.Index is text; it is parsed to an int and cast to the parameter-list enum
                // that GetParameter expects.
                DE90_ParameterListe.DE90_PARAMETER_LISTE index = (DE90_ParameterListe.DE90_PARAMETER_LISTE)valviRel.Utilities.Converter.StringToInt32(dgi.Index);
                DE90_ParameterItem parm = Parameter_DataClass.GetParameter(index);
                DE90_ParameterDefineItem parm_define = parm.ParamDefine;
                // The parameter's current value is stored as a string and is parsed to an unsigned
                // 32-bit number so it can be masked.
                UInt32 parm_param = Utilities.Converter.StringToUInt32(parm.ParameterValue);

                // Only UINT16 parameters are treated as flag sets here; other types leave the flag
                // property unchanged.
                if (parm_define.Type == DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.UINT16)
                {
                    List<string> stringListe = parm_define.StringList;
                    List<int> valueListe = parm_define.ValueList;

                    // Looks up the definition entry for bit 0; the mask it returns is then tested
                    // against the parameter value.
                    GetStringListItem(0, valueListe, stringListe, out value, out text);
                    // Any overlap counts as set. Mask 4 against parameter value 6 gives 4, so the
                    // box is checked; against 3 it gives 0, so the box is cleared. If no entry was
                    // found, value is 0 and the result is false.
                    ParameterInputFlagValue_Bit0_Left = (value & parm_param) != 0 ? true : false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Ermittelt den Flag-Text für das Bit bitNo des Parameters
        /// </summary>
        /// <param name="parm"></param>
        /// <param name="bitNo"></param>
        /// <returns></returns>
        private string GetInputFlagsText(DE90_ParameterItem parm, int bitNo)
        {
            // Scans every definition entry and overwrites text at each match, so when several
            // masks contain the bit the last one in the list wins. With ValueList [1, 4, 5] and
            // bitNo 2, entries 1 and 2 match and StringList[2] is returned. The result is empty
            // when no mask has the bit. The lists are indexed in parallel, so StringList needs at
            // least as many entries as ValueList.
            string text = "";
            List<int> valueListe = parm.ParamDefine.ValueList;
            List<string> stringListe = parm.ParamDefine.StringList;

            for (int i = 0; i < valueListe.Count; i++)
            {
                if ((valueListe[i] & (1 << bitNo)) != 0)
                {
                    text = stringListe[i];
                }
            }

            return text;
        }

        /// <summary>
        /// Ermittelt den Text und den InputBox-Value
        /// für das Bit bitNo des Parameters der ParameterEdit-Seite
        /// </summary>
        /// <param name="view"></param>
        /// <param name="dgi"></param>
        private void GetInputFlags(enums.VIEWS view, DataGridItem dgi, int bitNo, out string text, out bool? bValue)
        {
            // Out parameters must be assigned on every path, so both start with defaults: an empty
            // text and a null value, which SetStringBit would write as "x".
            text = "";
            bValue = null;

            if (dgi != null)
            {
                // The same row-to-enum conversion as in GetFlagText, done before the view's data
                // is fetched.
                DE90_ParameterListe.DE90_PARAMETER_LISTE index = (DE90_ParameterListe.DE90_PARAMETER_LISTE)valviRel.Utilities.Converter.StringToInt32(dgi.Index);

                DE90_Parameter_DataClass Parameter_DataClass = this.GetData(view);

                // GetData returns null for the INVALID view, so a pane that is not selected yields
                // the defaults.
                if (Parameter_DataClass != null)
                {

                    DE90_ParameterItem parm = Parameter_DataClass.GetParameter(index);

                    if (parm != null)
                    {
                        // The bit's state comes from the parameter item itself through GetBit, which
                        // returns a nullable bool.
                        bValue = parm.GetBit(bitNo);

                        DE90_ParameterDefineItem parm_define = parm.ParamDefine;
                        UInt32 parm_param = Utilities.Converter.StringToUInt32(parm.ParameterValue);

                        // The label is looked up from the definition lists and does not depend on
                        // the bit's current value.
                        text = GetInputFlagsText(parm, bitNo);
                    }
                }
            }
        }

        /// <summary>
        /// Setzt im Bit-String das Zeichen für das Bit bitNo auf "1", "0" oder "x"
        /// </summary>
        /// <param name="src"></param>
        /// <param name="bitNo"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private string SetStringBit(string src, int bitNo, bool? value)
        {
            // Bit 0 is the rightmost character, so the character replaced sits at index length -
            // bitNo - 1. Example: src "0000", bitNo 1 and value true give left "00" and right "0",
            // so the result is "0010".
            int length = src.Length;
            string ret = "";

            // A bit number outside the string returns an empty string, not src unchanged, so
            // callers must pass a string at least bitNo + 1 characters long.
            if (bitNo >= 0 && bitNo < length)
            {
                string left = src.Substring(0, length - bitNo - 1);
                // Starts as "x" and is overwritten only for a definite true or false, so null maps
                // to "x".
                string bit = "x";

                if (value == true)
                {
                    bit = "1";
                }
                if (value == false)
                {
                    bit = "0";
                }

                // Skips exactly the one replaced character, so the result has the same length as
                // src.
                string right = src.Substring(length - bitNo);
                ret = left + bit + right;
            }

            return ret;
        }

        #region Command implementation

        /// <summary>
        /// Created in the public constructor together with their execute and can-execute handlers;
        /// the private setter keeps them fixed after that.
        /// </summary>
        public RelayCommand OnClickedOpenDynFilterCommand { get; private set; }

        public RelayCommand OnClickedSaveDynFilterCommand { get; private set; }

        /// <summary>
        /// Its enabled state is re-queried only when UpdateCanExecuteChanged runs, like the other
        /// two dynamic-filter commands.
        /// </summary>
        public RelayCommand OnClickedPrintDynFilterCommand { get; private set; }

        #endregion

        #region Serializable deserialze constructor
        /**
        * The special constructor is used to deserialize values.
        */
        public DE90_ParameteringUserControlViewModel(SerializationInfo info, StreamingContext context)
        {
            //Reset the property value using the GetValue method.
            MyClassData = (DE90_ParameteringUserControl_DataClass)info.GetValue("pvm_ClassData", typeof(DE90_ParameteringUserControl_DataClass));
        }
        #endregion

        #region Serializable public interface
        /// <summary>
        /// The key "pvm_ClassData" must match the one the deserialization constructor reads. That
        /// constructor restores only MyClassData; the commands, dialog service and icons that the
        /// public constructor sets up are not created on that path.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("pvm_ClassData", MyClassData);
        }
        #endregion

        #region Create the ParameteringUserControlViewModel

        /// <summary>
        /// Initializes a new instance of the ParameteringUserControlViewModel class.
        /// the current IDialogService implementation.
        /// use dialogService to MessageBox
        /// </summary>
        [PreferredConstructor]
        public DE90_ParameteringUserControlViewModel(IDialogService dialogService)
        {
            // PreferredConstructor makes the MVVM Light container build the view model through
            // this constructor when it resolves it, passing in the registered IDialogService.
            this.dialogService = dialogService;

            // Reads the edit icon from application resources, so Application.Current must exist
            // and hold the resource when the view model is built.
            LoadEditIcons();

            // Get UserGroupIndex
            UserGroupIndex = Application_Settings.Settings.UserGroupIndex;

            // The left and right command sets are created before the dynamic-filter commands.
            // UpdateCanExecuteChanged calls RaiseCanExecuteChanged on all of them, so it must not
            // run before this constructor completes.
            InitCommandsLeft();
            InitCommandsRight();
            // Each RelayCommand pairs an action with its can-execute check; bound controls
            // re-query the check when RaiseCanExecuteChanged fires.
            OnClickedOpenDynFilterCommand = new RelayCommand(OnClickedOpenDynFilterAction,
                                                OnClickedOpenDynFilterCanExecute);
            OnClickedSaveDynFilterCommand = new RelayCommand(OnClickedSaveDynFilterAction,
                                                    OnClickedSaveDynFilterCanExecute);
            OnClickedPrintDynFilterCommand = new RelayCommand(OnClickedPrintDynFilterAction,
                                                    OnClickedPrintDynFilterCanExecute);
        }
        #endregion

        #region Helper
        /// <summary>
        /// Maps a view to its parameter data; INVALID returns null without asking MyModel, so
        /// callers must check for null before use.
        /// </summary>
        public DE90_Parameter_DataClass GetData(enums.VIEWS view)
        {
            if (view != enums.VIEWS.INVALID)
            {
                return MyModel.GetParameterData(view);
            }

            return null;
        }

        /// <summary>
        /// Null comes back at any of three points: an INVALID view with no data, parameter data
        /// with no source USB device, or whatever that device's GetDeviceInfo returns.
        /// </summary>
        public DeviceInfoClass GetDeviceInfo(enums.VIEWS view)
        {
            DeviceInfoClass ret = null;

            DE90_Parameter_DataClass data = GetData(view);
            if (data != null)
            {
                // The device is taken from the parameter data, not from MyUSBDevice_Left or
                // MyUSBDevice_Right, so it reflects where the loaded data came from.
                USBItem device = data.GetSourceUSBDevice();
                if (device != null)
                {
                    ret = device.GetDeviceInfo();
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads the per-pane device fields directly; INVALID or any other view value returns null.
        /// Both checks run, but since the views are distinct at most one matches.
        /// </summary>
        public USBItem GetUSBDevice(enums.VIEWS view)
        {
            USBItem ret = null;

            if (view == enums.VIEWS.LEFT) { ret = MyUSBDevice_Left; }
            if (view == enums.VIEWS.RIGHT) { ret = MyUSBDevice_Right; }

            return ret;
        }

        /// <summary>
        /// Resets the given view's data in MyModel, then clears the pane link and chooses which
        /// pane is selected.
        /// </summary>
        public void NewData(enums.VIEWS view)
        {
            MyModel.NewData(view);
            // ConnectedParameterWindow goes back to INVALID whichever view was renewed.
            ConnectedParameterWindow = enums.VIEWS.INVALID;

            // Unterscheidung der selektierten Paramter Seite
            if (GetData(enums.VIEWS.LEFT).DataValid == true)
            {
                // Only the LEFT pane is checked: valid left data selects it, otherwise no pane is
                // selected, even when the right pane holds valid data.
                SelectedParameterWindow = enums.VIEWS.LEFT;
            }
            else
            {
                SelectedParameterWindow = enums.VIEWS.INVALID;
            }
        }
        #endregion

        #region Icons
        private void LoadEditIcons()
        {
            // FindResource searches the application resources and throws when the key is missing;
            // the as-cast yields null if the resource is not a DrawingImage.
            DrawingImage obj1 = Application.Current.FindResource("BRIDALIA_valviRel_icn_W_EditDrawingImage") as DrawingImage;
            DrawingImage_Edit = obj1;
            DrawingImage obj2 = Application.Current.FindResource("BRIDALIA_valviRel_icn_W_EditLockedDrawingImage") as DrawingImage;
        }
        #endregion

        /// <summary>
        /// Re-queries can-execute for every command of both panes and of the dynamic-filter dialog,
        /// so bound buttons re-evaluate their enabled state; every command must already exist, or
        /// the call throws.
        /// </summary>
        public void UpdateCanExecuteChanged()
        {
            OnDisconnectConnectionLeftCommand.RaiseCanExecuteChanged();
            OnSimulationParameterLeftCommand.RaiseCanExecuteChanged();
            OnRescanUSBLeftCommand.RaiseCanExecuteChanged();
            OnImportParameterLeftCommand.RaiseCanExecuteChanged();
            OnExportParameterLeftCommand.RaiseCanExecuteChanged();

            // The right-pane commands mirror the left ones above and are refreshed in the same
            // call.
            OnDisconnectConnectionRightCommand.RaiseCanExecuteChanged();
            OnSimulationParameterRightCommand.RaiseCanExecuteChanged();
            OnRescanUSBRightCommand.RaiseCanExecuteChanged();
            OnImportParameterRightCommand.RaiseCanExecuteChanged();
            OnExportParameterRightCommand.RaiseCanExecuteChanged();

            OnButtonConnectParameterWindowLeftCommand.RaiseCanExecuteChanged();
            OnButtonConnectParameterWindowRightCommand.RaiseCanExecuteChanged();

            // The three dynamic-filter commands are created last in the constructor and are
            // refreshed last here.
            OnClickedOpenDynFilterCommand.RaiseCanExecuteChanged();
            OnClickedSaveDynFilterCommand.RaiseCanExecuteChanged();
            OnClickedPrintDynFilterCommand.RaiseCanExecuteChanged();
        }
    }
}
