/*
 * Exercises the login path that the dialog view models take, with no windows. UserAuthentication
 * supplies the user lists and stored passwords, and LoginDialogViewModel receives both the EA1x
 * and DE90 lists. ActiveDevice picks the list that is shown, and CheckPassword tests input against
 * the selected entry. Passwords live in the static Settings, so a password saved or reset through
 * one UserAuthentication is what later instances read, which is how the tests stand in for a
 * restart. LoginUserClass is static too, and the last test checks how it maps dialog and device
 * indexes to access levels and login flags.
 */
using System.Collections.Generic;
using System.Linq;
using valviRel.Application_Settings;
using valviRel.Dialogs.LoginDialog;
using valviRel.Dialogs.LoginDialog_valviRel;
using valviRel.UserAuthentification;
using valviRel.UserAuthentification.Properties;
using Xunit;
using DeviceList = valviRel.DeviceInfo.SupportedDevices.DeviceList;
using ViewClassList = valviRel.DeviceInfo.SupportedDevices.ViewClassList;
using Level = valviRel.UserAuthentification.LoginUserClass.AccessLevels;
using Method = valviRel.UserAuthentification.UserAuthentication.LoginMethodeList;
using UserClass = valviRel.UserAuthentification.UserAuthentication.UserClassesListe;

namespace valviRel.Tests.Auth
{
    /// <summary>
    /// The logins as valviRel's ValidateLogin / ValidateLogin_valviRel drive the dialog view models (no windows):
    /// users from UserAuthentication, the password check of the view model, the reset.
    /// </summary>
    public class LoginTests
    {
        /// <summary>
        /// Builds the users for uc and resets both the EA1x and the DE90 passwords whatever uc is.
        /// Tests that start from it therefore see the default passwords, even after an earlier test
        /// saved others.
        /// </summary>
        private static UserAuthentication DeviceUsers(UserClass uc)
        {
            // LoginMethod is static and shared with
            // LoginUserClassMapsIndexesToUsersAndReportsTheLogin, which switches it to VALVIREL.
            // Every helper call sets it back to DEVICE.
            LoginUserClass.LoginMethod = Method.DEVICE;
            var auth = new UserAuthentication(uc);
            auth.ResetPwd(UserClass.EA1x);
            auth.ResetPwd(UserClass.DE90);
            return auth;
        }

        /// <summary>
        /// Fills both view classes' name lists up front, so changing ActiveDevice later swaps the
        /// visible list without another SetUsernames call. With mfg false the manufacturer is left
        /// out: the EA1x list then has 5 names, while DE90 with mfg true has 6.
        /// </summary>
        private static LoginDialogViewModel DeviceDialog(UserAuthentication auth, DeviceList device, bool mfg)
        {
            var dlg = new LoginDialogViewModel(null);
            dlg.SetUsernames(ViewClassList.EA1x, auth.GetValidUsers(UserClass.Level_EA1x), mfg);
            dlg.SetUsernames(ViewClassList.DE90, auth.GetValidUsers(UserClass.Level_DE90), mfg);
            dlg.ActiveDevice = device;
            return dlg;
        }

        [Fact]
        public void AnEA1xUserLogsInWithItsPasswordByItsHashAndNotWithAnother()
        {
            // EA16 belongs to the EA1x view class, so the dialog shows the EA1x list.
            var dlg = DeviceDialog(DeviceUsers(UserClass.EA1x), DeviceList.EA16, false);
            Assert.Equal(ViewClassList.EA1x, dlg.ViewClass);
            dlg.SelectedIndex_UserName = 2;     // expert
            Assert.True(dlg.CheckPassword(Settings.DefaultLoginPWD_Expert));
            Assert.False(dlg.CheckPassword(Settings.DefaultLoginPWD_Expert + "1"));
            // without the manufacturer mode the manufacturer is not listed: position 4 is the supervisor
            Assert.Equal(5, dlg.UserNames.Count());
            // Stores a hash straight into Settings and then builds a fresh UserAuthentication
            // without a reset. Index 4 then accepts "sup", so the supervisor entry is read from
            // this setting. The setting is only put back by the next DeviceUsers reset.
            Settings.LoginPWD_Supervisor = UserAuthentification.EA1x.UserNameItem.Generate2HashValue("sup");
            dlg = DeviceDialog(new UserAuthentication(UserClass.EA1x), DeviceList.EA16, false);
            dlg.SelectedIndex_UserName = 4;
            Assert.True(dlg.CheckPassword("sup"));
        }

