using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;

namespace Infragistics.Controls.Charts.Primitives
{    /// <summary>
    /// Represents drawing panels used acroos all diagram
    /// </summary>
    public class DrawingPanel : Canvas
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DrawingPanel"/> class.
        /// </summary>
        public DrawingPanel()
        {
        }
    }
}
