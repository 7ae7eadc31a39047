using System;

namespace valviRel.UserAuthentification.DE90
{
    [Serializable]
    public class AccessLevelClass
    {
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
            USER_UNKNOWN = 0,
            USER_1,
            USER_2,
            USER_3,
            USER_ADMIN,
            USER_MANUFACTURER,
        }
       public enum ACCESS_LIST
        {
            ACCESS_LOCK = 0,
            ACCESS_VIEW,
            ACCESS_MODIFY
        }
    }
}
