using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Routed commands for the XamDiagram. 
    /// </summary>
    public static class DiagramCommands
    {
        static DiagramCommands()
        {
            EnterEditMode = new RoutedUICommand("Enter Edit Mode", "EnterEditMode", typeof(XamDiagram));
            ExitEditMode = new RoutedUICommand("Exit Edit Mode", "ExitEditMode", typeof(XamDiagram));
            ToggleEditMode = new RoutedUICommand("Toggle Edit Mode", "ToggleEditMode", typeof(XamDiagram));
            ShowOptionsPane = new RoutedUICommand("Shows Options Pane", "ShowOptionsPane", typeof(XamDiagram));
            CloseOptionsPane = new RoutedUICommand("Close Options Pane", "CloseOptionsPane", typeof(XamDiagram));

            BringForward = new RoutedUICommand("Bring Forward", "BringForward", typeof(XamDiagram));
            SendBackward = new RoutedUICommand("Send Backward", "SendBackward", typeof(XamDiagram));
            BringToFront = new RoutedUICommand("Bring to Front", "BringToFront", typeof(XamDiagram));
            SendToBack = new RoutedUICommand("Send to Back", "SendToBack", typeof(XamDiagram));
        }

        /// <summary>
        /// Routed command that when executed enters edit mode on <seealso cref="XamDiagram"/>. 
        /// </summary>
        public static RoutedUICommand EnterEditMode { get; private set; }

        /// <summary>
        /// Routed command that when executed exits edit mode on <seealso cref="XamDiagram"/>. 
        /// </summary>
        public static RoutedUICommand ExitEditMode { get; private set; }

        /// <summary>
        /// Routed command that when executed toggles edit mode on <seealso cref="XamDiagram"/>. 
        /// </summary>
        public static RoutedUICommand ToggleEditMode { get; private set; }

        /// <summary>
        /// Routed command that when executed shows the options pane on <seealso cref="XamDiagram"/>. 
        /// </summary>
        public static RoutedUICommand ShowOptionsPane { get; private set; }

        /// <summary>
        /// Routed command that when executed closes the options pane on <seealso cref="XamDiagram"/>. 
        /// </summary>
        public static RoutedUICommand CloseOptionsPane { get; private set; }

        /// <summary>
        /// Routed command that when executed brings a <seealso cref="DiagramItem"/> forward. 
        /// </summary>
        public static RoutedUICommand BringForward { get; private set; }

        /// <summary>
        /// Routed command that when executed sends a <seealso cref="DiagramItem"/> backward. 
        /// </summary>
        public static RoutedUICommand SendBackward { get; private set; }

        /// <summary>
        /// Routed command that when executed brings a <seealso cref="DiagramItem"/> to the front. 
        /// </summary>
        public static RoutedUICommand BringToFront { get; private set; }

        /// <summary>
        /// Routed command that when executed sends a <seealso cref="DiagramItem"/> to the back. 
        /// </summary>
        public static RoutedUICommand SendToBack { get; private set; }
    }
}
