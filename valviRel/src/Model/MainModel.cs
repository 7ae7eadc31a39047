/*
 * Routes the main window's commands to one of two device-family parameter view models, EA1x or
 * DE90, and saves and loads their combined parameter data. The active device type lives in the
 * shared LoginUserClass.DeviceType, and SupportedDevices maps it to a view class. Nearly every
 * method switches on that view class: ViewClass_None does nothing or returns a default, and any
 * unlisted value throws. The view models are fetched from ServiceLocator on each access and are
 * not held here. A multi-step DE90 recovery runs one step per call, with the caller passing the
 * current state back in each time.
 */
using GalaSoft.MvvmLight;
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Diagnostics;
using CommonServiceLocator;

using MvvmDialogs;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using valviRel.common_lib.Model;
using static valviRel.common_lib.Model.enums;
using valviRel.common_lib.Model.RealTimeUserControl;
using valviRel.Utilities.ProgressBarUserControl.ViewModel;
using valviRel.UserAuthentification;
using valviRel.DeviceInfo;
using static valviRel.DeviceInfo.SupportedDevices;
using valviRel.ea1x_support_lib.Model;
using valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.de90_support_lib.Model;
using valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.de90_support_lib.Content.DynFilter.ViewModel;
using valviRel.de90_support_lib.Content.RealTimeUserControl.ViewModel;
using valviRel.Localisation;
using valviRel.Content.MainWindow.ViewModel;
using valviRel.Application_Settings;

namespace valviRel.Model
{
    /// <summary>
    /// Serialization is custom: GetObjectData writes two entries and the private constructor reads
    /// them back, so the view models reached through the injection properties are not part of the
    /// serialized state.
    /// </summary>
    [ Serializable() ]
    public class MainModel : ViewModelBase, ISerializable
    {
        #region Injections

        /// <summary>
        /// Each read asks the container again, so whether successive reads return the same instance
        /// depends on how the container registered the type.
        /// </summary>
        private MainWindowViewModel MainVM
        {
            get { return ServiceLocator.Current.GetInstance<MainWindowViewModel>(); }
        }

        private ParameteringUserControlViewModel EA1x_ParameterVM
        {
            get { return ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>(); }
        }

        private DE90_ParameteringUserControlViewModel DE90_ParameterVM
        {
            get { return ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>(); }
        }

        private DE90_DynFilterUserControlViewModel DE90_DynFilterVM
        {
            get { return ServiceLocator.Current.GetInstance<DE90_DynFilterUserControlViewModel>(); }
        }

        /// <summary>
        /// Only the public constructor sets this field, so an instance built by the serialization
        /// constructor holds null here.
        /// </summary>
        private IDialogService dialogService;

        #endregion Injections

        #region Vars

        /// <summary>
        /// The ActiveDeviceType setter replaces this object when the device type changes to one in
        /// the DE90 or EA1x view class, which drops the previous authentication state.
        /// </summary>
        public UserAuthentication MyUserAuthentication;

        #endregion Vars

        /// <summary>
        /// Starts with the unknown user class and leaves the device type alone, so ActiveDeviceType
        /// returns whatever LoginUserClass.DeviceType already holds.
        /// </summary>
        public MainModel(IDialogService _dialogService)
        {
            MyUserAuthentication = new UserAuthentication(UserAuthentication.UserClassesListe.UserClass_Unknown);
            dialogService = _dialogService;
        }

        #region Serializable

        private MainModel(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentException("info");

            // The device type is read back as an integer and cast to DeviceList, so the key and
            // type must stay in step with GetObjectData.
            ActiveDeviceType = (DeviceList)info.GetInt32("ActiveDeviceType");
            MyUserAuthentication = (UserAuthentication)info.GetValue("UserAuthentication", typeof(UserAuthentication));
        }

        /// <summary>
        /// The key names here must match the ones read by the serialization constructor.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ActiveDeviceType", ActiveDeviceType);
            info.AddValue("UserAuthentication", MyUserAuthentication, typeof(UserAuthentication));
        }

