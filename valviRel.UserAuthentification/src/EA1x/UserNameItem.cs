/*
 * Stores one EA1x login entry and serializes it through ISerializable with the same four keys as
 * the DE90 entry. Generate2HashValue uses the same salt, iteration count and output length as the
 * DE90 version, so a given password gives the same hex string in both classes.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace valviRel.UserAuthentification.EA1x
{
    [Serializable()]
    public class UserNameItem : ISerializable
    {
        private string _Name;
        private string _Password;
        private string _HashValue;
        private AccessLevelClass.ACCESS_LEVEL_LIST _AccessLevel;

        public String Name { get { return _Name; } set { _Name = value; } }
        /// <summary>
        /// Password is private here, unlike in the DE90 class, yet GetObjectData still writes it
        /// and the serialization constructor reads it back.
        /// </summary>
        private String Password { get { return _Password; } set { _Password = value; } }
        public String HashValue { get { return _HashValue; } set { _HashValue = value; } }
        public AccessLevelClass.ACCESS_LEVEL_LIST AccessLevel { get { return _AccessLevel; } set { _AccessLevel = value; } }
        public UserNameItem() { }
        protected UserNameItem(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentException("info");
            Name = info.GetString("Name");
            Password = info.GetString("Password");
            HashValue = info.GetString("HashValue");
            AccessLevel = (AccessLevelClass.ACCESS_LEVEL_LIST)info.GetInt32("AccessLevel");
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
            info.AddValue("Password", Password);
            info.AddValue("HashValue", HashValue);
            info.AddValue("AccessLevel", AccessLevel);
        }


        public static string Generate2HashValue(string password)
        {
            var salt = Encoding.ASCII.GetBytes("EA15EA16");
            int iterations = 1000;
            var pdb = new Rfc2898DeriveBytes(password, salt, iterations);
            // The 20 bytes of PBKDF2 output become 40 hex digits once the dashes from BitConverter
            // are removed.
            var hash = pdb.GetBytes(20);
            String str = BitConverter.ToString(hash).Replace("-", "");
            return str;
        }
        private bool ComparePasswordWithHashValue(String password)
        {
            // This is an exact string match, so the stored HashValue must be in the upper-case
            // form that Generate2HashValue produces.
            return (Generate2HashValue(password) == this.HashValue);
        }




    }
}
