//------------------------------------------------------------------------------
// Settings designer class (ApplicationSettingsBase, user scope): the Installation_DynFilter values the program reads and saves.
//------------------------------------------------------------------------------

namespace valviRel.Application_Settings.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public sealed partial class Installation_DynFilter : global::System.Configuration.ApplicationSettingsBase {

        private static Installation_DynFilter defaultInstance = ((Installation_DynFilter)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Installation_DynFilter())));

        public static Installation_DynFilter Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int FAN_COUNT {
            get {
                return ((int)(this["FAN_COUNT"]));
            }
            set {
                this["FAN_COUNT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CALIBRATION_MODE {
            get {
                return ((int)(this["CALIBRATION_MODE"]));
            }
            set {
                this["CALIBRATION_MODE"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double VOLUMENSTROM_GESAMT {
            get {
                return ((double)(this["VOLUMENSTROM_GESAMT"]));
            }
            set {
                this["VOLUMENSTROM_GESAMT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DOC_FILENAME {
            get {
                return ((string)(this["DOC_FILENAME"]));
            }
            set {
                this["DOC_FILENAME"] = value;
            }
        }
    }
}
