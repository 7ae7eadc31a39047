/*
 * Stores one DE90 login entry (name, password, hash string and access level) and writes and reads
 * it through ISerializable under fixed key names. Generate2HashValue turns a password into a hex
 * string with PBKDF2 and a fixed salt, and ComparePasswordWithHashValue checks a candidate
 * password against the stored HashValue.
 */
using valviRel.Application_Settings;
using valviRel.Localisation;
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace valviRel.UserAuthentification.DE90
{
    [Serializable]
    public class UserNameItem : ISerializable
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public AccessLevelClass.ACCESS_LEVEL_LIST AccessLevel { get; set; }
        string _HashValue;
        /// <summary>
        /// HashValue has no public accessor; in the shown code, only the serialization constructor
        /// sets it.
        /// </summary>
        string HashValue { get { return _HashValue; } set{ _HashValue= value; } }

        public UserNameItem()
        {
        }

        protected UserNameItem(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentException("info");

            Name = info.GetString("Name");
            Password = info.GetString("Password");
            HashValue = info.GetString("HashValue");
            // The enum that GetObjectData stores is read back as an int and cast, so the key names
            // and types here must stay in step with GetObjectData.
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
            byte[] salt = Encoding.ASCII.GetBytes("EA15EA16");
            int iterations = 1000;

            // Because the salt and the 1000 iterations are fixed, the same password always gives
            // the same result: 20 derived bytes written as 40 upper-case hex digits, with the
            // dashes from BitConverter.ToString removed.
            return BitConverter.ToString(new Rfc2898DeriveBytes(password, salt, iterations).GetBytes(20)).Replace("-", "");

        }
        bool ComparePasswordWithHashValue(string password)
        {
            return Generate2HashValue(password) == HashValue;
        }
    }
   
}
