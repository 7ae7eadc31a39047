/*
 * Names two ways item content may lay out: overflow, or size to its parent.
 */
namespace Infragistics.Controls.Charts
{
    public enum DiagramItemContentLayoutBehavior
    {
        Overflow,
        SizeToParent,
    }
}
