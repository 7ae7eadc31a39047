/*
 * Keeps the six DE90 login accounts (unknown user, User1 to User3, admin and manufacturer) in a
 * list ordered by access level LEVEL0 to LEVEL5, and tracks the current user. The constructor
 * fills the list from DE90_User.Default, using default passwords where a stored one is empty. It
 * then rebuilds the current user from settings, and the CurrentUser setter writes that user
 * straight back. SavePasswords edits list entries in place and persists all six name/password
 * pairs. SetDefaultPasswords resets the stored passwords and reloads the list. Serialization
 * carries only the list.
 */
using valviRel.UserAuthentification.Properties;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace valviRel.UserAuthentification.DE90
{
    [Serializable]
    public class UserAuthentication : ISerializable
    {
        /// <summary>
        /// Fixed positions: 0 unknown user, 1 to 3 User1 to User3, 4 admin, 5 manufacturer.
        /// SaveValidUsers, SavePasswords and ComparePasswords index these slots directly and need
        /// all six entries.
        /// </summary>
        private List<UserNameItem> ValidUsers;
        private UserNameItem _CurrentUser;
        public UserAuthentication()
        {
            LoadValidUsers();
            LoadCurrentUser();
        }

        // This constructor is needed because the class
        // implements ISerializable, provide a constructor
        // that's the reciprocal to GetObjectData
        protected UserAuthentication(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentException("info");

            // Only the user list is restored, so _CurrentUser stays null and
            // AccessLevelIndex_obsolet reports LEVEL0 until CurrentUser is set.
            ValidUsers = (List<UserNameItem>)info.GetValue("ValidUsers", typeof(List<UserNameItem>));
        }
        // Implement this method to serialize data. The method is called 
        // on serialization.
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ValidUsers", ValidUsers);
        }
        /// <summary>
        /// Writes the password and name of each entry to its fixed settings slot, then saves. A
        /// list with fewer than six entries throws ArgumentOutOfRangeException before Save is
        /// reached.
        /// </summary>
        void SaveValidUsers()
        {
            UserNameItem user = null;
            if (ValidUsers != null)
            {
                user = ValidUsers[0];
                DE90_User.Default.LoginPWD_UnknownUser = user.Password;
                DE90_User.Default.LoginUserName_Unknown = user.Name;

                user = ValidUsers[1];
                DE90_User.Default.LoginPWD_User1 = user.Password;
                DE90_User.Default.LoginUserName_User1 = user.Name;

                user = ValidUsers[2];
                DE90_User.Default.LoginPWD_User2 = user.Password;
                DE90_User.Default.LoginUserName_User2 = user.Name;

                user = ValidUsers[3];
                DE90_User.Default.LoginPWD_User3 = user.Password;
                DE90_User.Default.LoginUserName_User3 = user.Name;

                user = ValidUsers[4];
                DE90_User.Default.LoginPWD_Admin = user.Password;
                DE90_User.Default.LoginUserName_Admin = user.Name;

                user = ValidUsers[5];
                DE90_User.Default.LoginPWD_Manufacturer = user.Password;
                DE90_User.Default.LoginUserName_Manufacturer = user.Name;

                DE90_User.Default.Save();
            }
        }
        /// <summary>
        /// Maps passwords[0..4] onto entries 1..5, so the unknown user keeps its password. For
        /// example, {"a","b","c","d","e"} gives User1 "a" and the manufacturer "e". At least five
        /// strings are needed. Each entry is changed in place, then put back at its access-level
        /// index, and SaveValidUsers persists all six.
        /// </summary>
        public void SavePasswords(List<string> passwords)
        {
            UserNameItem un = ValidUsers[1];
            un.Password = passwords[0];
            SetValidUser(un);
            un = ValidUsers[2];
            un.Password = passwords[1];
            SetValidUser(un);
            un = ValidUsers[3];
            un.Password = passwords[2];
            SetValidUser(un);
            un = ValidUsers[4];
            un.Password = passwords[3];
            SetValidUser(un);
            un = ValidUsers[5];
            un.Password = passwords[4];
            SetValidUser(un);
            SaveValidUsers();
        }

        /// <summary>
        /// Replaces the entry at the index given by the item's access level cast to int. Items
        /// whose level is not below Count are ignored.
        /// </summary>
        private void SetValidUser(UserNameItem user)
        {
            if ((int)user.AccessLevel < ValidUsers.Count)
            {
                ValidUsers[(int)user.AccessLevel] = user;
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch, discarding earlier edits. Name holds a localisation key,
        /// not display text. A stored password equal to the empty string is replaced by its
        /// configured default. The manufacturer always takes its default password and never reads
        /// LoginPWD_Manufacturer.
        /// </summary>
        private void LoadValidUsers()
        {
            ValidUsers = new List<UserNameItem>();

            UserNameItem un = new UserNameItem();
            un.Name = "LOGIN_DE90_NAME_UNKNOWN";
            un.Password = DE90_User.Default.LoginPWD_UnknownUser;
            if (un.Password == "")
            {
                un.Password = DE90_User.Default.DefaultLoginPWD_UnknownUser;
            }
            un.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL0;
            ValidUsers.Add(un);

            un = new UserNameItem();
            un.Name = "LOGIN_DE90_NAME_USER1";
            un.Password = DE90_User.Default.LoginPWD_User1;
            if (un.Password == "")
            {
                un.Password = DE90_User.Default.DefaultLoginPWD_User1;
            }
            un.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL1;
            ValidUsers.Add(un);

            un = new UserNameItem();
            un.Name = "LOGIN_DE90_NAME_USER2";
            un.Password = DE90_User.Default.LoginPWD_User2;
            if (un.Password == "")
            {
                un.Password = DE90_User.Default.DefaultLoginPWD_User2;
            }
            un.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL2;
            ValidUsers.Add(un);

            un = new UserNameItem();
            un.Name = "LOGIN_DE90_NAME_USER3";
            un.Password = DE90_User.Default.LoginPWD_User3;
            if (un.Password == "")
            {
                un.Password = DE90_User.Default.DefaultLoginPWD_User3;
            }
            un.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL3;
            ValidUsers.Add(un);

            un = new UserNameItem();
            un.Name = "LOGIN_DE90_NAME_ADMIN";
            un.Password = DE90_User.Default.LoginPWD_Admin;
            if (un.Password == "")
            {
                un.Password = DE90_User.Default.DefaultLoginPWD_Admin;
            }
            un.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL4;
            ValidUsers.Add(un);

            un = new UserNameItem();
            un.Name = "LOGIN_DE90_NAME_MANUFACTURER";
            un.Password = DE90_User.Default.DefaultLoginPWD_Manufacturer;
            un.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL5;
            ValidUsers.Add(un);
        }
        public List<UserNameItem> GetValidUsers
        {
            get { return ValidUsers; }
        }
        /// <summary>
        /// The setter acts only when the new value differs by != from the held one. It then copies
        /// name, password and access level into the settings and saves. LoadCurrentUser passes a
        /// fresh object, so it always writes.
        /// </summary>
        public UserNameItem CurrentUser
        {
            get { return _CurrentUser; }
            set
            {
                if (value != _CurrentUser)
                {
                    _CurrentUser = value;
                    DE90_User.Default.CurrentUserName = CurrentUser.Name;
                    DE90_User.Default.CurrentPassword = CurrentUser.Password;
                    DE90_User.Default.AccessLevelIndex = (int)CurrentUser.AccessLevel;
                    DE90_User.Default.Save();
                }
            }
        }

        /// <summary>
        /// Rebuilds the current user from the persisted values, casting the stored int back to the
        /// enum without a range check.
        /// </summary>
        public void LoadCurrentUser()
        {
            CurrentUser = new UserNameItem()
            {
                Name = DE90_User.Default.CurrentUserName,
                Password = DE90_User.Default.CurrentPassword,
                AccessLevel = (AccessLevelClass.ACCESS_LEVEL_LIST)DE90_User.Default.AccessLevelIndex,
            };
        }

        /// <summary>
        /// The getter falls back to LEVEL0 when there is no current user. The setter selects the
        /// list entry at that level's index (e.g. LEVEL2 selects User2), persists it and ignores
        /// out-of-range values.
        /// </summary>
        public AccessLevelClass.ACCESS_LEVEL_LIST AccessLevelIndex_obsolet
        {
            get
            {
                if (CurrentUser != null)
                    return CurrentUser.AccessLevel;
                else
                    return AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL0;
            }
            set
            {
                int locAccessLevelIndex = (int)value;
                if ((locAccessLevelIndex >= 0) && (locAccessLevelIndex < ValidUsers.Count))
                {
                    CurrentUser = ValidUsers[locAccessLevelIndex];
                }
            }
        }

        /// <summary>
        /// Returns false only when exactly five passwords are given and one of entries 1 to 4
        /// differs from device_passwords[0..3]. The fifth string is not compared, and any other
        /// count returns true.
        /// </summary>
        public Boolean ComparePasswords(List<string> device_passwords)
        {
            Boolean Is_Equal = true;

            if (device_passwords.Count == 5)
            {
                Is_Equal &= ValidUsers[1].Password == device_passwords[0];
                Is_Equal &= ValidUsers[2].Password == device_passwords[1];
                Is_Equal &= ValidUsers[3].Password == device_passwords[2];
                Is_Equal &= ValidUsers[4].Password == device_passwords[3];
            }
            return Is_Equal;
        }

        /// <summary>
        /// Overwrites the six stored user names with the localised texts for the keys that
        /// LoadValidUsers uses as Name, then saves.
        /// </summary>
        void ValidateUserNames()
        {
            var settings = DE90_User.Default;

            settings.LoginUserName_Unknown = Localisation.Localisation.GetString("LOGIN_DE90_NAME_UNKNOWN");
            settings.LoginUserName_User1 = Localisation.Localisation.GetString("LOGIN_DE90_NAME_USER1");
            settings.LoginUserName_User2 = Localisation.Localisation.GetString("LOGIN_DE90_NAME_USER2");
            settings.LoginUserName_User3 = Localisation.Localisation.GetString("LOGIN_DE90_NAME_USER3");
            settings.LoginUserName_Admin = Localisation.Localisation.GetString("LOGIN_DE90_NAME_ADMIN");
            settings.LoginUserName_Manufacturer = Localisation.Localisation.GetString("LOGIN_DE90_NAME_MANUFACTURER");
            settings.Save();
        }

        /// <summary>
        /// Copies each default into the active password setting, saves and reloads the list so the
        /// entries match. CurrentUser is left unchanged.
        /// </summary>
        public void SetDefaultPasswords()
        {
            var settings = DE90_User.Default;

            settings.LoginPWD_UnknownUser = settings.DefaultLoginPWD_UnknownUser;
            settings.LoginPWD_User1 = settings.DefaultLoginPWD_User1;
            settings.LoginPWD_User2 = settings.DefaultLoginPWD_User2;
            settings.LoginPWD_User3 = settings.DefaultLoginPWD_User3;
            settings.LoginPWD_Admin = settings.DefaultLoginPWD_Admin;
            settings.LoginPWD_Manufacturer = settings.DefaultLoginPWD_Manufacturer;
            settings.Save();
            LoadValidUsers();
        }
    }
}
