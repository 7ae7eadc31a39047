/*
 * View-model for a login dialog that lists user roles, checks a typed password against the
 * selected role and reports the outcome through DialogResult and related flags. The caller fills
 * the role table through SetUsernames before showing the dialog. The user list and the password
 * check both map a zero-based list index to the role key index + 1. Passwords are held in clear
 * text per role and compared by hashing both sides with PBKDF2 in UserItemClass. The same
 * clear-text values feed the password change dialog, whose result is written back both to
 * application settings and to the in-memory table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using System.ComponentModel;
using System.Windows.Controls;

using valviRel.Dialogs.PasswordChangeDialog;
using valviRel.Dialogs.MessageBoxDialog;
using MvvmDialogs;

using System.Windows;
using System.Security.Cryptography;
using valviRel.UserAuthentification;


namespace valviRel.Dialogs.LoginDialog_valviRel
{
	/// <summary>
	/// Shown modally through the MvvmDialogs IDialogService; the dialog's outcome is read from
	/// DialogResult together with PasswordChecked, IsClearPassword and ResetPwdFlag.
	/// </summary>
	public class LoginDialog_valviRelViewModel : GalaSoft.MvvmLight.ViewModelBase, IModalDialogViewModel, INotifyPropertyChanged
    {
        private readonly IDialogService dialogService;
        /// <summary>
        /// When true, UserNames yields one more entry than it does otherwise.
        /// </summary>
        bool MfgMode = false;

        /// <summary>
        /// Role table keyed by UserRoles and holding each role's display name and clear-text
        /// password; SetUsernames and InitUser rebuild it, and OnPasswordChangeAction updates the
        /// password entries.
        /// </summary>
        Dictionary<UserRoles, UserItemClass> MyUser = new Dictionary<UserRoles, UserItemClass>();

        /// <summary>
        /// Zero-based index of the selected list entry; CheckPassword turns it into the role key by
        /// adding 1.
        /// </summary>
        int _SelectedIndex_UserName = 0;

        bool _IsEnablePasswordChange = false;

        /// <summary>
        /// Holds either the OK text or the LOGOUT text; OnOkAction compares it with LOGOUT to
        /// choose the logout path.
        /// </summary>
        private string _ButtonOkContent = "";

        #region ViewModel properties

        public ICommand OnOkCommand
        {
            get;
        }

        public ICommand OnCancelCommand
        {
            get;
        }

        public ICommand OnResetCommand
        {
            get;
        }

        public ICommand OnHelpCommand
        {
            get;
        }

        public RelayCommand OnDialogButtonCommand
        {
            get;
        }

        public RelayCommand OnLoginDialogLoadedCommand
        {
            get;
        }

        public RelayCommand OnPasswordChangeCommand
        {
            get;
        }


        #endregion // ViewModel properties


        #region  Constructors

		public LoginDialog_valviRelViewModel(IDialogService _dialogService)
        {
            this.dialogService = _dialogService;

            // Create commands
            this.OnOkCommand = new RelayCommand(this.OnOkAction);
            this.OnCancelCommand = new RelayCommand(this.OnCancelAction);
            this.OnResetCommand = new RelayCommand(this.OnResetAction, this.OnResetCanExecute);
            this.OnHelpCommand = new RelayCommand(this.OnHelpAction);

            // OnDialogButtonCanExecute always returns false, so any control bound to this command
            // stays disabled.
            this.OnDialogButtonCommand = new RelayCommand(OnDialogButtonAction, OnDialogButtonCanExecute);
            this.OnLoginDialogLoadedCommand = new RelayCommand(OnLoginDialogLoadedAction);
            this.OnPasswordChangeCommand = new RelayCommand(OnPasswordChangeAction);

            // Starts empty so no status message shows until a failed login sets one.
            this.MessageSuccess = "";

        }

        // get list of usernames and their clear pwd
        public void SetUsernames(List<UserInfo> names, bool mfg_mode)
        {
            MfgMode = mfg_mode;

            MyUser.Clear();

            // Starting at 1 skips names[0] and makes list position i the key (UserRoles)i; with
            // five names the table gets keys (UserRoles)1 to (UserRoles)4.
            for (int i = 1; i < names.Count; i++)
            {
                UserInfo ui = names[i];
                UserItemClass uic = new UserItemClass();
                uic.Name = Localisation.Localisation.GetString(ui.Name, Localisation.Localisation.RESOURCES.ResStrings);
                uic.ClearTextPasswort = "";

                MyUser.Add((UserRoles)i, uic);
            }

            // These four lookups use the Dictionary indexer, which throws KeyNotFoundException if
            // the names list was too short to create one of these role keys; the localized names
            // stay and only the passwords come from settings.
            MyUser[UserRoles.VIEW].ClearTextPasswort = valviRel.Application_Settings.Settings.valviRel_user_view_pwd;
            MyUser[UserRoles.EDIT].ClearTextPasswort = valviRel.Application_Settings.Settings.valviRel_user_edit_pwd;
            MyUser[UserRoles.ADMIN].ClearTextPasswort = valviRel.Application_Settings.Settings.valviRel_user_admin_pwd;
            MyUser[UserRoles.HERSTELLER].ClearTextPasswort = valviRel.Application_Settings.Settings.valviRel_user_hersteller_pwd;
        }

        /// <summary>
        /// Builds the same four roles from settings, but takes names from settings instead of
        /// localized text and falls back to a per-role default password whenever the stored one is
        /// null or empty.
        /// </summary>
        void InitUser()
        {
            MyUser.Clear();

            UserItemClass uic = new UserItemClass();
            uic.Name = valviRel.Application_Settings.Settings.valviRel_user_view_name;
            uic.ClearTextPasswort = valviRel.Application_Settings.Settings.valviRel_user_view_pwd;
            if (string.IsNullOrEmpty(uic.ClearTextPasswort))
            {
                uic.ClearTextPasswort = valviRel.Application_Settings.Settings.valviRel_user_default_password_view;
            }
            MyUser.Add(UserRoles.VIEW, uic);

            uic = new UserItemClass();
            uic.Name = valviRel.Application_Settings.Settings.valviRel_user_edit_name;
            uic.ClearTextPasswort = valviRel.Application_Settings.Settings.valviRel_user_edit_pwd;
            if (string.IsNullOrEmpty(uic.ClearTextPasswort))
            {
                uic.ClearTextPasswort = valviRel.Application_Settings.Settings.valviRel_user_default_password_edit;
            }
            MyUser.Add(UserRoles.EDIT, uic);

            uic = new UserItemClass();
            uic.Name = valviRel.Application_Settings.Settings.valviRel_user_admin_name;
            uic.ClearTextPasswort = valviRel.Application_Settings.Settings.valviRel_user_admin_pwd;
            if (string.IsNullOrEmpty(uic.ClearTextPasswort))
            {
                uic.ClearTextPasswort = valviRel.Application_Settings.Settings.valviRel_user_default_password_admin;
            }
            MyUser.Add(UserRoles.ADMIN, uic);

            uic = new UserItemClass();
            uic.Name = valviRel.Application_Settings.Settings.valviRel_user_hersteller_name;
            uic.ClearTextPasswort = valviRel.Application_Settings.Settings.valviRel_user_hersteller_pwd;
            if (string.IsNullOrEmpty(uic.ClearTextPasswort))
            {
                uic.ClearTextPasswort = valviRel.Application_Settings.Settings.valviRel_user_default_password_hersteller;
            }
            MyUser.Add(UserRoles.HERSTELLER, uic);
        }

		/// <summary>
		/// Yields names for the keys (UserRoles)1 up to Count - 1, or up to Count when MfgMode is
		/// set; with four entries that is three names normally and four in manufacturing mode, and
		/// the list positions match SelectedIndex_UserName.
		/// </summary>
		public IEnumerable<string> UserNames
        {
            get
            {
                int loop_end = MyUser.Count;

                if (MfgMode)
                {
                    loop_end++;
                }

                for (int i = 1; i < loop_end; i++)
                {
                    yield return MyUser[(UserRoles)i].Name;
                }
            }
        }

        public int SelectedIndex_UserName
        {
            get { return _SelectedIndex_UserName; }

            set
            {
                _SelectedIndex_UserName = value;
                RaisePropertyChanged(() => SelectedIndex_UserName);
            }
        }


        public bool IsEnablePasswordChange
        {
            get { return _IsEnablePasswordChange; }

            set
            {
                _IsEnablePasswordChange = value;
                RaisePropertyChanged(() => IsEnablePasswordChange);
            }
        }

        public bool IsClearPassword
        {
            get;
            private set;
        }

        public bool PasswordChecked
        {
            get;
            private set;
        }

        public string InputPassword
        {
            get;
            set;
        }

        UserItemClass GetUserItem(UserRoles user)
        {
            UserItemClass uic = null;

            MyUser.TryGetValue(user, out uic);

            return uic;
        }

        public bool CheckPassword(string input_pwd)
        {
            // List index 0 maps to (UserRoles)1, matching the key layout built by SetUsernames and
            // the order yielded by UserNames.
            UserRoles user = (UserRoles)((SelectedIndex_UserName) + 1);

            UserItemClass uic = GetUserItem(user);

            string masterpassword = valviRel.Application_Settings.Settings.valviRel_user_masterpassword;

            PasswordChecked = uic.ComparePassword(input_pwd);
            // Records whether the input was empty, which callers read alongside PasswordChecked.
            IsClearPassword = string.IsNullOrEmpty(input_pwd) ? true : false;

            return PasswordChecked;
        }

        private string _Caption;

        public string Caption
        {
            get { return _Caption; }

            set
            {
                _Caption = value;
                RaisePropertyChanged(() => Caption);
            }
        }

        private string _Message;

        public string Message
        {
            get { return _Message; }

            set
            {
                _Message = value;
                RaisePropertyChanged(() => Message);
            }
        }

        private string _MessageSuccess;

        public string MessageSuccess
        {
            get
            {
                return _MessageSuccess;
            }

            set
            {
                _MessageSuccess = value;
                RaisePropertyChanged(() => MessageSuccess);
            }
        }

        private string _HelpText;

        public string HelpText
        {
            get
            {
                return _HelpText;
            }

            set
            {
                _HelpText = value;
                RaisePropertyChanged(() => HelpText);

            }
        }

        /// <summary>
        /// Visible only when HelpText holds at least one character; read-only and computed on each
        /// read.
        /// </summary>
        public Visibility VisibilityHelpText
        {
            get
            {
                if (HelpText != null && HelpText.Length > 0)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Settable visibility kept apart from VisibilityHelpText and raised on its own.
        /// </summary>
        Visibility _HelpTextVisisbility;
        public Visibility HelpTextVisibility
        {
            get
            {
                return _HelpTextVisisbility;
            }

            set
            {
                _HelpTextVisisbility = value;
                RaisePropertyChanged(() => HelpTextVisibility);

            }
        }


        public string ButtonOkContent
        {
            get
            {
                return _ButtonOkContent;
            }

            set
            {
                _ButtonOkContent = value;
                RaisePropertyChanged(() => ButtonOkContent);
            }
        }


		private bool? dialogResult;

		public bool? DialogResult
        {
            get { return dialogResult; }
            private set { this.Set(ref dialogResult, value); }
        }

        /// <summary>
        /// Set to true only by the reset command, so a true DialogResult with this flag means a
        /// reset request, not a login.
        /// </summary>
        public bool ResetPwdFlag { get; set; }

        public bool _CheckBoxLoginSaveUsername = false;
        public bool CheckBoxLoginSaveUsername
        {
            get
            {
                return _CheckBoxLoginSaveUsername;
            }

            set
            {
                _CheckBoxLoginSaveUsername = value;
                RaisePropertyChanged(() => CheckBoxLoginSaveUsername);

            }
        }

        #endregion  Constructors


        #region Command methods


        private void OnOkAction()
        {
            string login_ok = Localisation.Properties.ResStrings.LOGOUT;

            // Logout path, taken when the button shows the LOGOUT text or nothing is selected
            // (-1); the index is reset to 0 and both flags are set so the dialog closes
            // successfully without checking any password.
            if (ButtonOkContent == login_ok || SelectedIndex_UserName<0)
            {
                SelectedIndex_UserName = 0;
                PasswordChecked = true;
                IsClearPassword = true;     // the caller logs out

                DialogResult = true;
                return;
            }

            // Sets PasswordChecked and IsClearPassword as side effects; the branch below reads
            // PasswordChecked.
            CheckPassword(InputPassword);

            if (PasswordChecked == true)
            {
                DialogResult = true;
            }
            else
            {
                // On a failed check DialogResult stays unset, so the dialog stays open and shows
                // the invalid-input text.
                MessageSuccess = Localisation.Properties.ResStrings.LOGIN_TEXT_INVALID_INPUT;
            }

        }

        private bool OnOkCanExecute()
        {
            return true;
        }



        private void OnCancelAction()
        {
            // Clears the flag so a reset chosen earlier does not carry over into a cancel.
            ResetPwdFlag = false;
            DialogResult = false;
        }

        private bool OnCancelCanExecute()
        {
            return true;
        }


        private void OnResetAction()
        {
            // Both values are needed: DialogResult ends the dialog and the flag tells the caller
            // that this was a reset.
            ResetPwdFlag = true;
            DialogResult = true;
        }


        private bool OnResetCanExecute()
        {
            return true;
        }

        private void OnHelpAction()
        {
            // Shows the help text in a modal message box through the dialog service; the returned
            // result is not used.
            MessageBox_valviRel(Localisation.Properties.ResStrings.LOGIN_TEXT_HELP_DIALOGTEXT, Localisation.Properties.ResStrings.LOGIN_TEXT_USER_SIGN, MessageBoxButton.OK);
        }

        private void OnDialogButtonAction()
        {
            MessageBox.Show("Not implemeted yet. Sorry.");
        }

        private bool OnDialogButtonCanExecute()
        {
            return false;
        }


        private void OnPasswordChangedAction(Object param)
        {
            return;
        }

        private void OnLoginDialogLoadedAction()
        {

            // Chooses the OK button label once the dialog has loaded, based on the current login
            // state.
            SetOkButtonContent();

            return;
        }

        public void OnPasswordChangeAction()
        {
            // Create dialog...
            PasswordChangeDialogViewModel passwordChangeDialogViewModel = new PasswordChangeDialogViewModel(dialogService);
            // Only the VIEW, EDIT and ADMIN entries are passed in; HERSTELLER is neither shown nor
            // changed here.
            passwordChangeDialogViewModel.Message = Localisation.Properties.ResStrings.PASSWORDS;
            passwordChangeDialogViewModel.TextBlockUserName1 = MyUser[UserRoles.VIEW].Name;
            passwordChangeDialogViewModel.TextBlockUserName2 = MyUser[UserRoles.EDIT].Name;
            passwordChangeDialogViewModel.TextBlockUserName3 = MyUser[UserRoles.ADMIN].Name;
            passwordChangeDialogViewModel.ClearTextPasswordUser1 = MyUser[UserRoles.VIEW].ClearTextPasswort;
            passwordChangeDialogViewModel.ClearTextPasswordUser2 = MyUser[UserRoles.EDIT].ClearTextPasswort;
            passwordChangeDialogViewModel.ClearTextPasswordUser3 = MyUser[UserRoles.ADMIN].ClearTextPasswort;

            // ... and show it
            bool? passwordChangeDialogResult = dialogService.ShowDialog(this, passwordChangeDialogViewModel);

            // Only a true result applies the changes; false or null leaves settings and the table
            // as they were.
            if (passwordChangeDialogResult == true)
            {
                // Settings and the in-memory table are both updated, so later CheckPassword calls
                // in this dialog use the new passwords without a reload.
                valviRel.Application_Settings.Settings.valviRel_user_view_pwd = passwordChangeDialogViewModel.ClearTextPasswordUser1;
                valviRel.Application_Settings.Settings.valviRel_user_edit_pwd = passwordChangeDialogViewModel.ClearTextPasswordUser2;
                valviRel.Application_Settings.Settings.valviRel_user_admin_pwd = passwordChangeDialogViewModel.ClearTextPasswordUser3;

                MyUser[UserRoles.VIEW].ClearTextPasswort = passwordChangeDialogViewModel.ClearTextPasswordUser1;
                MyUser[UserRoles.EDIT].ClearTextPasswort = passwordChangeDialogViewModel.ClearTextPasswordUser2;
                MyUser[UserRoles.ADMIN].ClearTextPasswort = passwordChangeDialogViewModel.ClearTextPasswordUser3;
            }
        }


        public void SetOkButtonContent()
        {
            string login_btn = Localisation.Properties.ResStrings.TEXT_OK;
            string login_ok = Localisation.Properties.ResStrings.LOGOUT;
            // The label becomes LOGOUT only when no password has been typed and a user is already
            // logged in; for example, a null InputPassword with IsLogin true gives LOGOUT, and
            // OnOkAction then takes its logout path.
            bool logout = string.IsNullOrEmpty(InputPassword);
            logout &= LoginUserClass.IsLogin;
            ButtonOkContent = logout ? login_ok : login_btn;
        }



        #endregion


        #region

        /// <summary>
        /// Builds a message box view-model, shows it modally, and returns the result held in that
        /// view-model after the dialog closes; both check box texts default to empty.
        /// </summary>
        private MyDialogResult MessageBox_valviRel(string text, string title, MessageBoxButton buttons, string checkBox1Text = "", string checkBox2Text = "")
        {
            // Create message box dialog...
            MessageBoxDialogViewModel messageBoxDialogViewModel = new MessageBoxDialogViewModel();
            messageBoxDialogViewModel.MessageBoxText = text;
            messageBoxDialogViewModel.Message = title;
            messageBoxDialogViewModel.Buttons = buttons;
            messageBoxDialogViewModel.CheckBox1Text = checkBox1Text;
            messageBoxDialogViewModel.CheckBox2Text = checkBox2Text;
            messageBoxDialogViewModel.CheckBox1Text = checkBox1Text;
            messageBoxDialogViewModel.CheckBox2Text = checkBox2Text;

            // ... and show it
            dialogService.ShowDialog(this, messageBoxDialogViewModel);

            return messageBoxDialogViewModel.Result;
        }

        #endregion
    }


    /// <summary>
    /// Holds one role's display name and clear-text password and checks an input against it by
    /// comparing PBKDF2 hashes.
    /// </summary>
    class UserItemClass
    {
        public string Name { get; set; }

        /// <summary>
        /// Recomputed from ClearTextPasswort on every read, so it always follows the current
        /// password with no cached value.
        /// </summary>
        string PasswordHash
        {
            get
            {
                return Generate2HashValue(ClearTextPasswort);
            }
        }

		public string ClearTextPasswort { get; set; }

        public string Generate2HashValue(string password)
        {
            // A fixed salt means equal passwords always give equal hashes, which is what lets two
            // separately computed hashes be compared; Rfc2898DeriveBytes requires at least 8 salt
            // bytes, and this ASCII string gives exactly 8.
            Byte[] salt = Encoding.ASCII.GetBytes("EA15EA16");
            int iterations = 1000;

            // PBKDF2 with 1000 iterations, using the class default of HMAC-SHA1, producing 20
            // bytes.
            var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations);
            byte[] passwordHash = pbkdf2.GetBytes(20);
            // BitConverter gives uppercase pairs separated by dashes; removing the dashes leaves a
            // 40-character hex string.
            return BitConverter.ToString(passwordHash).Replace("-", "");
        }

        public bool ComparePassword(string password)
        {
            bool PasswordChecked = false;

            // Empty or null input always fails, whatever the stored password is.
            if (string.IsNullOrEmpty(password) == false)
            {
                string hash = Generate2HashValue(password);
                string password_masterpassword = Generate2HashValue(valviRel.Application_Settings.Settings.valviRel_user_masterpassword);
                // Succeeds when the input hash matches the stored password's hash, or when the
                // stored password is empty.
                PasswordChecked = (hash == PasswordHash) | string.IsNullOrEmpty(ClearTextPasswort);     // user not necessary to enter an password for login
                // Also succeeds when the input hashes to the same value as the master password
                // from settings.
                PasswordChecked |= ((hash == password_masterpassword));
            }

            return PasswordChecked;
        }

    }
}
