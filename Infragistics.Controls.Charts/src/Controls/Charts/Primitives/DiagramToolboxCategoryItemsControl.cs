/*
 * Creates a DiagramToolboxCategoryItem container for each toolbox entry and makes each one a drag
 * source; dropping it onto a XamDiagram adds a copy of the entry's DiagramItem.
 * PrepareContainerForItemOverride attaches a DragSource and five handlers to the container.
 * DragStart places the drag-drop manager's popup inside the container's MainGrid and stores it in
 * the popup field, and DragEnd removes it again. DragEnter and DragLeave scale the dragged copy to
 * the diagram's zoom and switch cursors. Drop clones the item again, centres it under the pointer
 * in world coordinates, selects it, and wraps the change in an undo transaction that is committed
 * or rolled back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Infragistics.Controls.Charts.Primitives;
using Infragistics.DragDrop;
using Infragistics.Undo;
using VisualTreeHelper = System.Windows.Media.VisualTreeHelper;
using ScaleTransform = System.Windows.Media.ScaleTransform;

namespace Infragistics.Controls.Charts.Primitives
{
    /// <summary>
    /// This is a class that was created solely because of the visibility issues of the objects
    /// used inside. This is the control that creates a DiagramToolboxCategoryItem. It
    /// is used by the <see cref="DiagramToolbox" />.
    /// </summary>
    public class DiagramToolboxCategoryItemsControl : ItemsControl
    {
        #region Private Members

        /// <summary>
        /// One field shared by all containers of this control. Each drag start sets it, and the
        /// drag end removes it from that container's MainGrid, so it holds only the popup of the
        /// most recent drag.
        /// </summary>
        private Popup popup;

        #endregion
        #region Overrides

        #region GetContainerForItemOverride
        /// <summary>
        /// Gets a new instance of DiagramToolboxCategoryItem
        /// </summary>
        /// <returns></returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Each container is a DiagramToolboxCategoryItem, which exposes the MainGrid that the
            // drag handlers add the popup to.
            return new DiagramToolboxCategoryItem();
        }
        #endregion //GetContainerForItemOverride

        #region PrepareContainerForItemOverride
        /// <summary>
        /// Occurs during the process of preparing the container for an item.
        /// </summary>
        protected override void PrepareContainerForItemOverride( DependencyObject element, object item )
        {
            base.PrepareContainerForItemOverride( element, item );

            // Entries that are not a DiagramToolboxItem, or that have no Item, get no drag source
            // and no DataContext assignment here.
            DiagramToolboxItem diagramToolboxItem = item as DiagramToolboxItem;
            DiagramToolboxCategoryItem toolboxItem = (DiagramToolboxCategoryItem)element;
            if ( diagramToolboxItem != null && diagramToolboxItem.Item != null )
            {
                // Hook up the drag drop infrastructure for the toolbox where
                // the mouse down will initiate the drag.
                DragSource dragSource = new DragSource();

                // The drag carries its own clone, separate from the toolbox's Item, so the zoom
                // LayoutTransform set on drag enter affects only this copy. Drop clones the
                // toolbox's Item again instead of using this object.
                DiagramItem dataObject = diagramToolboxItem.Item.Clone();
                dragSource.DataObject = dataObject;
                dragSource.IsDraggable = true;
                // The container's Template must already be set here, because the drag visual is
                // read from its resources under the DragTemplate key.
                dragSource.DragTemplate = (DataTemplate)toolboxItem.Template.Resources["DragTemplate"];
                // Empty templates replace the move, copy and not-allowed cursor visuals. Cursor
                // feedback comes from Mouse.OverrideCursor in the handlers below instead.
                dragSource.MoveCursorTemplate = new DataTemplate();
                dragSource.CopyCursorTemplate = new DataTemplate();
                dragSource.DropNotAllowedCursorTemplate = new DataTemplate();

                DragDropManager.SetDragSource( toolboxItem, dragSource );

                dragSource.Drop += dragSource_Drop;
                dragSource.DragEnter += dragSource_DragEnter;
                dragSource.DragStart += dragSource_DragStart;
                dragSource.DragLeave += dragSource_DragLeave;
                dragSource.DragEnd += dragSource_DragEnd;

                // Drop reads the entry back from this DataContext.
                toolboxItem.DataContext = diagramToolboxItem;
            }
        }

        /// <summary>
        /// Removes the zoom transform from the dragged copy, clears the cursor override, and takes
        /// the shared popup back out of the container's MainGrid.
        /// </summary>
        private void dragSource_DragEnd( object sender, DragDropEventArgs e )
        {
            DiagramItem diagramItem = ((DragSource)sender).DataObject as DiagramItem;
            if ( diagramItem != null )
                diagramItem.LayoutTransform = null;

            Mouse.OverrideCursor = null;
            ((DiagramToolboxCategoryItem)e.DragSource).MainGrid.Children.Remove( popup );
        }

        /// <summary>
        /// Leaving a diagram removes the zoom scaling that was set on enter. The cursor goes back
        /// to an arrow in every case.
        /// </summary>
        private void dragSource_DragLeave( object sender, DragDropEventArgs e )
        {
            XamDiagram diagramParent = VisualTreeHelper.GetParent( e.DropTarget ) as XamDiagram;
            DiagramItem diagramItem = ( (DragSource)sender ).DataObject as DiagramItem;
            if ( diagramParent != null && diagramItem != null )
            {
                diagramItem.LayoutTransform = null;
            }
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        private void dragSource_DragStart( object sender, DragDropStartEventArgs e )
        {
            // The manager's popup is hosted in this container's MainGrid, and its child is given a
            // fixed width of 200.
            popup = (Popup)DragDropManager.DragPopup;
            ( (DiagramToolboxCategoryItem)e.DragSource ).MainGrid.Children.Add( popup );
            ( (FrameworkElement)popup.Child ).Width = 200;

            Mouse.OverrideCursor = Cursors.Arrow;
        }

        private void dragSource_DragEnter( object sender, DragDropCancelEventArgs e )
        {
            // Only when the drop target's visual parent is a XamDiagram is the copy scaled by
            // ZoomLevel on both axes. For example, at zoom 2 an item 50 wide is drawn 100 wide
            // while dragged.
            XamDiagram diagramParent = VisualTreeHelper.GetParent( e.DropTarget ) as XamDiagram;
            DiagramItem diagramItem = ( (DragSource)sender ).DataObject as DiagramItem;
            if ( diagramParent != null && diagramItem != null )
            {
                diagramItem.LayoutTransform = new ScaleTransform( diagramParent.ZoomLevel, diagramParent.ZoomLevel );
            }
            Mouse.OverrideCursor = Cursors.SizeAll;
        }

        private void dragSource_Drop( object sender, DropEventArgs e )
        {
            // Drops onto a target whose visual parent is not a XamDiagram do nothing.
            XamDiagram diagramParent = VisualTreeHelper.GetParent( e.DropTarget ) as XamDiagram;
            if ( diagramParent != null )
            {
                diagramParent.Focus();
                Point dropPos = e.GetPosition( diagramParent );
                // The pointer position is converted from viewport to world coordinates, so
                // placement follows the diagram's own coordinates rather than the screen.
                dropPos = diagramParent.ViewportToWorld( dropPos );

                DiagramToolboxItem item = ( (HeaderedContentControl)e.DragSource ).DataContext as DiagramToolboxItem;

                DiagramItem dataObject = item.Item;

                if ( dataObject == null )
                    return;

                // A fresh clone on each drop lets the same toolbox entry be dropped many times
                // without two diagram items sharing one object.
                DiagramItem newItem = dataObject.Clone();

                // The transaction opens before the add; the success branch commits it and the
                // failure branch rolls it back.
                UndoTransaction transaction =
                        diagramParent.StartUndoTransaction(
                            XamDiagram.GetString( "DropAction" ),
                            XamDiagram.GetString( "DropActionLongDescription" ) );

                // With an items source in use, undo logging is suspended during the add and turned
                // back on in both the success and the failure branch.
                if ( diagramParent.IsUsingItemsSource )
                {
                    diagramParent.SuspendUndoLogging = true;
                }

                if ( diagramParent.AddDiagramItem( newItem ) )
                {
                    // this is before the items have had a chance to calc their sizes
                    // normally ok, but in this case may as well recalc the layout now
                    // so we have acceptable sizes
                    newItem.UpdateLayout();

                    DiagramConnection connector = newItem as DiagramConnection;
                    if ( connector != null )
                    {
                        // Shifts both endpoints by the drop point minus half the span on each
                        // axis. Example: start (0,0), end (100,40), drop at (300,200) gives
                        // offsets 250 and 180, so start becomes (250,180) and end (350,220), with
                        // the midpoint on the drop point.
                        double offsetX = dropPos.X - Math.Abs( connector.StartPosition.X - connector.EndPosition.X ) / 2;
                        double offsetY = dropPos.Y - Math.Abs( connector.StartPosition.Y - connector.EndPosition.Y ) / 2;

                        connector.StartPosition = new Point( connector.StartPosition.X + offsetX, connector.StartPosition.Y + offsetY );
                        connector.EndPosition = new Point( connector.EndPosition.X + offsetX, connector.EndPosition.Y + offsetY );
                    }

                    DiagramNode node = newItem as DiagramNode;
                    if ( node != null )
                    {
                        // Centres the node on the drop point using the DesiredSize measured by the
                        // UpdateLayout call above. For example, a 120×60 node dropped at (300,200)
                        // is placed at (240,170).
                        Size desiredSize = newItem.DesiredSize;

                        node.Position = new Point( dropPos.X - desiredSize.Width / 2, dropPos.Y - desiredSize.Height / 2 );
                    }

                    // Clearing the selection and selecting the new item sit between
                    // BeginSelectionChange and EndSelectionChange, and leave only the dropped item
                    // selected.
                    diagramParent.SelectedItems.BeginSelectionChange();

                    diagramParent.SelectedItems.Clear();

                    newItem.IsSelected = true;

                    diagramParent.SelectedItems.EndSelectionChange();

                    // An entry with BeginEditOnDrop set starts editing the new item as soon as it
                    // is placed.
                    if ( item != null && item.BeginEditOnDrop )
                    {
                        newItem.BeginEdit();
                    }

                    if ( diagramParent.IsUsingItemsSource )
                    {
                        diagramParent.SuspendUndoLogging = false;
                    }

                    // StartUndoTransaction can return null here, so commit runs only when a
                    // transaction was opened.
                    if ( transaction != null )
                    {
                        transaction.Commit();
                    }
                }
                else
                {
                    if ( diagramParent.IsUsingItemsSource )
                    {
                        diagramParent.SuspendUndoLogging = false;
                    }

                    if ( transaction != null )
                    {
                        transaction.Rollback();
                    }
                }
            }
        }
        #endregion //PrepareContainerForItemOverride
        #endregion //Overrides
    }
}
