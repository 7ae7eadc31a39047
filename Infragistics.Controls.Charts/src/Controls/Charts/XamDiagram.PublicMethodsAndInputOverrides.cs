/*
 * Implements the diagram control's public API and its mouse and keyboard handling, and writes the
 * diagram's visuals into an exportable structure. Dependency-property callbacks raise
 * PropertyChanged and refresh handles or connection paths. Viewport/world conversion maps between
 * control pixels and the world area shown through WindowRect, and it drives panning, wheel zoom,
 * drag rectangles and the public coordinate helpers. Mouse gestures run as a small state machine:
 * button-down sets one of the panning, select-drag or zoom-drag flags and captures the mouse, move
 * updates WindowRect or the drag rectangle from _draggingPoint, and button-up or Escape clears the
 * flag and releases capture. Items are inserted into the drawing panel at positions taken from
 * their sorted z-order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq;
using Infragistics.AutomationPeers;
using Infragistics.Controls.Charts.DraggingControllers;
using Infragistics.Controls.Charts.Primitives;
using Infragistics.Controls.Charts.VisualData;
using Infragistics.Undo;
using Infragistics.Windows.Licensing;


namespace Infragistics.Controls.Charts
{    
    /// <summary>
    /// A control that displays nodes and connections between them.
    /// </summary>
    public partial class XamDiagram : Control, IOverviewPlusDetailControl, INotifyPropertyChanged
    {
        #region Properties

        #region Public Properties

        /// <summary>
        /// Acts only on a real change. It raises PropertyChanged and then calls UpdateHandles, so
        /// handles that are already shown pick up the new resize setting without waiting for a
        /// reselect.
        /// </summary>
        private void OnAllowResizeChanged(bool oldValue, bool newValue)
        {
            if (oldValue != newValue)
            {
                OnPropertyChanged(new PropertyChangedEventArgs(AllowResizeName));
                UpdateHandles();
            }
        }

            /// <summary>
        /// Gets or sets the behavior of the EnterKey when DiagramNodde's content is in display mode
        /// </summary>
        public EnterKeyBehavior EnterKeyBehavior
        {
            // Backed by EnterKeyBehaviorProperty. Changes reach OnEnterKeyBehaviorChanged through
            // the static callback below.
            get { return (EnterKeyBehavior)GetValue(EnterKeyBehaviorProperty); }
            set { SetValue(EnterKeyBehaviorProperty, value); }
        }

        /// <summary>
        /// Static dependency-property callback. It casts the sender to XamDiagram and forwards the
        /// old and new values, cast to the enum, to the instance overload.
        /// </summary>
        private static void OnEnterKeyBehaviorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((XamDiagram)d).OnEnterKeyBehaviorChanged((EnterKeyBehavior)e.OldValue, (EnterKeyBehavior)e.NewValue);
        }

        /// <summary>
        /// Only raises PropertyChanged when the value really differs. No other state depends on it
        /// here.
        /// </summary>
        void OnEnterKeyBehaviorChanged(EnterKeyBehavior oldValue, EnterKeyBehavior newValue)
        {
            // raise events
            if (oldValue != newValue)
            {
                this.OnPropertyChanged(new PropertyChangedEventArgs(EnterKeyBehaviorName));
            }
        }
            /// <summary>
        /// Gets or sets the way lines jump over connections crosses(or just runs over)
        /// </summary>
        public ConnectionLineJumps ConnectionLineJumps
        {
            get { return (ConnectionLineJumps)GetValue(ConnectionLineJumpsProperty); }
            set { SetValue(ConnectionLineJumpsProperty, value); }
        }

        /// <summary>
        /// Static dependency-property callback that forwards the typed old and new
        /// ConnectionLineJumps values to the instance overload on the diagram.
        /// </summary>
        private static void OnConnectionLineJumpChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((XamDiagram)d).OnConnectionLineJumpChanged((ConnectionLineJumps)e.OldValue, (ConnectionLineJumps)e.NewValue);
        }

        /// <summary>
        /// After notifying listeners, rebuilds every connection path so that crossings are drawn
        /// again in the new jump style.
        /// </summary>
        void OnConnectionLineJumpChanged(ConnectionLineJumps oldValue, ConnectionLineJumps newValue)
        {
            // raise events
            if (oldValue != newValue)
            {
                this.OnPropertyChanged(new PropertyChangedEventArgs(ConnectionLineJumpsName));
                UpdateAllConnectionPaths(true);
            }
        }
            /// <summary>
        /// Gets or sets a flag determinining if the diagram will support IDataErrorInfo method for connections and nodes. It checks the associated ValidationRules for each
        /// diagram item.
        /// </summary>
        /// <decorator idref="Validation"/>
        public bool SupportDataErrorInfo
        {
            // Thin wrapper over SupportDataErrorInfoProperty. No change callback is wired up in
            // this code.
            get { return (bool)GetValue(SupportDataErrorInfoProperty); }
            set { SetValue(SupportDataErrorInfoProperty, value); }
        }
        #endregion // Public Properties

        #region Internal Properties

        /// <summary>
        /// Gets/sets if items should be arranged during an ArrangeOverride.
        /// </summary>
        protected bool IsArrangeDirty { get; set; }

        /// <summary>
        /// Explicit IOverviewPlusDetailControl member that always reports false for this control.
        /// </summary>
        bool IOverviewPlusDetailControl.IsIsoScaled
        {
            get { return false; }
        }
        #endregion // Internal Properties


        #region Private Members

        #region View
        internal XamDiagramView View { get; set; }
        #endregion // View


        /// <summary>
        /// Reads the attached ControlProperty, which stores the owning diagram on a dependency
        /// object. The value is cast straight to XamDiagram.
        /// </summary>
        internal static XamDiagram GetControl(DependencyObject d)
        {
            return (XamDiagram)d.GetValue(ControlProperty);
        }

        internal static void SetControl(DependencyObject d, XamDiagram value)
        {
            d.SetValue(ControlProperty, value);
        }

        #region EditHelper
        /// <summary>
        /// Created lazily on first access, so each diagram has a single DiagramEditHelper bound to
        /// it. Mouse handlers use it for connector drags and to check for node dragging.
        /// </summary>
        internal DiagramEditHelper EditHelper
        {
            get
            {
                if (null == _editHelper)
                    _editHelper = new DiagramEditHelper(this);

                return _editHelper;
            }
        }
        #endregion // EditHelper

        internal bool IsCutCommandExecuted { get; set; }

        /// <summary>
        /// World-coordinate rectangle spanned by the current select or zoom drag. It is reset to
        /// Rect.Empty on button-down and is still empty if the mouse never moved.
        /// </summary>
        internal Rect DragRect { get; set; }

        internal bool IsUsingItemsSource
        {
            get { return _isUsingItemsSource; }
        }

        /// <summary>
        /// The setter writes the backing field only when the value changes.
        /// </summary>
        internal bool SuspendUndoLogging
        {
            get { return _suspendUndoLogging; }
            set
            {
                if (value != _suspendUndoLogging)
                {
                    _suspendUndoLogging = value;
                }
            }
        }

        internal BoundsManager BoundsManager { get; set; }

        /// <summary>
        /// The item currently in edit mode. Mouse down, mouse up and Escape each call EndEdit on it
        /// before doing anything else.
        /// </summary>
        internal DiagramItem EditedItem { get; set; }

        internal Grid HelperPanel
        {
            get { return _helperPanel; }
        }

        #endregion // Private Members

        #endregion // Properties

        #region Properties

        protected bool IsRenderDirty { get; set; }


        #endregion Properties

        #region Methods

        #region Public Methods

        #region ExportVisualData
        /// <summary>
        /// Create DiagramVisualData counter structure, later to be exported as/to an SVG document.
        /// </summary>
        public DiagramVisualData ExportVisualData()
        {
            // Stores the current viewport on the result first; ExportViewShapes then fills in
            // sizes, items, layers and the options pane.
            DiagramVisualData diagram = new DiagramVisualData();
            diagram.Viewport = this.ViewportRect;
            ExportViewShapes(diagram);
            return diagram;
        }
        #endregion // ExportVisualData
        #region FindDiagramItemsInRect
        /// <summary>
        /// Find diagram items that intersect with the specified rectangle.
        /// </summary>
        /// <typeparam name="T">Type of diagram item to find(or base)</typeparam>
        public IEnumerable<T> FindDiagramItemsInRect<T>(Rect rect) where T:DiagramItem
        {
            // With no bounds index, no item can be found, so an empty sequence is returned.
            if (this.BoundsManager == null)
            {
                return Enumerable.Empty<T>();
            }
            // Used as a set, so an item reached more than once in the scan is added only once.
            IDictionary<T, object> result = new Dictionary<T, object>();
            // 0) Get lists of bounds
            ArrayList right = BoundsManager.GetValues(EdgeType.Right);
            ArrayList bottom = BoundsManager.GetValues(EdgeType.Bottom);
            // 1) Find starting indexes in bounds list
            // Vertical (top, bottom)
            int topIdx = BoundsManager.FindBoundIndex(rect.Bottom, EdgeType.Top);
            // The code treats each edge list as sorted ascending. topIdx limits items whose top
            // lies above rect.Bottom, botIdx starts items whose bottom lies below rect.Top, and
            // leftIdx and rightIdx do the same horizontally.
            int botIdx = BoundsManager.FindBoundIndex(rect.Top, EdgeType.Bottom);
            // Horisontal (left, right)
            int leftIdx = BoundsManager.FindBoundIndex(rect.Left, EdgeType.Right);
            int rightIdx = BoundsManager.FindBoundIndex(rect.Right, EdgeType.Left);
            // 2) Select "best" start among edges
            int count = topIdx + 1;
            EdgeType best = EdgeType.Top;
            // Top --> ^
            // Bottom --> v
            if (count > bottom.Count - botIdx)
            {
                count = bottom.Count - botIdx;
                best = EdgeType.Bottom;
            }
            // Left --> <
            if (count > rightIdx + 1)
            {
                count = rightIdx + 1;
                best = EdgeType.Left;
            }
            // Right --> >
            if (count > right.Count - leftIdx)
            {
                best = EdgeType.Right;
            }
            // 3) Search proper subrange
            switch (best)
            {
                // Walks items ordered by top edge up to topIdx and drops those whose bottom edge
                // is above the rectangle. The horizontal axis is not tested here.
                case EdgeType.Top:
                    {
                        // Start from the first item, break if top bound outside
                        // Item must match with bottom bound
                        List<BoundIndexes> list = BoundsManager.GetValueIndexes(EdgeType.Top);
                        for (int i = 0; i < topIdx; i++)
                        {
                            BoundIndexes pair = list[i];
                            T item = pair.DiagramItem as T;
                            if (item != null && (double)bottom[pair.Bottom] < rect.Top)
                                continue; // does not intersect
                            if (item != null && !result.ContainsKey(item))
                                result.Add(item, null);
                        }
                        break;
                    }
                // Walks items ordered by bottom edge from botIdx to the end and drops those whose
                // top edge lies below the rectangle.
                case EdgeType.Bottom:
                    {
                        // Start from the last item, break if bottom bound outside
                        // Item must match with top bound
                        ArrayList top = BoundsManager.GetValues(EdgeType.Top);
                        List<BoundIndexes> list = BoundsManager.GetValueIndexes(EdgeType.Bottom);
                        for (int i = botIdx; i < bottom.Count; i++)
                        {
                            BoundIndexes pair = list[i];
                            T item = pair.DiagramItem as T;
                            if (item != null && (double)top[pair.Top] > rect.Bottom)
                                continue; // does not intersect
                            if (item != null && !result.ContainsKey(item))
                                result.Add(item, null);
                        }
                        break;
                    }
                // Walks items ordered by left edge up to rightIdx and drops those whose right edge
                // is left of the rectangle.
                case EdgeType.Left:
                    {
                        // Start from the first item, break if left bound outside
                        // Item must match with right bound
                        List<BoundIndexes> list = BoundsManager.GetValueIndexes(EdgeType.Left);
                        for (int i = 0; i < rightIdx; i++)
                        {
                            BoundIndexes pair = list[i];
                            T item = pair.DiagramItem as T;
                            if (item != null && (double)right[pair.Right] < rect.Left)
                                continue; // does not intersect
                            if (item != null && !result.ContainsKey(item))
                                result.Add(item, null);
                        }
                        break;
                    }
                // Walks items ordered by right edge from leftIdx to the end and drops those whose
                // left edge lies right of the rectangle.
                case EdgeType.Right:
                    {
                        // Start from the last item, break if right bound outside
                        // Item must match with left bound
                        List<BoundIndexes> list = BoundsManager.GetValueIndexes(EdgeType.Right);
                        ArrayList left = BoundsManager.GetValues(EdgeType.Left);
                        for (int i = leftIdx; i < right.Count; i++)
                        {
                            BoundIndexes pair = list[i];
                            T item = pair.DiagramItem as T;
                            if (item != null && (double)left[pair.Left] > rect.Right)
                                continue; // does not intersect
                            if (item != null && !result.ContainsKey(item))
                                result.Add(item, null);
                        }
                        break;
                    }
            }
            // The scan checks only one axis, so this final test on each item's Bounds gives the
            // exact answer. Where is deferred, so the test runs when the caller enumerates the
            // result.
            return 
                result.Keys.Where(item => item.Bounds.IntersectsWith(rect));
        }
        #endregion // FindDiagramItemsInRect

        #region ClearUndoRedoHistory
        /// <summary>
        /// Clears Undo Redo History Stack (if UndoManager is Defined)
        /// </summary>
        public void ClearUndoRedoHistory(bool includeRootTransaction = true)
        {
            if (this.UndoManager != null)
            {
                // Removes only undo units whose Target is this diagram, so other controls that
                // share the UndoManager keep their history. includeRootTransaction is passed
                // through unchanged.
                this.UndoManager.RemoveAll(unit => unit.Target == (object)this, includeRootTransaction);
            }
        }
        #endregion ClearUndo

        #region Layout
        /// <summary>
        /// Removes any computed layout and rearranges the nodes for the current layout.
        /// </summary>
        public void RefreshLayout()
        {
            // Does nothing when no layout is set. Otherwise it marks arrangement dirty and
            // re-arranges only the DiagramNode items, leaving connections out.
            if (Layout != null)
            {
                IsArrangeDirty = true;
                var nodes = Items.OfType<DiagramNode>();
                this.ArrangeNodes(nodes);
            }
        }
        #endregion // Layout

        #region ViewportToWorld
        /// <summary>
        /// Converts a point in the viewport coordinate space to a point in the world coordinate space.
        /// </summary>
        public Point ViewportToWorld(Point point)
        {
            // Linear mapping from viewport to world. Example: with viewport (0,0,800,600) and
            // window (100,50,400,300), point (400,300) maps to x = 100 + 400*400/800 = 300 and y =
            // 50 + 300*300/600 = 200.
            Rect viewport = this.ViewportRect;
            Rect windowRect = this.WindowRect;

            // With no viewport or window yet, it returns a NaN point rather than dividing by an
            // empty size.
            if (viewport.IsEmpty || windowRect.IsEmpty)
            {
                return new Point(double.NaN, double.NaN);
            }

            double x = windowRect.Left + (windowRect.Width * (point.X - viewport.Left) / viewport.Width);
            double y = windowRect.Top + (windowRect.Height * (point.Y - viewport.Top) / viewport.Height);
            return new Point(x, y);
        }
        #endregion // ViewportToWorld

        #region WorldToViewport
        /// <summary>
        /// Converts a rectangle from the world coordinate space to the viewport coordinate space.
        /// </summary>
        public Rect WorldToViewport(Rect rect)
        {
            Rect viewport = this.ViewportRect;
            Rect windowRect = this.WindowRect;

            if (viewport.IsEmpty || windowRect.IsEmpty || rect.IsEmpty)
            {
                return Rect.Empty;
            }

            // Each edge is mapped on its own with the inverse of ViewportToWorld. Width and height
            // are then taken as right - left and bottom - top.
            double left = viewport.Left + (viewport.Width * (rect.Left - windowRect.Left) / windowRect.Width);
            double top = viewport.Top + (viewport.Height * (rect.Top - windowRect.Top) / windowRect.Height);
            double right = viewport.Left + (viewport.Width * (rect.Right - windowRect.Left) / windowRect.Width);
            double bottom = viewport.Top + (viewport.Height * (rect.Bottom - windowRect.Top) / windowRect.Height);
            return new Rect(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Converts a point from the world coordinate space to the viewport coordinate space.
        /// </summary>
        public Point WorldToViewport(Point point)
        {
            // Point form of the same inverse mapping. On an empty viewport or window it returns
            // (0,0), where the Rect overload returns Rect.Empty.
            Rect viewport = this.ViewportRect;
            Rect windowRect = this.WindowRect;

            if (viewport.IsEmpty || windowRect.IsEmpty)
            {
                return new Point();
            }

            double x = viewport.Left + (viewport.Width * (point.X - windowRect.Left) / windowRect.Width);
            double y = viewport.Top + (viewport.Height * (point.Y - windowRect.Top) / windowRect.Height);
            return new Point(x, y);
        }
        #endregion // WorldToViewport

        #region GetDiagramItemFromDataItem
        public DiagramItem GetDiagramItemFromDataItem(object dataItem)
        {
            // Searches nodes before connections, so a data item present in both maps resolves to
            // its node. A null or unknown data item gives null.
            if (dataItem != null)
            {
                DiagramNode node = null;
                DiagramConnection connection = null;

                if (_createdNodes.TryGetValue(dataItem, out node))
                {
                    return node;
                }

                if (_createdConnections.TryGetValue(dataItem, out connection))
                {
                    return connection;
                }
            }

            return null;
        }

        /// <summary>
        /// Keeps the input order but skips null and unmatched entries, so the array can be shorter
        /// than dataItems. A null array gives an empty array.
        /// </summary>
        public DiagramItem[] GetDiagramItemsFromDataItems(object[] dataItems)
        {
            List<DiagramItem> results = new List<DiagramItem>();
            if (dataItems != null)
            {
                foreach (object item in dataItems)
                {
                    if (item != null)
                    {
                        DiagramNode node = null;
                        DiagramConnection connection = null;

                        if (_createdNodes.TryGetValue(item, out node))
                        {
                            results.Add(node);
                        }
                        else if (_createdConnections.TryGetValue(item, out connection))
                        {
                            results.Add(connection);
                        }
                    }
                }
            }

            return results.ToArray();
        }
        #endregion // GetDiagramItemFromDataItem

        #endregion // Public Methods

        #region Internal Methods

        #region OnApplyTemplate
        public override void OnApplyTemplate()
        {
            // The View receives the template parts before InitializeLayout runs.
            // _isTemplateApplied is set only after both steps.
            base.OnApplyTemplate();

            this.View.OnTemplateProvided(this.GetTemplateChild);

            InitializeLayout();

            _isTemplateApplied = true;

            ShowOptionsPaneButton();

            // The error template is looked up by resource key. It stays null if no such resource
            // is found.
            _displayErrorTemplate = TryFindResource("DisplayErrorTemplate") as ControlTemplate;
        }
        #endregion

        #region UpdateClipBounds
        /// <summary>
        /// Clips the control to the drawing rectangle and makes that same rectangle the viewport,
        /// so drawing and coordinate mapping share one area.
        /// </summary>
        private void UpdateClipBounds()
        {
            Rect rect = GetDrawingRect();
            this.Clip = new RectangleGeometry
            {
                Rect = rect
            };
            this.ViewportRect = rect;
        }
        #endregion // UpdateClipBounds

        #region ArrangeOverride
        /// <summary>
        /// The viewport follows MainGrid's actual size when the template supplied that grid, and
        /// the arranged size otherwise. The clip always uses the arranged size, and ArrangeDiagram
        /// runs only after both are set.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size result = base.ArrangeOverride(arrangeBounds);

            if (View.MainGrid != null)
            {
                ViewportRect = new Rect(0, 0, View.MainGrid.ActualWidth, View.MainGrid.ActualHeight);
            }
            else
            {
                ViewportRect = new Rect(0, 0, result.Width, result.Height);
            }
 
            this.Clip = new RectangleGeometry(new Rect(result));
            ArrangeDiagram();
            return result;
        }
        #endregion // ArrangeOverride
        #endregion // Internal Methods

        #region Control events overrides
        #region OnMouseLeftButtonDown
        /// <summary>
        /// Focus is taken first so that later keyboard input (arrows, Escape) reaches OnKeyDown.
        /// Any in-place edit is ended before a new gesture starts.
        /// </summary>
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            // Force focus
            this.Focus();
            if (this.EditedItem != null)
            {
                this.EditedItem.EndEdit();
            }
            // Modifiers override DefaultDragInteraction: Ctrl alone always pans, Shift alone
            // always drag-selects, and Ctrl+Shift always drag-zooms. The default interaction
            // applies only when no overriding combination is pressed.
            bool shiftKey = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
            bool ctrlKey = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
            bool ctrlNoShift = ctrlKey && !shiftKey;
            bool ctrlShift = ctrlKey && shiftKey;
            bool noCtrlShift = !ctrlKey && shiftKey;

            // Start point in control coordinates. Move handlers measure deltas from it, and
            // panning moves it forward on every move.
            this._draggingPoint = e.GetPosition(this);

            // Connector drawing starts only with no modifier keys held. It goes through the
            // EditHelper and does not set any of the local gesture flags.
            if (Tool == DiagramTool.Connector && DefaultDragInteraction != DiagramDragInteraction.None && !ctrlNoShift && !ctrlShift && !noCtrlShift)
            {
                ConnectionDrawingController connDrawingController = new Infragistics.Controls.Charts.DraggingControllers.ConnectionDrawingController(this, this._draggingPoint);
                this.EditHelper.BeginDrag(((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control), connDrawingController);
            }
            else if ((DefaultDragInteraction == DiagramDragInteraction.Pan && !ctrlShift && !noCtrlShift) || ctrlNoShift)
            {
                this._isPanning = true;
                Mouse.OverrideCursor = Cursors.Hand;
            }
            else if ((DefaultDragInteraction == DiagramDragInteraction.Select && !ctrlShift && !ctrlNoShift) || noCtrlShift)
            {
                // With selection disabled the method returns before a flag is set, so no rectangle
                // is drawn and the mouse is not captured.
                if (this.SelectionMode == DiagramSelectionMode.None)
                    return;

                this._isDraggingToSelect = true;
                this.DragRect = Rect.Empty;
                // A fresh drag-select replaces the existing selection instead of adding to it.
                if (this.SelectedItems.Count > 0)
                    this.SelectedItems.Clear();
            }
            else if ((DefaultDragInteraction == DiagramDragInteraction.Zoom && !ctrlNoShift && !noCtrlShift) || ctrlShift)
            {
                this._isDraggingToZoom = true;
                this.DragRect = Rect.Empty;
            }
            // Capture keeps move and button-up events coming while the pointer leaves the control.
            // Connector drags are not captured here.
            if (this._isPanning || this._isDraggingToSelect || this._isDraggingToZoom)
            {
                this.CaptureMouse();
            }
        }
        #endregion // OnMouseLeftButtonDown
        #region OnMouseMove
        protected override void OnMouseMove(MouseEventArgs e)
        {
            var mousePoint = e.GetPosition(this);

            // Compute the mouse drag delta in screen coordinates.
            var deltaX = (mousePoint.X - this._draggingPoint.X) / this.ZoomLevel;
            // The pixel delta is divided by ZoomLevel, so one screen pixel pans less world
            // distance when zoomed in.
            var deltaY = (mousePoint.Y - this._draggingPoint.Y) / this.ZoomLevel;

            // Check the current drag state to determine what action should be applied.
            if (this._isPanning)
            {
                // The window moves against the drag, so the content follows the pointer. The start
                // point is reset each time so that the next delta is incremental.
                var x = this.WindowRect.X - deltaX;
                var y = this.WindowRect.Y - deltaY;
                this.WindowRect = new Rect(x, y, this.WindowRect.Width, this.WindowRect.Height);
                this._draggingPoint = mousePoint;
            }
            else if (this._isDraggingToSelect)
            {
                // Any nonzero movement shows the rectangle; a click without movement leaves
                // DragRect empty.
                if (Math.Abs(deltaX) > 0 || Math.Abs(deltaY) > 0)
                {
                    Mouse.OverrideCursor = s_simpleCrossCursor;
                    this.View.DragRectangle.Visibility = Visibility.Visible;
                    // Both corners go to world space and are ordered with Min and Abs, so dragging
                    // in any direction gives a positive-size rectangle. It is mapped back to place
                    // the on-screen rectangle.
                    var p0 = ViewportToWorld(this._draggingPoint);
                    var p1 = ViewportToWorld(mousePoint);
                    var x1 = Math.Min(p0.X, p1.X);
                    var y1 = Math.Min(p0.Y, p1.Y);
                    var w = Math.Abs(p0.X - p1.X);
                    var h = Math.Abs(p0.Y - p1.Y);
                    var p = WorldToViewport(new Rect(x1, y1, w, h));
                    Canvas.SetLeft(this.View.DragRectangle, p.X);
                    Canvas.SetTop(this.View.DragRectangle, p.Y);
                    this.View.DragRectangle.Width = p.Width;
                    this.View.DragRectangle.Height = p.Height;
                    // DragRect keeps the world-space rectangle that button-up uses for selection.
                    this.DragRect = new Rect(p0, p1);
                }
            }
            else if (this._isDraggingToZoom)
            {
                if (Math.Abs(deltaX) > 0 || Math.Abs(deltaY) > 0)
                {
                    Mouse.OverrideCursor = s_magnifierCursor;
                    this.View.DragRectangle.Visibility = Visibility.Visible;
                    this.View.PreviewPath.Visibility = Visibility.Visible;

                    Point p0 = ViewportToWorld(this._draggingPoint);
                    Point p1 = ViewportToWorld(mousePoint);
                    double x1 = Math.Min(p0.X, p1.X);
                    double y1 = Math.Min(p0.Y, p1.Y);
                    double w = Math.Abs(p0.X - p1.X);
                    double h = Math.Abs(p0.Y - p1.Y);
                    Rect p = WorldToViewport(new Rect(x1, y1, w, h));
                    Canvas.SetLeft(this.View.DragRectangle, p.X);
                    Canvas.SetTop(this.View.DragRectangle, p.Y);
                    this.View.DragRectangle.Width = p.Width;
                    this.View.DragRectangle.Height = p.Height;
                    this.DragRect = new Rect(p0, p1);
                    // PreviewRect is DragRect as adjusted with AdjustmentPriority.Worst, the same
                    // call button-up uses for the final zoom, so the preview matches the outcome.
                    this.PreviewRect = this.Adjust(this.DragRect, AdjustmentPriority.Worst);
                    var geometryGroup = this.View.PreviewPath.Data as GeometryGroup;
                    // The preview geometry group is expected to hold a RectangleGeometry at index
                    // 1. It is given the viewport-space drag rectangle.
                    var geometry = geometryGroup.Children[1] as RectangleGeometry;
                    geometry.Rect = p;
                }
            }
            else
            {
                // Hover mode, used when no gesture flag is set. It sets the connector cursor or
                // clears the local cursor, then updates connection points under the mouse unless
                // nodes are being dragged.
                if (EditHelper.IsDrawingConnection || !EditHelper.IsDragging)
                {
                    if (this.Tool == DiagramTool.Connector && this.DefaultDragInteraction != DiagramDragInteraction.None)
                    {
                        this.Cursor = s_connectionDrawCursor;
                    }
                    else
                    {
                        this.ClearValue(Control.CursorProperty);
                    }

                    // During dragging of nodes, diagram should not show connection points
                    this.UpdateConnectionPointPresentersForMousePoint(mousePoint);
                }
                else if (EditHelper.IsDragging && !EditHelper.IsDrawingConnection && this.ConnectionPointsDisplayMode != DiagramConnectionPointsDisplayMode.Always)
                {
                    // Connection points are hidden during a node drag unless the display mode asks
                    // for them always.
                    HideConnectionPointPresenters();
                }

            }
            
        }
        #endregion // OnMouseMove
        #region OnMouseLeftButtonUp
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (this.EditedItem != null)
            {
                this.EditedItem.EndEdit();
            }

            // Records whether this control started a gesture before the flags are cleared. Capture
            // is released only in that case, so a capture taken by others is left alone.
            bool mousedged = false;
            if (this._isDraggingToSelect || this._isDraggingToZoom || this._isPanning)
            {
                //only want to clear if the xamdiagram actually did something
                mousedged = true;
            }
            this._isPanning = false;

            // Selection is applied only when the drag actually moved, because DragRect stays empty
            // otherwise.
            if (this._isDraggingToSelect)
            {
                this._isDraggingToSelect = false;
                this.View.DragRectangle.Visibility = Visibility.Collapsed;
                if (!this.DragRect.IsEmpty)
                {
                    SelectItemsInRect(this.DragRect);
                }
            }
            else if (this._isDraggingToZoom)
            {
                this._isDraggingToZoom = false;
                // Clears the preview and hides both overlays before any zoom is applied.
                this.PreviewRect = Rect.Empty;
                this.View.DragRectangle.Visibility = Visibility.Collapsed;
                this.View.PreviewPath.Visibility = Visibility.Collapsed;

                // Apply the zoom only if the drag rectangle size is sufficiently big enough.
                if (RectUtil.GetArea(WorldToViewport(this.DragRect)) > 16)
                {
                    // The zoom applies only when the drag, mapped back to viewport units, has an
                    // area above 16. Small accidental drags therefore leave the view unchanged.
                    this.WindowRect = this.Adjust(this.DragRect, AdjustmentPriority.Worst);
                }
            }
            //clear cursor
            Mouse.OverrideCursor = null;
            // Release the mouse capture.
            if (mousedged)
                this.ReleaseMouseCapture();
        }
        #endregion // OnMouseLeftButtonUp
        #region OnMouseWheel
        /// <summary>
        /// Zooms around the world point under the cursor, so that point stays fixed on screen.
        /// </summary>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            var focalPoint = this.ViewportToWorld(e.GetPosition(this));
            // Zoom the diagram on mouse wheel action.
            var fraction = 1 / (1 + Math.Min(0.5, Math.Max(-0.5, e.Delta / 1200d)));
            // Each edge is pulled toward or pushed from the focal point by the fraction. Example:
            // left 0, right 100, focal x 50, fraction 0.909 gives left ≈ 4.55 and right ≈ 95.45.
            var left = fraction * (this.WindowRect.Left - focalPoint.X) + focalPoint.X;
            var bottom = fraction * (this.WindowRect.Bottom - focalPoint.Y) + focalPoint.Y;
            var right = fraction * (this.WindowRect.Right - focalPoint.X) + focalPoint.X;
            var top = fraction * (this.WindowRect.Top - focalPoint.Y) + focalPoint.Y;
            this.WindowRect = new Rect(left, top, right - left, bottom - top);
            // Marked handled so an enclosing scroll viewer does not also scroll.
            e.Handled = true;
        }
        #endregion // OnMouseWheel
        #region OnMouseLeave
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            // Drops any override cursor set by a gesture once the pointer leaves.
            Mouse.OverrideCursor = null;
            base.OnMouseLeave(e);
        }
        #endregion // OnMouseLeave
        #region OnKeyDown
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // activate delete shortcut key whenever any node is selected
            if (this.SelectedItems.Count > 0)
            {
                if (this.HandleKeyDown(e.Key))
                {
                    e.Handled = true;
                    return;
                }
            }
            // Pan around
            double increment = MinimumNodeSpacing / ZoomLevel;
            // Arrow keys pan by MinimumNodeSpacing / ZoomLevel world units. Example: spacing 20 at
            // zoom 2 moves the window 10 units.
            switch (e.Key)
            {
                case Key.Right:
                    WindowRect = new Rect(WindowRect.Left + increment, WindowRect.Top, WindowRect.Width, WindowRect.Height);
                    e.Handled = true;
                    break;
                case Key.Left:
                    WindowRect = new Rect(WindowRect.Left - increment, WindowRect.Top, WindowRect.Width, WindowRect.Height);
                    e.Handled = true;
                    break;
                case Key.Up:
                    WindowRect = new Rect(WindowRect.Left, WindowRect.Top - increment, WindowRect.Width, WindowRect.Height);
                    e.Handled = true;
                    break;
                case Key.Down:
                    WindowRect = new Rect(WindowRect.Left, WindowRect.Top + increment, WindowRect.Width, WindowRect.Height);
                    e.Handled = true;
                    break;
                // Escape takes the first applicable step. It ends an edit and stops, or cancels
                // any active gesture and hides its overlays. Then it closes the options pane and
                // stops, or, if no node drag is in progress, clears the selection.
                case Key.Escape:
                    // Cancel the edit action?
                    if (this.EditedItem != null)
                    {
                        this.EditedItem.EndEdit();
                        e.Handled = true;
                        return;
                    }
                    // Cancel the previously started panning action?
                    if (_isPanning)
                    {
                        _isPanning = false;
                        Mouse.OverrideCursor = null;
                        this.ReleaseMouseCapture();
                    }
                    // Cancel the previously started selection gesture.
                    if (_isDraggingToSelect)
                    {
                        _isDraggingToSelect = false;
                        View.DragRectangle.Visibility = Visibility.Collapsed;
                        Mouse.OverrideCursor = null;
                        this.ReleaseMouseCapture();
                    }
                    else if (this._isDraggingToZoom)	// Cancel the previously started zoom gesture?
                    {
                        this._isDraggingToZoom = false;
                        this.View.DragRectangle.Visibility = Visibility.Collapsed;
                        this.View.PreviewPath.Visibility = Visibility.Collapsed;
                        Mouse.OverrideCursor = null;
                        this.ReleaseMouseCapture();
                    }

                    // Cancel the popup window?
                    if (View.OptionsPanePopup.IsOpen)
                    {
                        View.OptionsPanePopup.IsOpen = false;
                        return;
                    }
                    // clear selection
                    if (EditHelper.IsDragging == false)
                        SelectedItems.Clear();
                    break;
            }
        }
        #endregion // OnKeyDown

        #region OnKeyUp
        /// <summary>
        /// Escape also ends editing on key-up, in case the item entered edit mode after the
        /// key-down was processed.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // "End" editing text on the nodes
            if ((this.EditedItem != null) && e.Key == Key.Escape)
            {
                this.EditedItem.EndEdit();
            }

            // A move transaction left open by arrow-key moves is committed and dropped here, so it
            // is closed before it can be reused.
            if (this._itemsMovingTransaction != null)
            {
                // if the arrow key was the last key pressed, then the transaction is still open
                // complete it so it doesn't leak to other undomanagers
                if (!this._itemsMovingTransaction.IsClosed)
                    this._itemsMovingTransaction.Commit();
                this._itemsMovingTransaction = null;
            }

            base.OnKeyUp(e);
        }
        #endregion // OnKeyUp
        #region OnInitialized
        /// <summary>
        /// Items are built from the bound sources only if ItemsSource or ConnectionsSource was
        /// already set when initialization finished.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (this.ItemsSource != null || this.ConnectionsSource != null)
            {
                this.InitializeItemsSource();
            }
        }
        #endregion // OnInitialized
        #region OnCreateAutomationPeer
        /// <summary>
        /// Constructs and returns an automation peer based on the current control.
        /// </summary>
        /// <returns>An instance of a <see cref="XamDiagramAutomationPeer"/> automation peer object.</returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // Gives UI Automation clients a XamDiagram-specific peer.
            return new XamDiagramAutomationPeer(this);
        }
        #endregion // OnCreateAutomationPeer
        #endregion // Control events overrides

        #region Event/Property Helpers

        #region OnEvent

        #region ItemAdding
        /// <summary>
        /// Raises ItemAdding event
        /// </summary>
        protected virtual bool OnItemAdding(DiagramItem item)
        {

            // Raised as a routed event with the diagram as Source, so handlers up the tree can set
            // Cancel.
            DiagramItemAddingEventArgs args = new DiagramItemAddingEventArgs(item);
            args.RoutedEvent = XamDiagram.ItemAddingEvent;
            args.Source = this;
            this.RaiseEvent(args);

            if (args.Cancel)
            {
                // A cancelled add lets the item react through OnItemAddingCancelled, and returns
                // false so that the caller does not add it.
                item.OnItemAddingCancelled();
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion // ItemAdding

        #region ItemAdded
        /// <summary>
        /// Raises ItemAdded event
        /// </summary>
        protected virtual void OnItemAdded(DiagramItem item)
        {
            DiagramItemAddedEventArgs args = new DiagramItemAddedEventArgs(item);
            args.RoutedEvent = XamDiagram.ItemAddedEvent;
            args.Source = this;
            this.RaiseEvent(args);
        }
        #endregion // ItemAdded

        #region ItemRemoving
        /// <summary>
        /// Raises ItemRemoving event
        /// </summary>
        protected virtual bool OnItemRemoving(DiagramItem item)
        {
            // Routed event with the diagram as Source. It returns false when a handler set Cancel,
            // and true otherwise.
            DiagramItemRemovingEventArgs args = new DiagramItemRemovingEventArgs(item);
            args.RoutedEvent = XamDiagram.ItemRemovingEvent;
            args.Source = this;
            this.RaiseEvent(args);
            if (args.Cancel)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion // ItemRemoving

        #region ItemRemoved
        /// <summary>
        /// Raises ItemRemoved event
        /// </summary>
        protected virtual void OnItemRemoved(DiagramItem item)
        {
            // Removing from diagram
            DiagramItemRemovedEventArgs args = new DiagramItemRemovedEventArgs(item);
            // Raised after removal, with no cancellation, as a routed event sourced from the
            // diagram.
            args.RoutedEvent = XamDiagram.ItemRemovedEvent;
            args.Source = this;
            this.RaiseEvent(args);
        }
        #endregion // ItemRemoved
        #endregion // OnEvent

        #endregion Event/Property Helpers

        #region Private Methods
        #region AddContainerForNode
        /// <summary>
        /// Adds the passed node as a child to the underlying ItemCanvas
        /// </summary>
        private int AddContainerForItem(DiagramItem item)
        {
            // IsInView must be set first, because AddContainerInZIndex computes the position from
            // the in-view items only.
            item.IsInView = true;
            int childIndex = AddContainerInZIndex(item);

            // In Always mode a newly shown item shows its connection points right away instead of
            // waiting for hover.
            if (ConnectionPointsDisplayMode == DiagramConnectionPointsDisplayMode.Always)
            {
                item.ShowConnectionPointPresenters();
            }

            return childIndex;
        }
        #endregion // AddContainerForNode

        #region AddContainerInZIndex
        private int AddContainerInZIndex(DiagramItem item)
        {
            // we should add the items in the sorted order every time since they can be added via an layout refresh
            // where the ZIndexes can change.
            int childIndex = _sortedItems.Where(i => i.IsInView || i == item).ToList().IndexOf(item);
            // An item missing from the sorted list, or an index past the panel's end, is appended,
            // and the index returned is the last child's.
            if (childIndex == -1 || childIndex >= View.DrawingPanel.Children.Count)
            {
                View.DrawingPanel.Children.Add(item);
                childIndex = this.View.DrawingPanel.Children.Count - 1;
            }
            else
            {
                View.DrawingPanel.Children.Insert(childIndex, item);
            }

            return childIndex;
        }
        #endregion // AddContainerInZIndex

        #region Events
        #region ExportViewShapes
        private void ExportViewShapes(DiagramVisualData diagram)
        {
            // Sizes come from the control's actual size, which can differ from the viewport set by
            // ExportVisualData.
            diagram.Width = this.ActualWidth;
            diagram.Height = this.ActualHeight;
            diagram.Items = new DiagramItemsVisualData();
            if (this.Items != null)
            {
                // Using a for loop so we don't blow up if the size of the collection
                // changes while enumerating.
                for (int i = 0; i < this.Items.Count; i++)
                {
                    DiagramItemVisualData itemVD = this.Items[i].ExportViewShapes();
                    diagram.Items.Add(itemVD);
                }
            }
            diagram.MainGrid = ExportMainGridVisualData();

            diagram.HandlesLayer = ExportHandlesLayerVisualData();

            diagram.ConnectionPointsLayer = ExportConnectionPointsLayerVisualData();
            // BoundsManager is exported only when present; otherwise the field stays null.
            diagram.BoundsManager = (this.BoundsManager != null) ? this.BoundsManager.ExportVisualData() : null;

            // The decoration layer is reached by a fixed path of child indexes (0, 0, 1, 2)
            // through the visual tree. It depends on the template keeping that exact structure.
            Canvas decorationLayer = (Canvas)VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(this, 0), 0), 1), 2);

            // The options-pane button is child 2 of the decoration canvas. Size and canvas
            // position are recorded only when it is visible.
            Button btn = decorationLayer.Children[2] as Button;
            DiagramOptionsPaneButtonVisualData buttonVisualdata = new DiagramOptionsPaneButtonVisualData();
            if (btn.Visibility == Visibility.Visible)
            {
                buttonVisualdata.IsVisible = true;
                buttonVisualdata.Width = btn.ActualWidth;
                buttonVisualdata.Height = btn.ActualHeight;
                buttonVisualdata.X = Canvas.GetLeft((UIElement)btn);
                buttonVisualdata.Y = Canvas.GetTop((UIElement)btn);
            }
            else
                buttonVisualdata.IsVisible = false;
            diagram.OptionsPaneButton = buttonVisualdata;
            // The popup is child 3 of the same canvas, and its child, a DiagramOptionsPane,
            // exports its own visual data.
            Popup popup = decorationLayer.Children[3] as Popup;
            DiagramOptionsPane pane = popup.Child as DiagramOptionsPane;

            diagram.OptionsPane = pane.ExportVisualData();
        }
        #endregion // ExportViewShapes
        #endregion // Events

        #endregion // Private Methods

        #endregion // Methods
    }
}
