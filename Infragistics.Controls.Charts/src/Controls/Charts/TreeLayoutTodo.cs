/*
 * Mutable struct that pairs a diagram node with X and Y coordinate values.
 */
namespace Infragistics.Controls.Charts
{
	internal struct TreeLayoutTodo
	{
		public DiagramNode Node;
		public double X;
		public double Y;
	}
}
