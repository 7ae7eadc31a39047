/*
 * Restores the main window's size, position and state from stored user preferences on
 * construction, and writes them back when the window closes, then shuts down the application. A
 * button click opens that button's own context menu below it, and the search box takes focus with
 * its text selected once loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using valviRel.Model;
using System.Windows.Threading;

using System.Windows.Automation;

namespace valviRel.Content.MainWindow.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindowView
    {
        /// <summary>
        /// This method is a construction method of type MainWindow.
        /// It initialises all the components.
        /// </summary>
        public MainWindowView()
        {
            InitializeComponent();

            UserPreferences mySettings = new UserPreferences();

            this.Height = mySettings.WindowHeight;
            this.Width = mySettings.WindowWidth;
            this.Top = mySettings.WindowTop;
            this.Left = mySettings.WindowLeft;
            // The stored state is an integer, matching the int cast used when saving in OnClosed.
            this.WindowState = (WindowState)mySettings.WindowState;
        }


        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button.ContextMenu != null)
            {
                button.ContextMenu.IsEnabled = true;
                // Anchoring the menu to the button makes Bottom placement open it directly beneath
                // that button.
                button.ContextMenu.PlacementTarget = button;
                button.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                button.ContextMenu.IsOpen = true;
                return;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // A zero actual size means the window was never laid out, so saving is skipped to keep
            // earlier preferences.
            if (ActualHeight != 0 && ActualWidth != 0)
            {
                UserPreferences curSettings = new UserPreferences();

                curSettings.WindowHeight = ActualHeight;
                curSettings.WindowWidth = ActualWidth;
                curSettings.WindowTop = this.Top;
                curSettings.WindowLeft = this.Left;
                curSettings.WindowState = (int)this.WindowState;

                curSettings.Save();
            }
            
            base.OnClosed(e);

            // Closing this window ends the whole application.
            Application.Current.Shutdown();
        }

        private void SearchLoaded(object sencder, RoutedEventArgs e)
        {
            TextBoxSearch.Focus();
            TextBoxSearch.SelectAll();
        }
    }
}
