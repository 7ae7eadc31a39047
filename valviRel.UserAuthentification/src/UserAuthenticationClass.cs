/*
 * Routes password checks, saving, listing and resets to one of three per-family authentication
 * objects (EA1x, DE90, valviRel). The choice comes from the static LoginUserClass.LoginMethod and,
 * for DEVICE logins, from the user class passed to the constructor. The three objects are created
 * with each instance and serialized together with that class. GetValidUsers flattens the
 * family-specific user entries into UserInfo, a plain name and hash pair.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using valviRel.UserAuthentification.EA1x;
using valviRel.UserAuthentification.DE90;

namespace valviRel.UserAuthentification
{
    /// <summary>
    /// Common shape for user entries from every family; for DE90 entries HashValue receives their
    /// Password field.
    /// </summary>
    public class UserInfo
    {
        public string Name = "";
        public string HashValue = "";
    }
    [Serializable()]
    public class UserAuthentication: ISerializable
    {

        /// <summary>
        /// Only records which device family the instance serves and logs it with the current login
        /// method; the three family objects come from the field initializers.
        /// </summary>
        public UserAuthentication(UserClassesListe userClass)
        {
            _UserClass = userClass;
            Console.WriteLine("New UserAuthentification: User = " + userClass.ToString() + " LoginMethod =" + LoginUserClass.LoginMethod.ToString());
        }

        #region ISerializable Members
        /// <summary>
        /// The field initializers still run before this body, so new family objects are created and
        /// then replaced by the stored ones. The keys read here must match those written in
        /// GetObjectData, including "User_valviRel".
        /// </summary>
        protected UserAuthentication(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentException("info");
            _UserClass = (UserClassesListe)info.GetInt32("UserClass");
            User_EA1x = (UserAuthentification.EA1x.UserAuthentication)info.GetValue("User_EA1x", typeof(UserAuthentification.EA1x.UserAuthentication));
            User_DE90 = (UserAuthentification.DE90.UserAuthentication)info.GetValue("User_DE90", typeof(UserAuthentification.DE90.UserAuthentication));
            User_ValviRel = (UserAuthentification.valviRel.UserAuthentication)info.GetValue("User_valviRel", typeof(UserAuthentification.valviRel.UserAuthentication));
        }

        /// <summary>
        /// Stores the user class and all three family objects, so the state of every family is
        /// serialized, not just the active one.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("UserClass", _UserClass);
            info.AddValue("User_EA1x", User_EA1x);
            info.AddValue("User_DE90", User_DE90);
            info.AddValue( "User_valviRel", User_ValviRel);
        }

        /// <summary>
        /// Values 0–2 are what LoginUserClass stores in Application_Settings as CurrentLoginMethod.
        /// </summary>
        public enum LoginMethodeList
        {
            INVALID = 0,
            DEVICE,
            VALVIREL,
            // names used by valviRel: the device login is the EA1x/DE90 login, the login without a device is valviRel's
            NON = INVALID,
            EA1x = DEVICE,
            valviRel = VALVIREL,
            OFFLINE = VALVIREL
        }
        /// <summary>
        /// Only INVALID, EA1x and DE90 have distinct numbers; every alias maps onto one of them.
        /// </summary>
        public enum UserClassesListe
        {
            INVALID = 0,
            EA1x,
            DE90,
            // names used by valviRel and ea1x_support_lib
            UserClass_Unknown = INVALID,
            Level_EA1x = EA1x,
            UserClass_EA11 = EA1x,
            CROPA = EA1x,
            Level_DE90 = DE90,
            UserClass_DE90 = DE90
        };
        #endregion
        private UserClassesListe _UserClass;

        /// <summary>
        /// Each instance holds all three family objects regardless of _UserClass.
        /// </summary>
        EA1x.UserAuthentication User_EA1x = new EA1x.UserAuthentication();
        DE90.UserAuthentication User_DE90 = new DE90.UserAuthentication();
        valviRel.UserAuthentication User_ValviRel = new valviRel.UserAuthentication();

        /// <summary>
        /// With DEVICE the check goes to the family given by _UserClass, and an INVALID class gives
        /// false; an INVALID login method also gives false.
        /// </summary>
        public bool ComparePasswords(List<string> pwdList)
        {
            bool isOK = false;
            if (LoginUserClass.LoginMethod == LoginMethodeList.DEVICE)
            {
                switch (_UserClass)
                {
                    case UserClassesListe.EA1x:
                        isOK = User_EA1x.ComparePasswords(pwdList);
                        break;
                    case UserClassesListe.DE90:
                        isOK = User_DE90.ComparePasswords(pwdList);
                        break;
                }
            }

            if (LoginUserClass.LoginMethod == LoginMethodeList.VALVIREL)
            {
                isOK = true;
            }
            return isOK;
        }

        /// <summary>
        /// DEVICE saves to the family of _UserClass and does nothing for INVALID; VALVIREL saves to
        /// the valviRel object regardless of _UserClass; an INVALID method saves nothing.
        /// </summary>
        public void SavePasswords(List<string> pwdList)
        {
            if (LoginUserClass.LoginMethod == LoginMethodeList.DEVICE)
            {
                switch (_UserClass)
                {
                    case UserClassesListe.EA1x:
                        User_EA1x.SavePasswords(pwdList);
                        break;
                    case UserClassesListe.DE90:
                        User_DE90.SavePasswords(pwdList);
                        break;
                }
            }
            if (LoginUserClass.LoginMethod == LoginMethodeList.VALVIREL)
            {
                User_ValviRel.SavePasswords(pwdList);
            }
        }

        /// <summary>
        /// Chooses the family from the uc argument rather than _UserClass; returns an empty list
        /// when the method or the class is INVALID, and ignores uc for VALVIREL.
        /// </summary>
        public List<UserInfo> GetValidUsers(UserClassesListe uc)
        {
            List<UserInfo> nameList = new List<UserInfo>();
            if (LoginUserClass.LoginMethod == LoginMethodeList.DEVICE)
            {
                switch (uc)
                {
                    case UserClassesListe.EA1x:
                        foreach (EA1x.UserNameItem i in User_EA1x.GetValidUsers)
                        {
                            var newInfo = new UserInfo();
                            newInfo.Name = i.Name;
                            newInfo.HashValue = i.HashValue;
                            nameList.Add(newInfo);
                        }
                        break;
                    case UserClassesListe.DE90:
                        foreach (var i in User_DE90.GetValidUsers)
                        {
                            var newInfo = new UserInfo();
                            newInfo.Name = i.Name;
                            newInfo.HashValue = i.Password;
                            nameList.Add(newInfo);
                        }
                        break;
                }
            }
            if (LoginUserClass.LoginMethod == LoginMethodeList.VALVIREL)
            {
                nameList = GetValidUsers_valviRel();
            }
            return nameList;
        }

        /// <summary>
        /// Reads the valviRel users directly, without checking the login method.
        /// </summary>
        public List<UserInfo> GetValidUsers_valviRel()
        {
            List<UserInfo> nameList = new List<UserInfo>();
            foreach (var i in User_ValviRel.GetValidUsers)
            {
                var newInfo = new UserInfo();
                newInfo.Name = i.Name;
                newInfo.HashValue = i.HashValue;
                nameList.Add(newInfo);
            }
            return nameList;
        }

        /// <summary>
        /// Resets by the uc argument, independent of LoginMethod; INVALID does nothing, and the
        /// valviRel defaults need ResetPwd_valviRel.
        /// </summary>
        public void ResetPwd(UserClassesListe uc)
        {
            switch (uc)
            {
                case UserClassesListe.EA1x:
                    User_EA1x.SetDefaultPasswords();
                    break;
                case UserClassesListe.DE90:
                    User_DE90.SetDefaultPasswords();
                    break;
            }
        }

        public void ResetPwd_valviRel()
        {
            User_ValviRel.SetDefaultPasswords();
        }
    }
}
