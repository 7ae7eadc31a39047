using System;
using System.Collections.ObjectModel;
using Infragistics.Undo.Actions;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Represents a collection of <see cref="DiagramItem"/>s.
    /// </summary>
    public class DiagramItemsCollection : ObservableCollection<DiagramItem>
    {
        #region Fields

        private XamDiagram _diagram;

        #endregion // Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramItemsCollection"/> class.
        /// </summary>
        /// <param name="diagram">The <see cref="XamDiagram"/> the collection belongs to.</param>
        public DiagramItemsCollection(XamDiagram diagram)
        {
            this._diagram = diagram;
        }

        #endregion // Constructor

        #region Methods

        #region Public

        #region IsReadOnly

        /// <summary>
        /// Gets a value indicating whether this collection is read only.
        /// </summary>
        public bool IsReadOnly { get; internal set; }

        #endregion // IsReadOnly

        #endregion // Public

        #region Internal

        #region IsInternalOperation

        internal bool IsInternalOperation { get; set; }

        #endregion // IsInternalOperation

        #endregion // Internal

        #region Overrides

        #region InsertItem

        /// <summary>
        /// Inserts an item into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or- index is greater than Count.</exception>
        /// <exception cref="System.InvalidOperationException">
        /// This operation is not allowed because the collection is read-only. This happens because the items of the diagram are provided through an items source.
        /// </exception>
        protected override void InsertItem(int index, DiagramItem item)
        {
            if (this.IsReadOnly && !this.IsInternalOperation)
            {
                if (this._diagram.UndoManager != null && !this._diagram.UndoManager.IsPerformingUndo && !this._diagram.UndoManager.IsPerformingRedo && !this._diagram.UndoManager.IsPerformingRollback)
                    throw new InvalidOperationException(XamDiagram.GetString("DiagramItemsSourceInUse"));
            }

            base.InsertItem(index, item);
        }

        #endregion // InsertItem

        #region RemoveItem

        /// <summary>
        /// Removes the element at the specified index of the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or- index is greater than Count.</exception>
        /// <exception cref="System.InvalidOperationException">
        /// This operation is not allowed because the collection is read-only. This happens because the items of the diagram are provided through an items source.
        /// </exception>
        protected override void RemoveItem(int index)
        {
            DiagramItem itemToRemove = this[index];

            Infragistics.Undo.UndoManager undoManager = this._diagram.UndoManager;
            bool isPerformingUndoRedoRollback = undoManager != null && (undoManager.IsPerformingRedo || undoManager.IsPerformingRollback || undoManager.IsPerformingUndo);
            if (!itemToRemove.AllowDeleteResolved && isPerformingUndoRedoRollback)
                return;

            if (this.IsReadOnly && !this.IsInternalOperation)
            {
                if (undoManager != null && !undoManager.IsPerformingUndo && !undoManager.IsPerformingRedo && !undoManager.IsPerformingRollback)
                    throw new InvalidOperationException(XamDiagram.GetString("DiagramItemsSourceInUse"));
            }

            base.RemoveItem(index);
        }

        #endregion // RemoveItem

        #region ClearItems

        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">
        /// This operation is not allowed because the collection is read-only. This happens because the items of the diagram are provided through an items source.
        /// </exception>
        protected override void ClearItems()
        {
            if (this.IsReadOnly && !this.IsInternalOperation)
            {
                if (this._diagram.UndoManager != null && !this._diagram.UndoManager.IsPerformingUndo && !this._diagram.UndoManager.IsPerformingRedo && !this._diagram.UndoManager.IsPerformingRollback)
                    throw new InvalidOperationException(XamDiagram.GetString("DiagramItemsSourceInUse"));
            }
            base.ClearItems();
        }

        #endregion // ClearItems

        #region SetItem

        /// <summary>
        /// Replaces the element at the specified index with the new element given.
        /// </summary>
        /// <param name="index">The index to put the item at.</param>
        /// <param name="item">To object to set.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or- index is greater than Count.</exception>
        /// <exception cref="System.InvalidOperationException">
        /// This operation is not allowed because the collection is read-only. This happens because the items of the diagram are provided through an items source.
        /// </exception>
        protected override void SetItem(int index, DiagramItem item)
        {
            if (this.IsReadOnly && !this.IsInternalOperation)
            {
                if (this._diagram.UndoManager != null && !this._diagram.UndoManager.IsPerformingUndo && !this._diagram.UndoManager.IsPerformingRedo && !this._diagram.UndoManager.IsPerformingRollback)
                    throw new InvalidOperationException(XamDiagram.GetString("DiagramItemsSourceInUse"));
            }

            base.SetItem(index, item);
        }

        #endregion // SetItem

        #region MoveItem

        /// <summary>
        /// Moves the item at the specified index to a new location in the collection.
        /// </summary>
        /// <param name="oldIndex">The zero-based index specifying the location of the item to be moved.</param>
        /// <param name="newIndex">The zero-based index specifying the new location of the item.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or- index is greater than Count.</exception>
        /// <exception cref="System.InvalidOperationException">
        /// This operation is not allowed because the collection is read-only. This happens because the items of the diagram are provided through an items source.
        /// </exception>
        protected override void MoveItem(int oldIndex, int newIndex)
        {
            if (this.IsReadOnly && !this.IsInternalOperation)
            {
                if (this._diagram.UndoManager != null && !this._diagram.UndoManager.IsPerformingUndo && !this._diagram.UndoManager.IsPerformingRedo && !this._diagram.UndoManager.IsPerformingRollback)
                    throw new InvalidOperationException(XamDiagram.GetString("DiagramItemsSourceInUse"));
            }

            base.MoveItem(oldIndex, newIndex);
        }

        #endregion // MoveItem

        #endregion // Overrides

        #endregion // Methods
    }
}
