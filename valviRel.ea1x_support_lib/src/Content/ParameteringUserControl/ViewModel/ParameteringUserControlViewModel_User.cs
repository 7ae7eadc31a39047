/*
 * Drives a two-slot parameter editor: the left and right slots each hold a
 * Touch_Parameter_DataClass inside the shared EA1x_Model. Every operation here targets
 * SelectedParameterWindow unless a view is passed in. Data enters a slot from a .cfg file
 * (OpenCFGFile, ReadCFGFile), from a connected USB device (SelectUSBDevice, ReadUSBData) or from a
 * whole saved document (OpenDocument), and leaves through SaveCFGFile, SendUSBData or
 * SaveDocument. After a load, RefreshParameterWindow rebuilds the side tree and raises the grid
 * notifications, and the SelectedParameterWindow setter re-raises the visibility and enable
 * properties the view binds to. Grid edits come back through DataGrid2ParameterData, which
 * converts the editor text by edit type before writing it into the slot, while UI-only state sits
 * in MyClassData, the only member GetObjectData writes.
 */
using System;
using System.IO;
using System.Windows;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.CommandWpf;

using Microsoft.Win32;
using CommonServiceLocator;
using valviRel.Utilities;
using valviRel.DeviceInfo;

using MvvmDialogs;
using valviRel.Dialogs;
using valviRel.Dialogs.ListViewDialog;
using valviRel.Dialogs.MessageBoxDialog;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization.Formatters.Binary;

using valviRel.Utilities.ProgressBarUserControl.ViewModel;
using valviRel.common_lib.Model;
using valviRel.ea1x_support_lib.Model;
using valviRel.Localisation.Properties;


namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel
{
    [Serializable()]
    public partial class ParameteringUserControlViewModel : ViewModelBase, ISerializable
    {
       #region enums
        public enum PARAMETER_WINDOW {LEFT,RIGHT};
        /// <summary>
        /// Per-slot display mode stored by SetparameterViewMode: MODE_ONLINE after a successful USB
        /// read, MODE_CFG_FILE after a successful file open; GetparameterViewMode returns
        /// MODE_COLLAPSED for any view other than LEFT or RIGHT.
        /// </summary>
        public enum VIEW_MODES { MODE_COLLAPSED = 0, MODE_ONLINE = 1, MODE_OFFLINE = 2, MODE_CFG_FILE = 3 };
       #endregion


       #region Members
        /// <summary>
        /// Pushes both slots from the model back into the view: for i = 0 (LEFT) and 1 (RIGHT) the
        /// model's parameter data goes through SetData, which refreshes that slot's grid, and the
        /// column visibility is reapplied after each slot.
        /// </summary>
        public void UpdateData()
        {
            for ( int i = 0;i < 2;i++)
            {
                SetData((enums.VIEWS)i, (Touch_Parameter_DataClass)MyValviRelData.GetParameterData((enums.VIEWS)i));
                UpdateVisibility();
            }
        }

        public void CreateInfoWindow()
        {
            for (int i = 0; i < MyValviRelData.MyConnectedUSBDevices.GetDeviceCount(); i++)
            {
            }
        }

        /// <summary>
        /// True when the device reports the type of the requested entry, or when the requested
        /// entry resolves to UNDEFINED, in which case every device passes. SelectUSBDevice calls it
        /// once per supported family and accepts a device if either call succeeds.
        /// </summary>
        private bool ValidDevice(SupportedDevices.DeviceList device, DeviceInfoClass info)
        {
            bool ret = false;
            SupportedDevices sup_dev = new SupportedDevices(device);

            ret = info.DeviceTypeAsInt == sup_dev.DeviceType || sup_dev.DeviceType == SupportedDevices.DeviceList.UNDEFINED;

            return ret;
        }

        /// <summary>
        /// Lets the user pick one connected device of a supported family and returns it, or null
        /// when none is found or the dialog is not confirmed. Each accepted device becomes one
        /// dialog row (type as title, serial number left, COM port right) and is added to
        /// valid_devices in the same order, so the dialog's selected row index is also the index
        /// into valid_devices.
        /// </summary>
        public USBItem SelectUSBDevice()
        {
            // Every device currently found on USB, before filtering by family.
            List<USBItem> found_devices = MyValviRelData.MyConnectedUSBDevices.CheckUSBForDevices();
            List<USBItem> valid_devices = new List<USBItem>();
            // A non-zero setting allows skipping the dialog when exactly one valid device is
            // present.
            int auto_select = Application_Settings.Settings.Option4;
            int count = found_devices.Count;
            USBItem ret = null;

            // With no device found at all, no dialog appears and null is returned.
            if (count > 0)
            {
                ListViewDialogViewModel list_dialog = new ListViewDialogViewModel();

                foreach (USBItem usb in found_devices)
                {
                    ListViewDialogViewModel.ListItem list_item = new ListViewDialogViewModel.ListItem();
                    DeviceInfoClass info = usb.GetDeviceInfo();

                    // Only devices matching DeviceList.EA10 or EA11 get a row; other devices are
                    // skipped and do not count toward the auto-select check.
                    if (ValidDevice(SupportedDevices.DeviceList.EA10, info) || ValidDevice(SupportedDevices.DeviceList.EA11, info))
                    {
                        list_item.Titel = info.DeviceType;
                        list_item.TextLeft = info.SerialNumber;
                        list_item.TextRight = info.ComPort;
                        list_dialog.AddListItem(list_item);
                        valid_devices.Add(usb);
                    }
                }

                // Example: Option4 = 1 with one valid device returns it directly; with two valid
                // devices, or with Option4 = 0, the list dialog is shown and only a confirmed
                // result picks an entry.
                if (auto_select != 0 && valid_devices.Count == 1)
                    ret = valid_devices[0];
                else if (_dialogService.ShowDialog(this, list_dialog).GetValueOrDefault() && valid_devices.Count > 0)
                    ret = valid_devices[list_dialog.ListViewSelectedIndex];
            }

            return ret;
        }

        /// <summary>
        /// Loads a .cfg file into the selected slot and reports the outcome according to
        /// msg_option: OK or ALL show the success message, ERROR or ALL show the failure message,
        /// so a caller can silence either path independently.
        /// </summary>
        public bool ReadCFGFile(UserAuthentification.UserAuthentication user, string fname, enums.MESSAGE_OPTIONS msg_option)
        {
            enums.VIEWS view = SelectedParameterWindow;
            // The file name is passed on, so OpenCFGFile shows no open dialog when fname is set.
            bool ret = OpenCFGFile(view, fname);

            if (ret)
            {
                Touch_Parameter_DataClass data = GetData(view);
                // Compares the passwords carried in the file with the ones the user currently
                // holds; a mismatch adds a checkbox to the success message offering to take them
                // over.
                bool passwords_equal = user.ComparePasswords(data.GetPasswords());
                string checkbox_text = null;
                MyDialogResult dlg_result = new MyDialogResult();
                dlg_result.checkBox1Checked = false;

                if (!passwords_equal)
                    checkbox_text = ResStrings.PARA_TEXT_TAKE_PASSWORDS;

                if (msg_option == enums.MESSAGE_OPTIONS.OK || msg_option == enums.MESSAGE_OPTIONS.ALL)
                    dlg_result = MessageBox_valviRel(ResStrings.PARA_TEXT_READ_OK, ResStrings.OPEN_FILE, MessageBoxButton.OK, checkbox_text, "");

                // The takeover happens only when the success message was shown and its checkbox
                // ticked; with msg_option ERROR the message is skipped, checkBox1Checked stays
                // false and the user's passwords are left unchanged.
                if (!passwords_equal && dlg_result.checkBox1Checked)
                {
                    user.SavePasswords(data.GetPasswords());

                    if (msg_option == enums.MESSAGE_OPTIONS.OK || msg_option == enums.MESSAGE_OPTIONS.ALL)
                        MessageBox_valviRel(ResStrings.PARA_TEXT_TAKE_PASSWORDS_OK, ResStrings.PASSWORDS, MessageBoxButton.OK, "", "");
                }
            }
            else if (msg_option == enums.MESSAGE_OPTIONS.ERROR || msg_option == enums.MESSAGE_OPTIONS.ALL)
            {
                MessageBox_valviRel(ResStrings.OPEN_FILE_ERROR, ResStrings.OPEN_FILE, MessageBoxButton.OK, "", "");
            }

            return ret;
        }

        /// <summary>
        /// Reads a device into a free slot: with no device given the user picks one, SelectFreeView
        /// moves the selection to the first slot without valid data, and if the read fails the
        /// previously selected slot is restored. A null device from the picker reaches ReadUSBData,
        /// which reports that no device was found.
        /// </summary>
        public void ReadUSBDevice(UserAuthentification.UserAuthentication user, USBItem usbDevice = null)
        {
            if (usbDevice == null)
                usbDevice = SelectUSBDevice();

            enums.VIEWS old_view = SelectedParameterWindow;
            SelectFreeView();

            bool ret = ReadUSBData(user, usbDevice);
            DoEvent.DoEvents();

            // A failed or declined read returns to the slot that was selected before
            // SelectFreeView moved it.
            if (!ret)
                SelectedParameterWindow = old_view;

            // Assigning the property to itself runs the setter again, which re-raises every
            // visibility and enable notification and refreshes the grids for whichever slot ended
            // up selected.
            SelectedParameterWindow = SelectedParameterWindow;
        }

        /// <summary>
        /// File counterpart of ReadUSBDevice: picks a free slot, loads fname into it through
        /// ReadCFGFile, falls back to the previous selection when loading fails, and returns the
        /// load result.
        /// </summary>
        public bool ReadFile(UserAuthentification.UserAuthentication user, string fname, enums.MESSAGE_OPTIONS msg_option)
        {
            enums.VIEWS old_view = SelectedParameterWindow;
            SelectFreeView();

            bool ret = ReadCFGFile(user, fname, msg_option);
            DoEvent.DoEvents();

            if (!ret)
                SelectedParameterWindow = old_view;

            SelectedParameterWindow = SelectedParameterWindow;
            return ret;
        }

        /// <summary>
        /// Reads the parameter set of usb into the selected slot. A device whose firmware is not
        /// marked as supported is read only after the user answers Yes to a warning. Returns false
        /// on a null device, a declined warning or a failed read; each case except the declined
        /// warning shows its own message.
        /// </summary>
        public bool ReadUSBData(UserAuthentification.UserAuthentication user, USBItem usb)
        {
            bool ret = false;

            if (usb != null)
            {
                enums.VIEWS view = SelectedParameterWindow;
                DeviceInfoClass info = usb.GetDeviceInfo();

                // Supported firmware skips the question; unsupported firmware needs an explicit
                // Yes.
                ret = info.IsFwSupported;
                if (!ret)
                {
                    string msg1 = ResStrings.PARA_TEXT_CHECK_FW_MSG1;
                    string msg2 = ResStrings.PARA_TEXT_CHECK_FW_MSG2;
                    // This warning uses the system message box directly, not the dialog service,
                    // and places the device's firmware revision between the two texts.
                    ret = System.Windows.MessageBox.Show(msg1 + " " + info.FwRev + "\n\r" + msg2, ResStrings.TEXT_IMPORT_USB, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                }

                if (ret)
                {
                    Touch_Parameter_DataClass data = GetData(view);
                    // The source is reset to an empty file name before the read; only a successful
                    // read records usb as the source, which RescanDevice and IsActiveUSBConnection
                    // later read back.
                    data.SetSource(string.Empty);
                    data.MyUserAuthentication = user;

                    ret = data.ReceiveData(info);
                    if (ret)
                    {
                        data.SetSource(usb);
                        // Marks the slot MODE_ONLINE and rebuilds its tree and grid before the
                        // password comparison and the confirmation message.
                        SetparameterViewMode(view, VIEW_MODES.MODE_ONLINE);
                        RefreshParameterWindow(view);

                        // Same password comparison and takeover offer as after a file load, except
                        // that the success message is always shown here, so the checkbox is always
                        // offered on a mismatch.
                        bool passwords_equal = user.ComparePasswords(data.GetPasswords());
                        string checkbox_text = null;

                        if (!passwords_equal)
                            checkbox_text = ResStrings.PARA_TEXT_TAKE_PASSWORDS;

                        MyDialogResult dlg_result = MessageBox_valviRel(ResStrings.PARA_TEXT_READ_OK, ResStrings.TEXT_IMPORT_USB, MessageBoxButton.OK, checkbox_text, "");

                        if (!passwords_equal && dlg_result.checkBox1Checked)
                        {
                            user.SavePasswords(data.GetPasswords());
                            MessageBox_valviRel(ResStrings.PARA_TEXT_TAKE_PASSWORDS_OK, ResStrings.PASSWORDS, MessageBoxButton.OK, "", "");
                        }
                    }
                    else
                        MessageBox_valviRel(ResStrings.PARA_TEXT_DEVICE_READ_ERROR, ResStrings.TEXT_IMPORT_USB, MessageBoxButton.OK, "", "");
                }
            }
            else
                MessageBox_valviRel(ResStrings.PARA_TEXT_NO_USB_FOUND, ResStrings.TEXT_IMPORT_USB, MessageBoxButton.OK, "", "");

            return ret;
        }

        /// <summary>
        /// Writes the selected slot's parameters to usb, but only after CheckDevice on that slot
        /// returns OK. The slot's own side tree and the device's COM port are handed to SendData;
        /// the result is reported as success or send error.
        /// </summary>
        public bool SendUSBData(USBItem usb)
        {
            bool ret = false;

            if (usb != null)
            {
                // The target slot is read once; its side tree is chosen below, the left tree
                // unless the slot is RIGHT.
                enums.VIEWS view = SelectedParameterWindow;
                DeviceInfoClass info = usb.GetDeviceInfo();
                Touch_Parameter_DataClass data = GetData(view);
                SideMenuTree menu_tree = MySideMenuTree_Left;

                if (view == enums.VIEWS.RIGHT)
                    menu_tree = MySideMenuTree_Right;

                Touch_Parameter_DataClass.CheckDeviceResult check = data.CheckDevice(info, view);
                ret = check == Touch_Parameter_DataClass.CheckDeviceResult.OK;

                if (ret)
                {
                    ret = data.SendData(info.ComPort, menu_tree);

                    if (ret)
                        MessageBox_valviRel(ResStrings.PARA_TEXT_SEND_DATA_OK, ResStrings.TEXT_EXPORT_USB, MessageBoxButton.OK, "", "");
                    else
                        MessageBox_valviRel(ResStrings.PARA_TEXT_SEND_DATA_ERROR, ResStrings.TEXT_EXPORT_USB, MessageBoxButton.OK, "", "");
                }
                else
                {
                    // Header shared by all failure texts; each check result appends its area, e.g.
                    // FAIL_MODBUS appends TEXT_MODBUS, while a result not listed replaces the
                    // whole text with PARA_TEXT_DEVICE_INVALID.
                    string msg = "\n\r\n\r" + ResStrings.TEXT_FEHLER + ":\n\r" + ResStrings.TEXT_OPTION;

                    switch (check)
                    {
                        case Touch_Parameter_DataClass.CheckDeviceResult.OK:
                            msg = ResStrings.PARA_TEXT_DEVICE_INVALID;
                            break;
                        case Touch_Parameter_DataClass.CheckDeviceResult.FAIL_DYN_FILTER:
                            msg += ResStrings.TEXT_DYN_FILTER;
                            break;
                        case Touch_Parameter_DataClass.CheckDeviceResult.FAIL_FF62:
                            msg += ResStrings.TEXT_FEUCHTESENSOR;
                            break;
                        case Touch_Parameter_DataClass.CheckDeviceResult.FAIL_FIRMWARE:
                            msg += ResStrings.TEXT_FIRMWARE_UNSUPPORTED;
                            break;
                        case Touch_Parameter_DataClass.CheckDeviceResult.FAIL_INPUT:
                            msg += ResStrings.TEXT_ANALOGINPUTS;
                            break;
                        case Touch_Parameter_DataClass.CheckDeviceResult.FAIL_MODBUS:
                            msg += ResStrings.TEXT_MODBUS;
                            break;
                        case Touch_Parameter_DataClass.CheckDeviceResult.FAIL_RELAY:
                            msg += ResStrings.TEXT_SWITCH_OUTPUTS;
                            break;
                        default:
                            msg = ResStrings.PARA_TEXT_DEVICE_INVALID;
                            break;
                    }

                    MessageBox_valviRel(msg, ResStrings.TEXT_EXPORT_USB, MessageBoxButton.OK, "", "");
                }
            }
            else
                MessageBox_valviRel(ResStrings.PARA_TEXT_NO_USB_FOUND, ResStrings.TEXT_EXPORT_USB, MessageBoxButton.OK, "", "");

            return ret;
        }

        public void OnNewFileAction(enums.VIEWS view)
        {
            MyValviRelData.NewDocument(view);
        }

        /// <summary>
        /// Saving a document needs the export right and at least one slot with valid data; the menu
        /// checks below look only at the selected slot.
        /// </summary>
        public bool OnSaveFileCanExecute()
        {
            return UserAuthentification.LoginUserClass.IsExport && (MyValviRelData.DataValid(enums.VIEWS.LEFT) || MyValviRelData.DataValid(enums.VIEWS.RIGHT));
        }

        /// <summary>
        /// Saves the selected slot via SaveCFGFile(NONE); SaveCFGFile returns false both when
        /// saving fails and when its dialog is cancelled, and either case shows SAVE_FILE_ERROR.
        /// </summary>
        public void OnMenuExportFileAction()
        {
            if (SaveCFGFile(enums.VIEWS.NONE))
                MessageBox_valviRel(ResStrings.PARA_TEXT_DATA_SAVE_OK, ResStrings.TEXT_DATA_SAVE, MessageBoxButton.OK, "", "");
            else
                MessageBox_valviRel(ResStrings.SAVE_FILE_ERROR, ResStrings.TEXT_DATA_SAVE, MessageBoxButton.OK, "", "");
        }

        public bool OnMenuExportFileCanExecute()
        {
            // Menu export and USB export are both enabled by the selected slot's validity alone.
            return MyValviRelData.DataValid(SelectedParameterWindow);
        }

        public bool OnMenuExportUSBCanExecute()
        {
            return MyValviRelData.DataValid(SelectedParameterWindow);
        }

        /// <summary>
        /// Restores a whole document: the file starts with a FileVersionClass header, and the model
        /// is read only if CompareFileVersion on that header returns zero or more. Replacing
        /// MyValviRelData swaps both slots at once, because MyData reads through the model, so both
        /// parameter windows are refreshed afterwards. Any exception while opening or deserializing
        /// is traced and turns into false.
        /// </summary>
        public bool OpenDocument(string fname)
        {
            bool ret = true;
            // The DocumentBinder from Utilities resolves the type names read from the stream.
            IFormatter formatter = new BinaryFormatter() { Binder = new Utilities.DocumentBinder() };

            try
            {
                using (FileStream fs = new FileStream(fname, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    FileVersionClass file_version = (FileVersionClass)formatter.Deserialize(fs);

                    // A header that compares below zero rejects the file before the model is read,
                    // leaving MyValviRelData as it was.
                    if (file_version.CompareFileVersion() >= 0)
                    {
                        // Replacing the model also replaces the selection, filter strings and
                        // access level stored in it.
                        MyValviRelData = (EA1x_Model)formatter.Deserialize(fs);
                        RefreshParameterWindow(enums.VIEWS.LEFT);
                        RefreshParameterWindow(enums.VIEWS.RIGHT);
                    }
                    else
                        ret = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only traced; callers learn of them through the false result.
                Trace.WriteLine("OpenDocument: " + ex.Message);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Writes three objects in order: a fresh FileVersionClass header, the model, and this view
        /// model, whose ISerializable implementation stores only MyClassData. FileMode.Create
        /// truncates an existing file. A failure is traced and reported as false, and the part
        /// already written stays on disk.
        /// </summary>
        public bool SaveDocument(string fname)
        {
            bool ret = true;
            FileVersionClass file_version = new FileVersionClass();
            IFormatter formatter = new BinaryFormatter();

            try
            {
                using (FileStream fs = new FileStream(fname, FileMode.Create, FileAccess.Write))
                {
                    formatter.Serialize(fs, file_version);
                    formatter.Serialize(fs, MyValviRelData);
                    formatter.Serialize(fs, this);
                }
            }
            catch (Exception ex)
            {
                ret = false;
                Trace.WriteLine("SaveDocument: " + ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// Searches using the selected slot as view; SeachTextInDataGrid does nothing while no slot
        /// is selected.
        /// </summary>
        public void OnButtonSearchAction(object parameter, string searchString)
        {
            SeachTextInDataGrid(searchString, SelectedParameterWindow);
        }

        /// <summary>
        /// Shows a MessageBoxDialogViewModel through the injected dialog service with this view
        /// model as owner and returns the dialog's Result, whose checkBox1Checked drives the
        /// password takeover. Callers that want no checkbox pass an empty string or null.
        /// </summary>
        private MyDialogResult MessageBox_valviRel(string text, string title, MessageBoxButton buttons, string checkBox1Text = "", string checkBox2Text = "")
        {
            MessageBoxDialogViewModel dialog = new MessageBoxDialogViewModel();

            dialog.MessageBoxText = text;
            dialog.Message = title;
            dialog.Buttons = buttons;
            dialog.CheckBox1Text = checkBox1Text;
            dialog.CheckBox2Text = checkBox2Text;

            _dialogService.ShowDialog(this, dialog);

            return dialog.Result;
        }

        #endregion
        /// <summary>
        /// Assigned only by the preferred constructor; the design-time and deserialization
        /// constructors leave it null.
        /// </summary>
        private readonly IDialogService _dialogService;

        /// <summary>
        /// Matches the two slots, index 0 for LEFT and 1 for RIGHT.
        /// </summary>
        public const int MAX_PARAMETER_WINDOWS = 2;

        private BreadCrumb MyBreadCrumb = new BreadCrumb();

        /// <summary>
        /// One side menu tree per slot; SendUSBData and SaveCFGFile pass the tree of the slot being
        /// written, and RefreshDataTree selects nodes in them.
        /// </summary>
        public SideMenuTree MySideMenuTree_Left = new SideMenuTree(enums.VIEWS.LEFT);

        public SideMenuTree MySideMenuTree_Right = new SideMenuTree(enums.VIEWS.RIGHT);

        /// <summary>
        /// UI state of both panels (column visibility, edit area values, limits, scroll offsets);
        /// it is the only member written by GetObjectData and restored by the serialization
        /// constructor.
        /// </summary>
        private Touch_ParameteringUserControl_DataClass MyClassData = new Touch_ParameteringUserControl_DataClass();


        /// <summary>
        /// Model shared with the rest of the program; holds both slots' parameter data, the
        /// selected window, the grid filter strings and the access level index read by the enable
        /// checks.
        /// </summary>
        public EA1x_Model MyValviRelData = new EA1x_Model();


        #region constructers

        /// <summary>
        /// Marked obsolete as an error, so code cannot call it; it creates no commands and no
        /// dialog service.
        /// </summary>
        [Obsolete("use only for design mode", true)]
        public ParameteringUserControlViewModel()
        {

        }

        /// <summary>
        /// Deserialization constructor paired with GetObjectData: only MyClassData is restored
        /// under the key pvm_ClassData; field initializers still create a new model, trees and
        /// breadcrumb, and no commands are created.
        /// </summary>
        public ParameteringUserControlViewModel(SerializationInfo info, StreamingContext context)
        {
            MyClassData = (Touch_ParameteringUserControl_DataClass)info.GetValue("pvm_ClassData", typeof(Touch_ParameteringUserControl_DataClass));
        }

        /// <summary>
        /// Resolves the instance registered with the service locator, which can differ from this
        /// one; the panel actions call through it, so the registered instance's dialog service and
        /// data are used.
        /// </summary>
        public ParameteringUserControlViewModel MainVM
        {
            get { return ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>(); }
        }


        /// <summary>
        /// Constructor used by the IoC container. Both slots are filled with empty parameter data
        /// before the commands are created; UserGroupIndex is read from the application settings,
        /// and its setter writes back to settings only when the value differs.
        /// </summary>
        [PreferredConstructor]
        public ParameteringUserControlViewModel(IDialogService dialogService)
        {
            _dialogService = dialogService;

            LoadEditIcons();

            // Slot 0 is LEFT and slot 1 RIGHT; both start with a blank device description.
            MyData[0]= new Touch_Parameter_DataClass(new DeviceInfoClass(), enums.VIEWS.LEFT);
            MyData[1] = new Touch_Parameter_DataClass(new DeviceInfoClass(), enums.VIEWS.RIGHT);
            
            UserGroupIndex = Application_Settings.Settings.UserGroupIndex;

            InitCommandsLeft();
            InitCommandsRight();
        }

        #endregion

        #region common
        /// <summary>
        /// Live view of the model's array, re-read on every access, so assigning MyValviRelData (as
        /// OpenDocument does) retargets every slot access in this class.
        /// </summary>
        private Touch_Parameter_DataClass[] MyData { get { return MyValviRelData.MyParameterData; } }


        /// <summary>
        /// Returns the slot for a view by its numeric value, or null for NONE; callers that may
        /// pass NONE check for null.
        /// </summary>
        public Touch_Parameter_DataClass GetData(enums.VIEWS view)
        {
            if (view != enums.VIEWS.NONE)
                return MyData[(int)view];
            return null;
        }


        /// <summary>
        /// Writes only MyClassData, under the key the serialization constructor reads back.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("pvm_ClassData", MyClassData);
        }

        /// <summary>
        /// Empties one slot and drops the window link. Clearing LEFT leaves no slot selected;
        /// clearing RIGHT selects LEFT if the left slot still holds valid data, otherwise none.
        /// Other views change nothing.
        /// </summary>
        public void NewData(enums.VIEWS view)
        {
            switch (view)
            {
                case enums.VIEWS.LEFT:
                    MyData[0] = new Touch_Parameter_DataClass(new DeviceInfoClass(), enums.VIEWS.LEFT);
                    SelectedParameterWindow = enums.VIEWS.NONE;
                    ConnectedParameterWindow = enums.VIEWS.NONE;
                    break;
                case enums.VIEWS.RIGHT:
                    MyData[1] = new Touch_Parameter_DataClass(new DeviceInfoClass(), enums.VIEWS.RIGHT);
                    
                    // Left keeps the focus if it still has data.
                    if (GetData(enums.VIEWS.LEFT).DataValid == true)
                        SelectedParameterWindow = enums.VIEWS.LEFT;
                    else
                        SelectedParameterWindow = enums.VIEWS.NONE;

                    ConnectedParameterWindow = enums.VIEWS.NONE;
                    break;


            }
        }


        /// <summary>
        /// Looks up both edit icons in the application resources; FindResource throws when a key is
        /// missing, and a resource of another type leaves the field null through the as cast.
        /// </summary>
        private void LoadEditIcons()
        {
            DrawingImage_Edit = Application.Current.FindResource("BRIDALIA_valviRel_icn_W_EditDrawingImage") as DrawingImage;
            DrawingImage_Edit_Locked = Application.Current.FindResource("BRIDALIA_valviRel_icn_W_EditLockedDrawingImage") as DrawingImage;
        }


        /// <summary>
        /// Makes the bound controls re-query CanExecute for the panel commands, several of whose
        /// conditions depend on the selection, slot validity and access level; call it after any of
        /// these change.
        /// </summary>
        public void UpdateCanExecuteChanged()
        {
            OnDisconnectConnectionLeftCommand.RaiseCanExecuteChanged();
            OnSimulationParameterLeftCommand.RaiseCanExecuteChanged();
            OnRescanUSBLeftCommand.RaiseCanExecuteChanged();
            OnImportParameterLeftCommand.RaiseCanExecuteChanged();
            OnExportParameterLeftCommand.RaiseCanExecuteChanged();

            OnDisconnectConnectionRightCommand.RaiseCanExecuteChanged();
            OnSimulationParameterRightCommand.RaiseCanExecuteChanged();
            OnRescanUSBRightCommand.RaiseCanExecuteChanged();
            OnImportParameterRightCommand.RaiseCanExecuteChanged();
            OnExportParameterRightCommand.RaiseCanExecuteChanged();

            OnButtonConnectParameterWindowLeftCommand.RaiseCanExecuteChanged();
            OnButtonConnectParameterWindowRightCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Selected slot, stored in the model. Every assignment, even of the same value, raises all
        /// dependent visibility, enable and validity notifications, then refreshes both grids while
        /// the windows are unlinked or only the selected grid while they are linked.
        /// </summary>
        public enums.VIEWS SelectedParameterWindow
        {
            get { return MyValviRelData._SelectedParameterWindow; }
            set
            {
                // Stored in the model, so replacing MyValviRelData also replaces the selection.
                MyValviRelData._SelectedParameterWindow = value;
                RaisePropertyChanged(() => SelectedParameterWindow);
                RaisePropertyChanged(() => VisibilitySideMenu_Left); //Update Visibility Treeview Left/Right side
                RaisePropertyChanged(() => VisibilitySideMenu_Right); //Update Visibility Treeview Left/Right side
                RaisePropertyChanged(() => VisibilityDataGrid_Left); //Update Visibility DataGrid Left/Right side
                RaisePropertyChanged(() => VisibilityDataGrid_Right); //Update Visibility DataGrid Left/Right side
                RaisePropertyChanged(() => VisibilityOverlayLeft); //Update Visibilty Overlay (grey transparent rectangle)
                RaisePropertyChanged(() => VisibilityOverlayRight); //Update Visibilty Overlay (grey transparent rectangle)

                RaisePropertyChanged(() => IsEnabledParameterWindowLeft); //Selected Parameter Window Left True/False


                RaisePropertyChanged(() => IsEnabledParameterWindowRight); //Selected Parameter Window Right True/False

                RaisePropertyChanged(() => SelectedParameterWindowLeft); //Selected Parameter Window Left True/False
                RaisePropertyChanged(() => SelectedParameterWindowRight); //Selected Parameter Window Right True/False

                RaisePropertyChanged(() => DataValidLeft);
                RaisePropertyChanged(() => DataValidRight);

                RaisePropertyChanged(() => VisibilityConnectParameterWindow);

                RaisePropertyChanged(() => EnabledDataGridLeft);
                RaisePropertyChanged(() => EnabledDataGridRight);

                // Unlinked windows both refresh; linked windows refresh only the selected one.
                if (ConnectedParameterWindow == enums.VIEWS.NONE)
                    RefreshDataGrid(enums.VIEWS.BOTH);
                else
                    RefreshDataGrid(SelectedParameterWindow);
            }
        }


        /// <summary>
        /// Both flags are false while no slot is selected.
        /// </summary>
        public bool SelectedParameterWindowLeft { get { return (SelectedParameterWindow == enums.VIEWS.LEFT); } }
        public bool SelectedParameterWindowRight { get { return (SelectedParameterWindow == enums.VIEWS.RIGHT); } }


        /// <summary>
        /// Validity of each slot, read directly from array positions 0 and 1.
        /// </summary>
        public bool DataValidLeft { get { return MyData[0].DataValid; } }
        public bool DataValidRight { get { return MyData[1].DataValid; } }



        /// <summary>
        /// Views other than LEFT or RIGHT are ignored.
        /// </summary>
        public void SetparameterViewMode(enums.VIEWS view, ParameteringUserControlViewModel.VIEW_MODES mode)
        {
            switch (view)
            {
                case enums.VIEWS.LEFT: ParameterViewMode_Left = mode; break;
                case enums.VIEWS.RIGHT: ParameterViewMode_Right = mode; break;
            }            
        }

        public VIEW_MODES GetparameterViewMode(enums.VIEWS view)
        {
            VIEW_MODES res = VIEW_MODES.MODE_COLLAPSED;

            switch (view)
            {
                case enums.VIEWS.LEFT: res = ParameterViewMode_Left; break;
                case enums.VIEWS.RIGHT: res = ParameterViewMode_Right; break;
            }

            return res;
        }


        public BreadCrumb BreadCrumb
        {
            get { return MyBreadCrumb; }
        }

        public SideMenuTree Sidemenu_Left
        {
            get { return MySideMenuTree_Left; }
        }

        public SideMenuTree Sidemenu_Right
        {
            get { return MySideMenuTree_Right; }
        }

        /// <summary>
        /// Replaces the slot's data object and refreshes its grid; NONE is ignored and the tree is
        /// not rebuilt.
        /// </summary>
        public void SetData(enums.VIEWS view, Touch_Parameter_DataClass data)
        {
            if (view != enums.VIEWS.NONE)
            {
                MyData[(int)view] = data;
                RefreshDataGrid(view);
            }
        }

        /// <summary>
        /// Column visibility values kept in MyClassData, so they are serialized with it;
        /// UpdateVisibility sets all of them from the user group.
        /// </summary>
        public System.Windows.Visibility VisibilityDataGridChannel
        {
            get { return MyClassData._VisibilityDataGridChannel; }
            set
            {
                MyClassData._VisibilityDataGridChannel = value;
                RaisePropertyChanged(() => VisibilityDataGridChannel);
            }
        }

        public System.Windows.Visibility VisibilityDataGridParameterName
        {
            get { return MyClassData._VisibilityDataGridParameterName; }
            set
            {
                MyClassData._VisibilityDataGridParameterName = value;
                RaisePropertyChanged(() => VisibilityDataGridParameterName);
            }
        }

        public System.Windows.Visibility VisibilityDataGridWriteEnable
        {
            get { return MyClassData._VisibilityDataGridWriteEnable; }
            set
            {
                MyClassData._VisibilityDataGridWriteEnable = value;
                RaisePropertyChanged(() => VisibilityDataGridWriteEnable);
            }
        }

        public System.Windows.Visibility VisibilityDataGridParameterType
        {
            get { return MyClassData._VisibilityDataGridParameterType; }
            set
            {
                MyClassData._VisibilityDataGridParameterType = value;
                RaisePropertyChanged(() => VisibilityDataGridParameterType);
            }
        }

        public System.Windows.Visibility VisibilityDataGridUserAccess
        {
            get { return MyClassData._VisibilityDataGridUserAccess; }
            set
            {
                MyClassData._VisibilityDataGridUserAccess = value;
                RaisePropertyChanged(() => VisibilityDataGridUserAccess);
            }
        }

        public System.Windows.Visibility VisibilityDataGridUserAccessIcon
        {
            get { return MyClassData._VisibilityDataGridUserAccessIcon; }
            set
            {
                MyClassData._VisibilityDataGridUserAccessIcon = value;
                RaisePropertyChanged(() => VisibilityDataGridUserAccessIcon);
            }
        }

        public System.Windows.Visibility VisibilityDataGridParameterValue
        {
            get { return MyClassData._VisibilityDataGridParameterValue; }
            set
            {
                MyClassData._VisibilityDataGridParameterValue = value;
                RaisePropertyChanged(() => VisibilityDataGridParameterValue);
            }
        }

        public System.Windows.Visibility VisibilityDataGridUnit
        {
            get { return MyClassData._VisibilityDataGridUnit; }
            set
            {
                MyClassData._VisibilityDataGridUnit = value;
                RaisePropertyChanged(() => VisibilityDataGridUnit);
            }
        }

        public System.Windows.Visibility VisibilityDataGridOrderIndex
        {
            get { return MyClassData._VisibilityDataGridOrderIndex; }
            set
            {
                MyClassData._VisibilityDataGridOrderIndex = value;
                RaisePropertyChanged(() => VisibilityDataGridOrderIndex);
            }
        }

        public System.Windows.Visibility VisibilityDataGridIndex
        {
            get { return MyClassData._VisibilityDataGridIndex; }
            set
            {
                MyClassData._VisibilityDataGridIndex = value;
                RaisePropertyChanged(() => VisibilityDataGridIndex);
            }
        }

        public System.Windows.Visibility VisibilityDataGridLowerLimit
        {
            get { return MyClassData._VisibilityDataGridLowerLimit; }
            set
            {
                MyClassData._VisibilityDataGridLowerLimit = value;
                RaisePropertyChanged(() => VisibilityDataGridLowerLimit);
            }
        }

        public System.Windows.Visibility VisibilityDataGridUpperLimit
        {
            get { return MyClassData._VisibilityDataGridUpperLimit; }
            set
            {
                MyClassData._VisibilityDataGridUpperLimit = value;
                RaisePropertyChanged(() => VisibilityDataGridUpperLimit);
            }
        }

        public System.Windows.Visibility VisibilityTextBoxFilterString
        {
            get { return MyClassData._VisibilityTextBoxFilterString; }
            set
            {
                MyClassData._VisibilityTextBoxFilterString = value;
                RaisePropertyChanged(() => VisibilityTextBoxFilterString);
            }
        }

        public System.Windows.Visibility VisibilityDataGridAccessLevel
        {
            get { return MyClassData._VisibilityDataGridAccessLevel; }
            set
            {
                MyClassData._VisibilityDataGridAccessLevel = value;
                RaisePropertyChanged(() => VisibilityDataGridAccessLevel);
            }
        }

        public System.Windows.Visibility VisibilityDataGridAccess
        {
            get { return MyClassData._VisibilityDataGridAccess; }
            set
            {
                MyClassData._VisibilityDataGridAccess = value;
                RaisePropertyChanged(() => VisibilityDataGridAccess);
            }
        }

        public System.Windows.Visibility VisibilityDataGridLimitOK
        {
            get { return MyClassData._VisibilityDataGridLimitOK; }
            set
            {
                MyClassData._VisibilityDataGridLimitOK = value;
                RaisePropertyChanged(() => VisibilityDataGridLimitOK);
            }
        }

        public System.Windows.Visibility VisibilityDataGridMarkItem
        {
            get { return MyClassData._VisibilityDataGridMarkItem; }
            set
            {
                MyClassData._VisibilityDataGridMarkItem = value;
                RaisePropertyChanged(() => VisibilityDataGridMarkItem);
            }
        }

        public System.Windows.Visibility VisibilityDataGridPath
        {
            get { return MyClassData._VisibilityDataGridPath; }
            set
            {
                MyClassData._VisibilityDataGridPath = value;
                RaisePropertyChanged(() => VisibilityDataGridPath);
            }
        }

        /// <summary>
        /// Separate from ActiveDataGridItem, which the selection handlers set and the confirm
        /// handlers read.
        /// </summary>
        public DataGridItem ActivDataItem
        {
            get { return MyClassData._ActivDataItem; }
            set
            {
                MyClassData._ActivDataItem = value;
                RaisePropertyChanged(() => ActivDataItem);
            }
        }




        /// <summary>
        /// Index into Touch_UserGroups_DataClass.DataItemsDefines; a changed value is stored,
        /// written to the application settings and notified, while an unchanged one does nothing.
        /// </summary>
        public int UserGroupIndex
        {
            get { return MyClassData._UserGroupIndex; }
            set
            {
                if (MyClassData._UserGroupIndex != value)
                {
                    MyClassData._UserGroupIndex = value;
                    // Persisted so the constructor reads the same index on the next start.
                    Application_Settings.Settings.UserGroupIndex = UserGroupIndex;

                    RaisePropertyChanged(() => UserGroupIndex);
                }
            }
        }



        /// <summary>
        /// NONE while the two windows work independently; LEFT or RIGHT while they are linked, in
        /// which case selecting a tree node in one window selects the node with the same path in
        /// the other and only the linked side shows its tree.
        /// </summary>
        public enums.VIEWS ConnectedParameterWindow
        {
            get { return MyClassData._ConnectedParameterWindow; }
            set
            {
                MyClassData._ConnectedParameterWindow = value;
                RaisePropertyChanged(() => ConnectedParameterWindow);
            }
        }

        /// <summary>
        /// Chooses the grid columns by user group: CONFIGURATOR_WINDOWS_GROUP sees limits, types,
        /// access, mark and path columns, every other group only parameter name and value. Channel,
        /// Index and Unit are collapsed for every group. Ends by re-raising the tree, grid and
        /// overlay visibilities.
        /// </summary>
        public void UpdateVisibility()
        {
            int index = UserGroupIndex;
            Touch_UserGroups_DataClass.ACCESS_GROUP_LIST group;

            // The group is the Value of the DataItemsDefines entry at UserGroupIndex, cast to the
            // group enum; an index outside that list throws.
            group = (Touch_UserGroups_DataClass.ACCESS_GROUP_LIST)Touch_UserGroups_DataClass.DataItemsDefines[index].Value;

            switch(group)
            { 

                case Touch_UserGroups_DataClass.ACCESS_GROUP_LIST.CONFIGURATOR_WINDOWS_GROUP: 
                    VisibilityDataGridChannel = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridOrderIndex =  System.Windows.Visibility.Visible;
                    VisibilityDataGridIndex = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridLowerLimit = System.Windows.Visibility.Visible;
                    VisibilityDataGridParameterName = System.Windows.Visibility.Visible;
                    VisibilityDataGridParameterType = System.Windows.Visibility.Visible;
                    VisibilityDataGridUserAccess = System.Windows.Visibility.Visible;
                    VisibilityDataGridUserAccessIcon = System.Windows.Visibility.Visible;
                    VisibilityDataGridParameterValue = System.Windows.Visibility.Visible;
                    VisibilityDataGridUnit = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridUpperLimit = System.Windows.Visibility.Visible ;
                    VisibilityDataGridWriteEnable = System.Windows.Visibility.Visible;
                    VisibilityTextBoxFilterString = System.Windows.Visibility.Visible;
                    VisibilityDataGridAccessLevel = System.Windows.Visibility.Visible;
                    VisibilityDataGridAccess = System.Windows.Visibility.Visible;
                    VisibilityDataGridLimitOK = System.Windows.Visibility.Visible;
                    VisibilityDataGridMarkItem = System.Windows.Visibility.Visible;
                    VisibilityDataGridPath = System.Windows.Visibility.Visible;
                    break;

                default:
                    VisibilityDataGridChannel = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridOrderIndex = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridIndex = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridLowerLimit = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridParameterName = System.Windows.Visibility.Visible;
                    VisibilityDataGridParameterType = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridUserAccess = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridUserAccessIcon = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridParameterValue = System.Windows.Visibility.Visible;
                    VisibilityDataGridUnit = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridUpperLimit = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridWriteEnable = System.Windows.Visibility.Collapsed;
                    VisibilityTextBoxFilterString = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridAccessLevel = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridAccess = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridLimitOK = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridMarkItem = System.Windows.Visibility.Collapsed;
                    VisibilityDataGridPath = System.Windows.Visibility.Collapsed;
                    break;
            }


            RaisePropertyChanged(() => VisibilitySideMenu_Left); //Update Visibility Treeview Left/Right side
            RaisePropertyChanged(() => VisibilitySideMenu_Right); //Update Visibility Treeview Left/Right side
            RaisePropertyChanged(() => VisibilityDataGrid_Left); //Update Visibility DataGrid Left/Right side
            RaisePropertyChanged(() => VisibilityDataGrid_Right); //Update Visibility DataGrid Left/Right side
            RaisePropertyChanged(() => VisibilityOverlayLeft); //Update Visibilty Overlay (grey transparent rectangle)
            RaisePropertyChanged(() => VisibilityOverlayRight); //Update Visibilty Overlay (grey transparent rectangle)
            RaisePropertyChanged(() => VisibilityConnectParameterWindow);
        }

        #endregion
        #region Edit Icon
        public DrawingImage DrawingImage_Edit_Icon
        {
            get { return DrawingImage_Edit; }
        }

        DrawingImage DrawingImage_Edit;
        DrawingImage DrawingImage_Edit_Locked;
        #endregion



        /// <summary>
        /// Copies each row into a new TableItems collection; the rows themselves are the same
        /// objects.
        /// </summary>
        private valviRel.ea1x_support_lib.Model.TableItems GetTableItems(System.Collections.Generic.IEnumerable<TableItem> tab_source)
        {
            TableItems table = new TableItems();

            foreach (var item in tab_source)
            {
                table.Add(item);
            }
            return table;
        }

        /// <summary>
        /// Writes an edited value into a slot's parameter by index, converting the editor text
        /// according to the parameter's edit type. A successful write re-raises that slot's grid
        /// items so the grid shows the stored value.
        /// </summary>
        public void DataGrid2ParameterData(enums.VIEWS view, int index, string value, TableItems tableValue)
        {
            bool res = false;
            Touch_Parameter_DataClass data = MyData[(int)view];
            ParameterItem param = data.GetParameterFromParameterIndex(index);
            TouchDefinesClass.ParameterDefine define = param.Define;

            int new_index;
            // Without a define nothing is written and no notification is raised.
            if (define != null)
            {

                switch (define.EditType)
                {
                    case TouchDefinesClass.EDIT_TYPE_LIST.CHECK_EDITOR:
                        // Switch: the trimmed text is compared case-insensitively with the
                        // localized on-text (TextList[1]); a match stores LimitValueMax, anything
                        // else LimitValueMin. Example: limits 0 and 1 with text equal to the
                        // on-text store 1.
                        string check_value = value.Trim().ToUpper();
                        string check_on = Localisation.Localisation.LocalisationParameterValue(define.TextList[1], Localisation.Localisation.RESOURCES.STRINGS).ToUpper();

                        new_index = Convert.ToInt32(((check_value == check_on)? define.LimitValueMax : define.LimitValueMin));

                        res = data.SetParameterValueFromParameterIndex(index, new_index.ToString());

                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.COMBO_EDITOR:
                        // Combo: the text's position in TextList, or the mapped ValueList entry
                        // when there is one. With an empty ValueList the position is shifted by
                        // LimitValueMin: TextList A, B, C, LimitValueMin 5 and text B give
                        // position 1, stored as 6.
                        new_index = GetComboBoxIndexFromString(param, value.ToString());
                        // The LimitValueMin offset applies only when ValueList is empty; a mapped
                        // value is stored as it is.
                        if (define.ValueList.Count == 0)
                            new_index += Convert.ToInt32(define.LimitValueMin);

                        res = data.SetParameterValueFromParameterIndex(index, new_index.ToString());
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.CURRENCY_EDITOR:
                        res = data.SetParameterValueFromParameterIndex(index, value);
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.DATA_TIME_EDITOR:
                        res = data.SetParameterValueFromParameterIndex(index, value);
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.MASKED_EDITOR:
                        res = data.SetParameterValueFromParameterIndex(index, value);
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR:
                        try
                        {
                            // Numeric: the text goes through Converter.FirstWordOfString, is
                            // parsed and is divided by Faktor; e.g. text 25 with Faktor 10 stores
                            // 2.5. A parse error is swallowed and leaves res false, so nothing is
                            // written or refreshed.
                            value = Converter.FirstWordOfString(value);
                            double input_num = Converter.StringToDouble(value);

                            // A Faktor of 0 leaves the number unscaled instead of dividing by
                            // zero.
                            if (define.Faktor != 0)
                                input_num /= define.Faktor;

                            value = input_num.ToString();
                            res = data.SetParameterValueFromParameterIndex(index, value);

                        }
                        catch { }
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.TEXT_EDITOR:
                        res = data.SetParameterValueFromParameterIndex(index, value);
                        break;
                    case TouchDefinesClass.EDIT_TYPE_LIST.TABLE_EDITOR:
                        // Table parameters take the table rows, not the text.
                        res = data.SetParameterValueFromParameterIndex(index, tableValue);
                        break;
                    default:
                        res = data.SetParameterValueFromParameterIndex(index, value);
                        break;
                }
                // Only the edited slot's grid is re-read.
                if (res == true)
                {
                    if (view == enums.VIEWS.LEFT)
                        RaisePropertyChanged(() => Data2DataGrid_Left); //Visibility Data Grid Left
                    if (view == enums.VIEWS.RIGHT)
                        RaisePropertyChanged(() => Data2DataGrid_Right); //Visibility Data Grid Right
                }
            }
        }

        /// <summary>
        /// Reloads a slot from where its data came from: the recorded file, with all messages, and
        /// the recorded USB device. NONE means the selected slot.
        /// </summary>
        public void RescanDevice(UserAuthentification.UserAuthentication user, enums.VIEWS view = enums.VIEWS.NONE)
        {
            string str;
            USBItem usbDevice;


            if (view == enums.VIEWS.NONE)
                view = SelectedParameterWindow;

            enums.VIEWS orgView = SelectedParameterWindow;
            // ReadCFGFile and ReadUSBData both act on SelectedParameterWindow, so the target slot
            // is selected for the duration of the reload.
            SelectedParameterWindow = view;

            Touch_Parameter_DataClass data = GetData(view);
            str = data.GetSourceFilename();
            usbDevice = data.GetSourceUSBDevice();

            // Each recorded source is tried independently; when both are present the device read
            // runs last and its data replaces the file's.
            if (str != string.Empty)
                ReadCFGFile(user, str, enums.MESSAGE_OPTIONS.ALL);

            if (usbDevice != null)
                ReadUSBData(user, usbDevice);

            // Restoring the original selection runs the setter again and refreshes the grids.
            SelectedParameterWindow = orgView;
        }

        /// <summary>
        /// BOTH falls into both switches and refreshes LEFT then RIGHT; NONE refreshes nothing.
        /// </summary>
        public void RefreshParameterWindow(enums.VIEWS view = enums.VIEWS.BOTH)
        {
            switch (view)
            {
                case enums.VIEWS.LEFT:
                case enums.VIEWS.BOTH:
                    RefreshDataTree(enums.VIEWS.LEFT);
                    RefreshDataGrid(enums.VIEWS.LEFT);
                    break;
                default:
                    break;
            }

            switch (view)
            {
                case enums.VIEWS.RIGHT:
                case enums.VIEWS.BOTH:
                    RefreshDataTree(enums.VIEWS.RIGHT);
                    RefreshDataGrid(enums.VIEWS.RIGHT);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Selects the first slot without valid data, left before right; with both slots valid the
        /// selection stays. Option2 = 1 overrides this and always selects LEFT.
        /// </summary>
        public void SelectFreeView()
        {
            if (!DataValidLeft)
                SelectedParameterWindow = enums.VIEWS.LEFT;
            else if (!DataValidRight)
                SelectedParameterWindow = enums.VIEWS.RIGHT;

            if (Application_Settings.Settings.Option2 == 1)
                SelectedParameterWindow = enums.VIEWS.LEFT;
        }

        /// <summary>
        /// Same choice as SelectFreeView, returned instead of applied: with both slots valid and
        /// Option2 other than 1 it returns the current selection.
        /// </summary>
        public enums.VIEWS GetNextFreeWindow()
        {
            enums.VIEWS view = SelectedParameterWindow;

            if (!DataValidLeft)
                view = enums.VIEWS.LEFT;
            else if (!DataValidRight)
                view = enums.VIEWS.RIGHT;

            if (Application_Settings.Settings.Option2 == 1)
                view = enums.VIEWS.LEFT;

            return view;
        }

        /// <summary>
        /// Rebuilds one slot's side tree and reselects a node: the path of the slot's current
        /// selection, or else a default node. While the windows are linked the other tree is also
        /// set to the other slot's current path.
        /// </summary>
        private void RefreshDataTree(enums.VIEWS view)
        {
            

            Touch_Parameter_DataClass td = GetData(view);
            SideMenuTree_Defines.MENU_ITEM_LIST index = SideMenuTree_Defines.MENU_ITEM_LIST.ANZEIGEOPTIONEN;

            // Fallback node when the slot reports ANZEIGEOPTIONEN as disabled.
            if (td.IsEnableDataTreeItem(SideMenuTree_Defines.MENU_ITEM_LIST.ANZEIGEOPTIONEN, null) == false)
                index = SideMenuTree_Defines.MENU_ITEM_LIST.ANZEIGEOPTIONEN_152;

            switch (view)
            {
                case enums.VIEWS.LEFT:
                    MySideMenuTree_Left.SearchText = GetData(enums.VIEWS.LEFT).SearchText;

                    MySideMenuTree_Left.MenuLevel1_Items = null; //unbedingt, Sonst wird das TreeView nicht aktualisiert
                    if (td.SelectedItem != null)
                        SelectDataTreeItem_Left(MySideMenuTree_Left, GetData(enums.VIEWS.LEFT).SelectedItem.SelectedSideMenuItem.TreePath);
                    else
                        SelectDataTreeItem_Left(MySideMenuTree_Left, index);

                    // While linked, the other slot must have a selected item, because its path is
                    // read here.
                    if (ConnectedParameterWindow != enums.VIEWS.NONE)
                        SelectDataTreeItem_Right(MySideMenuTree_Right, GetData(enums.VIEWS.RIGHT).SelectedItem.SelectedSideMenuItem.TreePath);
                    break;

                case enums.VIEWS.RIGHT:
                    MySideMenuTree_Right.SearchText = GetData(enums.VIEWS.RIGHT).SearchText;

                    MySideMenuTree_Right.MenuLevel1_Items = null; //unbedingt, Sonst wird das TreeView nicht aktualisiert
                    td = GetData(enums.VIEWS.RIGHT);
                    if (td.SelectedItem != null)
                        SelectDataTreeItem_Right(MySideMenuTree_Right, GetData(enums.VIEWS.RIGHT).SelectedItem.SelectedSideMenuItem.TreePath);
                    else
                        SelectDataTreeItem_Right(MySideMenuTree_Right, index);

                    if (ConnectedParameterWindow != enums.VIEWS.NONE)
                        SelectDataTreeItem_Left(MySideMenuTree_Left, GetData(enums.VIEWS.LEFT).SelectedItem.SelectedSideMenuItem.TreePath);
                    break;



            }

            // Validity may have changed with a load, so the link button visibility is
            // re-evaluated.
            RaisePropertyChanged(() => DataValidLeft);
            RaisePropertyChanged(() => DataValidRight);
            RaisePropertyChanged(() => VisibilityConnectParameterWindow);
        }

        /// <summary>
        /// Raises the grid, header, validity and button notifications for LEFT, RIGHT or BOTH;
        /// raising Data2DataGrid_Left or _Right makes the bound grid enumerate its rows again.
        /// </summary>
        private void RefreshDataGrid(enums.VIEWS view)
        {
            
            // Column visibility is reapplied on every grid refresh, for the current
            // UserGroupIndex.
            UpdateVisibility();

            if (view == enums.VIEWS.LEFT || view == enums.VIEWS.BOTH)
            {
                RaisePropertyChanged(() => EnabledDataGridLeft);
                RaisePropertyChanged(() => DataValidLeft);
                RaisePropertyChanged(() => Data2DataGrid_Left); //Visibility Data Grid Left
                RaisePropertyChanged(() => DataTreeHeaderTextLeft); //Update Tree View Header Left
                RaisePropertyChanged(() => ParameterWindowHeaderTextLeft); //Update Parameter Window Header Left
                RaisePropertyChanged(() => IsEnabledButtonExportLeft); //Update Button State, Left
                RaisePropertyChanged(() => IsEnabledButtonImportLeft); //Update Button State, Left
            }
            if (view == enums.VIEWS.RIGHT || view == enums.VIEWS.BOTH)
            {
                // Clearing the right info text also hides the right edit area, since
                // Visibility_ParameterChangeArea_Right depends on it.
                ParameterInfoText_Right = "";
                RaisePropertyChanged(() => EnabledDataGridRight);
                RaisePropertyChanged(() => DataValidRight);
                RaisePropertyChanged(() => Data2DataGrid_Right); //Visibility Data Grid Right
                RaisePropertyChanged(() => DataTreeHeaderTextRight); //Update Tree View Header Right
                RaisePropertyChanged(() => ParameterWindowHeaderTextRight); //Update Parameter Window Header Right
                RaisePropertyChanged(() => IsEnabledButtonExportRight); //Update Button State, Right
                RaisePropertyChanged(() => IsEnabledButtonImportRight); //Update Button State, Right
            }
        }

        /// <summary>
        /// Converts a grid value to the form a dialog editor expects: switch parameters become true
        /// or false by comparing with TextList[1], the other listed edit types pass the value
        /// through, and table parameters, unlisted types or a missing define give an empty string.
        /// </summary>
        public string DataGrid2Dialog(DataGridItem dgi, ParameterItem param)
        {
            string res = dgi.ParameterValue;
            int index = Convert.ToInt32(dgi.Index);

            TouchDefinesClass.ParameterDefine define = param.Define;

            if (define != null)
            {
                switch (define.EditType)
                {
                    case TouchDefinesClass.EDIT_TYPE_LIST.CHECK_EDITOR:
                        // Exact, case-sensitive comparison with the on-text.
                        if (res == define.TextList[1])
                            return "true";
                        return "false";

                    case TouchDefinesClass.EDIT_TYPE_LIST.COMBO_EDITOR:
                    case TouchDefinesClass.EDIT_TYPE_LIST.CURRENCY_EDITOR:
                    case TouchDefinesClass.EDIT_TYPE_LIST.DATA_TIME_EDITOR:
                    case TouchDefinesClass.EDIT_TYPE_LIST.MASKED_EDITOR:
                    case TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR:
                    case TouchDefinesClass.EDIT_TYPE_LIST.TEXT_EDITOR:
                        return res;
                }
            }
            return "";
        }

        /// <summary>
        /// Reverse of DataGrid2Dialog: true maps to TextList[1], anything else to TextList[0]; the
        /// pass-through and empty-string cases match.
        /// </summary>
        public string Dialog2DataGrid(DataGridItem dgi, ParameterItem param, string p_value)
        {
            int index = Convert.ToInt32(dgi.Index);
            TouchDefinesClass.ParameterDefine define = param.Define;

            if (define != null)
            {
                switch (define.EditType)
                {
                    case TouchDefinesClass.EDIT_TYPE_LIST.CHECK_EDITOR:
                        if (p_value == "true")
                            return define.TextList[1];
                        return define.TextList[0];

                    case TouchDefinesClass.EDIT_TYPE_LIST.COMBO_EDITOR:
                    case TouchDefinesClass.EDIT_TYPE_LIST.CURRENCY_EDITOR:
                    case TouchDefinesClass.EDIT_TYPE_LIST.DATA_TIME_EDITOR:
                    case TouchDefinesClass.EDIT_TYPE_LIST.MASKED_EDITOR:
                    case TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR:
                    case TouchDefinesClass.EDIT_TYPE_LIST.TEXT_EDITOR:
                        return p_value;
                }
            }
            return "";
        }

        /// <summary>
        /// True when p_value is not the first TextList entry: with TextList Off, On the value On
        /// gives 1 and true, Off gives 0 and false, and a value not in the list counts past the end
        /// and also gives true. A missing define gives false.
        /// </summary>
        public bool GetCheckStatusFromParameterValue(ParameterItem param, string p_value)
        {
            TouchDefinesClass.ParameterDefine define = param.Define;
            int i = 0;

            if (define != null)
            {
                foreach (string item in define.TextList)
                {
                    if (item == p_value)
                        break;
                    i++;
                }
            }

            return (i > 0 ? true : false);
        }



        /// <summary>
        /// Length check against the panel's max value parsed as a number: max 8 accepts up to 8
        /// characters and rejects 9.
        /// </summary>
        private bool CheckTextInput(enums.VIEWS view, string value)
        {
            string str_max = "";
            bool ret = true;

            if (view == enums.VIEWS.LEFT)
                str_max = ParameterMaxValue_Left;

            if (view == enums.VIEWS.RIGHT)
                str_max = ParameterMaxValue_Right;


            // Never null for LEFT or RIGHT, since the max getters fall back to 0; an unset max
            // therefore rejects any non-empty text.
            if (str_max != null)
            {
                double input_length = value.Length;
                double max_length;
                input_length = value.Length;
                max_length = Converter.StringToDouble(str_max);

                if (input_length > max_length)
                    ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Inclusive range check against the panel's min and max strings: with min 0 and max 100,
        /// the value 100 passes and 100.5 fails.
        /// </summary>
        private bool CheckNumberInput(enums.VIEWS view, double value)
        {
            string str_max = "";
            string str_min = "";

            bool ret = true;

            if (view == enums.VIEWS.LEFT)
            {
                str_max = ParameterMaxValue_Left;
                str_min = ParameterMinValue_Left;
            }

            if (view == enums.VIEWS.RIGHT)
            {
                str_max = ParameterMaxValue_Right;
                str_min = ParameterMinValue_Right;
            }

            double max = Converter.StringToDouble(str_max);
            double min = Converter.StringToDouble(str_min);

            if (value < min || value > max)
                ret = false;

            return ret;
        }

        /// <summary>
        /// Grid row last selected in either panel; OnSelectedItemsChanging_LeftAction and
        /// _RightAction set it and both confirm handlers read it, so the two windows share it.
        /// </summary>
        public DataGridItem ActiveDataGridItem
        {
            get { return MyClassData._ActiveDataGridItem; }
            set
            {
                MyClassData._ActiveDataGridItem = value;
                RaisePropertyChanged(() => ActiveDataGridItem);
            }
        }




        /// <summary>
        /// Returns the choices a list editor offers for param. For the four MR_FUNCTION parameters
        /// the slot's firmware decides: below 1.40 only the first three entries, from 1.40 all
        /// entries except index 4, which is kept only when IsHWOptionDynFilter is true. Other
        /// parameters get the full list; below 1.40 that is define.TextList itself rather than a
        /// copy.
        /// </summary>
        private List<string> GetTextList(enums.VIEWS view, ParameterItem param)
        {
            Touch_Parameter_DataClass data = GetData(view);
            FirmwareVersion fw_version = data.GetFWVersion();
            TouchDefinesClass.ParameterDefine define = param.Define;
            int index = param.Index;
            List<string> ret_list = new List<string>();

            ret_list = define.TextList;

            // Compare returns -1 for a firmware lower than 1.40.
            if ((int)fw_version.Compare(new FirmwareVersion("1.40")) == -1)
            {
                if ((index == TouchDefinesClass.MR_FUNCTION[0]) ||
                        (index == TouchDefinesClass.MR_FUNCTION[1]) ||
                        (index == TouchDefinesClass.MR_FUNCTION[2]) ||
                        (index == TouchDefinesClass.MR_FUNCTION[3]))
                {
                    ret_list = new List<string>();
                    for (int k = 0; k < 3; k++)
                    {
                        ret_list.Add(define.TextList[k]);
                    }
                }
            }
            else
            {
                ret_list = new List<string>();
                for (int k = 0; k < define.TextList.Count; k++)
                {
                    if ((index == TouchDefinesClass.MR_FUNCTION[0]) ||
                            (index == TouchDefinesClass.MR_FUNCTION[1]) ||
                            (index == TouchDefinesClass.MR_FUNCTION[2]) ||
                            (index == TouchDefinesClass.MR_FUNCTION[3]))
                    {
                        // Example for an MR_FUNCTION parameter with six entries and
                        // IsHWOptionDynFilter false: five entries remain.
                        if (k != 4 || data.IsHWOptionDynFilter())
                            ret_list.Add(define.TextList[k]);
                    }
                    else
                        ret_list.Add(define.TextList[k]);
                }
            }



            return ret_list;
        }

        /// <summary>
        /// Loads the edit area of one panel for row dgi: the parameter becomes the slot's selected
        /// item, its name fills the info text (which makes the edit area visible), and the list
        /// choices, limits and unit are set. EditorType is set before EditorInput because the
        /// EditorInput setter routes the value by the current type, and the limits come first
        /// because the number setter validates against them.
        /// </summary>
        private void SetParameterInputArea(enums.VIEWS window, DataGridItem dgi)
        {
            Touch_Parameter_DataClass data = GetData(window);
            int index = Convert.ToInt32(dgi.Index);
            ParameterItem param = data.GetParameterFromParameterIndex(index);
            TouchDefinesClass.ParameterDefine define = param.Define;


            switch (window)
            {
                case (enums.VIEWS.LEFT):
                    data.SelectedItem.SetSelectedParameterItem(param, dgi);

                    ParameterInfoText_Left = data.SelectedItem.SelectedDataGridItem.ParameterName;

                    ParameterValueList_Left = ConvertToObservableCollection(GetTextList(window, param));

                    ParameterMaxValue_Left = (data.GetUpperLimit(param)).ToString();
                    ParameterMinValue_Left = (data.GetLowerLimit(param)).ToString();
                    ParameterInputUnit_Left = dgi.Unit;

                    EditorType_Left = define.EditType;
                    // The stored raw value Value[0] is converted to grid text by the slot, pushed
                    // into the editor of the type just set, and kept as the reset value.
                    EditorInput_Left = data.ParameterData2DataGrid(index, param.Value[0]);

                    ResetInputValue_Left = EditorInput_Left;

                    TableInputDataSource_Left = dgi.TableValue;
                    break;

                case (enums.VIEWS.RIGHT):
                    data.SelectedItem.SetSelectedParameterItem(param, dgi);

                    ParameterInfoText_Right = data.SelectedItem.SelectedDataGridItem.ParameterName;

                    ParameterValueList_Right = ConvertToObservableCollection(GetTextList(window, param));

                    ParameterMaxValue_Right = (data.GetUpperLimit(param)).ToString();
                    ParameterMinValue_Right = (data.GetLowerLimit(param)).ToString();
                    ParameterInputUnit_Right = dgi.Unit;

                    EditorType_Right = define.EditType;
                    EditorInput_Right = data.ParameterData2DataGrid(index, param.Value[0]);

                    ResetInputValue_Right = EditorInput_Right;

                    TableInputDataSource_Right = dgi.TableValue;
                    break;
            }
        }

        private ObservableCollection<string> ConvertToObservableCollection(List<string> source_list)
        {
            ObservableCollection<string> observable_list = new ObservableCollection<string>();

            foreach (var item in source_list)
            {
                observable_list.Add(item);
            }

            return observable_list;
        }

        /// <summary>
        /// Position of a text in the parameter's TextList, mapped through ValueList when it has an
        /// entry at that position. An empty or null str_in falls back to the row's displayed value;
        /// a text not in the list gives TextList.Count, or the ValueList entry at that position.
        /// </summary>
        private int GetComboBoxIndexFromString(enums.VIEWS view, DataGridItem _dgi, string str_in)
        {
            int index = Convert.ToInt32(_dgi.Index);
            string str = _dgi.ParameterValue;
            int i = -1;

            TouchDefinesClass.ParameterDefine define = GetData(view).GetParameterFromParameterIndex(index).Define;
            i = 0;

            if (str_in != null && str_in != "")
                str = str_in;

            if (define != null)
            {
                foreach (string item in define.TextList)
                {
                    if (item == str)
                        break;
                    i++;
                }

                // Without a ValueList entry at the position, the position itself is returned.
                if (define.ValueList != null && i < define.ValueList.Count)
                    return define.ValueList[i];
            }
            return i;
        }

        /// <summary>
        /// Same lookup driven by the parameter itself; an empty or null text is looked up as an
        /// empty string.
        /// </summary>
        private int GetComboBoxIndexFromString(ParameterItem param, string str_in)
        {
            string str = "";
            int i = -1;

            TouchDefinesClass.ParameterDefine define = param.Define;
            i = 0;
            

            if (str_in != null && str_in != "")
                str = str_in;

            if (define != null)
            {
                foreach (string item in define.TextList)
                {
                    if (item == str)
                        break;
                    i++;
                }

                if (define.ValueList != null && i < define.ValueList.Count)
                    return define.ValueList[i];
            }
            return i;
        }



        /// <summary>
        /// Loads a .cfg file into one slot; with no file name the user picks one in an open dialog
        /// that starts at the last used file. Success refreshes the slot and sets MODE_CFG_FILE.
        /// NONE returns false without a dialog.
        /// </summary>
        public bool OpenCFGFile(enums.VIEWS view , string fn = null)
        {
            string fname;
            bool ret = false;

            string old_fname = Application_Settings.Settings.Filename_CFGFile;

            if (view != enums.VIEWS.NONE)
            {
                if (fn == null)
                {
                    OpenFileDialog dlg = new OpenFileDialog();

                    string pathname = System.IO.Path.GetDirectoryName(old_fname);

                    // A remembered directory that no longer exists is dropped, so the dialog uses
                    // its default location.
                    if (Directory.Exists(pathname) == false)
                    { pathname = null; }
                    dlg.InitialDirectory = pathname;

                    dlg.FileName = System.IO.Path.GetFileName(old_fname);
                    dlg.Filter = ResStrings.CFG_FILES + " (*cfg)|*.cfg|" + ResStrings.ALL_FILES + " (*.*)|*.*";
                    dlg.Title = ResStrings.PARA_TEXT_OPEN_CFG_FILE;
                    ret = dlg.ShowDialog() == true;
                    fname = dlg.FileName;
                    Application_Settings.Settings.Filename_CFGFile = fname;
                }
                else
                {
                    fname = fn;
                    ret = true;
                }


                if (ret == true)
                {
                    ProgressBarUserControlViewModel pb = ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();

                    // The slot's data is replaced by a new empty object before reading, so after a
                    // failed read the slot holds that empty object.
                    MyData[(int)view] = new Touch_Parameter_DataClass(new DeviceInfoClass(), view);
                    ret = MyData[(int)view].OpenDataFile(fname, pb);

                    if (ret == true)
                    {
                        RefreshParameterWindow(view);
                        SetparameterViewMode(view, VIEW_MODES.MODE_CFG_FILE);
                    }
                }
            }
            return ret;
        }



        /// <summary>
        /// Saves one slot, the selected one by default, to a file the user picks; the chosen name
        /// is remembered as the last .cfg file, and the slot's side tree goes along to
        /// SaveDataFile. Returns false on a cancelled dialog or with no slot selected.
        /// </summary>
        public bool SaveCFGFile(enums.VIEWS view = enums.VIEWS.NONE)
        {
            bool ret = false;
            string fname = Application_Settings.Settings.Filename_CFGFile;
            SideMenuTree menu_tree = MySideMenuTree_Left;

            // NONE resolves to the selected slot; if that is NONE too, nothing is saved.
            if (view == enums.VIEWS.NONE)
                view = SelectedParameterWindow;

            if (view == enums.VIEWS.RIGHT)
                menu_tree = MySideMenuTree_Right;

            if (view != enums.VIEWS.NONE)
            {
                SaveFileDialog dlg = new SaveFileDialog();

                string pathname = System.IO.Path.GetDirectoryName(fname);

                if (Directory.Exists(pathname) == false)
                { pathname = null; }
                dlg.InitialDirectory = pathname;

                dlg.FileName = System.IO.Path.GetFileName(fname);

                dlg.Filter = ResStrings.CFG_FILES + " (*cfg)|*.cfg|" + ResStrings.ALL_FILES + " (*.*)|*.*";
                dlg.Title = ResStrings.PARA_TEXT_CFG_FILE_SAVE_AS;
                // Only a confirmed dialog saves and updates the remembered file name.
                if (dlg.ShowDialog() == true)
                {
                    fname = dlg.FileName;
                    ProgressBarUserControlViewModel pb = ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();

                    Application_Settings.Settings.Filename_CFGFile = fname;
                    ret = MyData[(int)view].SaveDataFile(fname, menu_tree, pb);
                }
            }
            return ret;
        }



        /// <summary>
        /// Stored without change notification, so bindings are not told when code changes it.
        /// </summary>
        public bool HelpTextVisibility
        {
            get { return MyClassData._HelpTextVisibility; }
            set
            {
                MyClassData._HelpTextVisibility = value;
            }
        }

        /// <summary>
        /// As long as view is not NONE, runs the search in every slot with valid data, whichever
        /// view is given, then refreshes both windows and moves the selected slot's tree to the
        /// SEARCH_RESULT node.
        /// </summary>
        public void SeachTextInDataGrid(string searchText, enums.VIEWS view = enums.VIEWS.NONE)
        {
            Touch_Parameter_DataClass data;

            if (view != enums.VIEWS.NONE)
            {
                data = GetData(enums.VIEWS.LEFT);
                if (data.DataValid)
                    data.NewSearch(searchText);

                data = GetData(enums.VIEWS.RIGHT);
                if (data.DataValid)
                    data.NewSearch(searchText);

                RefreshParameterWindow();

                // Only the selected slot's tree jumps to the results; the other slot is searched
                // but keeps its node.
                if (SelectedParameterWindow == enums.VIEWS.LEFT)
                    SelectDataTreeItem_Left(MySideMenuTree_Left, SideMenuTree_Defines.MENU_ITEM_LIST.SEARCH_RESULT);

                if (SelectedParameterWindow == enums.VIEWS.RIGHT)
                    SelectDataTreeItem_Right(MySideMenuTree_Right, SideMenuTree_Defines.MENU_ITEM_LIST.SEARCH_RESULT);
            }
        }

        /// <summary>
        /// Deepest level whose index is set, counted from 0: Level1 2, Level2 0, Level3 -1 gives 1.
        /// All three unset gives -1, for which the selection switches do nothing.
        /// </summary>
        private int GetMenuLevelFromItemInfo(SideMenuTree.ItemInfoClass ii)
        {
            int ret = -1;

            if (ii.Level1_Index >= 0)
                ret = 0;
            if (ii.Level2_Index >= 0)
                ret = 1;
            if (ii.Level3_Index >= 0)
                ret = 2;

            return ret;
        }


        /// <summary>
        /// Finds the Index of the tree node whose TreePath equals path, walking up to four levels
        /// of the slot's tree, or -1 when the slot has no selection or nothing matches. The first
        /// match found below level 1 is kept, but a level-1 node with the same path replaces it.
        /// </summary>
        private int FindMenuItemIndexFromPath(enums.VIEWS view, string path)
        {
            Touch_Parameter_DataClass data = GetData(view);
            int index = -1;
            SideMenuTree tree = MySideMenuTree_Left;

            if (view == enums.VIEWS.LEFT)
                tree = MySideMenuTree_Left;

            if (view == enums.VIEWS.RIGHT)
                tree = MySideMenuTree_Right;


            // No selection in the slot means no search and -1.
            if (data.SelectedItem != null)
                foreach (var lvl1 in tree.MenuLevel1_Items)
                {
                    if (lvl1.MenuLevel2_Items.Count > 0)
                    {
                        foreach (var lvl2 in lvl1.MenuLevel2_Items)
                        {
                            if (lvl2.MenuLevel3Count > 0)
                            {
                                foreach (var lvl3 in lvl2.MenuLevel3_Items)
                                {
                                    if (lvl3.MenuLevel4_Items.Count > 0)
                                    {
                                        foreach (var lvl4 in lvl3.MenuLevel4_Items)
                                        {
                                            if (lvl4.TreePath == path && index == -1)
                                            {
                                                index = lvl4.Index;
                                                break;
                                            }
                                        }
                                    }

                                    if (lvl3.TreePath == path && index == -1)
                                    {
                                        index = lvl3.Index;
                                        break;
                                    }
                                }
                            }

                            if (lvl2.TreePath == path && index == -1)
                            {
                                index = lvl2.Index;
                                break;
                            }
                        }
                    }

                    if (lvl1.TreePath == path)
                        index = lvl1.Index;
                }

            return index;
        }


        /// <summary>
        /// The found index is cast to a menu key; -1, or an index without an entry in
        /// DataTreeInfos, selects nothing.
        /// </summary>
        public void SelectDataTreeItem_Left(SideMenuTree tree, string path)
        {
            SideMenuTree_Defines.MENU_ITEM_LIST index = (SideMenuTree_Defines.MENU_ITEM_LIST)FindMenuItemIndexFromPath(enums.VIEWS.LEFT, path);
            SelectDataTreeItem_Left(tree, index);
        }
        /// <summary>
        /// Selects the tree node registered under index by walking its stored level positions;
        /// assigning SelectedMenuItem_Left then updates the slot's selection and grid filter. Nodes
        /// deeper than level 3 cannot be selected this way, and an unknown key is logged to the
        /// console.
        /// </summary>
        public void SelectDataTreeItem_Left(SideMenuTree tree, SideMenuTree_Defines.MENU_ITEM_LIST index)
        {
            if (tree.DataTreeInfos.ContainsKey(index))
            {
                SideMenuTree.ItemInfoClass ii = tree.DataTreeInfos[index];
                MenuLevel1 lvl1;
                switch (GetMenuLevelFromItemInfo(ii))
                {
                    case 0:
                        SelectedMenuItem_Left = tree.MenuLevel1_Items[ii.Level1_Index];
                        break;
                    case 1:
                        lvl1 = tree.MenuLevel1_Items[ii.Level1_Index];
                        SelectedMenuItem_Left = lvl1.MenuLevel2_Items[ii.Level2_Index];
                        break;
                    case 2:
                        lvl1 = tree.MenuLevel1_Items[ii.Level1_Index];
                        MenuLevel2 lvl2 = lvl1.MenuLevel2_Items[ii.Level2_Index];
                        SelectedMenuItem_Left = lvl2.MenuLevel3_Items[ii.Level3_Index];
                        break;


                }


            }
            else
                Console.WriteLine("SelectDataTreeItem_Left: Invalid Key = {0}", index);
        }

        /// <summary>
        /// Right-hand counterpart; the path is resolved against the right slot's tree.
        /// </summary>
        public void SelectDataTreeItem_Right(SideMenuTree tree, string path)
        {
            SideMenuTree_Defines.MENU_ITEM_LIST index = (SideMenuTree_Defines.MENU_ITEM_LIST)FindMenuItemIndexFromPath(enums.VIEWS.RIGHT, path);
            SelectDataTreeItem_Right(tree, index);
        }

        /// <summary>
        /// Same walk as the left version; an unknown key selects nothing and logs nothing.
        /// </summary>
        private void SelectDataTreeItem_Right(SideMenuTree tree, SideMenuTree_Defines.MENU_ITEM_LIST index)
        {
            if (tree.DataTreeInfos.ContainsKey(index))
            {
                SideMenuTree.ItemInfoClass ii = tree.DataTreeInfos[index];
                MenuLevel1 lvl1;
                switch (GetMenuLevelFromItemInfo(ii))
                {
                    case 0:
                        SelectedMenuItem_Right = tree.MenuLevel1_Items[ii.Level1_Index];
                        break;
                    case 1:
                        lvl1 = tree.MenuLevel1_Items[ii.Level1_Index];
                        SelectedMenuItem_Right = lvl1.MenuLevel2_Items[ii.Level2_Index];
                        break;
                    case 2:
                        lvl1 = tree.MenuLevel1_Items[ii.Level1_Index];
                        MenuLevel2 lvl2 = lvl1.MenuLevel2_Items[ii.Level2_Index];
                        SelectedMenuItem_Right = lvl2.MenuLevel3_Items[ii.Level3_Index];
                        break;


                }


            }
        }

        //CanExecute CommandProperties
        public bool IsEnabledButtonExportLeft
        {
            get
            {
                if(GetData(enums.VIEWS.LEFT)== null)
                    GetData(enums.VIEWS.LEFT);

                // Export needs valid left data and an access level of at least ENDUSER.
                return GetData(enums.VIEWS.LEFT).DataValid && MyValviRelData.AccessLevelIndex >= (int)UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST.ENDUSER;
            }
        }

        public bool IsEnabledButtonImportLeft
        {
            // Import is allowed for every access level except VIEWER, whatever the slot holds.
            get { return MyValviRelData.AccessLevelIndex != (int)UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST.VIEWER; }
        }

        public bool IsEnabledButtonExportRight
        {
            get { return GetData(enums.VIEWS.RIGHT).DataValid && MyValviRelData.AccessLevelIndex >= (int)UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST.ENDUSER; }
        }

        public bool IsEnabledButtonImportRight
        {
            get { return MyValviRelData.AccessLevelIndex != (int)UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST.VIEWER; }
        }

        /// <summary>
        /// Device type of the selected slot as a SupportedDevices.DeviceList value; a slot must be
        /// selected.
        /// </summary>
        public DeviceInfo.SupportedDevices.DeviceList DeviceType
        {
            get
            {
                return new SupportedDevices(GetData(SelectedParameterWindow).DeviceType).DeviceType;
            }
        }


        /// <summary>
        /// True when the slot (the selected one for NONE) records a USB device as its source, as
        /// set by a successful ReadUSBData.
        /// </summary>
        public bool IsActiveUSBConnection(enums.VIEWS view = enums.VIEWS.NONE)
        {
            bool ret = false;

            if (view == enums.VIEWS.NONE)
                view = SelectedParameterWindow;

            Touch_Parameter_DataClass data = GetData(view);

            if (data != null)
            {
                ret = data.GetSourceUSBDevice() != null;
            }

            return ret;

        }

    }
}
