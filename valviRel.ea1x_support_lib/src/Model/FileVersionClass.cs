/*
 * Tracks the document file version. A new object carries the current version from Settings and
 * writes it out. A deserialized object keeps that current version in FileVersion and puts the
 * stored one in ReadFileVersion, so CompareFileVersion can tell whether a file is older, equal or
 * newer.
 */
using valviRel.Application_Settings;
using System;
using System.Runtime.Serialization;

namespace valviRel.ea1x_support_lib.Model
{
    // ----------------------------------------------
    // - file version handling
    // ----------------------------------------------
    [Serializable]
    public class FileVersionClass : ISerializable
    {
        public int FileVersion;
        /// <summary>
        /// Remains 0 on an object built with the parameterless constructor, because only
        /// deserialization sets it.
        /// </summary>
        public int ReadFileVersion;

        public FileVersionClass()
        {
            this.FileVersion = Settings.FileVersion_valviRelDocument;
        }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("valviRelFileVersion", this.FileVersion);
        }

        public FileVersionClass(SerializationInfo info, StreamingContext context)
        {
            // Reset to the running program's version rather than read, so the comparison is always
            // against the current setting.
            this.FileVersion = Settings.FileVersion_valviRelDocument;
            this.ReadFileVersion = (int)info.GetValue("valviRelFileVersion", typeof(int));
        }

        /// <summary>
        /// Returns 1 when the file is newer than the current version, -1 when it is older and 0
        /// when they are equal; for example, read 3 against current 2 gives 1.
        /// </summary>
        public int CompareFileVersion()
        {
            int iRet = 0;

            if (this.ReadFileVersion > this.FileVersion)
            {
                iRet = 1;
            }
            if (this.ReadFileVersion < this.FileVersion)
            {
                iRet = -1;
            }

            return iRet;
        }
    }
}
