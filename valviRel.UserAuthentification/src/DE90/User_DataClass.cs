/*
 * Lists the six DE90 user levels for a combo box, each as a row with a localisation key, a name
 * and a value, and maps between row positions, level values and localised names. GetDisplayNames
 * and GetDisplayName(int) translate the keys by position, GetDisplayName(VALUE_LIST) first
 * searches for the row that holds a value, and GetUserLevel goes from a position back to a value.
 */
using valviRel.common_lib.Model;
using System.Collections.Generic;

namespace valviRel.UserAuthentification.DE90
{
    public class User_DataClass:ComboBoxBaseClass
    {
        /// <summary>
        /// Entry i of the result is the translated text of DataItemsDefines[i], so it lines up with
        /// the combo box positions.
        /// </summary>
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
        /// Holds six plain-text entries, as many as DataItemsDefines has rows.
        /// </summary>
        public static List<string> DEFAULT_PASSWORDS = new List<string>() { "", "000", "000", "000", "000", "401" };
        public enum VALUE_LIST
        {
            USER = 256,
            USER_1 = 257,
            USER_2 = 258,
            USER_3 = 259,
            USER_ADMIN = 260,
            USER_MANUFACTURER = 261,
            /// <summary>
            /// The values 513 to 516 have no row in DataItemsDefines, so GetDisplayName returns an
            /// empty string for them.
            /// </summary>
            USER_VALVIREL_VIEW = 513,
            USER_VALVIREL_EDIT = 514,
            USER_VALVIREL_ADMIN = 515,
            USER_VALVIREL_MANUFACTURER = 516,
            // names valviRel gives the manufacturer level (MainWindowViewModel.IsRecoveryEnabled)
            ManufacturerClosedWindow = USER_MANUFACTURER,
            ManufacturerOpenWindow = USER_MANUFACTURER,
            ServiceClosedWindow = USER_MANUFACTURER,
            ServiceOpenWindow = USER_MANUFACTURER
        };
        public static List<DataItem> DataItemsDefines =new List<DataItem>
        {
            new DataItem(){DisplayName="LOGIN_DE90_NAME_UNKNOWN",Name="USER",Value= (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.USER },
            new DataItem(){DisplayName="LOGIN_DE90_NAME_USER1",Name="USER_1",Value= (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.USER_1 },
            new DataItem(){DisplayName="LOGIN_DE90_NAME_USER2",Name="USER_2",Value= (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.USER_2 },
            new DataItem(){DisplayName="LOGIN_DE90_NAME_USER3",Name="USER_3",Value= (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.USER_3 },
            new DataItem(){DisplayName="LOGIN_DE90_NAME_ADMIN",Name="USER_ADMIN",Value= (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.USER_ADMIN },
            new DataItem(){DisplayName="LOGIN_DE90_NAME_MANUFACTURER",Name="MANUFACTURER",Value= (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.USER_MANUFACTURER },
        };
        public static string GetDisplayName(VALUE_LIST index)
        {
            // FindIndex returns -1 when no row holds the value, which makes the int overload fail
            // inside its try and return an empty string; USER_ADMIN (260) finds row 4 and gives
            // the translated LOGIN_DE90_NAME_ADMIN.
            return GetDisplayName(DataItemsDefines.FindIndex(item => item.Value == (ComboBoxBaseClass.VALUE_LIST)index));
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
            // Takes a row position, not a level value, and has no range guard: 5 gives
            // USER_MANUFACTURER (261), while 6 throws ArgumentOutOfRangeException.
            return (VALUE_LIST)DataItemsDefines[UserIndex].Value;

        }
    }
}
