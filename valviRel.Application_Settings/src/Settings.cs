/*
 * Wraps values held by Properties.Settings.Default in static properties, so callers read and write
 * them without using that object directly. Each getter returns the value the Default object holds
 * now. Each setter compares the new value with the held one and, only when they differ, assigns it
 * and calls Save on the Default object. Getters never save, and writing an equal value costs
 * nothing. Two members do not match their entry names: ManufacturerMode_New reads ManufacturerMode
 * and has no setter, and CurrentLoginUserIndex reads and writes CurrentUserIndex.
 */
using valviRel.Application_Settings.Properties;

namespace valviRel.Application_Settings
{
    /// <summary>
    /// The class is static, so there is no instance to create or pass around, and it keeps no
    /// fields of its own; all state lives in Properties.Settings.Default. Inside this class the
    /// simple name Settings means the class itself, which is why every member spells out
    /// Properties.Settings even though the Properties namespace is imported.
    /// </summary>
    public static class Settings
    {
        #region Application

        #region Language

        /// <summary>
        /// String entry. The != test on strings is an ordinal, case-sensitive value comparison.
        /// Changing "en" to "EN" counts as a change and triggers a Save, while setting "en" again
        /// does nothing. Two nulls compare equal and skip the write, but null against any text,
        /// including an empty string, is saved.
        /// </summary>
        public static string Language
        {
            get
            {
                // This accessor never calls Save. It returns whatever the Default object currently
                // holds, including a value assigned by an earlier set whose Save threw.
                return Properties.Settings.Default.Language;
            }
            set
            {
                // This guard skips both the assignment and the Save when the value is unchanged.
                // For example, three calls in a row with "de" assign once and save once; the
                // second and third calls return here.
                if (Properties.Settings.Default.Language != value)
                {
                    // The assignment must come before Save so that the call below stores the new
                    // value. Swapping the two lines would save the old value and leave the new one
                    // only in memory.
                    Properties.Settings.Default.Language = value;
                    // There is no try/catch. If Save throws, the exception reaches the caller
                    // while the new value stays in memory. A later set with that same value is
                    // then stopped by the guard, so it does not retry the save.
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion Language

        #region SaveLayoutFilename

        /// <summary>
        /// String entry kept apart from ResetLayoutFilename; writing one never touches the other.
        /// The text is stored as given, with no check that it is a valid path, so an empty string
        /// or null is saved like any other value once it differs from the held one.
        /// </summary>
        public static string SaveLayoutFilename
        {
            get
            {
                return Properties.Settings.Default.SaveLayoutFilename;
            }
            set
            {
                if (Properties.Settings.Default.SaveLayoutFilename != value)
                {
                    Properties.Settings.Default.SaveLayoutFilename = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion SaveLayoutFilename

        #region InterfaceType

        /// <summary>
        /// Held as a string, not an enum, so any text is accepted. The comparison is exact: " X"
        /// with a leading space is a different value from "X" and causes a Save.
        /// </summary>
        public static string InterfaceType
        {
            get
            {
                return Properties.Settings.Default.InterfaceType;
            }
            set
            {
                if (Properties.Settings.Default.InterfaceType != value)
                {
                    Properties.Settings.Default.InterfaceType = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion InterfaceType

        #region DeviceType

        /// <summary>
        /// String entry, separate from the int entries DeviceClass and CurrentDeviceType. Each is
        /// stored under its own name, so setting this one leaves both of those unchanged.
        /// </summary>
        public static string DeviceType
        {
            get
            {
                return Properties.Settings.Default.DeviceType;
            }
            set
            {
                if (Properties.Settings.Default.DeviceType != value)
                {
                    Properties.Settings.Default.DeviceType = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region UserGroupIndex

        /// <summary>
        /// Int entry with no range check, so -1, 0 and int.MaxValue are all stored. If 2 is held,
        /// setting 2 skips the write; setting 3 afterwards assigns and saves once.
        /// </summary>
        public static int UserGroupIndex
        {
            get
            {
                return Properties.Settings.Default.UserGroupIndex;
            }
            set
            {
                // Int equality is exact, so this guard treats every int value consistently, unlike
                // the double properties further down, where NaN and signed zero behave
                // differently.
                if (Properties.Settings.Default.UserGroupIndex != value)
                {
                    Properties.Settings.Default.UserGroupIndex = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion UserGroupIndex

        #region ApplicationTheme

        /// <summary>
        /// Int entry stored as given. Nothing here maps the number to a meaning, so callers decide
        /// what each value stands for and must check its range themselves.
        /// </summary>
        public static int ApplicationTheme
        {
            get
            {
                return Properties.Settings.Default.ApplicationTheme;
            }
            set
            {
                if (Properties.Settings.Default.ApplicationTheme != value)
                {
                    Properties.Settings.Default.ApplicationTheme = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion ApplicationTheme

        #region EnableDockingWindow

        /// <summary>
        /// Bool entry. Because it has only two values, the setter saves only when the flag flips;
        /// assigning true twice in a row results in at most one Save.
        /// </summary>
        public static bool EnableDockingWindow
        {
            get
            {
                return Properties.Settings.Default.EnableDockingWindow;
            }
            set
            {
                if (Properties.Settings.Default.EnableDockingWindow != value)
                {
                    Properties.Settings.Default.EnableDockingWindow = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion EnableDockingWindow

        #region Filename_CFGFile

        /// <summary>
        /// String entry stored verbatim. The setter neither checks that the file exists nor
        /// normalizes the path, so a\b.cfg and a/b.cfg count as different values, and switching
        /// between them saves.
        /// </summary>
        public static string Filename_CFGFile
        {
            get
            {
                return Properties.Settings.Default.Filename_CFGFile;
            }
            set
            {
                if (Properties.Settings.Default.Filename_CFGFile != value)
                {
                    Properties.Settings.Default.Filename_CFGFile = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion Filename_CFGFile

        #region DeviceClass

        /// <summary>
        /// Int entry with no validation. 0 is stored like any other number, and setting 0 when 0 is
        /// already held skips the Save.
        /// </summary>
        public static int DeviceClass
        {
            get
            {
                return Properties.Settings.Default.DeviceClass;
            }
            set
            {
                if (Properties.Settings.Default.DeviceClass != value)
                {
                    Properties.Settings.Default.DeviceClass = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region Simulation

        /// <summary>
        /// Bool entry. A read right after a set returns the new value without any reload, because
        /// the getter reads the same Default object that the setter writes.
        /// </summary>
        public static bool Simulation
        {
            get
            {
                return Properties.Settings.Default.Simulation;
            }
            set
            {
                if (Properties.Settings.Default.Simulation != value)
                {
                    Properties.Settings.Default.Simulation = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region VisibleInfoWindow

        /// <summary>
        /// Bool entry, independent of VisibleParameterWindow. Each has its own guard and its own
        /// Save, so changing both costs two saves.
        /// </summary>
        public static bool VisibleInfoWindow
        {
            get
            {
                return Properties.Settings.Default.VisibleInfoWindow;
            }
            set
            {
                if (Properties.Settings.Default.VisibleInfoWindow != value)
                {
                    Properties.Settings.Default.VisibleInfoWindow = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region VisibleParameterWindow

        /// <summary>
        /// Bool entry. Hiding and then showing again (false, then true) leads to two saves, because
        /// each new value differs from what is held at that moment.
        /// </summary>
        public static bool VisibleParameterWindow
        {
            get
            {
                return Properties.Settings.Default.VisibleParameterWindow;
            }
            set
            {
                if (Properties.Settings.Default.VisibleParameterWindow != value)
                {
                    Properties.Settings.Default.VisibleParameterWindow = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region OperationMode

        /// <summary>
        /// Int entry that accepts negative values and any int. A caller that treats it as a choice
        /// among fixed modes has to reject unknown numbers itself.
        /// </summary>
        public static int OperationMode
        {
            get
            {
                return Properties.Settings.Default.OperationMode;
            }
            set
            {
                if (Properties.Settings.Default.OperationMode != value)
                {
                    Properties.Settings.Default.OperationMode = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region ResetLayoutFilename

        /// <summary>
        /// String entry linked to SaveLayoutFilename by name only. Nothing here copies one into the
        /// other, so a caller that wants both to match has to set both.
        /// </summary>
        public static string ResetLayoutFilename
        {
            get
            {
                return Properties.Settings.Default.ResetLayoutFilename;
            }
            set
            {
                if (Properties.Settings.Default.ResetLayoutFilename != value)
                {
                    Properties.Settings.Default.ResetLayoutFilename = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion ResetLayoutFilename

        #region SendSingleParameter

        /// <summary>
        /// Bool entry with the same change-only Save. Reading it has no side effects, so it can be
        /// polled as often as needed.
        /// </summary>
        public static bool SendSingleParameter
        {
            get
            {
                return Properties.Settings.Default.SendSingleParameter;
            }
            set
            {
                if (Properties.Settings.Default.SendSingleParameter != value)
                {
                    Properties.Settings.Default.SendSingleParameter = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion SendSingleParameter

        #region Filename_valviRelDocument

        /// <summary>
        /// String entry. For the guard, an empty string and null are distinct values, so moving
        /// from null to "" counts as a change and is saved.
        /// </summary>
        public static string Filename_valviRelDocument
        {
            get
            {
                return Properties.Settings.Default.Filename_valviRelDocument;
            }
            set
            {
                if (Properties.Settings.Default.Filename_valviRelDocument != value)
                {
                    Properties.Settings.Default.Filename_valviRelDocument = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion Filename_valviRelDocument

        #region FileVersion_valviRelDocument

        /// <summary>
        /// Int entry, stored separately from Filename_valviRelDocument. Updating the filename does
        /// not touch this number, so a caller that needs the two to match has to set both.
        /// </summary>
        public static int FileVersion_valviRelDocument
        {
            get
            {
                return Properties.Settings.Default.FileVersion_valviRelDocument;
            }
            set
            {
                if (Properties.Settings.Default.FileVersion_valviRelDocument != value)
                {
                    Properties.Settings.Default.FileVersion_valviRelDocument = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion FileVersion_valviRelDocument

        #region LastestSupportedFirmwareVersion

        /// <summary>
        /// Version held as a string, so the guard compares text, not version numbers. "1.10" and
        /// "1.1" are different values, and nothing here parses or orders them.
        /// </summary>
        public static string LastestSupportedFirmwareVersion
        {
            get
            {
                return Properties.Settings.Default.LastestSupportedFirmwareVersion;
            }
            set
            {
                if (Properties.Settings.Default.LastestSupportedFirmwareVersion != value)
                {
                    Properties.Settings.Default.LastestSupportedFirmwareVersion = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion LastestSupportedFirmwareVersion

        #region LastestSupportedParameterVersion_DE90

        /// <summary>
        /// String entry compared as text, like the firmware entry above. "2.0" and "2.00" are
        /// different values, and each change is saved.
        /// </summary>
        public static string LastestSupportedParameterVersion_DE90
        {
            get
            {
                return Properties.Settings.Default.LastestSupportedParameterVersion_DE90;
            }
            set
            {
                if (Properties.Settings.Default.LastestSupportedParameterVersion_DE90 != value)
                {
                    Properties.Settings.Default.LastestSupportedParameterVersion_DE90 = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion LastestSupportedParameterVersion_DE90

        #region Update_Application_Path

        /// <summary>
        /// String entry stored as given, separate from BetaUpdate_Application_Path. Choosing which
        /// of the two to use is left to callers.
        /// </summary>
        public static string Update_Application_Path
        {
            get
            {
                return Properties.Settings.Default.Update_Application_Path;
            }
            set
            {
                if (Properties.Settings.Default.Update_Application_Path != value)
                {
                    Properties.Settings.Default.Update_Application_Path = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion Update_Application_Path

        #region EnableWWWUpdate

        /// <summary>
        /// Bool entry, independent of EnableWWWBetaUpdate. Both can be true at once, since nothing
        /// here clears one when the other is set.
        /// </summary>
        public static bool EnableWWWUpdate
        {
            get
            {
                return Properties.Settings.Default.EnableWWWUpdate;
            }
            set
            {
                if (Properties.Settings.Default.EnableWWWUpdate != value)
                {
                    Properties.Settings.Default.EnableWWWUpdate = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion EnableWWWUpdate

        #region SaveLastUsername

        /// <summary>
        /// Bool entry that only stores the flag. Setting it to false does not clear CurrentUserName
        /// or any LoginUserName_ entry; those keep their values until they are set themselves.
        /// </summary>
        public static bool SaveLastUsername
        {
            get
            {
                return Properties.Settings.Default.SaveLastUsername;
            }
            set
            {
                if (Properties.Settings.Default.SaveLastUsername != value)
                {
                    Properties.Settings.Default.SaveLastUsername = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion SaveLastUsername

        #region BetaUpdate_Application_Path

        /// <summary>
        /// String entry, the counterpart by name to Update_Application_Path. Setting it leaves that
        /// path untouched, and it gets its own separate Save.
        /// </summary>
        public static string BetaUpdate_Application_Path
        {
            get
            {
                return Properties.Settings.Default.BetaUpdate_Application_Path;
            }
            set
            {
                if (Properties.Settings.Default.BetaUpdate_Application_Path != value)
                {
                    Properties.Settings.Default.BetaUpdate_Application_Path = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion BetaUpdate_Application_Path

        #region EnableWWWBetaUpdate

        /// <summary>
        /// Bool entry with the same change-only Save as EnableWWWUpdate. Switching both flags from
        /// false to true results in two saves, one per setter.
        /// </summary>
        public static bool EnableWWWBetaUpdate
        {
            get
            {
                return Properties.Settings.Default.EnableWWWBetaUpdate;
            }
            set
            {
                if (Properties.Settings.Default.EnableWWWBetaUpdate != value)
                {
                    Properties.Settings.Default.EnableWWWBetaUpdate = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion EnableWWWBetaUpdate

        #region Setting

        /// <summary>
        /// String entry with the same name as its underlying entry. Any text is stored, and an
        /// unchanged value skips the Save.
        /// </summary>
        public static string Setting
        {
            get
            {
                return Properties.Settings.Default.Setting;
            }
            set
            {
                if (Properties.Settings.Default.Setting != value)
                {
                    Properties.Settings.Default.Setting = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion Setting

        #region SoftwareDocFilePath

        /// <summary>
        /// Path stored verbatim. Nothing checks it or resolves it against a base folder, so a
        /// relative path stays relative when read back.
        /// </summary>
        public static string SoftwareDocFilePath
        {
            get
            {
                return Properties.Settings.Default.SoftwareDocFilePath;
            }
            set
            {
                if (Properties.Settings.Default.SoftwareDocFilePath != value)
                {
                    Properties.Settings.Default.SoftwareDocFilePath = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion SoftwareDocFilePath

        #region ManufacturerMode_New

        /// <summary>
        /// Read-only, with no setter, so this class cannot change the value. It also reads an entry
        /// with a different name, ManufacturerMode. Any write has to go through
        /// Properties.Settings.Default directly.
        /// </summary>
        public static bool ManufacturerMode_New
        {
            get
            {
                return Properties.Settings.Default.ManufacturerMode;
            }
        }

        #endregion ManufacturerMode_New

        #endregion Application

        #region User Management

        #region DefaultLoginPWD_User

        /// <summary>
        /// String entry kept apart from LoginPWD_User. Setting this one does not copy it into
        /// LoginPWD_User, and setting LoginPWD_User does not change this one.
        /// </summary>
        public static string DefaultLoginPWD_User
        {
            get
            {
                return Properties.Settings.Default.DefaultLoginPWD_User;
            }
            set
            {
                if (Properties.Settings.Default.DefaultLoginPWD_User != value)
                {
                    Properties.Settings.Default.DefaultLoginPWD_User = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region DefaultLoginPWD_Expert

        /// <summary>
        /// String entry for the Expert default, stored exactly as given with no trimming, so a
        /// trailing space becomes part of the stored value and of later comparisons.
        /// </summary>
        public static string DefaultLoginPWD_Expert
        {
            get
            {
                return Properties.Settings.Default.DefaultLoginPWD_Expert;
            }
            set
            {
                if (Properties.Settings.Default.DefaultLoginPWD_Expert != value)
                {
                    Properties.Settings.Default.DefaultLoginPWD_Expert = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region DefaultLoginPWD_Admin

        /// <summary>
        /// String entry. Assigning the same text twice saves once, and assigning an empty string
        /// while text is held saves the empty string.
        /// </summary>
        public static string DefaultLoginPWD_Admin
        {
            get
            {
                return Properties.Settings.Default.DefaultLoginPWD_Admin;
            }
            set
            {
                if (Properties.Settings.Default.DefaultLoginPWD_Admin != value)
                {
                    Properties.Settings.Default.DefaultLoginPWD_Admin = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region DefaultLoginPWD_Supervisor

        /// <summary>
        /// String entry. Like the other DefaultLoginPWD_ members, it has no link to a
        /// LoginUserName_ entry, so a name and this value change independently.
        /// </summary>
        public static string DefaultLoginPWD_Supervisor
        {
            get
            {
                return Properties.Settings.Default.DefaultLoginPWD_Supervisor;
            }
            set
            {
                if (Properties.Settings.Default.DefaultLoginPWD_Supervisor != value)
                {
                    Properties.Settings.Default.DefaultLoginPWD_Supervisor = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region DefaultLoginPWD_Manufacturer

        /// <summary>
        /// String entry, unrelated to ManufacturerMode_New, which reads a different entry and
        /// cannot be set here.
        /// </summary>
        public static string DefaultLoginPWD_Manufacturer
        {
            get
            {
                return Properties.Settings.Default.DefaultLoginPWD_Manufacturer;
            }
            set
            {
                if (Properties.Settings.Default.DefaultLoginPWD_Manufacturer != value)
                {
                    Properties.Settings.Default.DefaultLoginPWD_Manufacturer = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region LoginPWD_User

        /// <summary>
        /// String entry compared ordinally, so "Abc" and "abc" are different values, and switching
        /// between them is saved.
        /// </summary>
        public static string LoginPWD_User
        {
            get
            {
                return Properties.Settings.Default.LoginPWD_User;
            }
            set
            {
                if (Properties.Settings.Default.LoginPWD_User != value)
                {
                    Properties.Settings.Default.LoginPWD_User = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region LoginPWD_Expert

        /// <summary>
        /// String entry. Nothing here checks length or content, so any text, including an empty
        /// string, is accepted once it differs from the held value.
        /// </summary>
        public static string LoginPWD_Expert
        {
            get
            {
                return Properties.Settings.Default.LoginPWD_Expert;
            }
            set
            {
                if (Properties.Settings.Default.LoginPWD_Expert != value)
                {
                    Properties.Settings.Default.LoginPWD_Expert = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region LoginPWD_Admin

        /// <summary>
        /// String entry with its own guard and Save. Setting LoginPWD_Admin and LoginUserName_Admin
        /// together means two separate saves.
        /// </summary>
        public static string LoginPWD_Admin
        {
            get
            {
                return Properties.Settings.Default.LoginPWD_Admin;
            }
            set
            {
                if (Properties.Settings.Default.LoginPWD_Admin != value)
                {
                    Properties.Settings.Default.LoginPWD_Admin = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region LoginPWD_Supervisor

        /// <summary>
        /// String entry. A set that matches the held value returns without assigning or saving.
        /// </summary>
        public static string LoginPWD_Supervisor
        {
            get
            {
                return Properties.Settings.Default.LoginPWD_Supervisor;
            }
            set
            {
                if (Properties.Settings.Default.LoginPWD_Supervisor != value)
                {
                    Properties.Settings.Default.LoginPWD_Supervisor = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region LoginPWD_Manufacturer

        /// <summary>
        /// String entry, independent of DefaultLoginPWD_Manufacturer. To give it that property's
        /// value, a caller must read it and assign it here; no member of this class does so.
        /// </summary>
        public static string LoginPWD_Manufacturer
        {
            get
            {
                return Properties.Settings.Default.LoginPWD_Manufacturer;
            }
            set
            {
                if (Properties.Settings.Default.LoginPWD_Manufacturer != value)
                {
                    Properties.Settings.Default.LoginPWD_Manufacturer = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region LoginUserName_User

        /// <summary>
        /// String entry. The LoginUserName_ members each map to their own entry, so changing one
        /// name never changes another.
        /// </summary>
        public static string LoginUserName_User
        {
            get
            {
                return Properties.Settings.Default.LoginUserName_User;
            }
            set
            {
                if (Properties.Settings.Default.LoginUserName_User != value)
                {
                    Properties.Settings.Default.LoginUserName_User = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region LoginUserName_Expert

        /// <summary>
        /// String entry. No uniqueness is enforced, so the same name can be held here and in
        /// LoginUserName_User at the same time.
        /// </summary>
        public static string LoginUserName_Expert
        {
            get
            {
                return Properties.Settings.Default.LoginUserName_Expert;
            }
            set
            {
                if (Properties.Settings.Default.LoginUserName_Expert != value)
                {
                    Properties.Settings.Default.LoginUserName_Expert = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region LoginUserName_Admin

        /// <summary>
        /// String entry stored verbatim. Leading and trailing spaces are kept and take part in the
        /// comparison.
        /// </summary>
        public static string LoginUserName_Admin
        {
            get
            {
                return Properties.Settings.Default.LoginUserName_Admin;
            }
            set
            {
                if (Properties.Settings.Default.LoginUserName_Admin != value)
                {
                    Properties.Settings.Default.LoginUserName_Admin = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region LoginUserName_Supervisor

        /// <summary>
        /// String entry. Setting null while null is held skips the Save; setting null while text is
        /// held stores null and saves.
        /// </summary>
        public static string LoginUserName_Supervisor
        {
            get
            {
                return Properties.Settings.Default.LoginUserName_Supervisor;
            }
            set
            {
                if (Properties.Settings.Default.LoginUserName_Supervisor != value)
                {
                    Properties.Settings.Default.LoginUserName_Supervisor = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region LoginUserName_Manufacturer

        /// <summary>
        /// String entry, independent of LoginPWD_Manufacturer. Changing the name does not clear or
        /// change that entry.
        /// </summary>
        public static string LoginUserName_Manufacturer
        {
            get
            {
                return Properties.Settings.Default.LoginUserName_Manufacturer;
            }
            set
            {
                if (Properties.Settings.Default.LoginUserName_Manufacturer != value)
                {
                    Properties.Settings.Default.LoginUserName_Manufacturer = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region LoginUserName_Unknown

        /// <summary>
        /// String entry with no fallback applied here. Whatever the Default object holds, null
        /// included, is returned as is.
        /// </summary>
        public static string LoginUserName_Unknown
        {
            get
            {
                return Properties.Settings.Default.LoginUserName_Unknown;
            }
            set
            {
                if (Properties.Settings.Default.LoginUserName_Unknown != value)
                {
                    Properties.Settings.Default.LoginUserName_Unknown = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region DefaultLoginPWD_UnknownUser

        /// <summary>
        /// The suffix here is UnknownUser while LoginUserName_Unknown ends in Unknown. Each
        /// property name matches its own underlying entry exactly, so a search should use the full
        /// name.
        /// </summary>
        public static string DefaultLoginPWD_UnknownUser
        {
            get
            {
                return Properties.Settings.Default.DefaultLoginPWD_UnknownUser;
            }
            set
            {
                if (Properties.Settings.Default.DefaultLoginPWD_UnknownUser != value)
                {
                    Properties.Settings.Default.DefaultLoginPWD_UnknownUser = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region LoginPWD_UnknownUser

        /// <summary>
        /// String entry, separate from DefaultLoginPWD_UnknownUser. Nothing here keeps the two
        /// equal.
        /// </summary>
        public static string LoginPWD_UnknownUser
        {
            get
            {
                return Properties.Settings.Default.LoginPWD_UnknownUser;
            }
            set
            {
                if (Properties.Settings.Default.LoginPWD_UnknownUser != value)
                {
                    Properties.Settings.Default.LoginPWD_UnknownUser = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region CurrentUserName

        /// <summary>
        /// String entry that is not derived from any LoginUserName_ member or from
        /// CurrentLoginUserIndex. Callers that switch users must set it themselves.
        /// </summary>
        public static string CurrentUserName
        {
            get
            {
                return Properties.Settings.Default.CurrentUserName;
            }
            set
            {
                if (Properties.Settings.Default.CurrentUserName != value)
                {
                    Properties.Settings.Default.CurrentUserName = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region CurrentPassword

        /// <summary>
        /// Stored like the other strings. Setting CurrentUserName and then CurrentPassword saves
        /// twice. If the first Save succeeds and the second throws, the name is stored while the
        /// password stays only in memory.
        /// </summary>
        public static string CurrentPassword
        {
            get
            {
                return Properties.Settings.Default.CurrentPassword;
            }
            set
            {
                if (Properties.Settings.Default.CurrentPassword != value)
                {
                    Properties.Settings.Default.CurrentPassword = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region AccessLevelIndex

        /// <summary>
        /// Int entry with no range check, stored apart from UserGroupIndex and
        /// CurrentLoginUserIndex. The three can disagree unless callers update them together.
        /// </summary>
        public static int AccessLevelIndex
        {
            get
            {
                return Properties.Settings.Default.AccessLevelIndex;
            }
            set
            {
                if (Properties.Settings.Default.AccessLevelIndex != value)
                {
                    Properties.Settings.Default.AccessLevelIndex = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region Default_UserFilename

        /// <summary>
        /// String entry. The underscore placement differs from LoggerFilename and Filename_CFGFile,
        /// but each property name matches its entry exactly.
        /// </summary>
        public static string Default_UserFilename
        {
            get
            {
                return Properties.Settings.Default.Default_UserFilename;
            }
            set
            {
                if (Properties.Settings.Default.Default_UserFilename != value)
                {
                    Properties.Settings.Default.Default_UserFilename = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region RememberCurrentUser

        /// <summary>
        /// Bool entry. Setting it to false does not clear CurrentUserName or CurrentPassword, which
        /// keep their values until they are set themselves.
        /// </summary>
        public static bool RememberCurrentUser
        {
            get
            {
                return Properties.Settings.Default.RememberCurrentUser;
            }
            set
            {
                if (Properties.Settings.Default.RememberCurrentUser != value)
                {
                    Properties.Settings.Default.RememberCurrentUser = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region ParameterDefineFileDE90

        /// <summary>
        /// String entry, separate from LastestSupportedParameterVersion_DE90 and
        /// OfflineReferenzfile_DE90. Each is stored under its own name with its own Save.
        /// </summary>
        public static string ParameterDefineFileDE90
        {
            get
            {
                return Properties.Settings.Default.ParameterDefineFileDE90;
            }
            set
            {
                if (Properties.Settings.Default.ParameterDefineFileDE90 != value)
                {
                    Properties.Settings.Default.ParameterDefineFileDE90 = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region CurrentDeviceType

        /// <summary>
        /// Int entry, while DeviceType is a string entry. Nothing here converts between them, so 3
        /// here and "3" there are unrelated stored values.
        /// </summary>
        public static int CurrentDeviceType
        {
            get
            {
                return Properties.Settings.Default.CurrentDeviceType;
            }
            set
            {
                if (Properties.Settings.Default.CurrentDeviceType != value)
                {
                    Properties.Settings.Default.CurrentDeviceType = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region LoggerFilename

        /// <summary>
        /// String entry stored as given. No path check or default is applied here.
        /// </summary>
        public static string LoggerFilename
        {
            get
            {
                return Properties.Settings.Default.LoggerFilename;
            }
            set
            {
                if (Properties.Settings.Default.LoggerFilename != value)
                {
                    Properties.Settings.Default.LoggerFilename = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region Option1

        /// <summary>
        /// Int entry with no validation. Option1 through Option6 are six separate entries, each
        /// with its own guard and Save.
        /// </summary>
        public static int Option1
        {
            get
            {
                return Properties.Settings.Default.Option1;
            }
            set
            {
                if (Properties.Settings.Default.Option1 != value)
                {
                    Properties.Settings.Default.Option1 = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region Option2

        /// <summary>
        /// Int entry. Setting 0 while 0 is held skips the Save; setting 1 afterwards saves once.
        /// </summary>
        public static int Option2
        {
            get
            {
                return Properties.Settings.Default.Option2;
            }
            set
            {
                if (Properties.Settings.Default.Option2 != value)
                {
                    Properties.Settings.Default.Option2 = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region Option3

        /// <summary>
        /// Int entry. Negative numbers are stored like any other value.
        /// </summary>
        public static int Option3
        {
            get
            {
                return Properties.Settings.Default.Option3;
            }
            set
            {
                if (Properties.Settings.Default.Option3 != value)
                {
                    Properties.Settings.Default.Option3 = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region Option4

        /// <summary>
        /// Int entry, independent of the other Option members. Changing it does not touch them.
        /// </summary>
        public static int Option4
        {
            get
            {
                return Properties.Settings.Default.Option4;
            }
            set
            {
                if (Properties.Settings.Default.Option4 != value)
                {
                    Properties.Settings.Default.Option4 = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region Option5

        /// <summary>
        /// Int entry. Every value from int.MinValue to int.MaxValue is accepted.
        /// </summary>
        public static int Option5
        {
            get
            {
                return Properties.Settings.Default.Option5;
            }
            set
            {
                if (Properties.Settings.Default.Option5 != value)
                {
                    Properties.Settings.Default.Option5 = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region Option6

        /// <summary>
        /// Int entry, the last of the six. Setting all six in a row with new values costs six
        /// saves.
        /// </summary>
        public static int Option6
        {
            get
            {
                return Properties.Settings.Default.Option6;
            }
            set
            {
                if (Properties.Settings.Default.Option6 != value)
                {
                    Properties.Settings.Default.Option6 = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region WindowTop

        /// <summary>
        /// Double entry. The guard uses floating-point !=, so 0.0 and -0.0 count as equal and a
        /// switch between them is skipped. double.NaN never equals itself, so assigning NaN writes
        /// and saves on every call, even when NaN is already held.
        /// </summary>
        public static double WindowTop
        {
            get
            {
                return Properties.Settings.Default.WindowTop;
            }
            set
            {
                // 100.0 set again as 100.0 is skipped, but 100.0 and 100.0000001 differ. Any tiny
                // difference in an incoming value therefore leads to a save.
                if (Properties.Settings.Default.WindowTop != value)
                {
                    Properties.Settings.Default.WindowTop = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region WindowLeft

        /// <summary>
        /// Double entry with the same exact comparison as WindowTop. Nothing clamps the value, so
        /// negative coordinates are stored as given.
        /// </summary>
        public static double WindowLeft
        {
            get
            {
                return Properties.Settings.Default.WindowLeft;
            }
            set
            {
                if (Properties.Settings.Default.WindowLeft != value)
                {
                    Properties.Settings.Default.WindowLeft = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region WindowHeight

        /// <summary>
        /// Double entry. Zero or negative sizes are accepted, because the setter only compares and
        /// stores.
        /// </summary>
        public static double WindowHeight
        {
            get
            {
                return Properties.Settings.Default.WindowHeight;
            }
            set
            {
                if (Properties.Settings.Default.WindowHeight != value)
                {
                    Properties.Settings.Default.WindowHeight = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region WindowWidth

        /// <summary>
        /// Double entry. Setting WindowTop, WindowLeft, WindowHeight and WindowWidth one after
        /// another performs up to four saves, one for each changed value.
        /// </summary>
        public static double WindowWidth
        {
            get
            {
                return Properties.Settings.Default.WindowWidth;
            }
            set
            {
                if (Properties.Settings.Default.WindowWidth != value)
                {
                    Properties.Settings.Default.WindowWidth = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region WindowState

        /// <summary>
        /// Held as an int, not an enum, so any number is accepted. Callers converting to and from a
        /// window state type have to do the cast themselves.
        /// </summary>
        public static int WindowState
        {
            get
            {
                return Properties.Settings.Default.WindowState;
            }
            set
            {
                if (Properties.Settings.Default.WindowState != value)
                {
                    Properties.Settings.Default.WindowState = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region valviRel_user_view_name

        /// <summary>
        /// String entry, separate from LoginUserName_User and the other LoginUserName_ members. The
        /// two groups of names are stored side by side, and nothing keeps them in sync.
        /// </summary>
        public static string valviRel_user_view_name
        {
            get
            {
                return  Properties.Settings.Default.valviRel_user_view_name;
            }
            set
            {
                if (Properties.Settings.Default.valviRel_user_view_name != value)
                {
                    Properties.Settings.Default.valviRel_user_view_name = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region valviRel_user_view_pwd

        /// <summary>
        /// String entry, independent of valviRel_user_default_password_view. Changing one leaves
        /// the other as it was.
        /// </summary>
        public static string valviRel_user_view_pwd
        {
            get
            {
                return Properties.Settings.Default.valviRel_user_view_pwd;
            }
            set
            {
                if (Properties.Settings.Default.valviRel_user_view_pwd != value)
                {
                    Properties.Settings.Default.valviRel_user_view_pwd = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region valviRel_user_edit_name

        /// <summary>
        /// String entry with an exact, case-sensitive comparison, so "Edit" and "edit" are two
        /// different stored values.
        /// </summary>
        public static string valviRel_user_edit_name
        {
            get
            {
                return Properties.Settings.Default.valviRel_user_edit_name;
            }
            set
            {
                if (Properties.Settings.Default.valviRel_user_edit_name != value)
                {
                    Properties.Settings.Default.valviRel_user_edit_name = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region valviRel_user_edit_pwd

        /// <summary>
        /// String entry, linked to valviRel_user_edit_name by name only. It is stored under a
        /// separate entry with its own Save.
        /// </summary>
        public static string valviRel_user_edit_pwd
        {
            get
            {
                return Properties.Settings.Default.valviRel_user_edit_pwd;
            }
            set
            {
                if (Properties.Settings.Default.valviRel_user_edit_pwd != value)
                {
                    Properties.Settings.Default.valviRel_user_edit_pwd = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region valviRel_user_admin_name

        /// <summary>
        /// String entry, distinct from LoginUserName_Admin; each has its own underlying entry.
        /// </summary>
        public static string valviRel_user_admin_name
        {
            get
            {
                return Properties.Settings.Default.valviRel_user_admin_name;
            }
            set
            {
                if (Properties.Settings.Default.valviRel_user_admin_name != value)
                {
                    Properties.Settings.Default.valviRel_user_admin_name = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region valviRel_user_admin_pwd

        /// <summary>
        /// String entry. For the guard, empty and null are distinct values, so switching between
        /// them is saved.
        /// </summary>
        public static string valviRel_user_admin_pwd
        {
            get
            {
                return Properties.Settings.Default.valviRel_user_admin_pwd;
            }
            set
            {
                if (Properties.Settings.Default.valviRel_user_admin_pwd != value)
                {
                    Properties.Settings.Default.valviRel_user_admin_pwd = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region valviRel_user_hersteller_name

        /// <summary>
        /// String entry stored exactly as given, with an unchanged value skipping the Save.
        /// </summary>
        public static string valviRel_user_hersteller_name
        {
            get
            {
                return Properties.Settings.Default.valviRel_user_hersteller_name;
            }
            set
            {
                if (Properties.Settings.Default.valviRel_user_hersteller_name != value)
                {
                    Properties.Settings.Default.valviRel_user_hersteller_name = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region valviRel_user_hersteller_pwd

        /// <summary>
        /// String entry, separate from valviRel_user_hersteller_pwd's default counterpart,
        /// valviRel_user_default_password_hersteller. Nothing copies one into the other.
        /// </summary>
        public static string valviRel_user_hersteller_pwd
        {
            get
            {
                return Properties.Settings.Default.valviRel_user_hersteller_pwd;
            }
            set
            {
                if (Properties.Settings.Default.valviRel_user_hersteller_pwd != value)
                {
                    Properties.Settings.Default.valviRel_user_hersteller_pwd = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region valviRel_user_current_index

        /// <summary>
        /// Int entry with no range check, stored apart from CurrentLoginUserIndex and
        /// AccessLevelIndex. A caller that moves to another user must update whichever of these it
        /// relies on.
        /// </summary>
        public static int valviRel_user_current_index
        {
            get
            {
                return Properties.Settings.Default.valviRel_user_current_index;
            }
            set
            {
                if (Properties.Settings.Default.valviRel_user_current_index != value)
                {
                    Properties.Settings.Default.valviRel_user_current_index = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region valviRel_user_default_password_view

        /// <summary>
        /// String entry, one of four valviRel_user_default_password_ members, each with its own
        /// guard and Save.
        /// </summary>
        public static string valviRel_user_default_password_view
        {
            get
            {
                return Properties.Settings.Default.valviRel_user_default_password_view;
            }
            set
            {
                if (Properties.Settings.Default.valviRel_user_default_password_view != value)
                {
                    Properties.Settings.Default.valviRel_user_default_password_view = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region valviRel_user_default_password_edit

        /// <summary>
        /// String entry. Setting it does not change valviRel_user_edit_pwd.
        /// </summary>
        public static string valviRel_user_default_password_edit
        {
            get
            {
                return Properties.Settings.Default.valviRel_user_default_password_edit;
            }
            set
            {
                if (Properties.Settings.Default.valviRel_user_default_password_edit != value)
                {
                    Properties.Settings.Default.valviRel_user_default_password_edit = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region valviRel_user_default_password_admin

        /// <summary>
        /// String entry, independent of DefaultLoginPWD_Admin, which maps to a different entry.
        /// </summary>
        public static string valviRel_user_default_password_admin
        {
            get
            {
                return Properties.Settings.Default.valviRel_user_default_password_admin;
            }
            set
            {
                if (Properties.Settings.Default.valviRel_user_default_password_admin != value)
                {
                    Properties.Settings.Default.valviRel_user_default_password_admin = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region valviRel_user_default_password_hersteller

        /// <summary>
        /// String entry stored verbatim. An unchanged value skips the Save.
        /// </summary>
        public static string valviRel_user_default_password_hersteller
        {
            get
            {
                return Properties.Settings.Default.valviRel_user_default_password_hersteller;
            }
            set
            {
                if (Properties.Settings.Default.valviRel_user_default_password_hersteller != value)
                {
                    Properties.Settings.Default.valviRel_user_default_password_hersteller = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region valviRel_user_masterpassword

        /// <summary>
        /// String entry. This class only stores and returns it; no member here compares any other
        /// value against it.
        /// </summary>
        public static string valviRel_user_masterpassword
        {
            get
            {
                return Properties.Settings.Default.valviRel_user_masterpassword;
            }
            set
            {
                if (Properties.Settings.Default.valviRel_user_masterpassword != value)
                {
                    Properties.Settings.Default.valviRel_user_masterpassword = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region CurrentLoginMethod

        /// <summary>
        /// Int entry stored as given, with no check against a fixed set of values.
        /// </summary>
        public static int CurrentLoginMethod
        {
            get
            {
                return Properties.Settings.Default.CurrentLoginMethod;
            }
            set
            {
                if (Properties.Settings.Default.CurrentLoginMethod != value)
                {
                    Properties.Settings.Default.CurrentLoginMethod = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region CurrentLoginUserIndex

        /// <summary>
        /// The property name and the entry name differ: both accessors use CurrentUserIndex. Code
        /// that looks for CurrentLoginUserIndex on Properties.Settings.Default will not find it.
        /// </summary>
        public static int CurrentLoginUserIndex
        {
            get
            {
                return Properties.Settings.Default.CurrentUserIndex;
            }
            set
            {
                if (Properties.Settings.Default.CurrentUserIndex != value)
                {
                    Properties.Settings.Default.CurrentUserIndex = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #endregion

        #region Device

        #region OfflineReferenzfile_DE90

        /// <summary>
        /// String entry. The six OfflineReferenzfile_ members each map to their own entry, so
        /// changing one path leaves the others as they are.
        /// </summary>
        public static string OfflineReferenzfile_DE90
        {
            get
            {
                return Properties.Settings.Default.OfflineReferenzfile_DE90;
            }
            set
            {
                if (Properties.Settings.Default.OfflineReferenzfile_DE90 != value)
                {
                    Properties.Settings.Default.OfflineReferenzfile_DE90 = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion OfflineReferenzfile_DE90

        #region OfflineReferenzfile_FT90

        /// <summary>
        /// String entry stored as given, without checking that the file exists.
        /// </summary>
        public static string OfflineReferenzfile_FT90
        {
            get
            {
                return Properties.Settings.Default.OfflineReferenzfile_FT90;
            }
            set
            {
                if (Properties.Settings.Default.OfflineReferenzfile_FT90 != value)
                {
                    Properties.Settings.Default.OfflineReferenzfile_FT90 = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion OfflineReferenzfile_FT90

        #region OfflineReferenzfile_DE91

        /// <summary>
        /// String entry. The DE90 and DE91 variants are separate, so setting one does not set the
        /// other.
        /// </summary>
        public static string OfflineReferenzfile_DE91
        {
            get
            {
                return Properties.Settings.Default.OfflineReferenzfile_DE91;
            }
            set
            {
                if (Properties.Settings.Default.OfflineReferenzfile_DE91 != value)
                {
                    Properties.Settings.Default.OfflineReferenzfile_DE91 = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion OfflineReferenzfile_DE91

        #region OfflineReferenzfile_DD90

        /// <summary>
        /// String entry. A relative path stays relative, since nothing here resolves it.
        /// </summary>
        public static string OfflineReferenzfile_DD90
        {
            get
            {
                return Properties.Settings.Default.OfflineReferenzfile_DD90;
            }
            set
            {
                if (Properties.Settings.Default.OfflineReferenzfile_DD90 != value)
                {
                    Properties.Settings.Default.OfflineReferenzfile_DD90 = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion OfflineReferenzfile_DD90

        #region OfflineReferenzfile_EA15

        /// <summary>
        /// String entry, separate from OfflineReferenzfile_EA16.
        /// </summary>
        public static string OfflineReferenzfile_EA15
        {
            get
            {
                return Properties.Settings.Default.OfflineReferenzfile_EA15;
            }
            set
            {
                if (Properties.Settings.Default.OfflineReferenzfile_EA15 != value)
                {
                    Properties.Settings.Default.OfflineReferenzfile_EA15 = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion OfflineReferenzfile_EA15

        #region OfflineReferenzfile_EA16

        /// <summary>
        /// String entry. An unchanged path skips the Save.
        /// </summary>
        public static string OfflineReferenzfile_EA16
        {
            get
            {
                return Properties.Settings.Default.OfflineReferenzfile_EA16;
            }
            set
            {
                if (Properties.Settings.Default.OfflineReferenzfile_EA16 != value)
                {
                    Properties.Settings.Default.OfflineReferenzfile_EA16 = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion OfflineReferenzfile_EA16

        #endregion Device

        #region Cloud Settings

        #region CloudServer

        /// <summary>
        /// Stored as text and not parsed, so a malformed address is accepted and saved.
        /// </summary>
        public static string CloudServer
        {
            get
            {
                return Properties.Settings.Default.CloudServer;
            }
            set
            {
                if (Properties.Settings.Default.CloudServer != value)
                {
                    Properties.Settings.Default.CloudServer = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region CloudShareUrl

        /// <summary>
        /// Held as a string, not a Uri, and not parsed by the setter. A value with a trailing slash
        /// and the same value without it count as two different values, and switching between them
        /// saves.
        /// </summary>
        public static string CloudShareUrl
        {
            get
            {
                return Properties.Settings.Default.CloudShareUrl;
            }
            set
            {
                if (Properties.Settings.Default.CloudShareUrl != value)
                {
                    Properties.Settings.Default.CloudShareUrl = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region CloudUser

        /// <summary>
        /// String entry, independent of CurrentUserName and every LoginUserName_ member.
        /// </summary>
        public static string CloudUser
        {
            get
            {
                return Properties.Settings.Default.CloudUser;
            }
            set
            {
                if (Properties.Settings.Default.CloudUser != value)
                {
                    Properties.Settings.Default.CloudUser = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #region CloudPassword

        /// <summary>
        /// String entry stored like the others, with the same change-only Save.
        /// </summary>
        public static string CloudPassword
        {
            get
            {
                return Properties.Settings.Default.CloudPassword;
            }
            set
            {
                if (Properties.Settings.Default.CloudPassword != value)
                {
                    Properties.Settings.Default.CloudPassword = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #endregion

        #region EA1x_ReadlTimeView

        /// <summary>
        /// Bool entry that sits outside the named regions but follows the same pattern. The flag is
        /// saved only when it flips.
        /// </summary>
        public static bool EA1x_ReadlTimeView
        {
            get
            {
                return Properties.Settings.Default.EA1x_ReadlTimeView;
            }
            set
            {
                if (Properties.Settings.Default.EA1x_ReadlTimeView != value)
                {
                    Properties.Settings.Default.EA1x_ReadlTimeView = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        #endregion EA1x_ReadlTimeView
    }
}
