/*
 * Serializable base for device data classes. It stores a filename and a validity flag through
 * ISerializable, and offers virtual identity properties that return "" until a subclass overrides
 * them. Serialization and deserialization must use the same key strings in both directions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.Serialization;
using valviRel.DeviceInfo;

namespace valviRel.common_lib.Model
{
  [Serializable]
  public class DataClassBase : ISerializable
  {
    public string Filename = "";

    //--- This function is required for DataClass based on the 
    //    ISerializable Interface. Please store your 
    //    class elements here.    
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // These key names must match those read in the deserialization constructor; renaming one
      // makes stored data unreadable.
      info.AddValue("DataClass_Base_DataValid", _DataValid, typeof(bool));
      info.AddValue("DataClassBase_Filename", Filename, typeof(string));
    }

    private bool _DataValid;
    public virtual bool DataValid
    {
      get
      {
        return _DataValid;
      }
      set
      {
        _DataValid = value;
      }
    }

    /// <summary>
    /// Base identity getters all return an empty string; subclasses with real device data override
    /// them.
    /// </summary>
    public virtual string DeviceKey
    {
      get
      {
        return "";
      }
    }

    public virtual string SerialNumber
    {
      get
      {
        return "";
      }
    }

    public virtual string Designator
    {
      get
      {
        return "";
      }
    }

    public virtual string HardwareRevision
    {
      get
      {
        return "";
      }
    }

    public virtual string FirmwareVersionString
    {
      get
      {
        return "";
      }
    }

    public virtual string ActualDate
    {
      get
      {
        return "";
      }
    }

    //--- This constructor is required for  
    //    MyDataClass based on the ISerializable Interface.
    //    Please store your data members here.
    public DataClassBase(SerializationInfo info,
                          StreamingContext context)
    {
      // A missing key makes GetValue throw, so data written without these entries cannot be read
      // back.
      _DataValid = (bool)info.GetValue("DataClass_Base_DataValid", typeof(bool));
      Filename = (string)info.GetValue("DataClassBase_Filename", typeof(string));
    }

    public DataClassBase()
    {
      // A new instance starts out invalid until DataValid is set.
      _DataValid = false;
    }
  }
}
