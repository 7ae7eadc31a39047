/*
 * Contract for objects that return a DrawingVisual and expose an associated
 * DrawingVisualPresenter.
 */
using System.Windows.Media;

namespace Infragistics.Controls.Charts
{
	internal interface IDrawingVisualSource
	{
		DrawingVisual GetDrawingVisual();
		DrawingVisualPresenter VisualPresenter { get; }
	}
}
