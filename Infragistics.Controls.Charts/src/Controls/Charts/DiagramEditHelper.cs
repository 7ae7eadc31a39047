/*
 * Tracks a single move or resize gesture on a diagram and wraps it in one undo transaction. Each
 * BeginDrag overload stores the drag controller and opens a transaction. If the controller refuses
 * to start, EndDrag runs at once with cancel, which rolls that transaction back. EndDrag clears
 * the controller and the diagram's dragging flag, then commits or rolls back the transaction.
 * IsDragging is therefore true only between a start and its matching end.
 */
using System.Text;
using Infragistics.Controls.Charts.DraggingControllers;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Undo;

namespace Infragistics.Controls.Charts
{
    internal class DiagramEditHelper
    {
        DragControllerBase _dragController;
        XamDiagram _diagram;
        /// <summary>
        /// The transaction opened by the latest BeginDrag; EndDrag closes it only while it is still
        /// open.
        /// </summary>
        UndoTransaction _transaction;

        internal DiagramEditHelper(XamDiagram diagram)
        { 
            this._diagram = diagram; 
        }

        internal bool BeginDrag(Control presenter, Point startDragLocation, bool copy, bool calledFromPeerMove, double deltaX, double deltaY)
        {
            _dragController = new DragController(_diagram, presenter, startDragLocation);
            this._transaction = _diagram.StartUndoTransaction(XamDiagram.GetString("MoveAction"), XamDiagram.GetString("MoveActionLongDescription"));
            
            // A controller that cannot start cancels the move immediately, so no transaction stays
            // open and IsDragging reads false.
            if (!_dragController.BeginDrag(copy))
                this.EndDrag(true);
            return true;
        }

        internal bool BeginDrag(bool copy, DragControllerBase dragController)
        {
            _dragController = dragController;
            this._transaction = _diagram.StartUndoTransaction(XamDiagram.GetString("ResizeAction"), XamDiagram.GetString("ResizeActionLongDescription"));

            if (!_dragController.BeginDrag(copy))
                this.EndDrag(true);
            
            return true;
        }

        internal bool EndDrag(bool cancel)
        {
            _dragController = null;
            _diagram.IsDragging = false;
            // The IsClosed check means a second EndDrag call, or a transaction closed elsewhere,
            // is neither committed nor rolled back again.
            if (_transaction != null 
                && !_transaction.IsClosed)
                if (cancel)
                    _transaction.Rollback();
                else
                    _transaction.Commit();

            // Shown after either outcome, but only when something is still selected.
            if (_diagram.SelectedItems.Count > 0)
                _diagram.ShowOptionsPaneButton();

            return true;
        }

        internal bool IsDrawingConnection { get { return _dragController is ConnectionDrawingController; } }
        internal bool IsDragging { get { return _dragController != null; } }

    }
}
