namespace Infragistics.Undo
{
    /// <summary>
    /// The type of close.
    /// </summary>
    internal enum UndoTransactionCloseAction
    {
        /// <summary>
        /// OnExecuteCommit will be called on child units.
        /// </summary>
        Commit,

        /// <summary>
        /// OnExecuteRollback will be called on child units.
        /// </summary>
        Rollback,

        /// <summary>
        /// No method will be called.
        /// </summary>
        Cancel
    }
}
