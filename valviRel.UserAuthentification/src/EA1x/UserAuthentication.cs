/*
 * Keeps the six fixed login accounts and the logged-in user, and stores all of their persistent
 * state in Settings. The constructor first builds ValidUsers from the stored hashes, or from
 * hashes of the default passwords when none are stored, and then rebuilds the current user from
 * Settings. List position equals access level (0 to 5), and SavePasswords, ComparePasswords and
 * SaveValidUsers all index the list by that position, so the order of the Add calls in
 * LoadValidUsers must stay as it is. SavePasswords and the CurrentUser setter write their changes
 * straight back to Settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using valviRel.Application_Settings;
using valviRel.UserAuthentification.valviRel;

namespace valviRel.UserAuthentification.EA1x
{
    [Serializable]
    public class UserAuthentication : ISerializable
    {
        /// <summary>
        /// Holds six entries after LoadValidUsers, where index n is the entry with LEVELn; the
        /// other methods index into it without checking its length.
        /// </summary>
        private List<UserNameItem> ValidUsers;
        private UserNameItem _CurrentUser;


        public UserAuthentication()
        {
            LoadValidUsers();
            LoadCurrentUser();
        }

        /// <summary>
        /// Restores only ValidUsers, matching what GetObjectData writes; _CurrentUser is left null
        /// and Settings are not read here.
        /// </summary>
        protected UserAuthentication(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentException("info");
            }
            ValidUsers = (List<UserNameItem>)info.GetValue("ValidUsers", typeof(List<UserNameItem>));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ValidUsers", ValidUsers);
        }

        /// <summary>
        /// Copies the name and hash of each of the six entries into their Settings pair, the
        /// manufacturer entry included; a list with fewer than six entries throws
        /// ArgumentOutOfRangeException at the first missing index.
        /// </summary>
        private void SaveValidUsers()
        {
            if(ValidUsers != null)
            {
                var item = ValidUsers[(int)AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL0];
                Settings.LoginPWD_UnknownUser = item.HashValue;
                Settings.LoginUserName_Unknown = item.Name;
                
                item = ValidUsers[(int)AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL1];
                Settings.LoginPWD_User = item.HashValue;
                Settings.LoginUserName_User = item.Name;

                item = ValidUsers[(int)AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL2];
                Settings.LoginPWD_Expert = item.HashValue;
                Settings.LoginUserName_Expert = item.Name;

                item = ValidUsers[(int)AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL3];
                Settings.LoginPWD_Admin = item.HashValue;
                Settings.LoginUserName_Admin = item.Name;

                item = ValidUsers[(int)AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL4];
                Settings.LoginPWD_Manufacturer = item.HashValue;
                Settings.LoginUserName_Manufacturer = item.Name;

                item = ValidUsers[(int)AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL5];
                Settings.LoginPWD_Supervisor = item.HashValue;
                Settings.LoginUserName_Supervisor = item.Name;
            }
        }

        /// <summary>
        /// Expects at least four hashes, mapped as passwords[0..3] to the user, expert, admin and
        /// supervisor entries (indices 1, 2, 3 and 5), in the same order ComparePasswords uses; the
        /// unknown-user and manufacturer entries stay unchanged. Because UserNameItem is a class,
        /// setting HashValue already changes the list entry, and SetValidUser puts the same
        /// reference back at its own index before SaveValidUsers persists all six.
        /// </summary>
        public void SavePasswords(List<string> passwords)
        {
            var item = ValidUsers[1];
            item.HashValue = passwords[0];
            SetValidUser(item);
            item = ValidUsers[2];
            item.HashValue = passwords[1];
            SetValidUser(item);
            item = ValidUsers[3];
            item.HashValue = passwords[2];
            SetValidUser(item);
            item = ValidUsers[5];
            item.HashValue = passwords[3];
            SetValidUser(item);
            SaveValidUsers();
        }

        /// <summary>
        /// Replaces the entry at the position equal to the user's access level; a level at or
        /// beyond the list length is skipped without notice, e.g. LEVEL6 with six entries.
        /// </summary>
        private void SetValidUser(UserNameItem user)
        {
            if ((int)user.AccessLevel < ValidUsers.Count)
            {
                ValidUsers[(int)user.AccessLevel] = user;
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch, so any unsaved change made to ValidUsers through
        /// GetValidUsers is discarded.
        /// </summary>
        private void LoadValidUsers()
        {
            ValidUsers = new List<UserNameItem>();

            var item = new UserNameItem();
            item.Name = "LOGIN_EA1X_NAME_UNKNOWN";

            item.HashValue = Settings.LoginPWD_UnknownUser;
            // An empty stored hash means nothing was saved yet, so the hash of the default
            // password is used; the same fallback repeats for each level below except the
            // manufacturer.
            if (item.HashValue == "")
            {
                item.HashValue = UserNameItem.Generate2HashValue(Settings.DefaultLoginPWD_UnknownUser);
            }

            item.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL0;
            ValidUsers.Add(item);
            item = new UserNameItem();
            item.Name = "LOGIN_EA1X_NAME_USER";

            item.HashValue = Settings.LoginPWD_User;
            if (item.HashValue == "")
            {
                item.HashValue = UserNameItem.Generate2HashValue(Settings.DefaultLoginPWD_User);
            }

            item.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL1;
            ValidUsers.Add(item);
            item = new UserNameItem();
            item.Name = "LOGIN_EA1X_NAME_EXPERT";

            item.HashValue = Settings.LoginPWD_Expert;
            if(item.HashValue == "")
            {
                item.HashValue = UserNameItem.Generate2HashValue(Settings.DefaultLoginPWD_Expert);
            }
            item.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL2;
            ValidUsers.Add(item);
            item = new UserNameItem();
            item.Name = "LOGIN_EA1X_NAME_ADMIN";
            item.HashValue = Settings.LoginPWD_Admin;
            if (item.HashValue == "")
            {
                item.HashValue = UserNameItem.Generate2HashValue(Settings.DefaultLoginPWD_Admin);
            }
            item.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL3;
            ValidUsers.Add(item);

            //Manufacturer
            item = new UserNameItem();
            item.Name = "LOGIN_EA1X_NAME_MANUFACTURER";
            // The manufacturer hash is always computed from the default password here;
            // Settings.LoginPWD_Manufacturer is written by SaveValidUsers and SetDefaultPasswords
            // but not read.
            item.HashValue = UserNameItem.Generate2HashValue(Settings.DefaultLoginPWD_Manufacturer);
            item.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL4;
            ValidUsers.Add(item);

            //Supervisor
            item = new UserNameItem();
            item.Name = "LOGIN_EA1X_NAME_SUPERVISOR";
            item.HashValue = Settings.LoginPWD_Supervisor;
            if (item.HashValue == "")
            {
                item.HashValue = UserNameItem.Generate2HashValue(Settings.DefaultLoginPWD_Supervisor);
            }
            item.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL5;
            ValidUsers.Add(item);
        }


        /// <summary>
        /// Returns the live list, so callers can change entries in place; such changes reach
        /// Settings only when SavePasswords later calls SaveValidUsers.
        /// </summary>
        public List<UserNameItem> GetValidUsers
        {
            get
            {
                return ValidUsers;
            }
        }


        public UserNameItem CurrentUser
        {
            get { return this._CurrentUser; }
            set
            {
                // Compared by reference, so assigning a new object with equal contents still
                // writes Settings; a differing value must be non-null, because its members are
                // read right away.
                if (value != this._CurrentUser)
                {
                    this._CurrentUser = value;
                    Settings.CurrentUserName = CurrentUser.Name;
                    Settings.CurrentPassword = CurrentUser.HashValue;
                    Settings.AccessLevelIndex = (int)CurrentUser.AccessLevel;
                }
            }
        }

        /// <summary>
        /// Always assigns a new object, so the setter runs and writes the same values back to
        /// Settings; a stored AccessLevelIndex outside the enum range is cast without a check.
        /// </summary>
        public void LoadCurrentUser()
        {
            CurrentUser = new UserNameItem
            {
                Name = Settings.CurrentUserName,
                HashValue = Settings.CurrentPassword,
                AccessLevel = (AccessLevelClass.ACCESS_LEVEL_LIST)Settings.AccessLevelIndex
            };
        }

        public AccessLevelClass.ACCESS_LEVEL_LIST AccessLevelIndex_obsolet
        {
            get
            {
                // Falls back to LEVEL0 when no current user is set, as after deserialization.
                if (this.CurrentUser != null)
                {
                    return this.CurrentUser.AccessLevel;
                }
                return AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL0;
            }
        }



        /// <summary>
        /// Compares the stored hashes at indices 1, 2, 3 and 5 with device_passwords[0..3], the
        /// order SavePasswords uses. Any count other than four skips the comparison and returns
        /// true; with four entries, a single mismatch makes the result false.
        /// </summary>
        public bool ComparePasswords(List<string> device_passwords)
        {
            bool res = true;
            //Eigentlich sollten die Listen genau gleich sein und die Namen am Geräteund an der Software identisch sein.
            if(device_passwords.Count == 4)
            {
                res &= (ValidUsers[1].HashValue == device_passwords[0]);
                res &= (ValidUsers[2].HashValue == device_passwords[1]);
                res &= (ValidUsers[3].HashValue == device_passwords[2]);
                res &= (ValidUsers[5].HashValue == device_passwords[3]);
            }
            return res;
        }

        /// <summary>
        /// Overwrites all six stored hashes with default-password hashes and then reloads
        /// ValidUsers from them; the current user and its stored password are not touched.
        /// </summary>
        public void SetDefaultPasswords()
        {
            Settings.LoginPWD_UnknownUser = UserNameItem.Generate2HashValue(Settings.DefaultLoginPWD_UnknownUser);
            Settings.LoginPWD_User = UserNameItem.Generate2HashValue(Settings.DefaultLoginPWD_User);
            Settings.LoginPWD_Expert = UserNameItem.Generate2HashValue(Settings.DefaultLoginPWD_Expert);
            Settings.LoginPWD_Admin = UserNameItem.Generate2HashValue(Settings.DefaultLoginPWD_Admin);
            Settings.LoginPWD_Supervisor = UserNameItem.Generate2HashValue(Settings.DefaultLoginPWD_Supervisor);
            Settings.LoginPWD_Manufacturer = UserNameItem.Generate2HashValue(Settings.DefaultLoginPWD_Manufacturer);
            LoadValidUsers();
        }
    }
}
