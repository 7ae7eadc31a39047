using System;
using System.Collections.Generic;

namespace valviRel.DeviceInfo 
{
    /// <summary>
    /// Handles supported type of devices and gives them 
    /// </summary>
    public class SupportedDevices
    {
        /// <summary>
        /// Add new unit which support one of our parameter files here.
        /// </summary>
        public enum DeviceList
        { 
            INVALID = 0,

            //------------------------------
            EA15 = 1,
            EA16 = 2,

            //---------------
            DE90 = 3,

            //--------------
            FT90 = 4,
            
            /// <summary>
            /// PiS 3190
            /// </summary>
            PIS3190 = 5,


            DE91 = 6,
            DD90 = 7,

            // Namen in ea1x_support_lib (SelectUSBDevice)
            UNDEFINED = INVALID,
            EA10 = EA15,
            EA11 = EA16,

            // Namen in valviRel: kein Geraet
            Non = INVALID,
            None = INVALID,
            // de90_support_lib (DE90): NONE/UNKNOWN = no device; FT90_1K/FT90_2K3K are what DE90_Parameter_DataClass.GetDeviceType
            // returns for a DE90 (1:1 channels) and an FT90; the DE90 variants of the installation menu are DE90s
            NONE = INVALID, UNKNOWN = INVALID, unknown = INVALID, FT90_1K = DE90, FT90_2K3K = FT90,
            DE90LWS = DE90, DE90_12_36_V3_1 = DE90, DE90_115_230_V3_1 = DE90,
            DE69 = 8
        }


        private static Dictionary<DeviceList,string> DeviceTypeString = new Dictionary<DeviceList,string>()
        { 
            {DeviceList.INVALID,"INVALID"}, 
            {DeviceList.EA15,"EA15"},
            {DeviceList.EA16,"EA16"},
            {DeviceList.DE90,"DE90"}, {DeviceList.FT90,"FT90"},
            
            {DeviceList.DE91,"DE91"}, 


            {DeviceList.PIS3190,"PiS 3190"},
            {DeviceList.DD90, "DD90"}
        };

        /// <summary>
        /// Our unit dispose different class of Devices.
        /// Handled organization is, that inside one class the view is identical.
        /// </summary>
        public enum ViewClassList
        { 
            /// <summary>
            /// Not assigned.
            /// </summary>
            INVALID=-1,
            /// <summary>
            /// EA15, EA16
            /// </summary>
            EA15 =0,
            /// <summary>
            /// Digital energy measuring station, FT90, PiS 3190
            /// </summary>
            DE90 =1,

            // Namen in Communication (Touch_SioIO_Class): HOME = EA15-Klasse, INDUSTRY = DE90-Klasse
            VIEW_CLASS_NONE = INVALID,
            VIEW_CLASS_HOME = EA15,
            VIEW_CLASS_INDUSTRY = DE90,

            // Namen in valviRel (MainWindowViewModel, MainModel) und UserAuthentification (LoginUserClass: EA1x)
            EA1x = EA15,
            ViewClass_None = INVALID,
            ViewClass_EA1x = EA15,
            ViewClass_DE90 = DE90
        }

        private DeviceList _DeviceType;
       
        private System.Collections.Generic.Dictionary<DeviceList, ViewClassList> DeviceViewClass = new System.Collections.Generic.Dictionary<DeviceList, ViewClassList>()
        { 
            {DeviceList.INVALID, ViewClassList.INVALID},
            
            //---------------------
            {DeviceList.EA15, ViewClassList.EA15},
            {DeviceList.EA16, ViewClassList.EA15},

            //--------------------
            {DeviceList.DE90,ViewClassList.DE90},
            {DeviceList.FT90, ViewClassList.DE90},
            {DeviceList.PIS3190,ViewClassList.DE90},
            {DeviceList.DE91,ViewClassList.DE90},
            {DeviceList.DD90, ViewClassList.DE90},
            

        };

        private ViewClassList _DeviceClass = ViewClassList.INVALID;

        /// <summary>
        /// Creates and instance based on string info.
        /// </summary>
        /// <param name="devString"></param>
        public SupportedDevices(String devString)
        { 
            //search
            this.DeviceType=String2DeviceList(devString);        
        }
        /// <summary>
        /// Creates an instance based on a device type enum value.
        /// </summary>
        /// <param name="devType"></param>
        public SupportedDevices(DeviceList devType)
        { 
             this.DeviceType = devType;
        }

        /// <summary>
        /// translates device string value into enum.
        /// </summary>
        /// <param name="dev_str"></param>
        /// <returns></returns>
        private DeviceList String2DeviceList(string dev_str)
        {
            DeviceList dev = DeviceList.INVALID;

            foreach (var item in DeviceTypeString.Keys)
            {
                if (dev_str == DeviceTypeString[item])
                {
                    dev = item;
                    break;
                }
            }
            //----------
            if ((int)dev == (int)DeviceList.INVALID)
            {
                //is there any other name then the standard string? Maybe caused by formatting.
                if ((dev_str == "PIS3190")||(dev_str=="PiS 23190"))
                {
                    dev = DeviceList.PIS3190;
                }
                else
                { 
                    //not found
                    dev = DeviceList.INVALID;
                }
            }



            return dev;
        }

        /// <summary>
        /// Converts the DeviceType value into a string.
        /// </summary>
        public string Device2String
        {
            get
            {
                return DeviceTypeString[this._DeviceType];
            }
        }

        /// <summary>
        /// represents device type as enum value.
        /// </summary>
        public DeviceList DeviceType
        {
            get
            {
                return _DeviceType;                
            }
            set
            {
                _DeviceType = value;
                _DeviceClass = this.DeviceViewClass[_DeviceType];
            }
        }
        /// <summary>
        /// Represents class of device type as enum value.
        /// </summary>
        public ViewClassList ViewClass
        {
            get
            {
                return _DeviceClass;
            }
        
        }

        

        /// <summary>
        /// Returns a string array with all valid device names string.
        /// </summary>
        /// <returns></returns>
        public static string[] GetValidDeviceStrings()
        {
            List<string> ret_val = new List<string>();
            foreach (var item in DeviceTypeString.Values)
            {
                string tmp = "";
                DeviceTypeString.TryGetValue(DeviceList.INVALID, out tmp);
                if (item != tmp)
                    ret_val.Add(item);

            }
            return ret_val.ToArray();
        }
    }
    

}
