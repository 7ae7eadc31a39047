/*
 * Holds the EA1x access model: a level enum, an access enum with alias names, and a fixed table
 * that gives each of six user profiles an access value for each of seven levels. UserProfiles
 * rebuilds that table on every read, handing back rows keyed by ProfileIndex with one field per
 * level.
 */
using System;
using System.Collections.Generic;

namespace valviRel.UserAuthentification.EA1x
{
    /// <summary>
    /// The class itself carries no instance data; its members are nested types and one static
    /// property.
    /// </summary>
    [Serializable()]
    public class AccessLevelClass
    {
        #region enumerations
        /// <summary>
        /// As in the DE90 class, the user names reuse the numbers of the levels: USER_VIEW is 1
        /// like LEVEL1, USER_ADMIN is 3 like LEVEL3, and USER_SUPERVISOR is 5 like LEVEL5.
        /// </summary>
        public enum  ACCESS_LEVEL_LIST
        {
            LEVEL0 = 0,
            LEVEL1,
            LEVEL2,
            LEVEL3,
            LEVEL4,
            LEVEL5,
            LEVEL6,
            USER_UNKNOWN = 0,
            USER_VIEW,
            USER_EXPERT,
            USER_ADMIN,
            USER_MANUFACTURER,
            USER_SUPERVISOR
        }

        /// <summary>
        /// The aliases are further names for the same three numbers, so DENY, ENDUSER and
        /// ACCESS_LOCK compare equal, and so do READ_ONLY, VIEWER and ACCESS_VIEW.
        /// </summary>
        public enum ACCESS_LIST
        {
            ACCESS_LOCK = 0,
            ACCESS_VIEW,
            ACCESS_MODIFY,
            // Namen in ea1x_support_lib: Zugriff auf einen Parameter
            DENY = ACCESS_LOCK,
            READ_ONLY = ACCESS_VIEW,
            WRITE = ACCESS_MODIFY,
            // Namen in ea1x_support_lib, verglichen mit dem Benutzerindex (ACCESS_LEVEL_LIST.USER_UNKNOWN / USER_VIEW).
            // In dieser Reihenfolge liefert ToString() weiter ACCESS_VIEW / ACCESS_MODIFY, die Namen, mit denen
            // common_lib XamDataGridBehavior die Zeilen (DataGridItem.UserAccess) filtert.
            ENDUSER = ACCESS_LOCK,
            VIEWER = ACCESS_VIEW
        }
        #endregion

        /// <summary>
        /// One table row: ProfileIndex names the profile, and AccessLevel0 to AccessLevel6 each
        /// give its access for one level.
        /// </summary>
        public class UserProfile
        {
            public  User_DataClass.VALUE_LIST ProfileIndex;
            public ACCESS_LIST AccessLevel0;
            public ACCESS_LIST AccessLevel1;
            public ACCESS_LIST AccessLevel2;
            public ACCESS_LIST AccessLevel3;
            public ACCESS_LIST AccessLevel4;
            public ACCESS_LIST AccessLevel5;
            public ACCESS_LIST AccessLevel6;
        }

        /// <summary>
        /// This is a getter, not a stored list: each read allocates six new UserProfile objects, so
        /// a caller that changes the returned list or its rows leaves the next read unchanged.
        /// </summary>
        public static List<UserProfile> UserProfiles { get
            {
                

                    // The rows widen step by step: USER may modify only AccessLevel0, USER_VIEW
                    // adds view access on AccessLevel1, USER_EXPERT modifies 0 to 2, USER_ADMIN
                    // modifies 0 to 3, and USER_MANUFACTURER and USER_SUPERVISOR modify 0 to 4.
                    // AccessLevel5 is locked in every row, and AccessLevel6 is open only to
                    // USER_MANUFACTURER; for example, USER_SUPERVISOR gets ACCESS_LOCK on
                    // AccessLevel6 although it otherwise matches the manufacturer row.
                    return new List<UserProfile>{ 
                        new UserProfile{ ProfileIndex = User_DataClass.VALUE_LIST.USER, 
                            AccessLevel0 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel1 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel2 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel3 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel4 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel5 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel6 = ACCESS_LIST.ACCESS_LOCK},
                        new UserProfile{ ProfileIndex = User_DataClass.VALUE_LIST.USER_VIEW, 
                            AccessLevel0 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel1 = ACCESS_LIST.ACCESS_VIEW,
                            AccessLevel2 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel3 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel4 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel5 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel6 = ACCESS_LIST.ACCESS_LOCK},
                        new UserProfile{ ProfileIndex = User_DataClass.VALUE_LIST.USER_EXPERT, 
                            AccessLevel0 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel1 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel2 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel3 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel4 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel5 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel6 = ACCESS_LIST.ACCESS_LOCK},
                        new UserProfile{ ProfileIndex = User_DataClass.VALUE_LIST.USER_ADMIN, 
                            AccessLevel0 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel1 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel2 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel3 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel4 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel5 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel6 = ACCESS_LIST.ACCESS_LOCK},
                        new UserProfile{ ProfileIndex = User_DataClass.VALUE_LIST.USER_MANUFACTURER, 
                            AccessLevel0 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel1 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel2 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel3 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel4 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel5 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel6 = ACCESS_LIST.ACCESS_MODIFY},
                        new UserProfile{ ProfileIndex = User_DataClass.VALUE_LIST.USER_SUPERVISOR, 
                            AccessLevel0 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel1 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel2 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel3 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel4 = ACCESS_LIST.ACCESS_MODIFY,
                            AccessLevel5 = ACCESS_LIST.ACCESS_LOCK,
                            AccessLevel6 = ACCESS_LIST.ACCESS_LOCK},
                    };
            } }
    }
}
