/*
 * Lets a device-parameter screen edit the right input's flags as a string of characters, one per
 * bit, and fetch a device file from cloud storage. Each of bits 0 to 15 has an Off and an On
 * RelayCommand. InitCommandsFlagsInput_Right must run before the view binds to them, because until
 * then the command properties are null. Each command's action first writes the bit's bool
 * property, then rewrites ParameterInputValueFlags_Right through SetStringBit, so the bound bool
 * and the flag string change together. Each bit also has caption and visibility properties that
 * raise change notifications through ViewModelBase for WPF bindings.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

using System.Runtime.Serialization;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    public partial class DE90_ParameteringUserControlViewModel : ViewModelBase, ISerializable
    {
        /// <summary>
        /// Turns the serial number into a URL with Serial2CloudUrl, then hands that URL and the
        /// destination path to a NextCloudClient. The bool from Download_ToFile is returned
        /// unchanged, so callers learn whether the download worked only from that value.
        /// </summary>
        public bool CopyFileFromCloud(common_lib.Model.enums.VIEWS view, string dest_file, string serialNumber)
        {
            // The URL is built before any client is created, so anything Serial2CloudUrl does with
            // an unexpected serial number happens before a download is attempted.
            string url = Serial2CloudUrl(serialNumber);
            // A new client instance is created on every call rather than kept in a field of the
            // view model.
            return new Cloud.NextCloudClient().Download_ToFile(url, dest_file);
        }

        /*------------------------------------------------------------------------------------------*/
        #region Input - Right
        /*------------------------------------------------------------------------------------------*/

        #region  Commands
        /*------------------------------------------------------------------------------------------*/
        public RelayCommand OnSwitchButtonOff_Bit0_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit1_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit2_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit3_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit4_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit5_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit6_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit7_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit8_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit9_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit10_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit11_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit12_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit13_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit14_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOff_Bit15_RightCommand { get; private set; }        
        /// <summary>
        /// The On commands mirror the Off commands above them. Each pair targets the same bit
        /// number, so one bit can be driven from two separate buttons instead of through one toggle
        /// command.
        /// </summary>
        public RelayCommand OnSwitchButtonOn_Bit0_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit1_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit2_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit3_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit4_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit5_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit6_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit7_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit8_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit9_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit10_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit11_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit12_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit13_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit14_RightCommand { get; private set; }        
        public RelayCommand OnSwitchButtonOn_Bit15_RightCommand { get; private set; }

        /*------------------------------------------------------------------------------------------*/
        private void InitCommandsFlagsInput_Right()
        {
            // Every command wraps the action of the same name, and false is passed as the second
            // argument. No can-execute predicate is given, so each command always reports that it
            // can run and the view never disables the buttons through it.
            OnSwitchButtonOff_Bit0_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit0_RightAction, false);            
            OnSwitchButtonOff_Bit1_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit1_RightAction, false);            
            OnSwitchButtonOff_Bit2_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit2_RightAction, false);            
            OnSwitchButtonOff_Bit3_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit3_RightAction, false);            
            OnSwitchButtonOff_Bit4_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit4_RightAction, false);            
            OnSwitchButtonOff_Bit5_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit5_RightAction, false);            
            OnSwitchButtonOff_Bit6_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit6_RightAction, false);            
            OnSwitchButtonOff_Bit7_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit7_RightAction, false);            
            OnSwitchButtonOff_Bit8_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit8_RightAction, false);            
            OnSwitchButtonOff_Bit9_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit9_RightAction, false);            
            OnSwitchButtonOff_Bit10_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit10_RightAction, false);            
            OnSwitchButtonOff_Bit11_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit11_RightAction, false);            
            OnSwitchButtonOff_Bit12_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit12_RightAction, false);            
            OnSwitchButtonOff_Bit13_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit13_RightAction, false);            
            OnSwitchButtonOff_Bit14_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit14_RightAction, false);            
            OnSwitchButtonOff_Bit15_RightCommand = new RelayCommand(OnSwitchButtonOff_Bit15_RightAction, false);            
            // The On commands are built in the same order as the Off ones, from bit 0 to bit 15. A
            // new bit needs a property, an action and a line in this method before its button does
            // anything.
            OnSwitchButtonOn_Bit0_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit0_RightAction, false);            
            OnSwitchButtonOn_Bit1_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit1_RightAction, false);            
            OnSwitchButtonOn_Bit2_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit2_RightAction, false);            
            OnSwitchButtonOn_Bit3_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit3_RightAction, false);            
            OnSwitchButtonOn_Bit4_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit4_RightAction, false);            
            OnSwitchButtonOn_Bit5_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit5_RightAction, false);            
            OnSwitchButtonOn_Bit6_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit6_RightAction, false);            
            OnSwitchButtonOn_Bit7_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit7_RightAction, false);            
            OnSwitchButtonOn_Bit8_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit8_RightAction, false);            
            OnSwitchButtonOn_Bit9_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit9_RightAction, false);            
            OnSwitchButtonOn_Bit10_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit10_RightAction, false);            
            OnSwitchButtonOn_Bit11_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit11_RightAction, false);            
            OnSwitchButtonOn_Bit12_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit12_RightAction, false);            
            OnSwitchButtonOn_Bit13_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit13_RightAction, false);            
            OnSwitchButtonOn_Bit14_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit14_RightAction, false);            
            OnSwitchButtonOn_Bit15_RightCommand = new RelayCommand(OnSwitchButtonOn_Bit15_RightAction, false);
        }
        #endregion


        /*------------------------------------------------------------------------------------------*/
        #region Bit0 ObservableProperty

        public bool ParameterInputFlagValue_Bit0_Right_old
        {
            // Reads bit 0 straight from ParameterInputValueFlags_Right rather than from a backing
            // field, treating the last character of the string as bit 0.
            get
            {
                // BitNo picks the bit to read; changing it to n reads the character n places from
                // the right end.
                int BitNo = 0;
                bool value;

                // The result stays false whenever the string is null, empty or too short to hold
                // this bit, so the getter never throws on those inputs.
                value = false;
                // The flag string is read once into a local, so the null check, the length check
                // and the indexing all use the same value.
                string sFilter = ParameterInputValueFlags_Right;
                if (sFilter != null)
                {
                    if (sFilter.Length > 0)
                    {
                        // Bits count from the right end. For "0101" (length 4) and BitNo 0, the
                        // index is 4 - 0 - 1 = 3, the final '1', so the result is true. With BitNo
                        // 3 the index would be 0, the leading '0', giving false.
                        int sLength = sFilter.Length - BitNo - 1;
                        // A negative index means the string has fewer than BitNo + 1 characters.
                        // For bit 0 this can't occur once the length is above zero, but the same
                        // test covers higher bit numbers.
                        if (sLength >= 0)
                        {

                            // Only the character '1' counts as set; '0' or any other character
                            // reads as false.
                            value = sFilter[sLength] == '1';
                        }

                    }
                }

                return value;
            }
            set
            {
                int BitNo = 0;
                string sNew = ParameterInputValueFlags_Right;
                if (sNew.Length > 0)
                {
                    int sLength = sNew.Length - BitNo - 1;
                    if (sLength >= 0)
                    {
                        string sOut = "";
                        for (int i = 0; i < sNew.Length; i++)
                        {
                            if (i != sLength)
                                sOut += sNew[i].ToString();
                            else
                                sOut += (value ? '1' : '0').ToString();
                        }
                        ParameterInputValueFlags_Right = sOut;

                    }
                }
            }
        }

        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit0_RightAction()
        {
            // The bool property is assigned first and raises its own notification. Only then is
            // the flag string rewritten, so a handler on the bool's change still sees the old
            // string.
            ParameterInputFlagValue_Bit0_Right = false;
             // SetStringBit receives the current flag string, the bit number 0 and false. Its
             // return value becomes the new ParameterInputValueFlags_Right, so that property's
             // setter runs after the bool has changed.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 0, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit1_RightAction()
        {
            ParameterInputFlagValue_Bit1_Right = false;
             // The literal 1 passed to SetStringBit must match the Bit1 property set on the line
             // above. If only one of them is changed, the bound bool and the flag string would
             // describe different bits.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 1, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit2_RightAction()
        {
            ParameterInputFlagValue_Bit2_Right = false;
             // Same two-step update for bit 2: first the bound bool, then the string through
             // SetStringBit with bit number 2 and false.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 2, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit3_RightAction()
        {
            ParameterInputFlagValue_Bit3_Right = false;
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 3, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit4_RightAction()
        {
            ParameterInputFlagValue_Bit4_Right = false;
             // Each action reads ParameterInputValueFlags_Right fresh before calling SetStringBit,
             // so clearing bit 4 builds on whatever earlier commands left in the string.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 4, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit5_RightAction()
        {
            ParameterInputFlagValue_Bit5_Right = false;
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 5, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit6_RightAction()
        {
            ParameterInputFlagValue_Bit6_Right = false;
             // Clearing bit 6 when it is already clear still assigns both properties again, so
             // their change notifications fire anyway.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 6, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit7_RightAction()
        {
            ParameterInputFlagValue_Bit7_Right = false;
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 7, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit8_RightAction()
        {
            ParameterInputFlagValue_Bit8_Right = false;
             // Bit 8 is the highest bit whose value, caption and visibility properties appear in
             // this part of the class; the actions for bits 9 to 15 follow the same pattern.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 8, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit9_RightAction()
        {
            ParameterInputFlagValue_Bit9_Right = false;
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 9, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit10_RightAction()
        {
            ParameterInputFlagValue_Bit10_Right = false;
             // Bit 10 follows the same order: the bool property
             // ParameterInputFlagValue_Bit10_Right is set to false, then the string is rebuilt
             // with bit number 10.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 10, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit11_RightAction()
        {
            ParameterInputFlagValue_Bit11_Right = false;
             // The bit number 11 here has to agree with the Bit11 command that
             // InitCommandsFlagsInput_Right binds to this action.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 11, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit12_RightAction()
        {
            ParameterInputFlagValue_Bit12_Right = false;
             // Bit 12 is cleared the same way; no other bit's property is touched, so the other
             // bools keep their values even though the whole string is reassigned.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 12, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit13_RightAction()
        {
            ParameterInputFlagValue_Bit13_Right = false;
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 13, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit14_RightAction()
        {
            ParameterInputFlagValue_Bit14_Right = false;
             // Bit 14 uses the same pair of assignments; only the number literal and the property
             // name differ from the other Off actions.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 14, false);
        }
        /// <summary>
        /// Clears the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOff_Bit15_RightAction()
        {
            ParameterInputFlagValue_Bit15_Right = false;
             // Bit 15 is the last bit the commands cover, so any flag string handled by these
             // actions is expected to hold at most sixteen meaningful positions.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 15, false);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit0_RightAction()
        {
            // The On actions repeat the Off pattern with true. Setting the bool first means any
            // handler bound to it runs before the string changes.
            ParameterInputFlagValue_Bit0_Right = true;
             // Passing true asks SetStringBit for bit 0 set; its result replaces the whole flag
             // string rather than changing one character in place.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 0, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit1_RightAction()
        {
            ParameterInputFlagValue_Bit1_Right = true;
             // For bit 1 the bool and the SetStringBit call both carry true; switching one of them
             // without the other would leave the display and the string out of step.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 1, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit2_RightAction()
        {
            ParameterInputFlagValue_Bit2_Right = true;
             // Bit 2 is set with the same two assignments. Repeated presses of the On button
             // reassign the same values each time.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 2, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit3_RightAction()
        {
            ParameterInputFlagValue_Bit3_Right = true;
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 3, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit4_RightAction()
        {
            ParameterInputFlagValue_Bit4_Right = true;
             // As in every action, ParameterInputValueFlags_Right is both the input and the target
             // of this statement, so the update for bit 4 is based on the latest string.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 4, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit5_RightAction()
        {
            ParameterInputFlagValue_Bit5_Right = true;
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 5, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit6_RightAction()
        {
            ParameterInputFlagValue_Bit6_Right = true;
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 6, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit7_RightAction()
        {
            ParameterInputFlagValue_Bit7_Right = true;
             // Bit 7's On action mirrors OnSwitchButtonOff_Bit7_RightAction, differing only in
             // true versus false.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 7, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit8_RightAction()
        {
            ParameterInputFlagValue_Bit8_Right = true;
             // Bit 8 is set through its bool property first; that property's setter raises a
             // notification for ParameterInputFlagValue_Bit8_Right before the string changes.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 8, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit9_RightAction()
        {
            ParameterInputFlagValue_Bit9_Right = true;
             // Bit 9 sets ParameterInputFlagValue_Bit9_Right and then the string with bit number
             // 9, in the same order as the lower bits.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 9, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit10_RightAction()
        {
            ParameterInputFlagValue_Bit10_Right = true;
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 10, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit11_RightAction()
        {
            ParameterInputFlagValue_Bit11_Right = true;
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 11, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit12_RightAction()
        {
            ParameterInputFlagValue_Bit12_Right = true;
             // Setting bit 12 leaves the other bool properties untouched, even though the whole
             // flag string is reassigned.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 12, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit13_RightAction()
        {
            ParameterInputFlagValue_Bit13_Right = true;
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 13, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit14_RightAction()
        {
            ParameterInputFlagValue_Bit14_Right = true;
             // Bit 14 follows the same pattern, with the literal 14 matching the property name.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 14, true);
        }
        /// <summary>
        /// Sets the flag and updates the flag string.
        /// </summary>
        private void OnSwitchButtonOn_Bit15_RightAction()
        {
            ParameterInputFlagValue_Bit15_Right = true;
             // The last On action sets bit 15 and completes the set of thirty-two actions wired up
             // in InitCommandsFlagsInput_Right.
             ParameterInputValueFlags_Right = SetStringBit(ParameterInputValueFlags_Right, 15, true);
        }
        /// <summary>
        /// Value of the flag.
        /// </summary>
        public bool ParameterInputFlagValue_Bit0_Right
        {
            // Returns the stored field, not a value parsed from the flag string. If
            // ParameterInputValueFlags_Right is changed by code other than these actions, this
            // bool keeps its last assigned value until something sets it again.
            get { return _ParameterInputFlagValue_Bit0_Right; }
            set
            {
                // The setter raises the notification on every assignment, even when the new value
                // equals the old one. The lambda form lets MVVM Light take the property name from
                // the expression, so renaming the property keeps the notification in step.
                _ParameterInputFlagValue_Bit0_Right = value; RaisePropertyChanged(() => ParameterInputFlagValue_Bit0_Right);
            }
        }

        /// <summary>
        /// Flag title.
        /// </summary>
        public string ParameterInputText_Bit0_Right
        {
            // Holds the caption for bit 0 exactly as assigned; null and empty strings are stored
            // without any check.
            get { return _ParameterInputText_Bit0_Right; }
            set
            {
                // Assigning the caption notifies the view right away, so captions can be changed
                // after the screen is shown.
                _ParameterInputText_Bit0_Right = value; RaisePropertyChanged(() => ParameterInputText_Bit0_Right);
            }
        }


        /// <summary>
        /// The flag is shown or not shown on the GUI.
        /// </summary>
        public bool VisibilityInputFlag_Bit0_Right
        {
            // A plain bool rather than a WPF Visibility value, so the view decides how true and
            // false map onto showing or hiding the flag.
            get { return _VisibilityInputFlag_Bit0_Right; }
            set
            {
                // Every assignment raises the change, so setting the same visibility twice still
                // makes bindings read the value again.
                _VisibilityInputFlag_Bit0_Right = value; RaisePropertyChanged(() => VisibilityInputFlag_Bit0_Right);
            }
        }

        #endregion  // Bit0 ObservableProperty

        /*------------------------------------------------------------------------------------------*/
        #region Bit1 ObservableProperty


        /// <summary>
        /// Value of the flag.
        /// </summary>
        public bool ParameterInputFlagValue_Bit1_Right
        {
            // Bit 1's value follows the same stored-field pattern as bit 0: it reflects the last
            // assignment, not a live read of the flag string.
            get { return _ParameterInputFlagValue_Bit1_Right; }
            set
            {
                _ParameterInputFlagValue_Bit1_Right = value; RaisePropertyChanged(() => ParameterInputFlagValue_Bit1_Right);
            }
        }

        /// <summary>
        /// Flag title.
        /// </summary>
        public string ParameterInputText_Bit1_Right
        {
            // The bit 1 caption is stored exactly as given and shown through the binding after the
            // notification below.
            get { return _ParameterInputText_Bit1_Right; }
            set
            {
                _ParameterInputText_Bit1_Right = value; RaisePropertyChanged(() => ParameterInputText_Bit1_Right);
            }
        }


        /// <summary>
        /// The flag is shown or not shown on the GUI.
        /// </summary>
        public bool VisibilityInputFlag_Bit1_Right
        {
            // Visibility for bit 1 is independent of its value, so a hidden flag can still be set
            // or cleared through its commands.
            get { return _VisibilityInputFlag_Bit1_Right; }
            set
            {
                _VisibilityInputFlag_Bit1_Right = value; RaisePropertyChanged(() => VisibilityInputFlag_Bit1_Right);
            }
        }

        #endregion  // Bit1 ObservableProperty

        /*------------------------------------------------------------------------------------------*/
        #region Bit2 ObservableProperty


        /// <summary>
        /// Value of the flag.
        /// </summary>
        public bool ParameterInputFlagValue_Bit2_Right
        {
            // OnSwitchButtonOff_Bit2_RightAction and OnSwitchButtonOn_Bit2_RightAction assign this
            // property before they rewrite the flag string.
            get { return _ParameterInputFlagValue_Bit2_Right; }
            set
            {
                _ParameterInputFlagValue_Bit2_Right = value; RaisePropertyChanged(() => ParameterInputFlagValue_Bit2_Right);
            }
        }

        /// <summary>
        /// Flag title.
        /// </summary>
        public string ParameterInputText_Bit2_Right
        {
            // Caption for bit 2; nothing here checks it or ties it to the flag's value.
            get { return _ParameterInputText_Bit2_Right; }
            set
            {
                _ParameterInputText_Bit2_Right = value; RaisePropertyChanged(() => ParameterInputText_Bit2_Right);
            }
        }


        /// <summary>
        /// The flag is shown or not shown on the GUI.
        /// </summary>
        public bool VisibilityInputFlag_Bit2_Right
        {
            // Bit 2's visibility flag, bound the same way as the lower bits and notified on every
            // set.
            get { return _VisibilityInputFlag_Bit2_Right; }
            set
            {
                _VisibilityInputFlag_Bit2_Right = value; RaisePropertyChanged(() => VisibilityInputFlag_Bit2_Right);
            }
        }

        #endregion  // Bit2 ObservableProperty

        /*------------------------------------------------------------------------------------------*/
        #region Bit3 ObservableProperty


        /// <summary>
        /// Value of the flag.
        /// </summary>
        public bool ParameterInputFlagValue_Bit3_Right
        {
            // Bit 3's value is written only by its two actions within this part of the class, and
            // each write raises a notification.
            get { return _ParameterInputFlagValue_Bit3_Right; }
            set
            {
                _ParameterInputFlagValue_Bit3_Right = value; RaisePropertyChanged(() => ParameterInputFlagValue_Bit3_Right);
            }
        }

        /// <summary>
        /// Flag title.
        /// </summary>
        public string ParameterInputText_Bit3_Right
        {
            get { return _ParameterInputText_Bit3_Right; }
            set
            {
                _ParameterInputText_Bit3_Right = value; RaisePropertyChanged(() => ParameterInputText_Bit3_Right);
            }
        }


        /// <summary>
        /// The flag is shown or not shown on the GUI.
        /// </summary>
        public bool VisibilityInputFlag_Bit3_Right
        {
            get { return _VisibilityInputFlag_Bit3_Right; }
            set
            {
                _VisibilityInputFlag_Bit3_Right = value; RaisePropertyChanged(() => VisibilityInputFlag_Bit3_Right);
            }
        }

        #endregion  // Bit3 ObservableProperty

        /*------------------------------------------------------------------------------------------*/
        #region Bit4 ObservableProperty


        /// <summary>
        /// Value of the flag.
        /// </summary>
        public bool ParameterInputFlagValue_Bit4_Right
        {
            // Bit 4's value property; the field behind it starts at the bool default, false, until
            // something assigns it.
            get { return _ParameterInputFlagValue_Bit4_Right; }
            set
            {
                _ParameterInputFlagValue_Bit4_Right = value; RaisePropertyChanged(() => ParameterInputFlagValue_Bit4_Right);
            }
        }

        /// <summary>
        /// Flag title.
        /// </summary>
        public string ParameterInputText_Bit4_Right
        {
            get { return _ParameterInputText_Bit4_Right; }
            set
            {
                _ParameterInputText_Bit4_Right = value; RaisePropertyChanged(() => ParameterInputText_Bit4_Right);
            }
        }


        /// <summary>
        /// The flag is shown or not shown on the GUI.
        /// </summary>
        public bool VisibilityInputFlag_Bit4_Right
        {
            get { return _VisibilityInputFlag_Bit4_Right; }
            set
            {
                _VisibilityInputFlag_Bit4_Right = value; RaisePropertyChanged(() => VisibilityInputFlag_Bit4_Right);
            }
        }

        #endregion  // Bit4 ObservableProperty

        /*------------------------------------------------------------------------------------------*/
        #region Bit5 ObservableProperty


        /// <summary>
        /// Value of the flag.
        /// </summary>
        public bool ParameterInputFlagValue_Bit5_Right
        {
            // Bit 5's value follows the same pattern: the field is read directly and the setter
            // always notifies.
            get { return _ParameterInputFlagValue_Bit5_Right; }
            set
            {
                _ParameterInputFlagValue_Bit5_Right = value; RaisePropertyChanged(() => ParameterInputFlagValue_Bit5_Right);
            }
        }

        /// <summary>
        /// Flag title.
        /// </summary>
        public string ParameterInputText_Bit5_Right
        {
            get { return _ParameterInputText_Bit5_Right; }
            set
            {
                _ParameterInputText_Bit5_Right = value; RaisePropertyChanged(() => ParameterInputText_Bit5_Right);
            }
        }


        /// <summary>
        /// The flag is shown or not shown on the GUI.
        /// </summary>
        public bool VisibilityInputFlag_Bit5_Right
        {
            get { return _VisibilityInputFlag_Bit5_Right; }
            set
            {
                _VisibilityInputFlag_Bit5_Right = value; RaisePropertyChanged(() => VisibilityInputFlag_Bit5_Right);
            }
        }

        #endregion  // Bit5 ObservableProperty

        /*------------------------------------------------------------------------------------------*/
        #region Bit6 ObservableProperty


        /// <summary>
        /// Value of the flag.
        /// </summary>
        public bool ParameterInputFlagValue_Bit6_Right
        {
            // Bit 6's value property, kept in step with the string only because the bit 6 actions
            // set both.
            get { return _ParameterInputFlagValue_Bit6_Right; }
            set
            {
                _ParameterInputFlagValue_Bit6_Right = value; RaisePropertyChanged(() => ParameterInputFlagValue_Bit6_Right);
            }
        }

        /// <summary>
        /// Flag title.
        /// </summary>
        public string ParameterInputText_Bit6_Right
        {
            get { return _ParameterInputText_Bit6_Right; }
            set
            {
                _ParameterInputText_Bit6_Right = value; RaisePropertyChanged(() => ParameterInputText_Bit6_Right);
            }
        }


        /// <summary>
        /// The flag is shown or not shown on the GUI.
        /// </summary>
        public bool VisibilityInputFlag_Bit6_Right
        {
            get { return _VisibilityInputFlag_Bit6_Right; }
            set
            {
                _VisibilityInputFlag_Bit6_Right = value; RaisePropertyChanged(() => VisibilityInputFlag_Bit6_Right);
            }
        }

        #endregion  // Bit6 ObservableProperty

        /*------------------------------------------------------------------------------------------*/
        #region Bit7 ObservableProperty


        /// <summary>
        /// Value of the flag.
        /// </summary>
        public bool ParameterInputFlagValue_Bit7_Right
        {
            // Bit 7's value property; the notification names ParameterInputFlagValue_Bit7_Right,
            // matching the property itself.
            get { return _ParameterInputFlagValue_Bit7_Right; }
            set
            {
                _ParameterInputFlagValue_Bit7_Right = value; RaisePropertyChanged(() => ParameterInputFlagValue_Bit7_Right);
            }
        }

        /// <summary>
        /// Flag title.
        /// </summary>
        public string ParameterInputText_Bit7_Right
        {
            get { return _ParameterInputText_Bit7_Right; }
            set
            {
                _ParameterInputText_Bit7_Right = value; RaisePropertyChanged(() => ParameterInputText_Bit7_Right);
            }
        }


        /// <summary>
        /// The flag is shown or not shown on the GUI.
        /// </summary>
        public bool VisibilityInputFlag_Bit7_Right
        {
            get { return _VisibilityInputFlag_Bit7_Right; }
            set
            {
                _VisibilityInputFlag_Bit7_Right = value; RaisePropertyChanged(() => VisibilityInputFlag_Bit7_Right);
            }
        }

        #endregion  // Bit7 ObservableProperty

        /*------------------------------------------------------------------------------------------*/
        #region Bit8 ObservableProperty


        /// <summary>
        /// Value of the flag.
        /// </summary>
        public bool ParameterInputFlagValue_Bit8_Right
        {
            // Bit 8's value property, the last value property in this part; the bit 8 actions
            // assign it before changing the flag string.
            get { return _ParameterInputFlagValue_Bit8_Right; }
            set
            {
                _ParameterInputFlagValue_Bit8_Right = value; RaisePropertyChanged(() => ParameterInputFlagValue_Bit8_Right);
            }
        }

        /// <summary>
        /// Flag title.
        /// </summary>
        public string ParameterInputText_Bit8_Right
        {
            // Caption for bit 8, stored and notified like the captions for the lower bits.
            get { return _ParameterInputText_Bit8_Right; }
            set
            {
                _ParameterInputText_Bit8_Right = value; RaisePropertyChanged(() => ParameterInputText_Bit8_Right);
            }
        }


        /// <summary>
        /// The flag is shown or not shown on the GUI.
        /// </summary>
        public bool VisibilityInputFlag_Bit8_Right
        {
            // Visibility of bit 8; like the others, it has no link to the flag string or to the
            // bit's value.
            get { return _VisibilityInputFlag_Bit8_Right; }
            set
            {
                // The notification runs after the field is written, so a binding that reads the
                // property during the event sees the new value.
                _VisibilityInputFlag_Bit8_Right = value; RaisePropertyChanged(() => VisibilityInputFlag_Bit8_Right);
            }
        }

        #endregion  // Bit8 ObservableProperty

        #endregion  // Input - Right
    }
}
