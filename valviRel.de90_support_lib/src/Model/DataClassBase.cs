/*
 * Base data object that tracks a validity flag and a source filename and can be serialized through
 * ISerializable. GetObjectData writes both values, and the serialization constructor reads them
 * back under the same keys. The device-description properties are virtual and return empty strings
 * at this level.
 */
using System;
using System.Runtime.Serialization;

namespace valviRel.de90_support_lib.Model
{
  [Serializable]
  public class DataClassBase : ISerializable
  {
    private bool _DataValid;

    public string Filename = "";

    /// <summary>
    /// Virtual, so a derived type may compute validity rather than use the stored flag.
    /// </summary>
    public virtual bool DataValid
    {
      get { return _DataValid; }
      set { _DataValid = value; }
    }

    public virtual string DeviceKey
    {
      get { return ""; }
    }

    public virtual string SerialNumber
    {
      get { return ""; }
      // The setter discards any assigned value.
      set { }
    }

    public virtual string Designator
    {
      get { return ""; }
    }

    public virtual string HardwareRevision
    {
      get { return ""; }
    }

    public virtual string FirmwareVersionString
    {
      get { return ""; }
    }

    public virtual string ActualDate
    {
      get { return ""; }
    }

    #region serialization and deserialization

    /// <summary>
    /// These key strings must match the ones read in the serialization constructor, or
    /// deserialization fails.
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("DataClass_Base_DataValid", _DataValid);
      info.AddValue("DataClassBase_Filename", Filename);
    }

    public DataClassBase(SerializationInfo info, StreamingContext context)
    {
      _DataValid = (bool)info.GetValue("DataClass_Base_DataValid", typeof(bool));
      Filename = (string)info.GetValue("DataClassBase_Filename", typeof(string));
    }

    #endregion serialization and deserialization

    /// <summary>
    /// The default constructor sets DataValid to false and keeps Filename as an empty string.
    /// </summary>
    public DataClassBase()
    {
      _DataValid = false;
    }
  }
}
