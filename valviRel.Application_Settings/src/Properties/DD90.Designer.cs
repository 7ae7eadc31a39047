//------------------------------------------------------------------------------
// Settings designer class (ApplicationSettingsBase, user scope): the DD90 values the program reads and saves.
//------------------------------------------------------------------------------

namespace valviRel.Application_Settings.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public sealed partial class DD90 : global::System.Configuration.ApplicationSettingsBase {

        private static DD90 defaultInstance = ((DD90)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DD90())));

        public static DD90 Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_DD90_MESSBEREICH1_LEFT {
            get {
                return ((int)(this["OFFLINE_DD90_MESSBEREICH1_LEFT"]));
            }
            set {
                this["OFFLINE_DD90_MESSBEREICH1_LEFT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_DD90_MESSBEREICH1_RIGHT {
            get {
                return ((int)(this["OFFLINE_DD90_MESSBEREICH1_RIGHT"]));
            }
            set {
                this["OFFLINE_DD90_MESSBEREICH1_RIGHT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_DD90_MESSBEREICH2_LEFT {
            get {
                return ((int)(this["OFFLINE_DD90_MESSBEREICH2_LEFT"]));
            }
            set {
                this["OFFLINE_DD90_MESSBEREICH2_LEFT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_DD90_MESSBEREICH2_RIGHT {
            get {
                return ((int)(this["OFFLINE_DD90_MESSBEREICH2_RIGHT"]));
            }
            set {
                this["OFFLINE_DD90_MESSBEREICH2_RIGHT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_DD90_ANALOGAUSGAENGE_LEFT {
            get {
                return ((int)(this["OFFLINE_DD90_ANALOGAUSGAENGE_LEFT"]));
            }
            set {
                this["OFFLINE_DD90_ANALOGAUSGAENGE_LEFT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_DD90_ANALOGAUSGAENGE_RIGHT {
            get {
                return ((int)(this["OFFLINE_DD90_ANALOGAUSGAENGE_RIGHT"]));
            }
            set {
                this["OFFLINE_DD90_ANALOGAUSGAENGE_RIGHT"] = value;
            }
        }
    }
}
