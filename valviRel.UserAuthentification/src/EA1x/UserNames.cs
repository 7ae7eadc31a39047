/*
 * Builds the default EA1x user table. SetStandardPasswords replaces the list with one UserNameItem
 * per entry of User_DataClass.DataItemsDefines, pairing entry i with DEFALUT_PASSWORDS[i] and
 * GetUserLevel(i). GetUserNames hands out that list.
 */
using System.Collections.Generic;
using System.Linq;

namespace valviRel.UserAuthentification.EA1x
{
    class UserNames
    {
        List<UserNameItem> MyUsers = new List<UserNameItem>();
        public UserNames()
        {
        }

        /// <summary>
        /// Returns the field itself, not a copy; a later SetStandardPasswords assigns a new list,
        /// so a list fetched earlier keeps the old entries.
        /// </summary>
        public List<UserNameItem> GetUserNames()
        {
            return MyUsers;
        }
        

        /// <summary>
        /// write all standard values for login
        /// </summary>
        /// <returns></returns>
        public bool SetStandardPasswords()
        {
            MyUsers = new List<UserNameItem>();
            // Indexes DEFALUT_PASSWORDS by the same position, so that list must be at least as
            // long as DataItemsDefines or DEFALUT_PASSWORDS[i] throws; both hold six entries.
            for (int i = 0; i < User_DataClass.DataItemsDefines.Count; i++)
            {
                var newUser = new UserNameItem();
                var item = User_DataClass.DataItemsDefines.ElementAt(i);
                newUser.Name = item.DisplayName;
                newUser.HashValue = User_DataClass.DEFALUT_PASSWORDS[i];
                // GetUserLevel yields the base class's VALUE_LIST, and only its number carries
                // over into ACCESS_LEVEL_LIST, so entry 3 gets the level numbered 3.
                newUser.AccessLevel = (AccessLevelClass.ACCESS_LEVEL_LIST)User_DataClass.GetUserLevel(i);
                MyUsers.Add(newUser);
            }
            return true;
        }
    }
}
