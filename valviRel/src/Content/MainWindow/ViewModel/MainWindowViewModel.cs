/*
 * Main window view model of a WPF MVVM Light application. It loads device parameter sets from USB
 * devices, from files or from built-in offline reference files, shows them in a left and a right
 * parameter window, runs live measurement and drives a device recovery. Each ribbon and menu entry
 * is a RelayCommand built in the constructor, and most actions hand off to MainModel or to
 * parameter and real-time view models obtained from the service locator. Shared state lives in
 * MainModel, the static LoginUserClass, RealTimeStatusClass and Application_Settings.Settings, not
 * in this class. A one-second DispatcherTimer, started when the window has loaded, re-queries
 * command availability, offers the login dialog on its first tick if nobody is logged in, and
 * refreshes the clock and the real-time headers.
 */
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Infragistics.Themes;
using Infragistics.Windows.DockManager;
using valviRel.common_lib.Model;
using static valviRel.common_lib.Model.enums;
using valviRel.common_lib.Model.RealTimeUserControl;
using valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.de90_support_lib.Content.RealTimeUserControl.ViewModel;
using valviRel.de90_support_lib.Model;
using valviRel.DeviceInfo;
using valviRel.Dialogs;
using valviRel.Dialogs.InfoAboutDialog;
using valviRel.Dialogs.ListViewDialog;
using valviRel.Dialogs.LoginDialog;
using valviRel.Dialogs.LoginDialog_valviRel;
using valviRel.Dialogs.MessageBoxDialog;
using valviRel.Dialogs.MessageBoxDialog_3Buttons;
using valviRel.Dialogs.MessageBoxDialog_Recovery;
using valviRel.Dialogs.OptionsDialog;
using valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.ea1x_support_lib.Content.RealTimeUserControl.ViewModel;
using valviRel.ea1x_support_lib.Model;
using valviRel.Model;
using valviRel.UserAuthentification;
using valviRel.Utilities.ProgressBarUserControl.ViewModel;
using valviRel.ViewModel;
using MvvmDialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using static valviRel.Application_Settings.Settings;
using static valviRel.DeviceInfo.SupportedDevices;
using static valviRel.UserAuthentification.UserAuthentication;
using ServiceLocator = CommonServiceLocator.ServiceLocator;
using Button = System.Windows.Controls.Button;
using Touch_UserGroups_DataClass = valviRel.ea1x_support_lib.Model.Touch_UserGroups_DataClass;   // de90_support_lib holds a copy

namespace valviRel.Content.MainWindow.ViewModel
{
    /// <summary>
    /// Most getters here compute their value from MyModel, the logged-in user and the stored
    /// settings rather than caching it. Their values therefore reach the view only when
    /// RaisePropertyChanged runs for them, which happens largely through UpdateCanExecuteChanged on
    /// each timer tick.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// Dialog service passed to the constructor and handed on to MainModel. Every MvvmDialogs
        /// dialog in this class is shown through it, and a true result from ShowDialog is what the
        /// callers treat as confirmation.
        /// </summary>
        private readonly IDialogService dialogService;
        /// <summary>
        /// Drives DoTimerEvent once per second on the UI thread. It is created and started only in
        /// OnMainWindowLoadedAction, so nothing is refreshed periodically before the window has
        /// loaded.
        /// </summary>
        private DispatcherTimer _timer1;

        /// <summary>
        /// Holds the shared application state: user class, active device, view class and window
        /// contents. It is created in the constructor and replaced by the stored instance when
        /// OpenDocument reads a compatible document.
        /// </summary>
        private MainModel MyModel;
        private ea1x_support_lib.Model.FileVersionClass MyFileVersion = new ea1x_support_lib.Model.FileVersionClass();

        /// <summary>
        /// While this is true and nobody is logged in, DoTimerEvent opens the login dialog. It is
        /// set to false at the end of the first DoTimerEvent call.
        /// </summary>
        private bool FirstLoopFlag = true;

        /// <summary>
        /// The operation-mode combo box index equals the enum's underlying value, from
        /// BETRIEB_ANZEIGE = 0 to SYSTEM_CONFIG = 4. That index is what Settings.OperationMode
        /// stores.
        /// </summary>
        public enum OPERATION_MODES
        {
            BETRIEB_ANZEIGE,
            BETRIEB_STEUERUNG,
            FEHLER_WARTUNG,
            INBETRIEBNAHME,
            SYSTEM_CONFIG
        };
        /// <summary>
        /// Resource keys for the mode label. Only the measuring mode (0) and the parameter mode (4)
        /// have entries, so ComboBox_SelectedIndex_OperationMode may only be set to 0 or 4. Any
        /// other index has no key, and the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        Dictionary<OPERATION_MODES, String> OperationModeStrings = new Dictionary<OPERATION_MODES, String>
        {
            { OPERATION_MODES.BETRIEB_ANZEIGE, "Messwerte" },
            { OPERATION_MODES.SYSTEM_CONFIG, "Parametrierung" }
        };
        /// <summary>
        /// Icon strings for the same two modes. They are looked up with the same index and so carry
        /// the same 0-or-4 restriction.
        /// </summary>
        Dictionary<OPERATION_MODES, String> OperationModeIcons = new Dictionary<OPERATION_MODES, String>
        {
            { OPERATION_MODES.BETRIEB_ANZEIGE, "N" },
            { OPERATION_MODES.SYSTEM_CONFIG, "r" }
        };

        /// <summary>
        /// Binds each command to its Action method and, where one is given, to its CanExecute
        /// method; a RelayCommand without a CanExecute is always enabled. User, settings, theme and
        /// timer setup all wait for OnMainWindowLoadedCommand.
        /// </summary>
        public MainWindowViewModel(IDialogService dialogService)
        {
            this.dialogService = dialogService;

            MyModel = new MainModel(this.dialogService);

            MyConnectedUSBDevices.MyUSBDetector.DeviceAttached += _EA1x_detector_DeviceAttached;
            MyConnectedUSBDevices.MyUSBDetector.DeviceRemoved += _EA1x_detector_DeviceRemoved;

            OnMainWindowLoadedCommand = new RelayCommand(OnMainWindowLoadedAction);
            WindowClosingCommand = new RelayCommand(WindowClosingAction);
            OnActionButtonSearchClickCommand = new RelayCommand<object>((param) => OnActionButtonSearchClickAction(param));
            MenuUserSettingsCommand = new RelayCommand(MenuUserSettingsAction, MenuUserSettingsCanExecute);
            MenuUserSystemLockCommand = new RelayCommand(MenuUserSystemLockAction, MenuUserSystemLockCanExecute);
            MenuUserLogutChangeUserCommand = new RelayCommand(MenuUserLogoutChangedUserAction, MenuUserLogoutChangedUserCanExecute);
            MenuUserLogoutExitCommand = new RelayCommand(MenuUserLogoutExitAction, MenuUserLogoutExitCanExecute);
            MenuAnsichtLayoutSaveCommand = new RelayCommand<object>((param) => MenuAnsichtLayoutSaveAction(param), (can => true));
            MenuAnsichtLayoutLoadCommand = new RelayCommand<object>((param) => MenuAnsichtLayoutLoadAction(param), (can => true));
            MenuAnsichtLayoutResetCommand = new RelayCommand<object>((param) => MenuAnsichtLayoutResetAction(param), (can => MenuAnsichtLayoutResetCanExecute()));
            OnButtonSystemMenuCommand = new RelayCommand(OnButtonSystemMenuAction, OnButtonSystemMenuCanExecute);
            OnButtonOperationModeCommand = new RelayCommand(OnButtonOperationMenuAction, OnButtonOperationMenuCanExecute);
            OnButtonSimulationCommand = new RelayCommand(OnButtonSimulationAction, OnButtonSimulationCanExecute);
            OnButtonRescanCommand = new RelayCommand(OnButtonRescanAction, OnButtonRescanCanExecute);
            OnButtonImportCommand = new RelayCommand(OnButtonImportAction, OnButtonImportCanExecute);
            OnButtonArrangeWorkspaceCommand = new RelayCommand(OnButtonArrangeWorkspaceAction, OnButtonArrangeWorkspaceCanExecute);
            OnButtonInfoCommand = new RelayCommand(OnButtonInfoAction, OnButtonInfoCanExecute);
            OnButtonWikiCommand = new RelayCommand(OnButtonWikiAction, OnButtonWikiCanExecute);
            OnButtonSearchCommand = new RelayCommand<object>(OnButtonSearchAction);
            OnButtonDialogCommand = new RelayCommand(OnButtonDialogAction, OnButtonDialogCanExecute);
            OnButtonClockCommand = new RelayCommand(OnButtonClockAction, OnButtonClockCanExecute);
            OnButtonUserManagementCommand = new RelayCommand(OnButtonUserManagementAction, OnButtonUserManagementCanExecute);
            OnPageSetupCommand = new RelayCommand(OnPageSetupAction, OnPageSetupCanExecute);
            OnPrintingCommand = new RelayCommand(OnPrintingAction, OnPrintingCanExecute);
            OnRecoveryCommand = new RelayCommand(OnRecoveryAction, OnRecoveryCanExecute);
            OnNewFileCommand = new RelayCommand(OnNewFileAction, OnNewFileCanExecute);
            OnNewFileRightWindowCommand = new RelayCommand(OnNewFileRightWindowAction, OnNewFileRightWindowCanExecute);
            OnOpenFileCommand = new RelayCommand(OnOpenFileAction, OnOpenFileCanExecute);
            OnSaveFileCommand = new RelayCommand(OnSaveFileAction, OnSaveFileCanExecute);
            OnMenuImportFileCommand = new RelayCommand(OnMenuImportFileAction, OnMenuImportFileCanExecute);
            OnMenuImportUSBCommand = new RelayCommand(OnMenuImportUSBAction, OnMenuImportUSBCanExecute);
            OnButtonExportCommand = new RelayCommand(OnButtonExportAction, OnButtonExportCanExecute);
            OnMenuExportFileCommand = new RelayCommand(OnMenuExportFileAction, OnMenuExportFileCanExecute);
            OnMenuExportUSBCommand = new RelayCommand(OnMenuExportUSBAction, OnMenuExportUSBCanExecute);
            OnImportHistoryCommand = new RelayCommand(OnImportHistoryAction, OnImportHistoryCanExecute);
            OnApplicationCloseCommand = new RelayCommand(OnApplicationCloseAction);
            OnInfoAboutCommand = new RelayCommand(OnInfoAboutAction);
            OnClickSWTestingTest1Command = new RelayCommand(OnClickSWTestingTest1Action);
            OnClickSWTestingTest2Command = new RelayCommand(OnClickSWTestingTest2Action);
            OnShowHelpCommand = new RelayCommand(OnShowHelpAction, OnShowHelpCanExecute);
            OnShowSoftwareDokumentationCommand = new RelayCommand(OnShowSoftwareDokumentationAction, OnShowSoftwareDokumentationCanExecute);
            OnMenuRealTimeCommand = new RelayCommand(OnMenuRealTimeAction, OnMenuRealTimeCanExecute);
            OnMenuRealTimeDE90Command = new RelayCommand(OnMenuRealTimeDE90Action, OnMenuRealTimeDE90CanExecute);
            OnMenuSystemConfigCommand = new RelayCommand(OnMenuSystemConfigAction, OnMenuSystemConfigCanExecute);
            OnButtonOnlineStartCommand = new RelayCommand(OnButtonOnlineStartAction, OnButtonOnlineStartCanExecute);
            OnButtonOnlinePauseCommand = new RelayCommand(OnButtonOnlinePauseAction, OnButtonOnlinePauseCanExecute);
            OnButtonOfflineCommand = new RelayCommand(OnButtonOfflineAction, OnButtonOfflineCanExecute);
            OnOfflineData_DE90_Command = new RelayCommand(OnOfflineData_DE90_Action, OnOfflineData_DE90_CanExecute);
            OnOfflineData_DE91_Command = new RelayCommand(OnOfflineData_DE91_Action, OnOfflineData_DE91_CanExecute);
            OnOfflineData_DD90_Command = new RelayCommand(OnOfflineData_DD90_Action, OnOfflineData_DD90_CanExecute);
            OnOfflineData_FT90_Command = new RelayCommand(OnOfflineData_FT90_Action, OnOfflineData_FT90_CanExecute);
            OnOfflineData_EA15_Command = new RelayCommand(OnOfflineData_EA15_Action, OnOfflineData_EA15_CanExecute);
            OnOfflineData_EA16_Command = new RelayCommand(OnOfflineData_EA16_Action, OnOfflineData_EA16_CanExecute);
            OnMenuDynFilterCommand = new RelayCommand(OnMenuDynFilterAction, OnMenuDynFilterCanExecute);
        }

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

        /// <summary>
        /// Pass-through to MyModel.ActiveDeviceType. Login, recovery and USB reads all change the
        /// same value that MenuUserHeaderText and the offline-data CanExecute checks read.
        /// </summary>
        private DeviceList ActiveDeviceType
        {
            get { return MyModel.ActiveDeviceType; }
            set { MyModel.ActiveDeviceType = value; }
        }


        /// <summary>
        /// Always returns the current clock time. The view only sees a new value when DoTimerEvent
        /// raises the change each second.
        /// </summary>
        public DateTime CurrentTime { get { return DateTime.Now; } }
        /// <summary>
        /// Timer callback. It first refreshes command availability here and in MyModel, so the
        /// login prompt and the headers work on current state. It then updates the clock and the
        /// real-time header texts.
        /// </summary>
        private void DoTimerEvent()
        {

            UpdateCanExecuteChanged();
            MyModel.UpdateCanExecuteChanged();

            // On the first tick an anonymous session gets the login dialog, through the same path
            // as the user-management button.
            if (!LoginUserClass.IsLogin && FirstLoopFlag)
            {
                OnButtonUserManagementAction();
            }
            // Cleared whatever the login outcome, so once this call returns, a cancelled prompt is
            // not offered again by the timer.
            FirstLoopFlag = false;


            RaisePropertyChanged(() => CurrentTime);
            UpdateRealTimeHeader();
        }

        /// <summary>
        /// Builds three header strings for the real-time view that matches MyModel.ActiveViewClass:
        /// the middle one is the measuring state, the right one the logger file name, and the left
        /// one the device key of the selected parameter window. For any other view class neither
        /// real-time view is touched.
        /// </summary>
        private void UpdateRealTimeHeader()
        {
            string timer_str;
            var MyParameterVM = ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();

            timer_str = (Localisation.Properties.ResStrings.TEXT_MESSUNG + ": ");
            // Example: RT_PAUSED gives the TEXT_MESSUNG text, a colon, a space and the TEXT_PAUSE
            // text. RT_NO_RT blanks the string, so the middle header becomes empty. A status
            // outside these four cases keeps only the prefix.
            switch (RealTimeStatusClass.RealTimeStatus)
            {
                case REAL_TIME_STATUS.RT_NO_RT:
                    timer_str = "";
                    break;
                case REAL_TIME_STATUS.RT_STOPED:
                    timer_str += Localisation.Properties.ResStrings.TEXT_STOP;
                    break;
                case REAL_TIME_STATUS.RT_PAUSED:
                    timer_str += Localisation.Properties.ResStrings.TEXT_PAUSE;
                    break;
                case REAL_TIME_STATUS.RT_ACTIVE:
                    timer_str += Localisation.Properties.ResStrings.TEXT_AKTIV;
                    break;
            }

            // The DE90 branch writes to the DE90 real-time view and takes the device key from the
            // DE90 parameter view model fetched above.
            if (MyModel.ActiveViewClass == ViewClassList.DE90)
            {
                #region DE90 HeaderText
                var MyRealTimeVM = ServiceLocator.Current.GetInstance<DE90_RealTimeUserControlViewModel>();

                MyRealTimeVM.RealTimeWindowHeaderMiddle = timer_str;

                // timer_str is reused: once the middle header has been assigned, it is rebuilt as
                // the log-file line.
                timer_str = (Localisation.Properties.ResStrings.TEXT_LOG_DATEI + ": ");
                timer_str += MyRealTimeVM.LoggerFilename;

                MyRealTimeVM.RealTimeWindowHeaderRight = timer_str;


                // GetData can return null for a window without data. The left header then keeps
                // its previous text instead of being cleared.
                DE90_Parameter_DataClass de90_data = MyParameterVM.GetData(MyParameterVM.SelectedParameterWindow);
                if (de90_data != null)
                {
                    MyRealTimeVM.RealTimeWindowHeaderLeft = de90_data.DeviceKey;
                }
                #endregion
            }
            else if (MyModel.ActiveViewClass == ViewClassList.EA1x)
            {
                #region EA1x HeaderText
                // EA1x counterpart of the same three headers, taking the device key from the EA1x
                // parameter view model.
                var MyRealTimeVM = ServiceLocator.Current.GetInstance<EA1x_RealTimeUserControlViewModel>();
                var MyEA1xParameterVM = ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();
                Touch_Parameter_DataClass ea1x_data;

                MyRealTimeVM.RealTimeWindowHeaderMiddle = timer_str;

                timer_str = (Localisation.Properties.ResStrings.TEXT_LOG_DATEI + ": ");
                timer_str += MyRealTimeVM.LoggerFilename;

                MyRealTimeVM.RealTimeWindowHeaderRight = timer_str;

                ea1x_data = MyEA1xParameterVM.GetData(MyEA1xParameterVM.SelectedParameterWindow);
                if (ea1x_data != null)
                {
                    MyRealTimeVM.RealTimeWindowHeaderLeft = ea1x_data.DeviceKey;
                }
                #endregion
            }
        }

        #region public ICommand-Anschlüsse

        /// <summary>
        /// Lets the login validation methods, which receive a MainWindowViewModel argument, show
        /// their dialogs through the same service.
        /// </summary>
        public IDialogService GetDialogService()
        {
            return (dialogService);
        }

        #region Ansicht
        /// <summary>
        /// The getter asks MyModel whether the left parameter window has content. The setter
        /// ignores its value and only raises the change, so assigning anything just makes the view
        /// re-read the getter.
        /// </summary>
        public bool VisibleLeft
        {
            get { return (MyModel.Visible(VIEWS.LEFT)); }
            set
            {
                RaisePropertyChanged(() => VisibleLeft);
            }
        }

