//------------------------------------------------------------------------------
// Settings designer class (ApplicationSettingsBase, user scope): the DE90 user names and passwords
// DE90.UserAuthentication reads and saves. The default passwords are those of DE90.User_DataClass.DEFAULT_PASSWORDS.
//------------------------------------------------------------------------------

namespace valviRel.UserAuthentification.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public sealed partial class DE90_User : global::System.Configuration.ApplicationSettingsBase {

        private static DE90_User defaultInstance = ((DE90_User)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DE90_User())));

        public static DE90_User Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginPWD_UnknownUser {
            get {
                return ((string)(this["LoginPWD_UnknownUser"]));
            }
            set {
                this["LoginPWD_UnknownUser"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginPWD_User1 {
            get {
                return ((string)(this["LoginPWD_User1"]));
            }
            set {
                this["LoginPWD_User1"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginPWD_User2 {
            get {
                return ((string)(this["LoginPWD_User2"]));
            }
            set {
                this["LoginPWD_User2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginPWD_User3 {
            get {
                return ((string)(this["LoginPWD_User3"]));
            }
            set {
                this["LoginPWD_User3"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginPWD_Admin {
            get {
                return ((string)(this["LoginPWD_Admin"]));
            }
            set {
                this["LoginPWD_Admin"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginPWD_Manufacturer {
            get {
                return ((string)(this["LoginPWD_Manufacturer"]));
            }
            set {
                this["LoginPWD_Manufacturer"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginUserName_Unknown {
            get {
                return ((string)(this["LoginUserName_Unknown"]));
            }
            set {
                this["LoginUserName_Unknown"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginUserName_User1 {
            get {
                return ((string)(this["LoginUserName_User1"]));
            }
            set {
                this["LoginUserName_User1"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginUserName_User2 {
            get {
                return ((string)(this["LoginUserName_User2"]));
            }
            set {
                this["LoginUserName_User2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginUserName_User3 {
            get {
                return ((string)(this["LoginUserName_User3"]));
            }
            set {
                this["LoginUserName_User3"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginUserName_Admin {
            get {
                return ((string)(this["LoginUserName_Admin"]));
            }
            set {
                this["LoginUserName_Admin"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginUserName_Manufacturer {
            get {
                return ((string)(this["LoginUserName_Manufacturer"]));
            }
            set {
                this["LoginUserName_Manufacturer"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultLoginPWD_UnknownUser {
            get {
                return ((string)(this["DefaultLoginPWD_UnknownUser"]));
            }
            set {
                this["DefaultLoginPWD_UnknownUser"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("000")]
        public string DefaultLoginPWD_User1 {
            get {
                return ((string)(this["DefaultLoginPWD_User1"]));
            }
            set {
                this["DefaultLoginPWD_User1"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("000")]
        public string DefaultLoginPWD_User2 {
            get {
                return ((string)(this["DefaultLoginPWD_User2"]));
            }
            set {
                this["DefaultLoginPWD_User2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("000")]
        public string DefaultLoginPWD_User3 {
            get {
                return ((string)(this["DefaultLoginPWD_User3"]));
            }
            set {
                this["DefaultLoginPWD_User3"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("000")]
        public string DefaultLoginPWD_Admin {
            get {
                return ((string)(this["DefaultLoginPWD_Admin"]));
            }
            set {
                this["DefaultLoginPWD_Admin"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("401")]
        public string DefaultLoginPWD_Manufacturer {
            get {
                return ((string)(this["DefaultLoginPWD_Manufacturer"]));
            }
            set {
                this["DefaultLoginPWD_Manufacturer"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CurrentUserName {
            get {
                return ((string)(this["CurrentUserName"]));
            }
            set {
                this["CurrentUserName"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CurrentPassword {
            get {
                return ((string)(this["CurrentPassword"]));
            }
            set {
                this["CurrentPassword"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int AccessLevelIndex {
            get {
                return ((int)(this["AccessLevelIndex"]));
            }
            set {
                this["AccessLevelIndex"] = value;
            }
        }
    }
}
