namespace Infragistics.Undo
{
    /// <summary>
    /// Describes the reason the unit is being undone or redone.
    /// </summary>
    public enum UndoExecuteReason
    {
        /// <summary>
        /// Processing an undo.
        /// </summary>
        Undo,
        /// <summary>
        /// Processing a redo.
        /// </summary>
        Redo,
        /// <summary>
        /// Processing a rollback.
        /// </summary>
        Rollback,
    }
}
