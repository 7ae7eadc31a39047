/*
 * Login with the users of a device class (EA1x or DE90). The caller hands over the users of each
 * class (SetUsernames), the device to start with and the user to preselect; the window lets the user
 * pick the device and the user and enter the password. An EA1x user's password is checked against
 * its PBKDF2 hash, a DE90 user's against the clear text the DE90 keeps. SelectedIndex_UserName is the
 * position in the listed users; without the manufacturer mode the manufacturer is not listed, so an
 * EA1x supervisor stands at position 4 (the caller maps it back).
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MvvmDialogs;
using valviRel.DeviceInfo;
using valviRel.Localisation.Properties;
using valviRel.UserAuthentification;
using ViewClassList = valviRel.DeviceInfo.SupportedDevices.ViewClassList;
using DeviceList = valviRel.DeviceInfo.SupportedDevices.DeviceList;

namespace valviRel.Dialogs.LoginDialog
{
    public class LoginDialogViewModel : ViewModelBase, IModalDialogViewModel
    {
        private readonly IDialogService dialogService;
        private readonly Dictionary<ViewClassList, List<UserInfo>> Users = new Dictionary<ViewClassList, List<UserInfo>>();
        private bool MfgMode = false;
        private bool? dialogResult;
        private DeviceList _ActiveDevice = DeviceList.INVALID;
        private int _SelectedIndex_UserName = 0;
        private string _Message;
        private string _MessageSuccess = "";
        private bool _CheckBoxLoginSaveUsername;

        public RelayCommand OnOkCommand { get; private set; }
        public RelayCommand OnCancelCommand { get; private set; }
        public RelayCommand OnResetCommand { get; private set; }

        public LoginDialogViewModel(IDialogService _dialogService)
        {
            dialogService = _dialogService;
            OnOkCommand = new RelayCommand(OnOkAction);
            OnCancelCommand = new RelayCommand(OnCancelAction);
            OnResetCommand = new RelayCommand(OnResetAction);
        }

        // get list of usernames and their password hash (EA1x) or clear password (DE90)
        public void SetUsernames(ViewClassList viewClass, List<UserInfo> names, bool mfg_mode)
        {
            MfgMode = mfg_mode;
            Users[viewClass] = names;
            RaisePropertyChanged(() => UserNames);
        }

        public DeviceList ActiveDevice
        {
            get { return _ActiveDevice; }
            set
            {
                _ActiveDevice = value;
                RaisePropertyChanged(() => ActiveDevice);
                RaisePropertyChanged(() => SelectedDeviceName);
                RaisePropertyChanged(() => UserNames);
            }
        }

        public ViewClassList ViewClass
        {
            get { return new SupportedDevices(ActiveDevice).ViewClass; }
        }

        public string[] DeviceNames
        {
            get { return SupportedDevices.GetValidDeviceStrings(); }
        }

        public string SelectedDeviceName
        {
            get { return new SupportedDevices(ActiveDevice).Device2String; }
            set { ActiveDevice = new SupportedDevices(value).DeviceType; }
        }

        /// <summary>
        /// Indexes (user levels) of the users the dialog lists for the active device class.
        /// </summary>
        private List<int> ListedUsers()
        {
            List<int> listed = new List<int>();
            List<UserInfo> users;
            if (Users.TryGetValue(ViewClass, out users) && users != null)
            {
                int manufacturer = ViewClass == ViewClassList.EA1x
                    ? (int)UserAuthentification.EA1x.AccessLevelClass.ACCESS_LEVEL_LIST.USER_MANUFACTURER
                    : (int)UserAuthentification.DE90.AccessLevelClass.ACCESS_LEVEL_LIST.USER_MANUFACTURER;
                for (int i = 0; i < users.Count; i++)
                {
                    if (MfgMode || i != manufacturer)
                    {
                        listed.Add(i);
                    }
                }
            }
            return listed;
        }

        public IEnumerable<string> UserNames
        {
            get
            {
                List<UserInfo> users;
                if (Users.TryGetValue(ViewClass, out users))
                {
                    foreach (int i in ListedUsers())
                    {
                        yield return Localisation.Localisation.GetString(users[i].Name);
                    }
                }
            }
        }

        public int SelectedIndex_UserName
        {
            get { return _SelectedIndex_UserName; }
            set { Set(ref _SelectedIndex_UserName, value); }
        }

        public string Message
        {
            get { return _Message; }
            set { Set(ref _Message, value); }
        }

        public string MessageSuccess
        {
            get { return _MessageSuccess; }
            set { Set(ref _MessageSuccess, value); }
        }

        public bool CheckBoxLoginSaveUsername
        {
            get { return _CheckBoxLoginSaveUsername; }
            set { Set(ref _CheckBoxLoginSaveUsername, value); }
        }

        public bool ResetPwdFlag { get; set; }

        public bool PasswordChecked { get; private set; }

        /// <summary>
        /// Set by the window's password box.
        /// </summary>
        public string InputPassword { get; set; }

        public bool? DialogResult
        {
            get { return dialogResult; }
            private set { Set(ref dialogResult, value); }
        }

        public bool CheckPassword(string input_pwd)
        {
            PasswordChecked = false;
            List<int> listed = ListedUsers();
            if (SelectedIndex_UserName >= 0 && SelectedIndex_UserName < listed.Count)
            {
                UserInfo user = Users[ViewClass][listed[SelectedIndex_UserName]];
                string pwd = input_pwd ?? "";
                if (ViewClass == ViewClassList.EA1x)
                {
                    PasswordChecked = UserAuthentification.EA1x.UserNameItem.Generate2HashValue(pwd) == user.HashValue;
                }
                else
                {
                    PasswordChecked = pwd == user.HashValue;
                }
            }
            return PasswordChecked;
        }

        private void OnOkAction()
        {
            if (CheckPassword(InputPassword))
            {
                DialogResult = true;
            }
            else
            {
                MessageSuccess = ResStrings.LOGIN_TEXT_INVALID_INPUT;
            }
        }

        private void OnCancelAction()
        {
            ResetPwdFlag = false;
            DialogResult = false;
        }

        private void OnResetAction()
        {
            ResetPwdFlag = true;
            DialogResult = true;
        }
    }
}