        #endregion Serializable

        #region Event_Handler

        private void _EA1x_detector_DeviceRemoved(object sender, EventArgs e)
        {
        }

        private void _EA1x_detector_DeviceAttached(object sender, EventArgs e)
        {
        }

        private void _DE90_detector_DeviceRemoved(object sender, EventArgs e)
        {
        }

        private void _DE90_detector_DeviceAttached(object sender, EventArgs e)
        {
        }
        #endregion Event_Handler

        #region Functions
        /// <summary>
        /// The value is shared with LoginUserClass, not kept in this instance. The setter acts only
        /// on a real change. For example, switching from an EA1x type to a DE90 type stores the new
        /// type, creates a UserClass_DE90 authentication and refreshes MainVM's MenuUserHeaderText.
        /// A type that maps to ViewClass_None keeps the current authentication and still refreshes
        /// the header.
        /// </summary>
        public DeviceList ActiveDeviceType
        {
            get { return LoginUserClass.DeviceType; }

            set
            {
                if (LoginUserClass.DeviceType != value)
                {
                    LoginUserClass.DeviceType = value;

                    if (ActiveDeviceType_DE90)
                    {
                        MyUserAuthentication = new UserAuthentication(UserAuthentication.UserClassesListe.UserClass_DE90);
                    }

                    if (ActiveDeviceType_EA1x)
                    {
                        MyUserAuthentication = new UserAuthentication(UserAuthentication.UserClassesListe.UserClass_EA11);
                    }

                    MainVM.RaisePropertyChanged(() => MainVM.MenuUserHeaderText);
                }
            }
        }

        /// <summary>
        /// A new SupportedDevices is built from the current type on every read, so the result
        /// always follows LoginUserClass.DeviceType.
        /// </summary>
        public ViewClassList ActiveViewClass
        {
            get { return new SupportedDevices(ActiveDeviceType).ViewClass; }
        }

        public string ActiveDevice2String
        {
            get { return new SupportedDevices(ActiveDeviceType).Device2String; }
        }

        public bool ActiveDeviceType_DE90
        {
            get { return ActiveViewClass == ViewClassList.ViewClass_DE90; }
        }

        public bool ActiveDeviceType_EA1x
        {
            get { return ActiveViewClass == ViewClassList.ViewClass_EA1x; }
        }

        /// <summary>
        /// Applies the same type-to-class mapping as the setter but only computes it, leaving
        /// MyUserAuthentication untouched. It gives UserClass_Unknown when no family is active.
        /// </summary>
        public UserAuthentication.UserClassesListe UserClass
        {
            get
            {
                UserAuthentication.UserClassesListe userClass = UserAuthentication.UserClassesListe.UserClass_Unknown;

                if (ActiveDeviceType_DE90)
                    userClass = UserAuthentication.UserClassesListe.UserClass_DE90;

                if (ActiveDeviceType_EA1x)
                    userClass = UserAuthentication.UserClassesListe.UserClass_EA11;

                return userClass;
            }
        }

