//------------------------------------------------------------------------------
// Settings designer class (ApplicationSettingsBase) behind Settings.cs: every setting is user-scoped,
// since each wrapper in Settings.cs writes and saves it.
//------------------------------------------------------------------------------

namespace valviRel.Application_Settings.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("de-DE")]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Layout.xml")]
        public string SaveLayoutFilename {
            get {
                return ((string)(this["SaveLayoutFilename"]));
            }
            set {
                this["SaveLayoutFilename"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("USB")]
        public string InterfaceType {
            get {
                return ((string)(this["InterfaceType"]));
            }
            set {
                this["InterfaceType"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DeviceType {
            get {
                return ((string)(this["DeviceType"]));
            }
            set {
                this["DeviceType"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int UserGroupIndex {
            get {
                return ((int)(this["UserGroupIndex"]));
            }
            set {
                this["UserGroupIndex"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ApplicationTheme {
            get {
                return ((int)(this["ApplicationTheme"]));
            }
            set {
                this["ApplicationTheme"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableDockingWindow {
            get {
                return ((bool)(this["EnableDockingWindow"]));
            }
            set {
                this["EnableDockingWindow"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Filename_CFGFile {
            get {
                return ((string)(this["Filename_CFGFile"]));
            }
            set {
                this["Filename_CFGFile"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DeviceClass {
            get {
                return ((int)(this["DeviceClass"]));
            }
            set {
                this["DeviceClass"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Simulation {
            get {
                return ((bool)(this["Simulation"]));
            }
            set {
                this["Simulation"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool VisibleInfoWindow {
            get {
                return ((bool)(this["VisibleInfoWindow"]));
            }
            set {
                this["VisibleInfoWindow"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool VisibleParameterWindow {
            get {
                return ((bool)(this["VisibleParameterWindow"]));
            }
            set {
                this["VisibleParameterWindow"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OperationMode {
            get {
                return ((int)(this["OperationMode"]));
            }
            set {
                this["OperationMode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultLayout.xml")]
        public string ResetLayoutFilename {
            get {
                return ((string)(this["ResetLayoutFilename"]));
            }
            set {
                this["ResetLayoutFilename"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SendSingleParameter {
            get {
                return ((bool)(this["SendSingleParameter"]));
            }
            set {
                this["SendSingleParameter"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Filename_valviRelDocument {
            get {
                return ((string)(this["Filename_valviRelDocument"]));
            }
            set {
                this["Filename_valviRelDocument"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int FileVersion_valviRelDocument {
            get {
                return ((int)(this["FileVersion_valviRelDocument"]));
            }
            set {
                this["FileVersion_valviRelDocument"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2.80")]
        public string LastestSupportedFirmwareVersion {
            get {
                return ((string)(this["LastestSupportedFirmwareVersion"]));
            }
            set {
                this["LastestSupportedFirmwareVersion"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.50")]
        public string LastestSupportedParameterVersion_DE90 {
            get {
                return ((string)(this["LastestSupportedParameterVersion_DE90"]));
            }
            set {
                this["LastestSupportedParameterVersion_DE90"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Update_Application_Path {
            get {
                return ((string)(this["Update_Application_Path"]));
            }
            set {
                this["Update_Application_Path"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableWWWUpdate {
            get {
                return ((bool)(this["EnableWWWUpdate"]));
            }
            set {
                this["EnableWWWUpdate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SaveLastUsername {
            get {
                return ((bool)(this["SaveLastUsername"]));
            }
            set {
                this["SaveLastUsername"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BetaUpdate_Application_Path {
            get {
                return ((string)(this["BetaUpdate_Application_Path"]));
            }
            set {
                this["BetaUpdate_Application_Path"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableWWWBetaUpdate {
            get {
                return ((bool)(this["EnableWWWBetaUpdate"]));
            }
            set {
                this["EnableWWWBetaUpdate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Setting {
            get {
                return ((string)(this["Setting"]));
            }
            set {
                this["Setting"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("valviRel.pdf")]
        public string SoftwareDocFilePath {
            get {
                return ((string)(this["SoftwareDocFilePath"]));
            }
            set {
                this["SoftwareDocFilePath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ManufacturerMode {
            get {
                return ((bool)(this["ManufacturerMode"]));
            }
            set {
                this["ManufacturerMode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("000")]
        public string DefaultLoginPWD_User {
            get {
                return ((string)(this["DefaultLoginPWD_User"]));
            }
            set {
                this["DefaultLoginPWD_User"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("000")]
        public string DefaultLoginPWD_Expert {
            get {
                return ((string)(this["DefaultLoginPWD_Expert"]));
            }
            set {
                this["DefaultLoginPWD_Expert"] = value;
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
        [global::System.Configuration.DefaultSettingValueAttribute("000")]
        public string DefaultLoginPWD_Supervisor {
            get {
                return ((string)(this["DefaultLoginPWD_Supervisor"]));
            }
            set {
                this["DefaultLoginPWD_Supervisor"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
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
        public string LoginPWD_User {
            get {
                return ((string)(this["LoginPWD_User"]));
            }
            set {
                this["LoginPWD_User"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginPWD_Expert {
            get {
                return ((string)(this["LoginPWD_Expert"]));
            }
            set {
                this["LoginPWD_Expert"] = value;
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
        public string LoginPWD_Supervisor {
            get {
                return ((string)(this["LoginPWD_Supervisor"]));
            }
            set {
                this["LoginPWD_Supervisor"] = value;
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
        [global::System.Configuration.DefaultSettingValueAttribute("User")]
        public string LoginUserName_User {
            get {
                return ((string)(this["LoginUserName_User"]));
            }
            set {
                this["LoginUserName_User"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Expert")]
        public string LoginUserName_Expert {
            get {
                return ((string)(this["LoginUserName_Expert"]));
            }
            set {
                this["LoginUserName_Expert"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Admin")]
        public string LoginUserName_Admin {
            get {
                return ((string)(this["LoginUserName_Admin"]));
            }
            set {
                this["LoginUserName_Admin"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Supervisor")]
        public string LoginUserName_Supervisor {
            get {
                return ((string)(this["LoginUserName_Supervisor"]));
            }
            set {
                this["LoginUserName_Supervisor"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Manufacturer")]
        public string LoginUserName_Manufacturer {
            get {
                return ((string)(this["LoginUserName_Manufacturer"]));
            }
            set {
                this["LoginUserName_Manufacturer"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Unknown")]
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
        public string DefaultLoginPWD_UnknownUser {
            get {
                return ((string)(this["DefaultLoginPWD_UnknownUser"]));
            }
            set {
                this["DefaultLoginPWD_UnknownUser"] = value;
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

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Users.dat")]
        public string Default_UserFilename {
            get {
                return ((string)(this["Default_UserFilename"]));
            }
            set {
                this["Default_UserFilename"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RememberCurrentUser {
            get {
                return ((bool)(this["RememberCurrentUser"]));
            }
            set {
                this["RememberCurrentUser"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DE90_ParameterDefine.csv")]
        public string ParameterDefineFileDE90 {
            get {
                return ((string)(this["ParameterDefineFileDE90"]));
            }
            set {
                this["ParameterDefineFileDE90"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CurrentDeviceType {
            get {
                return ((int)(this["CurrentDeviceType"]));
            }
            set {
                this["CurrentDeviceType"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Logger.csv")]
        public string LoggerFilename {
            get {
                return ((string)(this["LoggerFilename"]));
            }
            set {
                this["LoggerFilename"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Option1 {
            get {
                return ((int)(this["Option1"]));
            }
            set {
                this["Option1"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Option2 {
            get {
                return ((int)(this["Option2"]));
            }
            set {
                this["Option2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Option3 {
            get {
                return ((int)(this["Option3"]));
            }
            set {
                this["Option3"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Option4 {
            get {
                return ((int)(this["Option4"]));
            }
            set {
                this["Option4"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Option5 {
            get {
                return ((int)(this["Option5"]));
            }
            set {
                this["Option5"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Option6 {
            get {
                return ((int)(this["Option6"]));
            }
            set {
                this["Option6"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double WindowTop {
            get {
                return ((double)(this["WindowTop"]));
            }
            set {
                this["WindowTop"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double WindowLeft {
            get {
                return ((double)(this["WindowLeft"]));
            }
            set {
                this["WindowLeft"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("768")]
        public double WindowHeight {
            get {
                return ((double)(this["WindowHeight"]));
            }
            set {
                this["WindowHeight"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024")]
        public double WindowWidth {
            get {
                return ((double)(this["WindowWidth"]));
            }
            set {
                this["WindowWidth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WindowState {
            get {
                return ((int)(this["WindowState"]));
            }
            set {
                this["WindowState"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("View")]
        public string valviRel_user_view_name {
            get {
                return ((string)(this["valviRel_user_view_name"]));
            }
            set {
                this["valviRel_user_view_name"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string valviRel_user_view_pwd {
            get {
                return ((string)(this["valviRel_user_view_pwd"]));
            }
            set {
                this["valviRel_user_view_pwd"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Edit")]
        public string valviRel_user_edit_name {
            get {
                return ((string)(this["valviRel_user_edit_name"]));
            }
            set {
                this["valviRel_user_edit_name"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string valviRel_user_edit_pwd {
            get {
                return ((string)(this["valviRel_user_edit_pwd"]));
            }
            set {
                this["valviRel_user_edit_pwd"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Admin")]
        public string valviRel_user_admin_name {
            get {
                return ((string)(this["valviRel_user_admin_name"]));
            }
            set {
                this["valviRel_user_admin_name"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string valviRel_user_admin_pwd {
            get {
                return ((string)(this["valviRel_user_admin_pwd"]));
            }
            set {
                this["valviRel_user_admin_pwd"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Hersteller")]
        public string valviRel_user_hersteller_name {
            get {
                return ((string)(this["valviRel_user_hersteller_name"]));
            }
            set {
                this["valviRel_user_hersteller_name"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string valviRel_user_hersteller_pwd {
            get {
                return ((string)(this["valviRel_user_hersteller_pwd"]));
            }
            set {
                this["valviRel_user_hersteller_pwd"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int valviRel_user_current_index {
            get {
                return ((int)(this["valviRel_user_current_index"]));
            }
            set {
                this["valviRel_user_current_index"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("000")]
        public string valviRel_user_default_password_view {
            get {
                return ((string)(this["valviRel_user_default_password_view"]));
            }
            set {
                this["valviRel_user_default_password_view"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("000")]
        public string valviRel_user_default_password_edit {
            get {
                return ((string)(this["valviRel_user_default_password_edit"]));
            }
            set {
                this["valviRel_user_default_password_edit"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("000")]
        public string valviRel_user_default_password_admin {
            get {
                return ((string)(this["valviRel_user_default_password_admin"]));
            }
            set {
                this["valviRel_user_default_password_admin"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string valviRel_user_default_password_hersteller {
            get {
                return ((string)(this["valviRel_user_default_password_hersteller"]));
            }
            set {
                this["valviRel_user_default_password_hersteller"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string valviRel_user_masterpassword {
            get {
                return ((string)(this["valviRel_user_masterpassword"]));
            }
            set {
                this["valviRel_user_masterpassword"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CurrentLoginMethod {
            get {
                return ((int)(this["CurrentLoginMethod"]));
            }
            set {
                this["CurrentLoginMethod"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CurrentUserIndex {
            get {
                return ((int)(this["CurrentUserIndex"]));
            }
            set {
                this["CurrentUserIndex"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Offline/DE90.cfg")]
        public string OfflineReferenzfile_DE90 {
            get {
                return ((string)(this["OfflineReferenzfile_DE90"]));
            }
            set {
                this["OfflineReferenzfile_DE90"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Offline/FT90.cfg")]
        public string OfflineReferenzfile_FT90 {
            get {
                return ((string)(this["OfflineReferenzfile_FT90"]));
            }
            set {
                this["OfflineReferenzfile_FT90"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Offline/DE91.cfg")]
        public string OfflineReferenzfile_DE91 {
            get {
                return ((string)(this["OfflineReferenzfile_DE91"]));
            }
            set {
                this["OfflineReferenzfile_DE91"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Offline/DD90.cfg")]
        public string OfflineReferenzfile_DD90 {
            get {
                return ((string)(this["OfflineReferenzfile_DD90"]));
            }
            set {
                this["OfflineReferenzfile_DD90"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Offline/EA15.cfg")]
        public string OfflineReferenzfile_EA15 {
            get {
                return ((string)(this["OfflineReferenzfile_EA15"]));
            }
            set {
                this["OfflineReferenzfile_EA15"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Offline/EA16.cfg")]
        public string OfflineReferenzfile_EA16 {
            get {
                return ((string)(this["OfflineReferenzfile_EA16"]));
            }
            set {
                this["OfflineReferenzfile_EA16"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CloudServer {
            get {
                return ((string)(this["CloudServer"]));
            }
            set {
                this["CloudServer"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CloudShareUrl {
            get {
                return ((string)(this["CloudShareUrl"]));
            }
            set {
                this["CloudShareUrl"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CloudUser {
            get {
                return ((string)(this["CloudUser"]));
            }
            set {
                this["CloudUser"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CloudPassword {
            get {
                return ((string)(this["CloudPassword"]));
            }
            set {
                this["CloudPassword"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EA1x_ReadlTimeView {
            get {
                return ((bool)(this["EA1x_ReadlTimeView"]));
            }
            set {
                this["EA1x_ReadlTimeView"] = value;
            }
        }
    }
}
