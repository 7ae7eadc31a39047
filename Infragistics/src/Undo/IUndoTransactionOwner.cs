namespace Infragistics.Undo
{
    /// <summary>
    /// Interface implemented by classes which can own undo transactions.
    /// </summary>
    internal interface IUndoTransactionOwner
    {
        /// <summary>
        /// Returns the <see cref="UndoManager"/> responsible for managing the owner's undo history.
        /// </summary>
        UndoManager UndoManager { get; }

        /// <summary>
        /// Called by a child transaction after it is opened which provides the owner with a chance to   
        /// potentially cancel the transaction.
        /// </summary>
        /// <param name="child">The child transaction that is opening.</param>
        /// <returns>True if the child transaction should go ahead and open.</returns>
        bool OnChildOpened(UndoTransaction child);

        /// <summary>
        /// Called when a child transaction is closed.
        /// </summary>
        /// <param name="child">The child that has finished closing.</param>
        /// <param name="closeAction">The type of close operation that occurred.</param>
        void OnChildClosed(UndoTransaction child, UndoTransactionCloseAction closeAction);
    }
}