        /// <summary>
        /// Same pattern as VisibleLeft, for the right window. The dyn-filter command and its
        /// CanExecute are blocked while this is true.
        /// </summary>
        public bool VisibleRight
        {
            get { return (MyModel.Visible(VIEWS.RIGHT)); }
            set
            {
                RaisePropertyChanged(() => VisibleRight);
            }
        }
        /// <summary>
        /// True only in the parameter mode (index 4) with a DE90-level user. Printing uses it to
        /// choose the DE90 print path, and the dyn-filter command uses it for availability.
        /// </summary>
        public bool IsDE90Active
        {
            get { return (ComboBox_SelectedIndex_OperationMode == (int)OPERATION_MODES.SYSTEM_CONFIG) && (MyModel.UserClass == UserAuthentication.UserClassesListe.Level_DE90); }
        }
        /// <summary>
        /// Parameter panels depend on both the mode and the user class. In mode 4 an EA1x-level
        /// user sees this panel, a DE90-level user sees the DE90 panel, and any other class sees
        /// neither.
        /// </summary>
        public bool EA1x_ParameterWindowVisible
        {
            get
            {
                bool visible = false;

                if (ComboBox_SelectedIndex_OperationMode == (int)OPERATION_MODES.SYSTEM_CONFIG)
                {
                    visible = (MyModel.UserClass == UserAuthentication.UserClassesListe.Level_EA1x);
                }

                return visible;
            }
        }
        public bool DE90_ParameterWindowVisible
        {
            get
            {
                bool visible = false;

                if (ComboBox_SelectedIndex_OperationMode == (int)OPERATION_MODES.SYSTEM_CONFIG)
                {
                    visible = (MyModel.UserClass == UserAuthentication.UserClassesListe.Level_DE90);
                }

                return visible;
            }

        }
        /// <summary>
        /// The real-time panels mirror the parameter panels, but for BETRIEB_ANZEIGE (index 0).
        /// </summary>
        public bool DE90_RealTimeWindowVisibility
        {
            get
            {
                return ((ComboBox_SelectedIndex_OperationMode == (int)OPERATION_MODES.BETRIEB_ANZEIGE) && (MyModel.UserClass == UserAuthentication.UserClassesListe.Level_DE90));
            }

        }
        public bool EA1x_RealTimeWindowVisibility
        {
            get
            {
                return ((ComboBox_SelectedIndex_OperationMode == (int)OPERATION_MODES.BETRIEB_ANZEIGE) && (MyModel.UserClass == UserAuthentication.UserClassesListe.Level_EA1x));
            }

        }
        /// <summary>
        /// True when none of the four panels is shown: in any mode other than 0 and 4, or in those
        /// modes with a user class that is neither EA1x nor DE90 level. The dyn-filter command
        /// treats this state like the DE90 parameter mode.
        /// </summary>
        public bool IsNoDataView
        {
            get
            {
                return (!(EA1x_ParameterWindowVisible | DE90_ParameterWindowVisible | DE90_RealTimeWindowVisibility | EA1x_RealTimeWindowVisibility));
            }
        }
        public bool IsEA1xActive
        {
            get { return (ComboBox_SelectedIndex_OperationMode == (int)OPERATION_MODES.SYSTEM_CONFIG) && (MyModel.UserClass == UserAuthentication.UserClassesListe.Level_EA1x); }
        }
        #endregion Ansicht

        #region Menu Layout
        public RelayCommand<object> MenuAnsichtLayoutSaveCommand { get; }
        public RelayCommand<object> MenuAnsichtLayoutLoadCommand { get; }
        public RelayCommand<object> MenuAnsichtLayoutResetCommand { get; }

        /// <summary>
        /// Expects the XamDockManager itself as the command parameter. The layout is written to
        /// Test1.iTL, a relative name resolved against the process working directory, and
        /// FileMode.Create overwrites an existing file.
        /// </summary>
        public void MenuAnsichtLayoutSaveAction(object obj)
        {
            XamDockManager xamDockManager = obj as XamDockManager;
            using (FileStream fileStream = new FileStream("Test1.iTL", FileMode.Create, FileAccess.Write))
            {
                xamDockManager.SaveLayout(fileStream);
            }
        }

        public bool MenuAnsichtLayoutSaveCanExecute(object obj)
        {
            return true;
        }
        /// <summary>
        /// Reads the same Test1.iTL. FileMode.Open throws FileNotFoundException when that file does
        /// not exist.
        /// </summary>
        private void MenuAnsichtLayoutLoadAction(object obj)
        {
            XamDockManager xamDockManager = obj as XamDockManager;
            using (FileStream fileStream = new FileStream("Test1.iTL", FileMode.Open, FileAccess.Read))
            {
                xamDockManager.LoadLayout(fileStream);
            }
        }

        private bool MenuAnsichtLayoutLoadCanExecute()
        {
            return true;
        }

        private void MenuAnsichtLayoutResetAction(object obj)
        {

        }

        /// <summary>
        /// The reset command is enabled only while the file named by ResetLayoutFilename in the
        /// settings exists. File.Exists also returns false for a null or inaccessible path.
        /// </summary>
        private bool MenuAnsichtLayoutResetCanExecute()
        {
            return File.Exists(ResetLayoutFilename);
        }




        #endregion


        #endregion

        #region public ICommand OnShowHelpCommand

        public RelayCommand OnShowHelpCommand { get; }
        /// <summary>
        /// Starts the help file stored next to the executing assembly. Its name comes from the
        /// localised resource PATH_HELP_FILE, so the file depends on the current language.
        /// </summary>
        private void OnShowHelpAction()
        {
            string help_file = Localisation.Properties.ResStrings.PATH_HELP_FILE;
            // For a root folder GetParent returns null. The ?. then yields null, which the
            // concatenation treats as empty, leaving a path that starts with a backslash.
            string full_path = Directory.GetParent(Assembly.GetExecutingAssembly().Location)?.ToString() + "\\" + help_file;

            Process process = new Process();
            process.StartInfo.FileName = full_path;
            process.Start();
        }

        /// <summary>
        /// Builds the same path as the action, so the command is disabled while that file is
        /// missing.
        /// </summary>
        private bool OnShowHelpCanExecute()
        {
            string help_file = Localisation.Properties.ResStrings.PATH_HELP_FILE;

            return File.Exists(Directory.GetParent(Assembly.GetExecutingAssembly().Location)?.ToString() + "\\" + help_file);
        }

        #endregion

        #region public ICommand OnShowSoftwareDokumentationCommand

        public RelayCommand OnShowSoftwareDokumentationCommand { get; }
        /// <summary>
        /// Opens the software documentation named by Settings.SoftwareDocFilePath, relative to the
        /// assembly folder.
        /// </summary>
        private void OnShowSoftwareDokumentationAction()
        {
            string full_path = Directory.GetParent(Assembly.GetExecutingAssembly().Location)?.ToString() + "\\" + Application_Settings.Settings.SoftwareDocFilePath;

            Process process = new Process();
            process.StartInfo.FileName = full_path;
            process.Start();
        }

        /// <summary>
        /// Available only to a manufacturer login and only while the file exists. ManufacturerLogin
        /// is refreshed at load and after each user-management dialog.
        /// </summary>
        private bool OnShowSoftwareDokumentationCanExecute()
        {
            bool manufacturer = ManufacturerLogin;
            string full_path = Directory.GetParent(Assembly.GetExecutingAssembly().Location)?.ToString() + "\\" + Application_Settings.Settings.SoftwareDocFilePath;

            return (manufacturer && File.Exists(full_path));
        }

        #endregion

        #region public ICommand OnMenuRealTimeCommand

        public RelayCommand OnMenuRealTimeCommand { get; }
        /// <summary>
        /// If measuring is not ready, this first offers a USB import with the default device filter
        /// described at SelectUSBDevice, then checks again. The switch to the measuring view
        /// happens only if the import made the data ready, so cancelling the device dialog leaves
        /// the mode unchanged.
        /// </summary>
        private void OnMenuRealTimeAction()
        {
            if (!IsDataForMeasuringReady)
            {
                ImportUSB(null);
            }
            if (IsDataForMeasuringReady)
            {
                ComboBox_SelectedIndex_OperationMode = (int)OPERATION_MODES.BETRIEB_ANZEIGE;
            }
        }

        /// <summary>
        /// Requires a login and data that is already ready for measuring.
        /// </summary>
        private bool OnMenuRealTimeCanExecute()
        {
            return (LoginUserClass.IsLogin && IsDataForMeasuringReady);
        }

        #endregion

        #region public ICommand OnMenuRealTimeDE90Command

        public RelayCommand OnMenuRealTimeDE90Command { get; private set; }
        /// <summary>
        /// Same flow as OnMenuRealTimeAction, but with an explicit device filter for the import.
        /// EA15 and EA16 are added to the list only when the EA1x real-time view setting is on, and
        /// that setting is reset to false on every window load.
        /// </summary>
        private void OnMenuRealTimeDE90Action()
        {
            if (!IsDataForMeasuringReady)
            {
                if (Application_Settings.Settings.EA1x_ReadlTimeView)
                {
                    ImportUSB(new string[] { "DE90", "FT90", "DE91", "EA15", "EA16", "DD90", "DD95" });
                }
                else
                {
                    ImportUSB(new string[] { "DE90", "FT90", "DE91", "DD90", "DD95" });
                }
            }
            if (IsDataForMeasuringReady)
            {
                ComboBox_SelectedIndex_OperationMode = (int)OPERATION_MODES.BETRIEB_ANZEIGE;
            }
        }

        /// <summary>
        /// Only a login is required, because the action imports data itself when needed.
        /// </summary>
        private bool OnMenuRealTimeDE90CanExecute()
        {
            return (LoginUserClass.IsLogin);
        }

        /// <summary>
        /// Decides whether live measuring can start. Base rule: the user class is DE90 level; with
        /// the EA1x real-time view setting on, any class other than the enum default counts. If a
        /// parameter window is selected, its DE90 data must also not have OfflineModus set.
        /// Example: a DE90 user with the left window selected and OfflineModus set on its data
        /// gives false, so the real-time commands offer a USB import first.
        /// </summary>
        private bool IsDataForMeasuringReady
        {
            get
            {
                bool ready = (MyModel.UserClass == UserAuthentication.UserClassesListe.Level_DE90);

                if (Application_Settings.Settings.EA1x_ReadlTimeView)
                {
                    ready = (MyModel.UserClass != default(UserAuthentication.UserClassesListe));
                }

                // With no window selected the offline check is skipped and the user-class result
                // stands. The DE90 view model is consulted even when the EA1x setting admitted
                // another user class.
                VIEWS view = MyModel.SelectedParameterWindow();
                if (ready && (view != VIEWS.NON))
                {
                    var DE90_ParameteringUserControlVM = ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();
                    // GetData must return data for a selected window here, because its result is
                    // dereferenced directly. &= keeps ready false once it is false.
                    ready &= !DE90_ParameteringUserControlVM.GetData(view).OfflineModus;
                }
                return ready;
            }
        }

        #endregion

        #region public ICommand OnMenuSystemConfigCommand

        public RelayCommand OnMenuSystemConfigCommand { get; private set; }
        /// <summary>
        /// Switches to the parameter view. The setter writes the mode to the settings and raises
        /// the dependent visibility properties.
        /// </summary>
        private void OnMenuSystemConfigAction()
        {
            ComboBox_SelectedIndex_OperationMode = (int)OPERATION_MODES.SYSTEM_CONFIG;
        }

        private bool OnMenuSystemConfigCanExecute()
        {
            return (true);
        }

        #endregion

        #region public ICommand OnButtonOnlineStartCommand

        public RelayCommand OnButtonOnlineStartCommand { get; private set; }
        /// <summary>
        /// Dispatches on the active view class. For any other class nothing starts and the status
        /// stays as it was.
        /// </summary>
        private void OnButtonOnlineStartAction()
        {
            switch (MyModel.ActiveViewClass)
            {
                case ViewClassList.EA1x:
                    OnlineStartAction_EA1x();
                    break;
                case ViewClassList.DE90:
                    OnlineStartAction_DE90();
                    break;
            }
        }

        /// <summary>
        /// Starts interval reading for the data in the selected EA1x parameter window, using the
        /// USB device recorded as that data's source, then marks measuring active. With no window
        /// selected nothing happens and the status is unchanged.
        /// </summary>
        private void OnlineStartAction_EA1x()
        {
            var EA1x_ParameteringUserControlVM = ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();
            VIEWS view = EA1x_ParameteringUserControlVM.SelectedParameterWindow;

            if (view != VIEWS.NON)
            {
                Touch_Parameter_DataClass ea1x_data = EA1x_ParameteringUserControlVM.GetData(view);
                USBItem usb = ea1x_data.GetSourceUSBDevice();

                ServiceLocator.Current.GetInstance<EA1x_RealTimeUserControlViewModel>().IntervallTimer_Start(ea1x_data, usb, -1L);
                // The status is shared through RealTimeStatusClass. The pause and stop buttons and
                // the measuring header read it on the next timer tick.
                RealTimeStatusClass.RealTimeStatus = REAL_TIME_STATUS.RT_ACTIVE;
            }
        }

        private void OnlineStartAction_DE90()
        {
            var DE90_ParameteringUserControlVM = ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();
            VIEWS view = DE90_ParameteringUserControlVM.SelectedParameterWindow;

            if (view != VIEWS.NON)
            {
                DE90_Parameter_DataClass de90_data = DE90_ParameteringUserControlVM.GetData(view);
                USBItem usb = de90_data.GetSourceUSBDevice();

                ServiceLocator.Current.GetInstance<DE90_RealTimeUserControlViewModel>().IntervallTimer_Start(de90_data, usb, -1L);
                RealTimeStatusClass.RealTimeStatus = REAL_TIME_STATUS.RT_ACTIVE;
            }
        }

        /// <summary>
        /// Enabled only in the measuring view, while measuring is stopped and MyModel allows
        /// real-time work for no particular window. RT_STOPED is the status that
        /// OnButtonOfflineAction sets.
        /// </summary>
        private bool OnButtonOnlineStartCanExecute()
        {
            bool can_execute = false;

            switch (MyModel.ActiveViewClass)
            {
                case ViewClassList.EA1x:
                    can_execute = OnlineStartCanExecute_EA15();
                    break;
                case ViewClassList.DE90:
                    can_execute = OnlineStartCanExecute_DE90();
                    break;
            }
            return can_execute;
        }

        /// <summary>
        /// Besides answering, this re-query has a side effect: outside the measuring view it resets
        /// the status to RT_NO_RT. Because the timer triggers a re-query every second, leaving mode
        /// 0 blanks the measuring header as soon as the view re-queries this command.
        /// </summary>
        private bool OnlineStartCanExecute_EA15()
        {
            bool can_execute = false;

            ServiceLocator.Current.GetInstance<EA1x_RealTimeUserControlViewModel>();
            if (ComboBox_SelectedIndex_OperationMode == (int)OPERATION_MODES.BETRIEB_ANZEIGE)
            {
                can_execute = MyModel.CanExecute_RealTime(VIEWS.NON);
                can_execute &= (RealTimeStatusClass.RealTimeStatus == REAL_TIME_STATUS.RT_STOPED);
            }
            else
            {
                RealTimeStatusClass.RealTimeStatus = REAL_TIME_STATUS.RT_NO_RT;
            }
            return can_execute;
        }

        /// <summary>
        /// Same rule and the same status reset as the EA1x version, for the DE90 real-time view.
        /// </summary>
        private bool OnlineStartCanExecute_DE90()
        {
            bool can_execute = false;

            ServiceLocator.Current.GetInstance<DE90_RealTimeUserControlViewModel>();
            if (ComboBox_SelectedIndex_OperationMode == (int)OPERATION_MODES.BETRIEB_ANZEIGE)
            {
                can_execute = MyModel.CanExecute_RealTime(VIEWS.NON);
                can_execute &= (RealTimeStatusClass.RealTimeStatus == REAL_TIME_STATUS.RT_STOPED);
            }
            else
            {
                RealTimeStatusClass.RealTimeStatus = REAL_TIME_STATUS.RT_NO_RT;
            }
            return can_execute;
        }

        #endregion

        #region public ICommand OnButtonOnlinePauseCommand

        public RelayCommand OnButtonOnlinePauseCommand { get; private set; }
        /// <summary>
        /// Toggles between paused and active for the active view class. The command is enabled only
        /// in those two states.
        /// </summary>
        private void OnButtonOnlinePauseAction()
        {
            switch (MyModel.ActiveViewClass)
            {
                case ViewClassList.EA1x:
                    OnlinePauseAction_EA15();
                    break;
                case ViewClassList.DE90:
                    OnlinePauseAction_DE90();
                    break;
            }
        }

        private void OnlinePauseAction_EA15()
        {
            var MyRealTimeVM = ServiceLocator.Current.GetInstance<EA1x_RealTimeUserControlViewModel>();

            // Any status other than RT_PAUSED is treated as running, so the first press pauses and
            // the next one resumes.
            if (RealTimeStatusClass.RealTimeStatus == REAL_TIME_STATUS.RT_PAUSED)
            {
                MyRealTimeVM.IntervallTimer_Resume();
                RealTimeStatusClass.RealTimeStatus = REAL_TIME_STATUS.RT_ACTIVE;
            }
            else
            {
                MyRealTimeVM.IntervallTimer_Pause();
                RealTimeStatusClass.RealTimeStatus = REAL_TIME_STATUS.RT_PAUSED;
            }
        }

        private void OnlinePauseAction_DE90()
        {
            var MyRealTimeVM = ServiceLocator.Current.GetInstance<DE90_RealTimeUserControlViewModel>();

            if (RealTimeStatusClass.RealTimeStatus == REAL_TIME_STATUS.RT_PAUSED)
            {
                MyRealTimeVM.IntervallTimer_Resume();
                RealTimeStatusClass.RealTimeStatus = REAL_TIME_STATUS.RT_ACTIVE;
            }
            else
            {
                MyRealTimeVM.IntervallTimer_Pause();
                RealTimeStatusClass.RealTimeStatus = REAL_TIME_STATUS.RT_PAUSED;
            }
        }

        /// <summary>
        /// Shared by the pause and stop commands: both are enabled exactly while measuring is
        /// active or paused.
        /// </summary>
        private bool OnButtonOnlinePauseCanExecute()
        {
            return ((RealTimeStatusClass.RealTimeStatus == REAL_TIME_STATUS.RT_ACTIVE) || (RealTimeStatusClass.RealTimeStatus == REAL_TIME_STATUS.RT_PAUSED));
        }

        #endregion

        #region public ICommand OnButtonOfflineCommand

        public RelayCommand OnButtonOfflineCommand { get; private set; }
        /// <summary>
        /// Marks measuring as stopped, then stops the timer of the active view class; for any other
        /// view class only the status changes. RT_STOPED is the status
        /// OnButtonOnlineStartCanExecute requires before it allows a new start.
        /// </summary>
        private void OnButtonOfflineAction()
        {
            RealTimeStatusClass.RealTimeStatus = REAL_TIME_STATUS.RT_STOPED;

            if (MyModel.ActiveViewClass == ViewClassList.EA1x)
            {
                ServiceLocator.Current.GetInstance<EA1x_RealTimeUserControlViewModel>().IntervallTimer_Stop();
            }
            else if (MyModel.ActiveViewClass == ViewClassList.DE90)
            {
                ServiceLocator.Current.GetInstance<DE90_RealTimeUserControlViewModel>().IntervallTimer_Stop();
            }
        }

        private bool OnButtonOfflineCanExecute()
        {
            return (OnButtonOnlinePauseCanExecute());
        }

        #endregion

        #region Properties für Realtime_Steuerung

        /// <summary>
        /// Receive is possible when MyModel reports a USB link for the left window, or whenever
        /// simulation is on, regardless of any device.
        /// </summary>
        public bool Enabled_USB_RX_LEFT
        {
            get { return ((MyModel.Enabled_USB_RX(VIEWS.LEFT)) || Simulation); }
        }

        /// <summary>
        /// Transmit requires receive first. With simulation on and no device, receive is true but
        /// transmit depends on MyModel alone. The right-window pair below follows the same rules.
        /// </summary>
        public bool Enabled_USB_TX_LEFT
        {
            get { return ((Enabled_USB_RX_LEFT) && (MyModel.Enabled_USB_TX(VIEWS.LEFT))); }
        }

        public bool Enabled_USB_RX_RIGHT
        {
            get { return ((MyModel.Enabled_USB_RX(VIEWS.RIGHT)) || Simulation); }
        }
        public bool Enabled_USB_TX_RIGHT
        {
            get { return ((Enabled_USB_RX_RIGHT) && (MyModel.Enabled_USB_TX(VIEWS.RIGHT))); }
        }

        #endregion Properties für Realtime_Steuerung
        #region Properties für MainWindow

