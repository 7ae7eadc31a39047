using System;
using valviRel.Application_Settings;

namespace valviRel.DeviceInfo 
{
    
    /// <summary>
    /// Handles the transitions between firmware version strings and integer based version numbers.
    /// The FW is a 16bit value for the main version number and a 16bit value for the sub version number.
    /// </summary>
    public class FirmwareVersion
    {
        /// <summary>
        /// obsolet
        /// </summary>
        public enum SUPPORTED_DEVICE_TYPES_Obsolet
        {
            INVALID = 0,
            EA15 = 1,
            EA16 = 2,
            DE90 = 3,
            FT90 = 4,
            PIS3190 = 5

        } 

        public enum CompareResult
        {
            LESS = -1,
            EQUAL=0,
            GREATER = 1,
            // Namen in ea1x_support_lib
            Minor = LESS,
            Equal = EQUAL,
            Major = GREATER,

            // de90_support_lib (DE90): "older than"
            LOWER = LESS, VERY_SMALLER = LESS
        }

        private string VersionString;

        private int MainVersion { get; set; }
        private int SubVersion { get; set; }
        private string SubIndex { get; set; }
        private bool CheckFormat(string v)
        {
            if(v.Length>2)//z.B. x.y
                return true;
            else
                return false;
        }

        public FirmwareVersion(string version_string)
        {
            this.VersionString = version_string;
            int a, b; string c;

            String2FW(version_string, out a, out b, out c);
            MainVersion = a;
            SubVersion = b;
            SubIndex = c;
        }

        /// <summary>
        /// Returns a string based firmware version. If not readable
        /// </summary>
        public string Firmware2String
        {
            get
            {
                return VersionString;
            }
        }

        /// <summary>
        /// Handles transition from string based firmware version string like "1.1.24q" to a int based representation
        /// Example: 8bit Device + 8bit Major version + 8Bit Minor version + 8bit: Bugfixversion/Variantversion
        /// </summary>
        /// <param name="version_string">firmware version in plain text</param>
        /// <param name="main_version">main part of the version</param>
        /// <param name="sub_version">sub part of the version</param>
        /// <param name="sub_index">index like "q" in 10.24q</param>
        /// <returns></returns>
        private bool String2FW(String version_string, out int mainVersion, out int subVersion, out string subIndex)
        {

            bool ret_val = this.CheckFormat(version_string);
            mainVersion = 0;
            subVersion = 0;
            subIndex = "";

            if (ret_val == true)
            {
                int idx1 = version_string.IndexOf('.');
                if (idx1 > 0)
                {
                    int start_idx = 0;
                    if (Char.IsLetter(version_string[0]))//detect line
                    {
                        start_idx = 1;
                    }

                    mainVersion = Convert.ToInt32(version_string.Substring(start_idx, idx1 - start_idx));
                    string buf = "";
                    int idx2 = 0;


                    idx2 = idx1 + 1;
                    while (idx2 < version_string.Length)
                    {
                        if (Char.IsDigit(version_string[idx2]) == false)
                        {
                            break;
                        }
                        else
                        {
                            buf = buf + version_string[idx2];
                        }
                        idx2++;
                    }

                    if (buf != "")
                    {
                        subVersion = Convert.ToInt32(buf);
                    }
                    else
                    {
                        subVersion = 0;
                    }

                    buf = "";
                    while (idx2 < version_string.Length)
                    {
                        buf = buf + version_string[idx2];
                        idx2++;
                    }

                    if (buf != "")
                    {
                        subIndex = buf;
                    }
                }
                else
                {
                    ret_val = false;
                }
            }

            return ret_val;

        }

        /// <summary>
        /// For EA15 type Behavior of channel has been changed. EA15/EA16
        /// From version 1.30 to 2.80
        /// </summary>
        public bool IsEnableChannelBehavior
        {
            get
            {
                if ((this.MainVersion > 1) || ((this.MainVersion == 1) && (this.SubVersion >= 30)))//z.B. 1.30
                    return true;
                else
                    return false;
            }
        }


