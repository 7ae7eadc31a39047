/*
 * Holds the identity and version data of one device for a configuration export: type, serial
 * number, hardware revisions, firmware details, connection state and port. Assigning the device
 * type builds a SupportedDevices object, and DeviceTypeAsInt and ViewClass are read from it.
 * Assigning the firmware string parses it into a FirmwareVersion, whose checks drive IsFwSupported
 * and IsFirmwareSupportedTableArrays. DeviceKey and CalcDeviceKey join type, serial number and
 * port into one identifying string.
 */
using System;

namespace valviRel.DeviceInfo 
{
    /// <summary>
    /// Contains all known parameter for cfg parameters of a driven device.
    /// </summary>
    [Serializable]
    public class DeviceInfoClass
    {
        private string _Title;
        public string Title 
        { 
            get 
            {
                // A null or empty title, including one set to "", falls back to the fixed export
                // label.
                if (String.IsNullOrEmpty(_Title))
                    return "configuration export date and time:";
                else
                    return _Title;
            }
            set
            {
                _Title = value;
            }
        }
        public string CFG_Creation_Date
        { 
            get
            {
                // While no date is stored, each read formats the current local date again, so two
                // reads can differ until a setter stores a value; the time property below works
                // the same way.
                if(String.IsNullOrEmpty(_CFG_Creation_Date))
                    return ("date: "+DateTime.Now.ToLongDateString());
                else
                    return _CFG_Creation_Date;
            }
            set
            {
                _CFG_Creation_Date = value;
            }
        }      
        private string _CFG_Creation_Date="";
        public string CFG_Creation_Time { 
            get
            {
                if (String.IsNullOrEmpty(_CFG_Creation_Time))
                    return ("time: " + DateTime.Now.ToShortTimeString());
                else
                    return _CFG_Creation_Time;
            }
            set
            {
                _CFG_Creation_Time = value;
            }
        }
        private string _CFG_Creation_Time="";        

        /// <summary>
        /// Starts as the INVALID device, so ViewClass and DeviceTypeAsInt have a value before any
        /// type is assigned.
        /// </summary>
        private SupportedDevices MySupoortedDevices = new SupportedDevices("INVALID");
        public string DeviceType 
        { 
            get
            {
                return MySupoortedDevices.Device2String;
            }
            set
            { 
                // Each assignment replaces the SupportedDevices object, which also changes
                // DeviceTypeAsInt, ViewClass and the result of IsFwSupported.
                MySupoortedDevices = new SupportedDevices(value);
            }
        }

        public SupportedDevices.DeviceList DeviceTypeAsInt
        {
            get
            {
                return MySupoortedDevices.DeviceType;
            }
        }


        public SupportedDevices.ViewClassList ViewClass { 
            get 
            {
                return MySupoortedDevices.ViewClass;                
            } 
        }

        public string SerialNumber 
        { 
            get
            {
                return _SerialNumber;
            }
            set
            {
                _SerialNumber = value;
            }
        }
        private string _SerialNumber="";

        public string HwRevCPU 
        { 
            get
            {
                return _HWRevCPU;
            }
            set
            {
                _HWRevCPU = value;
            }
        }
        private string _HWRevCPU="";

        public string HwRevIO 
        { 
            get
            {
                return _HwRevIO;
            }
            set
            {
                _HwRevIO = value;
            }
        }
        private string _HwRevIO="";

        public string HwRevLCD 
        { 
            get
            {
                return _HWRevLCD;
            }
            set
            {
                _HWRevLCD = value;
            }
        }
        private string _HWRevLCD="";

        public string HwRevRelais 
        { 
            get
            {
                return _HwRevRelais;
            }
            set
            {
                _HwRevRelais = value;
            }
        }
        private string _HwRevRelais="";

        /// <summary>
        /// Stays null until FwRev is assigned; FwRev and IsFwSupported test for null before using
        /// it.
        /// </summary>
        private FirmwareVersion MyFirmwareVersion;

        public string FwRev 
        { 
            get
            {
                string tmp = "";
                if(MyFirmwareVersion != null)
                {
                    tmp = MyFirmwareVersion.Firmware2String;
                }
                else
                {
                    tmp = "";
                }
                return tmp;
            }
            set
            {
                // The string is kept as given and parsed into main version, sub version and
                // trailing index, e.g. "1.28d" gives 1, 28 and "d".
                MyFirmwareVersion = new FirmwareVersion(value);
            }
        }

        public string ParameterRev 
        { 
            get
            {
                return _ParameterRev;
            }
            set
            {
                _ParameterRev = value;
            }
        }
        private string _ParameterRev="";

        
        public string FwBuildDate 
        { 
            get
            {
                return _FwBuildDate;
            }
            set
            {
                _FwBuildDate = value;
            }
        }
        private string _FwBuildDate="";
        
        public string FwBuildTime 
        { 
            get
            {
                return _FwBuildTime;
            }
            set
            {
                _FwBuildTime = value;
            }
        }
        private string _FwBuildTime="";

        public string FwCRC32
        { 
            get
            {
                return _FwCRC32;
            }
            set
            {
                _FwCRC32 = value;
            }
        }
        private string _FwCRC32="";

       
        private bool _Connected = false;
        public bool Connected
        {
            get
            {
                return _Connected;
            }
            set
            {
               _Connected = value;
            }
        }

        private string _ComPort;
        public string ComPort
        {
            get
            {
                return _ComPort;
            }
            set
            {
               _ComPort = value;
            }
        }
        
        public string DeviceKey
        {
            get
            {
                // Joins type, serial number and port with underscores, e.g. type "X", serial "42"
                // and port "COM3" give "X_42_COM3"; a null port leaves a trailing underscore.
                return DeviceType+"_"+SerialNumber + "_"+ComPort;
                
            }
        }
        public static string CalcDeviceKey(DeviceInfoClass di)
        {
            // Uses the same format as DeviceKey, so both give equal keys for one instance.
            return di.DeviceType + "_" + di.SerialNumber + "_" + di.ComPort;
        }




        public bool IsFwSupported
        {
            get
            {
                bool ret_val = false;
                // With no firmware set the answer is false; otherwise the version counts as
                // supported unless its main/sub number is above the latest version for the
                // device's view class, and that lookup throws for view classes other than EA15,
                // DE90 and INVALID.
                if (MyFirmwareVersion != null)
                {
                    ret_val = MyFirmwareVersion.IsFirmwareVersionSupported(MySupoortedDevices);
                }
                return ret_val;
            }
        }


        public bool IsFirmwareSupportedTableArrays()
        {
            // FwRev is parsed again here; when unset it is "", which parses as 0.0 and yields
            // false, while "1.62" compares above 1.50 and yields true; the index letter is
            // ignored, so "1.50q" also passes.
            FirmwareVersion tr = new FirmwareVersion(FwRev);
            return tr.IsTableArrayAvailable();
        }
    
    }
}
