/*
 * One parameter of a DE90-family device as read from the device or a .cfg file: its index, the
 * device's data type, the value as text, and the definition record it was built from. SioBytes
 * gives the value in the device's byte layout (little endian; strings padded to their length).
 */
using System;
using System.Collections.Generic;
using valviRel.Utilities;

namespace valviRel.de90_support_lib.Model
{
    [Serializable]
    public class DE90_ParameterItem
    {
        private DE90_ParameterDefineItem _ParamDefine;

        public DE90_ParameterListe.DE90_PARAMETER_LISTE ParameterIndex;
        public DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST ParameterType = DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.INVALID;
        public string ParameterValue = "";
        public string LimitMin = "";
        public string LimitMax = "";
        public string Channel = "";
        public string Unit = "";
        public int StringLength;
        public double ScaleFactor = 1d;
        public DE90_Parameter_DataClass.WRITE_ENABLE_LIST WriteEnable = DE90_Parameter_DataClass.WRITE_ENABLE_LIST.ENABLE;
        public DE90_ACCESSLEVEL_LIST AccessLevel = DE90_ACCESSLEVEL_LIST.LEVEL0;
        /// <summary>
        /// Set by the tree menu when it is built (shown for the device's configuration).
        /// </summary>
        public bool Visibility;
        /// <summary>
        /// The definition file holds no record for this index (e.g. a newer firmware's parameter).
        /// </summary>
        public bool IsParameterUnknown;

        public DE90_ParameterItem()
        {
        }

        public DE90_ParameterItem(DE90_ParameterDefineItem define)
        {
            ParamDefine = define;
            if (define != null)
            {
                ParameterIndex = (DE90_ParameterListe.DE90_PARAMETER_LISTE)define.ParameterIndex;
                ParameterType = define.Type;
                StringLength = define.StringLength;
                LimitMin = define.MinValue;
                LimitMax = define.MaxValue;
                ParameterValue = define.DefaultValue;
                AccessLevel = define.AccessLevel;
            }
        }

        public DE90_ParameterDefineItem ParamDefine
        {
            get { return _ParamDefine; }
            set { _ParamDefine = value; }
        }

        public DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST ScaleType
        {
            get { return _ParamDefine != null ? _ParamDefine.Scaletype : DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.INVALID; }
        }

        public bool Internal
        {
            get { return _ParamDefine != null && _ParamDefine.InternalFlag; }
        }

        /// <summary>
        /// The menu path of the parameter ('›' separated), from its definition.
        /// </summary>
        public string Beschreibung
        {
            get { return _ParamDefine != null ? _ParamDefine.Description : ParameterIndex.ToString(); }
        }

        /// <summary>
        /// The comment line written above the parameter in a .cfg file.
        /// </summary>
        public string ParameterHeader
        {
            get { return "/* " + Beschreibung + " */"; }
        }

        public string GetName()
        {
            if (_ParamDefine != null)
                return _ParamDefine.GetParameterName();
            return ParameterIndex.ToString();
        }

        /// <summary>
        /// State of one bit of the integer value; null when there is no value.
        /// </summary>
        public bool? GetBit(int bit_no)
        {
            if (string.IsNullOrEmpty(ParameterValue))
                return null;
            return ((Converter.StringToUInt32(ParameterValue) >> bit_no) & 1) != 0;
        }

        /// <summary>
        /// The value in the device's byte layout, as sent by a write command.
        /// </summary>
        public List<byte> SioBytes
        {
            get
            {
                List<byte> bytes = new List<byte>();
                string value = ParameterValue ?? "";
                switch (ParameterType)
                {
                    case DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.SINGLE:
                        bytes.AddRange(Converter.FloatToByteArray(Converter.StringToFloat(value)));
                        break;
                    case DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.UINT32:
                        bytes.AddRange(Converter.UInt32ToByteArray((UInt32)Converter.StringToDouble(value)));
                        break;
                    case DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.INT32:
                        bytes.AddRange(Converter.Int32ToByteArray(Converter.StringToInt32(value)));
                        break;
                    case DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.UINT16:
                        bytes.AddRange(Converter.UInt16ToByteArray((UInt32)Converter.StringToInt32(value)));
                        break;
                    case DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.UINT8:
                        bytes.Add((byte)Converter.StringToInt32(value));
                        break;
                    case DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.STRING:
                        bytes.AddRange(Converter.StringToByteArray(value));
                        int length = Math.Max(StringLength, bytes.Count + 1);
                        while (bytes.Count < length)
                            bytes.Add(0);
                        if (StringLength > 0 && bytes.Count > StringLength)
                        {
                            bytes.RemoveRange(StringLength, bytes.Count - StringLength);
                            bytes[StringLength - 1] = 0;
                        }
                        break;
                }
                return bytes;
            }
        }
    }
}
