/*
 * Lists the two connection line styles: straight and right-angle.
 */
using System.Windows;

namespace Infragistics.Controls.Charts
{
	public enum DiagramConnectionType
    {
        Straight,
        RightAngle,
    }
}
