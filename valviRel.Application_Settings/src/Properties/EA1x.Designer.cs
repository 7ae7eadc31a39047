//------------------------------------------------------------------------------
// Settings designer class (ApplicationSettingsBase, user scope): the EA1x values the program reads and saves.
//------------------------------------------------------------------------------

namespace valviRel.Application_Settings.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public sealed partial class EA1x : global::System.Configuration.ApplicationSettingsBase {

        private static EA1x defaultInstance = ((EA1x)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new EA1x())));

        public static EA1x Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_EA15_AUSFUEHRUNG_LEFT {
            get {
                return ((int)(this["OFFLINE_EA15_AUSFUEHRUNG_LEFT"]));
            }
            set {
                this["OFFLINE_EA15_AUSFUEHRUNG_LEFT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_EA15_AUSFUEHRUNG_RIGHT {
            get {
                return ((int)(this["OFFLINE_EA15_AUSFUEHRUNG_RIGHT"]));
            }
            set {
                this["OFFLINE_EA15_AUSFUEHRUNG_RIGHT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_EA16_AUSFUEHRUNG_LEFT {
            get {
                return ((int)(this["OFFLINE_EA16_AUSFUEHRUNG_LEFT"]));
            }
            set {
                this["OFFLINE_EA16_AUSFUEHRUNG_LEFT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OFFLINE_EA16_AUSFUEHRUNG_RIGHT {
            get {
                return ((int)(this["OFFLINE_EA16_AUSFUEHRUNG_RIGHT"]));
            }
            set {
                this["OFFLINE_EA16_AUSFUEHRUNG_RIGHT"] = value;
            }
        }
    }
}