        /// <summary>
        /// Every dispatcher below follows this pattern: ViewClass_None is a no-op that returns the
        /// default, the two families forward to their view model, and any other view class throws.
        /// </summary>
        public void UpdateCanExecuteChanged()
        {
            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    EA1x_ParameterVM.UpdateCanExecuteChanged();
                    break;

                case ViewClassList.ViewClass_DE90:
                    DE90_ParameterVM.UpdateCanExecuteChanged();
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }
        }

        /// <summary>
        /// Returns false when no family is active; otherwise returns whether the active family's
        /// model reports valid data for the view.
        /// </summary>
        public bool Visible(VIEWS view)
        {
            bool visible = false;

            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    visible = false;
                    break;

                case ViewClassList.ViewClass_EA1x:
                    visible = EA1x_ParameterVM.MyValviRelData.DataValid(view);
                    break;

                case ViewClassList.ViewClass_DE90:
                    visible = DE90_ParameterVM.MyModel.DataValid(view);
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }

            return visible;
        }

        /// <summary>
        /// Always talks to the DE90 view model, whatever family is active. ReadFile, ReadUSBData
        /// and OnNewFileAction clear it before loading.
        /// </summary>
        public bool VisibilityDynFilterUserControl
        {
            get
            {

                return DE90_ParameterVM.VisibilityDynFilterUserControl;
            }
            set
            {
                DE90_ParameterVM.VisibilityDynFilterUserControl = value;
            } 
        }

        public bool IsEnabledInstDynFilter
        {
            get
            {
                return DE90_ParameterVM.IsEnabledInstDynFilter;
            }
        }
                               
        /// <summary>
        /// VIEWS.MAXVIEWS stands for "no window selected" when no family is active. OnNewFileAction
        /// tests for that value.
        /// </summary>
        public VIEWS SelectedParameterWindow()
        {
            VIEWS selectedParameterWindow_ = VIEWS.MAXVIEWS;

            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    selectedParameterWindow_ = EA1x_ParameterVM.SelectedParameterWindow;
                    break;

                case ViewClassList.ViewClass_DE90:
                    selectedParameterWindow_ = DE90_ParameterVM.SelectedParameterWindow;
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }

            return selectedParameterWindow_;
        }

        public void SetParameterWindow(VIEWS view)
        {
            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    EA1x_ParameterVM.SelectedParameterWindow = view;
                    break;

                case ViewClassList.ViewClass_DE90:
                    DE90_ParameterVM.SelectedParameterWindow = view;
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }
        }

        /// <summary>
        /// Enabled when the active family's model reports the view as connected. The result is
        /// false when no family is active.
        /// </summary>
        public bool Enabled_USB_RX(VIEWS view)
        {
            bool enabled_USB_RX = false;

            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    enabled_USB_RX = EA1x_ParameterVM.MyValviRelData.Connected(view);
                    break;

                case ViewClassList.ViewClass_DE90:
                    enabled_USB_RX = DE90_ParameterVM.MyModel.Connected(view);
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }

            return enabled_USB_RX;
        }

        /// <summary>
        /// Uses the same per-view Connected check as Enabled_USB_RX.
        /// </summary>
        public bool Enabled_USB_TX(VIEWS view)
        {
            bool enabled_USB_TX = false;

            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    enabled_USB_TX = EA1x_ParameterVM.MyValviRelData.Connected(view);
                    break;

                case ViewClassList.ViewClass_DE90:
                    enabled_USB_TX = DE90_ParameterVM.MyModel.Connected(view);
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }

            return enabled_USB_TX;
        }

        /// <summary>
        /// Asks the active family's view model to update its data, and does nothing when no family
        /// is active.
        /// </summary>
        public void UpdateData()
        {
            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    EA1x_ParameterVM.UpdateData();
                    break;

                case ViewClassList.ViewClass_DE90:
                    DE90_ParameterVM.UpdateData();
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }
        }

        /// <summary>
        /// Forwards to the active family's view model, which builds the info window.
        /// </summary>
        public void CreateInfoWindow()
        {
            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    EA1x_ParameterVM.CreateInfoWindow();
                    break;

                case ViewClassList.ViewClass_DE90:
                    DE90_ParameterVM.CreateInfoWindow();
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }
        }

        /// <summary>
        /// Besides reporting whether the view has an active USB connection, this keeps the global
        /// RealTimeStatusClass.RealTimeStatus in step. No connection forces NOT_CONNECTED. A
        /// connection lifts NOT_CONNECTED to COMMAND_AVAILABLE and leaves any other status as it
        /// is, so a status already past COMMAND_AVAILABLE is not reset by this poll.
        /// </summary>
        public bool CanExecute_RealTime(VIEWS view = VIEWS.MAXVIEWS)
        {
            bool Connected = false;

            var DE90_RealTimeVM = ServiceLocator.Current.GetInstance<DE90_RealTimeUserControlViewModel>();

            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    Connected = false;
                    break;

                case ViewClassList.ViewClass_EA1x:
                    Connected = EA1x_ParameterVM.IsActiveUSBConnection(view);
                    break;

                case ViewClassList.ViewClass_DE90:
                    Connected = DE90_ParameterVM.IsActiveUSBConnection(view);
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }

            if (!Connected)
            {
                RealTimeStatusClass.RealTimeStatus = REAL_TIME_STATUS.NOT_CONNECTED;
            }
            else
            {
                if (RealTimeStatusClass.RealTimeStatus == REAL_TIME_STATUS.NOT_CONNECTED)
                {
                    RealTimeStatusClass.RealTimeStatus = REAL_TIME_STATUS.COMMAND_AVAILABLE;
                }
            }
            
            return Connected;
            
        }

        /// <summary>
        /// Rescans the device for the given user and then redraws the affected parameter window.
        /// The redraw uses the same container type as the EA1x_ParameterVM or DE90_ParameterVM
        /// property.
        /// </summary>
        public void RescanDevice(UserAuthentication user, VIEWS view = VIEWS.MAXVIEWS)
        {
            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    EA1x_ParameterVM.RescanDevice(user, view);
                    ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>().RefreshParameterWindow(view);
                    break;

                case ViewClassList.ViewClass_DE90:
                    DE90_ParameterVM.RescanDevice(user, view);
                    ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>().RefreshParameterWindow(view);
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }
        }

        /// <summary>
        /// Forwards to SelectFreeView on the active family's view model.
        /// </summary>
        public void SelectectFreeView()
        {
            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    EA1x_ParameterVM.SelectFreeView();
                    break;

                case ViewClassList.ViewClass_DE90:
                    DE90_ParameterVM.SelectFreeView();
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }
        }

        /// <summary>
        /// Chooses the family from the USB device's own info rather than from ActiveDeviceType, and
        /// does not change the active type. A null device returns false. The result is the data
        /// validity of whatever parameter window the view model has selected after the read.
        /// </summary>
        public bool ReadUSBDevice(UserAuthentication user, USBItem usbDevice)
        {
            bool valid = false;
            if (usbDevice != null)
            {
                switch (usbDevice.GetDeviceInfo().ViewClass)
                {
                    case ViewClassList.ViewClass_EA1x:
                        EA1x_ParameterVM.ReadUSBDevice(user, usbDevice);
                        var view = EA1x_ParameterVM.SelectedParameterWindow;
                        valid = EA1x_ParameterVM.GetData(view).DataValid;
                        break;

                    case ViewClassList.ViewClass_DE90:
                        DE90_ParameterVM.ReadUSBDevice(user, usbDevice);
                        // For DE90 the tree menu is rebuilt for the IO view before the selected
                        // window is queried.
                        DE90_ParameterVM.BuildTreeMenu(VIEWS.IO);
                        view = DE90_ParameterVM.SelectedParameterWindow;
                        valid = DE90_ParameterVM.GetData(view).DataValid;
                        break;

                    default:
                        throw new Exception("ViewClass unsupported");
                }
            }

            return valid;

        }

        /// <summary>
        /// With no family active the file type is detected by trying EA1x first and then DE90. The
        /// first read that succeeds sets ActiveDeviceType, which also replaces
        /// MyUserAuthentication. If both fail, the type stays as it was. With a family active, only
        /// that family's reader is tried and the device type is not changed.
        /// </summary>
        public void ReadFile(UserAuthentication user, string fname, MESSAGE_OPTIONS msg_option)
        {
            VisibilityDynFilterUserControl = false;

            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    // The expression clears only the MESSAGE_ERROR bit; any other option bits
                    // reach the EA1x reader unchanged.
                    if (EA1x_ParameterVM.ReadFile(user, fname, msg_option & ~MESSAGE_OPTIONS.MESSAGE_ERROR))   // die Fehlermeldung gibt der DE90-Versuch
                        ActiveDeviceType = EA1x_ParameterVM.DeviceType;
                    else if (DE90_ParameterVM.ReadFile(user, fname, msg_option))
                        ActiveDeviceType = DE90_ParameterVM.DeviceType;
                    break;

                case ViewClassList.ViewClass_EA1x:
                    EA1x_ParameterVM.ReadFile(user, fname, msg_option);
                    break;

                case ViewClassList.ViewClass_DE90:
                    DE90_ParameterVM.ReadFile(user, fname, msg_option);
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }
        }

        /// <summary>
        /// Like ReadFile, this tries EA1x and then DE90 when no family is active, but it only
        /// returns the validity and does not set ActiveDeviceType itself.
        /// </summary>
        public bool ReadUSBData(UserAuthentication user, USBItem usb)
        {
            bool valid = false;

            VisibilityDynFilterUserControl = false;

            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    valid = EA1x_ParameterVM.ReadUSBData(user, usb);
                    if (!valid)
                    { 
                        valid = DE90_ParameterVM.ReadUSBData(user, usb, true);
                    }
                    break;

                case ViewClassList.ViewClass_EA1x:
                    valid = EA1x_ParameterVM.ReadUSBData(user, usb);
                    break;

                case ViewClassList.ViewClass_DE90:
                    valid = DE90_ParameterVM.ReadUSBData(user, usb, true);
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }

            return valid;
        }

        /// <summary>
        /// EA1x sends directly. DE90 returns false unless a device is given. It then needs
        /// DowngradeWarning, called with the device's firmware version, to return true, and the
        /// selected window's data to pass CheckAllLimits against the device info. Only then does it
        /// ask the user for a send option and send with MyUserAuthentication rather than a
        /// caller-supplied user. A limit failure shows the offending item in a message box and
        /// sends nothing.
        /// </summary>
        public bool SendUSBData(USBItem usb, VIEWS view)
        {
            bool send_result = false;

            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    send_result = EA1x_ParameterVM.SendUSBData(usb);
                    break;

                case ViewClassList.ViewClass_DE90:
                    
                    DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(SelectedParameterWindow());
                    DeviceInfoClass info = null;
                    if (usb != null)
                    {
                        info = usb.GetDeviceInfo();
                        if (DE90_ParameterVM.DowngradeWarning(SelectedParameterWindow(), new FirmwareVersion(info.FwRev)))
                        {
                            DE90_ParameterItem err_item = null;
                            if (data.CheckAllLimits(info, out err_item))
                            {
                                DE90_Parameter_DataClass.SEND_USB_OPTIONS usb_option =DE90_ParameterVM.SendUsbOptionDialog(view);
                                send_result = DE90_ParameterVM.SendUSBData(MyUserAuthentication, usb, usb_option, true);
                            }
                            else
                            {
                                DE90_ParameterVM.InvalidParameterMessageBox(ref data, err_item);
                            }
                        }
                    }
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }

            return send_result;
        }

        /// <summary>
        /// Only DE90 reads measuring values. With no family or EA1x active the method returns false
        /// without an error.
        /// </summary>
        public bool ReadMeasuringValues(USBItem usb)
        {
            bool read_result = false;
            
            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_DE90:
                    read_result = DE90_ParameterVM.ReadUSBMeasuring(usb);
                    break;

                case ViewClassList.ViewClass_None:
                case ViewClassList.ViewClass_EA1x:
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }

            return read_result;
        }

        /// <summary>
        /// After the family has reset its data, an offline login with no parameter window left
        /// selected sets the device type to None. That keeps the current authentication but
        /// refreshes the header text.
        /// </summary>
        public void OnNewFileAction(VIEWS view)
        {
            VisibilityDynFilterUserControl = false;

            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    EA1x_ParameterVM.OnNewFileAction(view);
                    break;

                case ViewClassList.ViewClass_DE90:
                    DE90_ParameterVM.OnNewFileAction(view);
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }
            
            if ((LoginUserClass.LoginMethod == UserAuthentication.LoginMethodeList.OFFLINE) &&
                (  SelectedParameterWindow() == VIEWS.MAXVIEWS))
            {
                ActiveDeviceType = DeviceList.None;
            }
        }

        /// <summary>
        /// Reports whether the active family allows saving, and returns false when no family is
        /// active.
        /// </summary>
        public bool OnSaveFileCanExecute()
        {
            bool valid = false;

            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    valid = EA1x_ParameterVM.OnSaveFileCanExecute();
                    break;

                case ViewClassList.ViewClass_DE90:
                    valid = DE90_ParameterVM.OnSaveFileCanExecute();
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }

            return valid;
        }

        /// <summary>
        /// Forwards the export command to the active family's view model.
        /// </summary>
        public void OnMenuExportFileAction()
        {
            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    EA1x_ParameterVM.OnMenuExportFileAction();
                    break;

                case ViewClassList.ViewClass_DE90:
                    DE90_ParameterVM.OnMenuExportFileAction();
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }
        }

        /// <summary>
        /// Reports whether file export is possible for the active family, and returns false when no
        /// family is active.
        /// </summary>
        public bool OnMenuExportFileCanExecute()
        {
            bool valid = false;

            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    valid = EA1x_ParameterVM.OnMenuExportFileCanExecute();
                    break;

                case ViewClassList.ViewClass_DE90:
                    valid = DE90_ParameterVM.OnMenuExportFileCanExecute();
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }

            return valid;
        }

        /// <summary>
        /// Reports whether export to USB is possible for the active family, and returns false when
        /// no family is active.
        /// </summary>
        public bool OnMenuExportUSBCanExecute()
        {
            bool valid = false;

            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    valid = EA1x_ParameterVM.OnMenuExportUSBCanExecute();
                        break;

                case ViewClassList.ViewClass_DE90:
                    valid = DE90_ParameterVM.OnMenuExportUSBCanExecute();
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }

            return valid;
        }

        /// <summary>
        /// Hands the search parameter and string to the active family's view model.
        /// </summary>
        public void OnButtonSearchAction(object parameter, string searchString)
        {
            switch (ActiveViewClass)
            {
                case ViewClassList.ViewClass_None:
                    break;

                case ViewClassList.ViewClass_EA1x:
                    EA1x_ParameterVM.OnButtonSearchAction(parameter, searchString);
                    break;

                case ViewClassList.ViewClass_DE90:
                    DE90_ParameterVM.OnButtonSearchAction(parameter, searchString);
                    break;

                default:
                    throw new Exception("ViewClass unsupported");
            }
        }
        #endregion Functions

        #region MainWindow
        /// <summary>
        /// Reads four objects in the order SaveDocument writes them: EA1x version, EA1x model, DE90
        /// version, DE90 model. A version that compares below zero leaves that family's model as it
        /// was and makes the result false. Any exception is traced and returns false, and a model
        /// assigned before the exception stays assigned. While the progress bar is visible nothing
        /// is read and true is returned.
        /// </summary>
        public bool OpenDocument(string fname)
        {
            bool valid = true;

            // The formatter uses DocumentBinder to resolve the types it deserializes.
            IFormatter formatter = new BinaryFormatter() { Binder = new Utilities.DocumentBinder() };
            var progressBarVM = ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();

            if (!progressBarVM.Visibility)
            {
                try
                {
                    FileStream inputFile = new FileStream(fname, FileMode.Open, FileAccess.Read, FileShare.Read);
                    valviRel.ea1x_support_lib.Model.FileVersionClass fileVersion = (valviRel.ea1x_support_lib.Model.FileVersionClass)formatter.Deserialize(inputFile);
                    // A comparison result of zero or more accepts the file's EA1x section.
                    if (fileVersion.CompareFileVersion() >= 0)
                    {
                        EA1x_ParameterVM.MyValviRelData = (EA1x_Model)formatter.Deserialize(inputFile);
                        EA1x_ParameterVM.RefreshParameterWindow(VIEWS.IO);
                        EA1x_ParameterVM.RefreshParameterWindow(VIEWS.JOB);
                    }
                    else
                        valid = false;

                    valviRel.de90_support_lib.Model.FileVersionClass fileVersionDE90 = (valviRel.de90_support_lib.Model.FileVersionClass)formatter.Deserialize(inputFile);
                    if (fileVersionDE90.CompareFileVersion() >= 0)
                    {
                        DE90_ParameterVM.MyModel = (DE90_Model)formatter.Deserialize(inputFile);
                        DE90_ParameterVM.RefreshParameterWindow(VIEWS.IO);
                        DE90_ParameterVM.RefreshParameterWindow(VIEWS.JOB);
                    }
                    else
                        valid = false;

                    inputFile.Close();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("OpenDocument: " + ex.Message + "\n\r   InnerException: " + ex.InnerException);
                    valid = false;
                }
            }
            return valid;
        }

        /// <summary>
        /// Writes both families' data whatever family is active, each preceded by its version
        /// object, so OpenDocument can read them back in the same order. FileMode.Create replaces
        /// any existing file. While the progress bar is visible nothing is written and true is
        /// returned.
        /// </summary>
        public bool SaveDocument(string fname)
        {
            bool valid = true;

            var progressBarVM = ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();

            if (!progressBarVM.Visibility)
            {
                // New version objects are written ahead of each model, and OpenDocument checks
                // them with CompareFileVersion.
                valviRel.ea1x_support_lib.Model.FileVersionClass fileVersion = new valviRel.ea1x_support_lib.Model.FileVersionClass();
                valviRel.de90_support_lib.Model.FileVersionClass fileVersionDE90 = new valviRel.de90_support_lib.Model.FileVersionClass();

                IFormatter formatter = new BinaryFormatter();
                try
                {
                    using (FileStream outputFile = new FileStream(fname, FileMode.Create, FileAccess.Write))
                    {

                        formatter.Serialize(outputFile, fileVersion);
                        formatter.Serialize(outputFile, EA1x_ParameterVM.MyValviRelData);

                        formatter.Serialize(outputFile, fileVersionDE90);
                        formatter.Serialize(outputFile, DE90_ParameterVM.MyModel);
                    }

                }
                catch (Exception ex)
                {
                    valid = false;
                    Trace.WriteLine("SaveDocument: " + ex.Message);
                }
            }
            return valid;
        }

        /// <summary>
        /// The numeric order matters: READ_CFG_DATA moves on by adding one, so value 0 becomes
        /// CHECK_DATA (1).
        /// </summary>
        public enum Recovery_States
        {
            READ_CFG_DATA = 0,
            CHECK_DATA,
            SEND_DATA,
            READ_DATA,
            SAVE_FILE,
            FINISHED,
            FAILED
        }

        /// <summary>
        /// Adds "..." to the localized text for in-progress steps, "." for FINISHED and "!" for
        /// FAILED. A value not listed gives an empty string.
        /// </summary>
        public string RecoveryStateText(Recovery_States state)
        {
            string text = "";

            switch (state)
            {
                case Recovery_States.READ_CFG_DATA:
                    text = Localisation.Localisation.GetString("RECOVERY_STATE_READ_CFG_DATA") + "...";
                    break;

                case Recovery_States.CHECK_DATA:
                    text = Localisation.Localisation.GetString("RECOVERY_STATE_CHECK_DATA") + "...";
                    break;

                case Recovery_States.SEND_DATA:
                    text = Localisation.Localisation.GetString("RECOVERY_STATE_SEND_DATA") + "...";
                    break;

                case Recovery_States.READ_DATA:
                    text = Localisation.Localisation.GetString("RECOVERY_STATE_READ_DATA") + "...";
                    break;

                case Recovery_States.SAVE_FILE:
                    text = Localisation.Localisation.GetString("RECOVERY_STATE_SAVE_FILE") + "...";
                    break;

                case Recovery_States.FINISHED:
                    text = Localisation.Localisation.GetString("RECOVERY_STATE_FINISHED") + ".";
                    break;

                case Recovery_States.FAILED:
                    text = Localisation.Localisation.GetString("RECOVERY_STATE_FAILED") + "!";
                    break;
            }
            return text;
        }


        /// <summary>
        /// Runs one DE90 recovery step per call and writes the next state back through the ref
        /// parameter, so the caller keeps calling until the state is FINISHED or FAILED. With a
        /// device the shown steps go READ_CFG_DATA, CHECK_DATA, SEND_DATA, READ_DATA and FINISHED;
        /// any failing step moves to FAILED. While the progress bar is visible, the state is not
        /// changed and true is returned.
        /// </summary>
        public bool OnMenuRecoveryAction(USBItem usbDevice, string fname, string serialNumber, ref Recovery_States state)
        {
            var progressBarVM = ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();

            bool valid = true;

            // The selected window is read once per call, and the read, send and cloud steps all
            // use it.
            VIEWS activeView = SelectedParameterWindow();
            if (!progressBarVM.Visibility)
            {
                switch (state)
                {
                    case Recovery_States.READ_CFG_DATA:
                        // A non-empty file name reads the configuration file including measuring
                        // data. Otherwise the data is fetched from the cloud by serial number.
                        if (!string.IsNullOrEmpty(fname))
                        {
                            valid = DE90_ParameterVM.ReadCFGFile(MyUserAuthentication, fname, MESSAGE_OPTIONS.SHOW_READ_RESULT, FILE_OPTION.INCL_MEASURING);
                        }
                        else
                        {
                            valid = DE90_ParameterVM.ReadFromCloud(activeView, serialNumber);
                        }
                        state = (!valid) ? Recovery_States.FAILED : state + 1;
                        break;

                    case Recovery_States.CHECK_DATA:
                        valid = DE90_ParameterVM.CheckRecoveryData(VIEWS.IO, serialNumber);
                        state = (!valid) ? Recovery_States.FAILED : state +1;

                        if(!valid)
                            break;

                        // Without a device the send step is skipped. READ_DATA then fails because
                        // it also needs a device, so the path ends in FAILED: CHECK_DATA, then
                        // READ_DATA, then FAILED.
                        state = (usbDevice != null) ? Recovery_States.SEND_DATA : Recovery_States.READ_DATA;
                        break;

                    // The data is checked against the device's limits before it is sent with the
                    // REC_CONF_AND_MEAS option. The final argument is false here, unlike the true
                    // passed in SendUSBData.
                    case Recovery_States.SEND_DATA:
                        if (usbDevice != null)
                        {
                            DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(activeView);
                            DeviceInfoClass info = usbDevice.GetDeviceInfo();
                            DE90_ParameterItem item;
                            valid = data.CheckAllLimits(info, out item);
                            if(valid)
                            {
                                valid = DE90_ParameterVM.SendUSBData(MyUserAuthentication, usbDevice, DE90_Parameter_DataClass.SEND_USB_OPTIONS.REC_CONF_AND_MEAS, false);
                            }
                        }
                        else
                        {
                            valid = false;
                        }

                        state = (valid) ? Recovery_States.READ_DATA : Recovery_States.FAILED;
                        break;

                    // Reads the data back from the device. A successful read ends the sequence at
                    // FINISHED.
                    case Recovery_States.READ_DATA:
                        if (usbDevice != null)
                        {
                            valid = DE90_ParameterVM.ReadUSBData(MyUserAuthentication, usbDevice, false);
                        }
                        else
                        {
                            valid = false;
                        }

                        state = (valid) ? Recovery_States.FINISHED : Recovery_States.FAILED;
                        break;

                    // Copies the cloud file for the serial number to fname and then finishes. None
                    // of the shown transitions lead here, so the caller has to set this state
                    // itself.
                    case Recovery_States.SAVE_FILE:
                        {
                            valid = DE90_ParameterVM.CopyFileFromCloud(activeView, fname, serialNumber);
                            state = (valid) ? Recovery_States.FINISHED : Recovery_States.FAILED;
                        }
                        break;

                    // The end states leave the state unchanged and only report the outcome, so
                    // repeated calls are harmless.
                    case Recovery_States.FAILED:
                        valid = false;
                        break;

                    case Recovery_States.FINISHED:
                        valid = true;
                        break;


                    default:
                        break;
                }
            }
            return valid;
        }

        #endregion MainWindow
    }
}
