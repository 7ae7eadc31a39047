/*
 * Lists what a drag gesture may do: nothing, zoom, pan, or select.
 */
namespace Infragistics.Controls.Charts
{
    public enum DiagramDragInteraction
    {
        None,
        Zoom,
        Pan,
        Select,
    }
}
