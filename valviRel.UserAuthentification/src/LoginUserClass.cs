/*
 * Keeps the logged-in user, the device type and the login method as process-wide static state
 * mirrored into Application_Settings.Settings. It also converts between the numbered user levels
 * and the zero-based indices used by dialogs and devices. AccessLevels packs each family into its
 * own range, with the logout value as the base: EA1x 0–5, DE90 256–261, valviRel 512–516. Each
 * query picks a family from LoginMethod and, for DEVICE, from the ViewClass of a SupportedDevices
 * built from DeviceType. It then compares UserIndex against that family's values. The setters
 * write back to the settings when a value changes, so LoadSettings and the conversion methods also
 * update the stored values.
 */
using System;

namespace valviRel.UserAuthentification
{
    /// <summary>
    /// Die LoginUserClass wird zwischen den unterschierlichen Gerätetypen und den Loginmethoden
    /// genutzt um den Benutzer zu indentifizieren.
    /// Jedes Gerät stellt die Benutzer unterschiedlich dar.
    /// </summary>
    static public class LoginUserClass
    {
        /// <summary>
        /// Read from the stored setting when the class is first touched; LoadSettings reads it
        /// again later.
        /// </summary>
        static private AccessLevels _UserIndex = (AccessLevels)Application_Settings.Settings.CurrentLoginUserIndex;


        /// <summary>
        /// A dialog index is the offset from the family's logout value, e.g. DE90_USER_2 = 258 is
        /// index 258 − 256 = 2; the aliases share the number of the value they name, so converting
        /// either gives the same index.
        /// </summary>
        public enum AccessLevels
        {
            EA1x_USER_LOGOUT = 0,
            EA1x_USER_VIEW = 1,
            EA1x_USER_EXPERT = 2,
            EA1x_USER_ADMIN = 3,
            EA1x_USER_MANUFACTURER = 4,
            EA1x_USER_SUPERVISOR = 5,
            DE90_USER_LOGOUT = 256,
            DE90_USER_1 = 257,
            DE90_USER_2 = 258,
            DE90_USER_3 = 259,
            DE90_USER_ADMIN = 260,
            DE90_USER_MANUFACTURER = 261,
            VALVIREL_USER_LOGOUT = 512,
            VALVIREL_USER_VIEW = 513,
            VALVIREL_USER_EDIT = 514,
            VALVIREL_USER_ADMIN = 515,
            VALVIREL_USER_MANUFACTURER = 516,
            // names used by de90_support_lib (DE90_Parameter_DataClass.GetUserRights): the device users 1-3, the admin, the fourth
            // device level (the manufacturer) and the valviRel roles view/edit/admin/manufacturer (HERSTELLER1-4)
            DE90_USER1 = DE90_USER_1,
            DE90_USER2 = DE90_USER_2,
            DE90_USER3 = DE90_USER_3,
            DE90_ADMIN = DE90_USER_ADMIN,
            DE90_USER4 = DE90_USER_MANUFACTURER,
            HERSTELLER1 = VALVIREL_USER_VIEW,
            HERSTELLER2 = VALVIREL_USER_EDIT,
            HERSTELLER3 = VALVIREL_USER_ADMIN,
            HERSTELLER4 = VALVIREL_USER_MANUFACTURER,
        }

        public static AccessLevels UserIndex { get { return _UserIndex; } 
            // Writes to the settings only when the value changes, so assigning the current level
            // again leaves Settings untouched.
            set { if (_UserIndex != value) { _UserIndex = value; Application_Settings.Settings.CurrentLoginUserIndex = (int) _UserIndex; } } }


        static DeviceInfo.SupportedDevices.DeviceList _DeviceType = (DeviceInfo.SupportedDevices.DeviceList)Application_Settings.Settings.CurrentDeviceType;
        static public DeviceInfo.SupportedDevices.DeviceList DeviceType {
            get {
                return _DeviceType;
            }
            set
            {
                // Same write-on-change rule as UserIndex; the new device type takes effect on the
                // next query, since each query builds a fresh SupportedDevices from it.
                if (_DeviceType != value ) { _DeviceType = value; Application_Settings.Settings.CurrentDeviceType = (int) _DeviceType; }
            }
        }

