/*
 * Lists the five valviRel user levels for a combo box, maps between positions, level values and
 * localised names, and keeps a list of default password hashes. Because each VALUE_LIST value
 * equals the position of its row in DataItemsDefines, GetDisplayName(VALUE_LIST) can cast the
 * value straight to an index.
 */
using valviRel.common_lib.Model;
using System.Collections.Generic;

namespace valviRel.UserAuthentification.valviRel
{
    public class User_DataClass:ComboBoxBaseClass
    {
        public static List<string> GetDisplayNames()
        {
            List<string> resultList = new List<string>();

            foreach (var item in DataItemsDefines)
            {
                resultList.Add(Localisation.Localisation.GetString(item.DisplayName));
            }
            return resultList;
        }
        /// <summary>
        /// Each entry is the output of UserNameItem.Generate2HashValue, computed once when the
        /// static fields initialise, so the list holds hash strings rather than plain text; it has
        /// six entries, one more than DataItemsDefines has rows.
        /// </summary>
        public static List<string> DEFALUT_PASSWORDS = new List<string>() 
        { UserNameItem.Generate2HashValue(""),
            UserNameItem.Generate2HashValue("123"), // View
            UserNameItem.Generate2HashValue("1234"),// Edit
            UserNameItem.Generate2HashValue("12345"), // Admin
            UserNameItem.Generate2HashValue("974212"), // Manufacturer
            UserNameItem.Generate2HashValue("")}; // Supervisor
        public enum VALUE_LIST
        {
            USER = 0,
            USER_VIEW = 1,
            USER_EDIT = 2,
            USER_ADMIN = 3,
            USER_MANUFACTURER = 4,
            // names valviRel gives the manufacturer level (MainWindowViewModel.IsRecoveryEnabled)
            Manufactor_Mode = USER_MANUFACTURER,
            /// <summary>
            /// Both aliases equal 4, so they resolve to the manufacturer row and its display name.
            /// </summary>
            Service_Mode = USER_MANUFACTURER
        };
        public static List<DataItem> DataItemsDefines =new List<DataItem>
        {
            new DataItem(){DisplayName="LOGIN_VALVIREL_NAME_UNKNOWN",Name="USER",Value= (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.USER },
            new DataItem(){DisplayName="LOGIN_VALVIREL_NAME_VIEW",Name="USER_VIEW",Value= (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.USER_VIEW },
            new DataItem(){DisplayName="LOGIN_VALVIREL_NAME_EDIT",Name="USER_EDIT",Value= (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.USER_EDIT },
            new DataItem(){DisplayName="LOGIN_VALVIREL_NAME_ADMIN",Name="USER_ADMIN",Value= (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.USER_ADMIN },
            new DataItem(){DisplayName="LOGIN_VALVIREL_NAME_MANUFACTURER",Name="MANUFACTURER",Value= (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.USER_MANUFACTURER },

        };
        public static string GetDisplayName(VALUE_LIST index)
        {
            // Relies on the values 0 to 4 matching the row positions; a cast of any other value
            // lands outside the list, and the int overload then returns an empty string.
            return GetDisplayName((int)index);
        }
        public static string GetDisplayName(int index)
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

        public static VALUE_LIST GetUserLevel(int UserIndex)
        {
            // Position and value coincide here, so 3 returns USER_ADMIN; positions outside 0 to 4
            // throw ArgumentOutOfRangeException.
            return (VALUE_LIST)DataItemsDefines[UserIndex].Value;

        }
    }
}
