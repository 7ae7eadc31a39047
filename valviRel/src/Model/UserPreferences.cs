/*
 * Holds the main window's size, position and state, copied from Settings on construction and
 * written back by Save.
 */
using valviRel.Application_Settings;

namespace valviRel.Model
{
    /// <summary>
    /// Size, position and state of the main window, kept in the application settings.
    /// </summary>
    public class UserPreferences
    {
        public double WindowHeight { get; set; }
        public double WindowWidth { get; set; }
        public double WindowTop { get; set; }
        public double WindowLeft { get; set; }
        public int WindowState { get; set; }

        /// <summary>
        /// Takes a snapshot of the settings; later changes to Settings do not reach this object
        /// until a new one is built.
        /// </summary>
        public UserPreferences()
        {
            WindowHeight = Settings.WindowHeight;
            WindowWidth = Settings.WindowWidth;
            WindowTop = Settings.WindowTop;
            WindowLeft = Settings.WindowLeft;
            WindowState = Settings.WindowState;
        }

        /// <summary>
        /// Copies all five values back in one step.
        /// </summary>
        public void Save()
        {
            Settings.WindowHeight = WindowHeight;
            Settings.WindowWidth = WindowWidth;
            Settings.WindowTop = WindowTop;
            Settings.WindowLeft = WindowLeft;
            Settings.WindowState = WindowState;
        }
    }
}
