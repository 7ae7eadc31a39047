using System.Windows;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Determines the display mode for the <see cref="DiagramConnection.Points"/>.
    /// </summary>
    public enum DiagramConnectionPointsDisplayMode
    {
        /// <summary>
        /// Always display the <see cref="DiagramConnection.Points"/>.
        /// </summary>
        Always,

        /// <summary>
        /// Displays the <see cref="DiagramConnection.Points"/> when the <see cref="DiagramConnection.IsMouseOver"/> is true.
        /// </summary>
        Auto,

        /// <summary>
        /// Shows the <see cref="DiagramConnection.Points"/> only when the mouse hovers over
        /// the DiagramConnection that it belongs to. 
        /// </summary>
        MouseOver,
        
        /// <summary>
        /// Never displays the <see cref="DiagramConnection.Points"/>.
        /// </summary>
        Never,
    }
}
