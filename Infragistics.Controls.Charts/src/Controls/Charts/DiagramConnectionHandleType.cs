namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Specifies the type of the handle of the <see cref="DiagramConnection"/>.
    /// </summary>
    public enum DiagramConnectionHandleType
    {
        /// <summary>
        /// Specifies that the <see cref="DiagramResizeHandle"/> is the resize handle for the start of the connection.
        /// </summary>
        Start,
        /// <summary>
        /// Specifies that the <see cref="DiagramResizeHandle"/> is the resize handle for the end of the connection.
        /// </summary>
        End        
    }
}
