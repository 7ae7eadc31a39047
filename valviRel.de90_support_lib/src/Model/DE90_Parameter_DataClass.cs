/*
 * Keeps one device's parameter set as a dictionary keyed by parameter number. It fills that set
 * from a serial read of the device or from a text configuration file, and writes it back to the
 * device or to such a file. Visibility predicates read other parameters of the same set (sensor
 * types, channel modes, enable flags) to decide whether a parameter applies, and CheckVisibility
 * combines that with the rights of the current login. Lookups built on GetParameter find nothing
 * until DataValid is set by a successful ReceiveData or OpenDataFile, so they return null or empty
 * text before loading. Display conversion, units and limit checks go through ParameterConverter
 * instances built on this object, and Sync_AA_Limits copies the AA1 limits to AA2 and AA3 after
 * loading and before sending or saving.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using valviRel.Application_Settings.Properties;
using valviRel.Communication;
using valviRel.Communication.SIO;
using valviRel.Communication.USB;
using valviRel.common_lib.Model;
using static valviRel.common_lib.Model.enums;
using valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.DeviceInfo;
using static valviRel.DeviceInfo.SupportedDevices;
using valviRel.Localisation;
using valviRel.UserAuthentification;
using valviRel.UserAuthentification.DE90;
using valviRel.Utilities;
using valviRel.Utilities.ProgressBarUserControl.ViewModel;
using Globalization = System.Globalization;

namespace valviRel.de90_support_lib.Model
{
    /// <summary>
    /// Serialized through GetObjectData and the SerializationInfo constructor below, which store
    /// and restore the device info, the search, the definition table, the passwords and the
    /// parameter dictionary under fixed keys; the base class values are written by
    /// base.GetObjectData and read back by name.
    /// </summary>
    [Serializable]
    public class DE90_Parameter_DataClass : DataClassBase, ISerializable
    {
        /// <summary>
        /// Plain min/max pair filled by GetInputRange; InitTable reorders it with Math.Min and
        /// Math.Max, so either field may hold the larger value.
        /// </summary>
        public struct RangeDataType
        {
            public double min;
            public double max;
        }

        #region Konstanten

        private enum CFG_WORD_LIST
        {
            PARAMETER_TEXT, // please first element
            NUMBER_TEXT,
            PARAMETER_TYPE,
            STRING_LENGTH,
            ENABLE_DISABLE,
            ACCESS_LEVEL
        }

        public enum TEMPERATUR_EINHEIT_LIST
        {
            CELSIUS,
            FAHRENHEIT
        }

        public enum EINGANG_LIST
        {
            DEAKTIV,
            EINGANG1,
            EINGANG2,
            EINGANG3
        }

        public enum DE90_DISPLAY_TYPE_LIST
        {
            INVALID,
            Value,
            ComboBox,
            CheckBox,
            FLAGS
        }

        /// <summary>
        /// The numeric values are the type codes carried in each serial record and written as the
        /// second field of every @ line of a configuration file, so renumbering breaks both
        /// formats. UInt16Flags and FLOAT reuse the codes of UINT16 and SINGLE, so a switch can
        /// list only one name of each pair, as SioBytes2Parameter does.
        /// </summary>
        public enum DE90_PARAMETER_TYPE_LIST
        {
            INVALID = -1,

            SINGLE = 1,

            UINT32 = 2,
            UINT16 = 3,

            UINT8 = 5,
            STRING = 6,
            INT32 = 8,

            UInt16Flags = UINT16,


            FLOAT = SINGLE
        }

        public enum WRITE_ENABLE_LIST
        {
            DISABLE,
            ENABLE
        }

        public enum EINHEIT_LIST
        {
            INVALUD = -1,
            PA,
            KPA,
            MPA,
            BAR,
            MBAR,
            MMHG,
            MMH2O,
            INH2O,
            PSI
        }

        public enum DISPLAY_MODE
        {
            DURCK,
            ANZEIGEWERT,
            VOLUMENSTROM
        }

        /// <summary>
        /// Read by the conversion code here: relGMB_RELAIS makes the display channel come from
        /// another parameter, ABSOLUTE_TIME gives a scale factor of 1000 in CalcScaleFactor, and
        /// relMB1, relMB2 and relMB3 mark table entries that GetDisplayValueFromValue checks for
        /// ascending order.
        /// </summary>
        public enum DE90_SCALE_TYPE_LIST
        {
            INVALID,
            ABSOLUTE,
            ABSOLUTE_TIME,
            relGMB1,
            relMB1,
            relGMB2,
            relMB2,
            relMB3,
            relANZ1,
            relANZ2,
            relGMB_RELAIS,
            relGMB1_OFFSET,
            relGMB2_OFFSET,
            relANZ3,
            relParam,
            relGMB3,
            relGMB3_OFFSET,
            relANZ1_OFFSET,
            relANZ2_OFFSET,
            relANZ3_OFFSET
        }

        /// <summary>
        /// Parsed from the definition's Visibility text by StringToVisibility. Some text names
        /// differ from the member names (ENABLE_USER_MANAGEMENT and ENABLE_MODBUS map to
        /// ENABLE_USER_MANEGEMENT and MODBUS_ENABLE), so a new member needs a case there and one in
        /// CheckVisibility; without them its parameters resolve to INVALID and stay hidden.
        /// </summary>
        public enum PARAMETER_VISIBILITY_TYPES
        {
            INVALID = -1,
            ENABLE,
            DISABLE,
            HERSTELLER,
            K1_ENABLE,
            K2_ENABLE,
            K1_ENABLE_DURCHFLUSS,
            K2_ENABLE_DURCHFLUSS,
            K1_ENABLE_TABELLE,
            K2_ENABLE_TABELLE,
            AA1_ENABLE,
            AA2_ENABLE,
            AA_ENABLE,
            ENABLE_USER_MANEGEMENT,
            K1_ENABLE_VOLUMENSTROM,
            K2_ENABLE_VOLUMENSTROM,
            K1_ENABLE_LIN_FKT,
            K2_ENABLE_LIN_FKT,
            MODBUS_ENABLE,
            K3_ENABLE,
            K3_ENABLE_DIFFERENZ,
            K3_ENABLE_DYN_FILTER,
            K3_ENABLE_DYN_FILTER_TABELLE,
            SP1_ENABLE,
            SP2_ENABLE,
            SP3_ENABLE,
            SP4_ENABLE,
            AA3_ENABLE,
            K1_ENABLE_PRESSURE,
            K2_ENABLE_PRESSURE,
            K3_ENABLE_PRESSURE,
            K1_ENABLE_TEMPERATURE,
            K2_ENABLE_TEMPERATURE,
            K3_ENABLE_TEMPERATURE,
            K1_ENABLE_HUMITY,
            K2_ENABLE_HUMITY,
            K3_ENABLE_HUMITY,
            K3_ENABLE_DIFFERENZ_TABELLE,
            K3_ENABLE_DIFFERENZ_DURCHFLUSS,
            K3_ENABLE_DIFFERENZ_NOT_LIN,
            FT90_2K_ENABLE,
            FT90_3K_ENABLE,
            FT90_2K_ENABLE_ABS_FEUCHTE,
            FT90_3K_ENABLE_ABS_FEUCHTE,
            FT90_2K_ENABLE_TAUPUNKT,
            FT90_3K_ENABLE_TAUPUNKT,
            FT90_2K_ENABLE_ENTHALPIE,
            FT90_3K_ENABLE_ENTHALPIE,
            FT90_ENABLE
        }

        public enum CheckDeviceResult
        {
            OK,
            FAIL_INPUT,
            FAIL_RELAY,
            FAIL_MODBUS,
            FAIL_FF62,
            FAIL_DYN_FILTER,
            FAIL_FIRMWARE
        }

        /// <summary>
        /// Passed to AddParameter so CalcScaleFactor can tell serial data from file data; damping
        /// values loaded from a file get factor 1000 whatever the firmware.
        /// </summary>
        public enum IMPORT_SOURCE
        {
            USB_Connection,
            CFG_File
        }

        /// <summary>
        /// The order matters because SendData_All compares with &gt;: any option above
        /// USER_PARAMETER_ONLY lets a manufacturer login send manufacturer parameters, and the ADC
        /// and DAC variants decide which numbered blocks go along. RECOVERY makes SendData call
        /// SendData_Recovery instead.
        /// </summary>
        public enum SEND_USB_OPTIONS
        {
            INVALID_NO_SEND=-1,
            USER_PARAMETER_ONLY,
            USER_MANUFACTURER,
            USER_MANUFACTURER_ADC,
            USER_MANUFACTURER_DAC,
            USER_MANUFACTURER_ADC_DAC,
            RECOVERY,

            // the main program's name for the recovery transfer (configuration and adjustment)
            REC_CONF_AND_MEAS = RECOVERY,
        };

        /// <summary>
        /// The measuring mode names ParameterConverter compares the K1/K2 (DEVICE_MODE) and the K3
        /// (DEVICE_MODE_K3) modes with; PT is value 0 of either (LINEAR, for K3 INACTIVE).
        /// </summary>
        public sealed class MESSMODUS_LIST
        {
            /// <summary>
            /// Raw mode number shared by both conversions, so one instance yields the same integer
            /// as DEVICE_MODE and as DEVICE_MODE_K3.
            /// </summary>
            private readonly int Value;
            /// <summary>
            /// The private constructor means the static fields declared here are the only
            /// instances.
            /// </summary>
            private MESSMODUS_LIST(int value) { Value = value; }
            public static readonly MESSMODUS_LIST PT = new MESSMODUS_LIST((int)DEVICE_MODE.LINEAR);
            public static implicit operator DEVICE_MODE(MESSMODUS_LIST m) { return (DEVICE_MODE)m.Value; }
            public static implicit operator DEVICE_MODE_K3(MESSMODUS_LIST m) { return (DEVICE_MODE_K3)m.Value; }
        }

        /// <summary>
        /// Keys of HeaderTitles; AnalyseHeader tests each header line against all four kinds.
        /// </summary>
        private enum HeaderItemType
        {
            DEVICE_TYPE,
            SERIAL_NUMBER,
            PARAMETER,
            FIRMWARE
        }

        #endregion

        /// <summary>
        /// Definition table that supplies a DE90_ParameterDefineItem for each parameter number;
        /// SioBytes2Parameter and AnalyseData create new items from it.
        /// </summary>
        private DE90_ParameterDefine MyParameterDefine;
        /// <summary>
        /// Device identity behind DeviceType, SerialNumber, the firmware checks and the file
        /// header. ReceiveData and ReadMeasuringValues replace it with the caller's object, while
        /// AnalyseHeader writes into the existing object.
        /// </summary>
        private DeviceInfoClass MyDeviceInfo;
        /// <summary>
        /// Not part of the serialized data, so both constructors create it; ReadMeasuringValues
        /// fills it from a serial frame.
        /// </summary>
        private MeasuringValueClass MyMeasuring;
        /// <summary>
        /// At most one of SourceUSBDevice and SourceFilename is set; each SetSource overload clears
        /// the other.
        /// </summary>
        private USBItem SourceUSBDevice;
        private string SourceFilename;
        /// <summary>
        /// Null until NewSearch runs or deserialization restores it; the search accessors return
        /// null or false while it is null.
        /// </summary>
        private DE90_Data_Search MySearch;
        /// <summary>
        /// OpenDataFile resets this to false and sets it only when the opened path equals the
        /// reference file configured for the loaded device type.
        /// </summary>
        public bool OfflineModus;
        /// <summary>
        /// Firmware that CalcScaleFactor and GetDataGridItem compare with 1.40 for the damping
        /// parameters. ReceiveData sets it from the device firmware before adding items, and
        /// AnalyseHeader sets it while reading the header blocks that precede the data blocks, so
        /// it is in place before damping items are added.
        /// </summary>
        private FirmwareVersion MyFirmwareVersion;
        /// <summary>
        /// Backing field of SelectedItem; InitTable reads its selected grid row.
        /// </summary>
        private DE90_SelectedParameterItem_DataClass _SelectedItemLeft;

        /// <summary>
        /// View the instance was created for; the offline option methods read the RIGHT settings
        /// when it is VIEWS.RIGHT and the LEFT settings otherwise.
        /// </summary>
        private VIEWS AssingedView = VIEWS.NONE;
        /// <summary>
        /// Holds five entries once SaveDevicePassword has run: slots 0 to 3 mirror the four user
        /// password parameters and slot 4 holds the fifth default password.
        /// </summary>
        public List<UserNameItem> DevicePasswords = new List<UserNameItem>();
        /// <summary>
        /// Four flags written by SetParameterAssignmentChanged; an index outside 0 to 3 throws
        /// IndexOutOfRangeException.
        /// </summary>
        private bool[] _ParameterAssignmentChanged = new bool[4];

        /// <summary>
        /// Each header kind has seven alternative titles; GetHeaderValueNew tries every one as a
        /// wildcard pattern against the text before a line's first colon, so any of them identifies
        /// the line.
        /// </summary>
        private Dictionary<HeaderItemType, string[]> HeaderTitles = new Dictionary<HeaderItemType, string[]>()
        {
            { HeaderItemType.DEVICE_TYPE, new string[] { "Ger?tetyp", "Device type", "Tipo de dispositivo", "Type d?appareil", "Tipo di apparecchio", "Tipo de aparelho", "K?szül?kt?pus" } },
            { HeaderItemType.SERIAL_NUMBER, new string[] { "Seriennummer", "Serial number", "N?mero de serie", "N?mero de s?rie", "Numero di serie", "N?mero de s?rie", "Sorozatsz?m" } },
            { HeaderItemType.PARAMETER, new string[] { "Parameter", "Parameter", "Par?metro", "Param?tre", "Parametro", "Par?metro", "Param?ter" } },
            { HeaderItemType.FIRMWARE, new string[] { "Firmware", "Firmware", "Firmware", "Micrologociel", "Firmware", "Firmware", "Firmware" } }
        };

        #region Sichtbarkeit

        /// <summary>
        /// Result for parameters tagged ENABLE; IsDisable gives the fixed result for DISABLE.
        /// </summary>
        private bool IsEnable()
        {
            return true;
        }

        private bool IsDisable()
        {
            return false;
        }

        /// <summary>
        /// Besides the HERSTELLER visibility tag, this login check also gates which manufacturer
        /// blocks SendData_All may send and whether grid rows show the number and enum name.
        /// </summary>
        public bool IsEnableHersteller()
        {
            return LoginUserClass.IsManufacturerLogin;
        }

        /// <summary>
        /// K1 counts as present for any non-zero sensor type value.
        /// </summary>
        private bool IsK1Enable()
        {
            return GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_SENSOR_TYPE) != 0;
        }

        /// <summary>
        /// K2 counts as present either when K1 carries one of the two SENSIRION sensor types or
        /// when K2's own sensor type is not DEAKTIV, so with a SENSIRION sensor on K1 the K2
        /// parameters apply even with K2 switched off.
        /// </summary>
        private bool IsK2Enable()
        {
            DE90_TreeMenu.SENSOR_TYPE sensorK1 = (DE90_TreeMenu.SENSOR_TYPE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_SENSOR_TYPE);
            DE90_TreeMenu.SENSOR_TYPE sensorK2 = (DE90_TreeMenu.SENSOR_TYPE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_SENSOR_TYPE);
            return (sensorK1 == DE90_TreeMenu.SENSOR_TYPE.SENSIRION_SHT || sensorK1 == DE90_TreeMenu.SENSOR_TYPE.SENSIRION_SHT45) || sensorK2 != DE90_TreeMenu.SENSOR_TYPE.DEAKTIV;
        }

        /// <summary>
        /// Reads the K2 sensor type: the third channel counts as present whenever K2 has a non-zero
        /// sensor type.
        /// </summary>
        public bool IsK3Enable()
        {
            return GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_SENSOR_TYPE) != 0;
        }

        /// <summary>
        /// Needs K1 present, K1 in DURCHFLUSS mode and the device not in the two-channel FT90
        /// layout (SENSIRION on K1 with K2 DEAKTIV); the other K1 mode checks below follow the same
        /// pattern with their own mode.
        /// </summary>
        private bool IsK1EnableDurchfluss()
        {
            bool enable = IsK1Enable();
            DEVICE_MODE mode = (DEVICE_MODE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_MODUS);
            return enable && mode == DEVICE_MODE.DURCHFLUSS && !IsFT90_2K_Enable();
        }

        /// <summary>
        /// The K2 mode checks need K2 present, the matching K2 mode and K1 not carrying a SENSIRION
        /// sensor.
        /// </summary>
        private bool IsK2EnableDurchfluss()
        {
            bool enable = IsK2Enable();
            DEVICE_MODE mode = (DEVICE_MODE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_MODUS);
            return enable && mode == DEVICE_MODE.DURCHFLUSS && IsDE90_Enable();
        }

        private bool IsK1EnableVolumenstrom()
        {
            bool enable = IsK1Enable();
            DEVICE_MODE mode = (DEVICE_MODE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_MODUS);
            return enable && mode == DEVICE_MODE.VOLUMENSTROM && !IsFT90_2K_Enable();
        }

        private bool IsK2EnableVolumenstrom()
        {
            bool enable = IsK2Enable();
            DEVICE_MODE mode = (DEVICE_MODE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_MODUS);
            return enable && mode == DEVICE_MODE.VOLUMENSTROM && IsDE90_Enable();
        }

        private bool IsK1EnableTabelle()
        {
            bool enable = IsK1Enable();
            DEVICE_MODE mode = (DEVICE_MODE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_MODUS);
            return enable && mode == DEVICE_MODE.TABELLE && !IsFT90_2K_Enable();
        }

        private bool IsK2EnableTabelle()
        {
            bool enable = IsK2Enable();
            DEVICE_MODE mode = (DEVICE_MODE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_MODUS);
            return enable && mode == DEVICE_MODE.TABELLE && IsDE90_Enable();
        }

        /// <summary>
        /// Unlike IsK3Enable this also needs K3_MODUS to be something other than INACTIVE;
        /// CheckVisibility uses it for K3_ENABLE parameters when channel 3 has the PRESSURE unit
        /// class.
        /// </summary>
        public bool IsK3Active()
        {
            bool enable = IsK3Enable();
            DEVICE_MODE_K3 mode = (DEVICE_MODE_K3)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_MODUS);
            return enable && mode != DEVICE_MODE_K3.INACTIVE;
        }

        private bool IsK3EnableDiffTabelle()
        {
            bool enable = IsK3Enable();
            DEVICE_MODE_K3 mode = (DEVICE_MODE_K3)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_MODUS);
            return enable && mode == DEVICE_MODE_K3.DIFF_TABELLE && IsDE90_Enable();
        }

        /// <summary>
        /// Matches both non-linear difference modes, DIFF_DURCHFLUSS and DIFF_TABELLE, in addition
        /// to K3 presence and K1 not carrying a SENSIRION sensor.
        /// </summary>
        private bool IsK3EnableDiffNotLin()
        {
            bool enable = IsK3Enable();
            DEVICE_MODE_K3 mode = (DEVICE_MODE_K3)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_MODUS);
            return enable && (mode == DEVICE_MODE_K3.DIFF_DURCHFLUSS || mode == DEVICE_MODE_K3.DIFF_TABELLE) && IsDE90_Enable();
        }

        private bool IsK3EnableDiffDurchfluss()
        {
            bool enable = IsK3Enable();
            DEVICE_MODE_K3 mode = (DEVICE_MODE_K3)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_MODUS);
            return enable && mode == DEVICE_MODE_K3.DIFF_DURCHFLUSS && IsDE90_Enable();
        }

        private bool IsK1EnableLinFunction()
        {
            bool enable = IsK1Enable();
            DEVICE_MODE mode = (DEVICE_MODE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_MODUS);
            return enable && mode == DEVICE_MODE.LIN_FUNKTION && !IsFT90_2K_Enable();
        }

        private bool IsK2EnableLinFunction()
        {
            bool enable = IsK2Enable();
            DEVICE_MODE mode = (DEVICE_MODE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_MODUS);
            return enable && mode == DEVICE_MODE.LIN_FUNKTION && IsDE90_Enable();
        }

        /// <summary>
        /// All three difference modes count, so parameters tagged K3_ENABLE_DIFFERENZ stay visible
        /// when a flow or table variant is chosen as well.
        /// </summary>
        private bool IsK3EnableDifferenz()
        {
            bool enable = IsK3Enable();
            DEVICE_MODE_K3 mode = (DEVICE_MODE_K3)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_MODUS);
            bool isDifferenz = mode == DEVICE_MODE_K3.DIFFERENZ || mode == DEVICE_MODE_K3.DIFF_DURCHFLUSS || mode == DEVICE_MODE_K3.DIFF_TABELLE;
            return enable && isDifferenz && IsDE90_Enable();
        }

        /// <summary>
        /// Shared by the K3_ENABLE_DYN_FILTER and K3_ENABLE_DYN_FILTER_TABELLE tags in
        /// CheckVisibility.
        /// </summary>
        private bool IsK3EnableDynFilter()
        {
            bool enable = IsK3Enable();
            DEVICE_MODE_K3 mode = (DEVICE_MODE_K3)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_MODUS);
            return enable && mode == DEVICE_MODE_K3.DYN_FILTER && IsDE90_Enable();
        }

        /// <summary>
        /// Exact text comparison with "1"; a missing parameter or invalid data gives false, as in
        /// the AA and SP enable checks below.
        /// </summary>
        private bool IsEnableModbus()
        {
            bool enable = false;
            DE90_ParameterItem item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.MODBUS_AKTIVE);
            if (item != null)
            {
                enable = item.ParameterValue == "1";
            }
            return enable;
        }

        private bool IsAA1Enable()
        {
            bool enable = false;
            DE90_ParameterItem item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_WERK_AKTIV);
            if (item != null)
            {
                enable = item.ParameterValue == "1";
            }
            return enable;
        }

        private bool IsAA2Enable()
        {
            bool enable = false;
            DE90_ParameterItem item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_WERK_AKTIV);
            if (item != null)
            {
                enable = item.ParameterValue == "1";
            }
            return enable;
        }

        private bool IsAA3Enable()
        {
            bool enable = false;
            DE90_ParameterItem item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_WERK_AKTIV);
            if (item != null)
            {
                enable = item.ParameterValue == "1";
            }
            return enable;
        }

        /// <summary>
        /// True when any of the three outputs is active; CheckVisibility uses it for the shared AA1
        /// limit parameters.
        /// </summary>
        private bool IsAAEnable()
        {
            return IsAA1Enable() || IsAA2Enable() || IsAA3Enable();
        }

        /// <summary>
        /// ADMIN sees user management parameters regardless of rights. USER1 to USER4 need bit 3
        /// (value 8) of their own rights word: a word of 12 gives 12 &amp; 8 = 8 and enables them,
        /// a word of 7 gives 0 and hides them.
        /// </summary>
        private bool IsEnableUserManagement(AccessLevelClass.ACCESS_LEVEL_LIST aktive_user)
        {
            bool enable = false;
            if (aktive_user == AccessLevelClass.ACCESS_LEVEL_LIST.ADMIN)
            {
                enable = true;
            }
            else
            {
                DE90_ParameterListe.DE90_PARAMETER_LISTE rightsIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.LABEL;
                if (aktive_user == AccessLevelClass.ACCESS_LEVEL_LIST.USER1)
                {
                    rightsIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.USER1_RECHTE;
                }
                if (aktive_user == AccessLevelClass.ACCESS_LEVEL_LIST.USER2)
                {
                    rightsIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.USER2_RECHTE;
                }
                if (aktive_user == AccessLevelClass.ACCESS_LEVEL_LIST.USER3)
                {
                    rightsIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.USER3_RECHTE;
                }
                if (aktive_user == AccessLevelClass.ACCESS_LEVEL_LIST.USER4)
                {
                    rightsIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.USER4_RECHTE;
                }
                DE90_ParameterItem item = GetParameter(rightsIndex);
                if (item != null)
                {
                    uint rights = Converter.StringToUInt32(item.ParameterValue);
                    enable = (rights & 8u) != 0u;
                }
            }
            return enable;
        }

        private bool IsSP1Enable()
        {
            bool enable = false;
            DE90_ParameterItem item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP1_WERK_AKTIV);
            if (item != null)
            {
                enable = item.ParameterValue == "1";
            }
            return enable;
        }

        private bool IsSP2Enable()
        {
            bool enable = false;
            DE90_ParameterItem item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP2_WERK_AKTIV);
            if (item != null)
            {
                enable = item.ParameterValue == "1";
            }
            return enable;
        }

        private bool IsSP3Enable()
        {
            bool enable = false;
            DE90_ParameterItem item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP3_WERK_AKTIV);
            if (item != null)
            {
                enable = item.ParameterValue == "1";
            }
            return enable;
        }

        private bool IsSP4Enable()
        {
            bool enable = false;
            DE90_ParameterItem item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP4_WERK_AKTIV);
            if (item != null)
            {
                enable = item.ParameterValue == "1";
            }
            return enable;
        }

        /// <summary>
        /// True unless K1 carries one of the two SENSIRION sensor types; IsFT90_Enable is its exact
        /// complement.
        /// </summary>
        public bool IsDE90_Enable()
        {
            DE90_TreeMenu.SENSOR_TYPE sensorK1 = (DE90_TreeMenu.SENSOR_TYPE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_SENSOR_TYPE);
            return sensorK1 != DE90_TreeMenu.SENSOR_TYPE.SENSIRION_SHT && sensorK1 != DE90_TreeMenu.SENSOR_TYPE.SENSIRION_SHT45;
        }

        public bool IsFT90_Enable()
        {
            DE90_TreeMenu.SENSOR_TYPE sensorK1 = (DE90_TreeMenu.SENSOR_TYPE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_SENSOR_TYPE);
            return sensorK1 == DE90_TreeMenu.SENSOR_TYPE.SENSIRION_SHT || sensorK1 == DE90_TreeMenu.SENSOR_TYPE.SENSIRION_SHT45;
        }

        /// <summary>
        /// Two-channel FT90 layout: SENSIRION sensor on K1 and K2 DEAKTIV; IsFT90_3K_Enable covers
        /// the same sensor with K2 active.
        /// </summary>
        public bool IsFT90_2K_Enable()
        {
            bool ft90 = IsFT90_Enable();
            DE90_TreeMenu.SENSOR_TYPE sensorK2 = (DE90_TreeMenu.SENSOR_TYPE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_SENSOR_TYPE);
            return ft90 && sensorK2 == DE90_TreeMenu.SENSOR_TYPE.DEAKTIV;
        }

        public bool IsFT90_3K_Enable()
        {
            bool ft90 = IsFT90_Enable();
            DE90_TreeMenu.SENSOR_TYPE sensorK2 = (DE90_TreeMenu.SENSOR_TYPE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_SENSOR_TYPE);
            return ft90 && sensorK2 != DE90_TreeMenu.SENSOR_TYPE.DEAKTIV;
        }

        /// <summary>
        /// The 2K variants read K2_RH_FUNCTION and the 3K variants K3_RH_FUNCTION; the texts "1",
        /// "2" and "3" select the three functions by exact comparison.
        /// </summary>
        public bool IsFT90_2K_EnableAbsFeuchte()
        {
            return IsFT90_2K_Enable() && GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_RH_FUNCTION) == "1";
        }

        public bool IsFT90_3K_EnableAbsFeuchte()
        {
            return IsFT90_3K_Enable() && GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_RH_FUNCTION) == "1";
        }

        public bool IsFT90_2K_EnableTaupunkt()
        {
            return IsFT90_2K_Enable() && GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_RH_FUNCTION) == "2";
        }

        public bool IsFT90_3K_EnableTaupunkt()
        {
            return IsFT90_3K_Enable() && GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_RH_FUNCTION) == "2";
        }

        public bool IsFT90_2K_EnableEnthalpie()
        {
            return IsFT90_2K_Enable() && GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_RH_FUNCTION) == "3";
        }

        public bool IsFT90_3K_EnableEnthalpie()
        {
            return IsFT90_3K_Enable() && GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_RH_FUNCTION) == "3";
        }

        /// <summary>
        /// Splits non-SENSIRION devices into the single-channel case (K2 absent) and the
        /// two-channel case of IsDE90_K2_Enable.
        /// </summary>
        public bool IsDE90_K1_Enable()
        {
            return IsDE90_Enable() && !IsK2Enable();
        }

        public bool IsDE90_K2_Enable()
        {
            return IsDE90_Enable() && IsK2Enable();
        }

        /// <summary>
        /// Case-sensitive exact match on the definition text; unknown or null text gives INVALID,
        /// which CheckVisibility's default case treats as hidden.
        /// </summary>
        private PARAMETER_VISIBILITY_TYPES StringToVisibility(string str)
        {
            PARAMETER_VISIBILITY_TYPES visibility;
            switch (str)
            {
                case "ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.ENABLE;
                    break;
                case "DISABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.DISABLE;
                    break;
                case "HERSTELLER":
                    visibility = PARAMETER_VISIBILITY_TYPES.HERSTELLER;
                    break;
                case "K1_ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.K1_ENABLE;
                    break;
                case "K2_ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.K2_ENABLE;
                    break;
                case "K1_ENABLE_DURCHFLUSS":
                    visibility = PARAMETER_VISIBILITY_TYPES.K1_ENABLE_DURCHFLUSS;
                    break;
                case "K2_ENABLE_DURCHFLUSS":
                    visibility = PARAMETER_VISIBILITY_TYPES.K2_ENABLE_DURCHFLUSS;
                    break;
                case "K1_ENABLE_TABELLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.K1_ENABLE_TABELLE;
                    break;
                case "K2_ENABLE_TABELLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.K2_ENABLE_TABELLE;
                    break;
                case "AA1_ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.AA1_ENABLE;
                    break;
                case "AA2_ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.AA2_ENABLE;
                    break;
                case "AA3_ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.AA3_ENABLE;
                    break;
                case "AA_ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.AA_ENABLE;
                    break;
                case "ENABLE_USER_MANAGEMENT":
                    visibility = PARAMETER_VISIBILITY_TYPES.ENABLE_USER_MANEGEMENT;
                    break;
                case "K1_ENABLE_VOLUMENSTROM":
                    visibility = PARAMETER_VISIBILITY_TYPES.K1_ENABLE_VOLUMENSTROM;
                    break;
                case "K2_ENABLE_VOLUMENSTROM":
                    visibility = PARAMETER_VISIBILITY_TYPES.K2_ENABLE_VOLUMENSTROM;
                    break;
                case "K1_ENABLE_LIN_FKT":
                    visibility = PARAMETER_VISIBILITY_TYPES.K1_ENABLE_LIN_FKT;
                    break;
                case "K2_ENABLE_LIN_FKT":
                    visibility = PARAMETER_VISIBILITY_TYPES.K2_ENABLE_LIN_FKT;
                    break;
                case "ENABLE_MODBUS":
                    visibility = PARAMETER_VISIBILITY_TYPES.MODBUS_ENABLE;
                    break;
                case "K3_ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.K3_ENABLE;
                    break;
                case "K3_ENABLE_DIFFERENZ":
                    visibility = PARAMETER_VISIBILITY_TYPES.K3_ENABLE_DIFFERENZ;
                    break;
                case "K3_ENABLE_DYN_FILTER":
                    visibility = PARAMETER_VISIBILITY_TYPES.K3_ENABLE_DYN_FILTER;
                    break;
                case "K3_ENABLE_DYN_FILTER_TABELLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.K3_ENABLE_DYN_FILTER_TABELLE;
                    break;
                case "SP1_ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.SP1_ENABLE;
                    break;
                case "SP2_ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.SP2_ENABLE;
                    break;
                case "SP3_ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.SP3_ENABLE;
                    break;
                case "SP4_ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.SP4_ENABLE;
                    break;
                case "FT90_2K_ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.FT90_2K_ENABLE;
                    break;
                case "FT90_3K_ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.FT90_3K_ENABLE;
                    break;
                case "FT90_2K_ENABLE_ABS_FEUCHTE":
                    visibility = PARAMETER_VISIBILITY_TYPES.FT90_2K_ENABLE_ABS_FEUCHTE;
                    break;
                case "FT90_3K_ENABLE_ABS_FEUCHTE":
                    visibility = PARAMETER_VISIBILITY_TYPES.FT90_3K_ENABLE_ABS_FEUCHTE;
                    break;
                case "FT90_2K_ENABLE_TAUPUNKT":
                    visibility = PARAMETER_VISIBILITY_TYPES.FT90_2K_ENABLE_TAUPUNKT;
                    break;
                case "FT90_3K_ENABLE_TAUPUNKT":
                    visibility = PARAMETER_VISIBILITY_TYPES.FT90_3K_ENABLE_TAUPUNKT;
                    break;
                case "FT90_2K_ENABLE_ENTHALPIE":
                    visibility = PARAMETER_VISIBILITY_TYPES.FT90_2K_ENABLE_ENTHALPIE;
                    break;
                case "FT90_3K_ENABLE_ENTHALPIE":
                    visibility = PARAMETER_VISIBILITY_TYPES.FT90_3K_ENABLE_ENTHALPIE;
                    break;
                case "FT90_ENABLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.FT90_ENABLE;
                    break;
                case "K1_ENABLE_PRESSURE":
                    visibility = PARAMETER_VISIBILITY_TYPES.K1_ENABLE_PRESSURE;
                    break;
                case "K2_ENABLE_PRESSURE":
                    visibility = PARAMETER_VISIBILITY_TYPES.K2_ENABLE_PRESSURE;
                    break;
                case "K3_ENABLE_PRESSURE":
                    visibility = PARAMETER_VISIBILITY_TYPES.K3_ENABLE_PRESSURE;
                    break;
                case "K1_ENABLE_TEMPERATURE":
                    visibility = PARAMETER_VISIBILITY_TYPES.K1_ENABLE_TEMPERATURE;
                    break;
                case "K2_ENABLE_TEMPERATURE":
                    visibility = PARAMETER_VISIBILITY_TYPES.K2_ENABLE_TEMPERATURE;
                    break;
                case "K3_ENABLE_TEMPERATURE":
                    visibility = PARAMETER_VISIBILITY_TYPES.K3_ENABLE_TEMPERATURE;
                    break;
                case "K1_ENABLE_HUMITY":
                    visibility = PARAMETER_VISIBILITY_TYPES.K1_ENABLE_HUMITY;
                    break;
                case "K2_ENABLE_HUMITY":
                    visibility = PARAMETER_VISIBILITY_TYPES.K2_ENABLE_HUMITY;
                    break;
                case "K3_ENABLE_HUMITY":
                    visibility = PARAMETER_VISIBILITY_TYPES.K3_ENABLE_HUMITY;
                    break;
                case "K3_ENABLE_DIFFERENZ_TABELLE":
                    visibility = PARAMETER_VISIBILITY_TYPES.K3_ENABLE_DIFFERENZ_TABELLE;
                    break;
                case "K3_ENABLE_DIFFERENZ_NOT_LIN":
                    visibility = PARAMETER_VISIBILITY_TYPES.K3_ENABLE_DIFFERENZ_NOT_LIN;
                    break;
                case "K3_ENABLE_DIFFERENZ_DURCHFLUSS":
                    visibility = PARAMETER_VISIBILITY_TYPES.K3_ENABLE_DIFFERENZ_DURCHFLUSS;
                    break;
                default:
                    visibility = PARAMETER_VISIBILITY_TYPES.INVALID;
                    break;
            }
            return visibility;
        }

        /// <summary>
        /// Works in two stages: the definition's Visibility tag selects a predicate over the
        /// current parameter values, and only if that yields true are the rights of the current
        /// login returned, otherwise NO_ACCESS. The user argument is read only for the
        /// user-management tag; the returned rights always come from LoginUserClass.UserIndex.
        /// </summary>
        public AccessLevelClass.ACCESS_LIST CheckVisibility(DE90_ParameterItem parm, AccessLevelClass.ACCESS_LEVEL_LIST user)
        {
            AccessLevelClass.ACCESS_LIST access = AccessLevelClass.ACCESS_LIST.NO_ACCESS;
            bool visible = false;
            if (parm != null)
            {
                DE90_ParameterDefineItem define = parm.ParamDefine;
                if (define != null)
                {
                    ParameterConverter converter;
                    switch (StringToVisibility(define.Visibility))
                    {
                        case PARAMETER_VISIBILITY_TYPES.ENABLE:
                            visible = IsEnable();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.DISABLE:
                            visible = IsDisable();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.AA1_ENABLE:
                            visible = IsAA1Enable();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.AA2_ENABLE:
                            visible = IsAA2Enable();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.AA3_ENABLE:
                            visible = IsAA3Enable();
                            // Only AA3_TYP and AA3_ZUORDNUNG pass under AA3_ENABLE; any other
                            // parameter with this tag stays hidden even when output 3 is active.
                            bool isAA3Parameter = false;
                            isAA3Parameter |= parm.ParameterIndex == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_TYP;
                            isAA3Parameter |= parm.ParameterIndex == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_ZUORDNUNG;
                            visible &= isAA3Parameter;
                            break;
                        // Only the six AA1 limit parameters become visible under AA_ENABLE,
                        // provided any output is active; their AA2 and AA3 copies are kept equal
                        // to AA1 by Sync_AA_Limits.
                        case PARAMETER_VISIBILITY_TYPES.AA_ENABLE:
                            visible = IsAAEnable();
                            bool isAALimit = false;
                            isAALimit |= parm.ParameterIndex == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_BEGRENZUNG_U_MIN;
                            isAALimit |= parm.ParameterIndex == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_BEGRENZUNG_U_MAX;
                            isAALimit |= parm.ParameterIndex == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_FEHLERSIGNAL_U;
                            isAALimit |= parm.ParameterIndex == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_BEGRENZUNG_I_MIN;
                            isAALimit |= parm.ParameterIndex == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_BEGRENZUNG_I_MAX;
                            isAALimit |= parm.ParameterIndex == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_FEHLERSIGNAL_I;
                            visible &= isAALimit;
                            break;
                        // The one case that reads the user argument instead of the global login.
                        case PARAMETER_VISIBILITY_TYPES.ENABLE_USER_MANEGEMENT:
                            visible = IsEnableUserManagement(user);
                            break;
                        case PARAMETER_VISIBILITY_TYPES.HERSTELLER:
                            visible = IsEnableHersteller();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K1_ENABLE:
                            visible = IsK1Enable();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K1_ENABLE_DURCHFLUSS:
                            visible = IsK1EnableDurchfluss();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K1_ENABLE_LIN_FKT:
                            visible = IsK1EnableLinFunction();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K1_ENABLE_VOLUMENSTROM:
                            visible = IsK1EnableVolumenstrom();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K1_ENABLE_TABELLE:
                            visible = IsK1EnableTabelle();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K2_ENABLE:
                            visible = IsK2Enable();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K2_ENABLE_DURCHFLUSS:
                            visible = IsK2EnableDurchfluss();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K2_ENABLE_LIN_FKT:
                            visible = IsK2EnableLinFunction();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K2_ENABLE_VOLUMENSTROM:
                            visible = IsK2EnableVolumenstrom();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K2_ENABLE_TABELLE:
                            visible = IsK2EnableTabelle();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K3_ENABLE:
                            // For a pressure channel K3 also needs an active mode; for other unit
                            // classes presence of the K2 sensor is enough.
                            converter = new ParameterConverter(this);
                            if (converter.GetUnitClass(KanalListeClass.KANAL_LISTE.KANAL3) == UNIT_CLASS.PRESSURE)
                            {
                                visible = IsK3Active();
                            }
                            else
                            {
                                visible = IsK3Enable();
                            }
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K3_ENABLE_DIFFERENZ:
                            visible = IsK3EnableDifferenz();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K3_ENABLE_DYN_FILTER:
                        case PARAMETER_VISIBILITY_TYPES.K3_ENABLE_DYN_FILTER_TABELLE:
                            visible = IsK3EnableDynFilter();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.MODBUS_ENABLE:
                            visible = IsEnableModbus();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.SP1_ENABLE:
                            visible = IsSP1Enable();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.SP2_ENABLE:
                            visible = IsSP2Enable();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.SP3_ENABLE:
                            visible = IsSP3Enable();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.SP4_ENABLE:
                            visible = IsSP4Enable();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.FT90_2K_ENABLE:
                            visible = IsFT90_2K_Enable();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.FT90_3K_ENABLE:
                            visible = IsFT90_3K_Enable();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.FT90_2K_ENABLE_ABS_FEUCHTE:
                            visible = IsFT90_2K_EnableAbsFeuchte();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.FT90_3K_ENABLE_ABS_FEUCHTE:
                            visible = IsFT90_3K_EnableAbsFeuchte();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.FT90_2K_ENABLE_TAUPUNKT:
                            visible = IsFT90_2K_EnableTaupunkt();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.FT90_3K_ENABLE_TAUPUNKT:
                            visible = IsFT90_3K_EnableTaupunkt();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.FT90_2K_ENABLE_ENTHALPIE:
                            visible = IsFT90_2K_EnableEnthalpie();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.FT90_3K_ENABLE_ENTHALPIE:
                            visible = IsFT90_3K_EnableEnthalpie();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.FT90_ENABLE:
                            visible = IsFT90_Enable();
                            break;
                        // Each unit-class case combines channel presence with the unit class
                        // ParameterConverter reports for that channel; a converter is created per
                        // call.
                        case PARAMETER_VISIBILITY_TYPES.K1_ENABLE_PRESSURE:
                            visible = IsK1Enable();
                            converter = new ParameterConverter(this);
                            visible &= converter.GetUnitClass(KanalListeClass.KANAL_LISTE.KANAL1) == UNIT_CLASS.PRESSURE;
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K2_ENABLE_PRESSURE:
                            visible = IsK2Enable();
                            converter = new ParameterConverter(this);
                            visible &= converter.GetUnitClass(KanalListeClass.KANAL_LISTE.KANAL2) == UNIT_CLASS.PRESSURE;
                            // For the DD90 device type K2_MODUS stays hidden even when K2 is a
                            // pressure channel; DeviceType is empty before loading, so this check
                            // does not apply then.
                            if (DeviceType == "DD90")
                            {
                                visible &= parm.ParameterIndex != DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_MODUS;
                            }
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K3_ENABLE_PRESSURE:
                            visible = IsK3Enable();
                            converter = new ParameterConverter(this);
                            visible &= converter.GetUnitClass(KanalListeClass.KANAL_LISTE.KANAL3) == UNIT_CLASS.PRESSURE;
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K1_ENABLE_TEMPERATURE:
                            visible = IsK1Enable();
                            converter = new ParameterConverter(this);
                            visible &= converter.GetUnitClass(KanalListeClass.KANAL_LISTE.KANAL0) == UNIT_CLASS.TEMPERATURE;
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K2_ENABLE_TEMPERATURE:
                            visible = IsK2Enable();
                            converter = new ParameterConverter(this);
                            visible &= converter.GetUnitClass(KanalListeClass.KANAL_LISTE.KANAL2) == UNIT_CLASS.TEMPERATURE;
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K3_ENABLE_TEMPERATURE:
                            visible = IsK3Enable();
                            converter = new ParameterConverter(this);
                            visible &= converter.GetUnitClass(KanalListeClass.KANAL_LISTE.KANAL3) == UNIT_CLASS.TEMPERATURE;
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K1_ENABLE_HUMITY:
                            visible = IsK1Enable();
                            converter = new ParameterConverter(this);
                            visible &= converter.GetUnitClass(KanalListeClass.KANAL_LISTE.KANAL0) == UNIT_CLASS.HUMITY;
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K2_ENABLE_HUMITY:
                            visible = IsK2Enable();
                            converter = new ParameterConverter(this);
                            visible &= converter.GetUnitClass(KanalListeClass.KANAL_LISTE.KANAL2) == UNIT_CLASS.HUMITY;
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K3_ENABLE_HUMITY:
                            visible = IsK3Enable();
                            converter = new ParameterConverter(this);
                            visible &= converter.GetUnitClass(KanalListeClass.KANAL_LISTE.KANAL3) == UNIT_CLASS.HUMITY;
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K3_ENABLE_DIFFERENZ_TABELLE:
                            visible = IsK3EnableDiffTabelle();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K3_ENABLE_DIFFERENZ_DURCHFLUSS:
                            visible = IsK3EnableDiffDurchfluss();
                            break;
                        case PARAMETER_VISIBILITY_TYPES.K3_ENABLE_DIFFERENZ_NOT_LIN:
                            visible = IsK3EnableDiffNotLin();
                            break;
                        default:
                            visible = false;
                            break;
                    }
                }
            }
            // Rights are looked up only for visible parameters, so a hidden parameter reports
            // NO_ACCESS regardless of login.
            if (visible)
            {
                access = GetUserRights(LoginUserClass.UserIndex);
            }
            return access;
        }

        /// <summary>
        /// USER1 to USER3 derive rights from their rights parameter: bit 15 must be set for the
        /// word to count, then bit 0 gives READ_ONLY and bit 1 READ_WRITE, with bit 1 winning when
        /// both are set. USER4, ADMIN and HERSTELLER2 to 4 get READ_WRITE directly, HERSTELLER1
        /// READ_ONLY, other levels NO_ACCESS. Example: a USER2 word of 0x8001 yields READ_ONLY;
        /// 0x0003 yields NO_ACCESS because bit 15 is clear.
        /// </summary>
        public AccessLevelClass.ACCESS_LIST GetUserRights(LoginUserClass.AccessLevels UserIndex)
        {
            AccessLevelClass.ACCESS_LIST rights = AccessLevelClass.ACCESS_LIST.NO_ACCESS;
            DE90_ParameterListe.DE90_PARAMETER_LISTE rightsIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.LABEL;
            switch (UserIndex)
            {
                case LoginUserClass.AccessLevels.DE90_USER1:
                    rightsIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.USER1_RECHTE;
                    break;
                case LoginUserClass.AccessLevels.DE90_USER2:
                    rightsIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.USER2_RECHTE;
                    break;
                case LoginUserClass.AccessLevels.DE90_USER3:
                    rightsIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.USER3_RECHTE;
                    break;
                case LoginUserClass.AccessLevels.DE90_USER4:
                    rights = AccessLevelClass.ACCESS_LIST.READ_WRITE;
                    break;
                case LoginUserClass.AccessLevels.DE90_ADMIN:
                    rights = AccessLevelClass.ACCESS_LIST.READ_WRITE;
                    break;
                case LoginUserClass.AccessLevels.HERSTELLER1:
                    rights = AccessLevelClass.ACCESS_LIST.READ_ONLY;
                    break;
                case LoginUserClass.AccessLevels.HERSTELLER2:
                    rights = AccessLevelClass.ACCESS_LIST.READ_WRITE;
                    break;
                case LoginUserClass.AccessLevels.HERSTELLER3:
                    rights = AccessLevelClass.ACCESS_LIST.READ_WRITE;
                    break;
                case LoginUserClass.AccessLevels.HERSTELLER4:
                    rights = AccessLevelClass.ACCESS_LIST.READ_WRITE;
                    break;
                default:
                    rightsIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.LABEL;
                    break;
            }
            DE90_ParameterItem rightsItem = null;
            // GetBit yields a nullable bool; GetValueOrDefault turns an undetermined bit into
            // false, so such a word grants nothing.
            bool? rightsActive = false;
            if (rightsIndex != DE90_ParameterListe.DE90_PARAMETER_LISTE.LABEL)
            {
                rightsItem = GetParameter(rightsIndex);
            }
            if (rightsItem != null)
            {
                rightsActive = rightsItem.GetBit(15);
            }
            // Reached only for USER1 to USER3 with an existing rights item; for every other level
            // rights keeps the value set in the switch.
            if (rightsActive.GetValueOrDefault())
            {
                if (rightsItem.GetBit(0).GetValueOrDefault())
                {
                    rights = AccessLevelClass.ACCESS_LIST.READ_ONLY;
                }
                if (rightsItem.GetBit(1).GetValueOrDefault())
                {
                    rights = AccessLevelClass.ACCESS_LIST.READ_WRITE;
                }
            }
            return rights;
        }

        #endregion

        /// <summary>
        /// Keyed by the integer parameter number. Positional access (GetParameterFromListIndex and
        /// the send, save and validation loops) goes through ElementAt, i.e. the dictionary's
        /// enumeration order rather than the parameter number.
        /// </summary>
        public Dictionary<int, DE90_ParameterItem> ParameterItems { get; private set; }

        /// <summary>
        /// Writes the base data first, then five members under fixed keys; the deserializing
        /// constructor reads the same keys, so renaming one breaks loading of stored objects.
        /// AssingedView, OfflineModus, the source, the firmware version and the selection are not
        /// written here.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("DE90_Parameter_DataClass_DeviceInfo", MyDeviceInfo, typeof(DeviceInfoClass));
            info.AddValue("DE90_Parameter_DataClass_SearchText", MySearch, typeof(DE90_Data_Search));
            info.AddValue("DE90_ParameterDefine", MyParameterDefine, typeof(DE90_ParameterDefine));
            info.AddValue("DE90_DevicePasswords", DevicePasswords, typeof(List<UserNameItem>));
            info.AddValue("DE90_Parameter_DataClass_ParameterItems", ParameterItems, typeof(Dictionary<int, DE90_ParameterItem>));
        }

        /// <summary>
        /// Reads the two base class values by their keys directly, then the five members stored by
        /// GetObjectData.
        /// </summary>
        public DE90_Parameter_DataClass(SerializationInfo info, StreamingContext context)
        {
            DataValid = (bool)info.GetValue("DataClass_Base_DataValid", typeof(bool));
            Filename = (string)info.GetValue("DataClassBase_Filename", typeof(string));
            MyDeviceInfo = (DeviceInfoClass)info.GetValue("DE90_Parameter_DataClass_DeviceInfo", typeof(DeviceInfoClass));
            MySearch = (DE90_Data_Search)info.GetValue("DE90_Parameter_DataClass_SearchText", typeof(DE90_Data_Search));
            MyParameterDefine = (DE90_ParameterDefine)info.GetValue("DE90_ParameterDefine", typeof(DE90_ParameterDefine));
            DevicePasswords = (List<UserNameItem>)info.GetValue("DE90_DevicePasswords", typeof(List<UserNameItem>));
            ParameterItems = (Dictionary<int, DE90_ParameterItem>)info.GetValue("DE90_Parameter_DataClass_ParameterItems", typeof(Dictionary<int, DE90_ParameterItem>));
            // A deserialized Dictionary only rebuilds its entries in OnDeserialization, so this
            // call must come before ContainsKey or the indexer is used.
            ParameterItems.OnDeserialization(null);
            MyMeasuring = new MeasuringValueClass();
        }

        /// <summary>
        /// Starts empty with DataValid false, so GetParameter returns null until ReceiveData or
        /// OpenDataFile succeeds.
        /// </summary>
        public DE90_Parameter_DataClass(DeviceInfoClass deviceInfo, DE90_ParameterDefine pd, VIEWS view)
        {
            MyDeviceInfo = deviceInfo;
            AssingedView = view;
            MyParameterDefine = pd;
            ParameterItems = new Dictionary<int, DE90_ParameterItem>();
            MyMeasuring = new MeasuringValueClass();
            DataValid = false;
            Filename = "";
            // Clears any USB source by selecting an empty file name as source.
            SetSource(string.Empty);
        }

        /// <summary>
        /// Selection of the parameter view; InitTable reads its SelectedDataGridItem.
        /// </summary>
        public DE90_SelectedParameterItem_DataClass SelectedItem
        {
            get { return _SelectedItemLeft; }
            set { _SelectedItemLeft = value; }
        }

        /// <summary>
        /// Selecting a USB device clears the file source, and the string overload does the reverse.
        /// </summary>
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
        /// Empty text until the data is valid, even though MyDeviceInfo may already hold a type.
        /// </summary>
        public string DeviceType
        {
            get
            {
                if (DataValid)
                {
                    return MyDeviceInfo.DeviceType;
                }
                return "";
            }
        }

        /// <summary>
        /// Reads MyDeviceInfo without the DataValid guard, so it reflects the device info as soon
        /// as one is set.
        /// </summary>
        public bool IsDeviceTypeValid
        {
            get { return MyDeviceInfo.DeviceTypeAsInt != DeviceList.NONE; }
        }

        /// <summary>
        /// With valid data the serial number comes from the WERK_SERIENNUMMER parameter, which may
        /// differ from the header value; before that the device info value is returned.
        /// </summary>
        public override string SerialNumber
        {
            get
            {
                string serialNumber;
                if (DataValid)
                {
                    serialNumber = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.WERK_SERIENNUMMER);
                }
                else
                {
                    serialNumber = MyDeviceInfo.SerialNumber;
                }
                return serialNumber;
            }
        }

        /// <summary>
        /// Text of the LABEL parameter, empty before loading or when the set has no LABEL item.
        /// </summary>
        public override string Designator
        {
            get
            {
                string designator = "";
                DE90_ParameterItem item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.LABEL);
                if (item != null)
                {
                    designator = item.ParameterValue;
                }
                return designator;
            }
        }

        /// <summary>
        /// Returns '\0' for null or empty text instead of throwing.
        /// </summary>
        private char GetLastChar(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                return str[str.Length - 1];
            }
            return '\0';
        }

        /// <summary>
        /// Four characters, the last of each revision string. Example: CPU "A3", IO "B1", LCD "C2"
        /// and relay "D0" give "3120"; a missing revision contributes a NUL character instead of
        /// being skipped.
        /// </summary>
        public override string HardwareRevision
        {
            get
            {
                return "" + GetLastChar(MyDeviceInfo.HwRevCPU).ToString()
                          + GetLastChar(MyDeviceInfo.HwRevIO).ToString()
                          + GetLastChar(MyDeviceInfo.HwRevLCD).ToString()
                          + GetLastChar(MyDeviceInfo.HwRevRelais).ToString();
            }
        }

        public override string FirmwareVersionString
        {
            get { return MyDeviceInfo.FwRev; }
        }

        /// <summary>
        /// Today's date in the short format of the current culture, not a value from the device.
        /// </summary>
        public override string ActualDate
        {
            get { return DateTime.Now.Date.ToShortDateString(); }
        }

        /// <summary>
        /// Example: device type "DE90", serial "12345" and label "Hall" give "DE90__12345 (Hall)";
        /// without a label the bracket part is left out, and the key is empty while the data is
        /// invalid.
        /// </summary>
        public override string DeviceKey
        {
            get
            {
                string key = "";
                if (DataValid)
                {
                    string serialNumber = SerialNumber;
                    key = MyDeviceInfo.DeviceType + "__" + serialNumber;
                    if (!string.IsNullOrEmpty(Designator))
                    {
                        key = key + " (" + Designator + ")";
                    }
                }
                return key;
            }
        }

        /// <summary>
        /// Both version getters return null while the data is invalid; callers must check for that.
        /// </summary>
        public FirmwareVersion GetFWVersion()
        {
            if (DataValid)
            {
                return new FirmwareVersion(MyDeviceInfo.FwRev);
            }
            return null;
        }

        public FirmwareVersion GetParameterVersion()
        {
            if (DataValid)
            {
                return new FirmwareVersion(MyDeviceInfo.ParameterRev);
            }
            return null;
        }

        /// <summary>
        /// Empty text for missing items or invalid data, so callers comparing the text with "1",
        /// "2" or "3" get false for absent parameters.
        /// </summary>
        public string GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE index)
        {
            string value = "";
            DE90_ParameterItem item = GetParameter(index);
            if (item != null)
            {
                value = item.ParameterValue;
            }
            return value;
        }

        public int GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE index)
        {
            return Converter.StringToInt32(GetParameterValue(index));
        }

        public double GetParameterValue_Double(DE90_ParameterListe.DE90_PARAMETER_LISTE index)
        {
            return Converter.StringToDouble(GetParameterValue(index), -1);
        }

        public MeasuringValueClass MeasuringValues
        {
            get { return MyMeasuring; }
        }

        /// <summary>
        /// Returns null while DataValid is false even if items are present, so the loaders add
        /// items first, set DataValid, and only then run Sync_AA_Limits, which reads through this
        /// method.
        /// </summary>
        public DE90_ParameterItem GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE index)
        {
            if (!DataValid)
            {
                return null;
            }
            if (ParameterItems.ContainsKey((int)index))
            {
                return ParameterItems[(int)index];
            }
            return null;
        }

        /// <summary>
        /// Indexes a four-element array; values outside 0 to 3 throw.
        /// </summary>
        public void SetParameterAssignmentChanged(int index, bool value)
        {
            _ParameterAssignmentChanged[index] = value;
        }

        /// <summary>
        /// Replaces the text on the existing item and stores it; a missing item leaves the set
        /// unchanged and returns false. For parameters tagged AA_ENABLE the neighbouring number
        /// gets the same text: an odd number pairs with the next one and an even number with the
        /// previous one, e.g. 301 also sets 302 and 302 also sets 301.
        /// </summary>
        public bool SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE p_index, string val)
        {
            bool result = false;
            DE90_ParameterItem item = GetParameter(p_index);
            if (item != null)
            {
                item.ParameterValue = val;
                result = SetParameter(p_index, item);
                DE90_ParameterDefineItem define = item.ParamDefine;
                if (StringToVisibility(define.Visibility) == PARAMETER_VISIBILITY_TYPES.AA_ENABLE)
                {
                    // Worked pairing: 302 % 2 is 0, so the partner is 301; 301 % 2 is 1, so the
                    // partner is 302.
                    int pairIndex = (int)p_index;
                    if (pairIndex % 2 != 1)
                    {
                        pairIndex = pairIndex - 1;
                    }
                    else
                    {
                        pairIndex = pairIndex + 1;
                    }
                    item = GetParameter((DE90_ParameterListe.DE90_PARAMETER_LISTE)pairIndex);
                    item.ParameterValue = val;
                    result = SetParameter((DE90_ParameterListe.DE90_PARAMETER_LISTE)pairIndex, item);
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts or overwrites by number without checking DataValid or the definition; false only
        /// when the dictionary does not exist.
        /// </summary>
        public bool SetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE p_index, DE90_ParameterItem pi)
        {
            bool result = false;
            if (ParameterItems != null)
            {
                ParameterItems[(int)p_index] = pi;
                result = true;
            }
            return result;
        }

        public int ParameterCount
        {
            get { return ParameterItems.Count; }
        }

        /// <summary>
        /// Position in the dictionary's enumeration order; null while the data is invalid or when
        /// the position is at or beyond the item count.
        /// </summary>
        public DE90_ParameterItem GetParameterFromListIndex(int index)
        {
            DE90_ParameterItem item = null;
            if (DataValid && index < ParameterCount)
            {
                item = ParameterItems.ElementAt(index).Value;
            }
            return item;
        }

        public string GetParameterValueFromListIndex(int index)
        {
            string value = "";
            DE90_ParameterItem item = GetParameterFromListIndex(index);
            if (item != null)
            {
                value = item.ParameterValue;
            }
            return value;
        }

        /// <summary>
        /// Writes only the one item; unlike SetParameterValue there is no AA partner copy.
        /// </summary>
        public bool SetParameterValueFromListIndex(int index, string value)
        {
            bool result = false;
            if (GetParameterFromListIndex(index) != null)
            {
                ParameterItems.ElementAt(index).Value.ParameterValue = value;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Status stays OK and the text empty when the parameter is missing.
        /// </summary>
        public string GetDisplayValue(DE90_ParameterListe.DE90_PARAMETER_LISTE index, out ErrorStatus errStatus)
        {
            string displayValue = "";
            DE90_ParameterItem item = GetParameter(index);
            errStatus = ErrorStatus.OK;
            if (item != null)
            {
                string value = item.ParameterValue;
                displayValue = GetDisplayValueFromValue(index, value, out errStatus);
            }
            return displayValue;
        }

        /// <summary>
        /// Converts a raw value, not necessarily the stored one, to display text through
        /// ParameterConverter and then classifies it: table entries must rise, other values are
        /// checked against the definition's min and max when both are given, and a failed turn-down
        /// check overrides either result with OverRange. The status therefore reports the last
        /// check that failed.
        /// </summary>
        public string GetDisplayValueFromValue(DE90_ParameterListe.DE90_PARAMETER_LISTE index, string p_value, out ErrorStatus errStatus)
        {
            string displayValue = "";
            ParameterConverter converter = new ParameterConverter(this);
            KanalListeClass.KANAL_LISTE relaisKanal = KanalListeClass.KANAL_LISTE.KANAL0;
            errStatus = ErrorStatus.OK;
            DE90_ParameterItem item = GetParameter(index);
            if (item != null)
            {
                // For relay-relative scaling the channel comes from the parameter whose number is
                // ScaleParameter; its value must be 0, 1, 2 or 4, otherwise GetRelaisZuordnung
                // throws out of this method.
                if (item.ScaleType == DE90_SCALE_TYPE_LIST.relGMB_RELAIS)
                {
                    relaisKanal = GetRelaisZuordnung(ParameterItems[item.ParamDefine.ScaleParameter].ParameterValue);
                }
                displayValue = converter.ParameterValue2Display(item, p_value, out errStatus, relaisKanal);
                DE90_ParameterDefineItem define = item.ParamDefine;
                PARAMETER_VISIBILITY_TYPES visibility = StringToVisibility(define.Visibility);
                // Table entries of K1 (relMB1), K2 (relMB2) and K3 (relMB3) are checked for
                // ascending order against their predecessor instead of fixed limits.
                if (visibility == PARAMETER_VISIBILITY_TYPES.K1_ENABLE_TABELLE && define.Scaletype == DE90_SCALE_TYPE_LIST.relMB1)
                {
                    double value = Converter.StringToDouble(p_value, -1);
                    int tableCount = converter.GetTableCount(KanalListeClass.KANAL_LISTE.KANAL1);
                    errStatus = ValidateTableItem(KanalListeClass.KANAL_LISTE.KANAL1, index, tableCount, value);
                }
                else if (visibility == PARAMETER_VISIBILITY_TYPES.K2_ENABLE_TABELLE && define.Scaletype == DE90_SCALE_TYPE_LIST.relMB2)
                {
                    double value = Converter.StringToDouble(p_value, -1);
                    int tableCount = converter.GetTableCount(KanalListeClass.KANAL_LISTE.KANAL2);
                    errStatus = ValidateTableItem(KanalListeClass.KANAL_LISTE.KANAL2, index, tableCount, value);
                }
                else if (visibility == PARAMETER_VISIBILITY_TYPES.K3_ENABLE_DIFFERENZ_TABELLE && define.Scaletype == DE90_SCALE_TYPE_LIST.relMB3)
                {
                    double value = Converter.StringToDouble(p_value, -1);
                    int tableCount = converter.GetTableCount(KanalListeClass.KANAL_LISTE.KANAL3);
                    errStatus = ValidateTableItem(KanalListeClass.KANAL_LISTE.KANAL3, index, tableCount, value);
                }
                else if (!string.IsNullOrEmpty(define.MinValue) && !string.IsNullOrEmpty(define.MaxValue))
                {
                    double value = Converter.StringToDouble(p_value, -1);
                    errStatus = ValidateValue(value, Converter.StringToDouble(define.MinValue, -1), Converter.StringToDouble(define.MaxValue, -1));
                }
                // Runs after the range checks, so a turn-down failure replaces an OK or UnderRange
                // result.
                if (!converter.ValidateTurnDown(item, displayValue))
                {
                    errStatus = ErrorStatus.OverRange;
                }
            }
            return displayValue;
        }

        /// <summary>
        /// The entry's position in its table is the parameter number minus the channel's offset;
        /// positions 1 to table_count - 1 must be strictly greater than the stored value of the
        /// parameter one number lower, while position 0 and positions at or beyond the table length
        /// are not checked. Example for KANAL1: parameter 62 is position 3; with table_count 5 it
        /// is compared with parameter 61, and an equal or smaller value gives UnderRange.
        /// </summary>
        private ErrorStatus ValidateTableItem(KanalListeClass.KANAL_LISTE kanal, DE90_ParameterListe.DE90_PARAMETER_LISTE p_index, int table_count, double dval)
        {
            ErrorStatus status = ErrorStatus.OK;
            int tableIndex;
            switch (kanal)
            {
                case KanalListeClass.KANAL_LISTE.KANAL1:
                    tableIndex = (int)p_index - 59;
                    break;
                case KanalListeClass.KANAL_LISTE.KANAL2:
                    tableIndex = (int)p_index - 89;
                    break;
                case KanalListeClass.KANAL_LISTE.KANAL3:
                    tableIndex = (int)p_index - 402;
                    break;
                default:
                    throw new Exception("kanal unsupported");
            }
            // The comparison uses the predecessor's stored value, so checking a candidate value
            // works against the table as currently stored.
            if (tableIndex > 0 && tableIndex < table_count)
            {
                DE90_ParameterListe.DE90_PARAMETER_LISTE previousIndex = (DE90_ParameterListe.DE90_PARAMETER_LISTE)((int)p_index - 1);
                double previousValue = GetParameterValue_Double(previousIndex);
                status = dval > previousValue ? ErrorStatus.OK : ErrorStatus.UnderRange;
            }
            return status;
        }

        /// <summary>
        /// Inclusive bounds: value 10 with limits 0 and 10 is OK, 12 gives OverRange and -1
        /// UnderRange; OverRange is tested last and wins if both apply.
        /// </summary>
        private ErrorStatus ValidateValue(double pValue, double limiMin, double limitMax)
        {
            ErrorStatus status = ErrorStatus.OK;
            if (pValue < limiMin)
            {
                status = ErrorStatus.UnderRange;
            }
            if (pValue > limitMax)
            {
                status = ErrorStatus.OverRange;
            }
            return status;
        }

        /// <summary>
        /// Maps the assignment texts "0", "1", "2" and "4" to KANAL0 to KANAL3; "3" and any other
        /// text throw, and the exception propagates out of the display and unit methods that call
        /// this.
        /// </summary>
        private KanalListeClass.KANAL_LISTE GetRelaisZuordnung(string relParamValue)
        {
            KanalListeClass.KANAL_LISTE kanal;
            switch (relParamValue)
            {
                case "0":
                    kanal = KanalListeClass.KANAL_LISTE.KANAL0;
                    break;
                case "1":
                    kanal = KanalListeClass.KANAL_LISTE.KANAL1;
                    break;
                case "2":
                    kanal = KanalListeClass.KANAL_LISTE.KANAL2;
                    break;
                case "4":
                    kanal = KanalListeClass.KANAL_LISTE.KANAL3;
                    break;
                default:
                    throw new Exception("INVALID REALIS ASSINGMENT: " + relParamValue);
            }
            return kanal;
        }

        /// <summary>
        /// Reverse of GetDisplayValueFromValue: returns the raw value for a display text but does
        /// not store it, so the caller has to pass the result to SetParameterValue. A missing
        /// parameter gives empty text with status OK.
        /// </summary>
        public string SetParameterFromDisplayValue(DE90_ParameterListe.DE90_PARAMETER_LISTE index, string p_value, out ErrorStatus errStatus)
        {
            string value = "";
            KanalListeClass.KANAL_LISTE relaisKanal = KanalListeClass.KANAL_LISTE.KANAL0;
            errStatus = ErrorStatus.OK;
            ParameterConverter converter = new ParameterConverter(this);
            DE90_ParameterItem item = GetParameter(index);
            if (item != null)
            {
                if (item.ScaleType == DE90_SCALE_TYPE_LIST.relGMB_RELAIS)
                {
                    relaisKanal = GetRelaisZuordnung(ParameterItems[item.ParamDefine.ScaleParameter].ParameterValue);
                }
                value = converter.Display2ParameterValue(item, p_value, out errStatus, relaisKanal);
            }
            return value;
        }

        /// <summary>
        /// Rights of the current login, without the visibility stage of CheckVisibility.
        /// </summary>
        public AccessLevelClass.ACCESS_LIST GetAccess()
        {
            return GetUserRights(LoginUserClass.UserIndex);
        }

        public void CheckParameterForOlderFirmware(ref DE90_ParameterItem param)
        {
        }

        /// <summary>
        /// For the DD90 device type parameter 44 is forced to "0" and parameter 302 is changed from
        /// "2" to "0"; other devices and values pass unchanged. It reads MyDeviceInfo, so the
        /// device info must be set before items are added.
        /// </summary>
        public string ValidateValueForOlderFirmware(int Index, string value)
        {
            string result = value;
            if (MyDeviceInfo.DeviceType == "DD90")
            {
                if (Index == 44)
                {
                    result = "0";
                }
                if (Index == 302 && value == "2")
                {
                    result = "0";
                }
            }
            return result;
        }

        /// <summary>
        /// The value is adjusted first, the scale factor is derived from the item's scale type and
        /// the current MyFirmwareVersion, and the item is then inserted and its password, if any,
        /// mirrored into DevicePasswords.
        /// </summary>
        public void AddParameter(DE90_ParameterItem p, IMPORT_SOURCE src)
        {
            string value = ValidateValueForOlderFirmware((int)p.ParameterIndex, p.ParameterValue);
            p.ScaleFactor = CalcScaleFactor(p, src);
            p.ParameterValue = value;
            CheckParameterForOlderFirmware(ref p);
            // Dictionary.Add throws ArgumentException for a number already present, so the same
            // number cannot be loaded twice; ReceiveData clears the set before reading.
            ParameterItems.Add((int)p.ParameterIndex, p);
            SaveDevicePassword(p);
        }

        /// <summary>
        /// Five empty entries, one per slot used by SaveDevicePassword.
        /// </summary>
        private void InitPasswordData()
        {
            DevicePasswords = new List<UserNameItem>()
            {
                new UserNameItem(),
                new UserNameItem(),
                new UserNameItem(),
                new UserNameItem(),
                new UserNameItem()
            };
        }

        /// <summary>
        /// Called for every added parameter: recreates the five entries when fewer exist, copies a
        /// user password parameter into its slot, and sets slot 4 to the fifth default password
        /// each time.
        /// </summary>
        public void SaveDevicePassword(DE90_ParameterItem p)
        {
            if (DevicePasswords.Count < 5)
            {
                InitPasswordData();
            }
            switch (p.ParameterIndex)
            {
                case DE90_ParameterListe.DE90_PARAMETER_LISTE.USER1_PASSWORD:
                    DevicePasswords[0].Password = p.ParameterValue;
                    break;
                case DE90_ParameterListe.DE90_PARAMETER_LISTE.USER2_PASSWORD:
                    DevicePasswords[1].Password = p.ParameterValue;
                    break;
                case DE90_ParameterListe.DE90_PARAMETER_LISTE.USER3_PASSWORD:
                    DevicePasswords[2].Password = p.ParameterValue;
                    break;
                case DE90_ParameterListe.DE90_PARAMETER_LISTE.USER4_PASSWORD:
                    DevicePasswords[3].Password = p.ParameterValue;
                    break;
            }
            // Slot 4 is refreshed on every call, so it stays at the default even if it was changed
            // in between.
            DevicePasswords[4].Password = User_DataClass.DEFAULT_PASSWORDS[4];
        }

        /// <summary>
        /// Order follows DevicePasswords: users 1 to 4, then the default entry; an empty list when
        /// DevicePasswords is null.
        /// </summary>
        public List<string> GetPasswords()
        {
            List<string> passwords = new List<string>();
            if (DevicePasswords != null)
            {
                foreach (UserNameItem user in DevicePasswords)
                {
                    passwords.Add(user.Password);
                }
            }
            return passwords;
        }

        public int GetParameterCount()
        {
            return ParameterItems.Count;
        }

        /// <summary>
        /// Marks the data invalid along with emptying the set, so lookups return null until the
        /// next successful load.
        /// </summary>
        public void ClearParameters()
        {
            DataValid = false;
            ParameterItems.Clear();
        }

        /// <summary>
        /// Reads all parameters in one serial transfer and parses the frame record by record until
        /// fewer than ten bytes remain or a record cannot be parsed. An unparsable record makes the
        /// whole read fail, although items added before it stay in the dictionary. DataValid
        /// becomes true only if bytes arrived, every record parsed and at least one item was added;
        /// returns false at once for null device info.
        /// </summary>
        public bool ReceiveData(DeviceInfoClass deviceInfo)
        {
            bool result = false;
            byte[] rxBytes = new byte[Touch_SioIO_Class.SIO_BUFFER_LENGTH];
            if (deviceInfo != null)
            {
                MyDeviceInfo = deviceInfo;
            }
            else
            {
                return false;
            }
            // The set is emptied before the read so AddParameter's Dictionary.Add starts from no
            // items.
            Touch_SioIO_Class sio = new Touch_SioIO_Class(deviceInfo.ComPort, false);
            ClearParameters();
            int rxCount = sio.ReadAllParametersValues(ref rxBytes, true);
            if (rxCount > 0)
            {
                result = true;
            }
            // Parsing begins at byte 4 of the buffer; the loop continues while more than nine
            // bytes remain after rxIndex, so with no bytes received it does not run.
            int rxIndex = 4;
            int loopCounter = 0;
            sio.SioProgressbar.Maximum += rxCount;
            double progressStart = sio.SioProgressbar.Value;
            // Set before any item is added because CalcScaleFactor compares it for the damping
            // parameters.
            MyFirmwareVersion = new FirmwareVersion(MyDeviceInfo.FwRev);
            while (rxIndex < rxCount - 9)
            {
                // Lets the UI process pending messages during the parse, and the bar position
                // follows rxIndex offset by its start value.
                DoEvent.DoEvents();
                if (loopCounter++ % 100 == 0)
                {
                    sio.SioProgressbar.Value = rxIndex + progressStart;
                    loopCounter = 0;
                }
                // SioBytes2Parameter advances rxIndex to the next record on success.
                DE90_ParameterItem item = SioBytes2Parameter(ref MyParameterDefine, ref rxIndex, ref rxBytes);
                if (item != null)
                {
                    AddParameter(item, IMPORT_SOURCE.USB_Connection);
                }
                else
                {
                    // A single bad record ends the loop and marks the whole read as failed.
                    result = false;
                    break;
                }
            }
            int parameterCount = GetParameterCount();
            // A frame that parsed without error but produced no item still counts as failure.
            result &= parameterCount > 0;
            DataValid = result;
            // After a good read the bar is raised by the item count and advanced by 10 on every
            // tenth item while each item is validated.
            if (result)
            {
                sio.SioProgressbar.Maximum += parameterCount;
                for (int i = 0; i < parameterCount; i++)
                {
                    if (i % 10 == 0)
                    {
                        sio.SioProgressbar.Value += 10d;
                    }
                    DE90_ParameterItem item = GetParameterFromListIndex(i);
                    ValidateForUnknownParameter(item);
                }
            }
            ((SioBase)sio).Close(sio.SioProgressbar);
            // DataValid is set again after the port is closed; Sync_AA_Limits needs it true to
            // find the AA1 items, and after a failed read it finds nothing and changes nothing.
            DataValid = result;
            Sync_AA_Limits();
            return result;
        }

        /// <summary>
        /// Writes one record at start_index: parameter number, type code and byte count as 16-bit
        /// values through Converter.UInt16ToByte, followed by the item's SioBytes. Returns the
        /// index after the record so records chain into one buffer; an item with 4 value bytes
        /// written at 0 fills bytes 0 to 9 and returns 10.
        /// </summary>
        private int Parameter2SioBytes(DE90_ParameterItem p, ref byte[] tx_bytes, int start_index)
        {
            int txIndex = start_index;
            Converter.UInt16ToByte((ushort)p.ParameterIndex, out tx_bytes[txIndex], out tx_bytes[txIndex + 1]);
            txIndex += 2;
            Converter.UInt16ToByte((ushort)p.ParameterType, out tx_bytes[txIndex], out tx_bytes[txIndex + 1]);
            txIndex += 2;
            Converter.UInt16ToByte((ushort)p.SioBytes.Count, out tx_bytes[txIndex], out tx_bytes[txIndex + 1]);
            txIndex += 2;
            for (int i = 0; i < p.SioBytes.Count; i++)
            {
                List<byte> sioBytes = p.SioBytes;
                tx_bytes[txIndex] = i < sioBytes.Count ? sioBytes[i] : (byte)0;
                txIndex++;
            }
            return txIndex;
        }

        /// <summary>
        /// Parses one received record at rx_index: bytes 0-1 hold the number, 2-3 the type code and
        /// 5-6 the data length, the value starts at offset 7 and one access-level byte follows it.
        /// On success rx_index points at the next record. A length of 1000 or more gives null,
        /// which ReceiveData treats as a failed read, and any exception during parsing also gives
        /// null.
        /// </summary>
        private DE90_ParameterItem SioBytes2Parameter(ref DE90_ParameterDefine pDef, ref int rx_index, ref byte[] rx_bytes)
        {
            DE90_ParameterItem item = null;
            try
            {
                int dataLength = Converter.ByteToInt16Bit(rx_bytes[rx_index + 5], rx_bytes[rx_index + 6]);
                if (dataLength < 1000)
                {
                    int parameterIndex = Converter.ByteToInt16Bit(rx_bytes[rx_index], rx_bytes[rx_index + 1]);
                    // A number without a definition still yields an item through NewParameterItem,
                    // so unknown parameters are kept rather than rejected.
                    DE90_ParameterDefineItem define = pDef.GetParameterDefineFromParameterIndex(parameterIndex);
                    if (define != null)
                    {
                        item = new DE90_ParameterItem(define);
                        item.ParameterIndex = (DE90_ParameterListe.DE90_PARAMETER_LISTE)parameterIndex;
                    }
                    else
                    {
                        item = pDef.NewParameterItem((DE90_ParameterListe.DE90_PARAMETER_LISTE)parameterIndex);
                        define = item.ParamDefine;
                    }
                    rx_index = rx_index + 2;
                    item.ParameterType = (DE90_PARAMETER_TYPE_LIST)Converter.ByteToInt16Bit(rx_bytes[rx_index], rx_bytes[rx_index + 1]);
                    rx_index = rx_index + 2;
                    // Moves past the type field and the three following bytes, which include the
                    // length read above, to the first value byte.
                    rx_index = rx_index + 3;
                    item.ParameterValue = "";
                    // Types without a case, such as INVALID, keep an empty value; the index still
                    // moves on by the data length.
                    switch (item.ParameterType)
                    {
                        case DE90_PARAMETER_TYPE_LIST.SINGLE:
                            item.ParameterValue = Converter.ByteArraytoSingleString(ref rx_bytes, rx_index);
                            break;
                        case DE90_PARAMETER_TYPE_LIST.INT32:
                            item.ParameterValue = Converter.ByteArraytoInt32String(ref rx_bytes, rx_index);
                            break;
                        case DE90_PARAMETER_TYPE_LIST.UINT32:
                            item.ParameterValue = Converter.ByteArraytoUInt32String(ref rx_bytes, rx_index);
                            break;
                        case DE90_PARAMETER_TYPE_LIST.STRING:
                            item.ParameterValue = Converter.ByteArrayToString(ref rx_bytes, rx_index, dataLength);
                            break;
                        case DE90_PARAMETER_TYPE_LIST.UINT16:
                            item.ParameterValue = Converter.ByteArraytoUInt16String(ref rx_bytes, rx_index);
                            break;
                        case DE90_PARAMETER_TYPE_LIST.UINT8:
                            item.ParameterValue = Converter.ByteArraytoUInt8String(ref rx_bytes, rx_index);
                            break;
                    }
                    item.LimitMin = define.MinValue;
                    item.LimitMax = define.MaxValue;
                    item.StringLength = define.StringLength;
                    // Strings get limits "0" and their definition's string length as text, e.g.
                    // "16" for a length of 16.
                    if (item.ParameterType == DE90_PARAMETER_TYPE_LIST.STRING)
                    {
                        item.StringLength = define.StringLength;
                        item.LimitMin = "0";
                        item.LimitMax = item.StringLength.ToString();
                    }
                    rx_index = rx_index + dataLength;
                    // The access-level byte is combined with 0 as the second byte of the 16-bit
                    // conversion.
                    item.AccessLevel = (DE90_ACCESSLEVEL_LIST)Converter.ByteToInt16Bit(rx_bytes[rx_index], 0);
                    rx_index = rx_index + 1;
                }
            }
            catch
            {
                // Any exception, for example a read past the end of the buffer, turns into null so
                // ReceiveData stops cleanly.
                item = null;
            }
            return item;
        }

        public CheckDeviceResult CheckDevice(DeviceInfoClass deviceInfo)
        {
            return CheckDeviceResult.OK;
        }

        /// <summary>
        /// Copies the AA1 limits to AA2 and AA3 before the transfer so the sent copies match.
        /// RECOVERY sends every enabled item regardless of visibility and login; the other options
        /// go through the filters of SendData_All.
        /// </summary>
        public bool SendData(DeviceInfoClass devInfo, SEND_USB_OPTIONS options)
        {
            bool result;
            Sync_AA_Limits();
            if (options == SEND_USB_OPTIONS.RECOVERY)
            {
                result = SendData_Recovery(devInfo, null);
            }
            else
            {
                result = SendData_All(devInfo, options, null);
            }
            return result;
        }

        /// <summary>
        /// Forces an AA2 or AA3 limit into the transfer when the matching AA1 limit is visible, so
        /// the copies follow the visibility of their source. It reads Visibility on the six AA1
        /// limit items directly, so those items must exist in the set.
        /// </summary>
        private bool IsSend_AA_Limits(DE90_ParameterListe.DE90_PARAMETER_LISTE p_index)
        {
            bool send = false;
            if (GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_BEGRENZUNG_I_MIN).Visibility)
            {
                send |= p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_BEGRENZUNG_I_MIN;
                send |= p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_BEGRENZUNG_I_MIN;
            }
            if (GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_BEGRENZUNG_I_MAX).Visibility)
            {
                send |= p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_BEGRENZUNG_I_MAX;
                send |= p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_BEGRENZUNG_I_MAX;
            }
            if (GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_FEHLERSIGNAL_I).Visibility)
            {
                send |= p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_FEHLERSIGNAL_I;
                send |= p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_FEHLERSIGNAL_I;
            }
            if (GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_BEGRENZUNG_U_MIN).Visibility)
            {
                send |= p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_BEGRENZUNG_U_MIN;
                send |= p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_BEGRENZUNG_U_MIN;
            }
            if (GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_BEGRENZUNG_U_MAX).Visibility)
            {
                send |= p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_BEGRENZUNG_U_MAX;
                send |= p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_BEGRENZUNG_U_MAX;
            }
            if (GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_FEHLERSIGNAL_U).Visibility)
            {
                send |= p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_FEHLERSIGNAL_U;
                send |= p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_FEHLERSIGNAL_U;
            }
            return send;
        }

        /// <summary>
        /// Builds one buffer from every item that passes the filters, in dictionary order, and
        /// sends it in a single transfer. An item goes out if it is not internal, not tagged
        /// DISABLE and visible, or if it is an AA2/AA3 copy of a visible AA1 limit; in every case
        /// the device firmware must not be lower than the definition's version.
        /// </summary>
        private bool SendData_All(DeviceInfoClass devInfo, SEND_USB_OPTIONS options, ProgressBarUserControlViewModel pb_vm = null)
        {
            bool result = true;
            string comPort = devInfo.ComPort;
            byte[] txBytes = new byte[Touch_SioIO_Class.SIO_BUFFER_LENGTH];
            byte[] rxBytes = new byte[Touch_SioIO_Class.SIO_BUFFER_LENGTH];
            int txCount = 0;
            FirmwareVersion deviceFirmware = new FirmwareVersion(devInfo.FwRev);
            int parameterCount = GetParameterCount();
            // Nothing is sent and false is returned when the data is invalid or the option is
            // INVALID_NO_SEND.
            if (DataValid && options != SEND_USB_OPTIONS.INVALID_NO_SEND)
            {
                Touch_SioIO_Class sio = new Touch_SioIO_Class(comPort, false);
                for (int i = 0; i < parameterCount && result; i++)
                {
                    DE90_ParameterItem item = GetParameterFromListIndex(i);
                    if (item != null)
                    {
                        DE90_ParameterListe.DE90_PARAMETER_LISTE parameterIndex = item.ParameterIndex;
                        DE90_ParameterDefineItem define = item.ParamDefine;
                        bool send = !item.Internal && item.ParamDefine.Visibility != "DISABLE";
                        send &= item.Visibility;
                        // Applied after the visibility test, so a forced AA limit copy is sent
                        // even when its own internal, DISABLE or visibility state would exclude
                        // it.
                        send |= IsSend_AA_Limits(parameterIndex);
                        FirmwareVersion parameterFirmware = new FirmwareVersion(define.Version);
                        // A definition version newer than the connected device's firmware removes
                        // the item, whatever the other filters said.
                        send &= deviceFirmware.Compare(parameterFirmware) != FirmwareVersion.CompareResult.LOWER;
                        // With a manufacturer login and an option above USER_PARAMETER_ONLY, four
                        // number blocks are filtered: 7 to 28 need an ADC option, while 207 to
                        // 214, 382 to 389 and 338 to 341 need a DAC option; HERSTELLER parameters
                        // outside them pass. Example: parameter 210 with USER_MANUFACTURER_ADC is
                        // not sent. Without that login or option every HERSTELLER-tagged parameter
                        // is dropped.
                        if (IsEnableHersteller() && options > SEND_USB_OPTIONS.USER_PARAMETER_ONLY)
                        {
                            if ((int)parameterIndex >= 7 && (int)parameterIndex <= 28)
                            {
                                send &= options == SEND_USB_OPTIONS.USER_MANUFACTURER_ADC || options == SEND_USB_OPTIONS.USER_MANUFACTURER_ADC_DAC;
                            }
                            if ((int)parameterIndex >= 207 && (int)parameterIndex <= 214 || (int)parameterIndex >= 382 && (int)parameterIndex <= 389)
                            {
                                send &= options == SEND_USB_OPTIONS.USER_MANUFACTURER_DAC || options == SEND_USB_OPTIONS.USER_MANUFACTURER_ADC_DAC;
                            }
                            if ((int)parameterIndex >= 338 && (int)parameterIndex <= 341)
                            {
                                send &= options == SEND_USB_OPTIONS.USER_MANUFACTURER_DAC || options == SEND_USB_OPTIONS.USER_MANUFACTURER_ADC_DAC;
                            }
                        }
                        else
                        {
                            send &= item.ParamDefine.Visibility != "HERSTELLER";
                        }
                        if (send)
                        {
                            txCount = Parameter2SioBytes(item, ref txBytes, txCount);
                        }
                    }
                }
                string message = Localisation.Localisation.GetString("TEXT_DATENTRANSFER_USB", Localisation.Localisation.RESOURCES.TEXT);
                switch (options)
                {
                    case SEND_USB_OPTIONS.USER_MANUFACTURER:
                        message += "(Anw. + Werk)";
                        break;
                    case SEND_USB_OPTIONS.USER_MANUFACTURER_ADC:
                        message += "(Anw. + Werk + ADC)";
                        break;
                    case SEND_USB_OPTIONS.USER_MANUFACTURER_DAC:
                        message += "(Anw. + Werk + DAC)";
                        break;
                    case SEND_USB_OPTIONS.USER_MANUFACTURER_ADC_DAC:
                        message += "(Anw. + Werk + ADC + DAC)";
                        break;
                }
                message += " ...";
                // One transfer for the whole buffer; an empty selection still sends with a count
                // of 0.
                result = sio.SendParameterValue(false, txCount, ref txBytes, ref rxBytes, message);
                if (!result)
                {
                    // On failure byte 3 of the reply holds the error code; 129 and 130 produce a
                    // message box naming the parameter, other codes fail without a message.
                    byte errorCode = rxBytes[3];
                    string errorText = "";
                    if (errorCode == 129)
                    {
                        errorText = "Ungültiges Datenformat";
                    }
                    else if (errorCode == 130)
                    {
                        errorText = "Ein Parameterwert ist unzulässig.";
                    }
                    if (!string.IsNullOrEmpty(errorText))
                    {
                        // Parameter number in little-endian order: bytes 0x2D and 0x01 give 45 +
                        // 256 = 301.
                        int failedIndex = rxBytes[4] + rxBytes[5] * 256;
                        DE90_ParameterItem failedItem = GetParameter((DE90_ParameterListe.DE90_PARAMETER_LISTE)failedIndex);
                        if (failedItem != null)
                        {
                            DE90_ParameterDefineItem failedDefine = failedItem.ParamDefine;
                            if (failedDefine != null)
                            {
                                ShowSioErrorParameterFailture(failedDefine.ParameterIndex, failedItem.Beschreibung, failedItem.ParameterValue, errorText);
                            }
                        }
                        else
                        {
                            // A reported number with no item in the set is shown with a fixed
                            // description and an empty value.
                            ShowSioErrorParameterFailture(failedIndex, "Ungültige Parameternummer", "", errorText);
                        }
                    }
                }
                ((SioBase)sio).Close(sio.SioProgressbar);
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same transfer and error handling as SendData_All, but visibility, login and the option
        /// blocks are ignored: each non-internal, non-DISABLE item whose definition version the
        /// device firmware reaches is sent, HERSTELLER parameters included. Skipped items are
        /// logged to the console with number, name and value.
        /// </summary>
        public bool SendData_Recovery(DeviceInfoClass devInfo, ProgressBarUserControlViewModel pb_vm = null)
        {
            bool result = true;
            string comPort = devInfo.ComPort;
            byte[] txBytes = new byte[Touch_SioIO_Class.SIO_BUFFER_LENGTH];
            byte[] rxBytes = new byte[Touch_SioIO_Class.SIO_BUFFER_LENGTH];
            int txCount = 0;
            FirmwareVersion deviceFirmware = new FirmwareVersion(devInfo.FwRev);
            int parameterCount = GetParameterCount();
            if (DataValid)
            {
                Touch_SioIO_Class sio = new Touch_SioIO_Class(comPort, false);
                for (int i = 0; i < parameterCount && result; i++)
                {
                    DE90_ParameterItem item = GetParameterFromListIndex(i);
                    if (item != null)
                    {
                        DE90_ParameterDefineItem define = item.ParamDefine;
                        bool send = !item.Internal && item.ParamDefine.Visibility != "DISABLE";
                        FirmwareVersion parameterFirmware = new FirmwareVersion(define.Version);
                        if (send && deviceFirmware.Compare(parameterFirmware) != FirmwareVersion.CompareResult.LOWER)
                        {
                            txCount = Parameter2SioBytes(item, ref txBytes, txCount);
                        }
                        else
                        {
                            Console.WriteLine("Recovery: Skipped Data: " + item.ParameterIndex.ToString() + " " + item.ParamDefine.Name + " " + item.ParameterValue);
                        }
                    }
                }
                string message = Localisation.Localisation.GetString("TEXT_DATENTRANSFER_USB", Localisation.Localisation.RESOURCES.TEXT);
                message += "Wiederherstellung...";
                result = sio.SendParameterValue(false, txCount, ref txBytes, ref rxBytes, message);
                if (!result)
                {
                    byte errorCode = rxBytes[3];
                    string errorText = "";
                    if (errorCode == 129)
                    {
                        errorText = "Ungültiges Datenformat";
                    }
                    else if (errorCode == 130)
                    {
                        errorText = "Ein Parameterwert ist unzulässig.";
                    }
                    if (!string.IsNullOrEmpty(errorText))
                    {
                        int failedIndex = rxBytes[4] + rxBytes[5] * 256;
                        DE90_ParameterItem failedItem = GetParameter((DE90_ParameterListe.DE90_PARAMETER_LISTE)failedIndex);
                        if (failedItem != null)
                        {
                            DE90_ParameterDefineItem failedDefine = failedItem.ParamDefine;
                            if (failedDefine != null)
                            {
                                ShowSioErrorParameterFailture(failedDefine.ParameterIndex, failedItem.Beschreibung, failedItem.ParameterValue, errorText);
                            }
                        }
                        else
                        {
                            ShowSioErrorParameterFailture(failedIndex, "Ungültige Parameternummer", "", errorText);
                        }
                    }
                }
                ((SioBase)sio).Close(sio.SioProgressbar);
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same filter as SendData_Recovery, except that the firmware compared is MyDeviceInfo's
        /// rather than the target device's.
        /// </summary>
        private bool IsParameterEnable(DE90_ParameterItem p)
        {
            DE90_ParameterDefineItem define = p.ParamDefine;
            FirmwareVersion deviceFirmware = new FirmwareVersion(MyDeviceInfo.FwRev);
            bool enable = !p.Internal && p.ParamDefine.Visibility != "DISABLE";
            FirmwareVersion parameterFirmware = new FirmwareVersion(define.Version);
            return enable && deviceFirmware.Compare(parameterFirmware) != FirmwareVersion.CompareResult.LOWER;
        }

        /// <summary>
        /// Sends one parameter in its own transfer when the data is valid and IsParameterEnable
        /// passes; visibility and login are not checked here.
        /// </summary>
        public bool SendParameter(DeviceInfoClass devInfo, DE90_ParameterListe.DE90_PARAMETER_LISTE p_index)
        {
            bool result = false;
            Touch_SioIO_Class sio = new Touch_SioIO_Class(devInfo.ComPort, false);
            byte[] txBytes = new byte[Touch_SioIO_Class.SIO_BUFFER_LENGTH];
            byte[] rxBytes = new byte[Touch_SioIO_Class.SIO_BUFFER_LENGTH];
            int txCount = 0;
            DE90_ParameterItem item = GetParameter(p_index);
            if (DataValid && IsParameterEnable(item))
            {
                txCount = Parameter2SioBytes(item, ref txBytes, txCount);
                result = sio.SendParameterValue(false, txCount, ref txBytes, ref rxBytes, "");
            }
            return result;
        }

        /// <summary>
        /// Modal error box listing the message, the parameter number, its description and the
        /// value; it blocks until confirmed.
        /// </summary>
        public void ShowSioErrorParameterFailture(int parameter_index, string parameter_name, string parameter_value, string msg)
        {
            string text = "FEHLER: " + msg + "\n\r\n\r"
                        + "PARAMETER: " + parameter_index.ToString() + "\n\r"
                        + parameter_name + "\n\r\n\r"
                        + "WERT: " + parameter_value + "\n\r\n\r"
                        + "\n\r\n\r"
                        + "Bitte korrigieren Sie den Wert und übertragen Sie die Parameter erneut.";
            MessageBox.Show(text, "USB Communication Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Replaces MyDeviceInfo with the caller's object, reads a measuring frame and hands it to
        /// MyMeasuring; false for null device info, a failed read or a frame the measuring object
        /// rejects. The parameter set is not touched.
        /// </summary>
        public bool ReadMeasuringValues(DeviceInfoClass deviceInfo)
        {
            bool result;
            byte[] rxBytes = new byte[Touch_SioIO_Class.SIO_BUFFER_LENGTH];
            if (deviceInfo != null)
            {
                MyDeviceInfo = deviceInfo;
            }
            else
            {
                return false;
            }
            result = new Touch_SioIO_Class(deviceInfo.ComPort, false).ReadMeasuringValues(false, ref rxBytes);
            if (result)
            {
                result = MyMeasuring.SetValuesFromSioBytes(ref rxBytes);
            }
            return result;
        }

        /// <summary>
        /// Case-insensitive; Enum.Parse throws ArgumentException for a name that is not defined.
        /// </summary>
        public static T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// Extracts up to three fields from a header line when one of the item type's titles
        /// matches the text before the first colon. The text after the colon is split on single
        /// spaces: field 0 is word 0, field 1 word 2 when more than three words exist, and field 2
        /// joins words 4, 6 and 7 (eight or more words) or 4, 5 and 6 (exactly seven). Returns
        /// whether field 0 was set; ret_str is replaced on every call.
        /// </summary>
        private bool GetHeaderValueNew(string line, HeaderItemType itemType, ref string[] ret_str)
        {
            ret_str = new string[10];
            string title = line;
            // Without a colon the whole line is compared as the title.
            int colonIndex = line.IndexOf(':');
            if (colonIndex >= 0)
            {
                title = line.Substring(0, colonIndex);
            }
            string[] titles;
            if (HeaderTitles.TryGetValue(itemType, out titles))
            {
                foreach (string pattern in titles)
                {
                    if (new WildcardPattern(pattern).IsMatch(title))
                    {
                        int valueIndex = line.IndexOf(":");
                        if (valueIndex > 0 && valueIndex < line.Length - 1)
                        {
                            // Starts two characters after the colon, so "Title: value" yields
                            // "value". The double spaces SaveDataFile writes between values leave
                            // empty words, which is why field 1 is word 2: "1.45  AB12" splits
                            // into "1.45", "" and "AB12".
                            string[] words = line.Substring(valueIndex + 2).Split(new char[] { ' ' });
                            if (words.Length != 0)
                            {
                                ret_str[0] = words[0];
                            }
                            if (words.Length > 3)
                            {
                                ret_str[1] = words[2];
                            }
                            if (words.Length > 7)
                            {
                                ret_str[2] = words[4] + " " + words[6] + " " + words[7];
                                ret_str[3] = "";
                            }
                            else if (words.Length > 6)
                            {
                                ret_str[2] = words[4] + " " + words[5] + " " + words[6];
                                ret_str[3] = "";
                            }
                        }
                    }
                }
            }
            // Each matching pattern writes the fields again, so the last match wins.
            return ret_str[0] != null;
        }

        /// <summary>
        /// Tests each line of a header block against all four header kinds and writes matches into
        /// MyDeviceInfo (the local refers to the same object), so they stay applied even if the
        /// method later returns false. The version used for scaling is the parameter revision when
        /// the device type is known and one is present, otherwise the firmware revision. An
        /// unsupported firmware asks the user whether to continue.
        /// </summary>
        private bool AnalyseHeader(List<string> lines)
        {
            DeviceInfoClass deviceInfo = MyDeviceInfo;
            bool result = true;
            try
            {
                string versionString;
                foreach (string line in lines)
                {
                    string[] values = null;
                    if (GetHeaderValueNew(line, HeaderItemType.DEVICE_TYPE, ref values))
                    {
                        deviceInfo.DeviceType = values[0];
                    }
                    if (GetHeaderValueNew(line, HeaderItemType.SERIAL_NUMBER, ref values))
                    {
                        deviceInfo.SerialNumber = values[0];
                    }
                    if (GetHeaderValueNew(line, HeaderItemType.PARAMETER, ref values))
                    {
                        deviceInfo.ParameterRev = values[0];
                    }
                    if (GetHeaderValueNew(line, HeaderItemType.FIRMWARE, ref values))
                    {
                        deviceInfo.FwRev = values[0];
                        deviceInfo.FwCRC32 = values[1];
                        deviceInfo.FwBuildDate = values[2];
                        deviceInfo.FwBuildTime = values[3];
                    }
                }
                // Default when the device type is unknown or no parameter revision was read.
                versionString = deviceInfo.FwRev;
                if (CheckHeader(deviceInfo))
                {
                    if (string.IsNullOrEmpty(deviceInfo.ParameterRev))
                    {
                        versionString = deviceInfo.FwRev;
                    }
                    else
                    {
                        versionString = deviceInfo.ParameterRev;
                    }
                }
                // Answering No makes the method return false and leaves MyFirmwareVersion
                // unchanged; the header values already written stay in MyDeviceInfo.
                if (!deviceInfo.IsFwSupported)
                {
                    Assembly entryAssembly = Assembly.GetEntryAssembly();
                    string appVersion = entryAssembly.GetName().Version.ToString();
                    string appName = entryAssembly.GetName().Name;
                    result = MessageBox.Show("Diese Parameter werden von " + appName + " V." + appVersion + " nicht unterstützt!\n\r\n\rParametrierung V." + deviceInfo.FwRev + "\n\rFirmwareversion V." + deviceInfo.FwRev + "\n\r\n\rDie Parametrierung trotzdem laden?\n\r\n\rBesuchen Sie www.vendor-updates.example und prüfen Sie\n\rob ein Update von valviRel verfügbar ist.", "Import USB", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                }
                if (result)
                {
                    MyDeviceInfo = deviceInfo;
                    MyFirmwareVersion = new FirmwareVersion(versionString);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Default factor 1; ABSOLUTE_TIME items get 1000. The three channel damping parameters get
        /// 1000 when loaded from a file or when MyFirmwareVersion is below 1.40, and 1 otherwise,
        /// overriding the time rule; the two K3 filter damping parameters get 1000. Example:
        /// K1_DAMP received from firmware 1.45 gets 1, the same parameter loaded from a file gets
        /// 1000.
        /// </summary>
        private double CalcScaleFactor(DE90_ParameterItem parm, IMPORT_SOURCE src)
        {
            double scaleFactor = 1d;
            DE90_ParameterListe.DE90_PARAMETER_LISTE index = parm.ParameterIndex;
            if (parm.ScaleType == DE90_SCALE_TYPE_LIST.ABSOLUTE_TIME)
            {
                scaleFactor = 1000d;
            }
            if (index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_DAMP || index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_DAMP || index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DAMPING)
            {
                scaleFactor = MyFirmwareVersion.Compare(new FirmwareVersion("1.40")) == FirmwareVersion.CompareResult.LOWER || src == IMPORT_SOURCE.CFG_File ? 1000 : 1;
            }
            else if (index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_DAMPING || index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_DAMPING)
            {
                scaleFactor = 1000d;
            }
            return scaleFactor;
        }

        private bool AnalyseData(List<string> lines)
        {
            bool result = false;
            try
            {
                result = lines.Count > 0;
                if (result)
                {
                    int lastLine = lines.Count - 1;
                    // Comment lines earlier in the block are skipped; only the last line carries
                    // data.
                    if (lines[lastLine].StartsWith("@"))
                    {
                        // Because ';' is also a split character, a ';' inside a text value comes
                        // back as a space.
                        string[] fields = lines[lastLine].Split(new char[] { ';', ' ' });
                        result = fields.Count() > 4;
                        if (result)
                        {
                            // The '@' is replaced by a space before parsing, so "@0044" is parsed
                            // from " 0044".
                            int parameterIndex = Converter.StringToInt32(fields[0].Replace('@', ' '));
                            int parameterType = Converter.StringToInt32(fields[1]);
                            int stringLength = Converter.StringToInt32(fields[2]);
                            bool writeEnable = Converter.StringToInt32(fields[3]) != 0;
                            string value = "";
                            // Rejoins the value words with a space between them.
                            for (int i = 4; i < fields.Count(); i++)
                            {
                                if (!string.IsNullOrWhiteSpace(value))
                                {
                                    value += " ";
                                }
                                value += fields[i];
                            }
                            DE90_ParameterItem item = MyParameterDefine.NewParameterItem((DE90_ParameterListe.DE90_PARAMETER_LISTE)parameterIndex);
                            item.ParameterIndex = (DE90_ParameterListe.DE90_PARAMETER_LISTE)parameterIndex;
                            item.ParameterType = (DE90_PARAMETER_TYPE_LIST)parameterType;
                            item.WriteEnable = writeEnable ? WRITE_ENABLE_LIST.ENABLE : WRITE_ENABLE_LIST.DISABLE;
                            item.ParameterValue = value;
                            item.StringLength = stringLength;
                            if (item.ParameterType == DE90_PARAMETER_TYPE_LIST.STRING)
                            {
                                item.LimitMin = "0";
                                item.LimitMax = item.StringLength.ToString();
                            }
                            // A duplicate number makes Dictionary.Add throw; the catch below turns
                            // that into false.
                            AddParameter(item, IMPORT_SOURCE.CFG_File);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Writes a four-line header and a blank line, then for each non-internal, non-DISABLE item
        /// a comment line, a data line in the format AnalyseData reads back, and an empty line.
        /// Nothing is written and false is returned while the data is invalid.
        /// </summary>
        public bool SaveDataFile(string fname, ProgressBarUserControlViewModel pb_vm = null)
        {
            if (!DataValid)
            {
                return false;
            }
            Touch_FileIO_Class fileIO = new Touch_FileIO_Class();
            List<string> lines = new List<string>();
            lines.Add("Gerätetyp: " + MyDeviceInfo.DeviceType);
            lines.Add("Seriennummer: " + MyDeviceInfo.SerialNumber);
            lines.Add("Firmware: " + MyDeviceInfo.FwRev + "  " + MyDeviceInfo.FwCRC32 + "  " + MyDeviceInfo.FwBuildDate);
            lines.Add("Parameter: " + MyDeviceInfo.ParameterRev);
            lines.Add("");
            // AA2 and AA3 limits are aligned with AA1 before writing, so the file holds matching
            // values.
            Sync_AA_Limits();
            for (int i = 0; i < ParameterCount; i++)
            {
                DE90_ParameterItem item = GetParameterFromListIndex(i);
                if (item != null && !item.Internal && item.ParamDefine.Visibility != "DISABLE")
                {
                    string headerLine;
                    string dataLine;
                    string header = item.ParameterHeader;
                    if (header != null)
                    {
                        if (!header.StartsWith("/*"))
                        {
                            headerLine = "/*" + header + " */";
                        }
                        else
                        {
                            headerLine = header;
                        }
                    }
                    else
                    {
                        headerLine = "/*  */";
                    }
                    if (!string.IsNullOrEmpty(headerLine))
                    {
                        lines.Add(headerLine);
                    }
                    // Example: parameter 44, type UINT8, length 0, writable, value "3" gives
                    // "@0044;5;00;1;3".
                    dataLine = "@" + string.Format("{0:0000}", (int)item.ParameterIndex) + ";";
                    dataLine = dataLine + ((int)item.ParameterType).ToString() + ";";
                    dataLine = dataLine + string.Format("{0:00}", item.StringLength) + ";";
                    dataLine = dataLine + string.Format("{0:0}", (int)item.WriteEnable) + ";";
                    // Commas in the value become dots, so decimals written with a comma are saved
                    // with a dot.
                    dataLine += item.ParameterValue.Replace(',', '.');
                    lines.Add(dataLine);
                    lines.Add("");
                }
            }
            return fileIO.WriteToFile(fname, lines, pb_vm);
        }

        public bool OpenDataFile(string _filename, FILE_OPTION f_option, ProgressBarUserControlViewModel pb_vm = null, List<List<string>> src_data = null)
        {
            Touch_FileIO_Class fileIO = new Touch_FileIO_Class();
            List<List<string>> blocks = new List<List<string>>();
            // Supplied src_data skips the file existence check and the read.
            bool result = File.Exists(_filename) || src_data != null;
            if (result)
            {
                SetSource(string.Empty);
                if (src_data == null)
                {
                    if (f_option == FILE_OPTION.PLAIN)
                    {
                        blocks = fileIO.ReadFromFile(_filename, pb_vm);
                    }
                    else if (f_option == FILE_OPTION.ENCRYPTED)
                    {
                        blocks = fileIO.ReadFromFile_Encrypted(_filename, pb_vm);
                    }
                }
                else
                {
                    blocks = src_data;
                }
                // A file that yields no blocks fails.
                result = blocks.Count > 0;
                if (result)
                {
                    bool isHeader = true;
                    foreach (List<string> block in blocks)
                    {
                        if (block.Count > 0)
                        {
                            if (block[0].StartsWith("/*"))
                            {
                                isHeader = false;
                            }
                            if (isHeader)
                            {
                                result &= AnalyseHeader(block);
                                // With src_data the current time is recorded instead of the file's
                                // creation time.
                                DateTime creationTime = DateTime.Now;
                                if (src_data == null)
                                {
                                    creationTime = File.GetCreationTime(_filename);
                                }
                                MyDeviceInfo.CFG_Creation_Date = creationTime.ToShortDateString();
                                MyDeviceInfo.CFG_Creation_Time = creationTime.ToShortTimeString();
                                bool validType = false;
                                // Case-insensitive comparison with each listed type.
                                foreach (string deviceType in DE90_Model.VALID_DEVICE_TYPES)
                                {
                                    validType |= deviceType.ToUpper() == MyDeviceInfo.DeviceType.ToUpper();
                                }
                                result &= validType;
                            }
                            else
                            {
                                result &= AnalyseData(block);
                            }
                            if (!result)
                            {
                                break;
                            }
                        }
                    }
                    if (result)
                    {
                        // Runs after all blocks and requires one of the five exact type strings
                        // that CheckHeader accepts.
                        result = CheckHeader(MyDeviceInfo);
                    }
                }
                // DataValid is set before the validation loop because GetParameterFromListIndex
                // returns null while it is false.
                DataValid = result;
                for (int i = 0; i < ParameterCount && result; i++)
                {
                    DE90_ParameterItem item = GetParameterFromListIndex(i);
                    ValidateForUnknownParameter(item);
                }
            }
            // Reset on every call, even when loading fails.
            OfflineModus = false;
            if (result)
            {
                Sync_AA_Limits();
                if (MyDeviceInfo.DeviceType == "DE90")
                {
                    // The reference path is the application base directory plus the configured
                    // name, compared case-insensitively with the opened path.
                    string referenceFile = AppDomain.CurrentDomain.BaseDirectory + valviRel.Application_Settings.Settings.OfflineReferenzfile_DE90;
                    OfflineModus = _filename.ToUpper() == referenceFile.ToUpper();
                    if (OfflineModus)
                    {
                        OfflineOptions_DE90();
                    }
                }
                else if (MyDeviceInfo.DeviceType == "FT90")
                {
                    string referenceFile = AppDomain.CurrentDomain.BaseDirectory + valviRel.Application_Settings.Settings.OfflineReferenzfile_FT90;
                    OfflineModus = _filename.ToUpper() == referenceFile.ToUpper();
                    if (OfflineModus)
                    {
                        OfflineOptions_FT90();
                    }
                }
                else if (MyDeviceInfo.DeviceType == "DD90")
                {
                    string referenceFile = AppDomain.CurrentDomain.BaseDirectory + valviRel.Application_Settings.Settings.OfflineReferenzfile_DD90;
                    OfflineModus = _filename.ToUpper() == referenceFile.ToUpper();
                    if (OfflineModus)
                    {
                        OfflineOptions_DD90();
                    }
                }
                else if (MyDeviceInfo.DeviceType == "DE91")
                {
                    string referenceFile = AppDomain.CurrentDomain.BaseDirectory + valviRel.Application_Settings.Settings.OfflineReferenzfile_DE91;
                    OfflineModus = _filename.ToUpper() == referenceFile.ToUpper();
                    if (OfflineModus)
                    {
                        OfflineOptions_DE91();
                    }
                }
            }
            if (result)
            {
                // The file name becomes Filename and the source only after a successful load.
                Filename = _filename;
                SetSource(_filename);
            }
            return result;
        }

        public bool Data2Parameter(List<string> str_list)
        {
            return false;
        }

        /// <summary>
        /// Position of unit_str in the K1_WERK_EINHEIT definition's string list, compared
        /// case-insensitively; the last match wins and an unknown unit gives 0.
        /// </summary>
        public int Einheit2Int(string unit_str)
        {
            int unitIndex = 0;
            DE90_ParameterItem item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_WERK_EINHEIT);
            if (item != null)
            {
                DE90_ParameterDefineItem define = item.ParamDefine;
                if (define != null)
                {
                    for (int i = 0; i < define.StringList.Count; i++)
                    {
                        if (define.StringList[i].ToUpper() == unit_str.ToUpper())
                        {
                            unitIndex = i;
                        }
                    }
                }
            }
            return unitIndex;
        }

        /// <summary>
        /// Needs at least four space-separated words: start, a word that is skipped, end and unit.
        /// Example: "0 - 100 PA" gives 0, 100 and the list position of "PA"; fewer words give zeros
        /// and false.
        /// </summary>
        private bool SplitMessbereich(string src, out double mb_anf, out double mb_ende, out int unit_index)
        {
            bool result = true;
            string[] words = src.Split(new char[] { ' ' });
            mb_anf = 0d;
            mb_ende = 0d;
            unit_index = 0;
            if (words.Length > 3)
            {
                mb_anf = Converter.StringToDouble(words[0], -1);
                mb_ende = Converter.StringToDouble(words[2], -1);
                unit_index = Einheit2Int(words[3]);
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Counts integer digits of the absolute value, at least 1 and at most 9: 0.5 gives 1, 250
        /// gives 3, -1200 gives 4.
        /// </summary>
        private int CalcVorkomma(double val)
        {
            int digits = 1;
            val = Math.Abs(val);
            while (val >= 10d && digits < 9)
            {
                val /= 10d;
                digits++;
            }
            return digits;
        }

        /// <summary>
        /// Decimals are 4 minus the larger integer-digit count of the two range ends, clamped to 0
        /// to 5; unit index 0 forces 0. Example: range 0 to 250 gives 4 - 3 = 1 decimal, range -1
        /// to 2 gives 3.
        /// </summary>
        public int CalcNachkomma(string mb_anf, string mb_end, int einheit)
        {
            int nachkomma;
            int maxDigits = 4;
            int vorkommaAnf = CalcVorkomma(Converter.StringToDouble(mb_anf, -1));
            int vorkommaEnd = CalcVorkomma(Converter.StringToDouble(mb_end, -1));
            nachkomma = maxDigits - Math.Max(vorkommaAnf, vorkommaEnd);
            nachkomma = Math.Max(0, nachkomma);
            nachkomma = Math.Min(5, nachkomma);
            if (einheit == 0)
            {
                nachkomma = 0;
            }
            return nachkomma;
        }

        /// <summary>
        /// Fills K1's factory range and unit from the range text, resets the user range to 0 to 1
        /// in the same unit, assigns SP1 to SP4 and AA1/AA2 to channel 1 with only SP1 and SP2
        /// active, and derives K1's number format. Nothing changes when the text does not split
        /// into four words.
        /// </summary>
        private void DE90_SetMB1(string mb1_string)
        {
            double anfang;
            double ende;
            int einheit;
            if (SplitMessbereich(mb1_string, out anfang, out ende, out einheit))
            {
                string anfangString = Converter.DoubleToString(anfang);
                string endeString = Converter.DoubleToString(ende);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_WERK_RANGE_ANF, anfangString);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_WERK_RANGE_ENDE, endeString);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_WERK_EINHEIT, einheit.ToString());
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_USER_RANGE_ANF, "0");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_USER_RANGE_ENDE, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_USER_EINHEIT, einheit.ToString());
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP1_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP2_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP1_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP2_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP3_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP4_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP1_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP2_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP3_WERK_AKTIV, "0");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP4_WERK_AKTIV, "0");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.MESSWERTANZEIGE, "1");
                int nachkomma = CalcNachkomma(anfangString, endeString, einheit);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_ZAHLENFORMAT, nachkomma.ToString());
            }
        }

        /// <summary>
        /// On a valid range sets K2's range like DE90_SetMB1 does for K1, activates SP1 to SP4 with
        /// SP3, SP4 and AA2 assigned to channel 2, and writes the number format to K1 when
        /// ft90_flag is set, otherwise to K2. On an invalid range it sets K2_SENSOR_TYPE to "0" and
        /// returns false, so Set_AA leaves AA2 inactive.
        /// </summary>
        private bool DE90_SetMB2(string mb2_string, bool ft90_flag)
        {
            double anfang;
            double ende;
            int einheit;
            bool valid = SplitMessbereich(mb2_string, out anfang, out ende, out einheit);
            if (valid)
            {
                string anfangString = Converter.DoubleToString(anfang);
                string endeString = Converter.DoubleToString(ende);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_WERK_RANGE_ANF, anfangString);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_WERK_RANGE_ENDE, endeString);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_WERK_EINHEIT, einheit.ToString());
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_RANGE_ANF, "0");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_RANGE_ENDE, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_EINHEIT, einheit.ToString());
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP1_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP2_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP3_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP4_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP1_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP2_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP3_ZUORDNUNG, "2");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP4_ZUORDNUNG, "2");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.MESSWERTANZEIGE, "255");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_ZUORDNUNG, "2");
                int nachkomma = CalcNachkomma(anfangString, endeString, einheit);
                // The FT90 offline setup puts its single range on K2's parameters but the number
                // format on K1.
                if (ft90_flag)
                {
                    SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_ZAHLENFORMAT, nachkomma.ToString());
                    return valid;
                }
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_ZAHLENFORMAT, nachkomma.ToString());
                return valid;
            }
            // Reached only when the range text did not split.
            SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_SENSOR_TYPE, "0");
            return valid;
        }

        /// <summary>
        /// Same as DE90_SetMB2 without the flag: the number format always goes to K2.
        /// </summary>
        private bool DE91_SetMB2(string mb2_string)
        {
            double anfang;
            double ende;
            int einheit;
            bool valid = SplitMessbereich(mb2_string, out anfang, out ende, out einheit);
            if (valid)
            {
                string anfangString = Converter.DoubleToString(anfang);
                string endeString = Converter.DoubleToString(ende);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_WERK_RANGE_ANF, anfangString);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_WERK_RANGE_ENDE, endeString);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_WERK_EINHEIT, einheit.ToString());
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_RANGE_ANF, "0");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_RANGE_ENDE, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_EINHEIT, einheit.ToString());
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP1_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP2_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP3_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP4_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP1_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP2_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP3_ZUORDNUNG, "2");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP4_ZUORDNUNG, "2");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.MESSWERTANZEIGE, "255");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_ZUORDNUNG, "2");
                int nachkomma = CalcNachkomma(anfangString, endeString, einheit);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_ZAHLENFORMAT, nachkomma.ToString());
                return valid;
            }
            SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_SENSOR_TYPE, "0");
            return valid;
        }

        /// <summary>
        /// Same steps as DE91_SetMB2, used for the DD90 offline setup.
        /// </summary>
        private bool DD90_SetMB2(string mb2_string)
        {
            double anfang;
            double ende;
            int einheit;
            bool valid = SplitMessbereich(mb2_string, out anfang, out ende, out einheit);
            if (valid)
            {
                string anfangString = Converter.DoubleToString(anfang);
                string endeString = Converter.DoubleToString(ende);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_WERK_RANGE_ANF, anfangString);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_WERK_RANGE_ENDE, endeString);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_WERK_EINHEIT, einheit.ToString());
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_RANGE_ANF, "0");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_RANGE_ENDE, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_EINHEIT, einheit.ToString());
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP1_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP2_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP3_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP4_WERK_AKTIV, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP1_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP2_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP3_ZUORDNUNG, "2");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP4_ZUORDNUNG, "2");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.MESSWERTANZEIGE, "255");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_ZUORDNUNG, "1");
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_ZUORDNUNG, "2");
                int nachkomma = CalcNachkomma(anfangString, endeString, einheit);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_ZAHLENFORMAT, nachkomma.ToString());
                return valid;
            }
            SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_SENSOR_TYPE, "0");
            return valid;
        }

        /// <summary>
        /// aa_index 1 to 3 activate AA1 with type "0", "3" or "4"; 4 activates Modbus with both
        /// outputs off; any other value turns everything off. AA2 follows AA1 only when the second
        /// range was valid, and both type parameters get the same value. Example: aa_index 2 with
        /// isKanal2 false gives type "3", AA1 "1", AA2 "0", Modbus "0".
        /// </summary>
        private void Set_AA(int aa_index, bool isKanal2)
        {
            string aa1Aktiv = "0";
            string aa2Aktiv;
            string aaTyp = "0";
            string modbusAktiv = "0";
            switch (aa_index)
            {
                case 1:
                    aaTyp = "0";
                    aa1Aktiv = "1";
                    break;
                case 2:
                    aaTyp = "3";
                    aa1Aktiv = "1";
                    break;
                case 3:
                    aaTyp = "4";
                    aa1Aktiv = "1";
                    break;
                case 4:
                    modbusAktiv = "1";
                    break;
            }
            // A failed second range keeps AA2 inactive whatever aa_index selects.
            aa2Aktiv = isKanal2 ? aa1Aktiv : "0";
            SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_TYP, aaTyp);
            SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_TYP, aaTyp);
            SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_WERK_AKTIV, aa1Aktiv);
            SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_WERK_AKTIV, aa2Aktiv);
            SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.MODBUS_AKTIVE, modbusAktiv);
        }

        /// <summary>
        /// Picks the configured range positions for the assigned view, looks up the range texts by
        /// position, applies K1 and then K2, and finally the output choice, which depends on
        /// whether K2's range was valid.
        /// </summary>
        private void OfflineOptions_DE90()
        {
            bool kanal2;
            int messbereich1 = valviRel.Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH1_LEFT;
            int messbereich2 = valviRel.Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH2_LEFT;
            int analogausgaenge = valviRel.Application_Settings.Properties.DE90.Default.OFFLINE_DE90_ANALOGAUSGAENGE_LEFT;
            if (AssingedView == VIEWS.RIGHT)
            {
                messbereich1 = valviRel.Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH1_RIGHT;
                messbereich2 = valviRel.Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH2_RIGHT;
                analogausgaenge = valviRel.Application_Settings.Properties.DE90.Default.OFFLINE_DE90_ANALOGAUSGAENGE_RIGHT;
            }
            // ElementAt throws when a configured position lies beyond the list.
            string mb1 = DE90_SML_Definitions.Messbereiche1.ElementAt(messbereich1);
            string mb2 = DE90_SML_Definitions.Messbereiche2.ElementAt(messbereich2);
            DE90_SetMB1(mb1);
            kanal2 = DE90_SetMB2(mb2, false);
            Set_AA(analogausgaenge, kanal2);
        }

        /// <summary>
        /// FT90 has a single configured range, applied through DE90_SetMB2 with the flag that moves
        /// the number format to K1.
        /// </summary>
        private void OfflineOptions_FT90()
        {
            int messbereich1 = valviRel.Application_Settings.Properties.FT90.Default.OFFLINE_FT90_MESSBEREICH1_LEFT;
            int analogausgaenge = valviRel.Application_Settings.Properties.FT90.Default.OFFLINE_FT90_ANALOGAUSGAENGE_LEFT;
            if (AssingedView == VIEWS.RIGHT)
            {
                messbereich1 = valviRel.Application_Settings.Properties.FT90.Default.OFFLINE_FT90_MESSBEREICH1_RIGHT;
                analogausgaenge = valviRel.Application_Settings.Properties.FT90.Default.OFFLINE_FT90_ANALOGAUSGAENGE_RIGHT;
            }
            string mb1 = FT90_SML_Definitions.Messbereiche1.ElementAt(messbereich1);
            bool kanal2 = DE90_SetMB2(mb1, true);
            Set_AA(analogausgaenge, kanal2);
        }

        /// <summary>
        /// Like the FT90 case, only the second range is configured and applied.
        /// </summary>
        private void OfflineOptions_DE91()
        {
            int messbereich2 = valviRel.Application_Settings.Properties.DE91.Default.OFFLINE_DE91_MESSBEREICH2_LEFT;
            int analogausgaenge = valviRel.Application_Settings.Properties.DE91.Default.OFFLINE_DE91_ANALOGAUSGAENGE_LEFT;
            if (AssingedView == VIEWS.RIGHT)
            {
                messbereich2 = valviRel.Application_Settings.Properties.DE91.Default.OFFLINE_DE91_MESSBEREICH2_RIGHT;
                analogausgaenge = valviRel.Application_Settings.Properties.DE91.Default.OFFLINE_DE91_ANALOGAUSGAENGE_RIGHT;
            }
            string mb2 = DE91_SML_Definitions.Messbereiche2.ElementAt(messbereich2);
            bool kanal2 = DE91_SetMB2(mb2);
            Set_AA(analogausgaenge, kanal2);
        }

        /// <summary>
        /// Same steps as OfflineOptions_DE91 with the DD90 settings and range list.
        /// </summary>
        private void OfflineOptions_DD90()
        {
            int messbereich2 = valviRel.Application_Settings.Properties.DD90.Default.OFFLINE_DD90_MESSBEREICH2_LEFT;
            int analogausgaenge = valviRel.Application_Settings.Properties.DD90.Default.OFFLINE_DD90_ANALOGAUSGAENGE_LEFT;
            if (AssingedView == VIEWS.RIGHT)
            {
                messbereich2 = valviRel.Application_Settings.Properties.DD90.Default.OFFLINE_DD90_MESSBEREICH2_RIGHT;
                analogausgaenge = valviRel.Application_Settings.Properties.DD90.Default.OFFLINE_DD90_ANALOGAUSGAENGE_RIGHT;
            }
            string mb2 = DD90_SML_Definitions.Messbereiche2.ElementAt(messbereich2);
            bool kanal2 = DD90_SetMB2(mb2);
            Set_AA(analogausgaenge, kanal2);
        }

        /// <summary>
        /// Exact, case-sensitive comparison with the five type strings; unlike the check in
        /// OpenDataFile, case must match.
        /// </summary>
        private bool CheckHeader(DeviceInfoClass devInfo)
        {
            return devInfo.DeviceType == "DE90" || devInfo.DeviceType == "FT90" || devInfo.DeviceType == "PIS3190" || devInfo.DeviceType == "DE91" || devInfo.DeviceType == "DD90";
        }

        private bool ValidateForUnknownParameter(DE90_ParameterItem param)
        {
            return false;
        }

        /// <summary>
        /// Replaces any previous search and evaluates the new text against this parameter set at
        /// once.
        /// </summary>
        public void NewSearch(string searchText)
        {
            MySearch = new DE90_Data_Search(this);
            MySearch.DoSearch(searchText);
        }

        /// <summary>
        /// Null until a search was made; SearchFilterString behaves the same.
        /// </summary>
        public string SearchText
        {
            get
            {
                if (MySearch != null)
                {
                    return MySearch.SearchText;
                }
                return null;
            }
        }

        public string SearchFilterString
        {
            get
            {
                if (MySearch != null)
                {
                    return MySearch.FilterString;
                }
                return null;
            }
        }

        /// <summary>
        /// False for every parameter when no search exists.
        /// </summary>
        public bool GetSearchResult(DE90_ParameterListe.DE90_PARAMETER_LISTE index)
        {
            bool found = false;
            if (MySearch != null)
            {
                found = MySearch.GetSearchResult((int)index);
            }
            return found;
        }

        private string SpecialNamesConversion(DE90_ParameterListe.DE90_PARAMETER_LISTE index, string str)
        {
            return str;
        }

        private string SpecialUnitConversion(DE90_ParameterListe.DE90_PARAMETER_LISTE index, string str)
        {
            return str;
        }

        /// <summary>
        /// Requires the parameter to exist; its name is localised through the PARAMETER resources.
        /// </summary>
        public string GetDisplayName(DE90_ParameterListe.DE90_PARAMETER_LISTE index)
        {
            string name = GetParameter(index).GetName();
            name = SpecialNamesConversion(index, name);
            name = Localisation.Localisation.LocalisationParameter(name, Localisation.Localisation.RESOURCES.PARAMETER);
            return name;
        }

        /// <summary>
        /// With a ValueList the value's position in it selects the text; without one the value
        /// minus MinValue is the position. Example: MinValue "1" and value "3" select
        /// StringList[2]. Values not found or out of range give empty text, while non-numeric text
        /// makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public string GetComboBoxParameterValue(DE90_ParameterDefineItem pd, string value)
        {
            string text = "";
            int listIndex;
            if (pd.ValueList.Count != 0)
            {
                listIndex = pd.ValueList.IndexOf(Convert.ToInt32(value));
            }
            else
            {
                listIndex = Convert.ToInt32(value) - Convert.ToInt32(pd.MinValue);
            }
            if (listIndex >= 0 && listIndex < pd.StringList.Count)
            {
                text = pd.StringList[listIndex];
            }
            return text;
        }

        /// <summary>
        /// Converts the stored value of index through GetDisplayValue; value is returned unchanged
        /// only when the parameter has no definition. Requires the parameter to exist.
        /// </summary>
        public string ParameterData2DataGrid(DE90_ParameterListe.DE90_PARAMETER_LISTE index, string value)
        {
            string displayValue = value;
            DE90_ParameterDefineItem define = GetParameter(index).ParamDefine;
            ErrorStatus status;
            if (define != null)
            {
                displayValue = GetDisplayValue(index, out status);
            }
            return displayValue;
        }

        public string ParameterData2DataGrid(DE90_ParameterListe.DE90_PARAMETER_LISTE index, string value, out ErrorStatus err)
        {
            string displayValue = value;
            DE90_ParameterDefineItem define = GetParameter(index).ParamDefine;
            err = ErrorStatus.OK;
            if (define != null)
            {
                displayValue = GetDisplayValue(index, out err);
            }
            return displayValue;
        }

        /// <summary>
        /// For a temperature channel the given index is replaced by that channel's temperature unit
        /// parameter. Pressure units and non-GMB temperature units are the combo text of that
        /// parameter's value, GMB temperature is "°C", humidity comes from GetHumityUnit, and other
        /// classes give empty text.
        /// </summary>
        private string GetPressureUnit(ref ParameterConverter myCal, KanalListeClass.KANAL_LISTE kanal, DE90_ParameterListe.DE90_PARAMETER_LISTE parm_index, bool GMB_Flag)
        {
            string unit = "";
            UNIT_CLASS unitClass = myCal.GetUnitClass(kanal);
            switch (kanal)
            {
                case KanalListeClass.KANAL_LISTE.KANAL1:
                    if (unitClass == UNIT_CLASS.TEMPERATURE)
                    {
                        parm_index = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TEMPERATURE_UNIT;
                    }
                    break;
                case KanalListeClass.KANAL_LISTE.KANAL2:
                    if (unitClass == UNIT_CLASS.TEMPERATURE)
                    {
                        parm_index = DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TEMPERATURE_UNIT;
                    }
                    break;
                case KanalListeClass.KANAL_LISTE.KANAL3:
                    if (unitClass == UNIT_CLASS.TEMPERATURE)
                    {
                        parm_index = DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TEMPERATURE_UNIT;
                    }
                    break;
            }
            DE90_ParameterItem item = GetParameter(parm_index);
            switch (unitClass)
            {
                case UNIT_CLASS.PRESSURE:
                    unit = GetComboBoxParameterValue(item.ParamDefine, item.ParameterValue);
                    break;
                case UNIT_CLASS.TEMPERATURE:
                    if (GMB_Flag)
                    {
                        unit = "°C";
                    }
                    else
                    {
                        unit = GetComboBoxParameterValue(item.ParamDefine, item.ParameterValue);
                    }
                    break;
                case UNIT_CLASS.HUMITY:
                    unit = GetHumityUnit(kanal, GMB_Flag);
                    break;
            }
            return unit;
        }

        /// <summary>
        /// "%rF" for the GMB case; otherwise the display range unit that ScaleInfoClass computes
        /// for the channel.
        /// </summary>
        private string GetHumityUnit(KanalListeClass.KANAL_LISTE kanal, bool GMB_Flag)
        {
            string unit = "%rF";
            if (!GMB_Flag)
            {
                ScaleInfoClass scaleInfo = new ScaleInfoClass(kanal, this);
                unit = scaleInfo.Anzeigebereich_Einheit;
            }
            return unit;
        }

        /// <summary>
        /// For K1 and K2 the channel mode decides where the unit comes from, and a non-pressure
        /// channel counts as LINEAR. K3 uses the temperature unit in the three-channel FT90 layout
        /// and otherwise its own mode, with DYN_FILTER giving "%" and INACTIVE empty text.
        /// </summary>
        private string GetAnzeigeUnit(KanalListeClass.KANAL_LISTE kanal_index)
        {
            string unit = "";
            ParameterConverter converter = new ParameterConverter(this);
            UNIT_CLASS unitClass = converter.GetUnitClass(kanal_index);
            DEVICE_MODE mode;
            DE90_ParameterItem unitItem;
            switch (kanal_index)
            {
                case KanalListeClass.KANAL_LISTE.KANAL1:
                    mode = (DEVICE_MODE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_MODUS);
                    // Modes other than LINEAR only apply to pressure channels.
                    if (unitClass != UNIT_CLASS.PRESSURE)
                    {
                        mode = DEVICE_MODE.LINEAR;
                    }
                    switch (mode)
                    {
                        case DEVICE_MODE.LINEAR:
                            unit = GetPressureUnit(ref converter, kanal_index, DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_USER_EINHEIT, false);
                            break;
                        case DEVICE_MODE.DURCHFLUSS:
                            unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_ANZEIGEBEREICH_EINHEIT);
                            break;
                        case DEVICE_MODE.LIN_FUNKTION:
                            unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_LIN_DISPLAY_UNIT);
                            break;
                        case DEVICE_MODE.TABELLE:
                            unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_EINHEIT);
                            break;
                        case DEVICE_MODE.VOLUMENSTROM:
                            unitItem = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_VOL_UNIT);
                            unit = GetComboBoxParameterValue(unitItem.ParamDefine, unitItem.ParameterValue);
                            break;
                    }
                    break;
                case KanalListeClass.KANAL_LISTE.KANAL2:
                    mode = (DEVICE_MODE)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_MODUS);
                    if (unitClass != UNIT_CLASS.PRESSURE)
                    {
                        mode = DEVICE_MODE.LINEAR;
                    }
                    switch (mode)
                    {
                        case DEVICE_MODE.LINEAR:
                            unit = GetPressureUnit(ref converter, kanal_index, DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_EINHEIT, false);
                            break;
                        case DEVICE_MODE.DURCHFLUSS:
                            unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_ANZEIGEBEREICH_EINHEIT);
                            break;
                        case DEVICE_MODE.LIN_FUNKTION:
                            unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_LIN_DISPLAY_UNIT);
                            break;
                        case DEVICE_MODE.TABELLE:
                            unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_EINHEIT);
                            break;
                        case DEVICE_MODE.VOLUMENSTROM:
                            unitItem = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_VOL_UNIT);
                            unit = GetComboBoxParameterValue(unitItem.ParamDefine, unitItem.ParameterValue);
                            break;
                    }
                    break;
                case KanalListeClass.KANAL_LISTE.KANAL3:
                    if (IsFT90_3K_Enable())
                    {
                        unit = GetPressureUnit(ref converter, kanal_index, DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TEMPERATURE_UNIT, false);
                    }
                    else
                    {
                        DEVICE_MODE_K3 modeK3 = (DEVICE_MODE_K3)GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_MODUS);
                        switch (modeK3)
                        {
                            case DEVICE_MODE_K3.DIFFERENZ:
                                unitItem = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DISPLAY_UNIT);
                                unit = GetComboBoxParameterValue(unitItem.ParamDefine, unitItem.ParameterValue);
                                break;
                            case DEVICE_MODE_K3.DYN_FILTER:
                                unit = "%";
                                break;
                            case DEVICE_MODE_K3.DIFF_DURCHFLUSS:
                                unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_SQRT_UNIT);
                                break;
                            case DEVICE_MODE_K3.DIFF_TABELLE:
                                unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_UNIT);
                                break;
                            case DEVICE_MODE_K3.INACTIVE:
                                unit = "";
                                break;
                        }
                    }
                    break;
            }
            return unit;
        }

        /// <summary>
        /// A channel selection of 1 means channel 1, any other value channel 2; GetDynFilterVolUNit
        /// does the same for the volume channel.
        /// </summary>
        private string GetDynFilterDPUNit()
        {
            KanalListeClass.KANAL_LISTE kanal = GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_KANAL_DP) == 1 ? KanalListeClass.KANAL_LISTE.KANAL1 : KanalListeClass.KANAL_LISTE.KANAL2;
            return GetAnzeigeUnit(kanal);
        }

        private string GetDynFilterVolUNit()
        {
            KanalListeClass.KANAL_LISTE kanal = GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_KANAL_VOL) == 1 ? KanalListeClass.KANAL_LISTE.KANAL1 : KanalListeClass.KANAL_LISTE.KANAL2;
            return GetAnzeigeUnit(kanal);
        }

        /// <summary>
        /// The SP assignment uses the same texts as the relay assignment, so "3" or unknown text
        /// throws.
        /// </summary>
        private string GetSPUnit(DE90_ParameterListe.DE90_PARAMETER_LISTE p_index)
        {
            KanalListeClass.KANAL_LISTE kanal = GetRelaisZuordnung(GetParameterValue(p_index));
            return GetAnzeigeUnit(kanal);
        }

        /// <summary>
        /// Maps the definition's ParaEinheit option to a fixed unit text or to a lookup on the
        /// channel unit parameters; unknown options are traced and give empty text. Requires the
        /// parameter to exist.
        /// </summary>
        public string GetUnit(DE90_ParameterListe.DE90_PARAMETER_LISTE index)
        {
            string unit = "";
            ParameterConverter converter = new ParameterConverter(this);
            DE90_ParameterDefineItem define = GetParameter(index).ParamDefine;
            if (define != null)
            {
                DE90_ParameterItem unitItem;
                switch (define.ParaEinheit)
                {
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_NONE:
                        unit = "";
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_AIR_PESSURE:
                        unit = "Kg/m3";
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_CURRENT:
                        unit = "mA";
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_PROZENT:
                        unit = "%";
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_TIME:
                        unit = "s";
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_VOLTAGE:
                        unit = "V";
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_ANZEIGE:
                        unit = GetAnzeigeUnit(KanalListeClass.KANAL_LISTE.KANAL1);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_PRESSURE:
                        unit = GetPressureUnit(ref converter, KanalListeClass.KANAL_LISTE.KANAL1, DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_USER_EINHEIT, false);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_PRESSURE_MB:
                        unit = GetPressureUnit(ref converter, KanalListeClass.KANAL_LISTE.KANAL1, DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_USER_EINHEIT, true);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_PRESSURE_GMB:
                        unit = GetPressureUnit(ref converter, KanalListeClass.KANAL_LISTE.KANAL1, DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_WERK_EINHEIT, true);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_ANZEIGE:
                        unit = GetAnzeigeUnit(KanalListeClass.KANAL_LISTE.KANAL2);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_PRESSURE:
                        unit = GetPressureUnit(ref converter, KanalListeClass.KANAL_LISTE.KANAL2, DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_EINHEIT, false);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_PRESSURE_MB:
                        unit = GetPressureUnit(ref converter, KanalListeClass.KANAL_LISTE.KANAL2, DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_EINHEIT, true);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_PRESSURE_GMB:
                        unit = GetPressureUnit(ref converter, KanalListeClass.KANAL_LISTE.KANAL2, DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_WERK_EINHEIT, true);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K3_ANZEIGE:
                        unit = GetAnzeigeUnit(KanalListeClass.KANAL_LISTE.KANAL3);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.DF_DIFFERENZDRUCK:
                        unit = GetDynFilterDPUNit();
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.DF_VOLUMENSTROM:
                        unit = GetDynFilterVolUNit();
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_DURCHFLUSS_ANZEIGE:
                        unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_ANZEIGEBEREICH_EINHEIT);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_TABELLE_ANZEIGE:
                        unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_EINHEIT);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_VOLUMENSTROM_ANZEIGE:
                        unitItem = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_VOL_UNIT);
                        unit = GetComboBoxParameterValue(unitItem.ParamDefine, unitItem.ParameterValue);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_LIN_FKT_ANZEIGE:
                        unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_LIN_DISPLAY_UNIT);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_DURCHFLUSS_ANZEIGE:
                        unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_ANZEIGEBEREICH_EINHEIT);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_TABELLE_ANZEIGE:
                        unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_EINHEIT);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K3_TABELLE_ANZEIGE:
                        unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_UNIT);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_VOLUMENSTROM_ANZEIGE:
                        unitItem = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_VOL_UNIT);
                        unit = GetComboBoxParameterValue(unitItem.ParamDefine, unitItem.ParameterValue);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_LIN_FKT_ANZEIGE:
                        unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_LIN_DISPLAY_UNIT);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K3_DIFFERENZ_ANZEIGE:
                        unitItem = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DISPLAY_UNIT);
                        unit = GetComboBoxParameterValue(unitItem.ParamDefine, unitItem.ParameterValue);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.SP1_ANZEIGE:
                        unit = GetSPUnit(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP1_ZUORDNUNG);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.SP2_ANZEIGE:
                        unit = GetSPUnit(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP2_ZUORDNUNG);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.SP3_ANZEIGE:
                        unit = GetSPUnit(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP3_ZUORDNUNG);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.SP4_ANZEIGE:
                        unit = GetSPUnit(DE90_ParameterListe.DE90_PARAMETER_LISTE.SP4_ZUORDNUNG);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K3_PRESSURE:
                        unit = GetPressureUnit(ref converter, KanalListeClass.KANAL_LISTE.KANAL3, DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TEMPERATURE_UNIT, false);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K3_PRESSURE_GMB:
                        unit = GetPressureUnit(ref converter, KanalListeClass.KANAL_LISTE.KANAL3, DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TEMPERATURE_UNIT, true);
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_ABS_FEUCHTE:
                        unit = "g/m3";
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_TAUPUNKT:
                        // "0" gives °C; any other text, including a missing parameter, gives °F.
                        unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_UNIT_TAUPUNKT) == "0" ? "°C" : "°F";
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_TAUPUNKT:
                        unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_UNIT_TAUPUNKT) == "0" ? "°C" : "°F";
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.K3_TAUPUNKT:
                        unit = GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_UNIT_TAUPUNKT) == "0" ? "°C" : "°F";
                        break;
                    case DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_ENTHALPIE:
                        unit = "kJ/kg";
                        break;
                    default:
                        Trace.WriteLine("Unknown ParaEinheit " + define.ParaEinheit.ToString());
                        break;
                }
            }
            unit = SpecialUnitConversion(index, unit);
            return unit;
        }

        public RangeDataType GetInputRange(int index)
        {
            RangeDataType range;
            int rangeIndex = 0;
            int modeIndex = 0;
            if (GetParameterValue_Int32((DE90_ParameterListe.DE90_PARAMETER_LISTE)modeIndex) == 1)
            {
                rangeIndex += 2;
            }
            range.min = GetParameterValue_Double((DE90_ParameterListe.DE90_PARAMETER_LISTE)rangeIndex);
            range.max = GetParameterValue_Double((DE90_ParameterListe.DE90_PARAMETER_LISTE)(rangeIndex - 1));
            return range;
        }

        /// <summary>
        /// Builds one grid row: localised name (or the enum name for unknown parameters), number,
        /// type, write flag, display value with unit, limits converted for display, access of the
        /// current login, limit check and search mark. A missing parameter yields an empty row.
        /// </summary>
        public DataGridItem GetDataGridItem(DE90_ParameterListe.DE90_PARAMETER_LISTE paramerter_index, int accessLevelIndex)
        {
            DataGridItem gridItem = new DataGridItem();
            DE90_ParameterItem item = GetParameter(paramerter_index);
            ErrorStatus status;
            if (item != null)
            {
                DE90_ParameterDefineItem define = item.ParamDefine;
                DE90_ParameterListe.DE90_PARAMETER_LISTE index = item.ParameterIndex;
                gridItem.ParameterName = GetDisplayName(index);
                if (item.IsParameterUnknown)
                {
                    gridItem.ParameterName = index.ToString();
                }
                gridItem.Index = ((int)index).ToString();
                gridItem.WriteEnable = item.WriteEnable.ToString();
                gridItem.ParameterType = item.ParameterType.ToString();
                gridItem.ParameterValue = ParameterData2DataGrid(index, item.ParameterValue) + " " + GetUnit(index);
                gridItem.Unit = GetUnit(index);
                if (gridItem.Channel == "" && item.Channel != "")
                {
                    gridItem.Channel = item.Channel;
                }
                // Damping limits are rewritten before the limits are shown: 600 for firmware 1.40
                // or later, else 30, times the item's scale factor. Example: firmware 1.45 with
                // factor 1 gives "600", a file-loaded item with factor 1000 gives "600000".
                if (index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_DAMP || index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_DAMP || index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DAMPING)
                {
                    double maxDamping;
                    if (MyFirmwareVersion.Compare(new FirmwareVersion("1.40")) != FirmwareVersion.CompareResult.LOWER)
                    {
                        maxDamping = 600d;
                    }
                    else
                    {
                        maxDamping = 30d;
                    }
                    // This changes the definition object, so later limit checks of every item
                    // sharing it see the new maximum.
                    define.MaxValue = Converter.DoubleToString(maxDamping * item.ScaleFactor, 0);
                    item.LimitMax = define.MaxValue;
                }
                // The statuses of the limit conversions are not used; only the texts are shown.
                gridItem.UpperLimit = GetDisplayValueFromValue(index, define.MaxValue, out status);
                gridItem.LowerLimit = GetDisplayValueFromValue(index, define.MinValue, out status);
                gridItem.OrderIndex = (int)paramerter_index;
                gridItem.AccessLevel = item.AccessLevel.ToString();
                // Access comes from the login alone, without the visibility stage of
                // CheckVisibility.
                AccessLevelClass.ACCESS_LIST access = GetAccess();
                gridItem.Access = access.ToString();
                gridItem.UserAccess = access.ToString();
                gridItem.UserAccessIcon = GetAccess_Icon(access);
                gridItem.LimitOK = CheckLimits(item);
                gridItem.MarkItem = GetMarkItem(index);
                // Manufacturer logins see the number and enum name in brackets before the
                // description.
                if (IsEnableHersteller())
                {
                    gridItem.Path = "[" + ((int)item.ParameterIndex).ToString() + " " + item.ParameterIndex.ToString() + "] ";
                }
                else
                {
                    gridItem.Path = "";
                }
                gridItem.Path += item.Beschreibung;
            }
            return gridItem;
        }

        /// <summary>
        /// Returns "g" for READ_WRITE, "h" for READ_ONLY and empty text for other access.
        /// </summary>
        public string GetAccess_Icon(AccessLevelClass.ACCESS_LIST al)
        {
            string icon = "";
            switch (al)
            {
                case AccessLevelClass.ACCESS_LIST.READ_WRITE:
                    icon = "g";
                    break;
                case AccessLevelClass.ACCESS_LIST.READ_ONLY:
                    icon = "h";
                    break;
            }
            return icon;
        }

        /// <summary>
        /// Missing or hidden parameters count as within limits; visible ones run the full display
        /// validation on their stored value.
        /// </summary>
        public bool CheckLimits(DE90_ParameterItem param)
        {
            ErrorStatus status = ErrorStatus.OK;
            if (param != null && param.Visibility)
            {
                DE90_ParameterListe.DE90_PARAMETER_LISTE index = param.ParameterIndex;
                GetDisplayValueFromValue(index, param.ParameterValue, out status);
            }
            return status == ErrorStatus.OK;
        }

        private bool GetMarkItem(DE90_ParameterListe.DE90_PARAMETER_LISTE index)
        {
            return GetSearchResult(index);
        }

        /// <summary>
        /// Builds a new table with the same row count, spacing input values evenly over the input
        /// range and display values between the smaller and larger of the first and last right
        /// values. Example: five rows with display ends 0 and 100 give 0, 25, 50, 75 and 100. Units
        /// and decimals are copied from the first row.
        /// </summary>
        public TableItems InitTable(TableItems tab)
        {
            int count = tab.Count;
            TableItem firstItem = tab.GetAt(0);
            TableItem lastItem = tab.GetAt(count - 1);
            TableItems table = new TableItems();
            // Requires a selected grid row; its number is passed to GetInputRange.
            DataGridItem selected = SelectedItem.SelectedDataGridItem;
            RangeDataType inputRange = GetInputRange(Convert.ToInt32(selected.Index));
            double inputMin = Math.Min(inputRange.min, inputRange.max);
            double inputMax = Math.Max(inputRange.min, inputRange.max);
            double displayMin = Math.Min(firstItem.RightValue, lastItem.RightValue);
            double displayMax = Math.Max(firstItem.RightValue, lastItem.RightValue);
            int nachkomma = firstItem.Nachkomma;
            string leftUnit = firstItem.LeftValueUnit;
            string rightUnit = firstItem.RightValueUnit;
            for (int i = 0; i < count; i++)
            {
                // Step is the range divided by count - 1, so the first row gets the minimum and
                // the last the maximum.
                double leftValue = (inputMax - inputMin) * i / (count - 1) + inputMin;
                double rightValue = (displayMax - displayMin) * i / (count - 1) + displayMin;
                TableItem tableItem = new TableItem(i + 1, leftValue, rightValue, nachkomma, leftUnit, rightUnit, 0d, "");
                table.Add(tableItem);
            }
            return table;
        }

        /// <summary>
        /// A change of K1_CLEN or K2_CLEN refills that channel's reference values.
        /// </summary>
        public void ParameterChangedSpecial(DE90_ParameterItem parm)
        {
            if (parm.ParameterIndex == DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_CLEN)
            {
                InitADCRef(0, Converter.StringToInt32(parm.ParameterValue));
            }
            if (parm.ParameterIndex == DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_CLEN)
            {
                InitADCRef(1, Converter.StringToInt32(parm.ParameterValue));
            }
        }

        /// <summary>
        /// Writes adc_count evenly spaced values from 0 to 1 into consecutive parameters starting
        /// at 9 for channel 0 and 14 for channel 1. Example: adc_count 3 writes 0, 0.5 and 1 to
        /// parameters 9, 10 and 11.
        /// </summary>
        private void InitADCRef(int kanal, int adc_count)
        {
            int startIndex = 9;
            if (kanal == 0)
            {
                startIndex = 9;
            }
            if (kanal == 1)
            {
                startIndex = 14;
            }
            for (int i = 0; i < adc_count; i++)
            {
                double value = (double)i / (double)(adc_count - 1);
                SetParameterValue((DE90_ParameterListe.DE90_PARAMETER_LISTE)(startIndex + i), Converter.DoubleToString(value));
            }
        }

        /// <summary>
        /// Later checks override earlier ones: DE90 when K1 has no SENSIRION sensor, FT90 when it
        /// has one (the 2K and 3K checks together cover both K2 states). These checks are
        /// complementary, so NONE is not returned.
        /// </summary>
        public DeviceList GetDeviceType()
        {
            DeviceList device = DeviceList.NONE;
            device = IsDE90_Enable() ? DeviceList.DE90 : device;
            device = IsFT90_2K_Enable() ? DeviceList.FT90 : device;
            device = IsFT90_3K_Enable() ? DeviceList.FT90 : device;
            return device;
        }

        /// <summary>
        /// Fixed true for this device family.
        /// </summary>
        public bool IsSchaltpunkteRelativeToEingestelltemMB
        {
            get { return true; }
        }

        /// <summary>
        /// Rescales the three damping parameters from their current scale factor to the target
        /// firmware: without a target, factor 1000 and limit 30000 or 600000 depending on whether
        /// the source is below 1.40; a target below 1.40 gives factor 1000 and limit 30000;
        /// otherwise factor 1 and limit 600. Example: stored 5000 with factor 1000 moved to
        /// firmware 1.45 becomes 5 with factor 1 and limit 600.
        /// </summary>
        private bool ConvertParameterToFirmwareVersion(string src_fwq_str, string dest_fw_str)
        {
            bool converted = false;
            FirmwareVersion sourceVersion = new FirmwareVersion(src_fwq_str);
            FirmwareVersion version140 = new FirmwareVersion("1.40");
            FirmwareVersion destVersion = string.IsNullOrEmpty(dest_fw_str) ? null : new FirmwareVersion(dest_fw_str);
            foreach (DE90_ParameterListe.DE90_PARAMETER_LISTE index in Enum.GetValues(typeof(DE90_ParameterListe.DE90_PARAMETER_LISTE)))
            {
                if (index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_DAMP || index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_DAMP || index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DAMPING)
                {
                    double scaleFactor;
                    double maxValue;
                    if (destVersion == null)
                    {
                        scaleFactor = 1000d;
                        maxValue = sourceVersion.Compare(version140) == FirmwareVersion.CompareResult.LOWER ? 30000 : 600000;
                    }
                    else if (destVersion.Compare(new FirmwareVersion("1.40")) == FirmwareVersion.CompareResult.LOWER)
                    {
                        scaleFactor = 1000d;
                        maxValue = 30000d;
                    }
                    else
                    {
                        scaleFactor = 1d;
                        maxValue = 600d;
                    }
                    DE90_ParameterItem item = GetParameter(index);
                    if (item != null)
                    {
                        // Dividing by the old factor and multiplying by the new one keeps the
                        // physical value while the stored number changes.
                        double value = Converter.StringToDouble(item.ParameterValue, -1);
                        value /= item.ScaleFactor;
                        item.ScaleFactor = scaleFactor;
                        value *= item.ScaleFactor;
                        item.ParameterValue = Converter.DoubleToString(value, 0);
                        item.LimitMax = Converter.DoubleToString(maxValue, 0);
                        SetParameter(index, item);
                        // The new limit is also written into the shared definition, which later
                        // limit checks read.
                        item.ParamDefine.MaxValue = item.LimitMax;
                        converted = true;
                    }
                }
            }
            return converted;
        }

        /// <summary>
        /// Converts damping values to the target firmware, then checks each parameter number of the
        /// enum in order and stops at the first failure, which is reported in parm_fail. Numbers
        /// absent from the set pass.
        /// </summary>
        public bool CheckAllLimits(DeviceInfoClass devInfo, out DE90_ParameterItem parm_fail)
        {
            bool result = true;
            parm_fail = null;
            string deviceFirmware = devInfo != null ? devInfo.FwRev : null;
            // With devInfo null the target firmware is null, which selects the factor-1000 branch
            // of the conversion.
            ConvertParameterToFirmwareVersion(MyFirmwareVersion.Firmware2String, deviceFirmware);
            foreach (DE90_ParameterListe.DE90_PARAMETER_LISTE index in Enum.GetValues(typeof(DE90_ParameterListe.DE90_PARAMETER_LISTE)))
            {
                DE90_ParameterItem item = GetParameter(index);
                result &= CheckLimits(item);
                if (!result)
                {
                    parm_fail = item;
                    break;
                }
            }
            // With a target device and a failed check the damping values are converted back to
            // MyFirmwareVersion; on success they stay in the target's scaling.
            if (devInfo != null && !result)
            {
                ConvertParameterToFirmwareVersion(devInfo.FwRev, MyFirmwareVersion.Firmware2String);
            }
            return result;
        }

        /// <summary>
        /// Fills the channel's table with count rows, where count is its current table length and
        /// must lie between 1 and the last entry of the count definition's ValueList. Inputs run
        /// from 0 to 1 and display values linearly from anz_anf to anz_ende. Example: count 3 with
        /// range 0 to 10 gives inputs 0, 0.5, 1 and display values 0, 5, 10.
        /// </summary>
        public void InitLinTable(KanalListeClass.KANAL_LISTE kanal, double anz_anf, double anz_ende)
        {
            DE90_ParameterListe.DE90_PARAMETER_LISTE countIndex;
            DE90_ParameterListe.DE90_PARAMETER_LISTE inputIndex;
            DE90_ParameterListe.DE90_PARAMETER_LISTE anzeigeIndex;
            switch (kanal)
            {
                case KanalListeClass.KANAL_LISTE.KANAL1:
                    countIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_COUNT;
                    inputIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_INPUT0;
                    anzeigeIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_ANZEIGEWERT0;
                    break;
                case KanalListeClass.KANAL_LISTE.KANAL2:
                    countIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_COUNT;
                    inputIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_INPUT0;
                    anzeigeIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_ANZEIGEWERT0;
                    break;
                case KanalListeClass.KANAL_LISTE.KANAL3:
                    countIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_LEN;
                    inputIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_INPUT0;
                    anzeigeIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_ANZEIGEWERT0;
                    break;
                default:
                    return;
            }
            DE90_ParameterItem countItem = GetParameter(countIndex);
            int maxCount = countItem.ParamDefine.ValueList.Last();
            int count = Converter.StringToInt32(countItem.ParameterValue);
            if (count > 0 && count <= maxCount)
            {
                for (int i = 0; i < count; i++)
                {
                    // The entries go to consecutive parameter numbers starting at the channel's
                    // INPUT0 and ANZEIGEWERT0, which the enum increments below step through.
                    double input = i / (count - 1d);
                    double anzeige = input * (anz_ende - anz_anf) + anz_anf;
                    SetParameterValue(inputIndex++, Converter.DoubleToString(input));
                    SetParameterValue(anzeigeIndex++, Converter.DoubleToString(anzeige));
                }
            }
        }

        /// <summary>
        /// Same as InitLinTable, but the display value follows the square root of the input.
        /// Example: count 5 with range 0 to 100 gives inputs 0, 0.25, 0.5, 0.75, 1 and display
        /// values 0, 50, about 70.7, about 86.6 and 100.
        /// </summary>
        public void InitRadTable(KanalListeClass.KANAL_LISTE kanal, double anz_anf, double anz_ende)
        {
            DE90_ParameterListe.DE90_PARAMETER_LISTE countIndex;
            DE90_ParameterListe.DE90_PARAMETER_LISTE inputIndex;
            DE90_ParameterListe.DE90_PARAMETER_LISTE anzeigeIndex;
            switch (kanal)
            {
                case KanalListeClass.KANAL_LISTE.KANAL1:
                    countIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_COUNT;
                    inputIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_INPUT0;
                    anzeigeIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_ANZEIGEWERT0;
                    break;
                case KanalListeClass.KANAL_LISTE.KANAL2:
                    countIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_COUNT;
                    inputIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_INPUT0;
                    anzeigeIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_ANZEIGEWERT0;
                    break;
                case KanalListeClass.KANAL_LISTE.KANAL3:
                    countIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_LEN;
                    inputIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_INPUT0;
                    anzeigeIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_ANZEIGEWERT0;
                    break;
                default:
                    return;
            }
            DE90_ParameterItem countItem = GetParameter(countIndex);
            int maxCount = countItem.ParamDefine.ValueList.Last();
            int count = Converter.StringToInt32(countItem.ParameterValue);
            if (count > 0 && count <= maxCount)
            {
                for (int i = 0; i < count; i++)
                {
                    double input = i / (count - 1d);
                    double anzeige = Math.Sqrt(input) * (anz_ende - anz_anf) + anz_anf;
                    SetParameterValue(inputIndex++, Converter.DoubleToString(input));
                    SetParameterValue(anzeigeIndex++, Converter.DoubleToString(anzeige));
                }
            }
        }

        /// <summary>
        /// Scans the first count display entries of the channel's table for minimum and maximum and
        /// formats both with the channel's number format; unknown channels use K1's parameters.
        /// </summary>
        public void GetTableRange(KanalListeClass.KANAL_LISTE kanal, int count, out string anf, out string end, out string unit)
        {
            DE90_ParameterListe.DE90_PARAMETER_LISTE unitIndex;
            DE90_ParameterListe.DE90_PARAMETER_LISTE anzeigeIndex;
            DE90_ParameterListe.DE90_PARAMETER_LISTE formatIndex;
            switch (kanal)
            {
                case KanalListeClass.KANAL_LISTE.KANAL1:
                    unitIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_EINHEIT;
                    anzeigeIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_ANZEIGEWERT0;
                    formatIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_ZAHLENFORMAT;
                    break;
                case KanalListeClass.KANAL_LISTE.KANAL2:
                    unitIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_EINHEIT;
                    anzeigeIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_ANZEIGEWERT0;
                    formatIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_ZAHLENFORMAT;
                    break;
                case KanalListeClass.KANAL_LISTE.KANAL3:
                    unitIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_UNIT;
                    anzeigeIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_ANZEIGEWERT0;
                    formatIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DISPLAY_FORMWAT;
                    break;
                default:
                    unitIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_EINHEIT;
                    anzeigeIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_ANZEIGEWERT0;
                    formatIndex = DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_ZAHLENFORMAT;
                    break;
            }
            double minValue = double.MaxValue;
            double maxValue = double.MinValue;
            int nachkomma = GetParameterValue_Int32(formatIndex);
            anf = "";
            end = "";
            unit = GetParameterValue(unitIndex);
            // Display entries are read at consecutive numbers after ANZEIGEWERT0, matching the
            // layout written by InitLinTable and InitRadTable.
            for (int i = 0; i < count; i++)
            {
                double value = Converter.StringToDouble(GetParameterValue((DE90_ParameterListe.DE90_PARAMETER_LISTE)((int)anzeigeIndex + i)), -1);
                minValue = Math.Min(minValue, value);
                maxValue = Math.Max(maxValue, value);
            }
            anf = Converter.DoubleToString(minValue, nachkomma);
            end = Converter.DoubleToString(maxValue, nachkomma);
        }

        /// <summary>
        /// Takes the definition's string list after the firmware and channel filtering of
        /// GetStringList, localises it, then drops entries that IsEnableString rejects for the
        /// device. IsEnableString receives the position within the already filtered list, not the
        /// definition's original position.
        /// </summary>
        public ObservableCollection<string> GetComboValueList(DE90_ParameterListe.DE90_PARAMETER_LISTE p_index, out string parm_display_name)
        {
            ObservableCollection<string> values = new ObservableCollection<string>();
            parm_display_name = GetDisplayName(p_index);
            string[] texts = Localisation.Localisation.LocalisationStringListParameterValue(GetStringList(p_index).ToArray(), Localisation.Localisation.RESOURCES.PARAMETER_VALUE);
            for (int i = 0; i < texts.Length; i++)
            {
                if (IsEnableString(p_index, i))
                {
                    values.Add(texts[i]);
                }
            }
            return values;
        }

        /// <summary>
        /// DD90 keeps only the first three K1/K2 mode entries and drops position 2 of K3_MODUS;
        /// DE91 drops position 2 of K3_MODUS; DE90 with firmware below the compared version keeps
        /// only the first seven volume formula entries. Other devices and parameters keep every
        /// entry.
        /// </summary>
        private bool IsEnableString(DE90_ParameterListe.DE90_PARAMETER_LISTE p_index, int index)
        {
            bool enable = true;
            if (MyDeviceInfo != null)
            {
                if (MyDeviceInfo.DeviceTypeAsInt == DeviceList.DD90)
                {
                    if (p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_MODUS || p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_MODUS)
                    {
                        enable = index < 3;
                    }
                    else if (p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_MODUS)
                    {
                        enable = index != 2;
                    }
                }
                else if (MyDeviceInfo.DeviceTypeAsInt == DeviceList.DE90)
                {
                    bool olderFirmware = new FirmwareVersion(FirmwareVersionString).Compare(new FirmwareVersion("1.44)")) == FirmwareVersion.CompareResult.LOWER;
                    if ((p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_VOLUMENSTROM_FORMEL || p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_VOLUMENSTROM_FORMEL) && olderFirmware)
                    {
                        enable = index < 7;
                    }
                }
                else if (MyDeviceInfo.DeviceTypeAsInt == DeviceList.DE91 && p_index == DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_MODUS)
                {
                    enable = index != 2;
                }
            }
            return enable;
        }

        /// <summary>
        /// K3_FORMULA drops "Kanal 1 + Kanal 2" below the version compared for isFirmware130; the
        /// assignment lists drop "Kanal 2" without K2 and "Kanal 3" without K3; the sensor type
        /// lists drop the two-channel entry below the version compared for isFirmware131. Requires
        /// the parameter to exist.
        /// </summary>
        private List<string> GetStringList(DE90_ParameterListe.DE90_PARAMETER_LISTE p_index)
        {
            List<string> strings = new List<string>();
            DE90_ParameterItem item = GetParameter(p_index);
            FirmwareVersion firmware = new FirmwareVersion(FirmwareVersionString);
            bool isFirmware130 = firmware.Compare(new FirmwareVersion("1.30)")) != FirmwareVersion.CompareResult.LOWER;
            bool isFirmware131 = firmware.Compare(new FirmwareVersion("1.31)")) != FirmwareVersion.CompareResult.LOWER;
            foreach (string entry in item.ParamDefine.StringList)
            {
                bool add;
                switch (p_index)
                {
                    case DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_FORMULA:
                        if (entry == "Kanal 1 + Kanal 2")
                        {
                            add = isFirmware130;
                        }
                        else
                        {
                            add = true;
                        }
                        break;
                    case DE90_ParameterListe.DE90_PARAMETER_LISTE.FARBWECHSEL_ZUORDNUNG:
                    case DE90_ParameterListe.DE90_PARAMETER_LISTE.MESSWERTANZEIGE:
                    case DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_ZUORDNUNG:
                    case DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_ZUORDNUNG:
                    case DE90_ParameterListe.DE90_PARAMETER_LISTE.SP1_ZUORDNUNG:
                    case DE90_ParameterListe.DE90_PARAMETER_LISTE.SP2_ZUORDNUNG:
                    case DE90_ParameterListe.DE90_PARAMETER_LISTE.SP3_ZUORDNUNG:
                    case DE90_ParameterListe.DE90_PARAMETER_LISTE.SP4_ZUORDNUNG:
                    case DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_ZUORDNUNG:
                        if (entry == "Kanal 2")
                        {
                            add = IsK2Enable();
                        }
                        else if (entry == "Kanal 3")
                        {
                            add = IsK3Enable();
                        }
                        else
                        {
                            add = true;
                        }
                        break;
                    case DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_SENSOR_TYPE:
                    case DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_SENSOR_TYPE:
                        if (entry == "FISCHER (2-kanalig)")
                        {
                            add = isFirmware131;
                        }
                        else
                        {
                            add = true;
                        }
                        break;
                    default:
                        add = true;
                        break;
                }
                if (add)
                {
                    strings.Add(entry);
                }
            }
            return strings;
        }

        /// <summary>
        /// Copies the six AA1 limit values to their AA2 and AA3 counterparts through
        /// SetParameterValue; a missing AA1 item or invalid data skips that copy. The loaders run
        /// it after loading, and SendData and SaveDataFile before writing, so edits need only
        /// change AA1.
        /// </summary>
        public void Sync_AA_Limits()
        {
            DE90_ParameterItem item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_BEGRENZUNG_I_MIN);
            if (item != null)
            {
                string value = item.ParameterValue;
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_BEGRENZUNG_I_MIN, value);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_BEGRENZUNG_I_MIN, value);
            }
            item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_BEGRENZUNG_I_MAX);
            if (item != null)
            {
                string value = item.ParameterValue;
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_BEGRENZUNG_I_MAX, value);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_BEGRENZUNG_I_MAX, value);
            }
            item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_FEHLERSIGNAL_I);
            if (item != null)
            {
                string value = item.ParameterValue;
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_FEHLERSIGNAL_I, value);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_FEHLERSIGNAL_I, value);
            }
            item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_BEGRENZUNG_U_MIN);
            if (item != null)
            {
                string value = item.ParameterValue;
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_BEGRENZUNG_U_MIN, value);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_BEGRENZUNG_U_MIN, value);
            }
            item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_BEGRENZUNG_U_MAX);
            if (item != null)
            {
                string value = item.ParameterValue;
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_BEGRENZUNG_U_MAX, value);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_BEGRENZUNG_U_MAX, value);
            }
            item = GetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_FEHLERSIGNAL_U);
            if (item != null)
            {
                string value = item.ParameterValue;
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_FEHLERSIGNAL_U, value);
                SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_FEHLERSIGNAL_U, value);
            }
        }
    }
}
