using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using valviRel.Application_Settings;
using valviRel.Content.MainWindow.View;
using valviRel.Localisation.Properties;

namespace valviRel
{
    /// <summary>
    /// Start of the program: App.xaml holds the view model locator and the shared resources,
    /// OnStartup opens the main window.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The updater program (valviRelUpdater), expected beside valviRel.exe.
        /// </summary>
        public const string UpdaterFileName = "valviRelUpdater.exe";

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            MainWindow = new MainWindowView();
            MainWindow.Show();
        }

        /// <summary>
        /// Starts the updater with the update info file of the settings (the beta file when the beta
        /// update is enabled, else the release file when the WWW update is enabled):
        /// -lan language -url update info file -app application name -old_version installed version.
        /// The updater checks the file, shows its result and starts the download.
        /// </summary>
        /// <param name="viewResult">tell the user whether the updater was started</param>
        /// <returns>true when the updater runs; the program then closes so that the update can replace it</returns>
        public static bool CheckApplicationUpdate(bool viewResult)
        {
            string url = "";

            if (Settings.EnableWWWBetaUpdate)
            {
                url = Settings.BetaUpdate_Application_Path;
            }
            else if (Settings.EnableWWWUpdate)
            {
                url = Settings.Update_Application_Path;
            }

            string updater = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UpdaterFileName);
            bool started = !string.IsNullOrEmpty(url) && File.Exists(updater);

            if (started)
            {
                AssemblyName app = Assembly.GetExecutingAssembly().GetName();
                string arguments = "-lan \"" + Settings.Language + "\" -url \"" + url + "\" -app \"" + app.Name + "\" -old_version \"" + app.Version + "\"";

                Process.Start(updater, arguments);
            }

            if (viewResult)
            {
                MessageBox.Show(started ? ResStrings.UPDATE_WAIT_FOR_CLOSE_MSG2 : ResStrings.UPDATE_CHECK_UPDATE_MSG1, ResStrings.UPDATE_INSTALL_QUESTION);
            }
            return started;
        }
    }
}