        static UserAuthentication.LoginMethodeList _LoginMethod = (UserAuthentication.LoginMethodeList)Application_Settings.Settings.CurrentLoginMethod;
        static public UserAuthentication.LoginMethodeList LoginMethod
        {
            get { return _LoginMethod; }
            set
            {
                // Same write-on-change rule; nearly every member branches on this value, and
                // INVALID leaves the queries at their defaults.
                if (_LoginMethod != value) { _LoginMethod = value; Application_Settings.Settings.CurrentLoginMethod = (int)_LoginMethod; }
            }
        }

        /// <summary>
        /// Sets UserIndex from a zero-based dialog index for the current method and device. For
        /// example, DEVICE on a DE90 view with index 2 gives 256 + 2 = 258 (DE90_USER_2), and
        /// VALVIREL with index 3 gives 515. INVALID leaves UserIndex as it was, and an INVALID view
        /// class forces the EA1x logout value 0.
        /// </summary>
        static public void SetUserLoginFromIndex(int index)
        {
            var den = new DeviceInfo.SupportedDevices(DeviceType);
            switch (LoginMethod)
            {
                case UserAuthentication.LoginMethodeList.DEVICE:
                    switch (den.ViewClass)
                    {
                        case DeviceInfo.SupportedDevices.ViewClassList.INVALID:
                            UserIndex = AccessLevels.EA1x_USER_LOGOUT;
                            break;
                        case DeviceInfo.SupportedDevices.ViewClassList.EA1x:
                            UserIndex = (AccessLevels)index;
                            break;
                        case DeviceInfo.SupportedDevices.ViewClassList.DE90:
                            // No range check: an index of 7 gives 263, a number with no
                            // AccessLevels name, which IsLogin still treats as logged in.
                            UserIndex = (AccessLevels)(AccessLevels.DE90_USER_LOGOUT + index);
                            break;
                        default:
                            throw new Exception("unsupported ViewClass");
                    }
                    break;
                
                case UserAuthentication.LoginMethodeList.VALVIREL:
                    UserIndex = (AccessLevels)(AccessLevels.VALVIREL_USER_LOGOUT + index);
                    break;
                case UserAuthentication.LoginMethodeList.INVALID:
                    break;
            }
        }

        /// <summary>
        /// ToListIndex and UserIndexToDeviceIndex return the same value, taken from the current
        /// DeviceType and LoginMethod.
        /// </summary>
        static public int ToListIndex
        {
            get { return UserIndexToDialogIndex(DeviceType, LoginMethod); }
        }

        static public int UserIndexToDeviceIndex
        {
            get { return (UserIndexToDialogIndex(DeviceType, LoginMethod)); }
        }
        /// <summary>
        /// Inverse of UserIndexToDeviceIndex for the current LoginMethod and DeviceType.
        /// </summary>
        static public void DeviceIndexToUserIndex(int dev_index)
        {
            UserIndex = DialogIndexToUserIndex(dev_index, LoginMethod);
        }
        /// <summary>
        /// Takes the device and method as parameters but reads the static UserIndex in every
        /// branch; returns 0 when the method or the view class is INVALID. Example: DE90 with
        /// UserIndex 259 gives 259 − 256 = 3. UserIndex is expected to be in the same family,
        /// otherwise the offset falls outside the dialog range.
        /// </summary>
        static public int UserIndexToDialogIndex(DeviceInfo.SupportedDevices.DeviceList dev, UserAuthentication.LoginMethodeList loginMod)
        {
            int index = 0;
            var den = new DeviceInfo.SupportedDevices(dev);
            if (loginMod == UserAuthentication.LoginMethodeList.DEVICE)
            {
                switch (den.ViewClass)
                {
                    case DeviceInfo.SupportedDevices.ViewClassList.INVALID:
                        break;
                    case DeviceInfo.SupportedDevices.ViewClassList.EA1x:
                        index = (int)UserIndex;
                        break;
                    case DeviceInfo.SupportedDevices.ViewClassList.DE90:
                        index = (int)UserIndex - (int)AccessLevels.DE90_USER_LOGOUT;
                        break;
                    default:
                        throw new Exception("unsupported ViewClass");
                }
            }
            if (loginMod == UserAuthentication.LoginMethodeList.VALVIREL)
            {
                index = (int)UserIndex - (int)AccessLevels.VALVIREL_USER_LOGOUT;
            }
            return index;
        }

