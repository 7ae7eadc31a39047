/*
 * Lists the two diagram tools: the pointer and the connector.
 */
namespace Infragistics.Controls.Charts
{
    public enum DiagramTool
    {
        Pointer,
        Connector,
    }
}
