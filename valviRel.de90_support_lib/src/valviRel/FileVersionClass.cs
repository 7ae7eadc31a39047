using System;
using System.Linq;
using System.Runtime.Serialization;

namespace valviRel.de90_support_lib.Model
{
    [Serializable]
    public class FileVersionClass : ISerializable
    {
        /// <summary>
        /// the file version number stored in the valviRel doucment
        /// </summary>
        public int FileVersion;

        /// <summary>
        /// the file version number read from the file
        /// </summary>
        public int ReadFileVersion;

        public FileVersionClass()
        {
            FileVersion = Application_Settings.Settings.FileVersion_valviRelDocument;
        }

        /// <summary>
        /// must for serialisable objects, overwrites teh virtual ISerializable.GetObjectData
        /// </summary>
        /// <param name="info">serliasation information</param>
        /// <param name="context">atre streaming context, e.g in BINARY format or XML</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("valviRelFileVersion", FileVersion);
        }

        /// <summary>
        /// must for serialisable objects, overwrites the ObjectData information
        /// </summary>
        /// <param name="info">serialisation information</param>
        /// <param name="context">the streaming context, e.g. BINARY format or XML</param>
        public FileVersionClass(SerializationInfo info, StreamingContext context)
        {
            FileVersion = Application_Settings.Settings.FileVersion_valviRelDocument;
            ReadFileVersion = (int)info.GetValue("valviRelFileVersion", typeof(int));
        }

        public int CompareFileVersion()
        {
            int result = 0;

            if(ReadFileVersion > FileVersion)
            {
                result = 1;
            }

            if (ReadFileVersion < FileVersion)
            {
                result = -1;
            }

            return result;
        }
    }
}