        /// <summary>
        /// Inverse of UserIndexToDialogIndex, but the view class comes from the static DeviceType,
        /// not a parameter; falls back to EA1x_USER_LOGOUT (0) when the method or the view class is
        /// INVALID. Example: VALVIREL with index 2 gives 2 + 512 = 514.
        /// </summary>
        static public AccessLevels DialogIndexToUserIndex(int index, UserAuthentication.LoginMethodeList loginMod)
        {
            AccessLevels userIndex = AccessLevels.EA1x_USER_LOGOUT;
            var den = new DeviceInfo.SupportedDevices(DeviceType);
            if (loginMod == UserAuthentication.LoginMethodeList.DEVICE)
            {
                switch (den.ViewClass)
                {
                    case DeviceInfo.SupportedDevices.ViewClassList.INVALID:
                        break;
                    case DeviceInfo.SupportedDevices.ViewClassList.EA1x:
                        userIndex = (AccessLevels)index;
                        break;
                    case DeviceInfo.SupportedDevices.ViewClassList.DE90:
                        userIndex = (AccessLevels)(index + (int)AccessLevels.DE90_USER_LOGOUT);
                        break;
                    default:
                        throw new Exception("unsupported ViewClass");
                }
            }
            if (loginMod == UserAuthentication.LoginMethodeList.VALVIREL)
            {
                userIndex = (AccessLevels)(index + (int)AccessLevels.VALVIREL_USER_LOGOUT);
            }
            return userIndex;
        }

        /// <summary>
        /// True when UserIndex lies above the family's logout value, e.g. for DE90 256 gives false
        /// and 257 gives true; an INVALID method gives false.
        /// </summary>
        static public bool IsLogin
        {
            get
            {
                bool res = false;
                var den = new DeviceInfo.SupportedDevices(DeviceType);
                if (LoginMethod == UserAuthentication.LoginMethodeList.DEVICE)
                {
                    switch (den.ViewClass)
                    {
                        case DeviceInfo.SupportedDevices.ViewClassList.INVALID:
                            res = false;
                            break;
                        case DeviceInfo.SupportedDevices.ViewClassList.EA1x:
                            res = ((int)UserIndex > (int)AccessLevels.EA1x_USER_LOGOUT);
                            break;
                        case DeviceInfo.SupportedDevices.ViewClassList.DE90:
                            res = ((int)UserIndex > (int)AccessLevels.DE90_USER_LOGOUT);
                            break;
                        default:
                            throw new Exception("unsupported ViewClass");
                    }
                }
                if (LoginMethod == UserAuthentication.LoginMethodeList.VALVIREL)
                {
                    res = ((int)UserIndex > (int)AccessLevels.VALVIREL_USER_LOGOUT);
                }
                return res;
            }
        }

        /// <summary>
        /// Stricter than IsLogin for EA1x and valviRel, where the view level is excluded: EA1x
        /// needs 2 or more and VALVIREL 514 or more, while DE90 accepts any level above 256.
        /// </summary>
        static public bool IsExport
        {
            get
            {
                bool res = false;
                var den = new DeviceInfo.SupportedDevices(DeviceType);
                if (LoginMethod == UserAuthentication.LoginMethodeList.DEVICE)
                {
                    switch (den.ViewClass)
                    {
                        case DeviceInfo.SupportedDevices.ViewClassList.INVALID:
                            res = false;
                            break;
                        case DeviceInfo.SupportedDevices.ViewClassList.EA1x:
                            res = ((int)UserIndex > (int)AccessLevels.EA1x_USER_VIEW);
                            break;
                        case DeviceInfo.SupportedDevices.ViewClassList.DE90:
                            res = ((int)UserIndex > (int)AccessLevels.DE90_USER_LOGOUT);
                            break;
                        default:
                            throw new Exception("unsupported ViewClass");
                    }
                }
                if (LoginMethod == UserAuthentication.LoginMethodeList.VALVIREL)
                {
                    res = ((int)UserIndex > (int)AccessLevels.VALVIREL_USER_VIEW);
                }
                return res;
            }
        }

