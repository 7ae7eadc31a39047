/*
 * Holds fixed integer indices that address device parameters, grouped per MW and AE channel, along
 * with password-level indices, display limits and a sample list for data binding. Channel indices
 * follow regular strides, so the value for one channel can be derived from another. Every new
 * instance runs InitParameter in its constructor.
 */
using System.ComponentModel;

namespace valviRel.ea1x_support_lib.Model
{
    [System.Serializable]
    public partial class TouchDefinesClass : DataClassBase
    {
        /// <summary>
        /// LIN indices 280–283 and RAD indices 284–287 are consecutive, so channel n sits at the
        /// MW1 value plus n−1.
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
        /// Function indices step by 32 per channel; for example, MW3 = 32 + 2·32 = 96.
        /// </summary>
        public const int UNIT_MW1_FUNCTION_INDEX = 32;
        public const int UNIT_MW2_FUNCTION_INDEX = 64;
        public const int UNIT_MW3_FUNCTION_INDEX = 96;
        public const int UNIT_MW4_FUNCTION_INDEX = 128;

        /// <summary>
        /// AE blocks are 9 indices apart; for example, the AE2 type index is 244 + 9 = 253.
        /// </summary>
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

        /// <summary>
        /// Each table index is its channel's function index plus 3, for example 32 + 3 = 35.
        /// </summary>
        public const int TABLE_AE1_INDEX = 35;
        public const int TABLE_AE2_INDEX = 67;
        public const int TABLE_AE3_INDEX = 99;
        public const int TABLE_AE4_INDEX = 131;

        /// <summary>
        /// The four password levels occupy consecutive indices 518–521.
        /// </summary>
        public const int DEVICE_PASSWORD_VIEW = 518;
        public const int DEVICE_PASSWORD_EXPERT = 519;
        public const int DEVICE_PASSWORD_ADMIN = 520;
        public const int DEVICE_PASSWORD_SUPERVISOR = 521;
        public const string UNKNOWN_PARAMETER_KENNUNG = "unknown_parameter";

        //--------------------------------
        //			    Methoden
        //--------------------------------
        public TouchDefinesClass()
        {
            InitParameter();
        }

        public static BindingList<TestData> MyTestData
        {
            get
            {
                // Each get builds a new list, so changes made to a returned list are not seen by
                // later reads.
                return new BindingList<TestData>()
                {
                    new TestData(){Value = 1, Text = "Text1"},
                    new TestData(){Value = 2, Text = "Text2"},
                    new TestData(){Value = 3, Text = "Text3"},
                };
            }
        }

        /// <summary>
        /// The display bounds are symmetric around zero at ±999999.
        /// </summary>
        public const double MAX_DISPLAY_VALUE = 999999.0;
        public const double MIN_DISPLAY_VALUE = -999999.0;
        public const int MAX_DISPLAY_STRING_LENGTH = 50;
    }
}
