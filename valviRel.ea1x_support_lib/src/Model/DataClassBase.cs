/*
 * Serializable base for device data that keeps a file name and a validity flag and writes both
 * through ISerializable under fixed keys. It also declares the virtual hooks a device data type
 * can override: file open and save, receiving from a device or a simulation, sending, reading
 * measuring values and parameter list handling. In the base, the identity properties return empty
 * strings, GetDeviceData returns null and every other hook throws.
 */
using valviRel.DeviceInfo;
using valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.Utilities.ProgressBarUserControl.ViewModel;
using System;
using System.Runtime.Serialization;

namespace valviRel.ea1x_support_lib.Model
{
    [Serializable]
    public class DataClassBase : ISerializable
    {
        public string Filename = "";
        private bool _DataValid;
        public virtual bool DataValid
        {
            get { return _DataValid; }
            set { _DataValid = value; }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These keys must match the ones read back in the serialization constructor below;
            // renaming either side stops the value from being found when a stored object is read.
            info.AddValue("DataClass_Base_DataValid", _DataValid, typeof(bool));
            info.AddValue("DataClassBase_Filename", Filename, typeof(string));
        }

        public DataClassBase(SerializationInfo info, StreamingContext context)
        {
            this._DataValid = (bool)info.GetValue("DataClass_Base_DataValid", typeof(bool));
            this.Filename = (string)info.GetValue("DataClassBase_Filename", typeof(string));
        }
        public DataClassBase()
        {
            // A new object counts as not valid until a derived loader or receiver sets DataValid.
            _DataValid = false;
        }
        
        // base class functions
        public virtual string DeviceKey => "";
        public virtual string SerialNumber => "";
        public virtual string Designator => "";
        public virtual string HardwareRevision => "";
        public virtual string FirmwareVersionString => "";
        public virtual string ActualDate => "";

        /// <summary>
        /// Each of these base hooks throws a plain Exception instead of returning false, so calling
        /// one on a type that does not override it fails at run time.
        /// </summary>
        public virtual bool OpenDataFile(string _filename, 
            ProgressBarUserControlViewModel pb_vm = null) 
        { throw new Exception("Function not implemented yet"); }
        public virtual bool SaveDataFile(string _filename, 
            SideMenuTree side_menu, 
            ProgressBarUserControlViewModel pb_vm = null) 
        { throw new Exception("Function not implemented yet"); }
        public virtual bool ReceiveData(DeviceInfoClass deviceInfo) 
        { throw new Exception("Function not implemented yet"); }
        public virtual bool ReceiveData_Simulation()
        { throw new Exception("Function not implemented yet"); }
        public virtual bool SendData(string comPort, SideMenuTree side_menu) 
        { throw new Exception("Function not implemented yet"); }
        public virtual bool ReadMeasuringValues(string comPort) 
        { throw new Exception("Function not implemented yet"); }
        public virtual void AddParameter(ParameterItem p) 
        { throw new Exception("Function not implemented yet"); }
        public virtual void ClearParameters() 
        { throw new Exception("Function not implemented yet"); }
        public virtual int GetParameterCount() 
        { throw new Exception("Function not implemented yet"); }
        /// <summary>
        /// Unlike the hooks above, this one returns null instead of throwing, so callers get no
        /// device data from a base instance.
        /// </summary>
        public virtual DataClassBase GetDeviceData(int index) { return null; }
    }
}
