/*
 * Defines the access groups that user roles fall into and a static list of role entries offered
 * for selection, each tying a display text and a short code to its group. Groups are numbered 0 to
 * 3 in declaration order, and roles take their group's number, so several roles share one value.
 */
using System.Collections.Generic;
using valviRel.common_lib;

namespace valviRel.de90_support_lib.Model
{
    public class Touch_UserGroups_DataClass : valviRel.common_lib.Model.ComboBoxBaseClass
    {
        /// <summary>
        /// The three aliases share the values 0, 1 and 2 with the first three members, so turning
        /// such a value back into a name may give either spelling.
        /// </summary>
        public enum ACCESS_GROUP_LIST
        {
            PELNENIX_DEVELOPMENT,
            PELNENIX_PRODUKTION,                    
            CLIENT_USER_HIGH_LEVEL,
            CLIENT_USER_LOW_LEVEL,

            // names of the view model's column switch (more columns for all but the low level)
            admin = PELNENIX_DEVELOPMENT, complete = PELNENIX_PRODUKTION, Authorised_Personall = CLIENT_USER_HIGH_LEVEL
        }
        /// <summary>
        /// Declaring a VALUE_LIST here hides the one inherited from ComboBoxBaseClass, which is why
        /// the list below names the base enum by its full path. For example,
        /// CLIENT_SERVICETECHNICIAN equals CLIENT_USER_HIGH_LEVEL, which is 2.
        /// </summary>
        public enum VALUE_LIST
        {
            PELNENIX_SOFTWARE_ING = (int)ACCESS_GROUP_LIST.PELNENIX_DEVELOPMENT,
            PELNENIX_HARDWARE_ING = (int)ACCESS_GROUP_LIST.PELNENIX_DEVELOPMENT,
            PELNENIX_PRODUCTION = (int)ACCESS_GROUP_LIST.PELNENIX_PRODUKTION,
            PELNENIX_SALES_INTERNAL = (int)ACCESS_GROUP_LIST.CLIENT_USER_HIGH_LEVEL,
            PELNENIX_SALES_EXTERNAL = (int)ACCESS_GROUP_LIST.CLIENT_USER_HIGH_LEVEL,
            CLIENT_TECHNICAL_PURCHASING = (int)ACCESS_GROUP_LIST.CLIENT_USER_HIGH_LEVEL,
            CLIENT_SERVICETECHNICIAN = (int)ACCESS_GROUP_LIST.CLIENT_USER_HIGH_LEVEL,
            CLIENT_OPERATOR = (int)ACCESS_GROUP_LIST.CLIENT_USER_LOW_LEVEL
        }


        public Touch_UserGroups_DataClass(){ }

        /// <summary>
        /// Each entry's Value is its group number cast to the base enum; the first two entries
        /// share Name and Value and differ only in DisplayName.
        /// </summary>
        public static List<DataItem> DataItemsDefines = new List<DataItem>(){
            new DataItem(){DisplayName="Software-Ing.",Name="F.SW", Value=(common_lib.Model.ComboBoxBaseClass.VALUE_LIST)ACCESS_GROUP_LIST.PELNENIX_DEVELOPMENT},
            new DataItem(){DisplayName="Hardware-Ing.",Name="F.SW", Value=(common_lib.Model.ComboBoxBaseClass.VALUE_LIST)ACCESS_GROUP_LIST.PELNENIX_DEVELOPMENT},
            new DataItem(){DisplayName="PELNENIX Produktion",Name="F.FA",Value=(common_lib.Model.ComboBoxBaseClass.VALUE_LIST)ACCESS_GROUP_LIST.PELNENIX_PRODUKTION},
            new DataItem(){DisplayName="PELNENIX VT Innendienst",Name="F.VI",Value=(common_lib.Model.ComboBoxBaseClass.VALUE_LIST)ACCESS_GROUP_LIST.CLIENT_USER_HIGH_LEVEL},
            new DataItem(){DisplayName="PELNENIX VT Außendienst",Name="F.VA",Value=(common_lib.Model.ComboBoxBaseClass.VALUE_LIST)ACCESS_GROUP_LIST.CLIENT_USER_HIGH_LEVEL},
            new DataItem(){DisplayName="Technischer Einkäufer",Name="C.TE",Value=(common_lib.Model.ComboBoxBaseClass.VALUE_LIST)ACCESS_GROUP_LIST.CLIENT_USER_HIGH_LEVEL},
            new DataItem(){DisplayName="Servicetechniker",Name="C.ST", Value=(common_lib.Model.ComboBoxBaseClass.VALUE_LIST)ACCESS_GROUP_LIST.CLIENT_USER_HIGH_LEVEL},
            new DataItem(){DisplayName="Bediener",Name="C.A1", Value=(common_lib.Model.ComboBoxBaseClass.VALUE_LIST)ACCESS_GROUP_LIST.CLIENT_USER_LOW_LEVEL}
        };
    }
}
