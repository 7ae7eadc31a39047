/*
 * Command handlers, options-pane placement, items-source rebuild and zoom helpers of the diagram
 * control. Most static CanExecute handlers require the sender to be a XamDiagram, and many also
 * require that no drag is in progress. Each Executed handler raises CommandExecuting, stops if a
 * listener cancels, does its work (often inside an undo transaction committed at the end) and then
 * raises CommandExecuted. Copy, cut and paste share CopiedItems and IsCutCommandExecuted: copy and
 * cut fill CopiedItems from the selection, and paste clones those items into Items and rewires
 * cloned connections to cloned nodes by position. The zoom members reapply ZoomLevel when its
 * limits change and fit WorldRect into the viewport.
 */
namespace Infragistics.Controls.Charts
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using Infragistics;
    using Infragistics.Undo;

    /// <summary>    
    /// Represents a diagram, which may contain nodes, connections, graphical objects, and connection points.
    /// </summary>
    public partial class XamDiagram : Control, IOverviewPlusDetailControl, INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the diagram as sender and does nothing when no handler is
        /// attached; ZoomLevelDisplayText reports its changes through this method.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        #endregion

        #region Static Command Handlers

        /// <summary>
        /// Copy is offered only when something is selected and no edit drag is underway; any other
        /// sender gets false.
        /// </summary>
        private static void OnCopyCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram != null)
            {
                e.CanExecute = diagram.SelectedItems.Count > 0 && !diagram.EditHelper.IsDragging;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private static void OnCopyCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;
            if (diagram == null)
                return;

            DiagramCommandExecutingEventArgs args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuting(args);

            if (args.Cancel == true)
                return;                          

            // A fresh copy replaces any earlier copied set, and clearing the cut flag makes the
            // next paste offset its clones.
            diagram.CopiedItems.Clear();
            diagram.IsCutCommandExecuted = false;
            for (int i = 0; i < diagram.SelectedItems.Count; i++)
            {
                diagram.CopyItem(diagram.SelectedItems[i], false);
            }

            // Pairs SelectedItems[i] with CopiedItems[i] by position. For example, with selection
            // [nodeA, nodeB, conn] where conn runs from A to B, the copied conn at index 2 gets
            // StartNode = CopiedItems[0] and EndNode = CopiedItems[1]. The copy therefore joins
            // the copied nodes, not the originals. Endpoints whose node is not selected keep
            // whatever CopyItem gave them.
            for (int i = 0; i < diagram.SelectedItems.Count; i++)
            {
                if (diagram.SelectedItems[i] is DiagramConnection)
                {
                    DiagramConnection selectedConnection = diagram.SelectedItems[i] as DiagramConnection;
                    DiagramConnection copiedConnection = diagram.CopiedItems[i] as DiagramConnection;
                    if (selectedConnection.StartNode != null && selectedConnection.StartNode.IsSelected)
                    {
                        int index = diagram.SelectedItems.IndexOf(selectedConnection.StartNode);
                        copiedConnection.StartNode = diagram.CopiedItems[index] as DiagramNode;
                    }
                        
                    if (selectedConnection.EndNode != null && selectedConnection.EndNode.IsSelected)
                    {
                        int index = diagram.SelectedItems.IndexOf(selectedConnection.EndNode);
                        copiedConnection.EndNode = diagram.CopiedItems[index] as DiagramNode;
                    }
                }
            }

            DiagramCommandExecutedEventArgs executed = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuted(executed);
        }

        private static void OnPasteCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram != null)
            {
                e.CanExecute = (diagram.CopiedItems.Count > 0) && !diagram.EditHelper.IsDragging;
            }
            else
            {
                e.CanExecute = false;
            }
        }        

        private static void OnPasteCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;
            if (diagram == null)
                return;

            DiagramCommandExecutingEventArgs args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuting(args);

            if (args.Cancel == true)
                return;  

            // Groups every add below into one undo step; StartUndoTransaction can return null, so
            // the commit further down is guarded.
            UndoTransaction ut = diagram.StartUndoTransaction(GetString("PasteAction"), GetString("PasteActionLongDescription"));

            // Selection changes are batched between Begin/EndSelectionChange, so the old selection
            // is cleared and the pasted items are selected as one change.
            diagram.SelectedItems.BeginSelectionChange();

            diagram.SelectedItems.Clear();

            for(int i = 0; i < diagram.CopiedItems.Count; i++)
            {
                // After a plain copy, the stored copies themselves are shifted by
                // MinimumNodeSpacing on both axes before cloning. Each later paste therefore lands
                // one further step down and right. After a cut, items reappear at their original
                // place.
                if(!diagram.IsCutCommandExecuted)
                {
                    diagram.CopiedItems[i].Move(MinimumNodeSpacing, MinimumNodeSpacing);
                }
                DiagramItem item = diagram.CopiedItems[i].Clone() as DiagramItem;  
                diagram.AddDiagramItem(item);

                // Relies on AddDiagramItem having placed the new clone at the end of Items.
                diagram.Items[diagram.Items.Count - 1].IsSelected = true;
            }

            diagram.SelectedItems.EndSelectionChange();
            // Only the first paste after a cut skips the offset; later pastes of the same set step
            // away from it.
            diagram.IsCutCommandExecuted = false;
            int count = diagram.Items.Count;
            int copiedSize = diagram.CopiedItems.Count;
            // The pasted clones are taken to be the last copiedSize entries of Items, so copied
            // index i maps to Items[count - copiedSize + i]. For example, with 5 items before
            // pasting 3, count is 8 and copied index 2 maps to Items[7]. Each connection endpoint
            // is remapped through CopiedItems.IndexOf so the pasted connection joins the pasted
            // nodes.
            for(int i = 0; i < diagram.CopiedItems.Count; i++)
            {
                if(diagram.CopiedItems[i] is DiagramConnection)
                {
                    DiagramConnection copiedConnection = diagram.CopiedItems[i] as DiagramConnection;
                    DiagramConnection connection = diagram.Items[count - copiedSize + i] as DiagramConnection;

                    if(copiedConnection.StartNode != null && copiedConnection.StartNode.IsSelected)
                    {
                        int index = diagram.CopiedItems.IndexOf(copiedConnection.StartNode);
                        connection.StartNode = diagram.Items[count - copiedSize + index] as DiagramNode;
                    }
                    if(copiedConnection.EndNode != null && copiedConnection.EndNode.IsSelected)
                    {
                        int index = diagram.CopiedItems.IndexOf(copiedConnection.EndNode);
                        connection.EndNode = diagram.Items[count - copiedSize + index] as DiagramNode;
                    }
                }
                // Layout is refreshed on the stored copy, which the offset above may have moved.
                diagram.CopiedItems[i].UpdateLayout();
            }

            if (ut != null)
                ut.Commit();

            DiagramCommandExecutedEventArgs executed = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuted(executed);
        }

        private static void OnCutCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram != null)
            {
                // Cut is offered if at least one selected item may be deleted, even when others
                // may not.
                bool canCut = diagram.SelectedItems.Any(i => i.AllowDeleteResolved);
                e.CanExecute = canCut && !diagram.EditHelper.IsDragging;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private static void OnCutCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;
            if (diagram == null)
                return;

            DiagramCommandExecutingEventArgs args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuting(args);

            if (args.Cancel == true)
                return;

            UndoTransaction ut = diagram.StartUndoTransaction(GetString("CutAction"), GetString("CutActionLongDescription"));

            diagram.CopiedItems.Clear();
            // The copy loop runs from the last selected item to the first, so CopiedItems holds
            // the cut items in reverse selection order.
            for (int i = diagram.SelectedItems.Count - 1; i >= 0; i--)
            {
                DiagramItem item = diagram.SelectedItems[i];
                diagram.CopyItem(item, true);
            }

            diagram.SelectedItems.BeginSelectionChange();
            // Walks backward so that any entry leaving SelectedItems during the loop does not
            // shift the lower indices still to be visited.
            for (int i = diagram.SelectedItems.Count - 1; i >= 0; i--)
            {
                DiagramItem item = diagram.SelectedItems[i];
                if (item != null)
                {
                    // Deletable items are deselected before removal. Items that may not be deleted
                    // stay selected, and RemoveDiagramItem is still called for them.
                    item.IsSelected = !item.AllowDeleteResolved;
                    diagram.RemoveDiagramItem(item);
                }
            }
            diagram.SelectedItems.EndSelectionChange();
            // Marks the copied set as cut, so the next paste restores it without the spacing
            // offset.
            diagram.IsCutCommandExecuted = true;

            if (ut != null)
                ut.Commit();

            DiagramCommandExecutedEventArgs executed = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuted(executed);
        }

        private static void OnDeleteCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram != null)
            {
                bool canDelete = diagram.SelectedItems.Any(i => i.AllowDeleteResolved);
                e.CanExecute = canDelete && !diagram.EditHelper.IsDragging;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private static void OnDeleteCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;
            if (diagram == null)
                return;

            DiagramCommandExecutingEventArgs args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuting(args);

            if (args.Cancel == true)
                return;

            UndoTransaction ut = diagram.StartUndoTransaction(GetString("DeleteAction"), GetString("DeleteActionLongDescription"));

            // With an items source, undo logging is switched off only around the removals and
            // switched back on after them. The transaction is still opened and committed around
            // it.
            if (diagram._isUsingItemsSource)
            {
                diagram._suspendUndoLogging = true;
            }

            diagram.SelectedItems.BeginSelectionChange();

            // Removes from the end of the selection backward, keeping the remaining indices valid
            // as items go away.
            for (int i = diagram.SelectedItems.Count - 1; i >= 0; i--)
            {
                diagram.RemoveDiagramItem(diagram.SelectedItems[i]);
            }

            diagram.SelectedItems.EndSelectionChange();         

            if (diagram._isUsingItemsSource)
            {
                diagram._suspendUndoLogging = false;
            }

            if (ut != null)
                ut.Commit();

            DiagramCommandExecutedEventArgs executed = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuted(executed);
        }

        private static void OnSelectAllCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram != null)
            {
                // In Multiple mode any non-empty diagram qualifies. In Single mode the diagram
                // must hold exactly one item; for example, two items in Single mode give false,
                // because selecting all would need two selections.
                e.CanExecute = ((diagram.SelectionMode == DiagramSelectionMode.Multiple && diagram.Items.Count > 0) || (diagram.SelectionMode == DiagramSelectionMode.Single && diagram.Items.Count == 1))
                    && !diagram.EditHelper.IsDragging;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private static void OnSelectAllCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;
            if (diagram == null)
                return;

            DiagramCommandExecutingEventArgs args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuting(args);

            if (args.Cancel == true)
                return;

            diagram.SelectedItems.BeginSelectionChange();
            diagram.SelectedItems.Clear();

            foreach (var item in diagram.Items)
                diagram.SelectedItems.SelectItem(item, false);

            diagram.SelectedItems.EndSelectionChange();

            DiagramCommandExecutedEventArgs executed = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuted(executed);
        }

        private static void OnEnterEditModeCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram != null)
            {
                // Editing needs exactly one selected item that allows editing, no item already in
                // edit mode and no drag. A non-diagram sender leaves CanExecute at its default.
                e.CanExecute = diagram.SelectedItems.Count == 1 && diagram.EditedItem == null && !diagram.IsDragging && diagram.SelectedItems[0].AllowEditResolved;
            }
        }

        private static void OnEnterEditModeCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram == null)
                return;

            DiagramCommandExecutingEventArgs args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuting(args);

            if (args.Cancel == true)
                return;

            // If the item refuses to enter edit mode, the command ends silently without raising
            // CommandExecuted.
            if (!diagram.SelectedItems[0].BeginEdit())
                return;

            DiagramCommandExecutedEventArgs executed = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuted(executed);
        }

        private static void OnExitEditModeCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram != null)
            {
                e.CanExecute = diagram.EditedItem != null;
            }
        }

        private static void OnExitEditModeCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram == null)
                return;

            DiagramCommandExecutingEventArgs args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuting(args);

            if (args.Cancel == true)
                return;

            if (diagram.EditedItem != null)
                diagram.EditedItem.EndEdit();

            DiagramCommandExecutedEventArgs executed = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuted(executed);
        }

        private static void OnToggleEditModeCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram != null)
            {
                // True either to leave the current edit or to start one on a single selected item,
                // so the command works in both directions.
                e.CanExecute = (diagram.SelectedItems.Count == 1 && !diagram.IsDragging) || diagram.EditedItem != null;
            }
        }

        private static void OnToggleEditModeCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram == null)
                return;

            DiagramCommandExecutingEventArgs args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuting(args);

            if (args.Cancel == true)
                return;

            // With no item being edited this starts an edit on the first selected item; otherwise
            // it ends the current edit.
            if (diagram.EditedItem == null)
            {
                if (!diagram.SelectedItems[0].BeginEdit())
                    return;
            }
            else
            {
                diagram.EditedItem.EndEdit();
            }

            DiagramCommandExecutedEventArgs executed = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuted(executed);
        }

        private static void OnUndoCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            // CanExecute is set only while undo logging is active; otherwise it stays at its
            // default.
            if (diagram != null && diagram.IsUndoLoggingActive(true))
            {
                e.CanExecute = (diagram.UndoManager.CanUndo && !diagram.EditHelper.IsDragging);
            }
        }

        private static void OnUndoCommandExecute(object sender, ExecutedRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram == null)
                return;

            DiagramCommandExecutingEventArgs args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuting(args);

            if (args.Cancel == true)
                return;

            // Undo is skipped while a transaction is still open, so a half-recorded step is never
            // undone. CommandExecuted is raised either way.
            if (diagram.IsUndoLoggingActive(true) && diagram.UndoManager.CurrentTransaction == null)
                diagram.UndoManager.Undo(1);

            DiagramCommandExecutedEventArgs executed = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuted(executed);
        }

        private static void OnRedoCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram != null && diagram.IsUndoLoggingActive(true))
            {
                e.CanExecute = diagram.UndoManager.CanRedo && !diagram.EditHelper.IsDragging;
            }
        }

        private static void OnRedoCommandExecute(object sender, ExecutedRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram == null)
                return;

            DiagramCommandExecutingEventArgs args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuting(args);

            if (args.Cancel == true)
                return;

            // Mirrors undo: redo runs one step only when logging is active and no transaction is
            // open.
            if (diagram.IsUndoLoggingActive(true) && diagram.UndoManager.CurrentTransaction == null)
                diagram.UndoManager.Redo(1);

            DiagramCommandExecutedEventArgs executed = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            diagram.RaiseCommandExecuted(executed);
        }
        
        private static void OnShowOptionsPaneCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            XamDiagram diagram = sender as XamDiagram;

            if (diagram != null)
            {
                // The options pane can be shown for any non-empty selection while no drag is
                // happening.
                e.CanExecute = diagram.SelectedItems.Count > 0 && !diagram.EditHelper.IsDragging;
            }
        }

        #endregion // Static Command Handlers

        #region "Methods"

        /// <summary>
        /// Shows the options-pane button only when something is selected and OptionsPaneVisibility
        /// is Visible, then positions it beside the selection.
        /// </summary>
        internal void ShowOptionsPaneButton()
        {
            if (this.SelectedItems.Count == 0 || this.OptionsPaneVisibility != Visibility.Visible)
                return;

            this.View.OptionsPaneButton.Visibility = Visibility.Visible;
            this.RepositionOptionsPane();
        }

        internal void RepositionOptionsPane()
        {
            if (this.SelectedItems.Count == 0 || this.OptionsPaneVisibility != Visibility.Visible)
                return;

            this.PositionOptionsPaneElement(View.OptionsPaneButton);
        }

        /// <summary>
        /// Places the element beside the selection in viewport coordinates: it first picks a side,
        /// then a world anchor point from the selection bounds, converts that point with
        /// WorldToViewport and applies a 5-unit gap. Callers must ensure SelectedItems is not
        /// empty, since the first item is read unconditionally.
        /// </summary>
        private void PositionOptionsPaneElement(FrameworkElement element)
        {
            double left, top;
            bool isMaxSpaceOnRight = SystemParameters.IsMenuDropRightAligned;

            // Left and Right fix the side. Auto puts the pane on the right when menus are not
            // drop-right aligned, and ReverseAuto does the opposite. Any other value keeps the
            // side chosen last time.
            switch (this.OptionsPanePlacement)
            {
                case DiagramOptionsPanePlacementMode.Left:
                    this._placeOptionsPaneRight = false;
                    break;

                case DiagramOptionsPanePlacementMode.Right:
                    this._placeOptionsPaneRight = true;
                    break;

                case DiagramOptionsPanePlacementMode.Auto:
                    this._placeOptionsPaneRight = !isMaxSpaceOnRight;
                    break;

                case DiagramOptionsPanePlacementMode.ReverseAuto:
                    this._placeOptionsPaneRight = isMaxSpaceOnRight;
                    break;
            }

            DiagramConnection connection = this.SelectedItems[0] as DiagramConnection;
            if (this.SelectedItems.Count == 1 &&
                connection != null)
            {
                // For a lone connection, top comes from the endpoint lying on the chosen side. For
                // example, with start (10,40) and end (100,80), right placement uses y 80 at
                // Bounds.Right, and left placement uses y 40 at Bounds.Left.
                if (this._placeOptionsPaneRight)
                    top = connection.StartPosition.X > connection.EndPosition.X ? connection.StartPosition.Y : connection.EndPosition.Y;
                else
                    top = connection.StartPosition.X < connection.EndPosition.X ? connection.StartPosition.Y : connection.EndPosition.Y;

                left = this._placeOptionsPaneRight ? connection.Bounds.Right : connection.Bounds.Left;
            }
            else
            {
                // For nodes or mixed selections, the anchor is the union of all selected bounds,
                // taken at its top-left or top-right corner.
                Rect boundingRect = this.SelectedItems[0].Bounds;
                for (int i = 1; i < this.SelectedItems.Count; i++)
                    boundingRect = Rect.Union(boundingRect, this.SelectedItems[i].Bounds);

                left = this._placeOptionsPaneRight ? boundingRect.Right : boundingRect.Left;
                top = boundingRect.Top;

                // With several items, the 5-unit gap and the pane width are applied to the world
                // coordinates before conversion, and the pane is raised by 5.
                if (this.SelectedItems.Count > 1)
                {
                    if (this._placeOptionsPaneRight)
                    {
                        left = left + 5;
                    }
                    else
                    {
                        // UpdateLayout is called so ActualWidth reflects the element's current
                        // size before it is subtracted.
                        element.UpdateLayout();
                        left = left - (element.ActualWidth + 5);
                    }

                    top = top - 5;
                }
            }

            // Only X is adjusted further; Y is used exactly as converted.
            Point point = this.WorldToViewport(new Point(left, top));
            left = point.X;

            // With one item, the gap is added in viewport units after conversion instead. For
            // example, an anchor converting to x 300 gives 305 on the right; on the left it gives
            // 300 minus the element width and 5.
            if (this.SelectedItems.Count == 1)
            {
                if (this._placeOptionsPaneRight)
                {
                    left = left + 5;
                }
                else
                {
                    element.UpdateLayout();
                    left = left - (element.ActualWidth + 5);
                }
            }

            Canvas.SetLeft(element, left);
            Canvas.SetTop(element, point.Y);
        }

        /// <summary>
        /// In items-source mode, the lookup from data object to generated node or connection is
        /// kept in step when an item's content is replaced. The old key is dropped and the new one
        /// is mapped to the same element; a null value on either side is skipped.
        /// </summary>
        internal void DiagramItemContentChanged(DiagramItem diagramItem, object oldValue, object newValue)
        {
            if (this._isUsingItemsSource)
            {
                DiagramNode node = diagramItem as DiagramNode;
                if (node != null)
                {
                    if (oldValue != null && this._createdNodes.ContainsKey(oldValue))
                    {
                        this._createdNodes.Remove(oldValue);
                    }

                    if (newValue != null)
                    {
                        this._createdNodes.Add(newValue, node);
                    }
                }
                else
                {
                    DiagramConnection connection = diagramItem as DiagramConnection;
                    // Connections generated from Children or ChildKeys are left out of
                    // _createdConnections.
                    if (connection != null && connection.Origin != ConnectionOrigin.Children && connection.Origin != ConnectionOrigin.ChildKeys)
                    {
                        if (oldValue != null && this._createdConnections.ContainsKey(oldValue))
                        {
                            this._createdConnections.Remove(oldValue);
                        }

                        if (newValue != null)
                        {
                            this._createdConnections.Add(newValue, connection);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds Items from ItemsSource and ConnectionsSource. It does nothing before the
        /// control is initialized. It otherwise clears every cache, mapping and generated item,
        /// then regenerates nodes first and connections after. Items is read-only whenever either
        /// source is set and writable otherwise.
        /// </summary>
        internal void InitializeItemsSource()
        {
            if (!this.IsInitialized)
            {
                return;
            }

            // We need to keep track of where we are to update the SelectedDataItems property.
            List<object> oldSelectedDataItems = null;
            // Selection is snapshotted before the clear, because clearing Items discards the
            // current selection.
            if (this.SelectedDataItems != null)
            {
                oldSelectedDataItems = new List<object>(this.SelectedDataItems);
            }

            // Clear current state.
            this._itemsToAdd.Clear();
            this._itemsToRemove.Clear();
            this._rootNodesFastItemsSource = null;
            this._connectionsFastItemsSource = null;
            this._nodeChildrenItemsSourcesForward.Clear();
            this._nodeChildrenItemsSourcesReverse.Clear();
            this._connectionPointCollections.Clear();
            this._createdNodes.Clear();
            this._createdConnections.Clear();
            this._createdConnectionPoints.Clear();
            this._nodeChildKeysCollectionsForward.Clear();
            this._nodeChildKeysCollectionsReverse.Clear();
            this._nodeContainingItemsSources.Clear();
            
            // Generated items are removed only after the lookup tables are emptied, so no stale
            // mapping refers to a removed element.
            this.InternalClearItems();

            // cleanup the ConnectionPointLayer
            if (View != null && View.ConnectionPointsLayer != null)
            {
                View.ConnectionPointsLayer.Children.Clear();
            }

            this.Items.IsReadOnly = false;
            this._isUsingItemsSource = false;

            // When neither source is set, the diagram is left empty and writable, and the old
            // selection is not restored.
            if (this.ItemsSource != null || this.ConnectionsSource != null)
            {
                this.Items.IsReadOnly = true;
                this._isUsingItemsSource = true;

                // If there's a nodes items source, add any root nodes and connections for it.
                if (this.ItemsSource != null)
                {
                    this.AddNodeItemsSource(null, this.ItemsSource);
                }

                // Add connections, if any.
                if (this.ConnectionsSource != null)
                {
                    this.AddConnectionsSource();
                }

                // If there's a pending selection, process it.
                if (this._pendingSelectedDataItemsOperation != null)
                {
                    this.ProcessPendingSelectedDataItems();
                }

                // Update the diagram layout.
                this.IsArrangeDirty = true;

                // If the SelectedDataItems is not null, update the SelectedItems property.
                if (oldSelectedDataItems != null && !this._isSettingSelectedDataItems)
                {
                    // Reapplies the earlier data-item selection to the regenerated elements. This
                    // is skipped while _isSettingSelectedDataItems is set.
                    this.SetSelectedDataItemsExternal(oldSelectedDataItems.ToArray());
                }
            }
        }

        #region Static

        /// <summary>
        /// Resolves a localized resource string by name with no format arguments.
        /// </summary>
        internal static string GetString(string name)
        {
            return GetString(name, null);
        }

        internal static string GetString(string name, params object[] args)
        {
            return global::SR.GetString(name, args);
        }

        /// <summary>
        /// Recomputes connection routes only after load, and only when line jumps are enabled
        /// unless forceUpdate is passed. Middle points are updated for every connection before
        /// collisions are recalculated across all of them.
        /// </summary>
        internal void UpdateAllConnectionPaths(bool forceUpdate)
        {
            if (!this.IsLoaded || (ConnectionLineJumps == ConnectionLineJumps.None && !forceUpdate))
            {
                return;
            }

            foreach (DiagramConnection connection in this.Items.OfType<DiagramConnection>())
            {
                connection.UpdateMiddlePoints();
            }

            UpdateCollisionsForAllConnections();
        }

        #endregion
        #endregion // Methods    

        #region IOverviewPlusDetailControl Members

        /// <summary>
        /// Plain flag with no side effects, read and written through the overview interface.
        /// </summary>
        bool IOverviewPlusDetailControl.IsDirty
        {
            get;
            set;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A ZoomLevel of 1.0 shows the diagram at actual size.
        /// </summary>
        public void ZoomTo100()
        {
            this.ZoomLevel = 1.0;
        }


        /// <summary>
        /// Frames the whole world rect, centering it on any axis where it is smaller than the
        /// viewport. For example, with an 800x600 viewport and world (0,0,400,1000): the width
        /// grows to 800 with x at (400-800)/2 = -200, and the height stays 1000 with y at 0. The
        /// resulting window rect is (-200,0,800,1000). It returns early if either rect is empty.
        /// </summary>
        public void ScaleToFit()
        {
            Rect viewport = this.ViewportRect;
            if (viewport.IsEmpty || this.WorldRect.IsEmpty)
            {
                return;
            }

            Rect worldRect = this.WorldRect;

            double width, height;
            double x = worldRect.X, y = worldRect.Y;
            if (worldRect.Width >= viewport.Width)
            {
                width = worldRect.Width;
            }
            else
            {
                width = viewport.Width;
                x += (worldRect.Width - width) / 2;
            }
            if (worldRect.Height >= viewport.Height)
            {
                height = worldRect.Height;
            }
            else
            {
                height = viewport.Height;
                y += (worldRect.Height - height) / 2;
            }

            Rect unadjusted = new Rect(x, y, width, height);
            // The requested rect is passed through Adjust before it becomes WindowRect, so the
            // final window can differ from the computed one.
            this.WindowRect = this.Adjust(unadjusted, AdjustmentPriority.Worst);

            // A set initial zoom level (not NaN) overrides the zoom produced by fitting.
            if (!double.IsNaN(this._initialZoomLevel))
                this.ZoomLevel = this._initialZoomLevel;
        }

        #endregion

        #region Thumbnail event handlers

        /// <summary>
        /// Both the changing and changed events set WindowRect, so the diagram follows the
        /// thumbnail while it is dragged, not only at the end.
        /// </summary>
        private void Thumbnail_WindowRectChanging(object sender, PropertyChangedEventArgs<Rect> e)
        {
            this.WindowRect = e.NewValue;
        }

        private void Thumbnail_WindowRectChanged(object sender, PropertyChangedEventArgs<Rect> e)
        {
            this.WindowRect = e.NewValue;
        }

        #endregion // Thumbnail event handlers

        #region IOverviewPlusDetailControl implementation

        /// <summary>
        /// Adds the preview rectangle to the navigation canvas once and paints it with a
        /// VisualBrush of the diagram's visual host. On every call it then sizes the rectangle to
        /// the canvas.
        /// </summary>
        public void RenderPreview()
        {
            if (!this.NavigationPane.PreviewCanvas.Children.Contains(this._rectangle))
            {
                NavigationPane.PreviewCanvas.Children.Add(this._rectangle);  
                
                // The host is made visible only while the brush is created, and its previous
                // visibility is restored right after.
                var visibility = this.View.VisualHost.Visibility;
                this.View.VisualHost.Visibility = Visibility.Visible;

                VisualBrush vb = new VisualBrush(this.View.VisualHost);                
                this._rectangle.Fill = vb;
                this.View.VisualHost.Visibility = visibility;
            }

            // Size is copied only when both canvas dimensions are explicit (not NaN), truncated to
            // whole units; for example, 150.7 becomes 150.
            if (!double.IsNaN(NavigationPane.PreviewCanvas.Width) && !double.IsNaN(NavigationPane.PreviewCanvas.Height))
            {
                int width = (int)NavigationPane.PreviewCanvas.Width;
                int height = (int)NavigationPane.PreviewCanvas.Height;

                this._rectangle.Width = width;
                this._rectangle.Height = height;
            }
        }

        #endregion

        #region MinimumZoomLevel

        /// <summary>
        /// Gets and sets the minimum value that can be used for ZoomLevel.
        /// </summary>
        public double MinimumZoomLevel
        {
            get { return (double)this.GetValue(MinimumZoomLevelProperty); }
            set { this.SetValue(MinimumZoomLevelProperty, value); }
        }

        /// <summary>
        /// The static callback forwards to the virtual instance method, so derived controls can
        /// react to a new minimum.
        /// </summary>
        private static void OnMinimumZoomLevelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((XamDiagram)d).OnMinimumZoomLevelChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Invoked when the MinimumZoomLevel property has changed.
        /// </summary>
        /// <param name="oldValue">The previous value of the MinimumZoomLevel property.</param>
        /// <param name="newValue">The new value of the MinimumZoomLevel property.</param>
        protected virtual void OnMinimumZoomLevelChanged(double oldValue, double newValue)
        {
            // Run ZoomLevel through its conversion logic
            this.ZoomLevel = this.ZoomLevel;
        }
        #endregion MinimumZoomLevel

        #region MaximumZoomLevel

        /// <summary>
        /// Gets and sets the maximum value that can be used for ZoomLevel.
        /// </summary>
        public double MaximumZoomLevel
        {
            get { return (double)this.GetValue(MaximumZoomLevelProperty); }
            set { this.SetValue(MaximumZoomLevelProperty, value); }
        }

        private static void OnMaximumZoomLevelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((XamDiagram)d).OnMaximumZoomLevelChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Invoked when the MaximumZoomLevel property has changed.
        /// </summary>
        /// <param name="oldValue">The previous value of the MaximumZoomLevel property.</param>
        /// <param name="newValue">The new value of the MaximumZoomLevel property.</param>
        protected virtual void OnMaximumZoomLevelChanged(double oldValue, double newValue)
        {
            // Run ZoomLevel through its conversion logic
            this.ZoomLevel = this.ZoomLevel;
        }
        #endregion MaximumZoomLevel

        #region ZoomLevelDisplayText

        /// <summary>
        /// A plain CLR property rather than a dependency property: the private setter raises
        /// PropertyChanged only when the text actually changes.
        /// </summary>
        public string ZoomLevelDisplayText
        {
            get { return this._zoomLevelDisplayText; }
            private set
            {
                if (this.ZoomLevelDisplayText != value)
                {
                    this._zoomLevelDisplayText = value; 
                    this.OnPropertyChanged(new PropertyChangedEventArgs(ZoomLevelDisplayTextPropertyName));
                }
            }
        }

        #endregion ZoomLevelDisplayText

        #region DefaultInteraction

        /// <summary>
        /// The overview pane always gets DragPan as the default interaction, and assignments to it
        /// are ignored.
        /// </summary>
        InteractionState IOverviewPlusDetailControl.DefaultInteraction
        {
            get
            {
                return InteractionState.DragPan;
            }
            set
            {
            }
        }

        #endregion DefaultInteraction
    }
}
