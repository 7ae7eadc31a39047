/*
 * Application model that stores the view state (access level, left and right grid filter strings,
 * left and right parameter data and the selected parameter window) through ISerializable. For
 * parameter work it resolves the ParameteringUserControlViewModel from the ServiceLocator on each
 * call. Restoring from a stream writes the access level back to LoginUserClass through the
 * property setter and pushes the selected window into that view model, so the locator must be able
 * to resolve the view model before deserialization. Connected and DataValid return false when
 * resolution or lookup fails.
 */
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using System;
using System.Runtime.Serialization;
using valviRel.common_lib.Model;
using valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.UserAuthentification;

namespace valviRel.ea1x_support_lib.Model
{
    [Serializable]
    public class EA1x_Model : ViewModelBase, ISerializable
    {
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // AccessLevelIndex has no backing field and reads LoginUserClass, so the value saved
            // is the current login's device index.
            info.AddValue("AccLevel", AccessLevelIndex);
            info.AddValue("Filter_Left", this._gridFilterString_Left);
            info.AddValue("Filter_Right", this._gridFilterString_Right);
            // The enum values are cast to array indexes, so LEFT and RIGHT must be smaller than
            // BOTH, which sets the array length.
            info.AddValue("ParameterData_Left", this.MyParameterData[(int)enums.VIEWS.LEFT]);
            info.AddValue("ParameterData_Right", this.MyParameterData[(int)enums.VIEWS.RIGHT]);
            info.AddValue("SelectedView", this._SelectedParameterWindow);
        }

        public string _gridFilterString_Left;
        public string _gridFilterString_Right;

        /// <summary>
        /// Starts at VIEW_ERROR until a value is restored from a stream.
        /// </summary>
        public enums.VIEWS _SelectedParameterWindow = enums.VIEWS.VIEW_ERROR;
        /// <summary>
        /// The length is the integer value of BOTH, so the array has slots only for enum values
        /// below it; field initializers also run in the serialization constructor, so the array
        /// exists before it is filled there.
        /// </summary>
        public Touch_Parameter_DataClass[] MyParameterData = new Touch_Parameter_DataClass[(int)enums.VIEWS.BOTH];
        public ConnectedUSBDevices MyConnectedUSBDevices = new ConnectedUSBDevices();

        public EA1x_Model(SerializationInfo info, StreamingContext context)
        {
            // This goes through the private setter, which converts the stored device index back
            // into a user index on LoginUserClass.
            this.AccessLevelIndex = (int)info.GetValue("AccLevel", typeof(int));
            this._gridFilterString_Left = (string)info.GetValue("Filter_Left", typeof(string));
            this._gridFilterString_Right = (string)info.GetValue("Filter_Right", typeof(string));
            this.MyParameterData[(int)enums.VIEWS.LEFT] = (Touch_Parameter_DataClass)info.GetValue("ParameterData_Left", typeof(Touch_Parameter_DataClass));
            this.MyParameterData[(int)enums.VIEWS.RIGHT] = (Touch_Parameter_DataClass)info.GetValue("ParameterData_Right", typeof(Touch_Parameter_DataClass));
            this._SelectedParameterWindow = (enums.VIEWS)info.GetValue("SelectedView", typeof(enums.VIEWS));
            // Puts the restored window into the shared view model, so the UI shows the same side
            // that was saved.
            this.GetParameteringUserControlViewModel().SelectedParameterWindow = this._SelectedParameterWindow;
        }

        public EA1x_Model()
        {
        }

        public DataClassBase GetParameterData(enums.VIEWS view)
        {
            // Reads from the view model's data rather than from MyParameterData.
            return this.GetParameteringUserControlViewModel().GetData(view); 
        }
        
        /// <summary>
        /// Returns false when the view model or the data for the view is missing, instead of
        /// throwing.
        /// </summary>
        public bool DataValid(enums.VIEWS view)
        {
            ParameteringUserControlViewModel puc_vm = GetParameteringUserControlViewModel();
            if (null != puc_vm)
            {
                Touch_Parameter_DataClass data = puc_vm.GetData(view);
                if (null != data)
                {
                    return data.DataValid;
                }
            }

            return false;
        }
        public void NewDocument(enums.VIEWS view)
        {
            ParameteringUserControlViewModel puc_vm = GetParameteringUserControlViewModel();
            // BOTH resets both sides, and any other value such as VIEW_ERROR resets neither side,
            // but both windows are refreshed in every case.
            if ((view == enums.VIEWS.LEFT) || (view == enums.VIEWS.BOTH))
            {
                puc_vm.NewData(enums.VIEWS.LEFT);
            }
            if ((view == enums.VIEWS.RIGHT) || (view == enums.VIEWS.BOTH))
            {
                puc_vm.NewData(enums.VIEWS.RIGHT);
            }

            puc_vm.RefreshParameterWindow(enums.VIEWS.BOTH);
        }

        public int AccessLevelIndex
        {
            get { return LoginUserClass.UserIndexToDeviceIndex; }
            // Writes to LoginUserClass only when the value differs from the current device index.
            private set
            {
                if (LoginUserClass.UserIndexToDeviceIndex != value)
                {
                    LoginUserClass.DeviceIndexToUserIndex(value);
                }
            }
        }
        /// <summary>
        /// Any exception, including failure to resolve the view model, is reported as not
        /// connected.
        /// </summary>
        public bool Connected(enums.VIEWS view)
        {
            try
            {
                return (GetParameteringUserControlViewModel().GetparameterViewMode(view) ==
                        ParameteringUserControlViewModel.VIEW_MODES.MODE_ONLINE);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// With SimpleIoc as the provider, GetInstance returns the same default instance each time,
        /// so every model call works on one shared view model.
        /// </summary>
        public ParameteringUserControlViewModel GetParameteringUserControlViewModel()
        {
            return ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();
        }

        public static readonly string[] VALID_DEVICE_TYPES = { "EA15", "EA16" };
        public enum DATA_CLASS_TYPES
        {
            TOUCH_DEVICE_DATA_CLASS,
            FARBWECHSEL_DATA_CLASS
        }
        private DATA_CLASS_TYPES MyDataClassType = DATA_CLASS_TYPES.TOUCH_DEVICE_DATA_CLASS;
    }
}