        /// <summary>
        /// If a uC supports eg. firmware 1.28d a firmware 1.28n is still supporeted behind.
        /// </summary>
        /// <param name="supportedSubIndex"></param>
        /// <param name="actSubIndex"></param>
        /// <returns></returns>
        private bool CheckSubIndex(String supportedSubIndex, String actSubIndex)
        {
            bool ret_val = true;
            int idx = 0;
            while ((idx < actSubIndex.Length) && (ret_val != false))
            {

                if (idx < supportedSubIndex.Length)
                {
                    ret_val = (byte)supportedSubIndex[idx] >= (byte)actSubIndex[idx];
                }
                idx++;

            }
            return ret_val;
        }

        /// <summary>
        /// Yes if:
        /// actual version == supported version.
        /// actual version lower then supported version
        ///  but not lower then supported version and if supported version has an index (1.28n > 1.28d)
        /// No if:
        /// actual version > supported version.
        /// </summary>
        /// <param name="device">Device to use.</param>
        public bool IsFirmwareVersionSupported(SupportedDevices device)
        {
            string lastest = this.GetLastestSupportedFirmwareVersion(device.ViewClass);
            var result = this.Compare(new FirmwareVersion(lastest));

            return (!(result == CompareResult.GREATER));


        }

        /// <summary>
        /// Checkes two firmware revisions
        /// </summary>
        /// <param name="v_limit">Actual FW takes from instance</param>
        /// <returns></returns>
        public CompareResult Compare(FirmwareVersion v_limit)
        {
            FirmwareVersion.CompareResult result = CompareResult.GREATER;
            if (v_limit != null)
            {
                if (v_limit.MainVersion > this.MainVersion)
                {
                    result = CompareResult.LESS;
                }
                else
                {
                    if ((v_limit.MainVersion == this.MainVersion) && (v_limit.SubVersion > this.SubVersion))
                    {
                        result = CompareResult.LESS;
                    }

                }
                /*LESS, EQUAL, MORE*/
                if ((v_limit.MainVersion == this.MainVersion) && (v_limit.SubVersion == this.SubVersion))
                {
                    result = CompareResult.EQUAL;
                }
            }
            return result;
        }

        protected string GetLastestSupportedFirmwareVersion(SupportedDevices.ViewClassList dev_class)
        {
            string ret_val = "";

            switch (dev_class)
            { 
                case SupportedDevices.ViewClassList.EA15:
                    ret_val = Settings.LastestSupportedFirmwareVersion;
                    break;
                case SupportedDevices.ViewClassList.DE90:
                    ret_val = Settings.LastestSupportedParameterVersion_DE90;
                    break;
                case SupportedDevices.ViewClassList.INVALID:
                    ret_val = "0.0";
                    break;
                default:
                    throw new Exception("UNSUPPORTED dev_class");
            }
             return ret_val;
           
        }

        /// <summary>
        /// If firmware/parameter version is newer then 1.50 DE90 supports parameter tableArrays.
        /// </summary>
        /// <returns></returns>
        public bool IsTableArrayAvailable()
        {
            FirmwareVersion fw_check = new FirmwareVersion("1.50");

            return ((this.Compare(fw_check) == CompareResult.GREATER)||(this.Compare(fw_check)==CompareResult.EQUAL));

        }

        public bool Is_DE90_FW110()
        {

            
            FirmwareVersion lowest = new FirmwareVersion("1.10");

            return ((this.Compare(lowest) == CompareResult.LESS) || (this.Compare(lowest) == CompareResult.EQUAL));

           
        }
        public bool Is_DE90_FW121()
        {


            FirmwareVersion lowest = new FirmwareVersion("1.21");

            return ((this.Compare(lowest) == CompareResult.LESS) || (this.Compare(lowest) == CompareResult.EQUAL));


        }
    }
}
