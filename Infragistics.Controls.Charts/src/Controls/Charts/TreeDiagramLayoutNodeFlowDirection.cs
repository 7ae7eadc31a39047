/*
 * Lists the four directions tree layout nodes can flow: below, left, right, or above.
 */
namespace Infragistics.Controls.Charts
{
    public enum TreeDiagramLayoutNodeFlowDirection
    {
        Below,
        Left,
        Right,
        Above
    }
}
