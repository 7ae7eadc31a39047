/*
 * Keeps five valviRel login accounts (unknown user, view, edit, admin and manufacturer) in a list
 * ordered by access level LEVEL0 to LEVEL4. It stores hash values from
 * UserNameItem.Generate2HashValue rather than plain passwords. The constructor loads the list from
 * Settings, then restores the current user, which the CurrentUser setter writes straight back.
 * SavePasswords edits entries in place and writes them to Settings. SetDefaultPasswords resets the
 * stored values and reloads the list. Only the list is serialized.
 */
using valviRel.Application_Settings;
using valviRel.Localisation;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace valviRel.UserAuthentification.valviRel
{
    [Serializable]
    public class UserAuthentication : ISerializable
    {
        /// <summary>
        /// Fixed positions: 0 unknown user, 1 view, 2 edit, 3 admin, 4 manufacturer. SaveValidUsers
        /// and SavePasswords rely on these five slots.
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

            // _CurrentUser is not restored and stays null after deserialization.
            ValidUsers = (List<UserNameItem>)info.GetValue("ValidUsers", typeof(List<UserNameItem>));
        }
        // Implement this method to serialize data. The method is called 
        // on serialization.
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ValidUsers", ValidUsers);
        }
        /// <summary>
        /// Writes the hash value and name of each entry into the LoginPWD_* and LoginUserName_*
        /// settings, with no Save call here. A list with fewer than five entries throws once a
        /// missing slot is reached.
        /// </summary>
        void SaveValidUsers()
        {
            if (ValidUsers != null)
            {
                UserNameItem user = ValidUsers[0];
                Settings.LoginPWD_UnknownUser = user.HashValue;
                Settings.LoginUserName_Unknown = user.Name;

                user = ValidUsers[1];
                Settings.LoginPWD_User = user.HashValue;
                Settings.LoginUserName_User = user.Name;

                user = ValidUsers[2];
                Settings.LoginPWD_Expert = user.HashValue;
                Settings.LoginUserName_Expert = user.Name;

                user = ValidUsers[3];
                Settings.LoginPWD_Admin = user.HashValue;
                Settings.LoginUserName_Admin = user.Name;

                user = ValidUsers[4];
                Settings.LoginPWD_Manufacturer = user.HashValue;
                Settings.LoginUserName_Manufacturer = user.Name;

            }
        }
        /// <summary>
        /// Assigns passwords[0..3] as HashValue of entries 1..4, stored as given with no hashing;
        /// the fourth string becomes the manufacturer's value. The unknown user is untouched.
        /// </summary>
        public void SavePasswords(List<string> passwords)
        {
            UserNameItem un = ValidUsers[1];
            un.HashValue = passwords[0];
            SetValidUser(un);
            un = ValidUsers[2];
            un.HashValue = passwords[1];
            SetValidUser(un);
            un = ValidUsers[3];
            un.HashValue = passwords[2];
            SetValidUser(un);
            un = ValidUsers[4];// Manufacturer
            un.HashValue = passwords[3];
            SetValidUser(un);
            SaveValidUsers();

        }

        /// <summary>
        /// Replaces the entry at the index given by the access level cast to int, ignoring levels
        /// not below Count.
        /// </summary>
        private void SetValidUser(UserNameItem user)
        {
            if ((int)user.AccessLevel < ValidUsers.Count)
            {
                ValidUsers[(int)user.AccessLevel] = user;
            }
        }

        /// <summary>
        /// Rebuilds the list, discarding edits. The unknown user's HashValue is set empty, so it
        /// always becomes the hash of its default password. View, edit and admin take the stored
        /// setting as is and hash their default only when that setting is empty. The manufacturer's
        /// stored setting is hashed, so its default applies only if Generate2HashValue returns an
        /// empty string.
        /// </summary>
        private void LoadValidUsers()
        {
            ValidUsers = new List<UserNameItem>();

            UserNameItem un = new UserNameItem();

            un.Name = "LOGIN_VALVIREL_NAME_UNKNOWN";
            un.HashValue = "";
            if (un.HashValue == "")
            {
                un.HashValue = UserNameItem.Generate2HashValue(Settings.DefaultLoginPWD_UnknownUser);
            }
            un.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL0;
            ValidUsers.Add(un);

            un = new UserNameItem();
            un.Name = "LOGIN_VALVIREL_NAME_VIEW";
            un.HashValue = Settings.valviRel_user_view_pwd;
            if (un.HashValue == "")
            {
                un.HashValue = UserNameItem.Generate2HashValue(Settings.valviRel_user_default_password_view);
            }
            un.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL1;
            ValidUsers.Add(un);

            un = new UserNameItem();
            un.Name = "LOGIN_VALVIREL_NAME_EDIT";
            un.HashValue = Settings.valviRel_user_edit_pwd;
            if (un.HashValue == "")
            {
                un.HashValue = UserNameItem.Generate2HashValue(Settings.valviRel_user_default_password_edit);
            }
            un.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL2;
            ValidUsers.Add(un);

            un = new UserNameItem();
            un.Name = "LOGIN_VALVIREL_NAME_ADMIN";
            un.HashValue = Settings.valviRel_user_admin_pwd;
            if (un.HashValue == "")
            {
                un.HashValue = UserNameItem.Generate2HashValue(Settings.valviRel_user_default_password_admin);
            }
            un.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL3;
            ValidUsers.Add(un);

            un = new UserNameItem();
            un.Name = "LOGIN_VALVIREL_NAME_MANUFACTURER";
            un.HashValue = UserNameItem.Generate2HashValue(Settings.valviRel_user_hersteller_pwd);
            if (un.HashValue == "")
            {
                un.HashValue = UserNameItem.Generate2HashValue(Settings.valviRel_user_default_password_hersteller);
            }
            un.AccessLevel = AccessLevelClass.ACCESS_LEVEL_LIST.LEVEL4;
            ValidUsers.Add(un);


        }
        public List<UserNameItem> GetValidUsers
        {
            get { return ValidUsers; }
        }
        /// <summary>
        /// The setter runs only when the value differs by !=. It copies name, hash value and access
        /// level into Settings, with the hash going into CurrentPassword.
        /// </summary>
        public UserNameItem CurrentUser
        {
            get { return _CurrentUser; }
            set
            {
                if (value != _CurrentUser)
                {
                    _CurrentUser = value;
                    Settings.CurrentUserName = CurrentUser.Name;
                    Settings.CurrentPassword = CurrentUser.HashValue;
                    Settings.AccessLevelIndex = (int)CurrentUser.AccessLevel;
                }
            }
        }
       
        /// <summary>
        /// CurrentPassword is read back as HashValue, and the stored index is cast to the enum
        /// without a check.
        /// </summary>
        public void LoadCurrentUser()
        {
            CurrentUser = new UserNameItem()
            {
                Name = Settings.CurrentUserName,
                HashValue = Settings.CurrentPassword,
                
                AccessLevel = (AccessLevelClass.ACCESS_LEVEL_LIST)Settings.AccessLevelIndex,
            };
        }

        /// <summary>
        /// The getter gives LEVEL0 when no current user exists. The setter selects the entry at
        /// that index (e.g. LEVEL3 selects admin) and ignores indices outside the list.
        /// </summary>
        public AccessLevelClass.ACCESS_LEVEL_LIST AccessLevelIndex_Obsolet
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
        /// Returns true for any input, since neither the argument nor the list is read.
        /// </summary>
        public Boolean ComparePasswords(List<string> device_passwords)
        {
            Boolean Is_Equal = true;

            return Is_Equal;
        }

        /// <summary>
        /// Clears LoginPWD_UnknownUser, copies each default into the view, edit, admin and
        /// manufacturer settings, then reloads the list. The reloaded manufacturer entry hashes the
        /// copied default.
        /// </summary>
        public void SetDefaultPasswords()
        {
            Settings.LoginPWD_UnknownUser = "";

            Settings.valviRel_user_view_pwd = Settings.valviRel_user_default_password_view;
            Settings.valviRel_user_edit_pwd = Settings.valviRel_user_default_password_edit;
            Settings.valviRel_user_admin_pwd = Settings.valviRel_user_default_password_admin;
            Settings.valviRel_user_hersteller_pwd = Settings.valviRel_user_default_password_hersteller;
            LoadValidUsers();
        }
    }
}
