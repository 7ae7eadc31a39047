/*
 * Defines the access-level model and the account record used by the login code. AccessLevelClass
 * supplies the level enumeration, the lock/view/modify rights and a table of five user profiles,
 * each giving one right per level. UserNameItem carries a name, a hash and a level, and
 * Generate2HashValue turns a plain password into the hex string that callers store and compare.
 * LoginNames and UserNames hold lists of such items, and UserNames fills its list from
 * User_DataClass tables.
 */
using valviRel.common_lib.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace valviRel.UserAuthentification.valviRel
{
    [Serializable]
    public class AccessLevelClass
    {
        /// <summary>
        /// Builds a fresh list on every read, so changing a returned profile does not affect later
        /// reads. In most profiles the rights are MODIFY from level 0 up to a cutoff and LOCK above
        /// it, e.g. USER_EDIT modifies levels 0 to 2. USER_VIEW gives VIEW at level 1, and
        /// USER_MANUFACTURER locks level 5 but modifies level 6.
        /// </summary>
        public static List<UserProfile> UserProfiles
        {
            get
            {
                return new List<UserProfile>
                     {
                         new UserProfile     {ProfileIndex = User_DataClass.VALUE_LIST.USER, 
                                              AccessLevel0 = ACCESS_LIST.ACCESS_MODIFY,
                                              AccessLevel1 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel2 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel3 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel4 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel5 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel6 = ACCESS_LIST.ACCESS_LOCK
                                             },
                         new UserProfile     {ProfileIndex = User_DataClass.VALUE_LIST.USER_VIEW,
                                              AccessLevel0 = ACCESS_LIST.ACCESS_MODIFY, 
                                              AccessLevel1 = ACCESS_LIST.ACCESS_VIEW,
                                              AccessLevel2 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel3 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel4 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel5 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel6 = ACCESS_LIST.ACCESS_LOCK
                                             },
                         new UserProfile     {ProfileIndex = User_DataClass.VALUE_LIST.USER_EDIT, 
                                              AccessLevel0 = ACCESS_LIST.ACCESS_MODIFY,
                                              AccessLevel1 = ACCESS_LIST.ACCESS_MODIFY,
                                              AccessLevel2 = ACCESS_LIST.ACCESS_MODIFY,
                                              AccessLevel3 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel4 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel5 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel6 = ACCESS_LIST.ACCESS_LOCK
                                             },
                         new UserProfile     {ProfileIndex = User_DataClass.VALUE_LIST.USER_ADMIN,
                                              AccessLevel0 = ACCESS_LIST.ACCESS_MODIFY, 
                                              AccessLevel1 = ACCESS_LIST.ACCESS_MODIFY,
                                              AccessLevel2 = ACCESS_LIST.ACCESS_MODIFY,
                                              AccessLevel3 = ACCESS_LIST.ACCESS_MODIFY,
                                              AccessLevel4 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel5 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel6 = ACCESS_LIST.ACCESS_LOCK
                                             },
                         new UserProfile     {ProfileIndex = User_DataClass.VALUE_LIST.USER_MANUFACTURER,
                                              AccessLevel0 = ACCESS_LIST.ACCESS_MODIFY, 
                                              AccessLevel1 = ACCESS_LIST.ACCESS_MODIFY,
                                              AccessLevel2 = ACCESS_LIST.ACCESS_MODIFY,
                                              AccessLevel3 = ACCESS_LIST.ACCESS_MODIFY,
                                              AccessLevel4 = ACCESS_LIST.ACCESS_MODIFY,
                                              AccessLevel5 = ACCESS_LIST.ACCESS_LOCK,
                                              AccessLevel6 = ACCESS_LIST.ACCESS_MODIFY
                                             }
                     };
            }
        }



        /// <summary>
        /// Holds one right per level, AccessLevel0 to AccessLevel6, for the profile named by
        /// ProfileIndex.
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



        /// <summary>
        /// LEVEL0 to LEVEL6 have the values 0 to 6, and the USER_ names are aliases that share
        /// those values (USER_ADMIN equals LEVEL3, i.e. 3). Casting a stored int therefore gives
        /// the level directly, and list positions can serve as levels. LEVEL5 and LEVEL6 have no
        /// alias.
        /// </summary>
        public enum ACCESS_LEVEL_LIST
        {
            LEVEL0,
            LEVEL1,
            LEVEL2,
            LEVEL3,
            LEVEL4,
            LEVEL5,
            LEVEL6,

            USER_UNKNOWN = LEVEL0,
            USER_VIEW = LEVEL1,
            USER_EDIT = LEVEL2,
            USER_ADMIN = LEVEL3,
            USER_MANUFACTURER = LEVEL4
        }


        /// <summary>
        /// Values run from 0 to 2 in declaration order, from most to least restricted.
        /// </summary>
        public enum ACCESS_LIST
        {
            ACCESS_LOCK,
            ACCESS_VIEW,
            ACCESS_MODIFY
        }

    }

    [Serializable]
    public class UserNameItem : ISerializable
    {
        private string _Name;
        private string _Password;
        private string _HashValue;
        private AccessLevelClass.ACCESS_LEVEL_LIST _AccessLevel;
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }
        /// <summary>
        /// Private and set only by the deserialization constructor, so items built in code
        /// serialize it as null.
        /// </summary>
        private string Password
        {
            get
            {
                return this._Password;
            }
            set
            {
                this._Password = value;
            }
        }
        public string HashValue
        {
            get
            {
                return this._HashValue;
            }
            set
            {
                this._HashValue = value;
            }
        }
        public AccessLevelClass.ACCESS_LEVEL_LIST AccessLevel
        {
            get
            {
                return this._AccessLevel;
            }
            set
            {
                this._AccessLevel = value;
            }
        }

        public UserNameItem()
        {
        }

        /// <summary>
        /// Reads the same four keys that GetObjectData writes; renaming a key on only one side
        /// breaks reading of data already serialized.
        /// </summary>
        protected UserNameItem(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentException("info");
            }
            this.Name = (string)info.GetString("Name");
            this.Password = (string)info.GetString("Password");
            this.HashValue = (string)info.GetString("HashValue");
            this.AccessLevel = (AccessLevelClass.ACCESS_LEVEL_LIST)info.GetInt32("AccessLevel");
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", this.Name);
            info.AddValue("Password", this.Password);
            info.AddValue("HashValue", this.HashValue);
            info.AddValue("AccessLevel", this.AccessLevel);
        }

        /// <summary>
        /// Derives 20 bytes with PBKDF2 (Rfc2898DeriveBytes, 1000 iterations) from the password and
        /// a fixed salt, then formats them as hex. BitConverter yields pairs such as "0A-1B-…", and
        /// removing the dashes leaves 40 uppercase hex characters. The fixed salt makes the result
        /// depend only on the password, which is why stored hashes can be compared by plain string
        /// equality.
        /// </summary>
        public static string Generate2HashValue(string password)
        {
            byte[] salt = System.Text.Encoding.ASCII.GetBytes("EA15EA16");
            int iterations = 1000;
            var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations);
            byte[] byteResult = pbkdf2.GetBytes(20);
            string hashResult = BitConverter.ToString(byteResult).Replace("-", ""); //Remove '-'
            return hashResult;
        }

        /// <summary>
        /// Hashes the typed password the same way and compares with case-sensitive string equality,
        /// so it only matches a HashValue in the same uppercase hex format.
        /// </summary>
        private bool ComparePasswordWithHashValue(string password)
        {
            string textBoxHash = Generate2HashValue(password);
            return (textBoxHash == this.HashValue);

        }
    }

    public class LoginNames
    {
        private List<UserNameItem> login;

        /// <summary>
        /// Copies the references into a new list, so later adds or removals on users do not show
        /// here, while edits to the items themselves do.
        /// </summary>
        public LoginNames(List<UserNameItem> users)
        {
            this.login = new List<UserNameItem>();
            foreach (var user in users)
            {
                this.login.Add(user);
            }
        }

        public bool CompareLogin()
        {
            return true;
        }

    }

    class UserNames
    {
        /// <summary>
        /// Starts empty; GetUserNames returns no items until SetStandardPasswords has run.
        /// </summary>
        private List<UserNameItem> MyUsers = new List<UserNameItem>();

        public UserNames()
        {
        }

        /// <summary>
        /// Returns the live list; because SetStandardPasswords replaces the field, a list obtained
        /// earlier keeps the old items.
        /// </summary>
        public List<UserNameItem> GetUserNames()
        {
            return MyUsers;
        }

        /// <summary>
        /// Builds one item per entry of User_DataClass.DataItemsDefines and uses the same index i
        /// into DEFALUT_PASSWORDS and GetUserLevel, so both need an entry for every index of
        /// DataItemsDefines. The password entry is stored in HashValue as it is, without
        /// Generate2HashValue. Returns true in every case.
        /// </summary>
        public bool SetStandardPasswords()
        {
            MyUsers = new List<UserNameItem>();
            for (int i = 0; i < User_DataClass.DataItemsDefines.Count; i++)
            {
                UserNameItem userItem = new UserNameItem();
                ComboBoxBaseClass.DataItem dataItem = User_DataClass.DataItemsDefines.ElementAt<ComboBoxBaseClass.DataItem>(i);

                userItem.Name = dataItem.DisplayName;
                userItem.HashValue = User_DataClass.DEFALUT_PASSWORDS[i];
                userItem.AccessLevel = (AccessLevelClass.ACCESS_LEVEL_LIST)User_DataClass.GetUserLevel(i);
                MyUsers.Add(userItem);
            }
            return true;
        }

    }
}
