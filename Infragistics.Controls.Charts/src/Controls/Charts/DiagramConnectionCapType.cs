namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Identifies the visual type of a <see cref="DiagramCap"/>
    /// </summary>
    /// <seealso cref="DiagramCap.CapType"/>
    public enum DiagramConnectionCapType
    {
        /// <summary>
        /// No cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        None,

        /// <summary>
        /// Open arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        OpenArrow,

        /// <summary>
        /// Closed arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        ClosedArrow,

        /// <summary>
        /// Filled arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        FilledArrow,

        /// <summary>
        /// Indented closed arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        IndentedClosedArrow,

        /// <summary>
        /// Indented filled arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        IndentedFilledArrow,

        /// <summary>
        /// Open double arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        OpenDoubleArrow,

        /// <summary>
        /// Closed double arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        ClosedDoubleArrow,

        /// <summary>
        /// Filled double arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        FilledDoubleArrow,

        /// <summary>
        /// Dimension line arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        DimensionLine,

        /// <summary>
        /// Dot arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        Dot,

        /// <summary>
        /// Filled dot arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        FilledDot,

        /// <summary>
        /// Diamond arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        Diamond,

        /// <summary>
        /// Filled diamond arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        FilledDiamond,

        /// <summary>
        /// Square arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        Square,

        /// <summary>
        /// Filled square arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        FilledSquare,

        /// <summary>
        /// Closed no dash arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        ClosedNoDash,

        /// <summary>
        /// Filled no dash arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        FilledNoDash,

        /// <summary>
        /// Open one dash arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        OpenOneDash,

        /// <summary>
        /// Open two dash arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        OpenTwoDash,

        /// <summary>
        /// Open three dash arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        OpenThreeDash,

        /// <summary>
        /// Closed one dash arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        ClosedOneDash,

        /// <summary>
        /// Closed two dash arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        ClosedTwoDash,

        /// <summary>
        /// Closed three dash arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        ClosedThreeDash,

        /// <summary>
        /// Filled one dash arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        FilledOneDash,

        /// <summary>
        /// Filled two dash arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        FilledTwoDash,

        /// <summary>
        /// Filled three dash arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        FilledThreeDash,

        /// <summary>
        /// Fork arrow cap type.
        /// </summary>
        /// <seealso cref="DiagramCap.CapType"/>
        Fork
    }
}
