//------------------------------------------------------------------------------
// Settings designer class (ApplicationSettingsBase, user scope): the DE91 values the program reads and saves.
//------------------------------------------------------------------------------

namespace valviRel.Application_Settings.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public sealed partial class DE91 : global::System.Configuration.ApplicationSettingsBase {

        private static DE91 defaultInstance = ((DE91)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DE91())));

        public static DE91 Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_DE91_MESSBEREICH1_LEFT {
            get {
                return ((int)(this["OFFLINE_DE91_MESSBEREICH1_LEFT"]));
            }
            set {
                this["OFFLINE_DE91_MESSBEREICH1_LEFT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_DE91_MESSBEREICH1_RIGHT {
            get {
                return ((int)(this["OFFLINE_DE91_MESSBEREICH1_RIGHT"]));
            }
            set {
                this["OFFLINE_DE91_MESSBEREICH1_RIGHT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_DE91_MESSBEREICH2_LEFT {
            get {
                return ((int)(this["OFFLINE_DE91_MESSBEREICH2_LEFT"]));
            }
            set {
                this["OFFLINE_DE91_MESSBEREICH2_LEFT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_DE91_MESSBEREICH2_RIGHT {
            get {
                return ((int)(this["OFFLINE_DE91_MESSBEREICH2_RIGHT"]));
            }
            set {
                this["OFFLINE_DE91_MESSBEREICH2_RIGHT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_DE91_ANALOGAUSGAENGE_LEFT {
            get {
                return ((int)(this["OFFLINE_DE91_ANALOGAUSGAENGE_LEFT"]));
            }
            set {
                this["OFFLINE_DE91_ANALOGAUSGAENGE_LEFT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_DE91_ANALOGAUSGAENGE_RIGHT {
            get {
                return ((int)(this["OFFLINE_DE91_ANALOGAUSGAENGE_RIGHT"]));
            }
            set {
                this["OFFLINE_DE91_ANALOGAUSGAENGE_RIGHT"] = value;
            }
        }
    }
}
