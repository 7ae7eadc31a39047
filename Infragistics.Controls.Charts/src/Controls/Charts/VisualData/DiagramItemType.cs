/*
 * Distinguishes the two kinds of diagram item: node and connection.
 */
namespace Infragistics.Controls.Charts.VisualData
{
	public enum DiagramItemType
	{
		Node,
		Connection
	}
}
