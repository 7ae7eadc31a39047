using System.Windows;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Line jump types for the connection lines.
    /// </summary>
    /// <seealso cref="IConnectionLineJumpController"/>
    /// <seealso cref="DiagramConnection"/>
    public enum ConnectionLineJumps
    {
        /// <summary>
        /// No jumps over the connections.
        /// </summary>
        None,
        /// <summary>
        /// Arc like jump over the connections.
        /// </summary>
        /// <seealso cref="IConnectionLineJumpController"/>
        Arc,
        /// <summary>
        /// Gap like jump over the connections.
        /// </summary>
        Gap,
        /// <summary>
        /// Square like jump over the connections.
        /// </summary>
        Square,
    }
}
