/*
 * Defines the EA1x user table shared by the login code. DataItemsDefines lists the six device
 * users in index order, DEFALUT_PASSWORDS holds one default hash per entry at the same position,
 * and the static helpers turn an index into a localized display name or a user level. Positions in
 * DataItemsDefines equal the VALUE_LIST numbers 0–5, and the helpers use the index directly as a
 * list position, so the order of both lists matters.
 */
using System;
using System.Collections.Generic;
using System.Text;

using valviRel.Localisation;

namespace valviRel.UserAuthentification.EA1x
{
    public class User_DataClass : common_lib.Model.ComboBoxBaseClass
    {
        /// <summary>
        /// The hashes are produced once, when the class is first used; entry i belongs to
        /// DataItemsDefines[i], so adding a user means adding a hash at the same position.
        /// </summary>
        public static List<string> DEFALUT_PASSWORDS = new List<string>() {
            UserNameItem.Generate2HashValue(""), 
            UserNameItem.Generate2HashValue("123"), 
            UserNameItem.Generate2HashValue("1234"), 
            UserNameItem.Generate2HashValue("12345"), 
            UserNameItem.Generate2HashValue("974207"), 
            UserNameItem.Generate2HashValue("654321")
        };


        // User Indices
        //      must be equal with the target (gcprog)
        public enum VALUE_LIST
        {
            /// <summary>
            /// Values 0–5 match positions in DataItemsDefines and the EA1x values of
            /// LoginUserClass.AccessLevels; 513–516 match the VALVIREL values there and have no
            /// entry in DataItemsDefines.
            /// </summary>
            USER = 0,
            USER_VIEW,
            USER_EXPERT,
            USER_ADMIN,
            USER_MANUFACTURER,
            USER_SUPERVISOR,
            USER_VALVIREL_VIEW = 513,
            USER_VALVIREL_EDIT = 514,
            USER_VALVIREL_ADMIN = 515,
            USER_VALVIREL_MANUFACTURER = 516
        }


        /// <summary>
        /// DisplayName holds a localisation key that GetDisplayNames and GetDisplayName pass to
        /// Localisation.GetString; Value is the VALUE_LIST number cast into the base class's
        /// VALUE_LIST.
        /// </summary>
        public static List<DataItem> DataItemsDefines = new List<DataItem>(){
            new DataItem { DisplayName = "LOGIN_EA1X_NAME_UNKNOWN", Name = "USER",
                Value = (common_lib.Model.ComboBoxBaseClass.VALUE_LIST)User_DataClass.VALUE_LIST.USER, 
                },
            new DataItem { DisplayName = "LOGIN_EA1X_NAME_USER", Name = "USER_VIEW", 
                Value = (common_lib.Model.ComboBoxBaseClass.VALUE_LIST)User_DataClass.VALUE_LIST.USER_VIEW, 
                } ,
            new DataItem { DisplayName = "LOGIN_EA1X_NAME_EXPERT", Name = "USER_EXPERT", 
                Value = (common_lib.Model.ComboBoxBaseClass.VALUE_LIST)User_DataClass.VALUE_LIST.USER_EXPERT,
                },
            new DataItem { DisplayName = "LOGIN_EA1X_NAME_ADMIN", Name = "USER_ADMIN", 
                Value = (common_lib.Model.ComboBoxBaseClass.VALUE_LIST)User_DataClass.VALUE_LIST.USER_ADMIN,

                } ,
            new DataItem { DisplayName = "LOGIN_EA1X_NAME_MANUFACTURER", Name = "MANUFACTURER", 
                Value = (common_lib.Model.ComboBoxBaseClass.VALUE_LIST)User_DataClass.VALUE_LIST.USER_MANUFACTURER, 
                },
            new DataItem { DisplayName = "LOGIN_EA1X_NAME_SUPERVISOR", Name = "USER_SUPERVISOR", 
                Value = (common_lib.Model.ComboBoxBaseClass.VALUE_LIST)User_DataClass.VALUE_LIST.USER_SUPERVISOR, 
                },

        };



        /// <summary>
        /// Returns one localized name per entry in list order, so position i of the result matches
        /// user index i.
        /// </summary>
        public static List<String> GetDisplayNames()
        {
            List<string> res = new List<string>();
            foreach (var item in DataItemsDefines)
            {
                res.Add(Localisation.Localisation.GetString(item.DisplayName));
            }

            return res;
        }

        public static  string GetDisplayName(common_lib.Model.ComboBoxBaseClass.VALUE_LIST index)
        {
            return GetDisplayName((int)index);
        }
        /// <summary>
        /// Any failure, such as an index outside 0–5, gives an empty string instead of an
        /// exception; for example index 513 (USER_VALVIREL_VIEW) lies past the six entries and
        /// returns "".
        /// </summary>
        public static  string GetDisplayName(int index)
        {
            try
            {
                return Localisation.Localisation.GetString(DataItemsDefines[index].DisplayName);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Unlike GetDisplayName there is no catch here, so an index outside 0–5 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static common_lib.Model.ComboBoxBaseClass.VALUE_LIST GetUserLevel(int UserIndex)
        {        
            return DataItemsDefines[UserIndex].Value;
        }

    }
}
