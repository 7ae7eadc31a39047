namespace Infragistics.Undo
{
    /// <summary>
    /// Indicates the type of <see cref="UndoHistory"/>.
    /// </summary>
    public enum UndoHistoryItemType : byte
    {
        /// <summary>
        /// The history of units that can be undone.
        /// </summary>
        Undo = 0,
        /// <summary>
        /// The history of units that can be redone.
        /// </summary>
        Redo,
    }
}