        /// <summary>
        /// The getter reads Settings.OperationMode directly. The setter always refreshes the label
        /// and the icon, even for an unchanged value, so assigning the stored value at load still
        /// fills them. Change events and the settings write happen only when the value differs.
        /// </summary>
        public int ComboBox_SelectedIndex_OperationMode
        {
            get { return (Application_Settings.Settings.OperationMode); }
            set
            {
                OperationModeString = Localisation.Localisation.GetString(OperationModeStrings[(OPERATION_MODES)value]);
                OperationModeIcon = OperationModeIcons[(OPERATION_MODES)value];
                if (Application_Settings.Settings.OperationMode != value)
                {
                    Application_Settings.Settings.OperationMode = value;
                    RaisePropertyChanged(() => ComboBox_SelectedIndex_OperationMode);
                    RaisePropertyChanged(() => DE90_RealTimeWindowVisibility);
                    RaisePropertyChanged(() => EA1x_RealTimeWindowVisibility);
                    RaisePropertyChanged(() => DE90_ParameterWindowVisible);
                    RaisePropertyChanged(() => EA1x_ParameterWindowVisible);
                    RaisePropertyChanged(() => IsNoDataView);
                }
            }
        }

        private string _OperationModeString = "";
        public string OperationModeString
        {
            get { return (_OperationModeString); }
            set
            {
                _OperationModeString = value;
                RaisePropertyChanged(() => OperationModeString);
            }
        }
        /// <summary>
        /// Starts as the parameter-mode icon string from OperationModeIcons, so an icon is shown
        /// before the mode is first assigned.
        /// </summary>
        private string _OperationModeIcon = "r";
        public string OperationModeIcon
        {
            get { return (_OperationModeIcon); }
            set
            {
                _OperationModeIcon = value;
                RaisePropertyChanged(() => OperationModeIcon);
            }
        }
        private bool _ButtonImportEnabled;
        public bool ButtonImportEnabled
        {
            get { return _ButtonImportEnabled; }
            set
            {
                _ButtonImportEnabled = value;
                RaisePropertyChanged(() => ButtonImportEnabled);
            }
        }

        /// <summary>
        /// Composes the user-menu header. For an EA1x login, the display name comes from the EA1x
        /// or DE90 user list chosen by user class, and the device plus ' | ' is added in front only
        /// when a name was found. For a valviRel login the text is the device (empty when the type
        /// is Non), ' | ' and the name, so with no device it begins with ' | '. Any other login
        /// method gives an empty header.
        /// </summary>
        public string MenuUserHeaderText
        {
            get
            {
                string text = "";
                if (LoginUserClass.LoginMethod == LoginMethodeList.EA1x)
                {
                    switch (MyModel.UserClass)
                    {
                        case UserClassesListe.Level_EA1x:
                            text = UserAuthentification.EA1x.User_DataClass.GetDisplayName(LoginUserClass.ToListIndex);
                            break;
                        case UserClassesListe.Level_DE90:
                            text = UserAuthentification.DE90.User_DataClass.GetDisplayName(LoginUserClass.ToListIndex);
                            break;
                        default:
                            text = "";
                            break;
                    }
                    if (text != "")
                    {
                        text = MyModel.ActiveDevice2String + " | " + text;
                    }
                }
                if (LoginUserClass.LoginMethod == LoginMethodeList.valviRel)
                {
                    text = (ActiveDeviceType != DeviceList.Non) ? MyModel.ActiveDevice2String : "";
                    text += " | ";
                    text += UserAuthentification.valviRel.User_DataClass.GetDisplayName(LoginUserClass.ToListIndex);
                }
                return (text);
            }
        }

        private string _ActualDateTime;
        public string ActualDateTime
        {
            get { return _ActualDateTime; }
            set
            {
                _ActualDateTime = value;
                RaisePropertyChanged(() => ActualDateTime);
            }
        }

        /// <summary>
        /// Set at load from whether CFG\mfg.bin exists next to the executable. It is passed to the
        /// login dialogs' user lists and, together with ManufacturerLogin, gates the software
        /// documentation.
        /// </summary>
        private bool _IsManufacturerModeEnabled;
        public bool IsManufacturerModeEnabled
        {
            get { return _IsManufacturerModeEnabled; }
            set
            {
                _IsManufacturerModeEnabled = value;
                RaisePropertyChanged(() => IsManufacturerModeEnabled);

                // This setter and the ManufacturerLogin setter both recompute the same AND, so the
                // result is correct whichever of them is assigned last.
                IsEnabledSoftwareDoku = value && ManufacturerLogin;
            }
        }

        private bool _IsEnabledSoftwareDoku;
        public bool IsEnabledSoftwareDoku
        {
            get { return _IsEnabledSoftwareDoku; }
            set
            {
                _IsEnabledSoftwareDoku = value;
                RaisePropertyChanged(() => IsEnabledSoftwareDoku);
            }
        }



        /// <summary>
        /// Used by every USB device selection in this class. Its detector's attach and remove
        /// events are subscribed in the constructor.
        /// </summary>
        public ConnectedUSBDevices MyConnectedUSBDevices = new ConnectedUSBDevices();

        /// <summary>
        /// When App.CheckApplicationUpdate returns true, the whole application shuts down.
        /// viewResult is passed through unchanged.
        /// </summary>
        private void CheckForUpdates(bool viewResult = false)
        {
            if (App.CheckApplicationUpdate(viewResult))
            {
                OnApplicationCloseAction();
            }
        }
        /// <summary>
        /// Refreshes the model first, so that UpdateControls raises the bindings against the new
        /// data.
        /// </summary>
        public void UpdateData()
        {
            MyModel.UpdateData();
            UpdateControls();
        }

        /// <summary>
        /// Applies the language option. Option1 index 1 selects German and index 2 English,
        /// matching the order of the list in the options dialog; index 0 (automatic) leaves the
        /// current language as it is. It then re-raises the USB enable flags and the user header.
        /// </summary>
        private void UpdateControls()
        {
            var option1 = Application_Settings.Settings.Option1;

            if (option1 == 1)
            {
                Localisation.Localisation.UpdateLanguage("de", "de");
            }
            if (option1 == 2)
            {
                Localisation.Localisation.UpdateLanguage("en", "de");
            }
            string text_01 = Localisation.Localisation.GetString("Text1");

            RaisePropertyChanged(() => Enabled_USB_RX_LEFT);
            RaisePropertyChanged(() => Enabled_USB_TX_LEFT);
            RaisePropertyChanged(() => Enabled_USB_RX_RIGHT);
            RaisePropertyChanged(() => Enabled_USB_TX_RIGHT);

            RaisePropertyChanged(() => MenuUserHeaderText);
        }

        public ObservableCollection<string> Texts { get; } = new ObservableCollection<string>();


        /// <summary>
        /// The order must match ApplicationThemeList, because the stored theme index is cast
        /// straight to this enum.
        /// </summary>
        public enum APPLICATION_THEME_ENUM_LIST
        {
            Office2010Blue,      // Microsoft Office 2010 blau
            Office2013,          // Microsoft Office 2013
            RoyalDark,           // dunkle Farben
            IG_Theme,            // Infragistic Farben
            Metro,               // Metro                
            MetroDark,           // dunkle Metro
        };

        /// <summary>
        /// An index outside 0 to 5 casts to an undefined value, falls into the default branch and
        /// leaves the current theme in place.
        /// </summary>
        private void SetApplicationTheme(int theme_index)
        {
            SetApplicationTheme((APPLICATION_THEME_ENUM_LIST)(theme_index));
        }

        private void SetApplicationTheme(APPLICATION_THEME_ENUM_LIST theme)
        {
            switch (theme)
            {
                case APPLICATION_THEME_ENUM_LIST.Office2010Blue:
                    ThemeManager.ApplicationTheme = new Office2010BlueTheme();
                    break;

                case APPLICATION_THEME_ENUM_LIST.Office2013:
                    ThemeManager.ApplicationTheme = new Office2013Theme();
                    break;

                case APPLICATION_THEME_ENUM_LIST.RoyalDark:
                    ThemeManager.ApplicationTheme = new RoyalDarkTheme();
                    break;

                case APPLICATION_THEME_ENUM_LIST.IG_Theme:
                    ThemeManager.ApplicationTheme = new IgTheme();
                    break;

                case APPLICATION_THEME_ENUM_LIST.Metro:
                    ThemeManager.ApplicationTheme = new MetroTheme();
                    break;

                case APPLICATION_THEME_ENUM_LIST.MetroDark:
                    ThemeManager.ApplicationTheme = new MetroDarkTheme();
                    break;

                default:
                    break;
            }
        }

        private void CreateInfoWindow()
        {
            MyModel.CreateInfoWindow();
        }

        /// <summary>
        /// DeviceList.Non acts as a wildcard that accepts any device. The string overload below has
        /// no wildcard and requires an exact type match.
        /// </summary>
        private bool ValidDevice(DeviceList device, DeviceInfoClass info)
        {
            SupportedDevices dev = new SupportedDevices(device);

            return ((info.DeviceTypeAsInt == dev.DeviceType) | (dev.DeviceType == DeviceList.Non));
        }

        private bool ValidDevice(string dev_string, DeviceInfoClass info)
        {
            SupportedDevices dev = new SupportedDevices(dev_string);

            return (info.DeviceTypeAsInt == dev.DeviceType);
        }
        /// <summary>
        /// Lists the connected USB devices that match one of valid_devices and returns the chosen
        /// one. It returns null when no device is connected, when nothing matches or when the
        /// dialog is cancelled. A null or empty filter stands for the active device type, or for
        /// every supported type when no type is active.
        /// </summary>
        public USBItem SelectUSBDevice(ConnectedUSBDevices myConnetedUSBDevices, string[] valid_devices)
        {
            List<USBItem> myConnetctedDeviceDataList = myConnetedUSBDevices.CheckUSBForDevices();
            List<USBItem> myValidConnetedDevices = new List<USBItem>();
            // Option4 is the USB dialog setting. Any non-zero value, the second entry of that
            // option's list in the options dialog, skips the dialog when exactly one device
            // matches.
            bool set_usb_automatic = Application_Settings.Settings.Option4 != 0;
            int no_of_devices = myConnetctedDeviceDataList.Count;

            USBItem usb = null;

            if (no_of_devices > 0)
            {
                ListViewDialogViewModel dlg = new ListViewDialogViewModel();

                if ((valid_devices == null) || (valid_devices.Length < 1))
                {
                    if (ActiveDeviceType != DeviceList.Non)
                    {
                        valid_devices = new string[] { MyModel.ActiveDevice2String };
                    }
                    else
                    {
                        valid_devices = SupportedDevices.GetValidDeviceStrings();
                    }
                }

                // Each match adds one dialog row and one entry to myValidConnetedDevices, in the
                // same order, so the dialog's selected index is also a valid index into that list.
                foreach (USBItem connectedDevice in myConnetctedDeviceDataList)
                {
                    foreach (string valid_device in valid_devices)
                    {
                        ListViewDialogViewModel.ListItem item = new ListViewDialogViewModel.ListItem();
                        DeviceInfoClass device_info = connectedDevice.GetDeviceInfo();
                        bool valid = ValidDevice(valid_device, device_info);

                        if (valid)
                        {
                            item.Titel = device_info.DeviceType;
                            item.TextLeft = device_info.SerialNumber;
                            item.TextRight = device_info.ComPort;
                            dlg.AddListItem(item);
                            myValidConnetedDevices.Add(connectedDevice);
                        }
                    }
                }
                // Example: with Option4 = 1 and one DE90 plugged in, that device is returned
                // without a dialog. With two matches, or with Option4 = 0, the dialog is shown,
                // even when none of the connected devices matched. With no USB device connected at
                // all, no dialog appears.
                if ((set_usb_automatic) && (myValidConnetedDevices.Count == 1))
                {
                    usb = myValidConnetedDevices[0];
                }
                else if (dialogService.ShowDialog(this, dlg) == true)
                {
                    // A confirmed dialog with no rows returns null.
                    if (myValidConnetedDevices.Count > 0)
                    {
                        usb = myValidConnetedDevices[dlg.ListViewSelectedIndex];
                    }
                }
            }
            return usb;
        }

