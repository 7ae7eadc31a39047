//------------------------------------------------------------------------------
// Settings designer class (ApplicationSettingsBase, user scope): the FT90 values the program reads and saves.
//------------------------------------------------------------------------------

namespace valviRel.Application_Settings.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public sealed partial class FT90 : global::System.Configuration.ApplicationSettingsBase {

        private static FT90 defaultInstance = ((FT90)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new FT90())));

        public static FT90 Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_FT90_MESSBEREICH1_LEFT {
            get {
                return ((int)(this["OFFLINE_FT90_MESSBEREICH1_LEFT"]));
            }
            set {
                this["OFFLINE_FT90_MESSBEREICH1_LEFT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_FT90_MESSBEREICH1_RIGHT {
            get {
                return ((int)(this["OFFLINE_FT90_MESSBEREICH1_RIGHT"]));
            }
            set {
                this["OFFLINE_FT90_MESSBEREICH1_RIGHT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_FT90_ANALOGAUSGAENGE_LEFT {
            get {
                return ((int)(this["OFFLINE_FT90_ANALOGAUSGAENGE_LEFT"]));
            }
            set {
                this["OFFLINE_FT90_ANALOGAUSGAENGE_LEFT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_FT90_ANALOGAUSGAENGE_RIGHT {
            get {
                return ((int)(this["OFFLINE_FT90_ANALOGAUSGAENGE_RIGHT"]));
            }
            set {
                this["OFFLINE_FT90_ANALOGAUSGAENGE_RIGHT"] = value;
            }
        }
    }
}
