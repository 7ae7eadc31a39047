/*
 * Lists the options pane placements: left, right, and two automatic variants.
 */
namespace Infragistics.Controls.Charts
{
    public enum DiagramOptionsPanePlacementMode
    {
        Left,
        Right,
        Auto,
        ReverseAuto,
    }
}