        /// <summary>
        /// Variant that returns the device through the ref parameter and takes an explicit,
        /// non-null type list. The result is true only for a device chosen in the dialog: the
        /// automatic single-match path sets usbDevice but returns false, and OnRecoveryAction tests
        /// connected_device rather than this result. usbDevice is left untouched when nothing is
        /// chosen.
        /// </summary>
        public bool SelectUSBDevice(ConnectedUSBDevices myConnetedUSBDevices, ref USBItem usbDevice, string[] dev_types, bool ShowEmptyDialog = true)
        {
            bool ret = false;
            List<USBItem> myConnectedDevices = myConnetedUSBDevices.CheckUSBForDevices();
            List<USBItem> myValidConnetedDevices = new List<USBItem>();
            int set_usb_automatic = Application_Settings.Settings.Option4;

            int no_of_devices = myConnectedDevices.Count;
            if (no_of_devices > 0)
            {
                ListViewDialogViewModel dlg = new ListViewDialogViewModel();

                foreach (USBItem connectedDevice in myConnectedDevices)
                {
                    foreach (string valid_device in dev_types)
                    {
                        ListViewDialogViewModel.ListItem item = new ListViewDialogViewModel.ListItem();
                        DeviceInfoClass device_info = connectedDevice.GetDeviceInfo();
                        bool valid = ValidDevice(valid_device, device_info);

                        if (valid)
                        {
                            item.Titel = device_info.DeviceType;
                            item.TextLeft = device_info.SerialNumber;
                            item.TextRight = device_info.ComPort;
                            dlg.AddListItem(item);
                            myValidConnetedDevices.Add(connectedDevice);
                        }
                    }


                }

                if (set_usb_automatic != 0 && myValidConnetedDevices.Count == 1)
                {
                    usbDevice = myValidConnetedDevices[0];
                }
                else
                {
                    // With ShowEmptyDialog false and no matches, no dialog appears and the method
                    // returns false. Recovery calls it this way.
                    if (ShowEmptyDialog | (myValidConnetedDevices.Count > 0))
                    {
                        if (dialogService.ShowDialog(this, dlg) == true)
                        {
                            if (myValidConnetedDevices.Count > 0)
                            {
                                usbDevice = myValidConnetedDevices[dlg.ListViewSelectedIndex];
                                ret = true;
                            }
                            else
                            {
                                ret = false;
                            }
                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Re-reads the device behind the given window, which defaults to none selected, using the
        /// current user authentication.
        /// </summary>
        public void RescanDevice(VIEWS view = VIEWS.NON)
        {
            MyModel.RescanDevice(MyModel.MyUserAuthentication, view);
        }

        private void SelectectFreeView()
        {
            MyModel.SelectectFreeView();
        }

        /// <summary>
        /// Turns a device type string into a DeviceList value and stores it as the active type,
        /// then refreshes the header, which shows the device.
        /// </summary>
        private void SetActiveDeviceType(string device)
        {
            SupportedDevices dev_class = new SupportedDevices(device);

            ActiveDeviceType = dev_class.DeviceType;
            RaisePropertyChanged(() => MenuUserHeaderText);
        }



        /// <summary>
        /// Splits a path into folder and file name for the file dialogs. Null or empty input, or a
        /// folder that does not exist, falls back to the user's Documents folder. Example: 'a.cfg'
        /// gives folder '', which does not exist, so the folder becomes Documents and the file name
        /// stays 'a.cfg'. Any exception yields two empty strings.
        /// </summary>
        public static void GetFilePath(string full_path, out string path, out string filename)
        {
            try
            {
                if (string.IsNullOrEmpty(full_path) == true)
                {
                    // kein File Path angegeben. Wähle Eigene Dokumente
                    path = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    filename = "";
                }
                else
                {
                    filename = Path.GetFileName(full_path);
                    path = Path.GetDirectoryName(full_path);
                }
                if (Directory.Exists(path) == false)
                {
                    path = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            catch (Exception)
            {
                filename = "";
                path = "";
            }
        }
        /// <summary>
        /// Shows an open dialog for a configuration (.cfg) or data (.dat) file and returns true
        /// only when the user confirms. The starting folder always comes from the stored CFG file
        /// name; the proposed name comes from fname only for DAT_FILE. A confirmed NEW_CFG choice
        /// is stored as the new default, so the next dialog starts in its folder.
        /// </summary>
        private bool Select_CFG_FileToOpen(FILE_OPTION f_option, ref string fname)
        {
            string path = "";
            string filename = "";

            // Only null is replaced by the stored name. An empty string, as recovery passes, stays
            // empty.
            fname = (fname == null) ? Application_Settings.Settings.Filename_CFGFile : fname;

            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            // get initial path
            GetFilePath(Application_Settings.Settings.Filename_CFGFile, out path, out filename);
            if (f_option == FILE_OPTION.DAT_FILE)
            {
                filename = fname;
            }

            dlg.FileName = filename;
            dlg.InitialDirectory = path;

            // Configure open file dialog box
            String filter_text;

            if (f_option == FILE_OPTION.NEW_CFG)
            {
                filter_text = Localisation.Properties.ResStrings.CFG_FILES + " (*.cfg)|*.cfg|";
            }
            else
            {
                filter_text = Localisation.Properties.ResStrings.DAT_FILES + " (*.dat)|*.dat|";
            }
            dlg.Filter = filter_text + Localisation.Properties.ResStrings.ALL_FILES + " (*.*)|*.*"; // Filter files by extension

            // Show open file dialog box
            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                fname = dlg.FileName;

                if (f_option == FILE_OPTION.NEW_CFG)
                {
                    Application_Settings.Settings.Filename_CFGFile = fname;
                }
            }
            return (result == true);
        }

        /// <summary>
        /// Save counterpart with the same rules. Recovery passes the serial number plus '.dat' as
        /// the proposed name.
        /// </summary>
        private bool Select_CFG_FileToSave(FILE_OPTION f_option, ref string fname)
        {
            string path = "";
            string filename = "";

            fname = (fname == null) ? Application_Settings.Settings.Filename_CFGFile : fname;

            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            // get initial path
            GetFilePath(Application_Settings.Settings.Filename_CFGFile, out path, out filename);
            if (f_option == FILE_OPTION.DAT_FILE)
            {
                filename = fname;
            }
            dlg.FileName = filename;
            dlg.InitialDirectory = path;

            // Configure save file dialog box
            String filter_text;
            if (f_option == FILE_OPTION.NEW_CFG)
            {
                filter_text = Localisation.Properties.ResStrings.CFG_FILES + " (*.cfg)|*.cfg|";
            }
            else
            {
                filter_text = Localisation.Properties.ResStrings.DAT_FILES + " (*.dat)|*.dat|";
            }
            dlg.Filter = filter_text + Localisation.Properties.ResStrings.ALL_FILES + " (*.*)|*.*"; // Filter files by extension

            // Show save file dialog box
            bool? result = dlg.ShowDialog();

            if (result == true)
            {
                fname = dlg.FileName;

                if (f_option == FILE_OPTION.NEW_CFG)
                {
                    Application_Settings.Settings.Filename_CFGFile = fname;
                }
            }
            return (result == true);
        }

        /// <summary>
        /// Returns false for a null device and leaves the active type untouched. Otherwise the
        /// active type is switched to the device's type before MyModel reads the device, so the
        /// header and the offline commands follow the new device even if the read fails.
        /// </summary>
        private bool ReadUSBDevice(USBItem usbDevice = null)
        {
            bool ok = false;

            if (usbDevice != null)
            {
                SetActiveDeviceType(usbDevice.GetDeviceInfo().DeviceType);
                ok = MyModel.ReadUSBDevice(MyModel.MyUserAuthentication, usbDevice);
            }
            return ok;
        }

        /// <summary>
        /// With no file name given, this asks for a .cfg file first, and a cancelled dialog skips
        /// the read. Offline reference files arrive with a name and MESSAGE_OPTIONS.NON.
        /// </summary>
        private void ReadFile(string fname, MESSAGE_OPTIONS msg_option)
        {
            bool ok = true;

            if (string.IsNullOrEmpty(fname) == true)
            {
                ok = Select_CFG_FileToOpen(FILE_OPTION.NEW_CFG, ref fname);
            }
            if (ok == true)
            {
                MyModel.ReadFile(MyModel.MyUserAuthentication, fname, msg_option);
            }
        }
        /// <summary>
        /// Called on every timer tick. It makes WPF re-query CanExecute for the commands whose
        /// conditions change over time, including the three real-time buttons, and re-raises the
        /// panel visibility and active-view flags.
        /// </summary>
        private void UpdateCanExecuteChanged()
        {
            OnButtonExportCommand.RaiseCanExecuteChanged();
            OnMenuExportUSBCommand.RaiseCanExecuteChanged();
            OnMenuExportFileCommand.RaiseCanExecuteChanged();
            OnButtonRescanCommand.RaiseCanExecuteChanged();
            OnOpenFileCommand.RaiseCanExecuteChanged();
            OnSaveFileCommand.RaiseCanExecuteChanged();

            OnActionButtonSearchClickCommand.RaiseCanExecuteChanged();
            OnPrintingCommand.RaiseCanExecuteChanged();
            OnMenuImportFileCommand.RaiseCanExecuteChanged();
            OnMenuImportUSBCommand.RaiseCanExecuteChanged();

            OnMenuRealTimeDE90Command.RaiseCanExecuteChanged();

            OnNewFileRightWindowCommand.RaiseCanExecuteChanged();

            OnMenuRealTimeCommand.RaiseCanExecuteChanged();
            OnMenuSystemConfigCommand.RaiseCanExecuteChanged();

            OnOfflineData_DE90_Command.RaiseCanExecuteChanged();
            OnOfflineData_FT90_Command.RaiseCanExecuteChanged();
            OnOfflineData_DE91_Command.RaiseCanExecuteChanged();
            OnOfflineData_DD90_Command.RaiseCanExecuteChanged();
            OnOfflineData_EA15_Command.RaiseCanExecuteChanged();
            OnOfflineData_EA16_Command.RaiseCanExecuteChanged();

            OnImportHistoryCommand.RaiseCanExecuteChanged();
            OnRecoveryCommand.RaiseCanExecuteChanged();
            OnMenuDynFilterCommand.RaiseCanExecuteChanged();

            UpdateCanExecuteRealTimeWindow();

            RaisePropertyChanged(() => IsDE90Active);
            RaisePropertyChanged(() => IsEA1xActive);
            RaisePropertyChanged(() => DE90_RealTimeWindowVisibility);
            RaisePropertyChanged(() => DE90_ParameterWindowVisible);
            RaisePropertyChanged(() => EA1x_ParameterWindowVisible);
            RaisePropertyChanged(() => IsNoDataView);
            RaisePropertyChanged(() => OnMenuDynFilterCommand);
            RaisePropertyChanged(() => OnMenuRealTimeCommand);
            
        }

        /// <summary>
        /// Re-queries the availability of the start, pause and stop buttons. It also runs as part
        /// of every UpdateCanExecuteChanged call.
        /// </summary>
        public void UpdateCanExecuteRealTimeWindow()
        {
            OnButtonOnlineStartCommand.RaiseCanExecuteChanged();
            OnButtonOnlinePauseCommand.RaiseCanExecuteChanged();
            OnButtonOfflineCommand.RaiseCanExecuteChanged();
        }

        public bool ReadUSBData(USBItem usb)
        {
            return (MyModel.ReadUSBData(MyModel.MyUserAuthentication, usb));
        }

        /// <summary>
        /// YesNoCancel goes to the three-button dialog. Every other button set goes to the
        /// two-button dialog, with the buttons passed through.
        /// </summary>
        private MyDialogResult MessageBox_valviRel(string text, string title, MessageBoxButton buttons, string checkBox1Text = "", string checkBox2Text = "")
        {
            MyDialogResult result;

            if (buttons == MessageBoxButton.YesNoCancel)
            {
                result = MessageBox_valviRel_3Buttons(text, title, checkBox1Text, checkBox2Text);
            }
            else
            {
                result = MessageBox_valviRel_2Buttons(text, title, buttons, checkBox1Text, checkBox2Text);
            }

            return (result);
        }

        /// <summary>
        /// Three-choice recovery prompt. The checkbox value is copied into RecoverySaveFile only
        /// when the dialog is confirmed; otherwise the previous value stays. The dialog result is
        /// returned either way, and OnRecoveryAction reads a ClickedButton of No as the open-file
        /// choice and Yes as the online choice.
        /// </summary>
        private MyDialogResult MessageBox_Recovery(string msg_text, string title = "", string help_str = "")
        {
            MessageBoxDialog_RecoveryViewModel dlg = new MessageBoxDialog_RecoveryViewModel(dialogService);
            var EA1x_ParameteringUserControlVM = ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();
            dlg.MessageBoxText = msg_text;
            dlg.Message = title;
            // The pointer to the help button is shown only when there is a message text.
            if (String.IsNullOrEmpty(msg_text) == false)
                {
                dlg.HelpText = @"Für ergänzende Hinweise klicken Sie auf die Hilfeschaltfläche" + Environment.NewLine + @"oben rechts.";
            }
            else
            {
                dlg.HelpText = "";
            }
            dlg.HelpDialogMessage = help_str;


            dlg.Button1Text = Localisation.Localisation.GetString("TEXT_RECOVERY_ONLINE");
            dlg.Button2Text = Localisation.Localisation.GetString("TEXT_RECOVERY_OPEN_FILE");
            dlg.Button3Text = Localisation.Localisation.GetString("TEXT_CANCEL");
            dlg.CheckBox1Text = Localisation.Localisation.GetString("RECOVERY_TEXT_LOCAL_SAVE");
            dlg.CheckBox1IsChecked = false;

            if (dialogService.ShowDialog(this, dlg) == true)
            {
                RecoverySaveFile = dlg.CheckBox1IsChecked;
            }
            return (dlg.Result);
        }


        /// <summary>
        /// Shows a standard message box and returns its result whether or not it was confirmed.
        /// Callers inspect ClickedButton.
        /// </summary>
        private MyDialogResult MessageBox_valviRel_2Buttons(string text, string title, MessageBoxButton buttons, string checkBox1Text = "", string checkBox2Text = "")
        {
            MessageBoxDialogViewModel dlg = new MessageBoxDialogViewModel();
            var EA1x_ParameteringUserControlVM = ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();

            dlg.MessageBoxText = text;
            dlg.Message = title;
            dlg.Buttons = buttons;
            dlg.CheckBox1Text = checkBox1Text;
            dlg.CheckBox2Text = checkBox2Text;
            dlg.CheckBox1Text = checkBox1Text;
            dlg.CheckBox2Text = checkBox2Text;

            dialogService.ShowDialog(this, dlg);
            return (dlg.Result);
        }

        private MyDialogResult MessageBox_valviRel_3Buttons(string text, string title, string checkBox1Text = "", string checkBox2Text = "")
        {
            MessageBoxDialog_3ButtonsViewModel dlg = new MessageBoxDialog_3ButtonsViewModel();
            var EA1x_ParameteringUserControlVM = ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();
            
            dlg.MessageBoxText = text;
            dlg.Message = title;
            dlg.Buttons = MessageBoxButton.YesNoCancel;
            dlg.CheckBox1Text = checkBox1Text;
            dlg.CheckBox2Text = checkBox2Text;
            dlg.CheckBox1Text = checkBox1Text;
            dlg.CheckBox2Text = checkBox2Text;

            dialogService.ShowDialog(this, dlg);
            return (dlg.Result);
        }
        /// <summary>
        /// Sends the data of the currently selected parameter window to the given device.
        /// </summary>
        public bool SendUSBData(USBItem usb)
        {
            return (MyModel.SendUSBData(usb, MyModel.SelectedParameterWindow()));
        }

        #endregion

        #region public ICommand OnMainWindowLoadedCommand

        public RelayCommand OnMainWindowLoadedCommand { get; }
        /// <summary>
        /// Startup sequence, run once the window has loaded. The login settings are loaded before
        /// UserAuthentication and the active device are taken from them. The operation mode is set
        /// before UpdateData, so the panel visibility is already right. The timer starts last, so
        /// its first tick, which may show the login dialog, finds everything initialised.
        /// </summary>
        private void OnMainWindowLoadedAction()
        {
            // The EA1x real-time view option is forced off at each launch, so the DE90 real-time
            // import filter and the DE90-only readiness rule apply by default.
            Application_Settings.Settings.EA1x_ReadlTimeView = false;
            string assemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Manufacturer mode is unlocked only by the presence of CFG\mfg.bin in the
            // executable's folder; the file's content is not read.
            IsManufacturerModeEnabled = File.Exists(assemblyFolder + @"\CFG\mfg.bin");
            LoginUserClass.LoadSettings();

            MyModel.MyUserAuthentication = new UserAuthentication(MyModel.UserClass);
            ActiveDeviceType = LoginUserClass.DeviceType;
            // Unless the user chose to be remembered, the restored login is dropped again. The
            // active device type has already been taken from it above.
            if (Application_Settings.Settings.RememberCurrentUser == false)
            {
                LoginUserClass.Logout();
            }

            // The application always starts in the parameter view; the assignment also fills the
            // mode label and icon.
            ComboBox_SelectedIndex_OperationMode = (int)OPERATION_MODES.SYSTEM_CONFIG;
            // Assigned after IsManufacturerModeEnabled, so the documentation flag ends up
            // reflecting both values.
            ManufacturerLogin = LoginUserClass.IsManufacturerLogin;
            UpdateButtonImportExport();
            // The theme setter applies the theme even when the index equals the current one, so
            // the stored theme is applied at startup even when it is 0.
            ApplicationThemeIndex = Application_Settings.Settings.ApplicationTheme;

            UpdateData();

            // DispatcherTimer raises Tick on the UI thread, so DoTimerEvent can touch view models
            // and show modal dialogs directly.
            _timer1 = new DispatcherTimer();
            _timer1.Interval = TimeSpan.FromSeconds(1.0);
            _timer1.Start();
            _timer1.Tick += delegate (object o, EventArgs e)
            {
                DoTimerEvent();
            };
        }

        #endregion
        #region valviRel.UserAuthentication GetUser()
        /// <summary>
        /// Returns the UserAuthentication that was assigned to MyModel at load.
        /// </summary>
        public UserAuthentication GetUser()
        {
            return MyModel.MyUserAuthentication;
        }
        
        #endregion valviRel.UserAuthentication GetUser()

        #region public ICommand WindowClosingCommand
        public RelayCommand WindowClosingCommand { get; }
        /// <summary>
        /// Clears the view models held by ViewModelLocator when the window closes.
        /// </summary>
        private void WindowClosingAction()
        {
            ViewModelLocator.Cleanup();
        }
        #endregion

        #region public ICommand OnNewFileCommand

        public RelayCommand OnNewFileCommand { get; }
        /// <summary>
        /// Clears both parameter windows through MyModel. Login and recovery also call it when they
        /// change the device type.
        /// </summary>
        private void OnNewFileAction()
        {
            MyModel.OnNewFileAction(VIEWS.BOTH);
        }

        private bool OnNewFileCanExecute()
        {
            return true;
        }

        #endregion

        #region public ICommand OnNewFileRightWindowCommand

        public RelayCommand OnNewFileRightWindowCommand { get; }
        /// <summary>
        /// Clears only the right window and makes the left one the selected parameter window.
        /// </summary>
        private void OnNewFileRightWindowAction()
        {
            MyModel.OnNewFileAction(VIEWS.RIGHT);
            MyModel.SetParameterWindow(VIEWS.LEFT);
        }

        /// <summary>
        /// Enabled when the right window holds valid DE90 or EA1x data, or when the DE90
        /// installation-helper panel is visible. A null data object for either family contributes
        /// false.
        /// </summary>
        private bool OnNewFileRightWindowCanExecute()
        {
            bool can_execute = false;

            var DE90_ParameteringUserControlVM = ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();
            DE90_Parameter_DataClass MyDE90 = DE90_ParameteringUserControlVM.GetData(VIEWS.RIGHT);

            var EA1x_ParameteringUserControlVM = ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();
            Touch_Parameter_DataClass MyEA1x = EA1x_ParameteringUserControlVM.GetData(VIEWS.RIGHT);


            can_execute = false;
            if (MyDE90 != null)
            {
                can_execute |= MyDE90.DataValid;
                can_execute |= DE90_ParameteringUserControlVM.VisibilityDynFilterUserControl;
            }
            if (MyEA1x != null)
            {
                can_execute |= MyEA1x.DataValid;
            }
            return can_execute;
        }

        #endregion

        #region public ICommand OnOpenFileCommand

        public RelayCommand OnOpenFileCommand { get; }
        /// <summary>
        /// Opening a file does the same as the file-import menu entry.
        /// </summary>
        private void OnOpenFileAction()
        {
            OnMenuImportFileAction();
        }

        private bool OnOpenFileCanExecute()
        {
            return (LoginUserClass.IsLogin);
        }

        #endregion

        #region public ICommand OnSaveFileCommand
        public RelayCommand OnSaveFileCommand { get; }
        /// <summary>
        /// Saving does the same as the file-export menu entry, but its availability comes from
        /// MyModel.OnSaveFileCanExecute instead of the export check.
        /// </summary>
        private void OnSaveFileAction()
        {
            OnMenuExportFileAction();
        }


        private bool OnSaveFileCanExecute()
        {
            return MyModel.OnSaveFileCanExecute();
        }

        #endregion

        #region public ICommand OnMenuImportFileCommand
        public RelayCommand OnMenuImportFileCommand { get; }
        /// <summary>
        /// A visible progress bar means an operation is still running, and the import is ignored.
        /// Otherwise the method switches to the parameter view and hides the installation helper,
        /// then asks for a .cfg file, reads it, and refreshes the import and export buttons.
        /// </summary>
        private void OnMenuImportFileAction()
        {
            var progressBar_VM = CommonServiceLocator.ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();
            if (!(progressBar_VM.Visibility))
            {
                ComboBox_SelectedIndex_OperationMode = (int)OPERATION_MODES.SYSTEM_CONFIG;

                // Disable Installetionshilfe
                MyModel.VisibilityDynFilterUserControl = false;
                ReadFile((string)null, MESSAGE_OPTIONS.OPEN_MANUELL);
                UpdateButtonImportExport();
            }
        }

        private bool OnMenuImportFileCanExecute()
        {
            return (LoginUserClass.IsLogin);
        }

        #endregion

        #region public ICommand OnMenuImportUSBCommand

        public RelayCommand OnMenuImportUSBCommand { get; }
        private void OnMenuImportUSBAction()
        {
            ImportUSB();
        }

        private bool OnMenuImportUSBCanExecute()
        {
            return (LoginUserClass.IsLogin);
        }

        #endregion

        #region public ICommand OnMenuExportFileCommand

        public RelayCommand OnMenuExportFileCommand { get; }
        /// <summary>
        /// Ignored while the progress bar is visible; otherwise MyModel performs the export.
        /// </summary>
        private void OnMenuExportFileAction()
        {
            var progressBar_VM = CommonServiceLocator.ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();
            if (!(progressBar_VM.Visibility))
            {
                MyModel.OnMenuExportFileAction();
            }
        }

        private bool OnMenuExportFileCanExecute()
        {
            return (MyModel.OnMenuExportFileCanExecute());
        }


        #endregion

        #region public ICommand OnMenuExportUSBCommand

        public RelayCommand OnMenuExportUSBCommand { get; }
        /// <summary>
        /// Picks a device with the default filter (the active device type, or every supported type)
        /// and sends the selected window's data to it. A cancelled pick gives null, which is passed
        /// on unchanged.
        /// </summary>
        private void OnMenuExportUSBAction()
        {
            var progressBar_VM = CommonServiceLocator.ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();
            if (!(progressBar_VM.Visibility))
            {
                USBItem usb_device = SelectUSBDevice(MyConnectedUSBDevices, null);
                SendUSBData(usb_device);
            }
        }

        private bool OnMenuExportUSBCanExecute()
        {
            return (MyModel.OnMenuExportUSBCanExecute());
        }

        #endregion

        #region public ICommand OnInfoAboutCommand

        public RelayCommand OnInfoAboutCommand { get; }
        private void OnInfoAboutAction()
        {
            InfoAboutDialogViewModel dlg = new InfoAboutDialogViewModel();
            dialogService.ShowDialog(this, dlg);
        }

        #endregion

        #region public ICommand OnImportHistoryCommand

        public RelayCommand OnImportHistoryCommand { get; }
        private void OnImportHistoryAction()
        {

        }

        private bool OnImportHistoryCanExecute()
        {
            return (false);
        }

        #endregion

        #region public ICommand OnMenuDynFilterCommand

        public RelayCommand OnMenuDynFilterCommand { get; }
        /// <summary>
        /// Shows or hides the installation-helper (dyn filter) panel. If measuring is not ready, a
        /// DE90 or DE91 USB import is offered first. The panel is shown only when the helper option
        /// is on, the data is ready, the right window is hidden and MyModel reports the feature as
        /// available; if only that last check fails, an error dialog appears. Example: helper on,
        /// DE90 data ready, right window hidden, feature unavailable: the error is shown and the
        /// panel is hidden. A failing earlier check hides the panel without any message.
        /// </summary>
        private void OnMenuDynFilterAction()
        {
            bool enable_value = true;

            if (!IsDataForMeasuringReady)
            {
                ImportUSB(new string[] { "DE90", "DE91" });
            }

            enable_value = IsEnablInstallationHelper;
            enable_value = enable_value && (IsDataForMeasuringReady);
            enable_value &= !VisibleRight;

            if (enable_value == true)
            {
                // == binds tighter than &=, so this ANDs enable_value with the feature flag and
                // then tests the new value for false.
                if ((enable_value &= MyModel.IsEnabledInstDynFilter == true) == false)
                {
                    ErrorDynFilter();
                }
            }

            // The panel visibility is always overwritten, so running the command when the
            // conditions fail also hides a panel that was open.
            MyModel.VisibilityDynFilterUserControl = enable_value;
            if (MyModel.VisibilityDynFilterUserControl)
            {
                // Showing the panel also switches to the parameter view.
                ComboBox_SelectedIndex_OperationMode = (int)OPERATION_MODES.SYSTEM_CONFIG;
            }
            return;
        }

        /// <summary>
        /// Tells the user that the installation helper cannot be used here; only an OK button is
        /// shown.
        /// </summary>
        public void ErrorDynFilter()
        {
            MessageBoxDialogViewModel dlg = new MessageBoxDialogViewModel();

            // Inbetriebnahme (Einstellung Messfilter)
            dlg.Message = Localisation.Localisation.GetString("TEXT_INBETRIEBNAHME");
            dlg.MessageBoxText = Localisation.Localisation.GetString("TEXT_FUNCTION_NOT_AVAILABLE");
            dlg.OKButtonText = Localisation.Localisation.GetString("TEXT_OK");

            dlg.VisibilityOKButton = true;
            dlg.VisibilityCancelButton = false;

            dialogService.ShowDialog(this, dlg);
        }

        /// <summary>
        /// Requires a login, either no panel shown or the DE90 parameter panel active, and the
        /// right window hidden.
        /// </summary>
        private bool OnMenuDynFilterCanExecute()
        {
            return ((LoginUserClass.IsLogin) && ((IsNoDataView) || (IsDE90Active)) && (!(VisibleRight)));
        }

        #endregion

        /// <summary>
        /// The initial value comes from Option6, whose options list has the TEXT_AKTIV entry at
        /// index 0, so 0 means enabled. It is read when this view model is constructed.
        /// </summary>
        bool _IsEnablInstallationHelper = Application_Settings.Settings.Option6 == 0;
        public bool IsEnablInstallationHelper
        {
            get
            {
                return (_IsEnablInstallationHelper);
            }
            // Turning the helper off also hides an open helper panel. Turning it on does not show
            // the panel; that takes OnMenuDynFilterCommand.
            set
            {
                _IsEnablInstallationHelper = value;
                RaisePropertyChanged(() => IsEnablInstallationHelper);
                if (MyModel.VisibilityDynFilterUserControl == true)
                {
                    // schalte Installationshilfe nur bei gleichzeitiger Prüfung ob gleich Typ verwendet wird
                    MyModel.VisibilityDynFilterUserControl &= _IsEnablInstallationHelper;
                }
            }
        }

        /// <summary>
        /// Shared USB import path for the real-time commands, the dyn-filter command and the import
        /// menu. It is ignored while the progress bar is visible; otherwise it switches to the
        /// parameter view and hides the helper before the device dialog. A cancelled selection
        /// gives null, which ReadUSBDevice turns into a no-op.
        /// </summary>
        private void ImportUSB(string[] valid_devices = null)
        {
            var progressBar_VM = CommonServiceLocator.ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();
            if (!(progressBar_VM.Visibility))
            {
                ComboBox_SelectedIndex_OperationMode = (int)OPERATION_MODES.SYSTEM_CONFIG;
                // Disable Installetionshilfe
                MyModel.VisibilityDynFilterUserControl = false;
                USBItem usb_device = SelectUSBDevice(MyConnectedUSBDevices, valid_devices);
                ReadUSBDevice(usb_device);
                UpdateButtonImportExport();
            }
        }

        #region public ICommand OnReadOnlineDataCommand

        /// <summary>
        /// Backed directly by the settings. While it is on, both USB receive flags report true.
        /// </summary>
        public bool Simulation
        {
            get { return (Application_Settings.Settings.Simulation); }
            set
            {
                Application_Settings.Settings.Simulation = value;
                RaisePropertyChanged(() => Simulation);
            }
        }

        private bool _ManufacturerMode;

        /// <summary>
        /// Whether LoginUserClass reports a manufacturer login. It is refreshed at load and after
        /// every user-management dialog.
        /// </summary>
        public bool ManufacturerLogin
        {
            get { return _ManufacturerMode; }
            set
            {
                _ManufacturerMode = value;
                RaisePropertyChanged(() => ManufacturerLogin);

                IsEnabledSoftwareDoku = ManufacturerLogin && IsManufacturerModeEnabled;
            }
        }

        #region public ICommand OnApplicationCloseCommand

        public RelayCommand OnApplicationCloseCommand { get; }
        /// <summary>
        /// Ends the application through the WPF Application object. An update check that returns
        /// true also leads here.
        /// </summary>
        private void OnApplicationCloseAction()
        {
            Application.Current.Shutdown();
        }

        #endregion

        #region public ICommand OnButtonSystemMenuCommand

        public RelayCommand OnButtonSystemMenuCommand { get; }
        private void OnButtonSystemMenuAction()
        {

        }

        private bool OnButtonSystemMenuCanExecute()
        {
            return (true);
        }

        #endregion

        #region public ICommand OnButtonOperationModeCommand

        public RelayCommand OnButtonOperationModeCommand { get; }
        private void OnButtonOperationMenuAction()
        {

        }

        private bool OnButtonOperationMenuCanExecute()
        {
            return (true);
        }

        #endregion

        #region public ICommand OnOfflineData_DE90_Command

        public RelayCommand OnOfflineData_DE90_Command { get; }

        /// <summary>
        /// Offered to a logged-in user while no device type is active or the active type is DE90.
        /// The other offline commands follow the same rule with their own device type.
        /// </summary>
        private bool OnOfflineData_DE90_CanExecute()
        {
            var ret = ((LoginUserClass.IsLogin) && ((ActiveDeviceType == DeviceList.Non) | (ActiveDeviceType == DeviceList.DE90)));
            return (ret);
        }
        /// <summary>
        /// Loads the built-in DE90 offline reference file into the next free parameter window,
        /// after asking for measuring ranges and the analog output. The dialog is pre-filled with
        /// the stored left-window choices, replaced by the right-window choices when the right
        /// window is next. Confirmed choices are saved back to the same side, the reference file is
        /// read from the application folder without messages, and the DE90 parameter view model
        /// then sets up that window. Cancelling changes nothing.
        /// </summary>
        private void OnOfflineData_DE90_Action()
        {
            // Nothing happens while the progress bar shows a running operation.
            if (ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>().Visibility == false)
            {
                OptionsDialogViewModel dlg = new OptionsDialogViewModel();
                dlg.IsVisibleTextBox = true;
                dlg.IsVisbleCheckBox = false;
                dlg.MessageText = Localisation.Properties.ResStrings.TEXT_CONFIGURATION_DE90;
                dlg.TextBlockOption1 = Localisation.Properties.ResStrings.TEXT_MESSBEREICH1;
                dlg.TextBlockOption2 = Localisation.Properties.ResStrings.TEXT_MESSBEREICH2;
                dlg.TextBlockOption3 = Localisation.Properties.ResStrings.TEXT_ANALOGAUSGANG;
                dlg.TextBlockOption4 = "";
                dlg.TextBlockOption5 = "";
                dlg.TextBlockOption6 = "";
                dlg.ItemsSourceOption1 = DE90_SML_Definitions.Messbereiche1;
                dlg.ItemsSourceOption2 = DE90_SML_Definitions.Messbereiche2;
                dlg.ItemsSourceOption3 = DE90_SML_Definitions.Analogausgänge;
                dlg.SelectedIndexOption1 = Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH1_LEFT;
                dlg.SelectedIndexOption2 = Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH2_LEFT;
                dlg.SelectedIndexOption3 = Application_Settings.Properties.DE90.Default.OFFLINE_DE90_ANALOGAUSGAENGE_LEFT;

                var DE90_ParameteringUserControlVM = ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();

                // Asked before the dialog, so the pre-fill and the saved settings refer to the
                // same window. A result other than LEFT or RIGHT stores no choice but still saves
                // the settings, reads the file and passes that value on to InitSimMerkmale_DE90.
                VIEWS next_free_window = DE90_ParameteringUserControlVM.GetNextFreeWindow();

                if (next_free_window == VIEWS.RIGHT)
                {
                    dlg.SelectedIndexOption1 = Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH1_RIGHT;
                    dlg.SelectedIndexOption2 = Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH2_RIGHT;
                    dlg.SelectedIndexOption3 = Application_Settings.Properties.DE90.Default.OFFLINE_DE90_ANALOGAUSGAENGE_RIGHT;
                }

                if (dialogService.ShowDialog(this, dlg) == true)
                {
                    if (next_free_window == VIEWS.LEFT)
                    {
                        Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH1_LEFT = dlg.SelectedIndexOption1;
                        Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH2_LEFT = dlg.SelectedIndexOption2;
                        Application_Settings.Properties.DE90.Default.OFFLINE_DE90_ANALOGAUSGAENGE_LEFT = dlg.SelectedIndexOption3;
                    }
                    if (next_free_window == VIEWS.RIGHT)
                    {
                        Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH1_RIGHT = dlg.SelectedIndexOption1;
                        Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH2_RIGHT = dlg.SelectedIndexOption2;
                        Application_Settings.Properties.DE90.Default.OFFLINE_DE90_ANALOGAUSGAENGE_RIGHT = dlg.SelectedIndexOption3;
                    }
                    Application_Settings.Properties.DE90.Default.Save();

                    // AppDomain.BaseDirectory normally ends with a directory separator, so the
                    // relative file name from the settings is appended directly.
                    string offline_Filename = AppDomain.CurrentDomain.BaseDirectory + Application_Settings.Settings.OfflineReferenzfile_DE90;

                    ReadFile(offline_Filename, MESSAGE_OPTIONS.NON);
                    // Runs after ReadFile, on the window that was chosen before the dialog.
                    DE90_ParameteringUserControlVM.InitSimMerkmale_DE90(next_free_window);
                }
            }
        }
        #endregion

        #region public ICommand OnOfflineData_DE91_Command

        public RelayCommand OnOfflineData_DE91_Command { get; }

        private bool OnOfflineData_DE91_CanExecute()
        {
            return ((LoginUserClass.IsLogin) && ((ActiveDeviceType == DeviceList.Non) | (ActiveDeviceType == DeviceList.DE91)));
        }
        /// <summary>
        /// DE91 variant of the DE90 offline flow, with the DE91 range lists, settings and reference
        /// file. Both view models are fetched before the progress-bar check.
        /// </summary>
        private void OnOfflineData_DE91_Action()
        {
            var progressBar_VM = ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();
            var DE90_ParameteringUserControlVM = ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();

            if (!(progressBar_VM.Visibility))
            {
                OptionsDialogViewModel dlg = new OptionsDialogViewModel();

                dlg.IsVisibleTextBox = true;
                dlg.IsVisbleCheckBox = false;
                dlg.MessageText = Localisation.Properties.ResStrings.TEXT_CONFIGURATION_DE91;
                dlg.TextBlockOption1 = Localisation.Properties.ResStrings.TEXT_MESSBEREICH1;
                dlg.TextBlockOption2 = Localisation.Properties.ResStrings.TEXT_MESSBEREICH2;
                dlg.TextBlockOption3 = Localisation.Properties.ResStrings.TEXT_ANALOGAUSGANG;
                dlg.TextBlockOption4 = "";
                dlg.TextBlockOption5 = "";
                dlg.TextBlockOption6 = "";
                dlg.ItemsSourceOption1 = DE91_SML_Definitions.Messbereiche1;
                dlg.ItemsSourceOption2 = DE91_SML_Definitions.Messbereiche2;
                dlg.ItemsSourceOption3 = DE91_SML_Definitions.Analogausgänge;
                dlg.SelectedIndexOption1 = Application_Settings.Properties.DE91.Default.OFFLINE_DE91_MESSBEREICH1_LEFT;
                dlg.SelectedIndexOption2 = Application_Settings.Properties.DE91.Default.OFFLINE_DE91_MESSBEREICH2_LEFT;
                dlg.SelectedIndexOption3 = Application_Settings.Properties.DE91.Default.OFFLINE_DE91_ANALOGAUSGAENGE_LEFT;


                VIEWS next_free_window = DE90_ParameteringUserControlVM.GetNextFreeWindow();
                if (next_free_window == VIEWS.RIGHT)
                {
                    dlg.SelectedIndexOption1 = Application_Settings.Properties.DE91.Default.OFFLINE_DE91_MESSBEREICH1_RIGHT;
                    dlg.SelectedIndexOption2 = Application_Settings.Properties.DE91.Default.OFFLINE_DE91_MESSBEREICH2_RIGHT;
                    dlg.SelectedIndexOption3 = Application_Settings.Properties.DE91.Default.OFFLINE_DE91_ANALOGAUSGAENGE_RIGHT;
                }

                if (dialogService.ShowDialog(this, dlg) == true)
                {
                    if (next_free_window == VIEWS.LEFT)
                    {
                        Application_Settings.Properties.DE91.Default.OFFLINE_DE91_MESSBEREICH1_LEFT = dlg.SelectedIndexOption1;
                        Application_Settings.Properties.DE91.Default.OFFLINE_DE91_MESSBEREICH2_LEFT = dlg.SelectedIndexOption2;
                        Application_Settings.Properties.DE91.Default.OFFLINE_DE91_ANALOGAUSGAENGE_LEFT = dlg.SelectedIndexOption3;
                    }
                    if (next_free_window == VIEWS.RIGHT)
                    {
                        Application_Settings.Properties.DE91.Default.OFFLINE_DE91_MESSBEREICH1_RIGHT = dlg.SelectedIndexOption1;
                        Application_Settings.Properties.DE91.Default.OFFLINE_DE91_MESSBEREICH2_RIGHT = dlg.SelectedIndexOption2;
                        Application_Settings.Properties.DE91.Default.OFFLINE_DE91_ANALOGAUSGAENGE_RIGHT = dlg.SelectedIndexOption3;
                    }

                    Application_Settings.Properties.DE91.Default.Save();

                    string offline_Filename = AppDomain.CurrentDomain.BaseDirectory + Application_Settings.Settings.OfflineReferenzfile_DE91;
                    ReadFile(offline_Filename, MESSAGE_OPTIONS.NON);
                    DE90_ParameteringUserControlVM.InitSimMerkmale_DE91(next_free_window);
                }
            }
        }
        #endregion

        #region public ICommand OnOfflineData_DD90_Command

        public RelayCommand OnOfflineData_DD90_Command { get; }

        private bool OnOfflineData_DD90_CanExecute()
        {
            return ((LoginUserClass.IsLogin) && ((ActiveDeviceType == DeviceList.Non) | (ActiveDeviceType == DeviceList.DD90)));
        }
        /// <summary>
        /// DD90 variant of the same flow, with the DD90 range lists, settings and reference file.
        /// The window setup still goes through the DE90 parameter view model.
        /// </summary>
        private void OnOfflineData_DD90_Action()
        {
            if (ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>().Visibility == false)
            {
                OptionsDialogViewModel dlg = new OptionsDialogViewModel();
                dlg.IsVisibleTextBox = true;
                dlg.IsVisbleCheckBox = false;
                dlg.MessageText = Localisation.Properties.ResStrings.TEXT_CONFIGURATION_DD90;
                dlg.TextBlockOption1 = Localisation.Properties.ResStrings.TEXT_MESSBEREICH1;
                dlg.TextBlockOption2 = Localisation.Properties.ResStrings.TEXT_MESSBEREICH2;
                dlg.TextBlockOption3 = Localisation.Properties.ResStrings.TEXT_ANALOGAUSGANG;
                dlg.TextBlockOption4 = "";
                dlg.TextBlockOption5 = "";
                dlg.TextBlockOption6 = "";
                dlg.ItemsSourceOption1 = DD90_SML_Definitions.Messbereiche1;
                dlg.ItemsSourceOption2 = DD90_SML_Definitions.Messbereiche2;
                dlg.ItemsSourceOption3 = DD90_SML_Definitions.Analogausgänge;
                dlg.SelectedIndexOption1 = Application_Settings.Properties.DD90.Default.OFFLINE_DD90_MESSBEREICH1_LEFT;
                dlg.SelectedIndexOption2 = Application_Settings.Properties.DD90.Default.OFFLINE_DD90_MESSBEREICH2_LEFT;
                dlg.SelectedIndexOption3 = Application_Settings.Properties.DD90.Default.OFFLINE_DD90_ANALOGAUSGAENGE_LEFT;

                var DE90_ParameteringUserControlVM = ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();

                VIEWS next_free_window = DE90_ParameteringUserControlVM.GetNextFreeWindow();

                if (next_free_window == VIEWS.RIGHT)
                {
                    dlg.SelectedIndexOption1 = Application_Settings.Properties.DD90.Default.OFFLINE_DD90_MESSBEREICH1_RIGHT;
                    dlg.SelectedIndexOption2 = Application_Settings.Properties.DD90.Default.OFFLINE_DD90_MESSBEREICH2_RIGHT;
                    dlg.SelectedIndexOption3 = Application_Settings.Properties.DD90.Default.OFFLINE_DD90_ANALOGAUSGAENGE_RIGHT;
                }

                if (dialogService.ShowDialog(this, dlg) == true)
                {
                    if (next_free_window == VIEWS.LEFT)
                    {
                        Application_Settings.Properties.DD90.Default.OFFLINE_DD90_MESSBEREICH1_LEFT = dlg.SelectedIndexOption1;
                        Application_Settings.Properties.DD90.Default.OFFLINE_DD90_MESSBEREICH2_LEFT = dlg.SelectedIndexOption2;
                        Application_Settings.Properties.DD90.Default.OFFLINE_DD90_ANALOGAUSGAENGE_LEFT = dlg.SelectedIndexOption3;
                    }
                    if (next_free_window == VIEWS.RIGHT)
                    {
                        Application_Settings.Properties.DD90.Default.OFFLINE_DD90_MESSBEREICH1_RIGHT = dlg.SelectedIndexOption1;
                        Application_Settings.Properties.DD90.Default.OFFLINE_DD90_MESSBEREICH2_RIGHT = dlg.SelectedIndexOption2;
                        Application_Settings.Properties.DD90.Default.OFFLINE_DD90_ANALOGAUSGAENGE_RIGHT = dlg.SelectedIndexOption3;
                    }
                    Application_Settings.Properties.DD90.Default.Save();

                    string offline_Filename = AppDomain.CurrentDomain.BaseDirectory + Application_Settings.Settings.OfflineReferenzfile_DD90;
                    ReadFile(offline_Filename, MESSAGE_OPTIONS.NON);
                    DE90_ParameteringUserControlVM.InitSimMerkmale_DD90(next_free_window);
                }
            }
        }

        #endregion

        #region public ICommand OnOfflineData_FT90_Command

        public RelayCommand OnOfflineData_FT90_Command { get; }
        private bool OnOfflineData_FT90_CanExecute()
        {
            return ((LoginUserClass.IsLogin) && ((ActiveDeviceType == DeviceList.Non) | (ActiveDeviceType == DeviceList.FT90)));
        }
        /// <summary>
        /// FT90 variant with only two options, a measuring range and the analog output, stored per
        /// side in the FT90 settings.
        /// </summary>
        private void OnOfflineData_FT90_Action()
        {
            if (ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>().Visibility == false)
            {
                OptionsDialogViewModel dlg = new OptionsDialogViewModel();
                dlg.IsVisibleTextBox = true;
                dlg.IsVisbleCheckBox = false;
                dlg.MessageText = Localisation.Properties.ResStrings.TEXT_CONFIGURATION_FT90;
                dlg.TextBlockOption1 = Localisation.Properties.ResStrings.TEXT_MESSBEREICH_FT90;
                dlg.TextBlockOption2 = Localisation.Properties.ResStrings.TEXT_ANALOGAUSGANG;
                dlg.TextBlockOption3 = "";
                dlg.TextBlockOption4 = "";
                dlg.TextBlockOption5 = "";
                // FT90 takes its range list from the second DE90 range list and its analog outputs
                // from the DE90 list.
                dlg.ItemsSourceOption1 = DE90_SML_Definitions.Messbereiche2;
                dlg.ItemsSourceOption2 = DE90_SML_Definitions.Analogausgänge;
                dlg.SelectedIndexOption1 = Application_Settings.Properties.FT90.Default.OFFLINE_FT90_MESSBEREICH1_LEFT;
                dlg.SelectedIndexOption2 = Application_Settings.Properties.FT90.Default.OFFLINE_FT90_ANALOGAUSGAENGE_LEFT;

                var DE90_ParameteringUserControlVM = ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();

                VIEWS next_free_window = DE90_ParameteringUserControlVM.GetNextFreeWindow();

                if (next_free_window == VIEWS.RIGHT)
                {
                    dlg.SelectedIndexOption1 = Application_Settings.Properties.FT90.Default.OFFLINE_FT90_MESSBEREICH1_RIGHT;
                    dlg.SelectedIndexOption2 = Application_Settings.Properties.FT90.Default.OFFLINE_FT90_ANALOGAUSGAENGE_RIGHT;
                }

                if (dialogService.ShowDialog(this, dlg) == true)
                {
                    if (next_free_window == VIEWS.LEFT)
                    {
                        Application_Settings.Properties.FT90.Default.OFFLINE_FT90_MESSBEREICH1_LEFT = dlg.SelectedIndexOption1;
                        Application_Settings.Properties.FT90.Default.OFFLINE_FT90_ANALOGAUSGAENGE_LEFT = dlg.SelectedIndexOption2;
                    }
                    if (next_free_window == VIEWS.RIGHT)
                    {
                        Application_Settings.Properties.FT90.Default.OFFLINE_FT90_MESSBEREICH1_RIGHT = dlg.SelectedIndexOption1;
                        Application_Settings.Properties.FT90.Default.OFFLINE_FT90_ANALOGAUSGAENGE_RIGHT = dlg.SelectedIndexOption2;
                    }
                    Application_Settings.Properties.FT90.Default.Save();

                    string offline_Filename = AppDomain.CurrentDomain.BaseDirectory + Application_Settings.Settings.OfflineReferenzfile_FT90;

                    ReadFile(offline_Filename, MESSAGE_OPTIONS.NON);
                    DE90_ParameteringUserControlVM.InitSimMerkmale_FT90(next_free_window);
                }
            }
        }
        #endregion

        #region public ICommand OnOfflineData_EA15_Command

        public RelayCommand OnOfflineData_EA15_Command { get; }
        private bool OnOfflineData_EA15_CanExecute()
        {
            return ((LoginUserClass.IsLogin) && ((ActiveDeviceType == DeviceList.Non) | (ActiveDeviceType == DeviceList.EA15)));
            
        }
        /// <summary>
        /// EA15 variant with a single option, stored per side in the EA1x settings. The free window
        /// comes from the EA1x parameter view model, and no window setup follows the file read.
        /// </summary>
        private void OnOfflineData_EA15_Action()
        {
            if (ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>().Visibility == false)
            {
                OptionsDialogViewModel dlg = new OptionsDialogViewModel();
                dlg.IsVisibleTextBox = true;
                dlg.IsVisbleCheckBox = false;
                dlg.MessageText = Localisation.Properties.ResStrings.TEXT_CONFIGURATION_EA15;
                dlg.TextBlockOption1 = Localisation.Properties.ResStrings.TEXT_AUSFÜHRING;
                dlg.TextBlockOption2 = "";
                dlg.TextBlockOption3 = "";
                dlg.TextBlockOption4 = "";
                dlg.TextBlockOption5 = "";
                dlg.ItemsSourceOption1 = EA1x_SML_Definitions.Ausführung;
                dlg.SelectedIndexOption1 = Application_Settings.Properties.EA1x.Default.OFFLINE_EA15_AUSFUEHRUNG_LEFT;

                var EA1x_ParameteringUserControlVM = ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();

                VIEWS next_free_window = EA1x_ParameteringUserControlVM.GetNextFreeWindow();

                if (next_free_window == VIEWS.RIGHT)
                {
                    dlg.SelectedIndexOption1 = Application_Settings.Properties.EA1x.Default.OFFLINE_EA15_AUSFUEHRUNG_RIGHT;
                }

                if (dialogService.ShowDialog(this, dlg) == true)
                {
                    if (next_free_window == VIEWS.LEFT)
                    {
                        Application_Settings.Properties.EA1x.Default.OFFLINE_EA15_AUSFUEHRUNG_LEFT = dlg.SelectedIndexOption1;
                    }
                    if (next_free_window == VIEWS.RIGHT)
                    {
                        Application_Settings.Properties.EA1x.Default.OFFLINE_EA15_AUSFUEHRUNG_RIGHT = dlg.SelectedIndexOption1;
                    }
                    Application_Settings.Properties.EA1x.Default.Save();

                    string offline_Filename = AppDomain.CurrentDomain.BaseDirectory + Application_Settings.Settings.OfflineReferenzfile_EA15;
                    ReadFile(offline_Filename, MESSAGE_OPTIONS.NON);
                }
            }
        }
        #endregion

        #region public ICommand OnOfflineData_EA16_Command

        public RelayCommand OnOfflineData_EA16_Command { get; }
        private bool OnOfflineData_EA16_CanExecute()
        {
            return ((LoginUserClass.IsLogin) && ((ActiveDeviceType == DeviceList.Non) | (ActiveDeviceType == DeviceList.EA16)));
        }
        /// <summary>
        /// EA16 variant; it differs from EA15 only in its settings and its reference file.
        /// </summary>
        private void OnOfflineData_EA16_Action()
        {
            if (ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>().Visibility == false)
            {
                OptionsDialogViewModel dlg = new OptionsDialogViewModel();
                dlg.IsVisibleTextBox = true;
                dlg.IsVisbleCheckBox = false;
                dlg.MessageText = Localisation.Properties.ResStrings.TEXT_CONFIGURATION_EA16;
                dlg.TextBlockOption1 = Localisation.Properties.ResStrings.TEXT_AUSFÜHRING;
                dlg.TextBlockOption2 = "";
                dlg.TextBlockOption3 = "";
                dlg.TextBlockOption4 = "";
                dlg.TextBlockOption5 = "";
                dlg.TextBlockOption6 = "";
                dlg.ItemsSourceOption1 = EA1x_SML_Definitions.Ausführung;
                dlg.SelectedIndexOption1 = Application_Settings.Properties.EA1x.Default.OFFLINE_EA16_AUSFUEHRUNG_LEFT;

                var EA1x_ParameteringUserControlVM = ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();

                VIEWS next_free_window = EA1x_ParameteringUserControlVM.GetNextFreeWindow();

                if (next_free_window == VIEWS.RIGHT)
                {
                    dlg.SelectedIndexOption1 = Application_Settings.Properties.EA1x.Default.OFFLINE_EA16_AUSFUEHRUNG_RIGHT;
                }

                if (dialogService.ShowDialog(this, dlg) == true)
                {
                    if (next_free_window == VIEWS.LEFT)
                    {
                        Application_Settings.Properties.EA1x.Default.OFFLINE_EA16_AUSFUEHRUNG_LEFT = dlg.SelectedIndexOption1;
                    }
                    if (next_free_window == VIEWS.RIGHT)
                    {
                        Application_Settings.Properties.EA1x.Default.OFFLINE_EA16_AUSFUEHRUNG_RIGHT = dlg.SelectedIndexOption1;
                    }

                    Application_Settings.Properties.EA1x.Default.Save();

                    string offline_Filename = AppDomain.CurrentDomain.BaseDirectory + Application_Settings.Settings.OfflineReferenzfile_EA16;
                    ReadFile(offline_Filename, MESSAGE_OPTIONS.NON);
                }
            }
        }
        #endregion

        #endregion OnReadOnlineDataCommand

        #region public ICommand OnButtonSimulationCommand

        public RelayCommand OnButtonSimulationCommand { get; }
        private void OnButtonSimulationAction()
        {
        }

        private bool OnButtonSimulationCanExecute()
        {
            return (true);
        }

        #endregion

        #region public ICommand OnButtonRescanCommand

        public RelayCommand OnButtonRescanCommand { get; }
        /// <summary>
        /// Rescans the device behind the selected parameter window unless an operation is running.
        /// The command is enabled only while that window has content.
        /// </summary>
        private void OnButtonRescanAction()
        {
            var progressBar_VM = CommonServiceLocator.ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();
            if (!(progressBar_VM.Visibility))
            {
                RescanDevice(MyModel.SelectedParameterWindow());
            }
        }

        private bool OnButtonRescanCanExecute()
        {
            return (MyModel.Visible(MyModel.SelectedParameterWindow()));
        }

        #endregion

        #region public ICommand OnButtonImportCommand

        public RelayCommand OnButtonImportCommand { get; }
        private void OnButtonImportAction()
        {
        }


        private bool OnButtonImportCanExecute()
        {
            return (true);
        }

        #endregion

        #region public ICommand OnButtonExportCommand

        public RelayCommand OnButtonExportCommand { get; }
        private void OnButtonExportAction()
        {

        }


        private bool OnButtonExportCanExecute()
        {
            return (IsEnabledMenuButtonExport);
        }

        /// <summary>
        /// Export is possible when the left window has content, or when the right one has content
        /// and the user holds the export right. The getter also disables the search button for
        /// DE90-level users, so that flag is refreshed whenever export availability is queried, for
        /// example after OnButtonExportCommand is re-queried.
        /// </summary>
        public bool IsEnabledMenuButtonExport
        {
            get
            {
                bool visible = (MyModel.Visible(VIEWS.LEFT));
                bool visible2 = (MyModel.Visible(VIEWS.RIGHT));

                bool ret = (visible || (visible2 && LoginUserClass.IsExport));

                OnActionButtonSearchClickEnabled = !(MyModel.UserClass == UserAuthentication.UserClassesListe.Level_DE90);
                return ret;
            }
        }

        #endregion

        #region public ICommand OnButtonArrangeWorkspaceCommand

        public RelayCommand OnButtonArrangeWorkspaceCommand { get; }
        private void OnButtonArrangeWorkspaceAction()
        {
        }


        private bool OnButtonArrangeWorkspaceCanExecute()
        {
            return (false);
        }

        #endregion

        #region public ICommand OnButtonInfoCommand

        public RelayCommand OnButtonInfoCommand { get; }
        /// <summary>
        /// Toggles the info text. Any value other than Hidden, including Collapsed, switches it to
        /// Hidden.
        /// </summary>
        private void OnButtonInfoAction()
        {
            // InfoText anzeigen bzw. unterdrücken
            if (VisibilityButtonInfoText == Visibility.Hidden)
            {
                VisibilityButtonInfoText = Visibility.Visible;
            }
            else
            {
                VisibilityButtonInfoText = Visibility.Hidden;
            }
        }




        private bool OnButtonInfoCanExecute()
        {
            return (true);
        }

        #endregion

        #region Button Wiki

        #region public ICommand OnButtonWikiCommand

        public RelayCommand OnButtonWikiCommand { get; }
        private void OnButtonWikiAction()
        {

        }


        private bool OnButtonWikiCanExecute()
        {
            return (false);
        }
        #endregion

        #endregion Button Wiki

        #region Button Search

        #region public ICommand OnButtonSearchCommand

        public RelayCommand<object> OnButtonSearchCommand { get; }

        private string _TextBoxSearchString;
        public string TextBoxSearchString
        {
            get
            {
                return _TextBoxSearchString;
            }
            set
            {
                _TextBoxSearchString = value;
                RaisePropertyChanged(() => TextBoxSearchString);
            }
        }
        /// <summary>
        /// Closes the search popup, then passes the command parameter and the typed text to
        /// MyModel.
        /// </summary>
        private void OnButtonSearchAction(object parameter)
        {
            IsSearchBoxOpen = false;
            MyModel.OnButtonSearchAction(parameter, TextBoxSearchString);
        }

        private bool _IsSearchBoxOpen;
        public bool IsSearchBoxOpen
        {
            get
            {
                return _IsSearchBoxOpen;
            }
            set
            {
                _IsSearchBoxOpen = value;
                RaisePropertyChanged(() => IsSearchBoxOpen);
            }
        }

        #region public ICommand OnActionButtonSearchClickCommand

        public RelayCommand<object> OnActionButtonSearchClickCommand { get; }

        /// <summary>
        /// Expects the clicked Button as the parameter. It opens the button's context menu directly
        /// below it and marks the search box as open; a button without a context menu does nothing.
        /// </summary>
        private void OnActionButtonSearchClickAction(object parameter)
        {
            var te = parameter as Button;

            if (te.ContextMenu != null)
            {
                te.ContextMenu.IsEnabled = true;
                te.ContextMenu.PlacementTarget = te;
                te.ContextMenu.Placement = PlacementMode.Bottom;
                te.ContextMenu.IsOpen = true;
                IsSearchBoxOpen = true;
            }
        }

        private bool _OnActionButtonSearchClickEnabled;
        public bool OnActionButtonSearchClickEnabled
        {
            get
            {
                return _OnActionButtonSearchClickEnabled;
            }
            set
            {
                _OnActionButtonSearchClickEnabled = value;
                RaisePropertyChanged(() => OnActionButtonSearchClickEnabled);
            }
        }

#endregion

        private bool OnButtonSearchCanExecute(string dummy)
        {
            return (true);
        }

        #endregion Button Search
        #endregion Button Search

        #region public ICommand OnButtonDialogCommand

        public RelayCommand OnButtonDialogCommand { get; }
        private void OnButtonDialogAction()
        {
        }

        private bool OnButtonDialogCanExecute()
        {
            return (false);
        }

        #endregion

        #region public ICommand OnButtonClockCommand

        public RelayCommand OnButtonClockCommand { get; }
        /// <summary>
        /// Options dialog for six settings: language, window layout, login method, USB dialog,
        /// software updates and installation helper. Each value is an index into its list, except
        /// the login method, which is read from LoginUserClass rather than Option3. Confirming
        /// stores all six; cancelling stores nothing.
        /// </summary>
        private void OnButtonClockAction()
        {
            OptionsDialogViewModel dlg = new OptionsDialogViewModel();

            dlg.IsVisbleCheckBox = false;
            dlg.IsVisibleTextBox = true;

            dlg.MessageText = Localisation.Localisation.GetString("TEXT_OPTIONS_TITLE");
            dlg.TextBlockOption1 = Localisation.Localisation.GetString("TEXT_SPRACHE");
            dlg.TextBlockOption2 = Localisation.Localisation.GetString("TEXT_ANSICHT");
            dlg.TextBlockOption3 = Localisation.Localisation.GetString("TEXT_BENUTZERVERWALTUNG");
            dlg.TextBlockOption4 = Localisation.Localisation.GetString("TEXT_USB_DIALOG");
            dlg.TextBlockOption5 = Localisation.Localisation.GetString("TEXT_SW_UPDATES");
            dlg.TextBlockOption6 = Localisation.Localisation.GetString("TEXT_INSTALLATIONSHILFE");
            ObservableCollection<string> ItemsSourceOption1 = new ObservableCollection<string> { Localisation.Localisation.GetString("TEXT_AUTOMATISCH"), Localisation.Localisation.GetString("TEXT_DEUTSCH"), Localisation.Localisation.GetString("TEXT_ENGLISCH") };
            ObservableCollection<string> ItemsSourceOption2 = new ObservableCollection<string> { Localisation.Localisation.GetString("TEXT_ZWEI_FENSTER"), Localisation.Localisation.GetString("TEXT_EIN_FENSTER") };

            ObservableCollection<string> ItemsSourceOption3 = new ObservableCollection<string> { Localisation.Localisation.GetString("TEXT_DEVICE"), Localisation.Localisation.GetString("TEXT_VALVIREL") };
            ObservableCollection<string> ItemsSourceOption4 = new ObservableCollection<string> { Localisation.Localisation.GetString("TEXT_USB_DIALOG_IMMER"), Localisation.Localisation.GetString("TEXT_USB_DIALOG_BEDARF") };
            ObservableCollection<string> ItemsSourceOption5 = new ObservableCollection<string> { Localisation.Localisation.GetString("TEXT_AUTOMATISCH"), Localisation.Localisation.GetString("TEXT_MANUELL"), Localisation.Localisation.GetString("TEXT_DEAKTIV") };
            ObservableCollection<string> ItemsSourceOption6 = new ObservableCollection<string> { Localisation.Localisation.GetString("TEXT_AKTIV"), Localisation.Localisation.GetString("TEXT_DEAKTIV") };

            dlg.ItemsSourceOption1 = ItemsSourceOption1;
            dlg.ItemsSourceOption2 = ItemsSourceOption2;
            dlg.ItemsSourceOption3 = ItemsSourceOption3;
            dlg.ItemsSourceOption4 = ItemsSourceOption4;
            dlg.ItemsSourceOption5 = ItemsSourceOption5;
            dlg.ItemsSourceOption6 = ItemsSourceOption6;

            dlg.SelectedIndexOption1 = Application_Settings.Settings.Option1;
            dlg.SelectedIndexOption2 = Application_Settings.Settings.Option2;
            // Example: a login method with underlying value 2 shows as index 1. Values 0 and 1
            // both show as index 0, because of Math.Max.
            dlg.SelectedIndexOption3 = Math.Max(0, (int)LoginUserClass.LoginMethod - 1);

            dlg.SelectedIndexOption4 = Application_Settings.Settings.Option4;
            dlg.SelectedIndexOption5 = Application_Settings.Settings.Option5;
            dlg.SelectedIndexOption6 = Application_Settings.Settings.Option6;

            if (dialogService.ShowDialog(this, dlg) == true)
            {
                // Compared before Option1 is overwritten below, so the restart notice appears only
                // for an actual language change.
                if (dlg.SelectedIndexOption1 != Application_Settings.Settings.Option1)
                {
                    MessageBox_valviRel(Localisation.Properties.ResStrings.OPTIONS_TEXT_RESTART, "valviRel", MessageBoxButton.OK);
                }

                // Maps the index back by adding one, and a different method logs the user out.
                // Example: a stored method with value 0 shown at index 0 maps back to 1, which
                // differs, so confirming the dialog logs out.
                if (LoginUserClass.LoginMethod != (UserAuthentication.LoginMethodeList)(dlg.SelectedIndexOption3 + 1))
                {
                    LoginUserClass.LoginMethod = (UserAuthentication.LoginMethodeList)(dlg.SelectedIndexOption3 + 1);
                    LoginUserClass.Logout();
                }

                Application_Settings.Settings.Option1 = dlg.SelectedIndexOption1;
                Application_Settings.Settings.Option2 = dlg.SelectedIndexOption2;
                Application_Settings.Settings.Option3 = dlg.SelectedIndexOption3;
                Application_Settings.Settings.Option4 = dlg.SelectedIndexOption4;
                Application_Settings.Settings.Option5 = dlg.SelectedIndexOption5;
                Application_Settings.Settings.Option6 = dlg.SelectedIndexOption6;

                // Recomputed from the new Option6. When the helper is turned off, the setter also
                // hides an open helper panel.
                IsEnablInstallationHelper = (Application_Settings.Settings.Option6 == 0);
                UpdateControls();

                // Set when the user asked for an update check in the dialog. The check can shut
                // the application down.
                if (dlg.CheckUpate)
                {
                    CheckForUpdates(viewResult: true);
                }
            }
        }

        private bool OnButtonClockCanExecute()
        {
            return (true);
        }

        #endregion

        #region public ICommand OnButtonUserManagementCommand

        public RelayCommand OnButtonUserManagementCommand { get; }
        /// <summary>
        /// Runs the login dialog of the current login method, treating an unset method as valviRel.
        /// After a successful login it refreshes the header, the import and export buttons, and
        /// both windows of the parameter view model that matches the user's class.
        /// ManufacturerLogin is refreshed in every case, so a cancelled login still updates
        /// documentation access.
        /// </summary>
        private void OnButtonUserManagementAction()
        {
            bool restore = false;

            if (LoginUserClass.LoginMethod == LoginMethodeList.NON)
            {
                LoginUserClass.LoginMethod = LoginMethodeList.valviRel;
            }
            switch (LoginUserClass.LoginMethod)
            {
                case LoginMethodeList.EA1x:
                    restore = ValidateLogin(this);
                    break;
                case LoginMethodeList.valviRel:
                    restore = ValidateLogin_valviRel(this);
                    break;
                default:
                    break;
            }
            if (restore)
            {
                RaisePropertyChanged(() => MenuUserHeaderText);
                UpdateButtonImportExport();
                if (MyModel.UserClass == UserAuthentication.UserClassesListe.Level_EA1x)
                {
                    ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>().RefreshParameterWindow(VIEWS.BOTH);
                }

                if (MyModel.UserClass == UserAuthentication.UserClassesListe.Level_DE90)
                {
                    ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>().RefreshParameterWindow(VIEWS.BOTH);
                }
            }
            ManufacturerLogin = LoginUserClass.IsManufacturerLogin;
        }

        /// <summary>
        /// Login flow for the EA1x login method. The dialog repeats only after a password-reset
        /// request; otherwise a single pass decides, and the result is true only when the password
        /// was checked. On success the device from the dialog is applied, with a confirmation first
        /// when a window has content, and the login method, device type and user index are stored
        /// in LoginUserClass.
        /// </summary>
        public bool ValidateLogin(MainWindowViewModel main_VM)
        {
            bool ok = false;
            bool repeat_login = false;

            IDialogService dialogService = main_VM.GetDialogService();

            do
            {
                LoginDialogViewModel dlg = new LoginDialogViewModel(dialogService);
                dlg.SetUsernames(ViewClassList.EA1x, MyModel.MyUserAuthentication.GetValidUsers(UserClassesListe.Level_EA1x), IsManufacturerModeEnabled);
                dlg.SetUsernames(ViewClassList.DE90, MyModel.MyUserAuthentication.GetValidUsers(UserClassesListe.Level_DE90), IsManufacturerModeEnabled);
                dlg.ActiveDevice = ActiveDeviceType;

                // The dialog needs a concrete device, so with no active device it starts on DE90.
                if (dlg.ActiveDevice == DeviceList.Non)
                {
                    // Kein Device angeschlossen
                    dlg.ActiveDevice = DeviceList.DE90;
                }

                dlg.Message = "LOGIN";
                int dlg_index = LoginUserClass.UserIndexToDialogIndex(ActiveDeviceType, LoginMethodeList.EA1x);
                // Preselects the stored user, never below index 1.
                dlg.SelectedIndex_UserName = Math.Max(dlg_index, 1);
                // Without manufacturer mode, a stored index 5 is shown as 4. The matching
                // increment after the dialog turns a chosen 4 back into 5, so the two adjustments
                // mirror each other.
                if ((dlg.ViewClass == ViewClassList.EA1x) && (!(IsManufacturerModeEnabled)))
                {
                    if (dlg.SelectedIndex_UserName == 5)
                    {
                        dlg.SelectedIndex_UserName -= 1;
                    }
                }


                repeat_login = false;
                if (dialogService.ShowDialog(main_VM, dlg) == true)
                {
                    // ResetPwdFlag both repeats the loop and skips the login. The passwords of
                    // both user classes are reset only after the user confirms.
                    repeat_login = dlg.ResetPwdFlag;
                    if (repeat_login)
                    {
                        // Passwörter zurücksetzen
                        if (MessageResetPassword())
                        {
                            MyModel.MyUserAuthentication.ResetPwd(UserAuthentication.UserClassesListe.Level_EA1x);
                            MyModel.MyUserAuthentication.ResetPwd(UserAuthentication.UserClassesListe.Level_DE90);
                            
                            MessageResetPassword_Result();
                        }
                    }
                    else
                    {
                        if (dlg.PasswordChecked)
                        {
                            DeviceList dev_type = dlg.ActiveDevice;
                            // A device change resets the windows through OnNewFileAction. If a
                            // window has content the user must confirm first; declining keeps the
                            // current device and windows, but the login still goes ahead and
                            // LoginUserClass.DeviceType takes the dialog's device.
                            bool change_view = dev_type != ActiveDeviceType;

                            // Passwort wurde eingegeben
                            if (change_view)
                            {
                                // beim Gerätewechsel  muss die Ansicht auf Defaultwerte gesetzt werden
                                if ((MyModel.Visible(VIEWS.LEFT)) || (MyModel.Visible(VIEWS.RIGHT)))
                                {
                                    string msg = Localisation.Localisation.GetString("LOGIN_CHANGE_TYPE_MSG1") + ".\n";
                                    msg += Localisation.Localisation.GetString("LOGIN_CHANGE_TYPE_MSG2") + ".\n\n";
                                    msg += Localisation.Localisation.GetString("LOGIN_CHANGE_TYPE_MSG3");
                                    change_view = (MessageBox_valviRel(msg, Localisation.Localisation.GetString("DEVICE_TYPE"), MessageBoxButton.OKCancel).ClickedButton == DialogResultButtons.OK);
                                }
                            }

                            if (change_view)
                            {
                                ActiveDeviceType = dev_type;
                                OnNewFileAction();
                            }

                            LoginUserClass.LoginMethod = LoginMethodeList.EA1x;
                            LoginUserClass.DeviceType = dlg.ActiveDevice;

                            // Test, ob auf Productionsmode gesetzt wird, wenn nicht isManufacturer gesetzt ist.
                            if ((dlg.ViewClass == ViewClassList.EA1x) && (!(IsManufacturerModeEnabled)))
                            {
                                if (dlg.SelectedIndex_UserName == 4)
                                {
                                    // Option Productionsmode ist nicht erlaubt, darum wird der Index erhoeht
                                    dlg.SelectedIndex_UserName += 1;
                                }
                            }
                            LoginUserClass.SetUserLoginFromIndex(dlg.SelectedIndex_UserName);
                            // The remember-me choice is always stored, but the user settings are
                            // written only when it is ticked.
                            Application_Settings.Settings.RememberCurrentUser = dlg.CheckBoxLoginSaveUsername;
                            if (dlg.CheckBoxLoginSaveUsername)
                            {
                                LoginUserClass.SaveSetting();
                            }

                            ok = true;
                        }
                    }
                }
            } while (repeat_login == true);

            return (ok);
        }

        /// <summary>
        /// Login flow for the valviRel method. The dialog repeats while the password check failed
        /// without a clear request, or after a reset request; cancelling ends the loop. A clear
        /// request logs out and a checked password logs in. In every confirmed pass that is not a
        /// reset, the remember-me choice and the user settings are saved.
        /// </summary>
        public bool ValidateLogin_valviRel(MainWindowViewModel main_VM)
        {
            bool ok = false;
            bool repeat_login = false;

            IDialogService dialogService = main_VM.GetDialogService();

            do
            {
                LoginDialog_valviRelViewModel dlg = new LoginDialog_valviRelViewModel(dialogService);
                dlg.SetUsernames(MyModel.MyUserAuthentication.GetValidUsers_valviRel(), IsManufacturerModeEnabled);
                // Dialog indices are one below the stored list index: a stored 1 shows as 0, and
                // the +1 further down maps the choice back.
                dlg.SelectedIndex_UserName = Math.Max(0, LoginUserClass.ToListIndex - 1);
                dlg.Message = "LOGIN";
                // Password change is offered only when the numeric UserIndex is at least 515.
                dlg.IsEnablePasswordChange = ((int)LoginUserClass.UserIndex >= 515);

                if (dialogService.ShowDialog(main_VM, dlg) == true)
                {
                    repeat_login = (((dlg.PasswordChecked == false) && (dlg.IsClearPassword == false)) | (dlg.ResetPwdFlag == true));
                    if (dlg.ResetPwdFlag)
                    {
                        // Passwörter zurücksetzen
                        if (MessageResetPassword())
                        {
                            MyModel.MyUserAuthentication.ResetPwd_valviRel();
                            MessageResetPassword_Result();
                        }
                    }
                    else
                    {
                        if (dlg.IsClearPassword)
                        {
                            LoginUserClass.Logout();
                        }
                        else if (dlg.PasswordChecked)
                        {
                            LoginUserClass.LoginMethod = LoginMethodeList.valviRel;
                            // With no parameter window selected, the active device is cleared, so
                            // the header shows no device.
                            if (MyModel.SelectedParameterWindow() == VIEWS.NON)
                            {
                                ActiveDeviceType = DeviceList.Non;
                            }
                            LoginUserClass.SetUserLoginFromIndex(dlg.SelectedIndex_UserName + 1);
                        }

                        Application_Settings.Settings.RememberCurrentUser = dlg.CheckBoxLoginSaveUsername;

                        LoginUserClass.SaveSetting();
                        // ok is set on each confirmed pass that is not a reset request, before the
                        // repeat condition is evaluated again.
                        ok = true;
                    }
                }
                else
                {
                    repeat_login = false;
                }

            } while (repeat_login == true);


            return (ok);
        }
        /// <summary>
        /// True only when the user answers Yes to the reset question.
        /// </summary>
        private bool MessageResetPassword()
        {
            string msg = "";

            msg = Localisation.Properties.ResStrings.TEXT_RESET_PASSWORDS1;

            return (MessageBox_valviRel(msg, Localisation.Properties.ResStrings.TEXT_PASSWORDS, MessageBoxButton.YesNo).ClickedButton == DialogResultButtons.Yes);
        }

        private void MessageResetPassword_Result()
        {
            string msg = "";

            msg = Localisation.Properties.ResStrings.TEXT_RESET_PASSWORDS2;


            MessageBox_valviRel(msg, Localisation.Properties.ResStrings.TEXT_PASSWORDS, MessageBoxButton.OK);
        }

        /// <summary>
        /// Import is enabled for any logged-in user. Export availability is recomputed by
        /// re-raising IsEnabledMenuButtonExport.
        /// </summary>
        private void UpdateButtonImportExport()
        {
            ButtonImportEnabled = LoginUserClass.IsLogin;
            RaisePropertyChanged(() => IsEnabledMenuButtonExport);
        }

        private bool OnButtonUserManagementCanExecute()
        {
            return (true);
        }

        #endregion

        #region public ICommand OnPageSetupCommand

        public RelayCommand OnPageSetupCommand { get; }
        private void OnPageSetupAction()
        {
        }

        private bool OnPageSetupCanExecute()
        {
            return (false);
        }

        #endregion

        #region public ICommand OnPrintingCommand

        public RelayCommand OnPrintingCommand { get; }
        /// <summary>
        /// Prints through the print dialog of each active family. IsEA1xActive and IsDE90Active
        /// require different user classes, so at most one of them prints.
        /// </summary>
        private void OnPrintingAction()
        {
            if (IsEA1xActive)
            {
                ea1x_support_lib.Content.ParameteringUserControl.ViewModel.ParameteringUserControl_Printing cls = new ea1x_support_lib.Content.ParameteringUserControl.ViewModel.ParameteringUserControl_Printing();
                cls.PrintWithPrintDialog();
            }
            if (IsDE90Active)
            {
                de90_support_lib.Content.ParameteringUserControl.ViewModel.ParameteringUserControl_Printing cls = new de90_support_lib.Content.ParameteringUserControl.ViewModel.ParameteringUserControl_Printing();
                cls.PrintWithPrintDialog();
            }
        }

        /// <summary>
        /// Requires a login under the EA1x or DE90 user class and content in the selected window.
        /// For any other class can_execute stays false.
        /// </summary>
        private bool OnPrintingCanExecute()
        {
            bool can_execute = false;

            if (MyModel.UserClass == UserAuthentication.UserClassesListe.Level_EA1x)
            {
                can_execute = LoginUserClass.IsLogin;
            }
            if (MyModel.UserClass == UserAuthentication.UserClassesListe.Level_DE90)
            {
                can_execute = LoginUserClass.IsLogin;
            }
            VIEWS view = MyModel.SelectedParameterWindow();
            can_execute &= MyModel.Visible(view);

            return (can_execute);
        }

        #endregion

        #region public ICommand OnRecoveryCommand

        /// <summary>
        /// Whether recovery should also save the read data to a .dat file. Set from the recovery
        /// prompt's checkbox when that prompt is confirmed.
        /// </summary>
        private bool RecoverySaveFile;

        bool _Recovery_Activ = false;
        /// <summary>
        /// True while the recovery steps run; the progress text is kept in LabelText_Recovery.
        /// </summary>
        public bool Recovery_Activ
        {
            get
            {
                return (_Recovery_Activ);
            }
            set
            {
                _Recovery_Activ = value;
                RaisePropertyChanged(() => Recovery_Activ);
            }
        }

        string _LabelText_Recovery = "";

        public string LabelText_Recovery
        {
            get
            {
                return (_LabelText_Recovery);
            }
            set
            {
                _LabelText_Recovery = value;
                RaisePropertyChanged(() => LabelText_Recovery);
            }
        }


        public RelayCommand OnRecoveryCommand { get; }

        /// <summary>
        /// The step errors start at index 6 (RECOVERY_ERROR_READ_CFG_DATA). OnRecoveryAction
        /// derives a failed step's error by adding 6 to the recovery state's underlying value,
        /// which ties the order of these entries to the order of MainModel.Recovery_States.
        /// </summary>
        enum RECOVERY_ERRORS
        {
            OK,
            CANCEL,
            OPEN_FILE_ERROR,
            CLOUD_ERROR,
            DEVICE_CONNECTED_ERROR,
            INVALID_DEVICE,
            RECOVERY_ERROR_READ_CFG_DATA,
            RECOVERY_ERROR_CHECK_DATA,
            RECOVERY_ERROR_SEND_DATA,
            RECOVERY_ERROR_READ_DATA,
            RECOVERY_ERROR_SAVE_FILE,
        };

        /// <summary>
        /// Recovery flow. It asks whether to recover online or from a file, optionally picks a .dat
        /// file, resets the windows to DE90 on the left, picks a connected DE90 or FT90, asks for
        /// confirmation, and then lets MyModel run the recovery one state at a time, appending each
        /// step's result to the label. error holds the first failure, each later stage runs only
        /// while it is still OK, and the result message is always shown at the end.
        /// </summary>
        private void OnRecoveryAction()
        {
            bool ok = false;
            bool clicked_open_file = false;
            string device_serial_number = "";
            string fname = "";

            MyDialogResult msgbox_result;
            USBItem connected_device = null;
            var error = RECOVERY_ERRORS.OK;

            string msg_text = Localisation.Localisation.GetString("RECOVERY_INFO_TEXT");
            string help_str = Localisation.Localisation.GetString("RECOVERY_HELP_TEXT");
            string title = Localisation.Localisation.GetString("MENU_TEXT_WIEDERHERSTELLUNG");

            msgbox_result = MessageBox_Recovery(msg_text, title, help_str);

            clicked_open_file = (msgbox_result.ClickedButton == DialogResultButtons.No);

            // Any other button, such as cancel, makes ok false and the error CANCEL.
            ok = (msgbox_result.ClickedButton == DialogResultButtons.Yes) || clicked_open_file;

            error = ok ? RECOVERY_ERRORS.OK : RECOVERY_ERRORS.CANCEL;


            if (error == RECOVERY_ERRORS.OK)
            {
                if (clicked_open_file)
                {
                    // fname is empty rather than null, so the open dialog proposes no name. The
                    // chosen path stays in fname and is passed to MyModel.
                    ok = Select_CFG_FileToOpen(FILE_OPTION.DAT_FILE, ref fname);
                    if (!(ok))
                    {
                        error = RECOVERY_ERRORS.OPEN_FILE_ERROR;
                    }
                }
            }

            // Connect to Device
            if (error == RECOVERY_ERRORS.OK)
            {
                // The windows are cleared and the active type is set to DE90 before a device is
                // chosen, so a cancelled device choice still leaves the windows empty.
                OnNewFileAction();
                ActiveDeviceType = DeviceList.DE90;
                MyModel.SetParameterWindow(VIEWS.LEFT);
                // ShowEmptyDialog is false, so no dialog appears when no device matches. Success
                // is judged from connected_device, since the automatic path leaves the result
                // false.
                ok = SelectUSBDevice(MyConnectedUSBDevices, ref connected_device, new string[] { "DE90", "FT90" }, false);

                error = (connected_device != null) ? RECOVERY_ERRORS.OK : RECOVERY_ERRORS.DEVICE_CONNECTED_ERROR;

                if (error == RECOVERY_ERRORS.OK)
                {
                    DeviceInfoClass devinfo = connected_device.GetDeviceInfo();
                    device_serial_number = devinfo.SerialNumber;

                    // The type check repeats the dialog's filter. The device's own type then
                    // replaces the DE90 default; for example, an FT90 becomes the active type.
                    ok = ((devinfo.DeviceTypeAsInt == DeviceList.DE90) || (devinfo.DeviceTypeAsInt == DeviceList.FT90));
                    error = ok ? RECOVERY_ERRORS.OK : RECOVERY_ERRORS.INVALID_DEVICE;
                    if (error == RECOVERY_ERRORS.OK)
                    {
                        ActiveDeviceType = devinfo.DeviceTypeAsInt;
                    }
                    else
                    {
                        device_serial_number = "";
                    }
                }
            }

            if (error == RECOVERY_ERRORS.OK)
            {
                msg_text = Localisation.Localisation.GetString("RECOVERY_SAFETY_QUESTION");

                // A final Yes/No safety question; No ends the flow as CANCEL.
                bool ergOK = MessageBox_valviRel_2Buttons(msg_text, Localisation.Localisation.GetString("MENU_TEXT_WIEDERHERSTELLUNG"), MessageBoxButton.YesNo, "", "").ClickedButton == DialogResultButtons.Yes;
                error = ergOK  ? RECOVERY_ERRORS.OK : RECOVERY_ERRORS.CANCEL;
            }

            // Recovery starts at READ_CFG_DATA, and MyModel advances the state through the ref
            // argument.
            MainModel.Recovery_States state = MainModel.Recovery_States.READ_CFG_DATA;
            string txt = "";

            if (error == RECOVERY_ERRORS.OK)
            {
                // Recovery_Activ is set before the label is filled and stays true for the whole
                // step loop.
                Recovery_Activ = true;
                txt = Localisation.Localisation.GetString("RECOVERY_TEXT_AUSLIEFERZUSTAND") + ": ";
                txt += Environment.NewLine;
                txt += Localisation.Localisation.GetString("LOGIN_TEXT_DEVICE_TYPE") + ": " + MyModel.ActiveDevice2String;
                txt += Environment.NewLine;
                txt += Localisation.Localisation.GetString("PRINT_TEXT_SERIAL") + " " + device_serial_number;
                txt += Environment.NewLine;
                txt += Environment.NewLine;
                txt += MyModel.RecoveryStateText(state);
                LabelText_Recovery = txt;

                do
                {
                    // The error to report if this step fails, captured before the call changes the
                    // state. Example: a state with value 0 maps to RECOVERY_ERROR_READ_CFG_DATA
                    // (6), and value 1 to RECOVERY_ERROR_CHECK_DATA (7). A result past the end of
                    // the list ends up in ShowRecoveryResult's default branch.
                    RECOVERY_ERRORS old_error = (RECOVERY_ERRORS)((int)state + 6);

                    // Runs one step for the current state. The label grows by that step's OK or
                    // error text and by the description of the next state.
                    ok = MyModel.OnMenuRecoveryAction(connected_device, fname, device_serial_number, ref state);
                    string ok_err = ok ? "TEXT_OK" : "TEXT_FEHLER";
                    txt += " " + Localisation.Localisation.GetString(ok_err);
                    txt += Environment.NewLine;
                    txt += MyModel.RecoveryStateText(state);
                    LabelText_Recovery = txt;

                    // Once the state is FINISHED and saving was requested, the user picks a file
                    // named after the serial number. Confirming runs one more SAVE_FILE step,
                    // whose failure reports RECOVERY_ERROR_SAVE_FILE. Declining leaves the state
                    // at FINISHED, and the loop ends.
                    if ((RecoverySaveFile == true) & (state == MainModel.Recovery_States.FINISHED))
                    {
                        fname = device_serial_number + ".dat";
                        if (Select_CFG_FileToSave(FILE_OPTION.DAT_FILE, ref fname))
                        {
                            state = MainModel.Recovery_States.SAVE_FILE;
                            old_error = RECOVERY_ERRORS.RECOVERY_ERROR_SAVE_FILE;
                            ok = MyModel.OnMenuRecoveryAction(connected_device, fname, device_serial_number, ref state);
                        }
                    }

                    // The loop ends on the first failed step, on FINISHED or on FAILED.
                    error = ok ? RECOVERY_ERRORS.OK : old_error;
                } while ((error == RECOVERY_ERRORS.OK) && (state != MainModel.Recovery_States.FINISHED) && (state != MainModel.Recovery_States.FAILED));
            }

            // Shown for every outcome, including cancel. Recovery_Activ is cleared only after the
            // message box has been closed.
            ShowRecoveryResult(error, device_serial_number);
            Recovery_Activ = false;
        }

        /// <summary>
        /// Maps the outcome to a resource key and shows the text in a message box. For the errors
        /// tied to device data, the serial number is appended on a new line.
        /// </summary>
        private void ShowRecoveryResult(RECOVERY_ERRORS error, string serialNumber)
        {
            string MSG_TEXT;
            string text;

            switch (error)
            {
                case RECOVERY_ERRORS.OK:
                    text = "RECOVERY_FINISHED";
                    break;
                case RECOVERY_ERRORS.CANCEL:
                    text = "RECOVERY_CANCELD";
                    break;
                case RECOVERY_ERRORS.CLOUD_ERROR:
                    text = "RECOVERY_CLOUD_ERROR";
                    break;
                case RECOVERY_ERRORS.DEVICE_CONNECTED_ERROR:
                    text = "RECOVERY_DEVICE_CONNECT_ERROR";
                    break;
                case RECOVERY_ERRORS.INVALID_DEVICE:
                    text = "RECOVERY_INVALID_DEVICE_ERROR";
                    break;
                case RECOVERY_ERRORS.OPEN_FILE_ERROR:
                    text = "RECOVERY_OPEN_FILE_ERROR";
                    break;
                case RECOVERY_ERRORS.RECOVERY_ERROR_CHECK_DATA:
                    text = "RECOVERY_ERROR_CHECK_DATA";
                    break;
                case RECOVERY_ERRORS.RECOVERY_ERROR_READ_CFG_DATA:
                    text = "RECOVERY_ERROR_READ_CFG_DATA";
                    break;
                case RECOVERY_ERRORS.RECOVERY_ERROR_READ_DATA:
                    text = "RECOVERY_ERROR_READ_DATA";
                    break;
                case RECOVERY_ERRORS.RECOVERY_ERROR_SAVE_FILE:
                    text = "RECOVERY_ERROR_SAVE_FILE";
                    break;
                case RECOVERY_ERRORS.RECOVERY_ERROR_SEND_DATA:
                    text = "RECOVERY_ERROR_SEND_DATA";
                    break;
                // Unlisted values produce a key that contains the numeric code, for example
                // GENERAL_ERROR (CODE 12) for the value 12.
                default:
                    text = "GENERAL_ERROR (CODE " + (int)error + ")";
                    break;

            }

            MSG_TEXT = Localisation.Localisation.GetString(text);

            if ((error == RECOVERY_ERRORS.RECOVERY_ERROR_READ_CFG_DATA) ||
                (error == RECOVERY_ERRORS.CLOUD_ERROR) ||
                (error == RECOVERY_ERRORS.RECOVERY_ERROR_CHECK_DATA))
            {
                MSG_TEXT += Environment.NewLine + serialNumber;
            }

            MessageBox_valviRel(MSG_TEXT, Localisation.Localisation.GetString("MENU_TEXT_WIEDERHERSTELLUNG"), MessageBoxButton.OK);
        }
        /// <summary>
        /// Recovery is limited to service and manufacturer users. Under the EA1x login method it is
        /// open only to DE90-class users with one of the four manufacturer or service levels; under
        /// the valviRel method, to Manufactor_Mode or Service_Mode users. Every other case gives
        /// false.
        /// </summary>
        private bool IsRecoveryEnabled
        {
            get
            {
                bool ret = false;
                if (LoginUserClass.LoginMethod == LoginMethodeList.EA1x)
                {
                    switch (MyModel.UserClass)
                    {
                        case UserAuthentication.UserClassesListe.Level_EA1x:
                            // Noch nicht freigeschaltet
                            ret = false;
                            break;

                        case UserAuthentication.UserClassesListe.Level_DE90:
                            UserAuthentification.DE90.User_DataClass.VALUE_LIST user_level = UserAuthentification.DE90.User_DataClass.GetUserLevel((int)LoginUserClass.ToListIndex);
                            ret = (user_level == UserAuthentification.DE90.User_DataClass.VALUE_LIST.ManufacturerClosedWindow);
                            ret |= (user_level == UserAuthentification.DE90.User_DataClass.VALUE_LIST.ManufacturerOpenWindow);
                            ret |= (user_level == UserAuthentification.DE90.User_DataClass.VALUE_LIST.ServiceClosedWindow);
                            ret |= (user_level == UserAuthentification.DE90.User_DataClass.VALUE_LIST.ServiceOpenWindow);
                            break;
                        default:
                            ret = false;
                            break;
                    }
                }
                if (LoginUserClass.LoginMethod == LoginMethodeList.valviRel)
                {
                        UserAuthentification.valviRel.User_DataClass.VALUE_LIST user_level = UserAuthentification.valviRel.User_DataClass.GetUserLevel((int)LoginUserClass.ToListIndex);
                        ret = ((user_level == UserAuthentification.valviRel.User_DataClass.VALUE_LIST.Manufactor_Mode) || (user_level == UserAuthentification.valviRel.User_DataClass.VALUE_LIST.Service_Mode));
                }
                return (ret);
            }
        }

        private bool OnRecoveryCanExecute()
        {
            return (IsRecoveryEnabled);
        }

        #endregion

        #region public ICommand MenuUserSettingsCommand

        public RelayCommand MenuUserSettingsCommand { get; }
        private void MenuUserSettingsAction()
        {

        }


        private bool MenuUserSettingsCanExecute()
        {
            return (false);
        }

        #endregion

        #region public ICommand MenuUserSystemLockCommand

        public RelayCommand MenuUserSystemLockCommand { get; }
        private void MenuUserSystemLockAction()
        {

        }


        private bool MenuUserSystemLockCanExecute()
        {
            return (false);
        }

        #endregion

        #region public ICommand MenuUserLogutChangeUserCommand

        public RelayCommand MenuUserLogutChangeUserCommand { get; }
        private void MenuUserLogoutChangedUserAction()
        {

        }

        private bool MenuUserLogoutChangedUserCanExecute()
        {
            return (false);
        }

        #endregion

        #region public ICommand MenuUserLogoutExitCommand

        public RelayCommand MenuUserLogoutExitCommand { get; }
        private void MenuUserLogoutExitAction()
        {

        }


        private bool MenuUserLogoutExitCanExecute()
        {
            return (false);
        }

        #endregion

        #region Localisation

        /// <summary>
        /// These field initialisers read the settings once, when the view model is constructed. The
        /// setters write through, so the cached values match the settings only as long as nothing
        /// else writes those settings.
        /// </summary>
        string _language = Application_Settings.Settings.Language;

        public string Language
        {
            get { return _language; }
            set
            {
                _language = value;
                Application_Settings.Settings.Language = Language;
            }

        }

        string _interfaceType = Application_Settings.Settings.InterfaceType;
        public string InterfaceType
        {
            get { return _interfaceType; }
            set
            {
                _interfaceType = value;
                Application_Settings.Settings.InterfaceType = InterfaceType;
            }

        }
        string _deviceType = Application_Settings.Settings.DeviceType;
        public string DeviceType
        {
            get { return _deviceType; }
            set
            {
                _deviceType = value;
                Application_Settings.Settings.DeviceType = DeviceType;
            }

        }
        #endregion

        #region Theme

        /// <summary>
        /// Theme names in enum order, so a list index can be used directly as
        /// ApplicationThemeIndex.
        /// </summary>
        public IEnumerable<string> ApplicationThemeList
        {
            get
            {
                yield return APPLICATION_THEME_ENUM_LIST.Office2010Blue.ToString();
                yield return APPLICATION_THEME_ENUM_LIST.Office2013.ToString();
                yield return APPLICATION_THEME_ENUM_LIST.RoyalDark.ToString();
                yield return APPLICATION_THEME_ENUM_LIST.IG_Theme.ToString();
                yield return APPLICATION_THEME_ENUM_LIST.Metro.ToString();
                yield return APPLICATION_THEME_ENUM_LIST.MetroDark.ToString();
            }
        }

        private int _ApplicationThemeIndex;
        /// <summary>
        /// Stores and announces only a changed index, but always applies the theme, so assigning
        /// the same value again re-applies it.
        /// </summary>
        public int ApplicationThemeIndex
        {
            get
            {
                return (_ApplicationThemeIndex);
            }
            set
            {
                if (_ApplicationThemeIndex != value)
                {
                    _ApplicationThemeIndex = value;
                    Application_Settings.Settings.ApplicationTheme = ApplicationThemeIndex;
                    RaisePropertyChanged(() => ApplicationThemeIndex);
                }

                SetApplicationTheme(_ApplicationThemeIndex);
            }
        }

        /// <summary>
        /// Refreshes the header text, then the model data and the controls.
        /// </summary>
        public void UpdateUserLogin()
        {
            RaisePropertyChanged(() => MenuUserHeaderText);

            UpdateData();
        }

        #endregion


        #region Menu: Access

        /// <summary>
        /// Display names of the user groups, read afresh on each enumeration. The setter ignores
        /// its value: assigning anything raises the change and refreshes all data.
        /// </summary>
        public IEnumerable<string> UserGroupDisplayNames
        {
            get
            {
                foreach (var item in Touch_UserGroups_DataClass.DataItemsDefines)
                {
                    yield return item.DisplayName;
                }
            }

            set
            {
                RaisePropertyChanged(() => UserGroupDisplayNames);
                UpdateData();
            }
        }

        /// <summary>
        /// Lists the access levels of the current user class; the list is empty for any class other
        /// than EA1x or DE90. The setter only raises the change.
        /// </summary>
        public IEnumerable<string> AccessLevelDisplayNames
        {
            get
            {
                if (MyModel.UserClass == UserAuthentication.UserClassesListe.Level_EA1x)
                {
                    foreach (var item in UserAuthentification.EA1x.User_DataClass.DataItemsDefines)
                    {
                        yield return item.DisplayName;
                    }
                }
                if (MyModel.UserClass == UserAuthentication.UserClassesListe.Level_DE90)
                {
                    foreach (var item in UserAuthentification.DE90.User_DataClass.DataItemsDefines)
                    {
                        yield return item.DisplayName;
                    }
                }
            }

            set
            {
                RaisePropertyChanged(() => AccessLevelDisplayNames);
            }
        }
        #endregion Menu: Access
        #region Menu: Settings

        /// <summary>
        /// Maps a stored bool to Visible or Collapsed. Setting Hidden stores false, so it reads
        /// back as Collapsed; the two properties below follow the same rule.
        /// </summary>
        public Visibility EnableDockingWindow
        {
            get
            {
                if (Application_Settings.Settings.EnableDockingWindow == false)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
            set
            {
                Application_Settings.Settings.EnableDockingWindow = (value == Visibility.Visible);
                RaisePropertyChanged(() => EnableDockingWindow);
            }
        }

        public Visibility VisibleParameteringWindow
        {
            get
            {
                if (Application_Settings.Settings.VisibleParameterWindow == false)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
            set
            {
                Application_Settings.Settings.VisibleParameterWindow = (value == Visibility.Visible);
                RaisePropertyChanged(() => VisibleParameteringWindow);
            }
        }

        #endregion Menu: Settings

        #region Menu: Help 1

        public Visibility VisibleInfoWindow
        {
            get
            {
                if (Application_Settings.Settings.VisibleInfoWindow == false)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
            set
            {
                Application_Settings.Settings.VisibleInfoWindow = (value == Visibility.Visible);
                RaisePropertyChanged(() => VisibleInfoWindow);
            }
        }

        #region Menu: Help 2

        /// <summary>
        /// Each of the three ribbon selection setters raises the change for all three, so the view
        /// re-reads every flag. None of them clears the other two.
        /// </summary>
        bool _RibbonItem1Selected;
        public bool RibbonItem1Selected
        {
            get
            {
                return (_RibbonItem1Selected);
            }
            set
            {
                _RibbonItem1Selected = value;
                RaisePropertyChanged(() => RibbonItem1Selected);
                RaisePropertyChanged(() => RibbonItem2Selected);
                RaisePropertyChanged(() => RibbonItem3Selected);
            }
        }
        bool _RibbonItem2Selected = false;
        public bool RibbonItem2Selected
        {
            get
            {
                return (_RibbonItem2Selected);
            }
            set
            {
                _RibbonItem2Selected = value;
                RaisePropertyChanged(() => RibbonItem1Selected);
                RaisePropertyChanged(() => RibbonItem2Selected);
                RaisePropertyChanged(() => RibbonItem3Selected);
            }
        }

        bool _RibbonItem3Selected = false;
        public bool RibbonItem3Selected
        {
            get
            {
                return (_RibbonItem3Selected);
            }
            set
            {
                _RibbonItem3Selected = value;
                RaisePropertyChanged(() => RibbonItem1Selected);
                RaisePropertyChanged(() => RibbonItem2Selected);
                RaisePropertyChanged(() => RibbonItem3Selected);
            }
        }

        #endregion Ribbon
        #endregion Menu: Help 1
        #region Präsentation

        Visibility _VisibilityButtonInfoText = Visibility.Hidden;
        public Visibility VisibilityButtonInfoText
        {
            get
            {
                return (_VisibilityButtonInfoText);
            }
            set
            {
                _VisibilityButtonInfoText = value;
                RaisePropertyChanged(() => VisibilityButtonInfoText);
            }
        }



        #endregion Präsentation
        #region Utility

        /// <summary>
        /// Processes pending dispatcher work. It queues ExitFrame at Background priority and pushes
        /// a nested frame, which returns once that callback runs, after the queued operations of
        /// higher priority.
        /// </summary>
        public static void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke
                (DispatcherPriority.Background,
                new DispatcherOperationCallback(ExitFrame), frame);
            Dispatcher.PushFrame(frame);
        }

        public static object ExitFrame(object f)
        {
            ((DispatcherFrame)f).Continue = false;
            return null;
        }

#endregion

        public ICommand ImplicitShowDialogCommand { get; }

        public ICommand ExplicitShowDialogCommand { get; }

        public RelayCommand OnClickReadMeasuringValuesCommand { get; }

        public RelayCommand InsertCommand { get; }

        public RelayCommand<object> RemoveCommand { get; }


        public RelayCommand OnClickSWTestingTest1Command { get; }
        public void OnClickSWTestingTest1Action()
        {
            Dialogs.WizzardDialogTemplate.WizzardDialogTemplateViewModel dlg = new Dialogs.WizzardDialogTemplate.WizzardDialogTemplateViewModel();

            dialogService.ShowDialog(this, dlg);
        }

        /// <summary>
        /// Reads a document written by SaveDocument; the six objects must be read in the order they
        /// were written. Each family's data is taken only when its version object reports a
        /// compatible version (CompareFileVersion at least 0), and ok becomes false otherwise. The
        /// DE90 part also replaces MyModel with the stored MainModel. Each family whose data was
        /// taken has both of its windows refreshed, and any exception is traced and reported as
        /// false.
        /// </summary>
        public bool OpenDocument(string fname)
        {
            bool ok = true;
            var Vm_DE90 = CommonServiceLocator.ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();
            var Vm_EA1x = CommonServiceLocator.ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();

            // The binder decides which types the stored type names resolve to while reading;
            // SaveDocument writes without it.
            IFormatter formatter = new BinaryFormatter() { Binder = new Utilities.DocumentBinder() };

            try
            {
                using (Stream stream = new FileStream(fname, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    ea1x_support_lib.Model.FileVersionClass ea1xVersion;

                    ea1xVersion = (ea1x_support_lib.Model.FileVersionClass)formatter.Deserialize(stream);

                    if (ea1xVersion.CompareFileVersion() >= 0)
                    {
                        Vm_EA1x.MyValviRelData = (EA1x_Model)formatter.Deserialize(stream);
                        Vm_EA1x.RefreshParameterWindow(VIEWS.LEFT);
                        Vm_EA1x.RefreshParameterWindow(VIEWS.RIGHT);
                    }
                    else
                    {
                        ok = false;
                    }

                    de90_support_lib.Model.FileVersionClass de90Version;

                    de90Version = (de90_support_lib.Model.FileVersionClass)formatter.Deserialize(stream);

                    if (de90Version.CompareFileVersion() >= 0)
                    {
                        MyModel = ((MainModel)formatter.Deserialize(stream));
                        Vm_DE90.MyModel = ((DE90_Model)formatter.Deserialize(stream));
                        Vm_DE90.MyClassData = ((DE90_ParameteringUserControl_DataClass)formatter.Deserialize(stream));
                        Vm_DE90.RefreshParameterWindow(VIEWS.LEFT);
                        Vm_DE90.RefreshParameterWindow(VIEWS.RIGHT);
                    }
                    else
                    {
                        ok = false;
                    }

                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("OpenDocument: " + ex.Message + "\n\r" + "   InnerException: " + ex.InnerException);
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Writes, in a fixed order: EA1x version, EA1x data, DE90 version, MainModel, DE90 model
        /// and DE90 class data; OpenDocument reads them back in the same order. FileMode.Create
        /// replaces an existing file. Any exception is traced and returns false, possibly after
        /// part of the file has been written.
        /// </summary>
        public bool SaveDocument(string fname)
        {
            bool ok = true;

            var Vm_DE90 = CommonServiceLocator.ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();
            var Vm_EA1x = CommonServiceLocator.ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();

            ea1x_support_lib.Model.FileVersionClass ea1xVersionInformation = new ea1x_support_lib.Model.FileVersionClass();
            de90_support_lib.Model.FileVersionClass de90VersionInformation = new de90_support_lib.Model.FileVersionClass();

            IFormatter formatter = new BinaryFormatter();

            try
            {
                using (Stream stream = new FileStream(fname, FileMode.Create, FileAccess.Write))
                {
                    formatter.Serialize(stream, ea1xVersionInformation);
                    formatter.Serialize(stream, Vm_EA1x.MyValviRelData);
                    formatter.Serialize(stream, de90VersionInformation);
                    formatter.Serialize(stream, MyModel);
                    formatter.Serialize(stream, Vm_DE90.MyModel);
                    formatter.Serialize(stream, Vm_DE90.MyClassData);
                    stream.Close();
                }
            }
            catch (System.Exception ex)
            {
                ok = false;
                Trace.WriteLine("SaveDocument: " + ex.Message);
            }
            return ok;
        }

        /// <summary>
        /// Hands document reading to MainModel instead of the six-object format above.
        /// </summary>
        public bool OpenDocument_old(string fname)
        {
            return MyModel.OpenDocument(fname);
        }

        public bool SaveDocument_old(string fname)
        {
            return MyModel.SaveDocument(fname);
        }

        public RelayCommand OnClickSWTestingTest2Command { get; }
        private void OnClickSWTestingTest2Action()
        {
        }


    }
}
