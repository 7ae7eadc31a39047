/*
 * Holds a fixed table of integer keys and lookup arrays for touch parameters, plus static helpers
 * that read a shared dictionary of ParameterDefine entries. The lookup helpers all read the one
 * static dictionary, TouchParameterDefines, so it must be assigned before any of them runs.
 * Callers can fetch an entry by dictionary key, by position in enumeration order, or as a single
 * named member boxed as object. Lookups that miss return a fresh default rather than throwing.
 */
namespace valviRel.ea1x_support_lib.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;
    using System.Windows.Controls;
    [Serializable]
    public partial class TouchDefinesClass_Obsolt : DataClassBase
    {
        #region "Private veriable"

        #region "constant"
        /// <summary>
        /// The four LIN keys (280 to 283) match MR_LIN_UNIT entry for entry. The four RAD keys (284
        /// to 287) match MR_RAD_UNIT the same way.
        /// </summary>
        public const int UNIT_MW1_LIN_INDEX = 280;
        public const int UNIT_MW2_LIN_INDEX = 281;
        public const int UNIT_MW3_LIN_INDEX = 282;
        public const int UNIT_MW4_LIN_INDEX = 283;
        public const int UNIT_MW1_RAD_INDEX = 284;
        public const int UNIT_MW2_RAD_INDEX = 285;
        public const int UNIT_MW3_RAD_INDEX = 286;
        public const int UNIT_MW4_RAD_INDEX = 287;
        /// <summary>
        /// The function keys step by 32 per channel and equal MR_FUNCTION. The TABLE keys below are
        /// each function key plus 3, for example 32 + 3 = 35.
        /// </summary>
        public const int UNIT_MW1_FUNCTION_INDEX = 32;
        public const int UNIT_MW2_FUNCTION_INDEX = 64;
        public const int UNIT_MW3_FUNCTION_INDEX = 96;
        public const int UNIT_MW4_FUNCTION_INDEX = 128;
        public const int INPUT_TYPE_AE1_INDEX = 244;
        public const int INPUT_TYPE_AE2_INDEX = 253;
        public const int INPUT_TYPE_AE3_INDEX = 262;
        public const int INPUT_TYPE_AE4_INDEX = 271;
        public const int INPUT_RANGE_I_MIN_AE1_INDEX = 246;
        public const int INPUT_RANGE_I_MAX_AE1_INDEX = 245;
        public const int INPUT_RANGE_U_MIN_AE1_INDEX = 248;
        public const int INPUT_RANGE_U_MAX_AE1_INDEX = 247;
        public const int INPUT_RANGE_I_MIN_AE2_INDEX = 255;
        public const int INPUT_RANGE_I_MAX_AE2_INDEX = 254;
        public const int INPUT_RANGE_U_MIN_AE2_INDEX = 257;
        public const int INPUT_RANGE_U_MAX_AE2_INDEX = 256;
        public const int INPUT_RANGE_I_MIN_AE3_INDEX = 264;
        public const int INPUT_RANGE_I_MAX_AE3_INDEX = 263;
        public const int INPUT_RANGE_U_MIN_AE3_INDEX = 266;
        public const int INPUT_RANGE_U_MAX_AE3_INDEX = 265;
        public const int INPUT_RANGE_I_MIN_AE4_INDEX = 273;
        public const int INPUT_RANGE_I_MAX_AE4_INDEX = 272;
        public const int INPUT_RANGE_U_MIN_AE4_INDEX = 275;
        public const int INPUT_RANGE_U_MAX_AE4_INDEX = 274;
        public const int TABLE_AE1_INDEX = 35;
        public const int TABLE_AE2_INDEX = 67;
        public const int TABLE_AE3_INDEX = 99;
        public const int TABLE_AE4_INDEX = 131;
        /// <summary>
        /// The four password keys are consecutive, running 518 to 521.
        /// </summary>
        public const int DEVICE_PASSWORD_VIEW = 518;
        public const int DEVICE_PASSWORD_EXPERT = 519;
        public const int DEVICE_PASSWORD_ADMIN = 520;
        public const int DEVICE_PASSWORD_SUPERVISOR = 521;
        #endregion

        #region "array const readonly"
        /// <summary>
        /// Each array holds one key per channel, in order 1 to 4, and successive channels are 32
        /// keys apart. Indexing with channel number minus one selects the key, for example
        /// MR_RAD_END[2] is 83.
        /// </summary>
        public static readonly int[] MR_LIN_BEGIN = new int[] { 16, 48, 80, 112 };
        public static readonly int[] MR_LIN_END = new int[] { 17, 49, 81, 113 };
        public static readonly int[] MR_RAD_BEGIN = new int[] { 18, 50, 82, 114 };
        public static readonly int[] MR_RAD_END = new int[] { 19, 51, 83, 115 };
        public static readonly int[] MR_FUNCTION = new int[] { 32, 64, 96, 128 };
        public static readonly int[] MR_RAD_UNIT = new int[] { 284, 285, 286, 287 };
        public static readonly int[] MR_LIN_UNIT = new int[] { 280, 281, 282, 283 };
        public static readonly int[] MR_TABLE = new int[] { 35, 67, 99, 131 };

        public static readonly int[] HARDWARE_CHECK = new int[] { 500, 501 };
        public static readonly int[] SP_ASSIGNMENT = new int[] { 501, 502, 503, 504 };

        /// <summary>
        /// Each array has 32 entries: the first 16 are keys and entry i+16 holds the value for key
        /// i. For example, key 256 sits at offset 0 and its value is at offset 16: 4 integer digits
        /// here and 3 decimal places in FORMAT_DECIMAL_PLACES.
        /// </summary>
        public static readonly int[] FORMAT_INTEGER_DIGITS =  /*INDEX*/ { 256, 257, 258, 259, 163, 116, 117, 118, 119, 120, 121, 127, 128, 129, 130, 131, /*FORMAL*/ 4, 4, 4, 4, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 }; // the format of preceding-decimal and post-decimal parameter value
        public static readonly int[] FORMAT_DECIMAL_PLACES = /*INDEX*/ { 256, 257, 258, 259, 162, 116, 117, 118, 119, 120, 121, 127, 128, 129, 130, 131, /*FORMAL*/ 3, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };



        public static readonly int[] TABLE_DATA_COUNT = new int[] { 36, 40 /*modbus table*/, 36, 36, 36, 2 /*rtd*/, 4, 4, 2 /*pt100*/ }; // anzahl der messtabellestutzstelle:
        #endregion // end "array const readonly"

        #region "string"
        public const string UNKNOWN_PARAMETER_KENNUNG = "unknown_parameter";
        #endregion // end "string "

        #region "double"
        public const double MAX_DISPLAY_VALUE = 999999;
        public const double MIN_DISPLAY_VALUE = -999999;
        #endregion // end "double "

        #region "int"
        public const int MAX_DISPLAY_STRING_LENGTH = 50; // maximum 50 character display to user.
        #endregion // end "int"

        #endregion // end "Private veriable"

        /// <summary>
        /// Shared by every instance and every static helper. It is null until assigned, so Count,
        /// ContainsKey and ElementAt on it throw before then.
        /// </summary>
        protected static Dictionary<int, ParameterDefine> TouchParameterDefines;

        /// <summary>
        /// Each get builds a new list of three items. Edits made to a returned list are therefore
        /// not seen by later reads.
        /// </summary>
        public static BindingList<TestData> MyTestData
        {
            get 
            {
                return new BindingList<TestData>
                {
                    new TestData
                    {
                        Value = 1,
                        Text = "Text1"
                    },
                    new TestData
                    {
                        Value = 2,
                        Text = "Text2"
                    },
                    new TestData
                    {
                        Value = 3,
                        Text = "Text3"
                    }
                };
            }
        }
        // ----------------------------------------------------------------
        public Dictionary<int, ParameterDefine> GetAllParameterDesignes
        {
            // Returns the static dictionary itself, not a copy, so any instance exposes the same
            // object. Changes made through it affect all lookups.
            get { return TouchParameterDefines; }
        }

        /// <summary>
        /// Selects by position in the dictionary's enumeration order, not by key. An index outside
        /// 0 to Count-1 returns a default pair with Key 0 and a null Value, so callers must check
        /// Value before use.
        /// </summary>
        public static KeyValuePair<int,ParameterDefine> GetParameterDefineFromElementIndex(int index)
        {
            if (index >= 0 && index < TouchParameterDefines.Count)
            {
                return TouchParameterDefines.ElementAt(index);
            }
            return new KeyValuePair<int,ParameterDefine>();
        }

        // ----------------------------------------------------------------
        public static int GetTouchParameterDefinesCount
        {
            get
            {
                return TouchParameterDefines.Count;
            }
        }
        // ----------------------------------------------------------------
        /// <summary>
        /// should get a ParameterDefine from the dictionary, the return value is a new ParameterDefine, if the index isn't contained in the dictionary
        /// </summary>
        /// <param name="index">the index of the dictionary</param>
        /// <returns>the obejct which was referenced by index</returns>
        public static ParameterDefine GetDefine( int index )
        {
            // A key that is present returns the stored object itself, so changes to it persist.
            if ( TouchParameterDefines.ContainsKey(index) )
            {
                return TouchParameterDefines[index];
            }

            // The default object is not added to the dictionary, so every miss returns a different
            // new instance.
            return new ParameterDefine();
        }
        // own methode GetParameterDefine
        /// <summary>
        /// should get a requested member of a ParameterDefine, which is referenced by an index. <br />
        /// For new members add them in the switch! <br/>
        /// If the method has troubles: <br />
        /// 1. Meke all values in the class Touchdefines  public <br />
        /// 2. Check for a wrong datatype assiment in TouchdefinesClass <br />
        /// </summary>
        /// <param name="index">the index of the dictionary -> ParameterDefine</param>
        /// <param name="member_name">the name of the member of the ParameterDefine Object, the value of which the method will return</param>
        /// <returns></returns>
        public static object GetParameterDefine(int index, string member_name)
        {
            // Resolves an entry by key and returns one of its members, chosen by a case-sensitive
            // name match. The result is boxed as object, so callers must cast it to that member's
            // type. The ContainsKey test means a missing key never reaches the switch, even though
            // GetDefine supplies a default object.
            ParameterDefine PDef = null;

            // for redndancy
            PDef = GetDefine(index);
            if (!(PDef is null) && TouchParameterDefines.ContainsKey(index))
            {
                // for redndancy
                PDef = TouchParameterDefines[index];

                // The name must match a case label exactly; any other name falls to default.
                // Adding a member requires a new case here.
                switch (member_name)
                {
                    case "AnzeigeName":
                        return PDef.AnzeigeName;
                    case "Channel":
                        return PDef.Channel;
                    case "EditType":
                        return PDef.EditType;
                    case "Enable":
                        return PDef.Enable;
                    case "Faktor":
                        return PDef.Faktor;
                    case "LimitType":
                        return PDef.LimitType;
                    case "LimitValueMax":
                        return PDef.LimitValueMax;
                    case "LimitValueMin":
                        return PDef.LimitValueMin;
                    case "TextList":
                        return PDef.TextList;
                    case "UnitName":
                        return PDef.UnitName;
                    case "UnitType":
                        return PDef.UnitType;
                    case "ValueList":
                        return PDef.ValueList;
                    default:
                        // An unknown member name yields an empty string rather than null or an
                        // exception.
                        return "";
                }
            }

            // Reached when the key is absent or the stored entry is null.
            return "";
        }
        // ----------------------------------------------------------------
    }
}
