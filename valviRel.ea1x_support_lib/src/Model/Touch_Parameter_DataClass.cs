/*
 * Holds one EA1x device's parameter set in memory and moves it between the device's serial link, a
 * text configuration file and the data-grid views. ReceiveData and OpenDataFile fill MyParameters
 * and set DataValid; the lookups by device index and all setters return empty, null or false until
 * DataValid is true. SaveDataFile, SendData and CheckDevice read the list back out. Display
 * helpers combine the values of related parameters, such as each channel's function, unit and
 * range parameters, to derive names, units, limits and side-menu visibility. Added or edited
 * values pass through ValidateValueForOlderFirmware, and password parameters are mirrored into
 * DevicePasswords as they arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using System.Xml.Serialization;


using valviRel.DeviceInfo;
using valviRel.Communication.USB;
using valviRel.Communication.SIO;
using valviRel.Communication;
using valviRel.common_lib.Model;


using System.IO;
using System.Runtime.Serialization;
using valviRel.Utilities;
using valviRel.Localisation.Properties;
using valviRel.Localisation;
using valviRel.UserAuthentification;

using valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.Application_Settings;

namespace valviRel.ea1x_support_lib.Model
{
	/// <summary>
	/// Uses a custom ISerializable pair. GetObjectData writes the device info, the parameter list
	/// and the search under fixed keys, and the (SerializationInfo, StreamingContext) constructor
	/// reads the same keys back, so a key rename has to be made on both sides.
	/// </summary>
	[Serializable]
	public class Touch_Parameter_DataClass : DataClassBase, ISerializable
	{
        /// <summary>
        /// Device header data. ReceiveData and ReadMeasuringValues replace it with the object they
        /// are given, and AnalyseHeader fills it in place. It is read for the firmware checks in
        /// the older-firmware rule and in the send methods.
        /// </summary>
        private DeviceInfoClass MyDeviceInfo;
        /// <summary>
        /// Parameters in the order they were received or read from file. List positions (the
        /// ...FromListIndex methods, OrderIndex in the grid) refer to this order. Device indexes
        /// are searched linearly, and the first match wins.
        /// </summary>
        private List<ParameterItem> MyParameters = new List<ParameterItem>();
        private MeasuringValueClass MyMeasuring;

        /// <summary>
        /// Four hash slots filled by SaveDevicePassword from parameters flagged
        /// IsParameterPassword. It is not serialized; the deserialization constructor rebuilds it
        /// from the restored parameters.
        /// </summary>
        public List<valviRel.UserAuthentification.EA1x.UserNameItem> DevicePasswords = new List<valviRel.UserAuthentification.EA1x.UserNameItem>();


        /// <summary>
        /// Only one source is held at a time: each SetSource overload clears the other kind of
        /// source when it sets its own.
        /// </summary>
        private USBItem SourceUSBDevice;
        private string SourceFilename;

        private Touch_Data_Search MySearch;
        /// <summary>
        /// Lookup table that attaches a Define to each parsed parameter and supplies display names
        /// and channels by device index.
        /// </summary>
        private TouchDefinesClass MyParameterDefines = new TouchDefinesClass();

        public UserAuthentication MyUserAuthentication;

        /// <summary>
        /// Set by OpenDataFile only when the opened path equals the configured offline reference
        /// file for the device type. Every open that reaches the offline check resets it first,
        /// including one for a missing file.
        /// </summary>
        public bool OfflineModus = false;

        /// <summary>
        /// The numeric values are the codes read from the 16-bit type field of the serial stream.
        /// The member names are written into the configuration file and parsed back from it.
        /// Changing either one changes the matching format.
        /// </summary>
        public enum PARAMETER_TYPE_LIST
        {
            TYPE_DOUBLE = 0,
            TYPE_STRING = 6,
            TYPE_UINT8 = 5,
            TYPE_UINT16 = 3,
            TYPE_UINT32 = 2,
            TYPE_DOUBLE_ARR = 7,
            TYPE_INVALID = 0xFF,
        };

        /// <summary>
        /// Values are compared with each channel's function parameter (32, 64, 96, 128, see
        /// GetAEFunction). GetUnit and GetMBMin/GetMBMax compare the raw strings "0" to "6" against
        /// these same positions, so the member order must stay as it is.
        /// </summary>
        public enum AE_FUNKTIONEN
		{
			LINEAR = 0,
			RADIZIERT,
			DURCHFLUSS,
			TABELLE,
			MATH_FUNKTION,
			DYN_FILTER,
			DIFFERENZ,
		}

		/// <summary>
		/// Read as one byte from the serial stream and as the words ENABLE/DISABLE in the file.
		/// Only ENABLE parameters are packed for sending.
		/// </summary>
		public enum WRITE_ENABLE_LIST
		{
			DISABLE = 0,
			ENABLE,
		}

		/// <summary>
		/// Values from FAIL_INPUT onward line up with the 1-based positions of the entries in
		/// TouchDefinesClass.HARDWARE_CHECK. CheckDevice casts the position of a mismatching entry
		/// to this enum, so reordering either list changes the reported failure.
		/// </summary>
		public enum CheckDeviceResult
		{
            OK = 0,
            FAIL_INPUT,
            FAIL_RELAY,
            FAIL_MODBUS,
            FAIL_FF62,
            FAIL_DYN_FILTER,
            FAIL_FIRMWARE,
        }

		/// <summary>
		/// Positions of the words in a parameter block's descriptor line after splitting on ';' and
		/// space, for example parameter, NUMBER, TYPE_STRING, 32, ENABLE, 2. AnalyseData advances
		/// through these positions one word at a time.
		/// </summary>
		private enum CFG_WORD_LIST
		{
			PARAMETER_TEXT = 0,
			NUMBER_TEXT,
			PARAMETER_TYPE,
			STRING_LENGTH,
			ENABLE_DISABLE,
			ACCESS_LEVEL,
		};

        /// <summary>
        /// Calls the base first so its fields go in under the base's own keys. The parameter list
        /// and the search object are stored as whole objects, so their types must be serializable
        /// as well.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Touch_Parameter_DataClass_DeviceInfo", this.MyDeviceInfo, typeof(DeviceInfoClass));
            info.AddValue("Touch_Parameter_DataClass_MyParameters", this.MyParameters, typeof(List<ParameterItem>));
            info.AddValue("Touch_Parameter_DataClass_SearchText", this.MySearch, typeof(Touch_Data_Search));
        }

        /// <summary>
        /// Deserialization path. It reads the base keys directly instead of chaining a base
        /// deserialization constructor, and it creates the measuring and authentication objects
        /// fresh. It then replays SaveDevicePassword over the restored list to rebuild
        /// DevicePasswords. AssignedView is not stored, so it comes back as none, and the offline
        /// options then fall back to the LEFT settings.
        /// </summary>
        public Touch_Parameter_DataClass(SerializationInfo info, StreamingContext context)
        {
            MyParameters = new List<ParameterItem>();
            // These key names must match the ones the base class writes in its GetObjectData.
            this.DataValid = (bool)info.GetValue("DataClass_Base_DataValid", typeof(bool));
            this.Filename = (string)info.GetValue("DataClassBase_Filename", typeof(string));
            this.MyDeviceInfo = (DeviceInfoClass)info.GetValue("Touch_Parameter_DataClass_DeviceInfo", typeof(DeviceInfoClass));
            this.MyParameters = (List<ParameterItem>)info.GetValue("Touch_Parameter_DataClass_MyParameters", typeof(List<ParameterItem>));
            this.MySearch = (Touch_Data_Search)info.GetValue("Touch_Parameter_DataClass_SearchText", typeof(Touch_Data_Search));
            MyMeasuring = new MeasuringValueClass();
            MyUserAuthentication = new UserAuthentication(valviRel.UserAuthentification.UserAuthentication.UserClassesListe.CROPA);
            foreach (ParameterItem p in MyParameters)
                SaveDevicePassword(p);
        }

        private valviRel.common_lib.Model.enums.VIEWS AssignedView = enums.VIEWS.none;

        /// <summary>
        /// Creates a fresh, empty instance bound to a view. DataValid stays false until a receive
        /// or an open succeeds, and SetSource(string.Empty) records that there is neither a USB
        /// device nor a file as the source.
        /// </summary>
        public Touch_Parameter_DataClass(DeviceInfoClass deviceInfo, enums.VIEWS view)
		{
            this.MyDeviceInfo = deviceInfo;
            this.AssignedView = view;
            MyParameters = new List<ParameterItem>();
            MyMeasuring = new MeasuringValueClass();
            MyUserAuthentication = new UserAuthentication(valviRel.UserAuthentification.UserAuthentication.UserClassesListe.CROPA);
            this.DataValid = false;
            this.Filename = "";
            SetSource(string.Empty);
        }

        private Touch_SelectedParameterItem_DataClass _SelectedItemLeft;

        /// <summary>
        /// Current selection of the owning view. InitTable reads SelectedDataGridItem from it, so
        /// this must be set before InitTable is called.
        /// </summary>
        public Touch_SelectedParameterItem_DataClass SelectedItem
        {
            set { _SelectedItemLeft = value; }
            get { return _SelectedItemLeft; }
        }

        public void SetSource(USBItem usb)
        {
            SourceUSBDevice = usb;
            SourceFilename = string.Empty;
        }

        public void SetSource(string fn)
        {
            SourceUSBDevice = null;
            SourceFilename = fn;
        }

        public string GetSourceFilename()
        {
            return SourceFilename;
        }

        public USBItem GetSourceUSBDevice()
        {
            return SourceUSBDevice;
        }

        /// <summary>
        /// Empty until data is valid, so keys and captions built from it stay empty for an instance
        /// with nothing loaded.
        /// </summary>
        public string DeviceType
        {
            get
            {
                if (this.DataValid)
                {
                    return MyDeviceInfo.DeviceType;
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Unlike DeviceType, this is not guarded by DataValid; it reads straight from
        /// MyDeviceInfo.
        /// </summary>
        public override string SerialNumber
        {
            get { return MyDeviceInfo.SerialNumber; }
        }

        /// <summary>
        /// Once data is valid, taken from the display string of parameter 305. DeviceKey appends it
        /// in parentheses when it is not empty.
        /// </summary>
        public override string Designator
        {
            get
            {
                if (this.DataValid)
                {
                    return GetParameterFromParameterIndex(305).ValueString;
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Returns the NUL character (char 0) for null or empty input, so an empty revision still
        /// adds one character to HardwareRevision instead of being skipped.
        /// </summary>
        private char GetLastChar(string str)
        {
            if (!string.IsNullOrEmpty(str))
                return str[(str.Length - 1)];
            return (char)(0);
        }

        /// <summary>
        /// The leading empty string makes each + a string concatenation; without it the char
        /// operands would be added as numbers. For revisions ending in 3, 1, 2 and 1 the result is
        /// "3121".
        /// </summary>
        public override string HardwareRevision
        {
            get
            {
                return ""
                + GetLastChar(MyDeviceInfo.HwRevCPU)
                + GetLastChar(MyDeviceInfo.HwRevIO)
                + GetLastChar(MyDeviceInfo.HwRevLCD)
                + GetLastChar(MyDeviceInfo.HwRevRelais)
                ;
            }
        }

        public override string FirmwareVersionString
        {
            get { return MyDeviceInfo.FwRev; }
        }

        /// <summary>
        /// Today's date from the local clock, in the current culture's short date pattern. It does
        /// not come from the device or the file.
        /// </summary>
        public override string ActualDate
        {
            get
            {
                DateTime dt = DateTime.Now;
                return dt.Date.ToShortDateString();
            }
        }

        /// <summary>
        /// Builds a key only for valid data. With DeviceType EA15, serial 123 and designator Tank
        /// it yields "EA15__123 (Tank)"; without a designator it is "EA15__123".
        /// </summary>
        public override string DeviceKey
        {
            get
            {
                string key = "";
                if (this.DataValid == true)
                {
                    key = MyDeviceInfo.DeviceType + "__" + this.SerialNumber;
                    if (!string.IsNullOrEmpty(this.Designator))
                    {
                        key += " (" + Designator + ")";
                    }
                }
                return key;
            }
        }

        /// <summary>
        /// Null when no data is loaded. IsEnableDataTreeItem returns false for every entry in that
        /// case.
        /// </summary>
        public FirmwareVersion GetFWVersion()
        {
            if (this.DataValid)
            {
                return new FirmwareVersion(MyDeviceInfo.FwRev);
            }
            return null;
        }

        /// <summary>
        /// Returns the first string value of the first parameter with a matching device index. It
        /// gives an empty string when data is invalid or no parameter matches, and unit helpers
        /// such as GetLinUnit pass that empty result on as "no unit". The matched parameter must
        /// hold at least one value.
        /// </summary>
        public string GetParameterValueFromParameterIndex(int index)
        {
            if (!this.DataValid)
                return "";
            string value = "";
            foreach (ParameterItem param in MyParameters)
            {
                if (param.Index == index)
                {
                    value = param.Value[0];
                    break;
                }
            }
            return value;
        }

        /// <summary>
        /// Same linear search, but it returns the ParameterItem itself, or null. Several callers in
        /// this class dereference the result at once (for example .Define), so they need the index
        /// to exist.
        /// </summary>
        public ParameterItem GetParameterFromParameterIndex(int index)
        {
            if (!this.DataValid)
                return null;
            ParameterItem item = null;
            foreach (ParameterItem param in MyParameters)
            {
                if (param.Index == index)
                {
                    item = param;
                    break;
                }
            }
            return (item);
        }


        /// <summary>
        /// One flag per position; positions 0 to 3 are valid.
        /// </summary>
        private bool[] _ParameterAssignmentChanged = new bool[4];

        public void SetParameterAssignmentChanged(int index, bool value)
        {
            _ParameterAssignmentChanged[index] = value;
        }

        /// <summary>
        /// Writes only when the incoming text differs from the stored first value, and returns true
        /// only in that case. The text first passes ValidateValueForOlderFirmware, so on firmware
        /// below 1.40, setting an MR_FUNCTION parameter to "4" stores "0" and still returns true.
        /// Text2Bin then refreshes the parameter's binary form.
        /// </summary>
        public bool SetParameterValueFromParameterIndex(int index, string value)
        {
            if (!this.DataValid)
                return false;
            bool set = false;
            foreach (ParameterItem param in MyParameters)
            {
                if (param.Index == index)
                {
                    if (param.Value[0] != value)
                    {
                        param.Value[0] = ValidateValueForOlderFirmware(index, value);
                        param.Text2Bin();
                        set = true;
                        break;
                    }
                }
            }

            return set;
        }

        /// <summary>
        /// Replaces a table parameter's contents entirely. ValueDoubleArray becomes count×2, and
        /// Value gets one "left; right;" string per row, formatted with Convert.ToString in the
        /// current culture; rows (4, 0) and (20, 100) give "4; 0;" and "20; 100;". It returns true
        /// whenever the index exists, even if the rows are unchanged, and it skips the
        /// older-firmware rule.
        /// </summary>
        public bool SetParameterValueFromParameterIndex(int index, TableItems value)
        {
            if (!this.DataValid)
                return false;
            bool set = false;
            foreach (ParameterItem param in MyParameters)
            {
                if (param.Index == index)
                {
                    param.ValueDoubleArray = new double[value.Count, 2];
                    param.Value = new List<string>();
                    string strTemp = "";
                    for (int i = 0; i < value.Count; i++)
                    {
                        TableItem ti = value.GetAt(i);
                        param.ValueDoubleArray[i, 0] = ti.LeftValue;
                        param.ValueDoubleArray[i, 1] = ti.RightValue;
                        strTemp = Convert.ToString(ti.LeftValue) + "; " + Convert.ToString(ti.RightValue) + ";";
                        param.Value.Add(strTemp);
                    }
                    param.Text2Bin();
                    set = true;
                    break;
                }
            }
            return set;
        }

        /// <summary>
        /// Positional access: index counts list entries, not device indexes. Positions at or past
        /// the end give an empty string.
        /// </summary>
        public string GetParameterValueFromListIndex(int index)
        {
            if (index >= MyParameters.Count)
                return "";
            if (!this.DataValid)
                return "";
            string value = MyParameters[index].Value[0];
            return value;
        }

        /// <summary>
        /// Positional version of SetParameterValueFromParameterIndex, with the same comparison,
        /// older-firmware rule, Text2Bin call and return value. The firmware rule is applied with
        /// the stored parameter's own device index.
        /// </summary>
        public bool SetParameterValueFromListIndex(int index, string value)
        {
            if (index >= MyParameters.Count)
                return false;
            if (!this.DataValid)
                return false;
            bool set = false;
            if (MyParameters[index].Value[0] != value)
            {
                MyParameters[index].Value[0] = ValidateValueForOlderFirmware(MyParameters[index].Index, value);
                MyParameters[index].Text2Bin();
                set = true;
            }
            return set;

        }

        /// <summary>
        /// Does not check DataValid, unlike the other lookups, so ReceiveData and OpenDataFile can
        /// walk the list before they set the flag. Positions past the end give null.
        /// </summary>
        public ParameterItem GetParameterFromListIndex(int index)
        {
            if (index > (MyParameters.Count - 1))
                return null;
            return MyParameters[index];
        }

        public int ParameterCount
        {
            get { return MyParameters.Count; }
        }

        /// <summary>
        /// Maps the parameter's access level LEVEL0 to LEVEL6 onto the matching field of the user
        /// profile at accessLevenIndex in AccessLevelClass.UserProfiles. Any other level yields
        /// READ_ONLY. GetDataGridItem passes its own accessLevelIndex here.
        /// </summary>
        public valviRel.UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST GetAccess(ParameterItem p, int accessLevenIndex)
        {

            valviRel.UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST acl = valviRel.UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST.READ_ONLY;
            valviRel.UserAuthentification.EA1x.AccessLevelClass.UserProfile up = valviRel.UserAuthentification.EA1x.AccessLevelClass.UserProfiles[accessLevenIndex];
            switch (p.AccessLevel)
            {
                case ParameterItem.ACCESS_LEVEL_LIST.LEVEL0:
                    acl = up.AccessLevel0;
                    break;
                case ParameterItem.ACCESS_LEVEL_LIST.LEVEL1:
                    acl = up.AccessLevel1;
                    break;
                case ParameterItem.ACCESS_LEVEL_LIST.LEVEL2:
                    acl = up.AccessLevel2;
                    break;
                case ParameterItem.ACCESS_LEVEL_LIST.LEVEL3:
                    acl = up.AccessLevel3;
                    break;
                case ParameterItem.ACCESS_LEVEL_LIST.LEVEL4:
                    acl = up.AccessLevel4;
                    break;
                case ParameterItem.ACCESS_LEVEL_LIST.LEVEL5:
                    acl = up.AccessLevel5;
                    break;
                case ParameterItem.ACCESS_LEVEL_LIST.LEVEL6:
                    acl = up.AccessLevel6;
                    break;
                default:
                    acl = valviRel.UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST.READ_ONLY;
                    break;
            }
            return (acl);
        }

        /// <summary>
        /// Applies the same rule as ValidateValueForOlderFirmware to the stored first value, in
        /// place. On firmware older than 1.40 (Compare returns Minor), a value above 2 in any of
        /// the four MR_FUNCTION parameters becomes "0". Without device info nothing changes.
        /// </summary>
        public void CheckParameterForOlderFirmware(ref ParameterItem param)
        {
            int index = param.Index;

            if (MyDeviceInfo != null)
            {
                if (new FirmwareVersion(MyDeviceInfo.FwRev).Compare(new FirmwareVersion("1.40")) == FirmwareVersion.CompareResult.Minor)
                {

                    if (index == TouchDefinesClass.MR_FUNCTION[0] ||
                               index == TouchDefinesClass.MR_FUNCTION[1] ||
                               index == TouchDefinesClass.MR_FUNCTION[2] ||
                               index == TouchDefinesClass.MR_FUNCTION[3]
                            )
                    {
                        double value = Converter.StringToDouble(param.Value[0], -1);
                        if (value > 2)
                            param.Value[0] = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value to store for a device index. On firmware below 1.40, the MR_FUNCTION
        /// parameters accept only values up to 2: "1" passes through and "3" becomes "0". Every
        /// other index, newer firmware, or missing device info returns the input unchanged.
        /// </summary>
        public string ValidateValueForOlderFirmware(int Index, string value)
        {
            string ret = value;
            if (MyDeviceInfo != null)
            {
                if (new FirmwareVersion(MyDeviceInfo.FwRev).Compare(new FirmwareVersion("1.40")) == FirmwareVersion.CompareResult.Minor)
                {
                    if (Index == TouchDefinesClass.MR_FUNCTION[0] ||
                               Index == TouchDefinesClass.MR_FUNCTION[1] ||
                               Index == TouchDefinesClass.MR_FUNCTION[2] ||
                               Index == TouchDefinesClass.MR_FUNCTION[3]
                            )
                    {
                        double nvalue = Converter.StringToDouble(value, -1);
                        if (nvalue > 2)
                            ret = "0";
                    }
                }
            }
            return (ret);
        }

        /// <summary>
        /// Entry point for every parsed parameter, from both ReceiveData and AnalyseData. It
        /// normalises the first value for older firmware, runs the in-place check, appends the
        /// parameter without looking for duplicates, and records passwords. Because lookups return
        /// the first match, a repeated device index keeps the earlier entry visible.
        /// </summary>
        public override void AddParameter(ParameterItem p)
        {
            if (p.Value.Count > 0)
            {
                string newValue = ValidateValueForOlderFirmware(p.Index, p.Value[0]);
                p.Value[0] = newValue;
            }

            CheckParameterForOlderFirmware(ref p);
            MyParameters.Add(p);

            SaveDevicePassword(p);
        }

        /// <summary>
        /// Four empty UserNameItem slots, one per password parameter.
        /// </summary>
        private void InitPasswordData()
        {
            DevicePasswords = new List<valviRel.UserAuthentification.EA1x.UserNameItem>()
            {
                new valviRel.UserAuthentification.EA1x.UserNameItem(),new valviRel.UserAuthentification.EA1x.UserNameItem(),
                new valviRel.UserAuthentification.EA1x.UserNameItem(),new valviRel.UserAuthentification.EA1x.UserNameItem()
            };
        }

        /// <summary>
        /// The slot number is the device index minus 518, so password parameters 518 to 521 fill
        /// slots 0 to 3; for example, 520 goes to slot 2. The list is reset to four empty slots
        /// whenever it holds fewer than four, as happens on the first call for a new or
        /// deserialized instance.
        /// </summary>
        public void SaveDevicePassword(ParameterItem p)
        {
            if (p.IsParameterPassword)
            {
                int pw_index = p.Index - 518;

                if (DevicePasswords.Count < 4)
                {
                    InitPasswordData();
                }
                DevicePasswords[pw_index].HashValue = p.Value[0];
            }
        }

        /// <summary>
        /// Copies the hash of each slot in slot order. Gives an empty list when DevicePasswords is
        /// null.
        /// </summary>
        public List<string> GetPasswords()
        {
            List<string> pwhash = new List<string>();

            if (DevicePasswords != null)
            {
                foreach (var item in DevicePasswords)
                {
                    pwhash.Add(item.HashValue);
                }
            }

            return (pwhash);
        }

        /// <summary>
        /// Filled by ReadMeasuringValues; both constructors create it fresh.
        /// </summary>
        public MeasuringValueClass MeasuringValues
        {
            get { return MyMeasuring; }
        }

        public override int GetParameterCount()
        {
            return (MyParameters.Count);
        }

        /// <summary>
        /// Clears validity first so the lookups stop returning old data, then empties the list.
        /// </summary>
        public override void ClearParameters()
        {
            this.DataValid = false;
            MyParameters.Clear();
        }

        /// <summary>
        /// Reads the whole parameter set over the device's COM port into a fresh list. The response
        /// is parsed record by record, and a record that cannot be parsed stops the loop and marks
        /// the read invalid. A second pass converts each parameter with Text2Bin and tags unknown
        /// ones. DataValid ends up true only if bytes arrived, every record parsed, at least one
        /// parameter exists and every Text2Bin succeeded.
        /// </summary>
        public override bool ReceiveData(DeviceInfoClass deviceInfo)
        {
            bool valid = false;
            byte[] RxBytes = new byte[Touch_SioIO_Class.SIO_BUFFER_LENGTH];
            Touch_Parameter_DataClass dc = this;
            // A null device info returns false before any state changes. Otherwise it replaces
            // MyDeviceInfo, even if the read then fails.
            if (deviceInfo != null)
                MyDeviceInfo = deviceInfo;
            else
                return (false);
            Touch_SioIO_Class SioIOClass = new Touch_SioIO_Class(deviceInfo.ComPort, false);
            // Clearing here sets DataValid to false, so the lookups by device index return nothing
            // while the list is rebuilt.
            dc.ClearParameters();
            Int32 receivedBytes = SioIOClass.ReadAllParametersValues(ref RxBytes, true);
            if (receivedBytes > 0)
            {
                valid = true;
            }
            // The first four bytes of the response are skipped; index then points at the start of
            // each record in turn.
            int index = 4;
            int cnt = 0;

            // The bar's maximum grows by the received byte count. Its value tracks the parse
            // position on top of where the bar stood before, so earlier progress is kept.
            SioIOClass.SioProgressbar.Maximum += receivedBytes;
            double cValue = SioIOClass.SioProgressbar.Value;

            // Parsing continues only while at least ten bytes remain from index.
            while (index < receivedBytes - 9)
            {
                Utilities.DoEvent.DoEvents();
                if ((cnt++ % 100) == 0)
                {
                    SioIOClass.SioProgressbar.Value = index + cValue;
                    cnt = 0;
                }

                // Moves index past the record it parsed. Null means the length field was 1000 or
                // more, or reading the record threw.
                ParameterItem item = SioBytes2Parameter(ref index, ref RxBytes);
                if (item != null)
                {
                    dc.AddParameter(item);
                }
                else
                {
                    valid = false;
                    break;
                }
            }

            int count = dc.GetParameterCount();
            // An empty but otherwise successful response still counts as a failure.
            valid &= count > 0;

            if (valid)
            {
                // The second phase adds count to the bar's maximum and raises the value by 10 on
                // every tenth parameter, so 250 parameters add 25 steps of 10.
                SioIOClass.SioProgressbar.Maximum += count;

                for (int i = 0; i < count; i++)
                {
                    if ((i % 10) == 0) SioIOClass.SioProgressbar.Value += 10;
                    ParameterItem param = dc.GetParameterFromListIndex(i);
                    // A single Text2Bin failure leaves the whole read invalid, but the loop still
                    // visits and tags every parameter.
                    valid &= param.Text2Bin();
                    ValidateForUnknownParameter(param);
                }
            }

            // The port is closed on both the success and the failure path before validity is
            // stored.
            SioIOClass.Close(SioIOClass.SioProgressbar);
            dc.DataValid = valid;
            return valid;
        }

		/// <summary>
		/// Packs one parameter for sending at start_index: a 16-bit device index, a 16-bit type
		/// code and a 16-bit byte count, followed by SioByteCount data bytes, padded with zeros
		/// where SioByteArray is shorter. It returns the next free offset, so SendData_All can
		/// chain records; a count of 4 at offset 0 returns 10. This outgoing layout has no
		/// write-enable or access-level bytes, unlike the incoming one.
		/// </summary>
		private int Parameter2SioBytes(ParameterItem p, ref byte[] tx_bytes, int start_index)
		{
			int index = start_index;

			Converter.UInt16ToByte((UInt16)(p.Index), out tx_bytes[index + 0], out tx_bytes[index + 1]);
			index += 2;
			Converter.UInt16ToByte((UInt16)(p.ParameterType), out tx_bytes[index + 0], out tx_bytes[index + 1]);
			index += 2;
			Converter.UInt16ToByte((UInt16)(p.SioByteCount), out tx_bytes[index + 0], out tx_bytes[index + 1]);
			index += 2;

			for (int i = 0; i < p.SioByteCount; i++)
			{
                tx_bytes[index] = (i >= p.SioByteArray.Length) ? (byte)0 : (byte)( p.SioByteArray[i] );
				index++;
			}

			return index;
		}

		/// <summary>
		/// Parses one received record at rx_index: bytes 0–1 hold the device index, 2–3 the type
		/// code, 4 the write enable and 5–6 the data length, followed by that many data bytes and a
		/// final access-level byte, so a record spans 8 plus the length. A length of 1000 or more
		/// consumes nothing and returns null. An exception also returns null but may leave rx_index
		/// part-way through the record. ReceiveData stops in either case.
		/// </summary>
		private ParameterItem SioBytes2Parameter(ref int rx_index, ref byte[] rx_bytes)
		{
			ParameterItem p1 = null;
            try
            {
                // The length field at offset 5 is read first so that a record can be rejected
                // before anything is consumed.
                int type_count = Converter.ByteToInt16Bit(rx_bytes[(rx_index + 5)], rx_bytes[(rx_index + 6)]);
                if (type_count < 1000)
			{
				p1 = new ParameterItem();

				p1.Index = Converter.ByteToInt16Bit(rx_bytes[(rx_index + 0)], rx_bytes[(rx_index + 1)]);
				rx_index += 2;

				p1.ParameterType = (PARAMETER_TYPE_LIST)Converter.ByteToInt16Bit(rx_bytes[(rx_index + 0)], rx_bytes[(rx_index + 1)]);
				rx_index += 2;

				// Write enable is a single byte (the second byte passed is 0). The advance of 3
				// that follows also skips the two length bytes already read into type_count.
				p1.WriteEnable = (WRITE_ENABLE_LIST)Converter.ByteToInt16Bit(rx_bytes[(rx_index + 0)], 0);
				rx_index += 3;			// "+1" bei WriteEnable-Definition beachten

				p1.ValueUInt32 = 0;
				p1.Value = new List<string>();
				
				// At most one branch matches the type code. An unknown code leaves Value empty but
				// still consumes type_count bytes.
				if (p1.ParameterType == PARAMETER_TYPE_LIST.TYPE_STRING)
				{
					p1.Value.Add(Converter.ByteArrayToString(ref rx_bytes, rx_index, type_count));
				}
				if (p1.ParameterType == PARAMETER_TYPE_LIST.TYPE_DOUBLE)
				{
					p1.Value.Add(Converter.ByteArraytoDoubleString(ref rx_bytes, rx_index));
				}
                if (p1.ParameterType == PARAMETER_TYPE_LIST.TYPE_UINT16)
				{
					p1.Value.Add(Converter.ByteArraytoUInt16String(ref rx_bytes, rx_index));
				}
				if (p1.ParameterType == PARAMETER_TYPE_LIST.TYPE_UINT32)
				{
					p1.Value.Add(Converter.ByteArraytoInt32String(ref rx_bytes, rx_index));
				}
				if (p1.ParameterType == PARAMETER_TYPE_LIST.TYPE_DOUBLE_ARR)
				{
                    // Each 16-byte slice becomes one string row, so a length of 48 gives three
                    // rows. A remainder below 16 bytes is ignored.
                    int bsize = 16;
					for (int j = 0; j < (type_count / bsize); j++)
					{
						p1.Value.Add(Converter.ByteArraytoDoubleArrayString(ref rx_bytes, (rx_index + j * bsize), bsize));
					}
				}
				if (p1.ParameterType == PARAMETER_TYPE_LIST.TYPE_UINT8)
				{
					p1.Value.Add(Converter.ByteArraytoInt8String(ref rx_bytes, rx_index));
				}

                // DataCount keeps the raw byte length; after this advance rx_index sits on the
                // access-level byte.
                p1.DataCount = type_count;
                rx_index += type_count;

				p1.AccessLevel = (ParameterItem.ACCESS_LEVEL_LIST)Converter.ByteToInt16Bit(rx_bytes[rx_index], 0);
				// Later code such as GetLimit and ParameterData2DataGrid checks Define for null
				// before using it.
				p1.Define = this.MyParameterDefines.GetDefine(p1.Index);

				rx_index++;
			}
			}
			catch
			{
				p1 = null;
			}
			return p1;
		}			
		
        // *** HARDWARE CHECK *** \\

        public CheckDeviceResult CheckDevice(DeviceInfoClass deviceInfo, enums.VIEWS view)
        {
            // Compares the loaded data with the connected device. A throwaway instance reads the
            // device, then each index in HARDWARE_CHECK is compared by first value. Indexes
            // missing on either side are skipped, so a failed read, which leaves the copy invalid
            // and makes its lookups return null, reports no hardware mismatch.
            Touch_Parameter_DataClass compare_dc = new Touch_Parameter_DataClass(new DeviceInfoClass(), view);
            int[] parameter_index_arr = TouchDefinesClass.HARDWARE_CHECK;
            CheckDeviceResult res = CheckDeviceResult.OK;
            compare_dc.ReceiveData(deviceInfo);

            int cnt = 0;
            foreach (var index in parameter_index_arr)
            {
                ParameterItem item1 = GetParameterFromParameterIndex(index);
                ParameterItem item2 = compare_dc.GetParameterFromParameterIndex(index);
                // cnt is already 1-based when it is used, so the first HARDWARE_CHECK entry maps
                // to FAIL_INPUT, the second to FAIL_RELAY, and so on. When several entries differ,
                // the last mismatch decides the result.
                cnt++;
                if ((item1 != null) && (item2 != null))
                {   
                    if( item1.Value[0] != item2.Value[0])
                    {
                        res = (CheckDeviceResult)cnt;
                    }
                }
            }

            // The unsupported-firmware prompt appears only when the hardware matched. Answering
            // Yes accepts the device as OK; No reports FAIL_FIRMWARE.
            if((!deviceInfo.IsFwSupported) && (res == CheckDeviceResult.OK))
            {
                string str1 = ResStrings.PARA_TEXT_CHECK_FW_MSG1;
                string str2 = ResStrings.PARA_TEXT_CHECK_FW_MSG2;

                res = (CheckDeviceResult)((MessageBox.Show(str1 + " " + deviceInfo.FwRev + "\n\r" + str2, ResStrings.TEXT_IMPORT_USB, MessageBoxButton.YesNo) == MessageBoxResult.Yes) ? CheckDeviceResult.OK : CheckDeviceResult.FAIL_FIRMWARE);
            }

            return res;
        }


        /// <summary>
        /// The global SendSingleParameter setting chooses between one transfer per parameter and a
        /// single bulk transfer. Only the bulk path honours the side menu's enable state.
        /// </summary>
        public override bool SendData(string comPort, valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel.SideMenuTree side_menu)
        {
            if (valviRel.Application_Settings.Settings.SendSingleParameter)
                return (SendData_Single(comPort));
            else
                return (SendData_All(comPort, side_menu));
        }

        /// <summary>
        /// Packs every parameter that is enabled in the side menu, write-enabled and, for table
        /// arrays, supported by the firmware into one buffer, then sends it in a single call. Each
        /// packed record takes 6 bytes plus its SioByteCount, and together they must fit into
        /// SIO_BUFFER_LENGTH. Returns false without opening a port when no valid data is loaded.
        /// </summary>
        private bool SendData_All(string comPort, valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel.SideMenuTree side_menu, Utilities.ProgressBarUserControl.ViewModel.ProgressBarUserControlViewModel pb_vm = null)
		{
			bool valid = true;
			byte[] RxBytes = new byte[Touch_SioIO_Class.SIO_BUFFER_LENGTH];
			byte[] TxBytes = new byte[Touch_SioIO_Class.SIO_BUFFER_LENGTH];
			int SioTxByteCount = 0;
			Touch_Parameter_DataClass dc = this;
			int count = dc.GetParameterCount();
			if (dc.DataValid)
			{
				Touch_SioIO_Class SioIOClass = new Touch_SioIO_Class(comPort, false);

				for (int i = 0; i < count && (valid != false); i++)
				{
					ParameterItem item1 = dc.GetParameterFromListIndex(i);
                    if ((item1 != null) && !side_menu.IsParameterEnable(item1.Index))
                    {
                        continue;
                    }
					if (item1 != null)
					{
                        // Table-array parameters are packed only when
                        // IsFirmwareSupportedTableArrays is true; every other type passes this
                        // test.
                        if ((MyDeviceInfo.IsFirmwareSupportedTableArrays()) || (item1.ParameterType != PARAMETER_TYPE_LIST.TYPE_DOUBLE_ARR))
						{
							if (item1.WriteEnable == WRITE_ENABLE_LIST.ENABLE)
							{
								SioTxByteCount = Parameter2SioBytes(item1, ref TxBytes, SioTxByteCount);
							}
						}
					}
				}
				valid = SioIOClass.SendParameterValue(false, SioTxByteCount, ref TxBytes, ref RxBytes, "");
				// On rejection the reply carries an error code at byte 3 and the offending device
				// index at bytes 4–5, low byte first: bytes 0x31 and 0x01 give 0x31 + 0x01 × 0x100
				// = 305. Only codes 0x81 and 0x82 map to a resource text and open a dialog; any
				// other code shows nothing.
				if (!valid)
				{
					byte sio_error_code = RxBytes[3];
					string msg = "";

					switch (sio_error_code)
					{
						case 0x81:
							msg = ResStrings.PARA_TEXT_FORMAT_INVALID;
							break;
						case 0x82:
							msg = ResStrings.PARA_TEXT_VALUE_INVALID;
							break;
					}

					if(!string.IsNullOrEmpty(msg))
					{
						int parameter_index = RxBytes[4] + RxBytes[5] * 0x100;
						ParameterItem parameter = GetParameterFromParameterIndex(parameter_index);

						// A known index shows its display name, channel and current value, but
						// only when it has a Define. An index not in the list is reported with the
						// generic invalid-number text and no value.
						if(parameter != null)
						{
							TouchDefinesClass.ParameterDefine def = parameter.Define;

							if (def != null)
							{
								ShowSioErrorParameterFailture(parameter_index, def.AnzeigeName + " [" + def.Channel + "]", parameter.Value[0], msg);
							}
						}
						else
						ShowSioErrorParameterFailture(parameter_index, ResStrings.PARA_TEXT_INVALID_NUMBER, "", msg);
					}
				}

				SioIOClass.Close(SioIOClass.SioProgressbar);
			}
			else
			{
				valid = false;
			}

			return valid;
		}

		/// <summary>
		/// Builds one modal error dialog from resource texts and the given index, name and value,
		/// and blocks until the user closes it.
		/// </summary>
		public void ShowSioErrorParameterFailture(int parameter_index, string parameter_name, string parameter_value, string msg)
		{
			MessageBox.Show(ResStrings.TEXT_FEHLER + ": " + msg + "\n\r\n\r" +
				ResStrings.PRINT_TEXT_PARAMETER + ": " + parameter_index.ToString() + "\n\r" +
				parameter_name + "\n\r\n\r" +
				ResStrings.PRINT_TEXT_WERT + ": " + parameter_value + "\n\r\n\r" +
				"\n\r\n\r" +
				ResStrings.PARA_TEXT_RETRY_MSG1,
				ResStrings.PARA_TEXT_USB_COMMUNICATION_ERROR,
				MessageBoxButton.OK,
				MessageBoxImage.Error);
		}


		/// <summary>
		/// Sends each write-enabled parameter in its own transfer. Every parameter is packed at
		/// offset 0 of the reused buffer, and true is passed as the first argument of
		/// SendParameterValue. The loop ends at the first failed transfer, and no error dialog is
		/// shown here. Unlike SendData_All, the side menu's enable state is not consulted.
		/// </summary>
		private bool SendData_Single(string comPort, Utilities.ProgressBarUserControl.ViewModel.ProgressBarUserControlViewModel pb_vm = null)
		{
			bool valid = true;
			byte[] RxBytes = new byte[Touch_SioIO_Class.SIO_BUFFER_LENGTH];
			byte[] TxBytes = new byte[Touch_SioIO_Class.SIO_BUFFER_LENGTH];
			Touch_Parameter_DataClass dc = this;
			int count = dc.GetParameterCount();
			if (dc.DataValid)
			{
				Touch_SioIO_Class SioIOClass = new Touch_SioIO_Class(comPort, false);

				for (int i = 0; i < count && (valid != false); i++)
				{
					ParameterItem item1 = dc.GetParameterFromListIndex(i);
					if (item1 != null)
					{
                        if ((MyDeviceInfo.IsFirmwareSupportedTableArrays()) || (item1.ParameterType != PARAMETER_TYPE_LIST.TYPE_DOUBLE_ARR))
						{
							if (item1.WriteEnable == WRITE_ENABLE_LIST.ENABLE)
							{
								int SioTxByteCount = Parameter2SioBytes(item1, ref TxBytes, 0);
								valid = SioIOClass.SendParameterValue(true, SioTxByteCount, ref TxBytes, ref RxBytes, "");
							}
						}
					}
                    Utilities.DoEvent.DoEvents();
				}

				SioIOClass.Close(SioIOClass.SioProgressbar);
			}
			else
			{
				valid = false;
			}

			return valid;
		}

        /// <summary>
        /// Stores the device info, reads the live measuring values over its COM port and lets
        /// MyMeasuring decode the buffer. Returns false if the device info is null, the read fails
        /// or decoding fails.
        /// </summary>
        public bool ReadMeasuringValues(DeviceInfoClass deviceInfo)
        {
            bool valid = false;
            byte[] RxBytes = new byte[Touch_SioIO_Class.SIO_BUFFER_LENGTH];
            if (deviceInfo != null)
                MyDeviceInfo = deviceInfo;
            else
                return (false);
            Touch_SioIO_Class SioIOClass = new Touch_SioIO_Class(deviceInfo.ComPort, false);
            valid = SioIOClass.ReadMeasuringValues(false, ref RxBytes);
            if (valid)
            {
                valid = MyMeasuring.SetValuesFromSioBytes(ref RxBytes);
            }
            return valid;
        }

		// EA1x-Configurationsdatei
		private string GetChannel(string str)
		{
			string res = "";
			int start = str.IndexOf(' ');
			int stop = str.IndexOf(':');
			if ((start >= 0) && (stop >= 0) && (start < stop))
			{
				res = str.Substring(start + 1, stop - start - 1);
			}
			return res;
		}

		/// <summary>
		/// Case-insensitive Enum.Parse. It also accepts numeric strings and throws on unknown
		/// names; inside AnalyseData that exception fails the block.
		/// </summary>
		public static T ParseEnum<T>(string value)
		{
			return (T)Enum.Parse(typeof(T), value, true);
		}

        /// <summary>
        /// When line starts with key_str, returns the text after the first colon, skipping the
        /// colon and the one character after it; otherwise oldValue is kept. "Serial: 12345" with
        /// key "Serial:" yields "12345", and a line ending right after the colon keeps the old
        /// value. Because only the first colon counts, "build-time: 12:30:05" still yields
        /// "12:30:05".
        /// </summary>
        private string GetHeaderValue(string line, string key_str, string oldValue)
        {
            string nValue = oldValue;
            if (line.StartsWith(key_str))
            {
                int pos = line.IndexOf(":");
                if ((pos > 0) && (pos < (line.Length - 1)))
                {
                    nValue = line.Substring(pos + 2);
                }
            }
            return (nValue);
        }

		/// <summary>
		/// Called once per header block of a configuration file. Every known key is tried against
		/// every line, so a block may carry any subset of keys, and keys it lacks keep their
		/// earlier values. A first line starting with "configuration" supplies the title and the
		/// creation date and time from the first three lines. An old "Device ID" first line
		/// supplies type and serial from the first two lines. Any exception fails the block.
		/// </summary>
		private bool AnalyseHeader(List<string> lines)
		{
			ParameterItem param = new ParameterItem();
            // header refers to MyDeviceInfo itself, so values are updated in place as lines are
            // read and carry over from one header block to the next.
            DeviceInfoClass header = MyDeviceInfo;
            bool valid = true;

			try
			{
				foreach (var line in lines)
				{
					header.DeviceType = GetHeaderValue(line, "Device:", header.DeviceType);
					header.SerialNumber = GetHeaderValue(line, "Serial:", header.SerialNumber);
					header.HwRevCPU = GetHeaderValue(line, "CPU:", header.HwRevCPU);
					header.HwRevIO = GetHeaderValue(line, "I/O:", header.HwRevIO);
					header.HwRevLCD = GetHeaderValue(line, "LCD:", header.HwRevLCD);
					header.HwRevRelais = GetHeaderValue(line, "Relais:", header.HwRevRelais);
					header.FwRev = GetHeaderValue(line, "F/W-Version:", header.FwRev);
					header.FwBuildDate = GetHeaderValue(line, "build-date:", header.FwBuildDate);
					header.FwBuildTime = GetHeaderValue(line, "build-time:", header.FwBuildTime);
					header.FwCRC32 = GetHeaderValue(line, "CRC32:", header.FwCRC32);
				}
                // the header blocks before "F/W-Version:" carry no firmware yet
                if (!header.IsFwSupported && !string.IsNullOrEmpty(header.FwRev))
                {
                    string str1 = ResStrings.PARA_TEXT_CHECK_FW_MSG1;
                    string str2 = ResStrings.PARA_TEXT_CHECK_FW_MSG2;

                    valid = (MessageBox.Show(str1 + " " + header.FwRev + "\n\r" + str2, ResStrings.TEXT_IMPORT_USB, MessageBoxButton.YesNo) == MessageBoxResult.Yes);
                }
                
                if (valid)
                {
				// This branch needs at least three lines in the block; fewer throws, which the
				// catch turns into a failed block.
				if (lines[0].StartsWith("configuration"))
				{
					header.Title = lines[0];
					header.CFG_Creation_Date = lines[1];
					header.CFG_Creation_Time = lines[2];
				}

				// Values in the old layout keep any leading space after the colon, because they
				// are cut at pos + 1.
				if (lines[0].StartsWith("Device ID")) // old Header
				{
					int pos = lines[0].IndexOf(":");
					if ((pos > 0) && (pos < lines[0].Length))
					{
						header.DeviceType = lines[0].Substring(pos + 1);
					}
					pos = lines[1].IndexOf(":");
					if ((pos > 0) && (pos < lines[1].Length))
					{
						header.SerialNumber = lines[1].Substring(pos + 1);
					}
				}
			}
			MyDeviceInfo = header; 
			}
			catch(Exception e)
			{
                Console.WriteLine(e.Message);
                valid = false;
            }
			return valid;
		}

		private bool AnalyseData(List<string> lines)
		{
			ParameterItem parameter = new ParameterItem();

			try
			{
				if (lines[0].StartsWith("/**"))
				{
					parameter.ParameterHeader = lines[0];
					parameter.Channel = GetChannel(lines[0]);
					parameter.Value.Clear();

					string[] sub_lines;

					// The descriptor is read only when the block has more than two lines.
					// Otherwise type, write enable and access level keep the values a new
					// ParameterItem starts with.
					if (lines.Count > 2)
					{
						sub_lines = lines[1].Split(new char[] { ';', ' ' });
						CFG_WORD_LIST cfg_word_index = CFG_WORD_LIST.PARAMETER_TEXT;
						foreach (string word in sub_lines)
						{
							switch (cfg_word_index)
							{
								case CFG_WORD_LIST.PARAMETER_TEXT:
									break;
								case CFG_WORD_LIST.NUMBER_TEXT:
									break;
								case CFG_WORD_LIST.PARAMETER_TYPE:
									parameter.ParameterType = ParseEnum<PARAMETER_TYPE_LIST>(word);
									break;
								// Only strings carry a length word. For other types this position
								// already holds ENABLE or DISABLE, so TryParse fails and the word
								// is parsed as write enable. The extra increment here and the one
								// at the end of the loop skip ENABLE_DISABLE, so the next word
								// lands on ACCESS_LEVEL. "parameter NUMBER;TYPE_DOUBLE;ENABLE;2;"
								// is therefore read as type, enable and level 2.
								case CFG_WORD_LIST.STRING_LENGTH:
                                    if (!int.TryParse(word, out parameter.DataCount))
                                    {
                                        parameter.DataCount = 0;
                                        parameter.WriteEnable = ParseEnum<WRITE_ENABLE_LIST>(word);
                                        cfg_word_index++;
                                    }
                                    
                                    break;
								case CFG_WORD_LIST.ENABLE_DISABLE:
									parameter.WriteEnable = ParseEnum<WRITE_ENABLE_LIST>(word);
									break;
								// A level word that is not an integer falls back to LEVEL6 instead
								// of failing the block. The empty word after the trailing ';'
								// lands past ACCESS_LEVEL and matches no case.
								case CFG_WORD_LIST.ACCESS_LEVEL:
                                    try
                                    {
                                        parameter.AccessLevel = (ParameterItem.ACCESS_LEVEL_LIST)Convert.ToInt32(word);
                                    }
                                    catch
                                    {
                                        parameter.AccessLevel = ParameterItem.ACCESS_LEVEL_LIST.LEVEL6;
                                    }
									break;
							}
							cfg_word_index++;
						}
					}

					// A third line "@ 0032;12.5" gives index 32 from the characters between "@ "
					// and the first ';', and value "12.5" from everything after it. With no ';'
					// the index becomes 0.
					if (parameter.ParameterType != PARAMETER_TYPE_LIST.TYPE_DOUBLE_ARR)
					{
						if (lines[2].StartsWith("@ "))
						{
							int stop = lines[2].IndexOf(';');
							if (stop > 0)
							{
                                parameter.Index = System.Convert.ToInt32(lines[2].Substring(2, stop - 2));
							}
							else
							{
								parameter.Index = 0;
							}
							if (lines[2].Length > (stop + 1))
							{
								parameter.Value.Add(lines[2].Substring(stop + 1));
							}
						}
					}
					else // TYPE_DOUBLE_ARRAY
					{
						// For tables the index is the second word of "@ 0300;" after splitting,
						// here 300. Each following line, such as "@ 0.000;0.000", splits on '@'
						// and ';' into an empty part, " 0.000" and "0.000", and is stored as "
						// 0.000;0.000" with the leading space kept.
						sub_lines = lines[2].Split(new char[] { ';', ' ' });
						if (sub_lines.Length > 1)
						{
							parameter.Index = Convert.ToInt32(sub_lines[1]);
						}
						// i runs from 1 to Count − 3, so lines[i + 2] covers every line after the
						// index line.
						for (int i = 1; i < lines.Count - 2; i++)
						{
							sub_lines = lines[i + 2].Split(new char[] { '@', ';' });
							if (sub_lines.Length > 2)
							{
								parameter.Value.Add(sub_lines[1] + ";" + sub_lines[2]);
							}
						}
					}
					parameter.Define = MyParameterDefines.GetDefine(parameter.Index);

                    // A string without an explicit length takes its size from the define's
                    // LimitValueMax. A missing define throws here and the block fails.
                    if ((parameter.ParameterType == PARAMETER_TYPE_LIST.TYPE_STRING) && (parameter.DataCount == 0))
                    {
                        parameter.DataCount = Convert.ToInt32(parameter.Define.LimitValueMax);
                    }

					AddParameter(parameter);
				}
			}
			catch (Exception e)
			{
                Console.WriteLine(e.Message);
                return false;
			}
			return true;
		}

        /// <summary>
        /// Writes the configuration in the layout OpenDataFile reads back. The header blocks come
        /// first, separated by empty lines and using the "Key: value" prefixes that GetHeaderValue
        /// looks for. Then each parameter gets one block with its stored header, a descriptor line
        /// and a value line. Nothing is written when data is invalid. Decimal commas become dots
        /// for doubles, strings and table rows.
        /// </summary>
        public override bool SaveDataFile(string fname, valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel.SideMenuTree side_menu, Utilities.ProgressBarUserControl.ViewModel.ProgressBarUserControlViewModel pb_vm = null)
		{
			if (!DataValid)
				return false;

			Touch_FileIO_Class fileClass = new Touch_FileIO_Class();

			List<string> lines = new List<string>();

			lines.Add(MyDeviceInfo.Title);
			lines.Add(MyDeviceInfo.CFG_Creation_Date);
			lines.Add(MyDeviceInfo.CFG_Creation_Time);
			lines.Add("");
			lines.Add("Device: " + MyDeviceInfo.DeviceType);
			lines.Add("Serial: " + MyDeviceInfo.SerialNumber);
			lines.Add("");
			lines.Add("H/W-Revision:");
			lines.Add("CPU: " + MyDeviceInfo.HwRevCPU);
			lines.Add("I/O: " + MyDeviceInfo.HwRevIO);
			lines.Add("LCD: " + MyDeviceInfo.HwRevLCD);
			lines.Add("Relais: " + MyDeviceInfo.HwRevRelais);
			lines.Add("");
			lines.Add("F/W-Version: " + MyDeviceInfo.FwRev);
			lines.Add("build-date: " + MyDeviceInfo.FwBuildDate);
			lines.Add("build-time: " + MyDeviceInfo.FwBuildTime);
			lines.Add("CRC32: " + MyDeviceInfo.FwCRC32);
			lines.Add("");

			Touch_Parameter_DataClass dc = this;
			for (int i = 0; i < dc.ParameterCount; i++)
			{
				ParameterItem param = dc.GetParameterFromListIndex(i);

				lines.Add(param.ParameterHeader);

				// The descriptor without a length is "parameter NUMBER;type;enable;level;".
				// Strings replace it below with DataCount inserted after the type, which is the
				// one form AnalyseData parses as a length.
				string str01 = "parameter NUMBER;" + param.ParameterType.ToString() + ";" + param.WriteEnable.ToString() + ";" + ((int)param.AccessLevel).ToString() + ";";
				string str02 = "";

				switch (param.ParameterType)
				{
					case PARAMETER_TYPE_LIST.TYPE_DOUBLE:
						// Indexes are zero-padded to four digits, so 32 is written as "@ 0032;"
						// followed by the value.
						str02 = "@ " + string.Format("{0:0000}", param.Index) + ";" + param.Value[0].ToString().Replace(",", ".");
						break;

					case PARAMETER_TYPE_LIST.TYPE_STRING:
                        str01 = "parameter NUMBER;" + param.ParameterType.ToString() + ";" + param.DataCount.ToString() + ";" + param.WriteEnable.ToString() + ";" + ((int)param.AccessLevel).ToString() + ";";
                        str02 = "@ " + string.Format("{0:0000}", param.Index) + ";" + param.Value[0].ToString().Replace(",", ".");
						break;

					// Tables always get 30 rows, joined by Environment.NewLine into one entry;
					// rows beyond the stored values are written as "0.000;0.000".
					case PARAMETER_TYPE_LIST.TYPE_DOUBLE_ARR:

						str02 = "@ " + string.Format("{0:0000}", param.Index) + ";" + Environment.NewLine;
						for (int k = 0; k < 30; k++)
						{
							string str = "0.000;0.000";
							if (k < param.Value.Count)
								str = param.Value[k].ToString().Replace(",", ".");

							str02 += "@ " + str + Environment.NewLine;
						}
						break;
					// The UINT types, and any other type, write the raw first value without
					// converting commas.
					default:
						str02 = "@ " + string.Format("{0:0000}", param.Index) + ";" + param.Value[0];
						break;
				}
				lines.Add(str01);
				lines.Add(str02);
				lines.Add("");
			}

			return fileClass.WriteToFile(fname, lines, pb_vm);
		}

        public override bool OpenDataFile(string _filename, Utilities.ProgressBarUserControl.ViewModel.ProgressBarUserControlViewModel pb_vm = null)
		{
            Touch_FileIO_Class fileClass = new Touch_FileIO_Class();
			List<List<string>> cfgFile = new List<List<string>>();
			bool valid = false;

            // A missing file returns false and leaves DataValid and the source untouched, though
            // OfflineModus is still reset below.
            valid = File.Exists(_filename);
            if (valid)
            {
                // Clears any USB source before reading. The filename source is set again only on
                // success, so a failed open leaves no source.
                SetSource(string.Empty);
                cfgFile = fileClass.ReadFromFile(_filename, pb_vm);

                valid = cfgFile.Count > 0;
                if (valid)
                {
                    bool is_header = true;
                    // Parameters are appended through AddParameter; this method does not call
                    // ClearParameters.
                    foreach (var lines in cfgFile)
                    {
                        if (lines.Count > 0)
                        {
                            if (lines[0].StartsWith("/**"))
                            {
                                is_header = false;
                            }

                            if (is_header)
                            {
                                valid &= AnalyseHeader(lines);
                                // The type is compared, case-insensitively, with
                                // EA1x_Model.VALID_DEVICE_TYPES only when the header produced a
                                // non-zero DeviceTypeAsInt. An unknown type fails the open.
                                if (MyDeviceInfo.DeviceTypeAsInt != 0)
                                {
                                    bool known = false;
                                    foreach (var dev in EA1x_Model.VALID_DEVICE_TYPES)
                                    {
                                        if (dev.ToUpper() == MyDeviceInfo.DeviceType.ToUpper())
                                            known = true;
                                    }
                                    valid &= known;
                                }
                            }
                            else
                            {
                                valid &= AnalyseData(lines);
                            }

                            if (!valid)
                            {
                                break;
                            }
                        }
                    }
                    if (valid)
                    {
                        // An exact, case-sensitive match on "EA15" or "EA16".
                        valid = MyDeviceInfo.DeviceType == "EA15" || MyDeviceInfo.DeviceType == "EA16";
                        if (valid)
                        {
                            // Every parameter must pass Text2Bin; this loop visits them all even
                            // after a failure.
                            for (int i = 0; i < this.ParameterCount; i++)
                            {
                                ParameterItem pItem = GetParameterFromListIndex(i);
                                valid &= pItem.Text2Bin();
                            }
                        }
                    }
                }

                // DataValid is set before the offline options run, because
                // SetParameterValueFromParameterIndex refuses to write while data is invalid. The
                // Bin2Text pass below can still turn the returned value to false without changing
                // DataValid.
                DataValid = valid;

                // Bin2Text converts each parameter back from its binary form; this pass stops at
                // the first failure.
                for (int i = 0; i < this.ParameterCount && (valid != false); i++)
                {
                    ParameterItem param = this.GetParameterFromListIndex(i);
                    valid &= param.Bin2Text();
                    ValidateForUnknownParameter(param);
                }
            }

            OfflineModus = false;
            if (valid)
            {
			    // Offline mode is on when the opened path equals, case-insensitively, the
			    // application directory plus the configured reference file for that device type.
			    // The hardware option parameters are then overwritten from the settings for this
			    // view.
			    switch (MyDeviceInfo.DeviceType)
			    {
			    case "EA15":
                    string filename_ea15 = AppDomain.CurrentDomain.BaseDirectory + valviRel.Application_Settings.Settings.OfflineReferenzfile_EA15;
                    OfflineModus = (_filename.ToUpper() == filename_ea15.ToUpper());
                    if (OfflineModus)
                    {
                        OfflineOptions_EA15();
                    }
                    break;
                    case "EA16":
                    string filename_ea16 = AppDomain.CurrentDomain.BaseDirectory + valviRel.Application_Settings.Settings.OfflineReferenzfile_EA16;
                    OfflineModus = (_filename.ToUpper() == filename_ea16.ToUpper());
                    if(OfflineModus)
                    {
                        OfflineOptions_EA16();
                    }
                    break;
                    default:
                        OfflineModus = false;
                        break;
                }
            }

            if (valid)
            {
                Filename = _filename;
                SetSource(_filename);
			}

			return valid;
		}

        /// <summary>
        /// Picks the values for parameters 410, 411 and 416 from this view's
        /// OFFLINE_EA15_AUSFUEHRUNG setting (RIGHT, or LEFT for any other view) and writes them
        /// together with 0 for 418 and 419. Setting 0 gives 2/1/0, setting 1 gives 4/1/0, setting 2
        /// gives 2/0/1 and setting 3 gives 4/0/1; any other setting throws.
        /// </summary>
        private void OfflineOptions_EA15()
        {
            int iOption_channel=2;
            int iOption_kanal=1;
            int iOption_modbus = 0;
            int iOption_ff62=0;
            int iOption_dynfilter=0;

            int EA15_AusfParam = (this.AssignedView==enums.VIEWS.RIGHT) ?
                                        valviRel.Application_Settings.Properties.EA1x.Default.OFFLINE_EA15_AUSFUEHRUNG_RIGHT : 
                                        valviRel.Application_Settings.Properties.EA1x.Default.OFFLINE_EA15_AUSFUEHRUNG_LEFT;

            switch (EA15_AusfParam)
            {
                case 0:
                    iOption_channel = 2;
                    iOption_kanal   = 1;
                    iOption_modbus = 0;
                    break;
                case 1:
                    iOption_channel = 4;
                    iOption_kanal   = 1;
                    iOption_modbus = 0;
                    break;
                case 2:
                    iOption_channel = 2;
                    iOption_kanal   = 0;
                    iOption_modbus = 1;
                    break;
                case 3:
                    iOption_channel = 4;
                    iOption_kanal   = 0;
                    iOption_modbus = 1;
                    break;
                default:
                    throw new Exception( "INVALID OPTION: " + EA15_AusfParam.ToString() );
            }

            // Each write goes through the normal setter, so a parameter missing from the file is
            // not set and the older-firmware rule still applies.
            SetParameterValueFromParameterIndex(  410, iOption_channel.ToString() );
            SetParameterValueFromParameterIndex(  411, iOption_kanal.ToString() );
            SetParameterValueFromParameterIndex(  416, iOption_modbus.ToString() );
            SetParameterValueFromParameterIndex(  418, iOption_ff62.ToString() );
            SetParameterValueFromParameterIndex(  419, iOption_dynfilter.ToString() );
        }

        /// <summary>
        /// Same as the EA15 variant but with the EA16 settings, and 411 stays 1 in all four cases:
        /// 0 → 2/1/0, 1 → 4/1/0, 2 → 2/1/1, 3 → 4/1/1.
        /// </summary>
        private void OfflineOptions_EA16()
        {
            int iOption_channel = 2;
            int iOption_kanal = 1;
            int iOption_modbus = 0;
            int iOption_ff62 = 0;
            int iOption_dynfilter = 0;

            int EA16_AusfParam = (this.AssignedView == enums.VIEWS.RIGHT) ?
                                        valviRel.Application_Settings.Properties.EA1x.Default.OFFLINE_EA16_AUSFUEHRUNG_RIGHT :
                                        valviRel.Application_Settings.Properties.EA1x.Default.OFFLINE_EA16_AUSFUEHRUNG_LEFT;

            switch (EA16_AusfParam)
            {
                case 0:
                    iOption_channel = 2;
                    iOption_kanal = 1;
                    iOption_modbus = 0;
                    break;
                case 1:
                    iOption_channel = 4;
                    iOption_kanal = 1;
                    iOption_modbus = 0;
                    break;
                case 2:
                    iOption_channel = 2;
                    iOption_kanal = 1;
                    iOption_modbus = 1;
                    break;
                case 3:
                    iOption_channel = 4;
                    iOption_kanal = 1;
                    iOption_modbus = 1;
                    break;
                default:
                    throw new Exception("INVALID OPTION: " + EA16_AusfParam.ToString());
            }

            SetParameterValueFromParameterIndex(410, iOption_channel.ToString());
            SetParameterValueFromParameterIndex(411, iOption_kanal.ToString());
            SetParameterValueFromParameterIndex(416, iOption_modbus.ToString());
            SetParameterValueFromParameterIndex(418, iOption_ff62.ToString());
            SetParameterValueFromParameterIndex(419, iOption_dynfilter.ToString());
        }

        /// <summary>
        /// Sets Description to "unknown_parameter" for parameters flagged IsParameterUnknown.
        /// GetDataGridItem shows such parameters by their number.
        /// </summary>
        private bool ValidateForUnknownParameter(ParameterItem param)
        {
            bool change = false;
            if (param != null)
            {
                if (param.IsParameterUnknown)
                {
                    param.Description = "unknown_parameter";
                }
            }
            return change;
        }

		/// <summary>
		/// Opens a fixed file under the Daten folder, resolved against the working directory. The
		/// RIGHT view gets the second file and every other view the first.
		/// </summary>
		public void DoTest(enums.VIEWS view)
		{
			string filename = "Daten\\TMA_2017-01-30.cfg";
			if (view == enums.VIEWS.LEFT)
			{
                filename = "Daten\\TMA_2017-01-30.cfg";
			}
			if (view == enums.VIEWS.RIGHT)
			{
                filename = "Daten\\GPF_2017-02-15.cfg";
            }

			OpenDataFile(filename);
		}		
		
		/// <summary>
		/// Each call replaces the previous search with a new one over this instance. SearchText,
		/// SearchFilterString and GetSearchResult report on the latest search and return null or
		/// false before the first one.
		/// </summary>
		public void NewSearch(string searchText)
		{
			MySearch = new Touch_Data_Search(this);
			MySearch.DoSearch(searchText);
		}

		public string SearchText
		{
			get
			{
				if (MySearch != null)
					return MySearch.SearchText;
				return null;
			}
		}

		public string SearchFilterString
		{
			get
			{
				if (MySearch != null)
					return MySearch.FilterString;
				return null;
			}
		}

		public bool GetSearchResult(int index)
		{
			bool res = false;
			if (MySearch != null)
				res = MySearch.GetSearchResult(index);
			return res;
		}

        /// <summary>
        /// Replaces the display name of per-channel parameters whose meaning depends on that
        /// channel's function parameter. For each of the four channels it checks whether index is
        /// the channel's MR_RAD_BEGIN, MR_RAD_END, MR_RAD_UNIT or MR_LIN_UNIT entry, and swaps in
        /// the resource text for DURCHFLUSS, RADIZIERT or DIFFERENZ, or for TABELLE in the
        /// MR_LIN_UNIT case. If MR_FUNCTION[1] holds DURCHFLUSS, MR_RAD_BEGIN[1] shows
        /// PDEF_TEXT_DP_GEBER. Other functions keep the name from the defines.
        /// </summary>
        private string SpecialNamesConversion(int index, string str)
        {
            string tmp = str;
            for (int i = 0; i < 4; i++)
            {
                if (index == TouchDefinesClass.MR_RAD_BEGIN[i])
                {
                    ParameterItem mr_function = GetParameterFromParameterIndex(TouchDefinesClass.MR_FUNCTION[i]);
                    if (mr_function.ValueUInt32 == (uint)AE_FUNKTIONEN.DURCHFLUSS)
                    {
                        tmp = ResStrings.PDEF_TEXT_DP_GEBER;
                    }
                    if (mr_function.ValueUInt32 == (uint)AE_FUNKTIONEN.RADIZIERT)
                    {
                        tmp = ResStrings.PDEF_TEXT_MB_RAD_ANF;
                    }
                    if (mr_function.ValueUInt32 == (uint)AE_FUNKTIONEN.DIFFERENZ)
                    {
                        tmp = ResStrings.PDEF_TEXT_MW_DIFF_ANF;
                    }
                }
                if (index == TouchDefinesClass.MR_RAD_END[i])
                {
                    ParameterItem mr_function = GetParameterFromParameterIndex(TouchDefinesClass.MR_FUNCTION[i]);
                    if (mr_function.ValueUInt32 == (uint)AE_FUNKTIONEN.DURCHFLUSS)
                    {
                        tmp = tmp = ResStrings.TEXT_VOLUMENSTROM;
                    }
                    if (mr_function.ValueUInt32 == (uint)AE_FUNKTIONEN.RADIZIERT)
                    {
                        tmp = ResStrings.PDEF_TEXT_MB_RAD_END;
                    }
                    if (mr_function.ValueUInt32 == (uint)AE_FUNKTIONEN.DIFFERENZ)
                    {
                        tmp = ResStrings.PDEF_TEXT_MW_DIFF_END;
                    }
                }
                if (index == TouchDefinesClass.MR_RAD_UNIT[i])
                {
                    ParameterItem mr_function = GetParameterFromParameterIndex(TouchDefinesClass.MR_FUNCTION[i]);
                    if (mr_function.ValueUInt32 == (uint)AE_FUNKTIONEN.DURCHFLUSS)
                    {
                        tmp = ResStrings.TEXT_UNIT_FLOW;
                    }
                    if (mr_function.ValueUInt32 == (uint)AE_FUNKTIONEN.RADIZIERT)
                    {
                        tmp = ResStrings.TEXT_UNIT_SQUARE_ROOT;
                    }
                    if (mr_function.ValueUInt32 == (uint)AE_FUNKTIONEN.DIFFERENZ)
                    {
                        tmp = ResStrings.TEXT_UNIT_DIFF;
                    }
                }

                if (index == TouchDefinesClass.MR_LIN_UNIT[i])
                {
                    ParameterItem mr_function = GetParameterFromParameterIndex(TouchDefinesClass.MR_FUNCTION[i]);
                    if (mr_function.ValueUInt32 == (uint)AE_FUNKTIONEN.TABELLE)
                    {
                        tmp = ResStrings.TEXT_UNIT_TABLE;
                    }
                }

            }
            return tmp;
        }

        /// <summary>
        /// For DURCHFLUSS channels, the unit of the range begin comes from parameter 280 + channel
        /// (what GetLinUnit reads) and the unit of the range end from 284 + channel (what
        /// GetRadUnit reads). Channel 2 therefore uses 282 and 286. All other cases return the unit
        /// unchanged.
        /// </summary>
        private string SpecialUnitConversion(int index, string str)
        {
            string tmp = str;
            for (int i = 0; i < 4; i++)
            {
                if (index == TouchDefinesClass.MR_RAD_BEGIN[i])
                {
                    ParameterItem mr_function = GetParameterFromParameterIndex(TouchDefinesClass.MR_FUNCTION[i]);
                    if (mr_function.ValueUInt32 == (uint)AE_FUNKTIONEN.DURCHFLUSS)
                    {
                        tmp = GetParameterValueFromParameterIndex(280 + i);
                    }
                }
                if (index == TouchDefinesClass.MR_RAD_END[i])
                {
                    ParameterItem mr_function = GetParameterFromParameterIndex(TouchDefinesClass.MR_FUNCTION[i]);
                    if (mr_function.ValueUInt32 == (uint)AE_FUNKTIONEN.DURCHFLUSS)
                    {
                        tmp = GetParameterValueFromParameterIndex(284 + i);
                    }
                }
             }
            return tmp;
        }

        /// <summary>
        /// The name comes from the define's AnzeigeName, adjusted by SpecialNamesConversion. An
        /// empty result falls back to def_value when one is given, and an index without a define
        /// shows as its number, for example "410".
        /// </summary>
        public string GetDisplayName(int index, string def_value = null)
        {
            string strTemp = "";
            object objTemp = MyParameterDefines.GetParameterDefine(index, "AnzeigeName");
            if (objTemp != null)
            {
                strTemp = objTemp.ToString();
                strTemp = SpecialNamesConversion(index, strTemp);
                if ((strTemp == "") && (def_value != null))
                {
                    strTemp = def_value;
                }
            }
            else
            {
                strTemp = index.ToString();
            }
            return strTemp;
        }

		/// <summary>
		/// With a ValueList, the text position is where the numeric value appears in that list.
		/// Without one, it is the value's offset from LimitValueMin, so min 1 and value "3" select
		/// TextList[2]. Positions outside TextList give "---", which CheckLimits treats as invalid.
		/// The value must be an integer string for Convert.ToInt32.
		/// </summary>
		public string GetComboBoxParameterValue(TouchDefinesClass.ParameterDefine pd, string value)
		{
			string retStr = "---";
			int index;
			if (pd.ValueList.Count != 0)
			{
				index = pd.ValueList.IndexOf(Convert.ToInt32(value));
			}
			else
			{
				index = Convert.ToInt32(value) - Convert.ToInt32(pd.LimitValueMin);
			}
			if ((index >= 0) && (index < pd.TextList.Count))
				retStr = pd.TextList[index];
			return retStr;
		}

		/// <summary>
		/// Converts a stored value into the grid's display text according to the define's EditType.
		/// Checkbox values equal to LimitValueMax show the second text and all others the first.
		/// Combos show their text. Numeric values are multiplied by Faktor, so 1500 with Faktor 0.1
		/// shows as 150, and a conversion error keeps the raw text. Tables show a fixed label. The
		/// parameter must exist; without a define the raw value is returned.
		/// </summary>
		public string ParameterData2DataGrid(int index, string value)
		{
			string vStr = value;
			TouchDefinesClass.ParameterDefine pd = GetParameterFromParameterIndex(index).Define;
			if (pd != null)
			{
                switch (pd.EditType)
				{
					case TouchDefinesClass.EDIT_TYPE_LIST.CHECK_EDITOR:
                        if (pd.TextList.Count > 0)
                            vStr = (Convert.ToInt32(value) == pd.LimitValueMax) ? pd.TextList[1].ToString() : pd.TextList[0].ToString();
                        break;
					case TouchDefinesClass.EDIT_TYPE_LIST.COMBO_EDITOR:
                        vStr = GetComboBoxParameterValue(pd, value); 
                        break;
					case TouchDefinesClass.EDIT_TYPE_LIST.CURRENCY_EDITOR:
                        vStr = value; 
                        break;
					case TouchDefinesClass.EDIT_TYPE_LIST.DATA_TIME_EDITOR:
                        vStr = value; 
                        break;
					case TouchDefinesClass.EDIT_TYPE_LIST.MASKED_EDITOR:
                        vStr = value; 
                        break;
					case TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR:
                        try
						{
							vStr = ( Converter.StringToDouble(value, -1) * pd.Faktor ).ToString();
						}
						catch { ; }
						break;
					case TouchDefinesClass.EDIT_TYPE_LIST.TEXT_EDITOR:
                        vStr = value;
						break;
					case TouchDefinesClass.EDIT_TYPE_LIST.TABLE_EDITOR:
						vStr = "Tabelle";
						break;
					default:
                        vStr = value; 
                        break;
				}

			}
			return vStr;
		}

		/// <summary>
		/// Maps "AI1" to "AI4" to 0 to 3; any other channel text, including an empty one, maps to
		/// 0.
		/// </summary>
		private int GetChannelIndex(string channel)
		{
			int index = 0;
			switch (channel)
			{
				case "AI1":
					index = 0;
					break;
				case "AI2":
					index = 1;
					break;
				case "AI3":
					index = 2;
					break;
				case "AI4":
					index = 3;
					break;
				default:
					break;
			}
			return index;
		}

		/// <summary>
		/// Builds the grid rows for a table parameter. The row count comes from the channel's
		/// TABLE_DATA_COUNT parameter and the decimal places from FORMAT_DECIMAL_PLACES. The left
		/// unit follows the input mode (mA or V) and the right unit is the channel's linear unit.
		/// Rows are numbered from 1, and rows past the end of d_array are filled with 0/0.
		/// Non-table parameters, or an empty count, give an empty collection.
		/// </summary>
		public TableItems ParameterData2DataGrid(int index, double[,] d_array)
		{
			TableItems dict = new TableItems();
			TouchDefinesClass.ParameterDefine pd = GetParameterFromParameterIndex(index).Define;
			if (pd != null)
			{
				if (pd.EditType == TouchDefinesClass.EDIT_TYPE_LIST.TABLE_EDITOR)
				{
					int channelIndex = GetChannelIndex(pd.Channel);
					string value_count = GetParameterValueFromParameterIndex(TouchDefinesClass.TABLE_DATA_COUNT[channelIndex]);
					int nachkomma = Convert.ToInt32(GetParameterValueFromParameterIndex(TouchDefinesClass.FORMAT_DECIMAL_PLACES[channelIndex]));
					string leftUnit = GetInputUnit(channelIndex);
					string rightUnit = GetLinUnit(channelIndex);

					if (value_count != "")
					{
						int count = Convert.ToInt32(value_count);
						if (pd.EditType == TouchDefinesClass.EDIT_TYPE_LIST.TABLE_EDITOR)
						{
							for (int i = 0; i < count; i++)
							{
								double value1 = 0;
								double value2 = 0;

								// d_array is n×2, so Length / 2 is its row count: a 30×2 array has
								// Length 60 and serves rows 0 to 29.
								if (i < (d_array.Length / 2))
								{
									value1 = d_array[i, 0];
									value2 = d_array[i, 1];
								}

								TableItem tab = new TableItem(i + 1, value1, value2, nachkomma, leftUnit, rightUnit);
								dict.Add(tab);
							}
						}
					}
				}
			}
			return dict;
		}
			

		/// <summary>
		/// Resolves the unit text from the define's UnitType. UNIT_MW1 to UNIT_MW4 look at the
		/// channel's function parameter (32, 64, 96, 128): "0" or "3" use the unit from 280–283,
		/// any other value the unit from 284–287, and "5" overrides both with "%". For example, 64
		/// holding "1" gives parameter 285. The _LIN and _RAD types pick one of those directly, and
		/// the SP types follow the assigned channel. SpecialUnitConversion runs on every result,
		/// even without a define.
		/// </summary>
		public string GetUnit(int index)
		{
			string unit = "";
			TouchDefinesClass.ParameterDefine pd = GetParameterFromParameterIndex(index).Define;
			if (pd != null)
			{
				switch (pd.UnitType)
				{
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_NONE:
                        unit = "";
						break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_FIX:
                        unit = pd.UnitName;
						break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_MW1:
						string value1 = GetParameterValueFromParameterIndex(32);
						if ((value1 == "0") || (value1 == "3"))
						    unit = GetParameterValueFromParameterIndex(280);
						else
                            unit = GetParameterValueFromParameterIndex(284);
                        
                        if (value1 == "5")
						   unit = "%";
                        break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_MW2:
						string value2 = GetParameterValueFromParameterIndex(64);
						if ((value2 == "0") || (value2 == "3"))
                            unit = GetParameterValueFromParameterIndex(281);
						else
                            unit = GetParameterValueFromParameterIndex(285);
                        
                        if (value2 == "5")
                            unit = "%";
						break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_MW3:
						string value3 = GetParameterValueFromParameterIndex(96);
						if ((value3 == "0") || (value3 == "3"))
                            unit = GetParameterValueFromParameterIndex(282);
						else
                            unit = GetParameterValueFromParameterIndex(286);

                        if (value3 == "5")
                            unit = "%";
						break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_MW4:
						string value4 = GetParameterValueFromParameterIndex(128);
						if ((value4 == "0") || (value4 == "3"))
                            unit = GetParameterValueFromParameterIndex(283);
						else
                            unit = GetParameterValueFromParameterIndex(287);

                        if (value4 == "5")
                            unit = "%";
						break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_MW1_LIN:
                        unit = GetParameterValueFromParameterIndex(280);
                        break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_MW2_LIN:
                        unit = GetParameterValueFromParameterIndex(281);
                        break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_MW3_LIN:
                        unit = GetParameterValueFromParameterIndex(282);
                        break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_MW4_LIN:
                        unit = GetParameterValueFromParameterIndex(283);
						break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_MW1_RAD:
                        unit = GetParameterValueFromParameterIndex(284);
						break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_MW2_RAD:
                        unit = GetParameterValueFromParameterIndex(285);
                        break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_MW3_RAD:
                        unit = GetParameterValueFromParameterIndex(286);
						break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_MW4_RAD:
                        unit = GetParameterValueFromParameterIndex(287);
						break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_SP1:
                        unit = GetSPUnit(pd.UnitType, index);
						break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_SP2:
                        unit = GetSPUnit(pd.UnitType, index);
						break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_SP3:
                        unit = GetSPUnit(pd.UnitType, index);
						break;
					case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_SP4:
                        unit = GetSPUnit(pd.UnitType, index);
						break;
					default:
                        unit = "";
						break;
				}
			}

            unit = SpecialUnitConversion(index, unit);
			return unit;
		}

		/// <summary>
		/// Follows the output's assigned input channel. LINEAR and TABELLE use GetLinUnit,
		/// DYN_FILTER gives "%", and every other function uses GetRadUnit. An unassigned output
		/// (channel -1) has no unit.
		/// </summary>
		private string GetSPUnit(TouchDefinesClass.UNIT_TYPE_LIST unit, int index)
		{
			string res = "";
			int sp_channel = GetChannelAssignment(unit);

			if (sp_channel >= 0)
			{
				switch (GetAEFunction(sp_channel))
				{
					case AE_FUNKTIONEN.LINEAR:
						res = GetLinUnit(sp_channel);
						break;
					case AE_FUNKTIONEN.RADIZIERT:
						res = GetRadUnit(sp_channel);
						break;
					case AE_FUNKTIONEN.DURCHFLUSS:
						res = GetRadUnit(sp_channel);
						break;
					case AE_FUNKTIONEN.TABELLE:
						res = GetLinUnit(sp_channel);
						break;
					case AE_FUNKTIONEN.MATH_FUNKTION:
						res = GetRadUnit(sp_channel);
						break;
					case AE_FUNKTIONEN.DYN_FILTER:
						res = "%";
						break;
					case AE_FUNKTIONEN.DIFFERENZ:
						res = GetRadUnit(sp_channel);
						break;
					default:
						break;
				}
			}
			return res;
		}

		/// <summary>
		/// Reads the input-mode parameter of channel 0–3 (244, 253, 262, 271): "0" gives "mA" and
		/// "1" gives "V". Any other value, or any other channel, gives an empty string.
		/// </summary>
		private string GetInputUnit(int index)
		{
			string strTemp = "";
			string res = "";

			switch (index)
			{
				case 0:
					strTemp = GetParameterValueFromParameterIndex(244);
					break;
				case 1:
					strTemp = GetParameterValueFromParameterIndex(253);
					break;
				case 2:
					strTemp = GetParameterValueFromParameterIndex(262);
					break;
				case 3:
					strTemp = GetParameterValueFromParameterIndex(271);
					break;
				default:
					break;
			}

			switch (strTemp)
			{
				case "0":
					res = "mA";
					break;
				case "1":
					res = "V";
					break;
			}

			return res;
		}

		/// <summary>
		/// A plain pair of doubles filled by GetInputRange. InitTable puts min and max in order
		/// itself with Math.Min and Math.Max.
		/// </summary>
		public struct RangeDataType
		{
			public double min;
			public double max;
		};

		/// <summary>
		/// Maps a channel's parameter 35, 67, 99 or 131 to a range base (246, 255, 264, 273) and a
		/// mode parameter (244, 253, 262, 271). Mode 1 shifts the base by 2. min is read from the
		/// base and max from the index just below it, so index 35 in mode 1 reads min from 248 and
		/// max from 247, and in mode 0 from 246 and 245. Any other index leaves both parameter
		/// numbers at 0.
		/// </summary>
		public RangeDataType GetInputRange(int index)
		{
			RangeDataType res;
			int i_range = 0, i_mode = 0;
			switch (index)
			{
				case 35:
					i_range = 246;
					i_mode = 244;
					break;
				case 67:
					i_range = 255;
					i_mode = 253;
					break;
				case 99:
					i_range = 264;
					i_mode = 262;
					break;
				case 131:
					i_range = 273;
					i_mode = 271;
					break;
			}

			if (Convert.ToInt32(GetParameterValueFromParameterIndex(i_mode)) == 1)
			{
				i_range += 2;
			}

			res.min = Converter.StringToDouble(GetParameterValueFromParameterIndex(i_range), -1);
			res.max = Converter.StringToDouble(GetParameterValueFromParameterIndex(i_range - 1), -1);

			return res;
		}

		/// <summary>
		/// The SP_ASSIGNMENT parameter holds a 1-based channel, so subtracting 1 gives 0 to 3: "3"
		/// means channel 2. "0" gives -1, which GetSPUnit treats as unassigned and Calc_150_Limit
		/// turns into the widest range. Non-SP unit types return -1.
		/// </summary>
		public int GetChannelAssignment(TouchDefinesClass.UNIT_TYPE_LIST unit)
		{
			int res_sp_channel = -1;
			switch (unit)
			{
				case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_SP1:
                    res_sp_channel = Convert.ToInt32(GetParameterFromParameterIndex(TouchDefinesClass.SP_ASSIGNMENT[0]).Value[0]) - 1;
					break;
				case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_SP2:
                    res_sp_channel = Convert.ToInt32(GetParameterFromParameterIndex(TouchDefinesClass.SP_ASSIGNMENT[1]).Value[0]) - 1;
					break;
				case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_SP3:
                    res_sp_channel = Convert.ToInt32(GetParameterFromParameterIndex(TouchDefinesClass.SP_ASSIGNMENT[2]).Value[0]) - 1;
					break;
				case TouchDefinesClass.UNIT_TYPE_LIST.UNIT_SP4:
                    res_sp_channel = Convert.ToInt32(GetParameterFromParameterIndex(TouchDefinesClass.SP_ASSIGNMENT[3]).Value[0]) - 1;
					break;
				default:
					break;
			}
			return res_sp_channel;
		}

		/// <summary>
		/// Channels 0–3 read the function parameter at 32, 64, 96 or 128 and cast it to
		/// AE_FUNKTIONEN; other channels give LINEAR. The stored value must be an integer string.
		/// </summary>
		private AE_FUNKTIONEN GetAEFunction(int channel)
		{
			AE_FUNKTIONEN func = AE_FUNKTIONEN.LINEAR;
			int index = 0;
			switch (channel)
			{
				case 0:
					index = 32;
					break;
				case 1:
					index = 64;
					break;
				case 2:
					index = 96;
					break;
				case 3:
					index = 128;
					break;
				default:
					break;
			}
			if (index != 0)
			{
				func = (AE_FUNKTIONEN)Convert.ToInt32(GetParameterValueFromParameterIndex(index));
			}
			return func;
		}

		/// <summary>
		/// Channels 0–3 map to parameters 280–283; any other channel gives an empty unit.
		/// </summary>
		private string GetLinUnit(int channel)
		{
			string unit = "";
			switch (channel)
			{
				case 0:
					unit = GetParameterValueFromParameterIndex(280);
					break;
				case 1:
					unit = GetParameterValueFromParameterIndex(281);
					break;
				case 2:
					unit = GetParameterValueFromParameterIndex(282);
					break;
				case 3:
					unit = GetParameterValueFromParameterIndex(283);
					break;
				default:
					break;
			}

			return unit;
		}

		/// <summary>
		/// Channels 0–3 map to parameters 284–287; any other channel gives an empty unit.
		/// </summary>
		private string GetRadUnit(int channel)
		{
			string unit = "";
			switch (channel)
			{
				case 0:
					unit = GetParameterValueFromParameterIndex(284);
					break;
				case 1:
					unit = GetParameterValueFromParameterIndex(285);
					break;
				case 2:
					unit = GetParameterValueFromParameterIndex(286);
					break;
				case 3:
					unit = GetParameterValueFromParameterIndex(287);
					break;
				default:
					break;
			}
			return unit;
		}

        /// <summary>
        /// Checks every entry of DATA_GRID_FILTER_LIST whose comma-separated filter string lists
        /// this index, and returns the longest ParameterPath among them; on a tie the first one
        /// found is kept. If filters "32,64" and "64" both match 64, the longer path wins. Items
        /// are compared as exact strings, so a space after a comma prevents a match.
        /// </summary>
        public string FindDataTreePath(int index_int)
        {
            string pMax = "";
            string index = index_int.ToString();

            foreach (var item in SideMenuTree_Defines.DATA_GRID_FILTER_LIST)
            {
                string[] items = item.Value.DataGridFilterString.Split(new char[] { ',' });
                foreach (string filter_item in items)
                {
                    if ((filter_item == index) && (item.Value.ParameterPath.Length > pMax.Length))
                    {
                        pMax = item.Value.ParameterPath;
                    }
                }
            }

            return (pMax);
        }

        /// <summary>
        /// A missing parameter reads as 0.0, so the option checks below see 0 for it.
        /// </summary>
        private double GetDoubleValue(int index)
        {
            ParameterItem opt = GetParameterFromParameterIndex(index);
            return opt != null ? opt.ValueToDouble : 0.0;
        }

        /// <summary>
        /// Decides whether a side-menu entry is shown by testing the entry's RequirementClass
        /// against the loaded values. It checks the firmware range, the input and output channel
        /// counts, the relays, the Modbus, FF62 and DynFilter flags, the four input functions,
        /// Sammelalarm, the four SchaltausgangZuordnung settings and the four input types. A check
        /// runs only when it is not NO_CHECK or null, and each check can only clear the result, so
        /// every active check must pass. Without valid data, GetFWVersion is null and the entry is
        /// hidden.
        /// </summary>
        public bool IsEnableDataTreeItem(SideMenuTree_Defines.MENU_ITEM_LIST index, DataTreeMenuItem item)
		{
            bool retVal = true;

            double hardware_option1     = GetDoubleValue(410);
            double hardware_option2     = GetDoubleValue(411);
            double hardware_option_modbus = GetDoubleValue(416);
            double hardware_option_ff62 = GetDoubleValue(418);
            double hardware_option_dynfilter = GetDoubleValue(419);

            double mr1_function_option  = GetDoubleValue(32); 
            double mr2_function_option  = GetDoubleValue(64);
            double mr3_function_option  = GetDoubleValue(96);
            double mr4_function_option  = GetDoubleValue(128);
            double mr_Sammelalarm_option = GetDoubleValue(356);

            double option1_number_of_inputs_outputs = hardware_option1;

            // On an EA15 with a non-zero Modbus option (416), the relay count and the output count
            // are treated as 0, while the input checks still use the raw value of 410. With 410 =
            // 4, 411 = 1 and 416 = 1, a MIN_CHANNELS_4 input requirement passes, but a
            // MIN_CHANNELS_2 output requirement and RELAIS_TWO fail.
            switch (DeviceType)
            {
                case "EA15":
                    if (hardware_option_modbus != 0)
                    {
                        hardware_option2 = 0.0;
                        option1_number_of_inputs_outputs = 0.0;
                    }
                    break;
                case "EA16":
                    break;
            }

            double option2_number_of_relays = hardware_option2;

            var parameter_list = SideMenuTree_Defines.DATA_GRID_FILTER_LIST;
	
			RequirementClass reqFilter = parameter_list[index].Reqirement;

            FirmwareVersion fw_rev = GetFWVersion();
            if (fw_rev == null)
                return (false);
            
            // Verify firmware
            var min_comp = fw_rev.Compare(reqFilter.MinVersion);
            var max_comp = fw_rev.Compare(reqFilter.MaxVersion);

            // Major or Equal means the firmware is at least MinVersion; Minor or Equal means it is
            // at most MaxVersion. A null bound skips its test, and its compare result is ignored.
            if (reqFilter.MinVersion != null)
            {
                retVal = ((min_comp == FirmwareVersion.CompareResult.Major) || (min_comp == FirmwareVersion.CompareResult.Equal));
            }
            if (reqFilter.MaxVersion != null)
            {
                retVal &= ((max_comp == FirmwareVersion.CompareResult.Minor) || (max_comp == FirmwareVersion.CompareResult.Equal));
            }

            // Verify input channel 
			if (reqFilter.InputChannels != ReqEnums.CHANNEL_LIST.NO_CHECK)
			{
				// The input checks use the raw 410 value. MIN_CHANNELS_4_OR_DYN_FILTER also passes
				// with fewer channels when the DynFilter option (419) is non-zero.
				switch (reqFilter.InputChannels)
				{
					case ReqEnums.CHANNEL_LIST.MIN_CHANNELS_2:
						retVal &= (hardware_option1 >= 2);
						break;
					case ReqEnums.CHANNEL_LIST.MIN_CHANNELS_4:
						retVal &= (hardware_option1 >= 4);
						break;
					case ReqEnums.CHANNEL_LIST.EQU_CHANNELS_2:
						retVal &= Convert.ToInt32(hardware_option1) == 2;
						break;
					case ReqEnums.CHANNEL_LIST.EQU_CHANNELS_4:
                        retVal &= Convert.ToInt32(hardware_option1) == 4;
						break;
                    case ReqEnums.CHANNEL_LIST.MIN_CHANNELS_4_OR_DYN_FILTER :
                        retVal &= ((hardware_option1 >= 4) || (hardware_option_dynfilter > 0));
                        break;
				}
			}


            // Verify output channels
            if (reqFilter.OutputChannels != ReqEnums.CHANNEL_LIST.NO_CHECK)
			{
                // The output checks use option1_number_of_inputs_outputs, which the EA15 Modbus
                // case has set to 0.
                switch (reqFilter.OutputChannels)
				{
					case ReqEnums.CHANNEL_LIST.MIN_CHANNELS_2:
						retVal &= (option1_number_of_inputs_outputs >= 2);
						break;
					case ReqEnums.CHANNEL_LIST.MIN_CHANNELS_4:
                        retVal &= (option1_number_of_inputs_outputs >= 4);
						break;
					case ReqEnums.CHANNEL_LIST.EQU_CHANNELS_2:
						retVal &= Convert.ToInt32(option1_number_of_inputs_outputs) == 2;
						break;
					case ReqEnums.CHANNEL_LIST.EQU_CHANNELS_4:
                        retVal &= Convert.ToInt32(option1_number_of_inputs_outputs) == 4;
						break;
                    case ReqEnums.CHANNEL_LIST.MIN_CHANNELS_4_OR_DYN_FILTER:
                        retVal &= ((option1_number_of_inputs_outputs >= 4) || (hardware_option_dynfilter > 0));
                        break;
                }
			}

            // Verify relays
			if (reqFilter.Relays != ReqEnums.RELAIS_LIST.NO_CHECK)
			{
				// RELAIS_NONE needs a relay option of 0. RELAIS_TWO and RELAIS_FOUR need a
				// non-zero relay option and at least 2 or 4 channels in 410.
				switch (reqFilter.Relays)
				{
					case ReqEnums.RELAIS_LIST.RELAIS_NONE:
                        retVal &= (Convert.ToInt32(option2_number_of_relays) == 0);
						break;
					case ReqEnums.RELAIS_LIST.RELAIS_TWO:
                        retVal &= (Convert.ToInt32(option2_number_of_relays) != 0) && (Convert.ToInt32(hardware_option1) >= 2);
						break;
					case ReqEnums.RELAIS_LIST.RELAIS_FOUR:
                        retVal &= (Convert.ToInt32(option2_number_of_relays) != 0) && (Convert.ToInt32(hardware_option1) >= 4);
						break;
				}
			}

            // Verify modbus
            if (reqFilter.ModbusEnable != null)
			{
                // Nullable flags: null skips the check; otherwise the option's non-zero state must
                // equal the flag, so ModbusEnable false requires 416 to be 0.
                retVal &= (Convert.ToBoolean(hardware_option_modbus) == (bool)reqFilter.ModbusEnable);
			}

            if (reqFilter.FF62Enable != null)
            {
                retVal &= (Convert.ToBoolean(hardware_option_ff62) == (bool)reqFilter.FF62Enable);
            }

            if(reqFilter.DynFilter != null)
            {
                retVal &= (Convert.ToBoolean(hardware_option_dynfilter) == (bool)reqFilter.DynFilter);
            }

            // The function requirements compare the truncated function parameter (32, 64, 96, 128)
            // with the requirement's enum value.
            if (reqFilter.InputFunction_AE1 != ReqEnums.INPUT_FUNCTION_LIST.NO_CHECK)
            {
                retVal &= ((int)mr1_function_option == (int)reqFilter.InputFunction_AE1);
            }
            if (reqFilter.InputFunction_AE2 != ReqEnums.INPUT_FUNCTION_LIST.NO_CHECK)
            {
                retVal &= ((int)mr2_function_option == (int)reqFilter.InputFunction_AE2);
            }
            if (reqFilter.InputFunction_AE3 != ReqEnums.INPUT_FUNCTION_LIST.NO_CHECK)
            {
                retVal &= ((int)mr3_function_option == (int)reqFilter.InputFunction_AE3);
            }
            if (reqFilter.InputFunction_AE4 != ReqEnums.INPUT_FUNCTION_LIST.NO_CHECK)
            {
                retVal &= ((int)mr4_function_option == (int)reqFilter.InputFunction_AE4);
            }

			// Sammelalarm is read from parameter 356 and follows the same non-zero rule.
			if (reqFilter.Sammelalarm != null)
			{
                retVal &= (Convert.ToBoolean(mr_Sammelalarm_option) == (bool)reqFilter.Sammelalarm);
			}

            double sp_option1;
            double sp_option2;
            double sp_option3;
            double sp_option4;

            // The SchaltausgangZuordnung checks read 148, 154, 160 and 166 for outputs 1 to 4. AUS
            // needs 0, EINGANG needs a value other than 0 and 5, and FARBWECHSEL needs exactly 5.
            // These checks set the result to false directly, which has the same effect as the &=
            // used above.
            if (reqFilter.SchaltausgangZuordnung_SP1 != ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.NO_CHECK)
			{
				switch (reqFilter.SchaltausgangZuordnung_SP1)
				{
					case ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.AUS:
                        sp_option1 = GetDoubleValue(148);
                        if (sp_option1 != 0.0)
                            retVal = false;
						break;
					case ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.EINGANG:
                        sp_option1 = GetDoubleValue(148);
                        if ((sp_option1 == 0.0) || (sp_option1 == 5.0)) // aus oder Farbwechsel
                            retVal = false;
						break;
					case ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.FARBWECHSEL:
                        sp_option1 = GetDoubleValue(148);
                        if (sp_option1 != 5.0) // kein Farbwechsel
                            retVal = false;
						break;
				}
			}

            if (reqFilter.SchaltausgangZuordnung_SP2 != ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.NO_CHECK)
			{
				switch (reqFilter.SchaltausgangZuordnung_SP2)
				{
					case ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.AUS:
                        sp_option2 = GetDoubleValue(154);
                        if (sp_option2 != 0.0)
                            retVal = false;
						break;
					case ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.EINGANG:
                        sp_option2 = GetDoubleValue(154);
                        if ((sp_option2 == 0.0) || (sp_option2 == 5.0)) // aus oder Farbwechsel
                            retVal = false;
						break;
					case ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.FARBWECHSEL:
                        sp_option2 = GetDoubleValue(154);
                        if (sp_option2 != 5.0) // kein Farbwechsel
                            retVal = false;
						break;
				}
			}

            if (reqFilter.SchaltausgangZuordnung_SP3 != ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.NO_CHECK)
			{
				switch (reqFilter.SchaltausgangZuordnung_SP3)
				{
					case ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.AUS:
                        sp_option3 = GetDoubleValue(160);
                        if (sp_option3 != 0.0)
                            retVal = false;
						break;
					case ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.EINGANG:
                        sp_option3 = GetDoubleValue(160);
                        if ((sp_option3 == 0.0) || (sp_option3 == 5.0)) // aus oder Farbwechsel
                            retVal = false;
						break;
					case ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.FARBWECHSEL:
                        sp_option3 = GetDoubleValue(160);
                        if (sp_option3 != 5.0) // kein Farbwechsel
                            retVal = false;
						break;
				}
			}

            if (reqFilter.SchaltausgangZuordnung_SP4 != ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.NO_CHECK)
			{
				switch (reqFilter.SchaltausgangZuordnung_SP4)
				{
					case ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.AUS:
                        sp_option4 = GetDoubleValue(166);
                        if (sp_option4 != 0.0)
                            retVal = false;
						break;
					case ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.EINGANG:
                        sp_option4 = GetDoubleValue(166);
                        if ((sp_option4 == 0.0) || (sp_option4 == 5.0)) // aus oder Farbwechsel
                            retVal = false;
						break;
					case ReqEnums.SCHALTAUSGANG_ZUORDNUNG_LIST.FARBWECHSEL:
                        sp_option4 = GetDoubleValue(166);
                        if (sp_option4 != 5.0) // kein Farbwechsel
                            retVal = false;
						break;
				}
			}

            double InputType_AE1;
            double InputType_AE2;
            double InputType_AE3;
            double InputType_AE4;

            // The InputType checks read the input-mode parameters 244, 253, 262 and 271.
            // OPTION1_OFF needs 0 and OPTION2_ON needs 1; any other stored value fails both.
            if (reqFilter.InputType_AE1 != ReqEnums.CHECK_BOX_LIST.NO_CHECK)
            {
                switch (reqFilter.InputType_AE1)
                {
                    case ReqEnums.CHECK_BOX_LIST.OPTION1_OFF:
                        InputType_AE1 = GetDoubleValue(244);
                        if (InputType_AE1 != 0.0)
                            retVal = false;
                        break;
                    case ReqEnums.CHECK_BOX_LIST.OPTION2_ON:
                        InputType_AE1 = GetDoubleValue(244);
                        if (InputType_AE1 != 1.0)
                            retVal = false;
                        break;
                }
            }
            if (reqFilter.InputType_AE2 != ReqEnums.CHECK_BOX_LIST.NO_CHECK)
            {
                switch (reqFilter.InputType_AE2)
                {
                    case ReqEnums.CHECK_BOX_LIST.OPTION1_OFF:
                        InputType_AE2 = GetDoubleValue(253);
                        if (InputType_AE2 != 0.0)
                            retVal = false;
                        break;
                    case ReqEnums.CHECK_BOX_LIST.OPTION2_ON:
                        InputType_AE2 = GetDoubleValue(253);
                        if (InputType_AE2 != 1.0)
                            retVal = false;
                        break;
                }
            }
            if (reqFilter.InputType_AE3 != ReqEnums.CHECK_BOX_LIST.NO_CHECK)
            {
                switch (reqFilter.InputType_AE3)
                {
                    case ReqEnums.CHECK_BOX_LIST.OPTION1_OFF:
                        InputType_AE3 = GetDoubleValue(262);
                        if (InputType_AE3 != 0.0)
                            retVal = false;
                        break;
                    case ReqEnums.CHECK_BOX_LIST.OPTION2_ON:
                        InputType_AE3 = GetDoubleValue(262);
                        if (InputType_AE3 != 1.0)
                            retVal = false;
                        break;
                }
            }
            if (reqFilter.InputType_AE4 != ReqEnums.CHECK_BOX_LIST.NO_CHECK)
            {
                switch (reqFilter.InputType_AE4)
                {
                    case ReqEnums.CHECK_BOX_LIST.OPTION1_OFF:
                        InputType_AE4 = GetDoubleValue(271);
                        if (InputType_AE4 != 0.0)
                            retVal = false;
                        break;
                    case ReqEnums.CHECK_BOX_LIST.OPTION2_ON:
                        InputType_AE4 = GetDoubleValue(271);
                        if (InputType_AE4 != 1.0)
                            retVal = false;
                        break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Computes a parameter's editable range from its define's LimitType. Without a define both
        /// limits are 0. LIMIT_LENGTH gives 0 to DataCount, and the fixed, combo and checkbox types
        /// take the define's limits. LIMIT_0_MRn runs from 0 to GetMBMax of the channel.
        /// LIMIT_OFFSET_MRn is ±|linear end − linear begin|, so 0 to 100 gives −100 to 100. The _50
        /// and SP types widen the channel range through Calc_150_Limit. Any other type keeps
        /// −999999 to 999999.
        /// </summary>
        private void GetLimit(ParameterItem param, out double min, out double max)
        {
            TouchDefinesClass.ParameterDefine pd = param.Define;
            int sp_channel = -1;
            min = -999999;
            max = 999999;

            if (pd == null)
            {
                min = max = 0;
                return;
            }

            switch (pd.LimitType)
            {
                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_LENGTH:

                    min = 0;
                    max = param.DataCount;
                    break;

                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_FIX:
                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_COMBO_BOX:
                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_CHECKBOX:
                    min = pd.LimitValueMin;
                    max = pd.LimitValueMax;
                    break;

                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_0_MR1:
                    min = 0;
                    max = GetMBMax(0);
                    break;
                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_0_MR2:
                    min = 0;
                    max = GetMBMax(1);
                    break;
                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_0_MR3:
                    min = 0;
                    max = GetMBMax(2);
                    break;
                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_0_MR4:
                    min = 0;
                    max = GetMBMax(3);
                    break;

                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_OFFSET_MR1:
                    max = Math.Abs(GetMBMaxLin(0) - GetMBMinLin(0));
                    min = -max;
                    break;
                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_OFFSET_MR2:
                    max = Math.Abs(GetMBMaxLin(1) - GetMBMinLin(1));
                    min = -max;
                    break;
                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_OFFSET_MR3:
                    max = Math.Abs(GetMBMaxLin(2) - GetMBMinLin(2));
                    min = -max;
                    break;
                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_OFFSET_MR4:
                    max = Math.Abs(GetMBMaxLin(3) - GetMBMinLin(3));
                    min = -max;
                    break;

                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_MR1_50:
                    Calc_150_Limit(0, out min, out max);
                    break;
                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_MR2_50:
                    Calc_150_Limit(1, out min, out max);
                    break;
                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_MR3_50:
                    Calc_150_Limit(2, out min, out max);
                    break;
                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_MR4_50:
                    Calc_150_Limit(3, out min, out max);
                    break;

                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_SP1:
                    sp_channel = GetChannelAssignment(TouchDefinesClass.UNIT_TYPE_LIST.UNIT_SP1);
                    Calc_150_Limit(sp_channel, out min, out max);
                    break;

                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_SP2:
                    sp_channel = GetChannelAssignment(TouchDefinesClass.UNIT_TYPE_LIST.UNIT_SP2);
                    Calc_150_Limit(sp_channel, out min, out max);
                    break;

                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_SP3:
                    sp_channel = GetChannelAssignment(TouchDefinesClass.UNIT_TYPE_LIST.UNIT_SP3);
                    Calc_150_Limit(sp_channel, out min, out max);
                    break;

                case TouchDefinesClass.LIMIT_TYPE_LIST.LIMIT_SP4:
                    sp_channel = GetChannelAssignment(TouchDefinesClass.UNIT_TYPE_LIST.UNIT_SP4);
                    Calc_150_Limit(sp_channel, out min, out max);
                    break;
            }
        }


        /// <summary>
        /// This getter and the three other range getters read a channel's linear or RAD begin or
        /// end parameter, by channel index 0–3, from the TouchDefinesClass tables.
        /// </summary>
        public double GetMBMinLin(int channel_index)
        {
            return Converter.StringToDouble(this.GetParameterValueFromParameterIndex(TouchDefinesClass.MR_LIN_BEGIN[channel_index]), -1);
        }
        public double GetMBMinRad(int channel_index)
        {
            return Converter.StringToDouble(this.GetParameterValueFromParameterIndex(TouchDefinesClass.MR_RAD_BEGIN[channel_index]), -1);
        }
        /// <summary>
        /// Smallest right-hand value over the first TABLE_DATA_COUNT rows of the channel's table.
        /// It starts from 999999, so an empty table returns 999999. The count must not exceed the
        /// number of rows in ValueDoubleArray.
        /// </summary>
        public double GetMBMinTab(int channel_index)
        {
            ParameterItem p = this.GetParameterFromParameterIndex(TouchDefinesClass.MR_TABLE[channel_index]);
            int tab_count = System.Convert.ToInt32(this.GetParameterValueFromParameterIndex(TouchDefinesClass.TABLE_DATA_COUNT[channel_index]));
            double res = 999999;
            double[,] a = p.ValueDoubleArray;
            for (int i = 0; i < tab_count; i++)
            {
                res = Math.Min(a[i, 1], res);
            }
            return res;
        }
        /// <summary>
        /// Mirror of GetMBMinTab that takes the largest right-hand value; an empty table gives
        /// −999999.
        /// </summary>
        public double GetMBMaxTab(int channel_index)
        {
            ParameterItem p = this.GetParameterFromParameterIndex(TouchDefinesClass.MR_TABLE[channel_index]);
            int tab_count = System.Convert.ToInt32(this.GetParameterValueFromParameterIndex(TouchDefinesClass.TABLE_DATA_COUNT[channel_index]));
            double res = -999999;
            double[,] a = p.ValueDoubleArray;
            for (int i = 0; i < tab_count; i++)
            {
                res = Math.Max(a[i, 1], res);
            }
            return res;
        }

        public double GetMBMaxLin(int channel_index)
        {
            return Converter.StringToDouble(this.GetParameterValueFromParameterIndex(TouchDefinesClass.MR_LIN_END[channel_index]), -1);
        }
        public double GetMBMaxRad(int channel_index)
        {
            return Converter.StringToDouble(this.GetParameterValueFromParameterIndex(TouchDefinesClass.MR_RAD_END[channel_index]), -1);
        }

		/// <summary>
		/// Picks the range begin by the channel's function value: "0" and "5" use the linear begin,
		/// "1", "2" and "6" the RAD begin, and "3" the table minimum. Any other value, or a channel
		/// outside MR_FUNCTION, gives −999999, the open lower bound GetLimit also uses.
		/// </summary>
		public double GetMBMin(int channel_index)
		{
			double res = 0;
			if ((channel_index >= 0) && (channel_index < TouchDefinesClass.MR_FUNCTION.Length))
			{
				switch (this.GetParameterValueFromParameterIndex(TouchDefinesClass.MR_FUNCTION[channel_index]))
				{
					case "0":
						res = GetMBMinLin(channel_index);
						break;
					case "1":
					case "2":
					case "6":
						res = GetMBMinRad(channel_index);
						break;
					case "3":
						res = GetMBMinTab(channel_index);
						break;
					case "5":
						res = GetMBMinLin(channel_index);
						break;
					default:
						res = -999999;
						break;
				}
			}
			else
			{
				res = -999999;
			}
			return res;
		}
		
		/// <summary>
		/// Mirror of GetMBMin for the range end, with 999999 as the open bound.
		/// </summary>
		public double GetMBMax(int channel_index)
		{
			double res = 0;
			if ((channel_index >= 0) && (channel_index < TouchDefinesClass.MR_FUNCTION.Length))
			{
				switch (this.GetParameterValueFromParameterIndex(TouchDefinesClass.MR_FUNCTION[channel_index]))
				{
					case "0":
						res = GetMBMaxLin(channel_index);
						break;
					case "1":
					case "2":
					case "6":
						res = GetMBMaxRad(channel_index);
						break;
					case "3":
						res = GetMBMaxTab(channel_index);
						break;
					case "5":
						res = GetMBMaxLin(channel_index);
						break;
					default:
						res = 999999;
						break;
				}
			}
			else
			{
				return 999999;
			}
			return res;
		}

		/// <summary>
		/// Widens the channel's range by half its span on each side and clamps it to ±999999, so 0
		/// to 100 becomes −50 to 150. The final Min/Max puts the result in order, so a reversed
		/// range of 100 to 0 also gives −50 to 150. For an unknown channel (±999999) the result
		/// stays at the clamp limits.
		/// </summary>
		private void Calc_150_Limit(int channel_index, out double min_limit, out double max_limit)
		{
			double min = GetMBMin(channel_index);
			double max = GetMBMax(channel_index);

			double min_150 = Math.Max(min - ((max - min) * 0.5), -999999);
			double max_150 = Math.Min(max + ((max - min) * 0.5), 999999);

			min_limit = Math.Min(min_150, max_150);
			max_limit = Math.Max(min_150, max_150);
		}

		/// <summary>
		/// Each call recomputes the full limit pair through GetLimit.
		/// </summary>
		public double GetLowerLimit(ParameterItem param)
		{
			double min, max;
			GetLimit(param, out min, out max);
			return min;
		}

		public double GetUpperLimit_old(ParameterItem param)
		{
			double min, max;
			GetLimit(param, out min, out max);
			return max;
		}

		public double GetUpperLimit(ParameterItem param)
		{
            double min, max;
			GetLimit(param, out min, out max);
			return max;
		}
		
		/// <summary>
		/// Assembles one grid row for the parameter at a list position (not a device index); a
		/// position past the end returns an empty item. The name falls back to the stored block
		/// header, and unknown parameters show their number. The value is the display text plus the
		/// unit. The channel comes from the defines or, if that is empty, from the file header.
		/// Limits, access, the limit check, the search mark and the localised menu path are also
		/// filled in, and the path is prefixed with "[index name] " when IsEnableHersteller is
		/// true.
		/// </summary>
		public DataGridItem GetDataGridItem(int paramerter_index, int accessLevelIndex)
		{
			DataGridItem dgi = new DataGridItem();
			ParameterItem param = this.GetParameterFromListIndex(paramerter_index);
			if (param != null)
			{
				TouchDefinesClass.ParameterDefine define = param.Define;
				int index = param.Index;
                dgi.ParameterName = GetDisplayName(index, param.ParameterHeader);
                if (param.IsParameterUnknown)
                {
                    dgi.ParameterName = index.ToString();
                }
                dgi.Index = index.ToString();
				dgi.WriteEnable = param.WriteEnable.ToString();
				dgi.ParameterType = param.ParameterType.ToString();
				dgi.ParameterValue = ParameterData2DataGrid(index, param.Value[0]) + " " + GetUnit(index);
				dgi.TableValue = ParameterData2DataGrid(index, param.ValueDoubleArray);
				dgi.Unit = GetUnit(index);
				dgi.Channel = this.MyParameterDefines.GetParameterDefine(index, "Channel").ToString();
                if((dgi.Channel == "") && (param.Channel != ""))
                {
                    dgi.Channel = param.Channel;
                }
				dgi.UpperLimit = Converter.DoubleToString(GetUpperLimit(param));
				dgi.LowerLimit = Converter.DoubleToString(GetLowerLimit(param));
				dgi.OrderIndex = paramerter_index;
				dgi.AccessLevel = param.AccessLevel.ToString();
				dgi.Access = GetAccess(param, accessLevelIndex).ToString();
				dgi.UserAccess = GetAccess(param, accessLevelIndex).ToString();
				dgi.UserAccessIcon = GetAccess_Icon(GetAccess(param, accessLevelIndex));
				dgi.LimitOK = CheckLimits(param, define, dgi.TableValue);
				dgi.MarkItem = GetMarkItem(index);

                if(this.IsEnableHersteller())
                    dgi.Path = "[" + index.ToString() + " " + dgi.ParameterName + "] ";
                else
                    dgi.Path = "" ;

                dgi.Path +=
					valviRel.Localisation.Localisation.MenuPathLocalisation_EA1x(
					this.FindDataTreePath(param.Index),
					valviRel.Localisation.Localisation.RESOURCES.SDK);
			}
			return dgi;
		}

        /// <summary>
        /// True only when the configured access level index is 4 and Option3 is 0 or 1; any other
        /// Option3 value returns false.
        /// </summary>
        public bool IsEnableHersteller()
        {
            bool ret = false;
            int accessLevel = valviRel.Application_Settings.Settings.AccessLevelIndex;
            int opt3 = valviRel.Application_Settings.Settings.Option3;
            if (opt3 == 0)
            {
                ret = accessLevel == 4;
            }
            if (opt3 == 1)
            {
                ret = accessLevel == 4;
            }
            return (ret);
        }

        /// <summary>
        /// Maps WRITE to "g" and DENY to "h"; READ_ONLY and any other value give an empty string.
        /// </summary>
        public string GetAccess_Icon(valviRel.UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST al)
		{
			string acl = "";
			switch (al)
			{
				case valviRel.UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST.WRITE:
                    acl = "g";
					break;
				case valviRel.UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST.DENY:
					acl = "h";
					break;
				case valviRel.UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST.READ_ONLY:
					break;
			}
			return acl;
		}

		/// <summary>
		/// Reports whether the current value is acceptable for its edit type. A missing parameter
		/// or define counts as acceptable, while edit types without a case count as not. Combos
		/// pass when the value maps to a text. Numeric values pass when value × Faktor lies within
		/// GetLimit's range, so 1500 × 0.1 = 150 passes a 0 to 200 range. Text passes when its
		/// length is at most the upper limit, which is DataCount for LIMIT_LENGTH.
		/// </summary>
		public bool CheckLimits(ParameterItem param, TouchDefinesClass.ParameterDefine pd, TableItems tableValue)
		{
			if ((param == null) || (pd == null))
				return true;

			bool res = false;
			double min = GetLowerLimit(param);
			double max = GetUpperLimit(param);

			switch (pd.EditType)
			{
				case TouchDefinesClass.EDIT_TYPE_LIST.CHECK_EDITOR:
					res = ((param.ValueString != pd.TextList[0]) && (param.ValueString != pd.TextList[1]));
					break;
				case TouchDefinesClass.EDIT_TYPE_LIST.COMBO_EDITOR:
					res = GetComboBoxParameterValue(pd, param.Value[0]) != "---";
					break;
				case TouchDefinesClass.EDIT_TYPE_LIST.CURRENCY_EDITOR:

					res = true;

					break;
				case TouchDefinesClass.EDIT_TYPE_LIST.DATA_TIME_EDITOR:

					res = true;

					break;
				case TouchDefinesClass.EDIT_TYPE_LIST.MASKED_EDITOR:
					res = true;
					break;
				case TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR:
                    res = ((param.ValueDouble * pd.Faktor) >= min) && ((param.ValueDouble * pd.Faktor) <= max);
                    break;
				case TouchDefinesClass.EDIT_TYPE_LIST.TEXT_EDITOR:
					res = (param.ValueString.Length <= max);
					break;
				case TouchDefinesClass.EDIT_TYPE_LIST.TABLE_EDITOR:

					// A table passes when every row after the first has LimitOK, the left values
					// strictly increase, and the right values keep the direction set by the first
					// pair, with flat steps allowed: right values 0, 10, 10, 20 pass and 0, 10, 5
					// fail. If the first step is flat, every later step must be flat too. A null
					// table fails; a table with fewer than two rows passes.
					if (tableValue != null)
					{
						res = true;
						double last_dir = 0;
						for (int i = 1; i < tableValue.Count; i++)
						{
							TableItem right = tableValue.GetAt(i);
							TableItem left = tableValue.GetAt(i - 1);

							res &= right.LimitOK;

							double link_wert_diff = (right.LeftValue - left.LeftValue);

							res &= link_wert_diff > 0;
							
							int rechts_wert_dir = Math.Sign(right.RightValue - left.RightValue);
							if (i == 1)
							{
								last_dir = rechts_wert_dir;
							}
							else
							{
								res &= ( (rechts_wert_dir == last_dir) || (rechts_wert_dir == 0) );
							}
						}
					}
					break;
			}
			return res;
		}

		/// <summary>
		/// Marks rows hit by the current search, looked up by device index.
		/// </summary>
		private bool GetMarkItem(int index)
		{
			return GetSearchResult(index);
		}

        /// <summary>
        /// Rebuilds a table as a straight line. The left column is spread evenly over the input
        /// range of the currently selected grid item, and the right column over the span between
        /// the first and last right values, keeping the first row's decimals and units. Five rows
        /// over the range 4 to 20 give left values 4, 8, 12, 16 and 20. It needs SelectedItem set
        /// and at least two rows, because each step divides by the row count minus one.
        /// </summary>
        public TableItems InitTable(TableItems tab)
        {
            int anz = tab.Count;
            TableItem tab_akt = tab.GetAt(0);
            TableItem tab_last = tab.GetAt(anz - 1);
            TableItems res = new TableItems();
            DataGridItem dgi = this.SelectedItem.SelectedDataGridItem;
            RangeDataType bereich = GetInputRange(System.Convert.ToInt32(dgi.Index));

            double min_bereich = Math.Min(bereich.min, bereich.max);
            double max_bereich = Math.Max(bereich.min, bereich.max);

            double min_tab = Math.Min(tab_akt.RightValue, tab_last.RightValue);
            double max_tab = Math.Max(tab_akt.RightValue, tab_last.RightValue);

            int nachkomma = tab_akt.Nachkomma;
            string leftUnit = tab_akt.LeftValueUnit;
            string rightUnit = tab_akt.RightValueUnit;

            for (int i = 0; i < anz; i++)
            {
                double val_left = (((max_bereich - min_bereich) * i) / (anz - 1)) + min_bereich;
                double val_right = (((max_tab - min_tab) * i) / (anz - 1)) + min_tab;

                TableItem ti = new TableItem((i + 1), val_left, val_right, nachkomma, leftUnit, rightUnit);

                res.Add(ti);
            }

            return (res);
        }

        /// <summary>
        /// Reads the fifth HARDWARE_CHECK parameter, the entry CheckDevice reports as
        /// FAIL_DYN_FILTER, and treats only the exact text "1" as set.
        /// </summary>
        public bool IsHWOptionDynFilter()
        {
            return (GetParameterValueFromParameterIndex(TouchDefinesClass.HARDWARE_CHECK[4]) == "1");
        }

    }
}