        /// <summary>
        /// Sets the family's logout value; an INVALID view class is treated like EA1x and gets 0,
        /// and an INVALID login method leaves UserIndex unchanged.
        /// </summary>
        static public void Logout()
        {
            var den = new DeviceInfo.SupportedDevices(DeviceType);

            if (LoginMethod == UserAuthentication.LoginMethodeList.DEVICE)
            {
                switch (den.ViewClass)
                {
                    case DeviceInfo.SupportedDevices.ViewClassList.INVALID:
                    case DeviceInfo.SupportedDevices.ViewClassList.EA1x:
                        UserIndex = AccessLevels.EA1x_USER_LOGOUT;
                        break;
                    case DeviceInfo.SupportedDevices.ViewClassList.DE90:
                        UserIndex = AccessLevels.DE90_USER_LOGOUT;
                        break;
                    default:
                        throw new Exception("unsupported ViewClass");
                }
            }
            if (LoginMethod == UserAuthentication.LoginMethodeList.VALVIREL)
            {
                UserIndex = AccessLevels.VALVIREL_USER_LOGOUT;
            }
        }
        /// <summary>
        /// LoginMethod is read first because VALVIREL forces DeviceType to 0, which the DeviceType
        /// setter then writes back over the stored device type; UserIndex is read last.
        /// </summary>
        static public void LoadSettings()
        {
            LoginMethod = (UserAuthentication.LoginMethodeList)Application_Settings.Settings.CurrentLoginMethod;
            DeviceType = (DeviceInfo.SupportedDevices.DeviceList)Application_Settings.Settings.CurrentDeviceType;
            if (LoginMethod == UserAuthentication.LoginMethodeList.VALVIREL)
            {
                DeviceType = 0;
            }
            // Goes through the write-on-change setter, so the stored index is rewritten only if it
            // differs from the cached one.
            UserIndex = (AccessLevels)Application_Settings.Settings.CurrentLoginUserIndex;
        }
        /// <summary>
        /// Writes all three values whether or not they changed.
        /// </summary>
        static public void SaveSetting()
        {
            Application_Settings.Settings.CurrentLoginMethod = (int)LoginMethod;
            Application_Settings.Settings.CurrentDeviceType = (int)DeviceType;
            Application_Settings.Settings.CurrentLoginUserIndex= (int)UserIndex;

        }

        /// <summary>
        /// Requires an exact match with the family's manufacturer level rather than a range, so for
        /// EA1x the supervisor level 5 gives false.
        /// </summary>
        static public bool IsManufacturerLogin
        {
            get
            {
                bool res = false;
                var den = new DeviceInfo.SupportedDevices(DeviceType);
                if (LoginMethod == UserAuthentication.LoginMethodeList.DEVICE)
                {
                    switch (den.ViewClass)
                    {
                        case DeviceInfo.SupportedDevices.ViewClassList.INVALID:
                            res = false;
                            break;
                        case DeviceInfo.SupportedDevices.ViewClassList.EA1x:
                            res = UserIndex == AccessLevels.EA1x_USER_MANUFACTURER;
                            break;
                        case DeviceInfo.SupportedDevices.ViewClassList.DE90:
                            res = UserIndex == AccessLevels.DE90_USER_MANUFACTURER;
                            break;
                        default:
                            throw new Exception("unsupported ViewClass");
                    }
                }
                if (LoginMethod == UserAuthentication.LoginMethodeList.VALVIREL)
                {
                    res = UserIndex == AccessLevels.VALVIREL_USER_MANUFACTURER;
                }
                return res;
            }
        }
    }

}
