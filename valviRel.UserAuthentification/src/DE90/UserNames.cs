/*
 * Builds a user list with one item per entry of User_DataClass.DataItemsDefines, pairing each
 * display name with the default password and user level at the same index.
 */
using System.Collections.Generic;
using System.Linq;

namespace valviRel.UserAuthentification.DE90
{
    class UserNames
    {
        List<UserNameItem> MyUsers = new List<UserNameItem>();
        public UserNames()
        {

        }


        public List<UserNameItem> GetUserNames()
        {
            return MyUsers;
        }

        /// <summary>
        /// Replaces the list, so a list returned earlier by GetUserNames is not updated.
        /// DEFAULT_PASSWORDS needs at least as many entries as DataItemsDefines. Always returns
        /// true.
        /// </summary>
        bool GetStandardPasswords()
        {
            MyUsers = new List<UserNameItem>();

            for (int i = 0; i < User_DataClass.DataItemsDefines.Count; i++)
            {
                UserNameItem un = new UserNameItem();
                var di = User_DataClass.DataItemsDefines.ElementAt(i);

                un.Name = di.DisplayName;
                un.Password = User_DataClass.DEFAULT_PASSWORDS[i];
                un.AccessLevel = (AccessLevelClass.ACCESS_LEVEL_LIST)User_DataClass.GetUserLevel(i); ;
                MyUsers.Add(un);
            }

            return true;
        }
    }
}
