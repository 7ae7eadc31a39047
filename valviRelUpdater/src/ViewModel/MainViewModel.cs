/*
 * Drives the updater window: on construction it parses the process command line, checks the update
 * info file named there against the installed version, and reports the outcome in ResultText.
 * UpdateAvailable gates DownloadCommand; running it opens the download URL and any redirect URL,
 * then ends the program. updateInfo is filled by the check and read again by the download.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using valviRelUpdater.Model;

namespace valviRelUpdater.ViewModel
{
    /// <summary>
    /// Reads the command line of the main program, looks for a newer version in the update info file
    /// and, on the user's word, starts the download and then the redirect URL.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        private readonly IDataService _dataService;
        private CheckUpdate.UpdateInfoTyp updateInfo;

        public MainViewModel(IDataService dataService)
        {
            _dataService = dataService;
            _dataService.GetData(
                (item, error) =>
                {
                    if (error == null)
                    {
                        WelcomeTitle = item.Title;
                    }
                });

            // The commands must exist before CheckForUpdate runs, because setting UpdateAvailable
            // calls DownloadCommand.RaiseCanExecuteChanged.
            DownloadCommand = new RelayCommand(OnDownload, () => UpdateAvailable);
            CloseCommand = new RelayCommand(() => Application.Current.Shutdown());

            // Skipped in design mode, so ResultText stays empty there.
            if (!IsInDesignMode)
            {
                CheckForUpdate(new CommandLineParser(Environment.GetCommandLineArgs()));
            }
        }

        private string _welcomeTitle = string.Empty;
        public string WelcomeTitle
        {
            get { return _welcomeTitle; }
            set { Set(ref _welcomeTitle, value); }
        }

        private string _resultText = string.Empty;
        public string ResultText
        {
            get { return _resultText; }
            set { Set(ref _resultText, value); }
        }

        private bool _updateAvailable;
        public bool UpdateAvailable
        {
            get { return _updateAvailable; }
            set
            {
                Set(ref _updateAvailable, value);
                // Makes bound controls re-query whether the download can run.
                DownloadCommand.RaiseCanExecuteChanged();
            }
        }

        public RelayCommand DownloadCommand { get; private set; }
        public RelayCommand CloseCommand { get; private set; }

        private void CheckForUpdate(CommandLineParser commandLine)
        {
            // On a parse error or an empty info file the check is skipped, UpdateAvailable stays
            // false and updateInfo stays unset.
            if (commandLine.Error || commandLine.UpdateInfoFile == "")
            {
                ResultText = "Invalid command line: " + commandLine.CommandLine;
                return;
            }

            UpdateAvailable = CheckUpdate.CheckApplication(commandLine.UpdateInfoFile, commandLine.UpdateOldVersion, out updateInfo);

            // Without a designation the name comes from UpdateApplication, so 'valviRel.exe' gives
            // 'valviRel'.
            var name = updateInfo.ApplicationDesignation != ""
                ? updateInfo.ApplicationDesignation
                : Path.GetFileNameWithoutExtension(commandLine.UpdateApplication);
            ResultText = UpdateAvailable
                ? "Version " + updateInfo.UpdateVersion + " of " + name + " is available (installed: " + commandLine.UpdateOldVersion + ")."
                : "No newer version of " + name + " found (installed: " + commandLine.UpdateOldVersion + ").";
        }

        /// <summary>
        /// Reached only through DownloadCommand, so updateInfo has been filled by a successful
        /// check.
        /// </summary>
        private void OnDownload()
        {
            Process.Start(updateInfo.DownloadURL);
            if (updateInfo.RedirectURL != "")
            {
                Process.Start(updateInfo.RedirectURL);
            }
            Application.Current.Shutdown();
        }
    }
}
