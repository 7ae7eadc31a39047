/*
 * Part of the view model for two side-by-side parameter windows, left and right. It loads
 * parameter data into one window from a configuration file, a USB device or a cloud download, and
 * writes it back to a device. It also saves and opens the whole document in binary form. Most
 * operations act on whichever window SelectedParameterWindow names, so callers that target a given
 * view set it first and restore it afterwards. The user and USB device last used are kept for each
 * side, so a later send can reuse them. After a successful load, BuildTreeMenu rebuilds that
 * window's tree.
 */
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Windows;
using valviRel.Localisation.Properties;
using valviRel.de90_support_lib.Model;
using System.Windows.Media;
using valviRel.Utilities;
using static valviRel.common_lib.Model.enums;
using System.Windows.Threading;
using valviRel.DeviceInfo;
using valviRel.common_lib.Model;
using GalaSoft.MvvmLight.Messaging;
using MvvmDialogs;
using valviRel.Dialogs.MessageBoxDialog;
using static valviRel.de90_support_lib.Model.DE90_Parameter_DataClass;
using valviRel.UserAuthentification;
using valviRel.Application_Settings;
using System.Security.Policy;
using System.Security.Cryptography;
using valviRel.Dialogs;
using Cloud;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
	[Serializable]
	public partial class DE90_ParameteringUserControlViewModel : ViewModelBase, ISerializable
	{
		#region private parameter

		/// <summary>
		/// Used by MessageBox_valviRel to show its dialogs, with this view model as owner.
		/// </summary>
		private readonly IDialogService dialogService;

		// Parameters *******************************

		public const int MAX_PARAMETER_WINDOWS = 2;

		private System.Windows.Media.DrawingImage DrawingImage_Edit;

		/// <summary>
		/// Left-side user and USB device, recorded by ReadCFGFile, ReadFile and ReadUSBData and
		/// reused by SendUSBData(VIEWS).
		/// </summary>
		private UserAuthentication MyUserAutentication_Left;
		private USBItem MyUSBDevice_Left;
		private string CFGFilename_Left = String.Empty;
		private System.Windows.Media.SolidColorBrush _ParameterDataDrid_Brush_Left;
		/// <summary>
		/// Backing fields for sixteen per-bit values, texts and visibility flags on the right side,
		/// bits 0 to 15.
		/// </summary>
		private bool _ParameterInputFlagValue_Bit0_Right, _ParameterInputFlagValue_Bit1_Right, _ParameterInputFlagValue_Bit2_Right, _ParameterInputFlagValue_Bit3_Right, _ParameterInputFlagValue_Bit4_Right, _ParameterInputFlagValue_Bit5_Right, _ParameterInputFlagValue_Bit6_Right, _ParameterInputFlagValue_Bit7_Right, _ParameterInputFlagValue_Bit8_Right, _ParameterInputFlagValue_Bit9_Right, _ParameterInputFlagValue_Bit10_Right, _ParameterInputFlagValue_Bit11_Right, _ParameterInputFlagValue_Bit12_Right, _ParameterInputFlagValue_Bit13_Right, _ParameterInputFlagValue_Bit14_Right, _ParameterInputFlagValue_Bit15_Right;
		private string _ParameterInputText_Bit0_Right, _ParameterInputText_Bit1_Right, _ParameterInputText_Bit2_Right, _ParameterInputText_Bit3_Right, _ParameterInputText_Bit4_Right, _ParameterInputText_Bit5_Right, _ParameterInputText_Bit6_Right, _ParameterInputText_Bit7_Right, _ParameterInputText_Bit8_Right, _ParameterInputText_Bit9_Right, _ParameterInputText_Bit10_Right, _ParameterInputText_Bit11_Right, _ParameterInputText_Bit12_Right, _ParameterInputText_Bit13_Right, _ParameterInputText_Bit14_Right, _ParameterInputText_Bit15_Right;
		private bool _VisibilityInputFlag_Bit0_Right, _VisibilityInputFlag_Bit1_Right, _VisibilityInputFlag_Bit2_Right, _VisibilityInputFlag_Bit3_Right, _VisibilityInputFlag_Bit4_Right, _VisibilityInputFlag_Bit5_Right, _VisibilityInputFlag_Bit6_Right, _VisibilityInputFlag_Bit7_Right, _VisibilityInputFlag_Bit8_Right, _VisibilityInputFlag_Bit9_Right, _VisibilityInputFlag_Bit10_Right, _VisibilityInputFlag_Bit11_Right, _VisibilityInputFlag_Bit12_Right, _VisibilityInputFlag_Bit13_Right, _VisibilityInputFlag_Bit14_Right, _VisibilityInputFlag_Bit15_Right;

		/// <summary>
		/// The same sixteen per-bit fields for the left side.
		/// </summary>
		private bool _ParameterInputFlagValue_Bit0_Left, _ParameterInputFlagValue_Bit1_Left, _ParameterInputFlagValue_Bit2_Left, _ParameterInputFlagValue_Bit3_Left, _ParameterInputFlagValue_Bit4_Left, _ParameterInputFlagValue_Bit5_Left, _ParameterInputFlagValue_Bit6_Left, _ParameterInputFlagValue_Bit7_Left, _ParameterInputFlagValue_Bit8_Left, _ParameterInputFlagValue_Bit9_Left, _ParameterInputFlagValue_Bit10_Left, _ParameterInputFlagValue_Bit11_Left, _ParameterInputFlagValue_Bit12_Left, _ParameterInputFlagValue_Bit13_Left, _ParameterInputFlagValue_Bit14_Left, _ParameterInputFlagValue_Bit15_Left;
		private string _ParameterInputText_Bit0_Left, _ParameterInputText_Bit1_Left, _ParameterInputText_Bit2_Left, _ParameterInputText_Bit3_Left, _ParameterInputText_Bit4_Left, _ParameterInputText_Bit5_Left, _ParameterInputText_Bit6_Left, _ParameterInputText_Bit7_Left, _ParameterInputText_Bit8_Left, _ParameterInputText_Bit9_Left, _ParameterInputText_Bit10_Left, _ParameterInputText_Bit11_Left, _ParameterInputText_Bit12_Left, _ParameterInputText_Bit13_Left, _ParameterInputText_Bit14_Left, _ParameterInputText_Bit15_Left;
		private bool _VisibilityInputFlag_Bit0_Left, _VisibilityInputFlag_Bit1_Left, _VisibilityInputFlag_Bit2_Left, _VisibilityInputFlag_Bit3_Left, _VisibilityInputFlag_Bit4_Left, _VisibilityInputFlag_Bit5_Left, _VisibilityInputFlag_Bit6_Left, _VisibilityInputFlag_Bit7_Left, _VisibilityInputFlag_Bit8_Left, _VisibilityInputFlag_Bit9_Left, _VisibilityInputFlag_Bit10_Left, _VisibilityInputFlag_Bit11_Left, _VisibilityInputFlag_Bit12_Left, _VisibilityInputFlag_Bit13_Left, _VisibilityInputFlag_Bit14_Left, _VisibilityInputFlag_Bit15_Left;

		private string CFGFilename_Right = String.Empty;
		private System.Windows.Media.SolidColorBrush _ParameterDataDrid_Brush_Right;
		private System.Windows.Media.SolidColorBrush _ParameterDataGridTitle_Brush_Right;
		private bool _Visibility_ViewLocked_Left = false;
		private bool _Visibility_ViewLocked_Right = false;
		/// <summary>
		/// Right-side user and USB device, recorded and reused the same way as the left-side pair.
		/// </summary>
		private UserAuthentication MyUserAutentication_Right;
		private USBItem MyUSBDevice_Right;
		private ObservableCollection<DE90_TreeMenuItem> _TreeViewItemsSource_Left;
		private ObservableCollection<DE90_TreeMenuItem> _TreeViewItemsSource_Right;

		#endregion

		#region public methods

		/// <summary>
		/// Pulls the current data of both windows from MyModel. UpdateVisibility runs once per
		/// window, so twice per call.
		/// </summary>
		public void UpdateData()
		{
			for (int view = 0; view < MAX_PARAMETER_WINDOWS; view++)
			{
				SetData((VIEWS)view, MyModel.GetParameterData((VIEWS)view));
				UpdateVisibility();
			}
		}

		public void CreateInfoWindow()
		{
			;
		}

		/// <summary>
		/// (VIEWS)(-1) means "use the selected window". The result is true only when that window's
		/// data exists and has a source USB device; null data gives false.
		/// </summary>
		public bool IsActiveUSBConnection(VIEWS view = (VIEWS)(-1))
		{
			bool active = false;

			if (view == (VIEWS)(-1))
				view = SelectedParameterWindow;
			var data = GetData(view);

			if (data != null)
				active = data.GetSourceUSBDevice() != null;

			return active;
		}
		/// <summary>
		/// Reloads a window from the source it already has. ReadCFGFile and ReadUSBData act on
		/// SelectedParameterWindow, so the target view is selected for the duration and then
		/// restored. If both a file name and a device are set, both are read, the USB read last.
		/// </summary>
		public void RescanDevice(UserAuthentication user, VIEWS view = (VIEWS)(-1))
		{
			if (view == (VIEWS)(-1))
				view = SelectedParameterWindow;

			VIEWS orgView = SelectedParameterWindow;
			SelectedParameterWindow = view;

			var data = GetData(view);
			string sourceFilename = data.GetSourceFilename();
			USBItem sourceUSB = data.GetSourceUSBDevice();

			// The file is read with MO_NO_DIALOG, which ReadCFGFile still treats as allowing its
			// status and error boxes.
			if (sourceFilename != String.Empty)
				ReadCFGFile(user, sourceFilename, MESSAGE_OPTIONS.MO_NO_DIALOG, FILE_OPTION.FILE_ON_PC);
			if (sourceUSB != null)
				ReadUSBData(user, sourceUSB, true);

			// Baumstruktur aufbauen
			BuildTreeMenu(view);
			// Restores the caller's selection only after the tree is built, since BuildTreeMenu is
			// given the reloaded view explicitly.
			SelectedParameterWindow = orgView;
			RaisePropertyChanged(() => SelectedItemTreeMenuLeft);
		}
		/// <summary>
		/// Picks the first window without valid data, left before right. If both hold data, the
		/// selection is left unchanged. Settings.Option2 == 1 overrides this and always selects
		/// left.
		/// </summary>
		public void SelectFreeView()
		{
			if (!DataValidLeft)
				SelectedParameterWindow = VIEWS.VIEW_LEFT;
			else if (!DataValidRight)
				SelectedParameterWindow = VIEWS.VIEW_RIGHT;

			if (Settings.Option2 == 1)
				SelectedParameterWindow = VIEWS.VIEW_LEFT;
		}

		/// <summary>
		/// Applies the same rule as SelectFreeView but only returns the view, leaving
		/// SelectedParameterWindow untouched.
		/// </summary>
		public VIEWS GetNextFreeWindow()
		{
			VIEWS view = SelectedParameterWindow;

			if (!DataValidLeft)
				view = VIEWS.VIEW_LEFT;
			else if (!DataValidRight)
				view = VIEWS.VIEW_RIGHT;

			if (Settings.Option2 == 1)
				view = VIEWS.VIEW_LEFT;

			return view;
		}

		/// <summary>
		/// Loads a configuration file into the selected window and records the user and file name
		/// for that side first. On success the file's passwords are compared with the user's. If
		/// they differ, the status box carries a checkbox, and ticking it stores the file's
		/// passwords in the user. The success box appears for MO_STATUS_WINDOW and MO_NO_DIALOG.
		/// The failure box appears for MO_DIALOG and MO_NO_DIALOG.
		/// </summary>
		public bool ReadCFGFile(UserAuthentication user, string fname, MESSAGE_OPTIONS msg_options, FILE_OPTION f_option)
		{
			VIEWS view = SelectedParameterWindow;

			if (view == VIEWS.VIEW_LEFT)
			{
				MyUserAutentication_Left = user;
				CFGFilename_Left = fname;
			}
			else
			{
				MyUserAutentication_Right = user;
				CFGFilename_Right = fname;
			}

			bool ok = OpenCFGFile(view, f_option, fname);
			if (ok == true)
			{
				var data = GetData(view);

				bool passwordValid =  user.ComparePasswords(data.GetPasswords());
				// Stays null when the passwords match, so the status box is shown with a null
				// checkbox text.
				string passwordMessage = null;
				if (passwordValid == false)
					passwordMessage = ResStrings.PARA_TEXT_TAKE_PASSWORDS;

				// Defaults to unchecked, so the passwords are never saved when no status box is
				// shown.
				MyDialogResult result = new MyDialogResult();
				result.checkBox1Checked = false;

				if (msg_options == MESSAGE_OPTIONS.MO_STATUS_WINDOW || msg_options == MESSAGE_OPTIONS.MO_NO_DIALOG)
					result = MessageBox_valviRel(ResStrings.PARA_TEXT_READ_OK, ResStrings.OPEN_FILE, MessageBoxButton.OK, passwordMessage);

				if (passwordValid == false && result.checkBox1Checked)
				{ 
					user.SavePasswords(data.GetPasswords());
					if (msg_options == MESSAGE_OPTIONS.MO_STATUS_WINDOW || msg_options == MESSAGE_OPTIONS.MO_NO_DIALOG)
						MessageBox_valviRel(ResStrings.PARA_TEXT_TAKE_PASSWORDS_OK, ResStrings.PASSWORDS, MessageBoxButton.OK);
				}

			}
			else
			{
				if (msg_options == MESSAGE_OPTIONS.MO_DIALOG || msg_options == MESSAGE_OPTIONS.MO_NO_DIALOG)
					MessageBox_valviRel(ResStrings.OPEN_FILE_ERROR, ResStrings.OPEN_FILE, MessageBoxButton.OK);
			}

			// The tree is only rebuilt after a successful open, so a failed read leaves the
			// previous tree in place.
			if (ok == true)
			{
				// Baumstruktur aufbauen
				BuildTreeMenu(view);
				RaisePropertyChanged(() => SelectedItemTreeMenuLeft);
			}

			return ok;
		}
		/// <summary>
		/// Loads a USB device into the first free window, with the status box enabled. On failure
		/// the selection falls back to the window that was active before.
		/// </summary>
		public void ReadUSBDevice(UserAuthentication user, USBItem usbDevice)
		{
			VIEWS orgView = SelectedParameterWindow;
			SelectFreeView();

			bool ok = ReadUSBData(user, usbDevice, true);
			DoEvent.DoEvents();
			if (ok == false)
				SelectedParameterWindow = orgView;

			SelectedParameterWindow = SelectedParameterWindow;
		}
		/// <summary>
		/// Loads a file into the first free window. The left side's stored device is cleared, so a
		/// later SendUSBData(VIEW_LEFT) reports that no USB device was found. On failure the
		/// previous selection is restored.
		/// </summary>
		public bool ReadFile(UserAuthentication user, string fname, MESSAGE_OPTIONS msg_option)
		{
			VIEWS orgView = SelectedParameterWindow;
			SelectFreeView();

			if (SelectedParameterWindow == VIEWS.VIEW_LEFT)
			{
				MyUserAutentication_Left = user;
				MyUSBDevice_Left = null;
			}

			bool ok = ReadCFGFile(user, fname, msg_option, FILE_OPTION.FILE_ON_PC);
			DoEvent.DoEvents();
			if (ok == false)
				SelectedParameterWindow = orgView;
			SelectedParameterWindow = SelectedParameterWindow;

			return ok;
		}
		/// <summary>
		/// Reads parameters from a device into the selected window. A null device only shows a
		/// not-found message and returns false. If the firmware is unsupported, a Yes/No box
		/// showing its revision lets the user continue anyway. The read-error box is shown
		/// regardless of EnableStatusFlag; that flag only suppresses the success and password
		/// boxes.
		/// </summary>
		public bool ReadUSBData(UserAuthentication user, USBItem usb, bool EnableStatusFlag = true)
		{
			bool ok = false;

			if (usb != null)
			{
				VIEWS view = SelectedParameterWindow;

				if (view == VIEWS.VIEW_LEFT)
				{
					MyUserAutentication_Left = user;
					MyUSBDevice_Left = usb;
				}
				else
				{
					MyUserAutentication_Right = user;
					MyUSBDevice_Right = usb;
				}

				DeviceInfoClass devInfoClass = usb.GetDeviceInfo();

				ok = devInfoClass.IsFwSupported;
				if (ok == false)
				{
					string message1 = ResStrings.PARA_TEXT_CHECK_FW_MSG1;
					string message2 = ResStrings.PARA_TEXT_CHECK_FW_MSG2;
					ok = MessageBox.Show(message1 + " " + devInfoClass.FwRev + "\n\r" + message2, ResStrings.TEXT_IMPORT_USB, MessageBoxButton.YesNo) == MessageBoxResult.Yes;

				}

				if (ok == true)
				{
					var data = GetData(view);

					// The source is cleared before receiving, so a failed read leaves the data
					// with no source. It is set to the device only after ReceiveData succeeds.
					data.SetSource(string.Empty);
					ok = data.ReceiveData(devInfoClass);
					if (ok == true)
					{
						data.SetSource(usb);
						// A successful read switches the window to online mode and refreshes it
						// before any password prompt appears.
						SetparameterViewMode(view, VIEW_MODES.MODE_ONLINE);
						RefreshParameterWindow(view);

						bool passwordValid =  user.ComparePasswords(data.GetPasswords());
						string passwordMessage = null;
						if (EnableStatusFlag)
						{
							if (passwordValid == false)
								passwordMessage = ResStrings.PARA_TEXT_TAKE_PASSWORDS;

							MyDialogResult result = MessageBox_valviRel(ResStrings.PARA_TEXT_READ_OK, ResStrings.TEXT_IMPORT_USB, MessageBoxButton.OK, passwordMessage);

							if (passwordValid == false && result.checkBox1Checked)
							{
								user.SavePasswords(data.GetPasswords());
								MessageBox_valviRel(ResStrings.PARA_TEXT_TAKE_PASSWORDS_OK, ResStrings.PASSWORDS, MessageBoxButton.OK);
							}
						}
					}
					else
					{
						MessageBox_valviRel(ResStrings.PARA_TEXT_DEVICE_READ_ERROR, ResStrings.TEXT_IMPORT_USB, MessageBoxButton.OK);
					}
				}

				// The tree is only rebuilt when the whole read, including the firmware
				// confirmation, succeeded.
				if (ok == true)
				{
					// Baumstruktur aufbauen
					BuildTreeMenu(view);
				}

			}
			else
			{
				MessageBox_valviRel(ResStrings.PARA_TEXT_NO_USB_FOUND, ResStrings.TEXT_IMPORT_USB, MessageBoxButton.OK);
			}

			return ok;
		}
		/// <summary>
		/// Sends the given window's user parameters to the device stored for that side, without a
		/// success box. SendUSBData_private reads SelectedParameterWindow, so the view is selected
		/// temporarily and then restored.
		/// </summary>
		public bool SendUSBData(VIEWS view)
		{
			bool ok = false;
			VIEWS orgView = SelectedParameterWindow;
			SelectedParameterWindow = view;

			if (view == VIEWS.VIEW_LEFT)
				ok = SendUSBData(MyUserAutentication_Left, MyUSBDevice_Left, SEND_USB_OPTIONS.USER_PARAMETER_ONLY, false);
			else
				ok = SendUSBData(MyUserAutentication_Right, MyUSBDevice_Right, SEND_USB_OPTIONS.USER_PARAMETER_ONLY, false);

			SelectedParameterWindow = orgView;

			return ok;
		}

		/// <summary>
		/// Sends the data and then, except for RECOVERY, reads it back from the device without
		/// status boxes. The result is then that of the read-back. A success box follows only when
		/// both ok and ShowResult are true.
		/// </summary>
		public bool SendUSBData(UserAuthentication user, USBItem usb, SEND_USB_OPTIONS options, bool ShowResult = true)
		{
			bool ok = false;
			ok = SendUSBData_private(usb, false, options);
			if ((ok == true) && (options != SEND_USB_OPTIONS.RECOVERY))
				ok = ReadUSBData(user, usb, false);

			if (ok & ShowResult)
				MessageBox_valviRel(ResStrings.PARA_TEXT_SEND_DATA_OK, ResStrings.TEXT_EXPORT_USB, MessageBoxButton.OK);

			return ok;
		}

		/// <summary>
		/// Checks that the device matches the selected window's data before sending. It records the
		/// device for that side, even when the check later fails. A mismatch shows which option
		/// caused it, and nothing is sent.
		/// </summary>
		private bool SendUSBData_private(USBItem usb, bool EnableStatusFlag, SEND_USB_OPTIONS options)
		{
			bool ok = false;

			if (usb != null)
			{
				if (SelectedParameterWindow == VIEWS.VIEW_LEFT)
					MyUSBDevice_Left = usb;
				else
					MyUSBDevice_Right = usb;

				VIEWS currentView = SelectedParameterWindow;
				
				DeviceInfoClass deviceInfo = usb.GetDeviceInfo();
				DE90_Parameter_DataClass current = GetData(currentView);
				CheckDeviceResult result = current.CheckDevice(deviceInfo);
				ok = (result == CheckDeviceResult.OK);
	

				if (ok == true)
				{
					ok = false;
					ok = current.SendData(deviceInfo, options);

					if (ok == true)
					{
						if (EnableStatusFlag == true)
							MessageBox_valviRel(ResStrings.PARA_TEXT_SEND_DATA_OK, ResStrings.TEXT_EXPORT_USB, MessageBoxButton.OK);
					}
					else
					{
						MessageBox_valviRel(ResStrings.PARA_TEXT_SEND_DATA_ERROR, ResStrings.TEXT_EXPORT_USB, MessageBoxButton.OK);
					}
				}
				else
				{
					// Builds the failure text as two line breaks, the error heading, a line break,
					// the option label, and finally the failing option's name appended by the
					// switch.
					string msg;

					msg = "\n\r";
					msg += "\n\r";
					msg += ResStrings.TEXT_FEHLER + ":";
					msg += "\n\r";
					msg += ResStrings.TEXT_OPTION;
					switch (result)
					{
						// Unreachable while ok is false. Like the default branch, it replaces the
						// whole text with the generic invalid-device message.
						case CheckDeviceResult.OK:
							msg = ResStrings.PARA_TEXT_DEVICE_INVALID;
							break;
						case CheckDeviceResult.FAIL_DYN_FILTER:
							msg += ResStrings.TEXT_DYN_FILTER;
							break;
						case CheckDeviceResult.FAIL_FF62:
							msg += ResStrings.TEXT_FEUCHTESENSOR;
							break;
						case CheckDeviceResult.FAIL_FIRMWARE:
							msg += ResStrings.TEXT_FIRMWARE_UNSUPPORTED;
							break;
						case CheckDeviceResult.FAIL_INPUT:
							msg += ResStrings.TEXT_ANALOGINPUTS;
							break;
						case CheckDeviceResult.FAIL_MODBUS:
							msg += ResStrings.TEXT_MODBUS;
							break;
						case CheckDeviceResult.FAIL_RELAY:
							msg += ResStrings.TEXT_SWITCH_OUTPUTS;
							break;
						default:
							msg = ResStrings.PARA_TEXT_DEVICE_INVALID; 
							break;
					}

					MessageBox_valviRel(msg, ResStrings.TEXT_EXPORT_USB, MessageBoxButton.OK);

				}

			}
			else
			{
				MessageBox_valviRel(ResStrings.PARA_TEXT_NO_USB_FOUND, ResStrings.TEXT_EXPORT_USB, MessageBoxButton.OK);
			}

			return ok;
		}
		/// <summary>
		/// Reads only measuring values into the selected window's data after the same firmware
		/// check as ReadUSBData. It does not record the user or device, and shows no success box.
		/// It does not rebuild the tree.
		/// </summary>
		public bool ReadUSBMeasuring(USBItem usb)
		{
			bool ok = false;

			if (usb != null)
			{
				VIEWS view = SelectedParameterWindow;

				DeviceInfoClass devInfoClass = usb.GetDeviceInfo();

				ok = devInfoClass.IsFwSupported;
				if (ok == false)
				{
					string message1 = ResStrings.PARA_TEXT_CHECK_FW_MSG1;
					string message2 = ResStrings.PARA_TEXT_CHECK_FW_MSG2;
					ok = MessageBox.Show(message1 + " " + devInfoClass.FwRev + "\n\r" + message2, ResStrings.TEXT_IMPORT_USB, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
				}

				if (ok == true)
				{
					var data = GetData(view);

					// Clears the data's source before reading, as ReadUSBData does.
					data.SetSource(String.Empty);
					ok = data.ReadMeasuringValues(devInfoClass);
				}
			}
			else
			{
				MessageBox_valviRel(ResStrings.PARA_TEXT_NO_USB_FOUND, ResStrings.TEXT_IMPORT_USB, MessageBoxButton.OK);
			}

			return ok;
		}

		public void OnNewFileAction(VIEWS view)
		{
			MyModel.NewDocument(view);
		}
		/// <summary>
		/// Returns false when no window is selected. Otherwise it returns true when the selected
		/// data reports a non-zero access level.
		/// </summary>
		public bool OnSaveFileCanExecute()
		{
			bool result = false;
			VIEWS view = SelectedParameterWindow;

			if (view != VIEWS.VIEW_NON)
				result = GetData(view).GetAccess() != 0;
			return result;
		}

		/// <summary>
		/// Saves the selected window only when every parameter is within its limits. CheckAllLimits
		/// returns the first failing item through item, which is then shown in
		/// InvalidParameterMessageBox.
		/// </summary>
		public void OnMenuExportFileAction()
		{
			var data = GetData(SelectedParameterWindow);

			DE90_ParameterItem item;

			bool valid = data.CheckAllLimits(null, out item);

			if (valid == true)
			{
				bool ok = this.SaveCFGFile(unchecked((VIEWS)(-1)), string.Empty);
				if (ok == true)
					MessageBox_valviRel(ResStrings.PARA_TEXT_DATA_SAVE_OK, ResStrings.TEXT_DATA_SAVE, MessageBoxButton.OK);
				else
					MessageBox_valviRel(ResStrings.SAVE_FILE_ERROR, ResStrings.TEXT_DATA_SAVE, MessageBoxButton.OK);
			}
			else
				InvalidParameterMessageBox(ref data, item);
		}
		public bool OnMenuExportFileCanExecute()
		{
			return MyModel.DataValid(SelectedParameterWindow);
		}
		public bool OnMenuExportUSBCanExecute()
		{
			return MyModel.DataValid(SelectedParameterWindow);
		}

		/// <summary>
		/// The file holds a FileVersionClass followed by the DE90_Model. The model is read only
		/// when CompareFileVersion returns 0 or more; otherwise the result is false and MyModel is
		/// kept. Type lookup during loading goes through DocumentBinder. Any exception is traced
		/// and turns into false.
		/// </summary>
		public bool OpenDocument(string fname)
		{
			bool result = true;
			FileVersionClass fileVersion = new FileVersionClass();
			IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter() { Binder = new Utilities.DocumentBinder() };

			try
			{
				using (FileStream inStream = new FileStream(fname, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					fileVersion = (FileVersionClass)formatter.Deserialize(inStream);
					if (fileVersion.CompareFileVersion() >= 0)
					{
						// Replaces the whole model, so both windows are refreshed from it.
						MyModel = (DE90_Model)formatter.Deserialize(inStream);
						RefreshParameterWindow(VIEWS.VIEW_LEFT);
						RefreshParameterWindow(VIEWS.VIEW_RIGHT);
					}
					else
					{
						result = false;
					}
				}
			}
			catch (System.Exception ex)
			{
				Trace.WriteLine("OpenDocument: " + ex.Message);
				result = false;
			}

			return result;

		}
		/// <summary>
		/// Writes the version object, the model and then this view model in that order.
		/// FileMode.Create overwrites an existing file. OpenDocument reads back only the first two
		/// objects. Any exception is traced and returns false.
		/// </summary>
		public bool SaveDocument(string fname)
		{
			bool result = true;

			FileVersionClass fileVersion = new FileVersionClass();
			var dataLeft =   GetData(VIEWS.VIEW_LEFT);
			var dataRight =  GetData(VIEWS.VIEW_RIGHT);

			IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

			try
			{
				using (FileStream outStream = new FileStream(fname, FileMode.Create, FileAccess.Write))
				{
					formatter.Serialize(outStream, fileVersion);
					formatter.Serialize(outStream, MyModel);

					formatter.Serialize(outStream, this);

					outStream.Close();
				}
			}
			catch (System.Exception e)
			{
				result = false;
				Trace.WriteLine("SaveDocument: " + e.Message);
			}

			return result;
		}
		#endregion

		#region events

		/// <summary>
		/// Searches only the currently selected window's grid.
		/// </summary>
		public void OnButtonSearchAction(object parameter, string searchString)
		{
			SeachTextInDataGrid(searchString, SelectedParameterWindow);
		}
		#endregion


		#region private methods

		/// <summary>
		/// In case that a parameter is invalid, show the message box
		/// </summary>
		/// <param name="data"></param>
		/// <param name="parm_fail"></param>
		public void InvalidParameterMessageBox(ref DE90_Parameter_DataClass data, DE90_ParameterItem parm_fail)
		{
			ErrorStatus xx;
			// The error status from GetDisplayValue is not checked. The message shows the
			// parameter name and its current display value.
			string value = data.GetDisplayValue(parm_fail.ParameterIndex, out xx);
			string message = ResStrings.INVALID_PARAMETER_MSG1 + parm_fail.GetName() + System.Environment.NewLine + ResStrings.INVALID_PARAMETER_MSG2 + value + System.Environment.NewLine + System.Environment.NewLine + ResStrings.INVALID_PARAMETER_MSG3;
			MessageBox_valviRel(message, ResStrings.INVALID_PARAMETER_TITLE, MessageBoxButton.OK);
		}

		/// <summary>
		/// Shows a modal message through dialogService and returns the dialog's Result. Callers
		/// read checkBox1Checked from it to decide whether to store passwords. Both checkbox texts
		/// default to empty.
		/// </summary>
		private MyDialogResult MessageBox_valviRel(string text, string title, MessageBoxButton buttons, string checkBox1Text = "",  string checkBox2Text = "")
		{
			MessageBoxDialogViewModel messageBoxStandardViewModel = new MessageBoxDialogViewModel();
			messageBoxStandardViewModel.MessageBoxText = text;
			messageBoxStandardViewModel.Message = title;
			messageBoxStandardViewModel.Buttons = buttons;
			messageBoxStandardViewModel.CheckBox1Text = checkBox1Text;
			messageBoxStandardViewModel.CheckBox2Text = checkBox2Text;
			messageBoxStandardViewModel.CheckBox1Text = checkBox1Text;
			messageBoxStandardViewModel.CheckBox2Text = checkBox2Text;

			dialogService.ShowDialog(this, messageBoxStandardViewModel);
			return messageBoxStandardViewModel.Result;
		}
		/// <summary>
		/// Accepts only three dot-separated groups of digits with 7, 2 and 3 characters. For
		/// example, "1234567.12.123" passes, while "1234567.1.123", null and an empty string fail.
		/// char.IsDigit also accepts non-ASCII Unicode digits.
		/// </summary>
		private  bool CheckFormatSerial(string sn_str)
		{
			bool format = !string.IsNullOrEmpty(sn_str);

			if (format)
			{
				string[] parts = sn_str.Split('.');
				format = (parts.Length == 3);
				if (format)
				{
					foreach (string part in parts)
					{
						foreach (char ch in part)
							format &= char.IsDigit(ch);
					}
					format &= (parts[0].Length == 7);
					format &= (parts[1].Length == 2);
					format &= (parts[2].Length == 3);
				}
			}

			return format;
		}
		/// <summary>
		/// Vergleichen ob die Seriennummer die richtige ist.
		/// </summary>
		/// <param name="view"></param>
		/// <param name="serialNumber"></param>
		/// <returns></returns>
		public bool CheckRecoveryData(VIEWS view, string serialNumber)
		{
			// A serial number that is badly formatted is rejected before comparison. The stored
			// number is then compared case-insensitively through ToUpper.
			bool ok = CheckFormatSerial(serialNumber);
			if (ok)
			{
				ok = MyModel.GetParameterData(view).SerialNumber.ToUpper() == serialNumber.ToUpper();
			}

			return ok;
		}
		/// <summary>
		/// Builds the cloud path from the serial's first two and four characters. For
		/// "1234567.12.123" it gives "/AB12xx/AB1234xx/1234567.12.123.dat". A serial of 2 or 3
		/// characters yields only the first segment, and a shorter one an empty string.
		/// </summary>
		private string Serial2CloudUrl(string sn)
		{
			string url = "";

			if (sn.Length >= 2)
			{
			   url = url + "/AB" + sn.Substring(0, 2) + "xx";
			}
			if (sn.Length >= 4)
			{
			   url = url +  "/AB" + sn.Substring(0, 4) + "xx" ;
			   url = url + "/" + sn + ".dat";
			}

			return url;
		}
		/// <summary>
		/// Downloads the device file for a well-formed serial number and converts it into the given
		/// view's parameters through MyModel.Data2Parameter. It leaves the selection and the tree
		/// as they are, and shows no dialog. Any failed step returns false.
		/// </summary>
		public bool ReadFromCloud(VIEWS view, string serialNumber)
		{

			bool result = CheckFormatSerial(serialNumber);
			DataBufferClass data = new DataBufferClass();
			if (result)
			{
				string url = Serial2CloudUrl(serialNumber);

				NextCloudClient   client = new NextCloudClient();
				result = client.Download(url, ref data);

				if(result)
				{
					result = MyModel.Data2Parameter(view, ref data);

				}
			}

			return result;
		}
		#endregion
	}
}
