/*
 * A static table of parameter definitions, keyed by parameter number and shared by every
 * TouchDefinesClass instance, with lookups by key, by enumeration position and by field name.
 * Unknown keys never yield null from GetDefine: it returns a fresh default definition.
 * GetParameterDefine returns an empty string for an unknown key or field name. The enums name the
 * editor, unit and limit kinds a definition can use. The four-element arrays hold one parameter
 * number per measuring channel 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace valviRel.ea1x_support_lib.Model
{
    public partial class TouchDefinesClass : DataClassBase
    {
        /// <summary>
        /// Returns the shared static dictionary itself, so changes made through it are seen by
        /// every caller.
        /// </summary>
        public Dictionary<int, ParameterDefine> GetAllParameterDesignes => TouchParameterDefines;

        public static KeyValuePair<int, ParameterDefine> GetParameterDefineFromElementIndex(int index)
        {
            // The position follows the dictionary's enumeration order. An out-of-range position
            // yields a default pair with key 0 and a null value.
            if (index >= 0 && index < TouchParameterDefines.Count)
            {
                return TouchParameterDefines.ElementAt(index);
            }
            return new KeyValuePair<int, ParameterDefine>();
        }

        public static int GetTouchParameterDefinesCount => TouchParameterDefines.Count;

        public ParameterDefine GetDefine(int index)
        {
            if(TouchParameterDefines.ContainsKey(index))
            {
                return TouchParameterDefines[index];
            }
            else
                return (new ParameterDefine());
        }

        public object GetParameterDefine(int index, string member_name)
        {
            ParameterDefine def = null;
            def = GetDefine(index);
            // The ContainsKey check is what filters unknown keys, because GetDefine never returns
            // null. Values come back boxed as object, for example a double for "Faktor" or a
            // List<string> for "TextList".
            if (def != null && TouchParameterDefines.ContainsKey(index))
            {
                def = TouchParameterDefines[index];
                switch (member_name)
                {
                    case "AnzeigeName": return def.AnzeigeName;
                    case "Channel": return def.Channel;
                    case "EditType": return def.EditType;
                    case "Enable": return def.Enable;
                    case "Faktor": return def.Faktor;
                    case "LimitType": return def.LimitType;
                    case "LimitValueMax": return def.LimitValueMax;
                    case "LimitValueMin": return def.LimitValueMin;
                    case "TextList": return def.TextList;
                    case "UnitName": return def.UnitName;
                    case "UnitType": return def.UnitType;
                    case "ValueList": return def.ValueList;
                    default: return "";
                }
            }
            else
                return "";
        }

        public enum EDIT_TYPE_LIST
        {
            CHECK_EDITOR,
            COMBO_EDITOR,
            CURRENCY_EDITOR,
            DATA_TIME_EDITOR,
            MASKED_EDITOR,
            NUMERIC_EDITOR,
            TEXT_EDITOR,
            TABLE_EDITOR,
        }

        public enum UNIT_TYPE_LIST
        {
            UNIT_NONE, 
            UNIT_FIX, 
            UNIT_MW1, 
            UNIT_MW2, 
            UNIT_MW3, 
            UNIT_MW4, 
            UNIT_MW1_LIN, 
            UNIT_MW2_LIN, 
            UNIT_MW3_LIN, 
            UNIT_MW4_LIN, 
            UNIT_MW1_RAD, 
            UNIT_MW2_RAD, 
            UNIT_MW3_RAD, 
            UNIT_MW4_RAD, 
            UNIT_SP1, 
            UNIT_SP2, 
            UNIT_SP3, 
            UNIT_SP4,
        }

        public enum LIMIT_TYPE_LIST
        {
            LIMIT_NONE,
            LIMIT_FIX,
            LIMIT_0_MR1, 
            LIMIT_0_MR2, 
            LIMIT_0_MR3,
            LIMIT_0_MR4,
            LIMIT_OFFSET_MR1,
            LIMIT_OFFSET_MR2,
            LIMIT_OFFSET_MR3,
            LIMIT_OFFSET_MR4,
            LIMIT_MR1_50,
            LIMIT_MR2_50,
            LIMIT_MR3_50,
            LIMIT_MR4_50,
            LIMIT_SP1,
            LIMIT_SP2,
            LIMIT_SP3,
            LIMIT_SP4,
            LIMIT_LENGTH,
            LIMIT_COMBO_BOX,
            LIMIT_CHECKBOX,
        }

        [Serializable]
        public class ParameterDefine
        {
            public string AnzeigeName = "";

            public UNIT_TYPE_LIST UnitType;
            public EDIT_TYPE_LIST EditType = EDIT_TYPE_LIST.TEXT_EDITOR;

            public string UnitName = "";
            public LIMIT_TYPE_LIST LimitType = LIMIT_TYPE_LIST.LIMIT_FIX;
            public double LimitValueMin = -999999;
            public double LimitValueMax = 999999;
            public List<string> TextList = new List<string>();
            public List<int> ValueList = new List<int>();
            public double Faktor = 1.0;
            public bool Enable = true;
            public string Channel = "";
            public int Order_Index;

        }

        public class TestData
        {
            public int Value;
            public string Text;
        }

        /// <summary>
        /// Static, so all instances and the static lookups share one table.
        /// </summary>
        protected static Dictionary<int, ParameterDefine> TouchParameterDefines = new Dictionary<int, ParameterDefine>();

        /// <summary>
        /// Each array is indexed by channel number minus one. HARDWARE_CHECK is the exception: it
        /// holds five numbers with no per-channel meaning.
        /// </summary>
        public static readonly int[] MR_LIN_BEGIN = new int[] { 289, 293, 297, 301 };
        public static readonly int[] MR_LIN_END = new int[] { 288, 292, 296, 300 };
        public static readonly int[] MR_RAD_BEGIN = new int[] { 291, 295, 299, 303 };
        public static readonly int[] MR_RAD_END = new int[] { 290, 294, 298, 302 };
        public static readonly int[] MR_FUNCTION = new int[] { 32, 64, 96, 128 };
        public static readonly int[] MR_RAD_UNIT = new int[] { 284, 285, 286, 287 };
        public static readonly int[] MR_LIN_UNIT = new int[] { 280, 281, 282, 283 };
        public static readonly int[] MR_TABLE = new int[] { 35, 67, 99, 131 };
        public static readonly int[] HARDWARE_CHECK = new int[] { 410, 411, 416, 418, 419 };
        public static readonly int[] SP_ASSIGNMENT = new int[] { 148, 154, 160, 166 };
        public static readonly int[] FORMAT_INTEGER_DIGITS = new int[] { 24, 56, 88, 120 };
        public static readonly int[] FORMAT_DECIMAL_PLACES = new int[] { 23, 55, 87, 119 };
        public static readonly int[] TABLE_DATA_COUNT = new int[] { 452, 453, 454, 455 };

    }
}
