/*
 * Defines the DE90 access vocabulary: a level enum whose parameter levels and user names share the
 * numbers 0 to 6, a three-step access enum with extra alias names, and a record that holds one
 * access value for each of seven levels.
 */
using System;

namespace valviRel.UserAuthentification.DE90
{
    [Serializable]
    public class AccessLevelClass
    {
        /// <summary>
        /// One table row: ProfileIndex is a DE90 User_DataClass value (256 and up), and
        /// AccessLevel0 to AccessLevel6 each hold the access for one level.
        /// </summary>
        public class UserProfile
        {
            public User_DataClass.VALUE_LIST ProfileIndex;
            public ACCESS_LIST AccessLevel0;
            public ACCESS_LIST AccessLevel1;
            public ACCESS_LIST AccessLevel2;
            public ACCESS_LIST AccessLevel3;
            public ACCESS_LIST AccessLevel4;
            public ACCESS_LIST AccessLevel5;
            public ACCESS_LIST AccessLevel6;
        }
        
        public AccessLevelClass()
        {
            
        }

        public enum ACCESS_LEVEL_LIST
        {
            LEVEL0 = 0,
            LEVEL1,
            LEVEL2,
            LEVEL3,
            LEVEL4,
            LEVEL5,
            LEVEL6,
            /// <summary>
            /// The user names restart at 0, so each equals a level by number: USER_ADMIN is 4 like
            /// LEVEL4, and USER_MANUFACTURER is 5 like LEVEL5.
            /// </summary>
            USER_UNKNOWN = 0,
            USER_1,
            USER_2,
            USER_3,
            USER_ADMIN,
            USER_MANUFACTURER,
            // names used by de90_support_lib: the device's users 1-4 (its fourth user is the admin, DE90_Parameter_DataClass.SaveDevicePassword)
            USER1 = USER_1,
            USER2 = USER_2,
            USER3 = USER_3,
            USER4 = USER_ADMIN,
            ADMIN = USER_ADMIN,
        }
       public enum ACCESS_LIST
        {
            ACCESS_LOCK = 0,
            ACCESS_VIEW,
            ACCESS_MODIFY,
            // names used by de90_support_lib
            NO_ACCESS = ACCESS_LOCK,
            /// <summary>
            /// Every alias is one of the three base numbers, so VISIBLE, SERVICE and Self compare
            /// equal to ACCESS_MODIFY (2), and HIDDEN compares equal to ACCESS_LOCK (0).
            /// </summary>
            HIDDEN = ACCESS_LOCK,
            READ_ONLY = ACCESS_VIEW,
            READ_WRITE = ACCESS_MODIFY,
            VISIBLE = ACCESS_MODIFY,
            SERVICE = ACCESS_MODIFY,
            Self = ACCESS_MODIFY
        }
    }
}
