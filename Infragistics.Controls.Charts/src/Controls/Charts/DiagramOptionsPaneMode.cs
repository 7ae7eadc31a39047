/*
 * Lists three options pane modes: nodes, connections, or all of them.
 */
namespace Infragistics.Controls.Charts
{
    public enum DiagramOptionsPaneMode
    {
        Nodes,
        Connections,
        All
    }
}