        [Fact]
        public void ADE90UserLogsInWithTheClearTextPassword()
        {
            var dlg = DeviceDialog(DeviceUsers(UserClass.DE90), DeviceList.DE90, true);
            Assert.Equal(6, dlg.UserNames.Count());
            dlg.SelectedIndex_UserName = 3;     // user 3
            // DE90 users are checked against the clear default password, and one extra leading
            // character is enough to fail.
            Assert.True(dlg.CheckPassword(DE90_User.Default.DefaultLoginPWD_User3));
            Assert.False(dlg.CheckPassword("x" + DE90_User.Default.DefaultLoginPWD_User3));
            dlg.SelectedIndex_UserName = 5;     // manufacturer
            // The manufacturer entry accepts its own HashValue typed as the password, so that
            // input is compared to HashValue as it stands.
            Assert.True(dlg.CheckPassword(DeviceUsers(UserClass.DE90).GetValidUsers(UserClass.DE90)[5].HashValue));
        }

        [Fact]
        public void PasswordsReadFromADeviceAreComparedAndTakenOverAndAResetBringsBackTheDefaults()
        {
            // EA1x: the device hands the hashes of user, expert, admin and supervisor
            var auth = DeviceUsers(UserClass.EA1x);
            // Four hashes in the order user, expert, admin, supervisor. Until SavePasswords runs
            // they differ from the defaults, so ComparePasswords is false.
            var device = new List<string> { "a1", "b2", "c3", "d4" }.Select(UserAuthentification.EA1x.UserNameItem.Generate2HashValue).ToList();
            Assert.False(auth.ComparePasswords(device));
            auth.SavePasswords(device);
            Assert.True(auth.ComparePasswords(device));
            // A new instance after saving reads the saved hashes. EA15 also uses the EA1x list,
            // where index 3 (admin) now takes the third value, "c3".
            var dlg = DeviceDialog(new UserAuthentication(UserClass.EA1x), DeviceList.EA15, false);   // as after a restart
            dlg.SelectedIndex_UserName = 3;
            Assert.True(dlg.CheckPassword("c3"));
            Assert.False(dlg.CheckPassword(Settings.DefaultLoginPWD_Admin));

            // DE90: users 1-3 and the device's fourth user (the admin) in clear text, then the manufacturer
            var de90 = new UserAuthentication(UserClass.DE90);
            // Users 1–3, the admin and the manufacturer, all in clear text. The fourth value,
            // "44", becomes the admin's password at dialog index 4.
            var clear = new List<string> { "11", "22", "33", "44", "401" };
            Assert.False(de90.ComparePasswords(clear));
            de90.SavePasswords(clear);
            Assert.True(de90.ComparePasswords(clear));
            // FT90 shows the DE90 list, so index 4 is the admin with the password "44" just saved.
            dlg = DeviceDialog(new UserAuthentication(UserClass.DE90), DeviceList.FT90, false);
            dlg.SelectedIndex_UserName = 4;     // admin
            Assert.True(dlg.CheckPassword("44"));

            // A reset through the older auth object also affects instances built afterwards,
            // because the passwords sit in Settings.
            auth.ResetPwd(UserClass.EA1x);
            auth.ResetPwd(UserClass.DE90);
            dlg = DeviceDialog(new UserAuthentication(UserClass.EA1x), DeviceList.EA15, false);
            dlg.SelectedIndex_UserName = 3;
            Assert.False(dlg.CheckPassword("c3"));
            Assert.True(dlg.CheckPassword(Settings.DefaultLoginPWD_Admin));
            // The same dialog switches to the DE90 list, where index 4 is the DE90 admin with its
            // default password.
            dlg.ActiveDevice = DeviceList.DE90;
            dlg.SelectedIndex_UserName = 4;
            Assert.True(dlg.CheckPassword(DE90_User.Default.DefaultLoginPWD_Admin));
        }

