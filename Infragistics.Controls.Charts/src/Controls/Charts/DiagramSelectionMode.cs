/*
 * Lists the selection modes: none, a single item, or multiple items.
 */
namespace Infragistics.Controls.Charts
{
    public enum DiagramSelectionMode
    {
        None,
        Single,
        Multiple
    }
}
