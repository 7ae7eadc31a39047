/*
 * Lists the two tree layout arrangement modes: stagger and orthogonal.
 */
namespace Infragistics.Controls.Charts
{
    public enum TreeDiagramLayoutArrangementMode
    {
        Stagger,
        Orthogonal
    }
}