        [Fact]
        public void AValviRelRoleLogsInWithItsPasswordOrTheMasterPassword()
        {
            // the valviRel dialog's view model holds a WPF field (not loadable under Mono): its users are
            // UserItemClass entries with the clear password from the settings (SetUsernames)
            var auth = new UserAuthentication(UserClass.INVALID);
            // Restores the valviRel role passwords, so the edit role's password equals its
            // default.
            auth.ResetPwd_valviRel();
            // The master password is static, so it is saved here and restored in finally for the
            // tests that follow.
            string master = Settings.valviRel_user_masterpassword;
            try
            {
                var edit = new UserItemClass { ClearTextPasswort = Settings.valviRel_user_edit_pwd };
                Assert.Equal(Settings.valviRel_user_default_password_edit, edit.ClearTextPasswort);
                Assert.True(edit.ComparePassword(Settings.valviRel_user_default_password_edit));
                Assert.False(edit.ComparePassword(Settings.valviRel_user_default_password_edit + "9"));
                // An empty input is refused when the role has a password.
                Assert.False(edit.ComparePassword(""));
                Settings.valviRel_user_masterpassword = "Mst-1";
                // Once set, the master password opens a role that has its own password.
                Assert.True(edit.ComparePassword("Mst-1"));
                // a role without a password takes any input
                Assert.True(new UserItemClass { ClearTextPasswort = "" }.ComparePassword("x"));
            }
            finally
            {
                Settings.valviRel_user_masterpassword = master;
            }
        }

        /// <summary>
        /// DE91 uses the DE90 levels: index 3 is DE90_USER_3 with list index 3, and device index 5
        /// is the manufacturer. Logout sets the LOGOUT level and clears IsLogin.
        /// </summary>
        [Fact]
        public void LoginUserClassMapsIndexesToUsersAndReportsTheLogin()
        {
            LoginUserClass.LoginMethod = Method.DEVICE;
            LoginUserClass.DeviceType = DeviceList.DE91;
            LoginUserClass.SetUserLoginFromIndex(3);
            Assert.Equal(Level.DE90_USER_3, LoginUserClass.UserIndex);
            Assert.Equal(3, LoginUserClass.ToListIndex);
            Assert.True(LoginUserClass.IsLogin);
            Assert.False(LoginUserClass.IsManufacturerLogin);
            LoginUserClass.DeviceIndexToUserIndex(5);
            Assert.Equal(Level.DE90_USER_MANUFACTURER, LoginUserClass.UserIndex);
            Assert.True(LoginUserClass.IsManufacturerLogin);
            LoginUserClass.Logout();
            Assert.Equal(Level.DE90_USER_LOGOUT, LoginUserClass.UserIndex);
            Assert.False(LoginUserClass.IsLogin);

            // For EA1x devices, dialog index 3 is the admin and index 4 the manufacturer.
            // UserIndexToDialogIndex maps the manufacturer back to 4.
            LoginUserClass.DeviceType = DeviceList.EA15;
            Assert.Equal(Level.EA1x_USER_ADMIN, LoginUserClass.DialogIndexToUserIndex(3, Method.DEVICE));
            LoginUserClass.SetUserLoginFromIndex(4);
            Assert.True(LoginUserClass.IsManufacturerLogin);
            Assert.Equal(4, LoginUserClass.UserIndexToDialogIndex(DeviceList.EA16, Method.DEVICE));

            // Under the VALVIREL method, index 1 is the view role: logged in, but with no export
            // right.
            LoginUserClass.LoginMethod = Method.VALVIREL;
            LoginUserClass.SetUserLoginFromIndex(1);
            Assert.Equal(Level.VALVIREL_USER_VIEW, LoginUserClass.UserIndex);
            Assert.True(LoginUserClass.IsLogin);
            Assert.False(LoginUserClass.IsExport);
            LoginUserClass.Logout();
            Assert.False(LoginUserClass.IsLogin);
        }
    }
}
