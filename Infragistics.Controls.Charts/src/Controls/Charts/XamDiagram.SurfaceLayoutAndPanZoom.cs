using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using Infragistics.Controls.Charts.Primitives;
using Infragistics.Controls.Charts.VisualData;
using Infragistics.Layouts;
using Infragistics.Undo;
using Infragistics.Windows.Events;
using Infragistics.Windows.Licensing;
using Infragistics.Windows.Themes;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Control for displaying diagram items.
    /// </summary>
    /// <remarks>
    /// <para class="body">The XamDiagram control is used to display and interact with diagram items. User can select, resize and move items using a mouse or a keyboard.</para>
    /// <para class="body">Associate diagram items with data by setting the <b>ItemsSource</b> 
    /// property. Add callbacks for creating nodes and connections by setting properties. 
    /// Set the <b>NodesSource</b> to use a hierarchical collection as a source.
    /// <i>Note: ItemsSource and Items cannot be used together.</i>
    /// </para>
    /// <para class="body">Appearance is controlled primarily through ControlTemplate, ItemContainerStyle properties (including the DiagramItemsControlStyleSelector class), 
    /// and NodeTemplate/ConnectorTemplate properties.
    /// </para>
    /// </remarks>
    public partial class XamDiagram : Control, IOverviewPlusDetailControl, INotifyPropertyChanged
    {
        #region Diagram Item Selection

        /// <summary>
        /// Selects the specified diagram item according to the current diagram selection mode.
        /// </summary>
        /// <param name="diagramItem">The diagram item to select.  </param>
        /// <param name="isSetFromCode">Indicates whether the item is being selected from code or interaction.</param>
        protected internal void SelectDiagramItem(DiagramItem diagramItem, bool isSetFromCode = false)
        {
            bool isShiftDown = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
            bool isControlDown = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;

            DiagramSelectionMode selectionMode = this.SelectionMode;
            var selectedItems = this.SelectedItems;

            // The only time we let anything propagate to the SelectedItems collection
            // is if the event originated from code.
            if (isSetFromCode)
            {
                selectedItems.SelectItem(diagramItem, false);
            }
            else if (selectionMode == DiagramSelectionMode.Single)    // There is only one item in the selection at most.
            {
                // The item we are processing could be the same item that is currently selected
                DiagramItem currentSelectedItem = null;

                // At this point, there should be at most one item in the SelectedItems collection.
                if (this.SelectedItems.Count != 0)
                {
                    currentSelectedItem = this.SelectedItems[0];
                }

                if (currentSelectedItem == diagramItem)
                {
                    // If the ctrl key is pressed, we will deselect the item.
                    if (isControlDown)
                        selectedItems.Clear();
                }
                else
                {
                    SelectedItems.BeginSelectionChange();
                    selectedItems.Clear();
                    // Make sure the item is selected in single-selection mode.
                    selectedItems.SelectItem(diagramItem, false);
                    SelectedItems.EndSelectionChange();
                }
            }
            else if (selectionMode == DiagramSelectionMode.Multiple)
            {
                // if shift or ctrl is down
                if (isControlDown || isShiftDown)
                {
                    if (selectedItems.Contains(diagramItem))
                    {
                        // Un-select (remove) the item from the selection.
                        int index = selectedItems.IndexOf(diagramItem);
                        selectedItems.InternalRemoveItemSilently(index);
                    }
                    else
                    {
                        selectedItems.SelectItem(diagramItem, false);
                    }
                }
                else
                {
                    // Return if this node/link is the only selected item,
                    // that way we don't change the reference to the SelectedItems collection.
                    // This is so the control will still display the same controls when the node is clicked after
                    // it was dragged to a new location.
                    if ((selectedItems.Count == 1) && (selectedItems[0] == diagramItem))
                        return;

                    SelectedItems.BeginSelectionChange();

                    selectedItems.Clear();
                    selectedItems.SelectItem(diagramItem, false);

                    SelectedItems.EndSelectionChange();
                }
            }
        }

        /// <summary>
        /// Unselects a <see cref="DiagramItem"/> that is currently selected.
        /// </summary>
        /// <param name="diagramItem">The diagram item to unselect.  </param>
        protected internal void UnselectDiagramItem(DiagramItem diagramItem)
        {
            if (SelectedItems.Contains(diagramItem))
            {
                SelectedItems.Remove(diagramItem);
            }
        }

        #endregion // Diagram Item Selection

        #region Visual Data Export

        private DiagramHandlesLayer ExportHandlesLayerVisualData()
        {
            DiagramHandlesLayer handlesLayer = new DiagramHandlesLayer();

            foreach (object child in View.HandlesLayer.Children)
            {
                if (child is Rectangle)
                {
                    Rectangle rectangle = child as Rectangle;
                    RectangleVisualData rectangleData = new RectangleVisualData();
                    rectangleData.Width = rectangle.ActualWidth;
                    rectangleData.Height = rectangle.ActualHeight;
                    rectangleData.Appearance.CanvasLeft = Canvas.GetLeft(rectangle);
                    rectangleData.Appearance.CanvasTop = Canvas.GetTop(rectangle);
                    rectangleData.Appearance.Stroke = AppearanceHelper.FromBrush(rectangle.Stroke);
                    rectangleData.Appearance.StrokeExtended = AppearanceHelper.FromBrushExtended(rectangle.Stroke);
                    rectangleData.Appearance.StrokeThickness = rectangle.StrokeThickness;
                    handlesLayer.ResizeRectangle = rectangleData;
                }
                else
                {
                    handlesLayer.Handles.Add((child as DiagramResizeHandleBase).ExportVisualData());
                }
            }

            return handlesLayer;
        }

        private DiagramMainGridVisualData ExportMainGridVisualData()
        {
            DiagramMainGridVisualData mainGridData = new DiagramMainGridVisualData();
            TransformGroup transformGroup = View.MainGrid.RenderTransform as TransformGroup;
            TranslateTransform panTransform = (TranslateTransform)transformGroup.Children[0];
            ScaleTransform zoomTransform = (ScaleTransform)transformGroup.Children[1];

            mainGridData.X = panTransform.X;
            mainGridData.Y = panTransform.Y;
            mainGridData.ScaleX = zoomTransform.ScaleX;
            mainGridData.ScaleY = zoomTransform.ScaleY;

            return mainGridData;
        }

        private DiagramConnectionPointsLayerVisualData ExportConnectionPointsLayerVisualData()
        {
            DiagramConnectionPointsLayerVisualData connectionPointsLayer = new DiagramConnectionPointsLayerVisualData();

            foreach (DiagramConnectionPointPresenter presenter in View.ConnectionPointsLayer.Children)
            {
                connectionPointsLayer.ConnectionPointPresenters.Add(presenter.ExportVisualData());
            }

            return connectionPointsLayer;
        }

        #endregion // Visual Data Export

        #region Diagram Surface

        #region InitializeLayout

        private void InitializeLayout()
        {
            // Setup internal variable references.
            _rectangle = new Rectangle();

            // Initializes the thumbnail control for the control. Without this initialization, the control will not work correctly.
            if (this.NavigationPane != null)
            {
                this.NavigationPane.SurfaceViewer = null;
                this.NavigationPane.WindowChanging -= new EventHandler<PropertyChangedEventArgs<Rect>>(Thumbnail_WindowRectChanging);
                this.NavigationPane.WindowChanged -= new EventHandler<PropertyChangedEventArgs<Rect>>(Thumbnail_WindowRectChanged);
            }
            this.NavigationPane = GetTemplateChild(ThumbnailName) as XamOverviewPlusDetailPane;
            if (this.NavigationPane != null)
            {
                this.NavigationPane.SurfaceViewer = this;
                this.NavigationPane.WindowChanging += new EventHandler<PropertyChangedEventArgs<Rect>>(Thumbnail_WindowRectChanging);
                this.NavigationPane.WindowChanged += new EventHandler<PropertyChangedEventArgs<Rect>>(Thumbnail_WindowRectChanged);
            }

            // Set the property of the Canvas host.
            Panel diagram = View.DrawingPanel;

            if (diagram != null)
            {
                SetControl(diagram, this);
            }

            if (View.MainGrid != null)
            {
                this.ApplyPanZoomTransform(View.MainGrid);

                // If the helper panel hasn't been created, do so here.
                if (_helperPanel == null)
                {
                    _helperPanel = new Grid();
                    View.MainGrid.Children.Add(_helperPanel);

                    // Prevent it from getting any layout space, interferes with itemsControls
                    // getting their desired sizes.
                    _helperPanel.Width = 0;
                    _helperPanel.Height = 0;

                    _helperPanel.IsHitTestVisible = false;
                    _helperPanel.RenderTransform = new TranslateTransform() { X = -1000, Y = -1000 };

                    // Prevent arbitrary resizing of its contents.
                    _helperPanel.Clip = new RectangleGeometry();
                }

                PresentationUtilities.ReparentElement(View.MainGrid, _helperPanel, true);

                foreach (var style in NodeDefinitions)
                {
                    PresentationUtilities.ReparentElement(_helperPanel, style, true);
                }
                foreach (var style in ConnectionDefinitions)
                {
                    PresentationUtilities.ReparentElement(_helperPanel, style, true);
                }
                foreach (var template in ConnectionPointDefinitions)
                {
                    PresentationUtilities.ReparentElement(_helperPanel, template, true);
                }

                FrameworkElement layoutElement = Layout as FrameworkElement;
                if (layoutElement != null)
                {
                    PresentationUtilities.ReparentElement(_helperPanel, layoutElement, true);
                }
            }

            if (View.PreviewPath != null)
            {
                // Create a GeometryGroup and add it to he Preview Path.  The preview path is used to outline the selected Diagram Items.
                GeometryGroup deltaPath = new GeometryGroup();
                deltaPath.Children.Add(new RectangleGeometry());
                deltaPath.Children.Add(new RectangleGeometry());

                View.PreviewPath.Data = deltaPath;
            }

            if (this.View.OptionsPanePopup != null)
            {
                this.View.OptionsPanePopup.MouseLeftButtonDown += (o, args) => args.Handled = true;
                this.View.OptionsPanePopup.Opened += this.OptionsPanePopup_Opened;
                this.View.OptionsPanePopup.Closed += this.OptionsPanePopup_Closed;
            }

            UpdateNavigators();
            UpdateHandles();
        }

        private void OptionsPanePopup_Opened(object sender, EventArgs e)
        {
            this._optionsPaneTransaction = this.StartUndoTransaction(GetString("OptionsPaneEditItemsAction"), GetString("OptionsPaneEditItemsActionLongDescription"));
        }
        private void OptionsPanePopup_Closed(object sender, EventArgs e)
        {
            if (this._optionsPaneTransaction != null)
            {
                this._optionsPaneTransaction.Commit();
                this._optionsPaneTransaction = null;
            }
            if (this.SelectedItems.Count > 0)
                this.ShowOptionsPaneButton();

            this.Focus();
        }

        #endregion // InitializeLayout

        #region OnItemsCollectionChanged

        private void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UndoTransaction transaction = null;

            if (!_isUsingItemsSource && e.Action != NotifyCollectionChangedAction.Reset)
            {
                string description = string.Empty;
                string longDescription = string.Empty;

                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        {
                            description = GetString("AddAction");
                            longDescription = GetString("AddActionLongDescription");
                            break;
                        }
                    case NotifyCollectionChangedAction.Remove:
                        {
                            description = GetString("DeleteAction");
                            longDescription = GetString("DeleteActionLongDescription");
                            break;
                        }
                    case NotifyCollectionChangedAction.Replace:
                        {
                            description = GetString("ReplaceAction");
                            longDescription = GetString("ReplaceActionLongDescription");
                            break;
                        }
                    case NotifyCollectionChangedAction.Move:
                        {
                            description = GetString("MoveAction");
                            longDescription = GetString("MoveActionLongDescription");
                            break;
                        }
                }

                transaction = StartUndoTransaction(description, longDescription);

                this.AddUndoCollectionChange(this._items, e);
            }

            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace)
            {
                for (int i = 0; i < e.NewItems.Count; i++)
                {
                    DiagramItem diagramItem = (DiagramItem)e.NewItems[i];
                    if (diagramItem != null)
                    {
                        diagramItem.Diagram = this;

                        _itemsToAdd.Add(diagramItem);

                        if (DependencyPropertyHelper.GetValueSource(diagramItem, DiagramItem.ZIndexProperty).BaseValueSource != BaseValueSource.Default)
                        {
                            this._sortedItems.Add(diagramItem);
                            this._sortedItems = this._sortedItems
                                .OrderBy(it => it.ZIndex)
                                .ToList();
                        }
                        else
                        {
                            if (e.NewStartingIndex >= this._sortedItems.Count)
                            {
                                // if the user is just inserting a new item without setting a z-index then default the z-index based on the. last item in the list
                                if (this._sortedItems.Count == 0)
                                    diagramItem.ZIndex = 0;
                                else
                                {
                                    var lastItem = this._sortedItems[this._sortedItems.Count - 1];
                                    diagramItem.ZIndex = lastItem.ZIndex + 1;
                                }

                                this._sortedItems.Add(diagramItem);
                            }
                            else
                            {

                                if (e.NewStartingIndex > 0)
                                    diagramItem.ZIndex = Items[e.NewStartingIndex - 1].ZIndex;
                                else if (Items.Count > 1)
                                    diagramItem.ZIndex = Items[1].ZIndex - 1;
                                else
                                    diagramItem.ZIndex = 0;

                                this._sortedItems.Add(diagramItem);
                                
                                this._sortedItems = this._sortedItems
                                    .OrderBy(it => it.ZIndex)
                                    .ToList();
                            }
                        }
                    }
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
            {
                foreach (var removingItem in e.OldItems)
                {
                    if (removingItem != null)
                    {
                        var diagramItem = (DiagramItem)removingItem;

                        diagramItem.IsSelected = false;
                        diagramItem.HideConnectionPointPresenters();

                        if (diagramItem.IsInEditMode)
                            this.EditedItem = null;

                        diagramItem.Unregister();
                        _itemsToRemove.Add(diagramItem);
                        _presentersToRemove.Add(diagramItem);

                        // If the item was resized and removed then make sure it 
                        // is not in the queue to be added.
                        _itemsToAdd.Remove(diagramItem);

                        this._sortedItems.Remove(diagramItem);
                    }
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                this.ClearRegisteredItems();

                this.BoundsManager = null;

                if (this.SelectedItems.Count > 0)
                {
                    this.EditedItem = null;

                    // Since the selected items were previously in the items collection they have already been removed.
                    this.SelectedItems.Clear();
                }

                // This should have called Clear on the collection
                if (this.Items.Count == 0)
                {
                    foreach (var item in this._presenterItems)
                    {
                        item.HideConnectionPointPresenters();
                        this._presentersToRemove.Add(item);
                    }
                }
                else
                {
                    foreach (var item in this.Items)
                    {
                        item.Diagram = this;
                        this._itemsToAdd.Add(item);
                    }
                }

                if (_sortedItems != null)
                {
                    this._sortedItems.Clear();
                }

            }

            IsRenderDirty = true;
            View.ScheduleArrange();

            if (transaction != null)
                transaction.Commit();
        }

        #endregion // OnItemsCollectionChanged

        #region OnSelectedDiagramItemsCollectionChanged

        private void SelectedDiagramItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateHandles();

            if (View.OptionsPaneButton != null)
            {
                if (this.SelectedItems.Count > 0)
                {
                    this.ShowOptionsPaneButton();
                }
                else
                {
                    View.OptionsPaneButton.Visibility = Visibility.Collapsed;
                    View.OptionsPanePopup.IsOpen = false;
                }
            }
        }

        #endregion // OnSelectedDiagramItemsCollectionChanged

        #region UpdateHandles

        internal void UpdateHandles()
        {
            if (View.HandlesLayer != null)
            {
                HandlesManager.RemoveAllHandles(View.HandlesLayer);

                var selectedDiagramItems = _selectedItems.ToList();
                int count = selectedDiagramItems.Count;
                if (count == 1 && (selectedDiagramItems[0] is DiagramNode))
                    HandlesManager.AddResizeHandles(selectedDiagramItems[0], View.HandlesLayer);
                else if (count == 1 && (selectedDiagramItems[0] is DiagramConnection))
                    HandlesManager.AddConnectionResizeHandles(selectedDiagramItems[0], View.HandlesLayer);
                else if (count > 1)
                    HandlesManager.AddBoundingRectangle(selectedDiagramItems, View.HandlesLayer);
            }
        }

        #endregion // UpdateHandles

        #region UpdateConnectionPointPresenters

        private void UpdateConnectionPointPresenters()
        {
            IEnumerable<DiagramItem> diagramItems = this.ConnectionPointsDisplayMode != DiagramConnectionPointsDisplayMode.Always
                ? (IEnumerable<DiagramItem>)this._nodesCloseToMousePoint
                : this.Items;

            foreach (var item in diagramItems)
            {
                item.UpdateConnectionPointPresenters();
            }
        }

        #endregion // UpdateConnectionPointPresenters

        #region ShowConnectionPointPresenters

        private void ShowConnectionPointPresenters()
        {
            if (ConnectionPointsDisplayMode == DiagramConnectionPointsDisplayMode.Always)
            {
                foreach (var item in this.Items)
                    item.ShowConnectionPointPresenters();
            }
        }

        #endregion // ShowConnectionPointPresenters

        #region HideConnectionPointPresenters

        private void HideConnectionPointPresenters()
        {
            foreach (var node in _nodesCloseToMousePoint)
                node.HideConnectionPointPresenters();

            _nodesCloseToMousePoint = Enumerable.Empty<DiagramNode>();
        }

        #endregion // HideConnectionPointPresenters

        #region UpdateConnectionPointPresentersForMousePoint
        /// <summary>
        /// Displays connection point presenters for nodes whose HotspotRect intersects a hit testable enclosing rect that wraps the point.
        /// </summary>
        /// <param name="point"></param>
        private void UpdateConnectionPointPresentersForMousePoint(Point point)
        {
            if (ConnectionPointsDisplayMode != DiagramConnectionPointsDisplayMode.Always)
            {
                var mousePoint = ViewportToWorld(point);
                var mouseRect = GetInflatedRectFromPoint(mousePoint, MinimumConnectionPointsHighlightDistance);
                var nodes = Items.OfType<DiagramNode>().Where(n => n.Bounds.IntersectsWith(mouseRect));

                // Hide presenters that are no longer necessary.
                foreach (var node in _nodesCloseToMousePoint)
                {
                    if (EditedItem != null || !nodes.Contains(node))
                        node.HideConnectionPointPresenters();
                }

                // Shows presenters within range.
                bool shouldDisplayPresenters = DefaultDragInteraction != DiagramInteraction.None
                    && ((ConnectionPointsDisplayMode == DiagramConnectionPointsDisplayMode.MouseOver
                    || ConnectionPointsDisplayMode == DiagramConnectionPointsDisplayMode.Auto
                    && Tool == DiagramTool.Connector));

                if (EditedItem == null && shouldDisplayPresenters)
                {
                    // Make sure we've shown the presenters for nodes.
                    foreach (var node in nodes)
                        node.ShowConnectionPointPresenters();
                }

                _nodesCloseToMousePoint = nodes.ToList();
            }
        }
        #endregion //UpdateConnectionPointPresentersForMousePoint

        #endregion // Diagram Surface

        #region Diagram Layout

        private void MeasureAndArrangeNodes()
        {
            var nodes = Items.OfType<DiagramNode>();

            MeasureNodes(nodes);

            if (this.IsArrangeDirty)
                ArrangeNodes(nodes);

            _itemsToAdd.Clear();
        }

        private void ArrangeNodes(IEnumerable<DiagramNode> nodes)
        {
            var nodesManager = new NodesManager(nodes, Layout);

            var transaction = StartUndoTransaction(GetString("RefreshLayoutAction"), GetString("RefreshLayoutActionLongDescription"));
            nodesManager.ArrangeNodes();

            if (transaction != null)
                transaction.Commit();

            this.IsArrangeDirty = false;
        }

        private void AddPreviewItemInZIndex(DiagramItem diagramItem, int? index = null)
        {
            if (View.VisualHost != null)
            {
                // When no index is provided, determine it from the order of the items
                // in view (which use the z-index sorting).
                if (index == null)
                {
                    var items = this._sortedItems.Where(i => i.IsInView || i == diagramItem).ToList();
                    index = items.IndexOf(diagramItem);
                }

                // Make sure the child is removed first.
                View.VisualHost.Children.Remove(diagramItem.VisualPresenter);

                if (index != null && index != -1 && index < View.VisualHost.Children.Count)
                    View.VisualHost.Children.Insert(index.Value, diagramItem.VisualPresenter);
                else
                    View.VisualHost.Children.Add(diagramItem.VisualPresenter);
            }
        }

        #endregion // Diagram Layout

        #region MeasureNodes
        private void MeasureNodes(IEnumerable<DiagramNode> nodes)
        {
            Size infiniteSize = new Size(Double.PositiveInfinity, Double.PositiveInfinity);

            foreach (DiagramNode node in nodes)
            {
                node.Measure(infiniteSize);

                Point pos = node.Position;

                node.Bounds = new Rect(pos.X, pos.Y, node.DesiredSize.Width, node.DesiredSize.Height);
            }
        }
        #endregion // MeasureNodes

        #region ClearPresenters

        private void ClearPresenters()
        {
            if (!IsValid())
                return;

            foreach (var diagramItem in _presentersToRemove)
            {
                if (this.NavigationPaneVisibility == PaneVisibility.Visible)
                    View.VisualHost.Children.Remove(diagramItem.VisualPresenter);

                View.DrawingPanel.Children.Remove(diagramItem);
                diagramItem.IsInView = false;
                diagramItem.HideConnectionPointPresenters();

                _presenterItems.Remove(diagramItem);
            }

            _presentersToRemove.Clear();
        }

        #endregion // ClearPresenters

        #region Panning and Zooming

        #region CreatePresenters

        private void CreatePresenters()
        {
            if (!IsValid())
                return;

            for (int i = 0; i < _itemsToAdd.Count; i++)
            {
                int? newIndex = null;
                DiagramItem diagramItem = _itemsToAdd[i];

                if (diagramItem.Bounds.IntersectsWith(this.WindowRect))
                {
                    newIndex = this.AddContainerForItem(diagramItem);
                }

                if (this.NavigationPaneVisibility == PaneVisibility.Visible)
                    AddPreviewItemInZIndex(diagramItem, newIndex);

                // Add the diagram item to the list of known items that presenters have been created for
                _presenterItems.Add(diagramItem);
            }

            UpdateHandles();
        }

        #endregion // CreatePresenters

        #region GetDrawingRect

        private Rect GetDrawingRect()
        {
            return LayoutInformation.GetLayoutSlot(View.DrawingPanel);
        }

        #endregion // GetDrawingRect

        private void ApplyPanZoomTransform(Panel panel)
        {
            if (_panZoomTransformGroup == null)
            {
                _panZoomTransformGroup = new TransformGroup();
                _panTransform = new TranslateTransform();
                _zoomTransform = new ScaleTransform();
                _panZoomTransformGroup.Children.Add(_panTransform);
                _panZoomTransformGroup.Children.Add(_zoomTransform);
            }

            panel.RenderTransform = _panZoomTransformGroup;
        }

        #region UpdateNavigators
        /// <summary>
        /// Updates navigators such as the thumbnail.
        /// </summary>
        private void UpdateNavigators()
        {
            if (this.NavigationPane != null)
            {
                this.NavigationPane.World = this.WorldRect.Height != 0.0d || this.WorldRect.Width != 0.0d ? this.WorldRect : new Rect(this.WorldRect.X, this.WorldRect.Y, 1.0d, 1.0d);
                this.NavigationPane.Window = this.WindowRect;
                this.NavigationPane.Preview = this.PreviewRect;
            }
        }

        #endregion // UpdateNavigators

        private void UpdateZoomLevelDisplayText()
        {
            this.ZoomLevelDisplayText = String.Format("{0:N0}", Math.Round(ZoomLevel * 100.0));
        }


        #region FitRectInZoom

        private Rect FitRectInZoom(Rect rect)
        {
            double requestedZoom = ViewportRect.Width / rect.Width;
            double scale = ClampZoomLevel(requestedZoom);

            if (requestedZoom == scale)
            {
                return rect;
            }

            double scaleFrom = requestedZoom / scale;

            Point center = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
            double left = scaleFrom * (rect.Left - center.X) + center.X;
            double bottom = scaleFrom * (rect.Bottom - center.Y) + center.Y;
            double right = scaleFrom * (rect.Right - center.X) + center.X;
            double top = scaleFrom * (rect.Top - center.Y) + center.Y;
            rect = new Rect(left, top, right - left, bottom - top);

            return rect;
        }

        #endregion // FitRectInZoom

        #region ClampZoomLevel
        private double ClampZoomLevel(double scale)
        {
            if (!double.IsNaN(MinimumZoomLevel))
            {
                scale = Math.Max(MinimumZoomLevel, scale);
            }
            if (!double.IsNaN(MaximumZoomLevel))
            {
                scale = Math.Min(MaximumZoomLevel, scale);
            }
            scale = Math.Max(scale, MinScale);
            return scale;
        }
        #endregion // ClampZoomLevel

        #endregion // Panning and Zooming

        #region HandleUnresolvedConnections
        private void UpdateUnresolvedConnections(DiagramNode node)
        {
            // We only use the Dictionaries that are already there.
            UpdateUnresolvedConnectionsDictionary(node, DiagramConnectionHandleType.End);
            UpdateUnresolvedConnectionsDictionary(node, DiagramConnectionHandleType.Start);
        }

        private void UpdateUnresolvedConnectionsDictionary(DiagramNode node, DiagramConnectionHandleType connectionType)
        {
            Dictionary<object, List<DiagramConnection>> dictionary = connectionType == DiagramConnectionHandleType.End ? this._unresolvedConnectionTargets : this._unresolvedConnectionSources;

            if (dictionary.ContainsKey(node.Key))
            {
                var list = dictionary[node.Key];

                // Set all the connections on the node.
                foreach (DiagramConnection unresolvedConnection in list)
                {
                    unresolvedConnection.SetNode(node, connectionType);
                }
                dictionary.Remove(node.Key);
            }

        }
        #endregion // HandleUnresolvedConnections

        #region SelectedDataItemsSetter

        private void SetSelectedDataItemsExternal(object[] newItems)
        {
            this._pendingSelectedDataItemsOperation = (object)newItems ?? DBNull.Value;

            this.ProcessPendingSelectedDataItems();
        }

        private void ProcessPendingSelectedDataItems()
        {
            if (!_isUsingItemsSource || !this.IsInitialized)
                return;

            bool transactionCommitted = false;
            var selection = this._pendingSelectedDataItemsOperation as object[];

            try
            {
                DiagramItem[] items = GetDiagramItemsFromDataItems(selection);

                if (items == null || items.Length == 0)
                {
                    // No diagram items found, so do an early return.
                    SelectedItems.Clear();

                    transactionCommitted = selection != null;
                    return;
                }

                SelectedItems.BeginSelectionChange();

                SelectedItems.Clear();
                SelectedItems.AddRange(items);

                SelectedItems.EndSelectionChange();

                transactionCommitted = true;
            }
            finally 
            { 
                this._pendingSelectedDataItemsOperation = null;

                if (transactionCommitted)
                    this.SetSelectedDataItemsInternal();
            }
        }

        // we need to compare the items to what we set on the last go around to 
        // determine if the new items collection just has the same items in a 
        // different order. if it is the same there is no need to echo it back to the application
        // since it already set the value
        private bool VerifyPendingSelectedDataItems()
        {
            if (_pendingSelectedDataItemsOperation == null)
                return false;

            var selection = _pendingSelectedDataItemsOperation as object[];

            if (this._selectedItems != null)
            {
                // if it has no items just return the empty array
                if (null == selection
                    || 0 == selection.Length)
                    return false;

                var currentDiagramItems = this._selectedItems.Where(i => i.HasDataItem).ToList();
                int len = currentDiagramItems.Count;

                bool isSame = len == selection.Length;

                if (isSame)
                {
                    for (int i = 0; i < len; i++)
                    {
                        var diagramItem = currentDiagramItems[i];

                        if (diagramItem == null || selection[i] != diagramItem.Content)
                        {
                            isSame = false;
                            break;
                        }
                    }
                }

                return isSame;
            }
            else if (selection != null && selection.Length != 0)
            {
                // If we get here then there was no selection at that time but now there will be.
                return false;
            }

            return true;
        }

        private void SetSelectedDataItemsInternal()
        {
            // we need to compare the items to what we set on the last go around to 
            // determine if the new items collection just has the same items in a 
            // different order. if it is the same there is no need to echo it back to the application
            // since it already set the value
            if (this.VerifyPendingSelectedDataItems())
                return;

            this._isSettingSelectedDataItems = true;

            try
            {
                object[] selectedDataItems = this.SelectedDataItems;
                int selectedDataItemsLength = selectedDataItems != null ? selectedDataItems.Length : 0;

                List<object> newItems = null;
                bool newItemsAreDifferent = false;

                // We need to count this explicitly and check all of them.
                // for example if one of the items has a null content then we couldn't tell
                // if the array positions matched against the content length.
                var selectedItems = this.SelectedItems.Where(i => i.HasDataItem).ToList();
                int selectedItemCount = selectedItems.Count;

                newItemsAreDifferent = selectedDataItemsLength != selectedItemCount;
                newItems = new List<object>(selectedItemCount);

                for (int i = 0; i < selectedItemCount; i++)
                {
                    var item = selectedItems[i];

                    if (item != null)
                    {
                        var content = item.Content;

                        newItems.Add(content);

                        // if we haven't already found a difference, check the old array positions
                        if (!newItemsAreDifferent)
                            newItemsAreDifferent = content != selectedDataItems[i];
                    }
                    else
                    {
                        newItemsAreDifferent = true;
                    }
                }

                if (!newItemsAreDifferent)
                    newItemsAreDifferent = newItems != null ? newItems.Count != selectedDataItemsLength : selectedDataItemsLength > 0;

                if (newItemsAreDifferent)
                {
                    object[] arr = newItems != null ? newItems.ToArray() : null;

                    this.SetCurrentValue(SelectedDataItemsProperty, arr);
                }
            }
            finally
            {
                this._isSettingSelectedDataItems = false;
            }
        }
        #endregion // SelectedDataItemsSetter

        #region IsValid
        private bool IsValid()
        {
            // Use the View method since it additionally checks if there are any pending changes
            // to the items source and ignores when there are any pending changes.
            return View.Ready();
        }
        #endregion IsValid

        #region AddNodeItemsSource
        private void AddNodeItemsSource(DiagramNode parentNode, System.Collections.IEnumerable itemsSource)
        {
            // When a template is getting reapplied we could be in a bad state.
            if (parentNode != null && this._nodeChildrenItemsSourcesReverse.ContainsKey(parentNode))
                return;

            FastItemsSource fastSource = new FastItemsSource();

            if (parentNode != null)
            {
                this._nodeChildrenItemsSourcesForward.Add(fastSource, parentNode);
                this._nodeChildrenItemsSourcesReverse.Add(parentNode, fastSource);
            }
            else
            {
                _rootNodesFastItemsSource = fastSource;
            }

            fastSource.Dispatcher = this.Dispatcher;
            fastSource.ItemsSource = itemsSource;
            fastSource.ItemsSourceEventProxy.WeakCollectionChanged = new Action<IFastItemsSource, object, NotifyCollectionChangedEventArgs>(this.NodeItemsSourceWeakCollectionChanged);
            fastSource.ItemsSourceEventProxy.WeakPropertyChanged = new Action<IFastItemsSource, object, PropertyChangedEventArgs>(this.PropertyChangedWeakCollectionChanged);

            InsertNodes(fastSource, itemsSource);
        }
        #endregion // AddNodeItemsSource
    }
}
