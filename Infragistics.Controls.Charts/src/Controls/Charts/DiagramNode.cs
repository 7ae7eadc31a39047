/*
 * Implements a diagram node as a WPF control that has a position, a size, a shape and a set of
 * named connection points. When the user leaves geometry, size, aspect-ratio locking, content
 * alignment or connection points unset, the node fills them in from ShapeType. OnApplyTemplate
 * must run first, because it supplies the template panels and resources those steps read. Width
 * and Height callbacks keep the aspect ratio through ResizeRatio and _coerceFlag and record undo
 * entries. Bounds changes, from position or size, recompute the end positions of attached
 * connections and reposition the connection-point presenters drawn on the diagram's
 * ConnectionPointsLayer.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Infragistics.Controls.Charts.DraggingControllers;
using Infragistics.Controls.Charts.Primitives;
using System.Collections.ObjectModel;
using Infragistics.Collections;
using Infragistics.Controls.Charts.VisualData;
using System.Collections.Generic;
using Infragistics.Controls.Charts;
using System.Windows.Automation.Peers;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// Represents a node on the diagram that has defined input and output ports for connecting other nodes.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("Node Content: {Content}, Position: ({Position.X}, {Position.Y}), AWidth: {ActualWidth}, AHeight: {ActualHeight}")]
	public class DiagramNode : DiagramItem
	{
		#region Member Variables

		/// <summary>
		/// Floor used by Resize: if shrinking a dimension would leave it at or below this value,
		/// the dimension is set to exactly 0 rather than to a tiny or negative size.
		/// </summary>
		private const double MinSize = 0.00000000001;

		/// <summary>
		/// Width-to-height ratio for the rectangle-like default shapes; with the default
		/// UniformHeight of 80, OnResolveNodeSize yields a 120 x 80 node.
		/// </summary>
		internal const double RectWidthToHeightRatio = 1.5;
		/// <summary>
		/// Hexagon width-to-height ratio: 1.15 * 80 gives a 92 x 80 node at the default
		/// UniformHeight.
		/// </summary>
		private const double HexagonWidthToHeightRatio = 1.15;
		/// <summary>
		/// Pentagon width-to-height ratio: 1.05 * 80 gives an 84 x 80 node at the default
		/// UniformHeight.
		/// </summary>
		private const double PentagonWidthToHeightRatio = 1.05;

		/// <summary>
		/// Passed to Measure on new connection-point presenters so their DesiredSize is their
		/// natural size, which UpdateConnectionPointPresenter then uses to center them.
		/// </summary>
		private static Size s_infiniteSize = new Size(Double.PositiveInfinity, Double.PositiveInfinity);
		/// <summary>
		/// Backing field for ResizeRatio; NaN means the ratio is not yet known and the getter will
		/// compute it from the actual size on its next read.
		/// </summary>
		private double _ratio = double.NaN;
		/// <summary>
		/// Re-entrancy guard shared by WidthPropertyChanged, HeightPropertyChanged and Resize. It
		/// is set when one dimension's callback writes the other dimension, so the callback for
		/// that second write skips the aspect-ratio step and clears the flag instead of writing
		/// back.
		/// </summary>
		private bool _coerceFlag;
		#endregion // Member Variables

		#region Properties

		/// <summary>
		/// Mutable backing lists for the connections ending and starting at this node; they are
		/// changed only by the Add/Remove connection methods and are exposed through the read-only
		/// wrappers below.
		/// </summary>
		private ObservableCollection<DiagramConnection> _incommingConnections;
		private ObservableCollection<DiagramConnection> _outgoingConnections;

		private ReadOnlyDiagramConnectionCollection _readOnlyIncommingConnections;
		private ReadOnlyDiagramConnectionCollection _readOnlyOutgoingConnections;

		private Panel _shapePanel;
		private DiagramItemContentPanel _diagramItemContentPanel;
		/// <summary>
		/// Presenters currently placed on the diagram's ConnectionPointsLayer for this node; a
		/// non-empty list is how the node knows its connection points are being shown.
		/// </summary>
		private List<DiagramConnectionPointPresenter> _connectorPointControls;

		/// <summary>
		/// Width divided by height, used to keep the aspect ratio while resizing. The value is
		/// either set explicitly (on load, by the size callbacks or when cloning) or derived lazily
		/// from the actual size.
		/// </summary>
		public double ResizeRatio 
		{
			get 
			{
				// A NaN or infinite cached ratio is recomputed from ActualWidth / ActualHeight,
				// e.g. 120 / 80 = 1.5. With zero actual height the result is again infinite or
				// NaN, so it is recomputed on every read until the node has a real size.
				if(double.IsNaN(_ratio) || double.IsInfinity(_ratio)) 
				{
					_ratio = this.ActualWidth / this.ActualHeight;
				}
				return _ratio; 
			}
			internal set 
			{ 
				// NaN and infinite values are ignored, as is any value equal to the current one
				// after rounding both to 10 decimals, so tiny floating-point drift does not
				// replace a stored ratio.
				if (!double.IsNaN(value) && !double.IsInfinity(value) &&
					!Math.Round(value,10).Equals(Math.Round(_ratio,10))) 
				{ 
					_ratio = value; 
				}
			}
		}

		#region MaintainAspectRatio Property

		private const string MaintainAspectRatioName = "MaintainAspectRatio";
		/// <summary>
		/// Gets or sets whether the node can be resized with maintaining aspect ratio.
		/// </summary>
		public static readonly DependencyProperty MaintainAspectRatioProperty = DependencyProperty.Register(MaintainAspectRatioName,
			typeof(bool), typeof(DiagramNode), new PropertyMetadata(OnMaintainAspectRatioChanged));
		/// <summary>
		/// Gets or sets whether the node can be resized with maintaining aspect ratio.
		/// </summary>
		public bool MaintainAspectRatio
		{
			get { return (bool)GetValue(MaintainAspectRatioProperty); }
			set { SetValue(MaintainAspectRatioProperty, value); }
		}
		/// <summary>
		/// Forwards the change to the virtual instance hook, whose base implementation does
		/// nothing; subclasses can override it to react to the change.
		/// </summary>
		private static void OnMaintainAspectRatioChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DiagramNode)d).OnMaintainAspectRatioChanged((bool)e.OldValue, (bool)e.NewValue);
		}
		/// <summary>
		/// Called when the value of the DiagramNode.MaintainAspectRatio property is changed.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void OnMaintainAspectRatioChanged(bool oldValue, bool newValue)
		{
		}
		#endregion //MaintainAspectRatio Property

		#region UniformHeight Property

		private const string UniformHeightPropertyName = "UniformHeight";
		/// <summary>
		/// Gets or sets the height of the node that determines widht in case of default shapes.
		/// </summary>
		public static readonly DependencyProperty UniformHeightProperty = DependencyProperty.Register(UniformHeightPropertyName,
			typeof(double), typeof(DiagramNode), new PropertyMetadata((double)80));
		/// <summary>
		/// Gets or sets the height of the node that determines widht in case of default shapes.
		/// </summary>
		public double UniformHeight
		{
			get { return (double)GetValue(UniformHeightProperty); }
			set { SetValue(UniformHeightProperty, value); }
		}
		#endregion //UniformHeight Property

		#region LeftContentOffset Property

		private const string LeftContentOffsetPropertyName = "LeftContentOffset";

		/// <summary>
		/// Identifies the LeftContentOffset dependency property.
		/// </summary>
		public static readonly DependencyProperty LeftContentOffsetProperty = DependencyProperty.Register(LeftContentOffsetPropertyName,
			typeof(double), typeof(DiagramNode), new PropertyMetadata(Double.NaN, OnLeftContentOffsetChanged));
		/// <summary>
		/// Gets or sets the left-offset of the node's content presenter.
		/// </summary>
		public double LeftContentOffset
		{
			get { return (double)GetValue(LeftContentOffsetProperty); }
			set { SetValue(LeftContentOffsetProperty, value); }
		}
		private static void OnLeftContentOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) 
		{
			((DiagramNode)d).OnLeftContentOffsetChanged((double)e.OldValue, (double)e.NewValue);
		}
		/// <summary>
		/// Called when the value of the DiagramNode.LeftContentOffset property is changed.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void OnLeftContentOffsetChanged(double oldValue, double newValue)
		{
			// Resetting to NaN re-runs the shape-based content layout instead of raising
			// PropertyChanged, so the content panel is not updated for this value by
			// NodeItem_PropertyChanged.
			if(Double.IsNaN(newValue)) ResolveNodeContentLayout();
			else OnPropertyChanged(LeftContentOffsetPropertyName);
		}

		#endregion // LeftContentOffset Property

		#region RightContentOffset Property

		private const string RightContentOffsetPropertyName = "RightContentOffset";

		/// <summary>
		/// Identifies the RightContentOffset dependency property.
		/// </summary>
		public static readonly DependencyProperty RightContentOffsetProperty = DependencyProperty.Register(RightContentOffsetPropertyName,
			typeof(double), typeof(DiagramNode), new PropertyMetadata(Double.NaN, OnRightContentOffsetChanged));
		/// <summary>
		/// Gets or sets the right-offset of the node's content presenter.
		/// </summary>
		public double RightContentOffset
		{
			get { return (double)GetValue(RightContentOffsetProperty); }
			set { SetValue(RightContentOffsetProperty, value); }
		}
		private static void OnRightContentOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) 
		{
			((DiagramNode)d).OnRightContentOffsetChanged((double)e.OldValue, (double)e.NewValue);
		}
		/// <summary>
		/// Called when the value of the DiagramNode.RightContentOffset property is changed.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void OnRightContentOffsetChanged(double oldValue, double newValue)
		{
			if(Double.IsNaN(newValue)) ResolveNodeContentLayout();
			else OnPropertyChanged(RightContentOffsetPropertyName);
		}

		#endregion // RightContentOffset Property

		#region VerticalContentAlignment Property

		private const string VerticalContentAlignmentPropertyName = "VerticalContentAlignment";

		/// <summary>
		/// Hooked up in the static constructor through OverrideMetadata. Raising PropertyChanged
		/// lets NodeItem_PropertyChanged copy the new alignment to the content panel.
		/// </summary>
		private static void OnVerticalContentAlignmentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DiagramNode)d).OnPropertyChanged(VerticalContentAlignmentPropertyName);
		}

		#endregion // VerticalContentAlignment Property

		#region HorizontalContentAlignment Property

		private const string HorizontalContentAlignmentPropertyName = "HorizontalContentAlignment";

		private static void OnHorizontalContentAlignmentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DiagramNode)d).OnPropertyChanged(HorizontalContentAlignmentPropertyName);
		}

		#endregion // HorizontalContentAlignment Property

		#region ActualGeometry Property

		internal const string ActualGeometryPropertyName = "ActualGeometry";
		private Geometry _actualGeometry;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public Geometry ActualGeometry
		{
			get { return _actualGeometry; }
			// Changes only when the reference differs. Each change refreshes the visual presenter
			// and raises PropertyChanged, so the template, export and drawing code see the same
			// shape.
			internal set 
			{
				if (_actualGeometry != value)
				{
					_actualGeometry = value;
					UpdateVisualPresenter();
					OnPropertyChanged(ActualGeometryPropertyName);
				}
			}
		}

		#endregion //ActualGeometry Property

		#region Geometry Property

		private const string GeometryPropertyName = "Geometry";
		/// <summary>
		/// Gets or sets the geometry of the node.
		/// </summary>
		public static readonly DependencyProperty GeometryProperty = DependencyProperty.Register(GeometryPropertyName,
			typeof(Geometry), typeof(DiagramNode), new PropertyMetadata(OnGeometryChanged));
		/// <summary>
		/// Gets or sets the geometry of the node.
		/// </summary>
		public Geometry Geometry
		{
			get { return (Geometry)GetValue(GeometryProperty); }
			set { SetValue(GeometryProperty, value); }
		}
		private static void OnGeometryChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) 
		{
			((DiagramNode)d).OnGeometryChanged((Geometry)e.OldValue, (Geometry)e.NewValue);
		}
		/// <summary>
		/// Called when the value of the DiagramNode.Geometry property is changed.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void OnGeometryChanged(Geometry oldValue, Geometry newValue)
		{
			// A custom geometry leaves size and connection points alone: OnResolveNodeSize returns
			// Size.Empty and ResolveConnectionPoints returns early whenever Geometry is set.
			ResolveMaintainAspectRatio();
			ResolveNodeGeometry();
			OnPropertyChanged(GeometryPropertyName);
		}

		#endregion //Geometry Property

		#region ContentLayoutBehavior Property

		private const string ContentLayoutBehaviorPropertyName = "ContentLayoutBehavior";
		/// <summary>
		/// Gets or sets the behavior of the content in the shape, that is when content
		/// is too large to fit into the shape.
		/// </summary>
		public static readonly DependencyProperty ContentLayoutBehaviorProperty = DependencyProperty.Register(ContentLayoutBehaviorPropertyName,
			typeof(DiagramItemContentLayoutBehavior), typeof(DiagramNode), new PropertyMetadata(DiagramItemContentLayoutBehavior.Overflow, OnContentLayoutBehaviorChanged));
		/// <summary>
		/// Gets or sets the behavior of the content in the shape.
		/// </summary>
		public DiagramItemContentLayoutBehavior ContentLayoutBehavior
		{
			get { return (DiagramItemContentLayoutBehavior)GetValue(ContentLayoutBehaviorProperty); }
			set { SetValue(ContentLayoutBehaviorProperty, value); }
		}
		private static void OnContentLayoutBehaviorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) 
		{
			((DiagramNode)d).OnContentLayoutBehaviorChanged((DiagramItemContentLayoutBehavior)e.OldValue, (DiagramItemContentLayoutBehavior)e.NewValue);
		}
		/// <summary>
		/// Called when the value of the DiagramNode.ContentLayoutBehavior property is changed.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void OnContentLayoutBehaviorChanged(DiagramItemContentLayoutBehavior oldValue, DiagramItemContentLayoutBehavior newValue)
		{
			OnPropertyChanged(ContentLayoutBehaviorPropertyName);
		}

		#endregion // ContentLayoutBehavior Property

		private const string PositionPropertyName = "Position";
		/// <summary>
		/// Gets or sets the position of the node.
		/// </summary>
		public static readonly DependencyProperty PositionProperty = DependencyProperty.Register(PositionPropertyName,
			typeof(Point), typeof(DiagramNode), new PropertyMetadata(OnPositionChanged));
		/// <summary>
		/// Gets or sets the position of the node.
		/// </summary>
		public Point Position
		{
			get { return (Point)GetValue(PositionProperty); }
			set { SetValue(PositionProperty, value); }
		}
		private static void OnPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) 
		{
			((DiagramNode)d).OnPositionChanged((Point)e.OldValue, (Point)e.NewValue);
		}
		/// <summary>
		/// Called when the value of the DiagramNode.Position property is changed.
		/// </summary>
		/// <param name="oldPosition">The old position.</param>
		/// <param name="newPosition">The new position.</param>
		protected virtual void OnPositionChanged(Point oldPosition, Point newPosition)
		{
			// Keeps the current size and moves Bounds to the new position; OnBoundsChanged then
			// recomputes connection end positions, presenter positions and handles. The Canvas
			// attached properties place the node when its parent is a Canvas.
			Bounds = new Rect(Position.X, Position.Y, Bounds.Width, Bounds.Height);
			Canvas.SetTop(this, Position.Y);
			Canvas.SetLeft(this, Position.X);
			if (Diagram != null) 
			{
				if(IsSelected)
				{
					// With one selected node the handles move along with it. With several selected
					// items the group handles are recomputed. A node that is marked selected while
					// the diagram's selection is empty is an inconsistent state, and the code
					// throws for it.
					var selection = Diagram.SelectedItems;
					if (selection.Count == 1) 
					{
						// move handles together with the selected node
						if (selection[0] is DiagramNode) HandlesManager.MoveHandles(this, Diagram.View.HandlesLayer);
					}
					else if (selection.Count > 1)
					{
						HandlesManager.PositionHandles(selection.ToList(),Diagram.View.HandlesLayer);
					}
					else
					{
						throw new Exception("The node can not be selected, when Diagram.SelectedItems.Count is 0!");
					}
				}
				// Records the old and new position so the move can be undone; this runs for every
				// position change while the node is in a diagram, including moves made by Resize.
				Diagram.AddUndoPropertyChange(this, PositionPropertyName, oldPosition, newPosition);
			}
			OnPropertyChanged(PositionPropertyName);
		}

		#region IncomingConnections Property

		public ReadOnlyDiagramConnectionCollection IncomingConnections
		{
			get { return _readOnlyIncommingConnections; }
		}
		#endregion //IncomingConnections Property

		#region OutgoingConnections Property
		public ReadOnlyDiagramConnectionCollection OutgoingConnections
		{
			get { return _readOnlyOutgoingConnections; }
		}

		#endregion //OutgoingConnections Property

		#region ShapeType Property
		private const string ShapeTypePropertyName = "ShapeType";
		/// <summary>
		/// Gets or sets the type of the node shape.
		/// </summary>
		public static readonly DependencyProperty ShapeTypeProperty = DependencyProperty.Register(ShapeTypePropertyName,
			typeof(DiagramShapeType), typeof(DiagramNode), new PropertyMetadata(DiagramShapeType.Rectangle, OnShapeTypeChanged));
		/// <summary>
		/// Gets or sets the type of the node shape.
		/// </summary>
		public DiagramShapeType ShapeType
		{
			get { return (DiagramShapeType)GetValue(ShapeTypeProperty); }
			set { SetValue(ShapeTypeProperty, value); }
		}
		private static void OnShapeTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) 
		{
			((DiagramNode)d).OnShapeTypeChanged((DiagramShapeType)e.OldValue, (DiagramShapeType)e.NewValue);
		}
		/// <summary>
		/// Called when the value of the DiagramNode.ShapeType property is changed.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void OnShapeTypeChanged(DiagramShapeType oldValue, DiagramShapeType newValue)
		{
			// Re-derives in order every default that depends on the shape: aspect-ratio locking,
			// geometry, content alignment and offsets, size, and connection points. Each step
			// changes only values the user has not set. ResolveConnectionPoints adds points only
			// to an empty collection, so points already present stay.
			ResolveMaintainAspectRatio();
			ResolveNodeGeometry();
			ResolveNodeContentLayout();
			ResolveNodeSize();
			ResolveConnectionPoints();
			OnPropertyChanged(ShapeTypePropertyName);
		}
		#endregion //ShapeType Property

		#region ConnectionPoints Property

		private const string ConnectionPointsPropertyName = "ConnectionPoints";
		/// <summary>
		/// Gets or sets the collection of the connection ports of the node.
		/// </summary>
		public static readonly DependencyProperty ConnectionPointsProperty = DependencyProperty.Register(ConnectionPointsPropertyName,
			typeof(DiagramConnectionPointCollection), typeof(DiagramNode), new PropertyMetadata(OnConnectionPointsChanged));
		/// <summary>
		/// Gets or sets the collection of the connection ports of the node.
		/// </summary>
		public DiagramConnectionPointCollection ConnectionPoints
		{
			get { return (DiagramConnectionPointCollection)GetValue(ConnectionPointsProperty); }
			set { SetValue(ConnectionPointsProperty, value); }
		}
		private static void OnConnectionPointsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) 
		{
			((DiagramNode)d).OnConnectionPointsChanged((DiagramConnectionPointCollection)e.OldValue, (DiagramConnectionPointCollection)e.NewValue);
		}
		/// <summary>
		/// Called when the value of the DiagramNode.ConnectionPoints property is changed.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void OnConnectionPointsChanged(DiagramConnectionPointCollection oldValue, DiagramConnectionPointCollection newValue)
		{
			// Moves the CollectionChanged subscription from the old collection to the new one, so
			// edits to the replaced collection no longer affect this node's presenters, then
			// rebuilds the presenters for the new set.
			if (oldValue != null) oldValue.CollectionChanged -= ConnectionPointsCollectionChanged;
			if (newValue != null) newValue.CollectionChanged += ConnectionPointsCollectionChanged;
			RefreshConnectionPointPresenters();
		}
		/// <summary>
		/// Keeps presenters in step with single-item edits. Remove and Replace hide the presenter
		/// of OldItems[0], while Add and Replace show a presenter for NewItems[0]. A Replace
		/// therefore does both. Reset rebuilds every presenter. Only the first item of a multi-item
		/// change is handled.
		/// </summary>
		private void ConnectionPointsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
			{
				// find the control that is currently displayed for the removed connection point
				var presenter = _connectorPointControls.FirstOrDefault(dcpp => dcpp.ConnectionPoint == e.OldItems[0]);
				if (presenter != null) HideConnectionPointPresenter(presenter);
			}
			if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace) 
			{
				// A presenter is created immediately only in ShowAll mode with an existing layer;
				// in other modes presenters are created later by ShowConnectionPointPresenters.
				if (this.Diagram != null && this.Diagram.ConnectionPointsDisplayMode == ConnectionPointsDisplayMode.ShowAll
					&& this.Diagram.View.ConnectionPointsLayer != null)
				{
					ShowConnectionPointPresenter((DiagramConnectionPoint)e.NewItems[0]);
				}
			}
			if (e.Action == NotifyCollectionChangedAction.Reset) RefreshConnectionPointPresenters();
		}		
		#endregion // ConnectionPoints Property

		#region Key Property

		private const string KeyPropertyName = "Key";

		/// <summary>
		/// Identifies the Key dependency property.
		/// </summary>
		public static readonly DependencyProperty KeyProperty = DependencyProperty.Register(KeyPropertyName,
			typeof(Object), typeof(DiagramNode), new PropertyMetadata(OnKeyChanged));
		/// <summary>
		/// Gets or sets a string that can be used as a tag for the node.
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.StringConverter))]
		public Object Key
		{
			get { return (Object)GetValue(KeyProperty); }
			set { SetValue(KeyProperty, value); }
		}
		private static void OnKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) 
		{
			((DiagramNode)d).OnKeyChanged(e.OldValue, e.NewValue);
		}
		/// <summary>
		/// Called when the value of the DiagramNode.Key property is changed.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void OnKeyChanged(Object oldValue, Object newValue)
		{
			// A key set before the node joins a diagram is registered later, when OnDiagramChanged
			// calls SynchronizeID(null).
			if (Diagram == null) return;

			SynchronizeID(oldValue);
		}
		#endregion // Key Property

		#region property NodeDefinition

		private NodeDefinition _nodeDefinition;
		private const string NodeDefinitionPropertyName = "NodeDefinition";

		public NodeDefinition NodeDefinition
		{
			get { return _nodeDefinition; }
			// Applies the definition's NodeStyle when one is present; a definition without a
			// style, or a null definition, leaves the current Style as it is.
			internal set
			{
				if (value != _nodeDefinition)
				{
					_nodeDefinition = value;

					if ( _nodeDefinition != null && _nodeDefinition.NodeStyle != null )
						this.Style = _nodeDefinition.NodeStyle;

					OnPropertyChanged(NodeDefinitionPropertyName);
				}
			}
		}

		#endregion // property NodeDefinition

		#endregion // Properties

		#region Construction

		/// <summary>
		/// Initializes a new instance of the DiagramNode class.
		/// </summary>
		public DiagramNode()
		{
			// Picks the default template keyed by this type, wires size and property-change
			// handlers, and gives each node its own connection-point collection owned by this
			// node. SetCurrentValue is used rather than the normal setter, so the value source of
			// ConnectionPoints is left as it was.
			DefaultStyleKey = typeof(DiagramNode);
			SizeChanged += new SizeChangedEventHandler(NodePresenter_SizeChanged);
			PropertyChanged += new PropertyChangedEventHandler(NodeItem_PropertyChanged);
			_connectorPointControls = new List<DiagramConnectionPointPresenter>();
			SetCurrentValue(DiagramNode.ConnectionPointsProperty, new DiagramConnectionPointCollection());
			ConnectionPoints.OwnerNode = this;

			_incommingConnections = new ObservableCollection<DiagramConnection>();
			_outgoingConnections = new ObservableCollection<DiagramConnection>();

			_readOnlyIncommingConnections = new ReadOnlyDiagramConnectionCollection(_incommingConnections);
			_readOnlyOutgoingConnections = new ReadOnlyDiagramConnectionCollection(_outgoingConnections);
			
			// On load, ResizeRatio is seeded from the Width and Height properties (see
			// Node_Loaded).
			this.Loaded += new RoutedEventHandler(Node_Loaded);
		}
		#endregion  // Construction

		/// <summary>
		/// Static constructor of DiagramNode class.
		/// </summary>
		static DiagramNode()
		{
			// Overrides metadata for inherited properties. Content alignment defaults to Stretch
			// and notifies the content panel when it changes. Width and Height changes run the
			// aspect-ratio and undo logic.
			VerticalContentAlignmentProperty.OverrideMetadata(typeof(DiagramNode), new FrameworkPropertyMetadata(VerticalAlignment.Stretch, OnVerticalContentAlignmentPropertyChanged));
			HorizontalContentAlignmentProperty.OverrideMetadata(typeof(DiagramNode), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch, OnHorizontalContentAlignmentPropertyChanged));

			WidthProperty.OverrideMetadata(typeof(DiagramNode), new FrameworkPropertyMetadata(WidthPropertyChanged));
			HeightProperty.OverrideMetadata(typeof(DiagramNode), new FrameworkPropertyMetadata(HeightPropertyChanged));
		}
		#region Private Methods

		/// <summary>
		/// Runs on every Height change. While the node is loaded and MaintainAspectRatio is true
		/// from a non-default source, it scales Width by ResizeRatio. Inside a diagram it updates
		/// Bounds for nodes that are explicitly out of view and records an undo entry.
		/// </summary>
		private static void HeightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramNode node = (DiagramNode)d;
			double newHeightValue = (double)e.NewValue;
			double oldHeightValue = (double)e.OldValue;

			// True only when MaintainAspectRatio has a value from some source other than its
			// registered default; the property's value must also be true before any coercion
			// happens.
			bool maintainAspectRatio = DependencyPropertyHelper.GetValueSource(node, MaintainAspectRatioProperty).BaseValueSource != BaseValueSource.Default;

			if (node.IsLoaded)
			{
				// Seeds an unknown ratio from the current Width and the previous height, e.g.
				// Width 120 with an old height of 80 gives 1.5. A zero old height would make the
				// ratio infinite, so that case is skipped.
				if ((double.IsNaN(node.ResizeRatio)) && (!oldHeightValue.Equals(0)))
				{
					node.ResizeRatio = node.Width / oldHeightValue;
				}

				// Example: ratio 1.5 and a new height of 100 set Width to 150. That write enters
				// WidthPropertyChanged, which sees _coerceFlag, takes its else branch and clears
				// the flag, so Height is not written back.
				if (maintainAspectRatio && node.MaintainAspectRatio && (!node._coerceFlag))
				{
					node._coerceFlag = true;
					node.Width = node.ResizeRatio * newHeightValue;
				}
				else
				{
					node._coerceFlag = false;
				}
				
				// A height of zero collapses the width to zero as well when the ratio is locked,
				// since ResizeRatio * 0 would otherwise depend on the flag state.
				if ((newHeightValue.Equals(0)) && ((maintainAspectRatio) && (node.MaintainAspectRatio)))
				{
					node.Width = 0;
				}
			}

			if (null != node.Diagram)
			{
				// For a node whose IsInView is false and was set from a non-default source, Bounds
				// takes the new height here directly instead of coming from
				// NodePresenter_SizeChanged.
				if (!node.IsInView && DependencyPropertyHelper.GetValueSource(node, DiagramItem.IsInViewProperty).BaseValueSource != BaseValueSource.Default)
				{
					node.Bounds = new Rect(node.Position, new Size(node.Bounds.Width, newHeightValue));
				}

				// Every height change inside a diagram is recorded for undo, including ones made
				// by the aspect-ratio coercion above.
				node.Diagram.AddUndoPropertyChange(d, e);
			}

		}

		/// <summary>
		/// Mirror of HeightPropertyChanged for width changes: seeds the ratio, coerces Height,
		/// collapses to zero, updates Bounds for out-of-view nodes and records undo.
		/// </summary>
		private static void WidthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramNode node = (DiagramNode)d;
			double newWidthValue = (double)e.NewValue;
			double oldWidthValue = (double)e.OldValue;

			bool maintainAspectRatio = DependencyPropertyHelper.GetValueSource(node, MaintainAspectRatioProperty).BaseValueSource != BaseValueSource.Default;

			if (node.IsLoaded)
			{
				if ((double.IsNaN(node.ResizeRatio)) && (!oldWidthValue.Equals(0)))
				{
					// Seeds an unknown ratio from the previous width and current Height, e.g. old
					// width 120 and Height 80 give 1.5.
					node.ResizeRatio = oldWidthValue / node.Height;
				}

				if (maintainAspectRatio && node.MaintainAspectRatio && (!node._coerceFlag))
				{
					node._coerceFlag = true;
					// Example: ratio 1.5 and a new width of 180 set Height to 120; the resulting
					// Height callback clears _coerceFlag instead of writing Width again.
					node.Height = newWidthValue / node.ResizeRatio;
				}
				else
				{
					node._coerceFlag = false;
				}

				if ((newWidthValue.Equals(0)) && ((maintainAspectRatio) && (node.MaintainAspectRatio)))
				{
					node.Height = 0;
				}
			}

			if (null != node.Diagram)
			{
				if (!node.IsInView && DependencyPropertyHelper.GetValueSource(node, DiagramItem.IsInViewProperty).BaseValueSource != BaseValueSource.Default)
				{
					node.Bounds = new Rect(node.Position,new Size (newWidthValue,node.Bounds.Height));
				}

				node.Diagram.AddUndoPropertyChange(d, e);
			}
		}		

		/// <summary>
		/// Chooses where a connection without a usable named point meets this node. The candidates
		/// are measured against the position of the connection's other end. The connection point
		/// nearest that position wins. With no connection points, the midpoint of the bounds side
		/// that faces the other end is used.
		/// </summary>
		private Point GetClosestConnectionPoint(DiagramConnection connection, DiagramConnectionHandleType handleType)
		{
			Point center = Bounds.GetCenter();

			double width = Bounds.Width;
			double height = Bounds.Height;

			bool end = handleType == DiagramConnectionHandleType.End;
			// We need to find the other node.
			Point otherNodePoint = end ? connection.StartPosition : connection.EndPosition;
			// The other end's position can be NaN while a connection is still being drawn; the
			// other node's center is used then, and with no other node the top-left Position of
			// this node is returned.
			if (Double.IsNaN(otherNodePoint.X) || Double.IsNaN(otherNodePoint.Y))
			{
				// when the connection is dragged by a connection point, and the connection point's owner node
				// does not have any connection points, the connection end position is not properly initialized
				var node = end ? connection.StartNode : connection.EndNode;
				if (node != null) otherNodePoint = node.Bounds.GetCenter();
				else return this.Position;
			}

			// Angle from this node's center to the other end, in the degree form that
			// GetPointOnBoundsRectangle splits into four 90-degree sectors.
			double nodesAngle = MathUtil.Degrees(center.GetAngleTo(otherNodePoint));

			Point closestPoint = new Point(double.NaN, double.NaN);
			// Starting at MaxValue lets the first point always win. The strict comparison keeps
			// the earliest of several equally distant points.
			double closestLength = double.MaxValue; 

			if (ConnectionPoints != null)
				foreach (DiagramConnectionPoint dcp in ConnectionPoints)
				{
					// Each normalized point is mapped to diagram coordinates, e.g. (1, 0.5) on a
					// 120 x 80 node at (10, 20) with no stroke gives (130, 60).
					Point currentPoint = CalculateAbsolutePoint(dcp.Position);
					double lengthToDcp = otherNodePoint.GetSegmentLength(currentPoint);

					if (lengthToDcp < closestLength)
					{
						closestLength = lengthToDcp;
						closestPoint = currentPoint;
					}
				}

			if (!Double.IsNaN(closestPoint.X))
			{
				// if there is a ConnectionPoint that is closer to connection than the calculated point
				// the connection port is that connection point:
				return closestPoint;
			}
			else
			{
				// Otherwise, the connection port is inferred from the other node's position, 
				// and current nodes position and its bounds:
				return GetPointOnBoundsRectangle(width, height, center, nodesAngle);
			}

		}

		/// <summary>
		/// Maps the angle to the midpoint of one side of the bounds: (315, 360] or [0, 45] gives
		/// the right side, (45, 135] the bottom, (135, 225] the left, and any other value the top.
		/// For example, another node directly to the right gives an angle of 0 and returns
		/// (Position.X + width, center.Y).
		/// </summary>
		private Point GetPointOnBoundsRectangle(double width, double height, Point center, double angle)
		{
			if ((angle > 315 && angle <= 360) || (angle >= 0 && angle <= 45))
			{
				return new Point(Position.X + width, center.Y);
			}
			else if (angle > 45 && angle <= 135)
			{
				return new Point(center.X, Position.Y + height);
			}
			else if (angle > 135 && angle <= 225)
			{
				return new Point(Position.X, center.Y);
			}
			else
			{
				return new Point(center.X, Position.Y);

			}
		}
		#endregion

		#region Synchronization of the ID

		/// <summary>
		/// Registers the node under its current Key with the diagram and, when there was a previous
		/// key, asks the diagram to move the node's entry from it. Called with null when the node
		/// joins a diagram.
		/// </summary>
		private void SynchronizeID(Object oldValue)
		{
			if (this.Diagram == null) return;

			if ( Key != null ) Diagram.RegisterNode(this);

			if ( oldValue != null ) Diagram.SynchronizeNodeKey(oldValue, this);
		}
		#endregion

		#region EventHandlers
		/// <summary>
		/// Copies content-related property changes onto the content panel. Before the template is
		/// applied the panel is null and changes are ignored; ApplyContentPanelProperties catches
		/// up with all current values once AttachContent builds the panel.
		/// </summary>
		private void NodeItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (_diagramItemContentPanel == null) return;

			switch (e.PropertyName)
			{
				case LeftContentOffsetPropertyName:
					_diagramItemContentPanel.LeftContentOffset = LeftContentOffset;
					break;
				case RightContentOffsetPropertyName:
					_diagramItemContentPanel.RightContentOffset = RightContentOffset;
					break;
				case VerticalContentAlignmentPropertyName:
					_diagramItemContentPanel.VerticalAlignment = VerticalContentAlignment;
					break;
				case HorizontalContentAlignmentPropertyName:
					_diagramItemContentPanel.HorizontalAlignment = HorizontalContentAlignment;
					break;
				case ContentLayoutBehaviorPropertyName:
					_diagramItemContentPanel.ContentLayoutBehavior = ContentLayoutBehavior;
					break;
			}
		}

		private void Node_Loaded(object sender, RoutedEventArgs e)
		{
			// Uses the Width and Height property values, not the actual size. If either is NaN
			// (auto-sized), the quotient is NaN, the setter ignores it, and the getter later
			// derives the ratio from the actual size.
			ResizeRatio = (double)GetValue(WidthProperty) / (double)GetValue(HeightProperty);
		}

		private void NodePresenter_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Keeps Bounds matching the rendered size at the current position, which in turn
			// drives OnBoundsChanged.
			Bounds = new Rect(Position.X, Position.Y, ActualWidth, ActualHeight);
		}

		/// <summary>
		/// Removes all current presenters and, only in ShowAll mode, recreates one for each
		/// connection point.
		/// </summary>
		private void RefreshConnectionPointPresenters()
		{
			if (_connectorPointControls.Count > 0) HideConnectionPointPresenters();
			if (Diagram != null && Diagram.ConnectionPointsDisplayMode == ConnectionPointsDisplayMode.ShowAll)
				ShowConnectionPointPresenters();
		}
		
		/// <summary>
		/// Requires Diagram and its view's ConnectionPointsLayer to be non-null; removes the
		/// presenter from the layer and from the tracking list.
		/// </summary>
		private void HideConnectionPointPresenter(DiagramConnectionPointPresenter dcpp)
		{
			Diagram.View.ConnectionPointsLayer.Children.Remove(dcpp);
			_connectorPointControls.Remove(dcpp);
		}

		/// <summary>
		/// Creates a presenter bound to this node and point, adds it to the layer and the tracking
		/// list, and measures it so its DesiredSize is known before it is centered on the point.
		/// </summary>
		private void ShowConnectionPointPresenter(DiagramConnectionPoint point)
		{
			Canvas canvas = Diagram.View.ConnectionPointsLayer;

			var presenter = new DiagramConnectionPointPresenter();
			presenter.Node = this;
			presenter.ConnectionPoint = point;

			canvas.Children.Add(presenter);
			_connectorPointControls.Add(presenter);

			presenter.Measure(s_infiniteSize);
			UpdateConnectionPointPresenter(presenter);
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Called after the template child elements have been isntantiated.
		/// </summary>
		public override void OnApplyTemplate()
		{
			// Template parts are looked up by name. The resolve steps run after the lookup because
			// ResolveNodeGeometry needs the shape panel and the template's geometry resources.
			// AttachContent needs ContentPanel.
			_shapePanel = (Panel)this.GetTemplateChild("ShapePanel");
			EditPanel = (Panel)this.GetTemplateChild("EditPanel");
			ContentPanel = (Panel)this.GetTemplateChild("ContentPanel");

			ResolveNodeProperties();

			AttachContent();

			base.OnApplyTemplate();
		}

		/// <summary>
		/// When dragging is allowed and the connector tool is active, a press on the node starts
		/// drawing a new connection from it. The point is converted to diagram coordinates, and
		/// Ctrl is passed on to BeginDrag. All other cases use the base drag behavior.
		/// </summary>
		protected override bool InitiateDrag(Point mouseDownPoint)
		{
			if (Diagram != null && Diagram.DefaultDragInteraction != DiagramInteraction.None && Diagram.Tool == DiagramTool.Connector)
			{
				mouseDownPoint = this.TransformToVisual(Diagram).Transform(mouseDownPoint);
				var dragController = new ConnectionDrawingController(Diagram, mouseDownPoint, this);
				Diagram.EditHelper.BeginDrag((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control, dragController);
				return true;
			}
			return base.InitiateDrag(mouseDownPoint);
		}

		#endregion

		#region Internal

		/// <summary>
		/// Gets the bounds property with a spacing
		/// </summary>
		internal Rect BoundsWithSpacing
		{
			// Bounds grown by 10.0 through RectUtil.Inflate.
			get { return RectUtil.Inflate(Bounds, 10.0); }
		}

		internal DiagramNodeMovingInfo MovingInfo { get; set; }
		internal DiagramNodeResizingInfo ResizingInfo { get; set; }

		internal bool HasConnectionPointPresenters
		{
			get { return _connectorPointControls.Count > 0; }
		}

		/// <summary>
		/// Applies shape-based aspect-ratio locking only while MaintainAspectRatio still comes from
		/// its default. Square, Circle and Rhombus get true and every other shape gets false.
		/// </summary>
		internal void ResolveMaintainAspectRatio()
		{
			var vs = DependencyPropertyHelper.GetValueSource(this, MaintainAspectRatioProperty);
			if (vs.BaseValueSource == BaseValueSource.Default)
			{
				switch (ShapeType)
				{
						// "MaintainAspectRatio" is requred for these
					case DiagramShapeType.Square:
					case DiagramShapeType.Circle:
					case DiagramShapeType.Rhombus:
					
						MaintainAspectRatio = true;
						break;

					default:

					MaintainAspectRatio = false;
					break;
				}
			}
		}

		/// <summary>
		/// Applies the shape-based default size. Width and Height are each written only while they
		/// still come from their defaults, so a user-set dimension is kept. Using SetCurrentValue
		/// keeps their value source unchanged, so a later shape change can resize them again.
		/// </summary>
		internal void ResolveNodeSize()
		{
			var node = this;
			bool widthFlag = false;
			bool heightFlag = false;

			ValueSource widthSource = DependencyPropertyHelper.GetValueSource(this, WidthProperty);
			ValueSource heightSource = DependencyPropertyHelper.GetValueSource(this, HeightProperty);

			var size = OnResolveNodeSize(node);
			// Size.Empty (custom geometry or ShapeType None) leaves both dimensions unchanged.
			if (!size.IsEmpty)
			{
				if (!widthFlag && widthSource.BaseValueSource == BaseValueSource.Default)
				{
					SetCurrentValue(WidthProperty, size.Width);
				}
				if (!heightFlag && heightSource.BaseValueSource == BaseValueSource.Default)
				{
					SetCurrentValue(HeightProperty, size.Height);
				}
			}
		}

		internal void ResolveNodeContentLayout()
		{
			OnResolveNodeContentLayout();
		}

		/// <summary>
		/// Stores the resolved geometry as ActualGeometry even before the template exists. Once the
		/// shape panel is available, it displays the geometry in a Path. For ShapeType None or a
		/// null geometry the existing Path is not touched.
		/// </summary>
		internal void ResolveNodeGeometry()
		{
			var geometry = OnResolveNodeGeometry();
			this.ActualGeometry = geometry;
			var node = this;
			if (_shapePanel == null) return;

			if (node.ShapeType != DiagramShapeType.None && node.ActualGeometry != null)
			{
				// A Path is created on first use and inserted at index 0 so it sits behind the
				// panel's other children; Stretch.Fill scales the geometry to the node's size.
				if (!_shapePanel.Children.Contains(ShapePath))
				{
					this.ShapePath = new Path { Stretch = Stretch.Fill };
					_shapePanel.Children.Insert(0, ShapePath);
				}
				ShapePath.Data = ActualGeometry;

				this.InitializeShapePath();
			}
		}

		internal DataTemplate ResolveNodeTemplate()
		{
			return ResolveContentTemplate();
		}

		internal void ResolveNodeLayout()
		{
		}

		/// <summary>
		/// Adds default connection points only when there is no custom Geometry and the collection
		/// exists and is empty, so user-defined or previously added points are never duplicated or
		/// replaced. Positions are normalized to the node's bounds, with (0,0) at the top left and
		/// (1,1) at the bottom right.
		/// </summary>
		internal void ResolveConnectionPoints()
		{
			if (Geometry != null ||
				ConnectionPoints == null ||
				ConnectionPoints.Count > 0) return;

			var shapeType = ShapeType;
			if (shapeType == DiagramShapeType.None) return;

			switch (ShapeType)
			{
				// normalized edge points for default shape types
				case DiagramShapeType.Rectangle:
				case DiagramShapeType.RoundedRectangle:
				case DiagramShapeType.Square:
				case DiagramShapeType.Ellipse:
				case DiagramShapeType.Circle:
				case DiagramShapeType.Rhombus:
				case DiagramShapeType.Cross:
				case DiagramShapeType.ThinCross:
					ConnectionPoints.Add(new DiagramConnectionPoint("Left", new Point(0, .5)));
					ConnectionPoints.Add(new DiagramConnectionPoint("Top", new Point(.5, 0)));
					ConnectionPoints.Add(new DiagramConnectionPoint("Right", new Point(1, .5)));
					ConnectionPoints.Add(new DiagramConnectionPoint("Bottom", new Point(.5, 1)));
					break;

				case DiagramShapeType.Triangle:
					ConnectionPoints.Add(new DiagramConnectionPoint("BottomLeft", new Point(0, 1)));
					ConnectionPoints.Add(new DiagramConnectionPoint("Top", new Point(.5, 0)));
					ConnectionPoints.Add(new DiagramConnectionPoint("BottomRight", new Point(1, 1)));
					break;

				case DiagramShapeType.RightTriangle:
					ConnectionPoints.Add(new DiagramConnectionPoint("BottomLeft", new Point(0, 1)));
					ConnectionPoints.Add(new DiagramConnectionPoint("TopLeft", new Point(0, 0)));
					ConnectionPoints.Add(new DiagramConnectionPoint("BottomRight", new Point(1, 1)));
					break;

				case DiagramShapeType.RightTriangleMirrored:
					ConnectionPoints.Add(new DiagramConnectionPoint("BottomLeft", new Point(0, 1)));
					ConnectionPoints.Add(new DiagramConnectionPoint("TopRight", new Point(1, 0)));
					ConnectionPoints.Add(new DiagramConnectionPoint("BottomRight", new Point(1, 1)));
					break;

				case DiagramShapeType.Hexagon:
					ConnectionPoints.Add(new DiagramConnectionPoint("TopLeft", new Point(.25, 0)));
					ConnectionPoints.Add(new DiagramConnectionPoint("TopRight", new Point(.75, 0)));
					ConnectionPoints.Add(new DiagramConnectionPoint("Left", new Point(0, .5)));
					ConnectionPoints.Add(new DiagramConnectionPoint("Right", new Point(1, .5)));
					ConnectionPoints.Add(new DiagramConnectionPoint("BottomLeft", new Point(.25, 1)));
					ConnectionPoints.Add(new DiagramConnectionPoint("BottomRight", new Point(.75, 1)));
					break;

				case DiagramShapeType.Pentagon:
					ConnectionPoints.Add(new DiagramConnectionPoint("Top", new Point(.5, 0)));
					ConnectionPoints.Add(new DiagramConnectionPoint("Left", new Point(0, .4)));
					ConnectionPoints.Add(new DiagramConnectionPoint("Right", new Point(1, .4)));
					ConnectionPoints.Add(new DiagramConnectionPoint("BottomLeft", new Point(.2, 1)));
					ConnectionPoints.Add(new DiagramConnectionPoint("BottomRight", new Point(.8, 1)));
					break;

				case DiagramShapeType.Heptagon:
					ConnectionPoints.Add(new DiagramConnectionPoint("Top", new Point(.5, 0)));
					ConnectionPoints.Add(new DiagramConnectionPoint("MiddleTopRight", new Point(.9, .19)));
					ConnectionPoints.Add(new DiagramConnectionPoint("MiddleBottomRight", new Point(1, .62)));
					ConnectionPoints.Add(new DiagramConnectionPoint("BottomRight", new Point(.73, 1)));
					ConnectionPoints.Add(new DiagramConnectionPoint("BottomLeft", new Point(.27, 1)));
					ConnectionPoints.Add(new DiagramConnectionPoint("MiddleBottomLeft", new Point(0, .62)));
					ConnectionPoints.Add(new DiagramConnectionPoint("MiddleTopLeft", new Point(.1, .19)));
					break;

				case DiagramShapeType.Octagon:
					ConnectionPoints.Add(new DiagramConnectionPoint("TopLeft", new Point(.3, 0)));
					ConnectionPoints.Add(new DiagramConnectionPoint("TopRight", new Point(.7, 0)));
					ConnectionPoints.Add(new DiagramConnectionPoint("MiddleTopRight", new Point(1, .3)));
					ConnectionPoints.Add(new DiagramConnectionPoint("MiddleBottomRight", new Point(1, .7)));
					ConnectionPoints.Add(new DiagramConnectionPoint("BottomRight", new Point(.7, 1)));
					ConnectionPoints.Add(new DiagramConnectionPoint("BottomLeft", new Point(.3, 1)));
					ConnectionPoints.Add(new DiagramConnectionPoint("MiddleBottomLeft", new Point(0, .7)));
					ConnectionPoints.Add(new DiagramConnectionPoint("MiddleTopLeft", new Point(0, .3)));
					break;

				case DiagramShapeType.Chevron:
					// The chevron's top and bottom points sit a quarter of the way across, at x =
					// 0.25; its right point is the tip at (1, 0.5).
					ConnectionPoints.Add(new DiagramConnectionPoint("Top", new Point(.25, 0)));
					ConnectionPoints.Add(new DiagramConnectionPoint("Right", new Point(1, .5)));
					ConnectionPoints.Add(new DiagramConnectionPoint("Bottom", new Point(.25, 1)));
					break;

				// default no-op for all other shape types, including undefined ones
			}
		}
		#endregion

		#region Protected

		#region Methods

		/// <summary>
		/// Adds presenters only when a diagram, a layer and at least one point exist. It does
		/// nothing when the presenter count already equals the point count, so repeated calls do
		/// not stack duplicate presenters.
		/// </summary>
		protected internal override void ShowConnectionPointPresenters()
		{
			if (this.Diagram == null ||
				this.Diagram.View.ConnectionPointsLayer == null ||
				this.ConnectionPoints == null ||
				this.ConnectionPoints.Count < 1 ||
				this._connectorPointControls.Count == this.ConnectionPoints.Count)
				return;

			foreach (DiagramConnectionPoint IterationConnectionPoint in this.ConnectionPoints)
				this.ShowConnectionPointPresenter(IterationConnectionPoint);
		}

		/// <summary>
		/// Re-centers every existing presenter on its point, e.g. after the node's bounds or the
		/// viewport change.
		/// </summary>
		protected internal override void UpdateConnectionPointPresenters()
		{
			if (this.Diagram == null ||
				this.Diagram.View.ConnectionPointsLayer == null ||
				this._connectorPointControls.Count == 0)
				return;

			foreach (DiagramConnectionPointPresenter presenter in _connectorPointControls)
				UpdateConnectionPointPresenter(presenter);
		}

		/// <summary>
		/// Centers a presenter on its point in viewport coordinates: with the point at viewport
		/// (200, 100) and a 10 x 10 desired size, Left is 195 and Top is 95.
		/// </summary>
		protected virtual void UpdateConnectionPointPresenter(DiagramConnectionPointPresenter presenter)
		{
			Point position = CalculateAbsolutePoint(presenter.ConnectionPoint.Position);
			position = Diagram.WorldToViewport(position);
			Canvas.SetLeft(presenter, position.X - presenter.DesiredSize.Width / 2);
			Canvas.SetTop(presenter, position.Y - presenter.DesiredSize.Height / 2);
		}

		/// <summary>
		/// Marks the first shown presenter whose point has this name; does nothing when no
		/// presenter for it is currently shown.
		/// </summary>
		protected internal virtual void HighlightConnectionPoint(String name)
		{
			DiagramConnectionPointPresenter presenter = _connectorPointControls.FirstOrDefault(cpc => cpc.ConnectionPoint.Name == name);
			if (presenter != null)
			{
				presenter.IsHighlighted = true;
			}
		}

		protected internal virtual void UnhighlightConnectionPoint(String name)
		{
			DiagramConnectionPointPresenter presenter = _connectorPointControls.FirstOrDefault(cpc => cpc.ConnectionPoint.Name == name);
			if (presenter != null)
			{
				presenter.IsHighlighted = false;
			}
		}

		/// <summary>
		/// Returns calculated size of the node.
		/// </summary>
		/// <param name="node">The current diagram node.</param>
		/// <returns>The size of the node.</returns>
		protected virtual Size OnResolveNodeSize(DiagramNode node)
		{
			if (node.Geometry != null) return Size.Empty;
			switch (node.ShapeType)
			{
				case DiagramShapeType.None:
					return Size.Empty;
				
				// 3:2
				case DiagramShapeType.Rectangle:
				case DiagramShapeType.RoundedRectangle:
				case DiagramShapeType.Ellipse:
				case DiagramShapeType.RightTriangle:
				case DiagramShapeType.RightTriangleMirrored:
					return new Size(RectWidthToHeightRatio * UniformHeight, UniformHeight);

				// 1.15:1
				case DiagramShapeType.Hexagon:
					return new Size(HexagonWidthToHeightRatio * UniformHeight, UniformHeight);

				// 1.05:1
				case DiagramShapeType.Pentagon:
					return new Size(PentagonWidthToHeightRatio * UniformHeight, UniformHeight);

				// square:
				default:
					return new Size(UniformHeight, UniformHeight);
			}
		}

		/// <summary>
		/// For built-in shapes only, fills in content placement for any value still at its default.
		/// Triangles bottom-align content, ShapeType None stretches it, and other shapes center it.
		/// A chevron right-aligns content. Right triangles get a 0.5 right or left offset on the
		/// side where the shape narrows.
		/// </summary>
		protected virtual void OnResolveNodeContentLayout()
		{
			if (this.Geometry == null)
			{
				if(DependencyPropertyHelper.GetValueSource(this, VerticalContentAlignmentProperty).BaseValueSource == BaseValueSource.Default)
				{
					switch(this.ShapeType)
					{
						case DiagramShapeType.Triangle:
						case DiagramShapeType.RightTriangle:
						case DiagramShapeType.RightTriangleMirrored:
							this.VerticalContentAlignment = VerticalAlignment.Bottom;
							break;
						case DiagramShapeType.None:
							this.VerticalContentAlignment = VerticalAlignment.Stretch;
							break;
						default:
							this.VerticalContentAlignment = VerticalAlignment.Center;
							break;
					}
				}

				if (this.ShapeType == DiagramShapeType.Chevron)
				{
					if (DependencyPropertyHelper.GetValueSource(this, HorizontalContentAlignmentProperty).BaseValueSource == BaseValueSource.Default)
					{
						this.HorizontalContentAlignment = HorizontalAlignment.Right;
					}
				}

				if (this.ShapeType == DiagramShapeType.RightTriangle)
				{
					if (DependencyPropertyHelper.GetValueSource(this, RightContentOffsetProperty).BaseValueSource == BaseValueSource.Default)
					{
						this.RightContentOffset = 0.5;
					}
				}

				if (this.ShapeType == DiagramShapeType.RightTriangleMirrored)
				{
					if (DependencyPropertyHelper.GetValueSource(this, LeftContentOffsetProperty).BaseValueSource == BaseValueSource.Default)
					{
						this.LeftContentOffset = 0.5;
					}
				}
			}
		}

		/// <summary>
		/// An explicit Geometry always wins. Otherwise the geometry comes from the template's
		/// resources by shape, so the template must already be applied. ShapeType None or any
		/// unlisted shape gives null.
		/// </summary>
		protected virtual Geometry OnResolveNodeGeometry()
		{
			if (this.Geometry != null) return this.Geometry;

			Geometry geometry = null;
			switch (ShapeType)
			{
				case DiagramShapeType.Ellipse:
				case DiagramShapeType.Circle:
					geometry = (Geometry)Template.Resources["EllipseNodeGeometry"];
					break;
				case DiagramShapeType.Rectangle:
				case DiagramShapeType.Square:
					geometry = (Geometry)Template.Resources["RectangleNodeGeometry"];
					break;
				case DiagramShapeType.RoundedRectangle:
					geometry = (Geometry)Template.Resources["RoundedRectangleNodeGeometry"];
					break;
				case DiagramShapeType.Rhombus:
					geometry = (Geometry)Template.Resources["RhombusNodeGeometry"];
					break;
				case DiagramShapeType.Triangle:
					geometry = (Geometry)Template.Resources["TriangeNodeGeometry"];
					break;
				case DiagramShapeType.RightTriangle:
					geometry = (Geometry)Template.Resources["RightTriangeNodeGeometry"];
					break;
				case DiagramShapeType.RightTriangleMirrored:
					geometry = (Geometry)Template.Resources["RightTriangeMirroredNodeGeometry"];
					break;
				case DiagramShapeType.Octagon:
					geometry = (Geometry)Template.Resources["OctagonNodeGeometry"];
					break;
				case DiagramShapeType.Chevron:
					geometry = (Geometry)Template.Resources["ChevronNodeGeometry"];
					break;
				case DiagramShapeType.Hexagon:
					geometry = (Geometry)Template.Resources["HexagonNodeGeometry"];
					break;
				case DiagramShapeType.Pentagon:
					geometry = (Geometry)Template.Resources["PentagonNodeGeometry"];
					break;
				case DiagramShapeType.Heptagon:
					geometry = (Geometry)Template.Resources["HeptagonNodeGeometry"];
					break;
				case DiagramShapeType.Cross:
					geometry = (Geometry)Template.Resources["CrossNodeGeometry"];
					break;
				case DiagramShapeType.ThinCross:
					geometry = (Geometry)Template.Resources["ThinCrossNodeGeometry"];
					break;
			}

			return geometry;
		}

		/// <summary>
		/// Called when a connection point changes. Incoming connections bound to the point by name
		/// get a new end position, and outgoing ones a new start position. When the point's
		/// Position changed on a loaded node, its presenter is removed and recreated at the new
		/// place.
		/// </summary>
		internal void OnConnectionPointUpdated(DiagramConnectionPoint point, String propertyName)
		{
			if (IncomingConnections != null && IncomingConnections.Count > 0)
			{
				foreach (DiagramConnection connection in IncomingConnections)
				{
					if (connection.EndNodeConnectionPointName == point.Name)
						SetConnectionEndPositionSilently(connection);
				}
			}

			if (OutgoingConnections != null && OutgoingConnections.Count > 0)
			{
				foreach (DiagramConnection connection in OutgoingConnections.Where(c => c.StartNodeConnectionPointName == point.Name))
				{
					if (connection.StartNodeConnectionPointName == point.Name)
						SetConnectionStartPositionSilently(connection);
				}
			}

			if (this.IsLoaded && propertyName == PositionPropertyName
				&& this.Diagram != null && this.Diagram.View.ConnectionPointsLayer != null)
			{
				if (_connectorPointControls != null)
				{
					DiagramConnectionPointPresenter cpp = _connectorPointControls.FirstOrDefault(cpp2 => cpp2.ConnectionPoint == point);
					if (cpp != null)
					{
						HideConnectionPointPresenter(cpp);
						ShowConnectionPointPresenter(point);
					}
				}
			}
		}
		#endregion

		#endregion

		#region Internal Protected

		#region Methods

		/// <summary>
		/// Convenience overload that also copies content.
		/// </summary>
		protected internal static void CloneDiagramNodeProperties(DiagramNode original, DiagramNode clone)
		{
			CloneDiagramNodeProperties(original, clone, true);
		}

		/// <summary>
		/// Copies the item-level properties and then each node-level dependency property from
		/// original to clone. ResizeRatio is a plain field, so it is copied directly last; the
		/// setter ignores it when it is NaN or infinite.
		/// </summary>
		protected internal static void CloneDiagramNodeProperties(DiagramNode original, DiagramNode clone, bool cloneContent)
		{

			DiagramNode.CloneDiagramItemProperties(original, clone, cloneContent);
			CloneDependencyProperty(original, clone, ShapeTypeProperty);
			CloneDependencyProperty(original, clone, GeometryProperty);
			CloneDependencyProperty(original, clone, PositionProperty);

			CloneDependencyProperty(original, clone, WidthProperty);
			CloneDependencyProperty(original, clone, HeightProperty);
			
			CloneDependencyProperty(original, clone, VerticalContentAlignmentProperty);
			CloneDependencyProperty(original, clone, HorizontalContentAlignmentProperty);
			
			CloneDependencyProperty(original, clone, ContentLayoutBehaviorProperty);
			CloneDependencyProperty(original, clone, LeftContentOffsetProperty);
			CloneDependencyProperty(original, clone, RightContentOffsetProperty);

			CloneDependencyProperty(original, clone, ConnectionPointsProperty);

			CloneDependencyProperty(original, clone, MaintainAspectRatioProperty);
			clone.ResizeRatio = original.ResizeRatio;
		}
		/// <summary>
		/// Joining a diagram registers the node's current Key with it.
		/// </summary>
		protected override void OnDiagramChanged(XamDiagram oldValue, XamDiagram newValue)
		{
			base.OnDiagramChanged(oldValue, newValue);

			SynchronizeID(null);
		}
		/// <summary>
		/// Every bounds change recomputes the ends of all attached connections, re-centers
		/// connection-point presenters and, unless the node is being edited, refreshes the
		/// diagram's handles.
		/// </summary>
		protected override void OnBoundsChanged(Rect oldValue, Rect newValue)
		{
			base.OnBoundsChanged(oldValue, newValue);

			UpdateConnectionsPoints();
			UpdateConnectionPointPresenters();
			if (this.Diagram != null && !this.IsInEditMode)
			{
				Diagram.UpdateHandles();
			}
		}

		/// <summary>
		/// Maps a normalized point into the bounds after deflating them by half the stroke
		/// thickness; the result is relative to the deflated rectangle's origin, not yet offset by
		/// Position. A NaN stroke counts as 0.
		/// </summary>
		protected internal Point CalculateAbsolutePointInBounds(Point relativePoint)
		{
			double sw = Double.IsNaN(StrokeThickness) ? 0 : StrokeThickness;

			//Reduce the bounds by stroke, because the point (0,0) of the geometry belongs to the shape's position.
			Rect bounds = RectUtil.Deflate(Bounds, new Thickness(sw / 2));

			return new Point(bounds.Width * relativePoint.X, bounds.Height * relativePoint.Y);
		}

		/// <summary>
		/// Adds Position plus half the stroke to the in-bounds point, so the point lands inside the
		/// stroked outline of the shape. With no stroke, a node at (10, 20) of size 120 x 80 maps
		/// (1, 0.5) to (130, 60).
		/// </summary>
		protected internal Point CalculateAbsolutePoint(Point relativePoint)
		{
			double sw = Double.IsNaN(StrokeThickness) ? 0 : StrokeThickness;

			//Reduce the bounds by stroke, because the point (0,0) of the geometry belongs to the shape's position.
			Point point = CalculateAbsolutePointInBounds(relativePoint);

			return new Point(Position.X + (sw / 2) + point.X, Position.Y + (sw / 2) + point.Y);
		}

		/// <summary>
		/// The connection lists do not check for duplicates; each Add appends and each Remove
		/// removes one occurrence.
		/// </summary>
		protected internal void AddIncomingConnection(DiagramConnection connection)
		{
			_incommingConnections.Add(connection);
		}

		protected internal void AddOutgoingConnection(DiagramConnection connection)
		{
			_outgoingConnections.Add(connection);
		}


		protected internal void RemoveIncomingConnection(DiagramConnection connection)
		{
			_incommingConnections.Remove(connection);
		}

		protected internal void RemoveOutgoingConnection(DiagramConnection connection)
		{
			_outgoingConnections.Remove(connection);
		}

		/// <summary>
		/// A non-empty name that matches a connection point pins the connection to that point,
		/// using the first match. An empty or unknown name falls back to the point nearest the
		/// other end.
		/// </summary>
		protected internal virtual Point GetConnectionPoint(DiagramConnection connection, String connectionPointName, DiagramConnectionHandleType handleType)
		{
			if (!String.IsNullOrEmpty(connectionPointName) && ConnectionPoints != null)
			{
				var point = ConnectionPoints.FirstOrDefault(cp => cp.Name == connectionPointName);
				if (point != null)
				{
					return CalculateAbsolutePoint(point.Position);
				}
			}
			return GetClosestConnectionPoint(connection, handleType);
		}
		#endregion
		#endregion

		#region Internal
		/// <summary>
		/// Removes the key registration and detaches the node from its diagram; Diagram must still
		/// be set when Key is non-null.
		/// </summary>
		internal override void Unregister()
		{
			if (Key != null) Diagram.UnregisterNode(Key);
			Diagram = null;
		}

		#region Methods

		/// <summary>
		/// Without a diagram or layer nothing is removed and the tracking list is kept; otherwise
		/// every presenter leaves the layer and the list is emptied.
		/// </summary>
		protected internal override void HideConnectionPointPresenters()
		{
			if (this.Diagram == null || this.Diagram.View.ConnectionPointsLayer == null)
			{
				return;
			}

			var canvas = this.Diagram.View.ConnectionPointsLayer;
			foreach (var presenter in _connectorPointControls)
			{
				canvas.Children.Remove(presenter);
			}
			_connectorPointControls.Clear();
		}

		#endregion

		#endregion

		#region Methods

		#region Private

		/// <summary>
		/// Builds a new content presenter and content panel each time the template is applied and
		/// places them in the template's ContentPanel. It then pushes the current content settings
		/// onto them, since changes made before this point were not forwarded.
		/// </summary>
		private void AttachContent()
		{
			ContentPresenter = new DiagramItemContentPresenter();
			ContentPresenter.Content = Content;

			_diagramItemContentPanel = new DiagramItemContentPanel();
			_diagramItemContentPanel.Children.Add(ContentPresenter);
			ContentPanel.Children.Add(_diagramItemContentPanel);

			ApplyContentPanelProperties();
		}

		/// <summary>
		/// Drops the content presenter and panel references and empties ContentPanel.
		/// </summary>
		private void DetachContent()
		{
			ContentPresenter = null;
			_diagramItemContentPanel = null;
			ContentPanel.Children.Clear();
		}
		#endregion
		#region Internal
		/// <summary>
		/// Runs every shape-based resolve step in a fixed order: layout, aspect-ratio locking,
		/// geometry, content layout, size, then connection points.
		/// </summary>
		internal void ResolveNodeProperties()
		{
			ResolveNodeLayout();
			ResolveMaintainAspectRatio();
			ResolveNodeGeometry();
			ResolveNodeContentLayout();
			ResolveNodeSize();
			ResolveConnectionPoints();

		}

		internal void ApplyContentPanelProperties()
		{
			if (null == ContentPresenter) return;

			// The template is resolved even when the content panel is missing, so the content
			// shows with the right template either way.
			ContentPresenter.ContentTemplate = ResolveNodeTemplate();

			if (null == _diagramItemContentPanel) return;

			_diagramItemContentPanel.ContentLayoutBehavior = this.ContentLayoutBehavior;
			_diagramItemContentPanel.VerticalAlignment = this.VerticalContentAlignment;
			_diagramItemContentPanel.HorizontalAlignment = this.HorizontalContentAlignment;
			_diagramItemContentPanel.LeftContentOffset = this.LeftContentOffset;
			_diagramItemContentPanel.RightContentOffset = this.RightContentOffset;
			// A fixed horizontal margin of 3; CreateEditControls uses the same margin so the
			// editor lines up with the displayed content.
			_diagramItemContentPanel.Margin = new Thickness(3, 0, 3, 0);
		}
		#endregion

		#region Protected

		/// <summary>
		/// Refreshes the visual presenter so the new fill is shown.
		/// </summary>
		protected override void OnFillChanged(Brush oldValue, Brush newValue)
		{
			base.OnFillChanged(oldValue, newValue);
			UpdateVisualPresenter();
		}

		protected override AutomationPeer OnCreateAutomationPeer()
		{
			return new Infragistics.AutomationPeers.DiagramNodeAutomationPeer(this);
		}
		#endregion

		#region Internal Protected
		public override DiagramItem Clone()
		{
			return this.CloneNode(true);
		}

		public override DiagramItem Clone(bool cloneContent)
		{
			return this.CloneNode(cloneContent);
		}

		/// <summary>
		/// Creates a new DiagramNode and copies this node's node-level properties onto it, with or
		/// without content.
		/// </summary>
		private DiagramNode CloneNode(bool cloneContent)
		{
			
			DiagramNode newNode = new DiagramNode();
			DiagramNode.CloneDiagramNodeProperties(this, newNode, cloneContent);
			
			return newNode;
		}

		/// <summary>
		/// Shifts the node by the offsets through Position, which also updates Bounds, handles and
		/// undo. Presenters are hidden afterwards in any display mode other than ShowNone.
		/// </summary>
		public override void Move(double offsetX, double offsetY)
		{
		    double x = Position.X + offsetX;
		    double y = Position.Y + offsetY;
		    Position = new Point(x, y);

            // connection points would otherwise stay at the old position after moving the node
            if (this.Diagram != null && this.Diagram.ConnectionPointsDisplayMode != ConnectionPointsDisplayMode.ShowNone)
            {
                this.HideConnectionPointPresenters();
            }
		}

		/// <summary>
		/// Snapshot of the node for export: key, position, actual size, visibility, selection,
		/// shape, the resolved geometry and the text shown by the content.
		/// </summary>
		public override DiagramItemVisualData ExportViewShapes()
		{
			return new DiagramNodeVisualData(base.ExportViewShapes())
			{
				Key = this.Key,
				X = this.Position.X,
				Y = this.Position.Y,
				Width = this.ActualWidth,
				Height = this.ActualHeight,
				IsVisible = this.IsVisible,
				IsSelected = this.IsSelected,

				ShapeType = this.ShapeType,
				Geometry = AppearanceHelper.FromGeometry(this.ActualGeometry),

			    DisplayedMemberPathValue = this.GetDisplayedMemberPathValue()
			};
		}

	    /// <summary>
	    /// Walks a fixed visual-tree layout to find the displayed text. The path runs through the
	    /// first visual child Grid, that grid's second child Grid, and that grid's first child.
	    /// From there it takes the first visual child ContentPresenter and then its first child
	    /// TextBlock. Any missing or differently typed element yields null.
	    /// </summary>
	    private string GetDisplayedMemberPathValue()
	    {
	        if (VisualTreeHelper.GetChildrenCount(this) <= 0)
	        {
	            return null;
	        }

            var grid = VisualTreeHelper.GetChild(this, 0) as Grid;
            if (grid == null) return null;

            var innerGrid = grid.Children[1] as Grid;
	        if (innerGrid == null) return null;

            if (VisualTreeHelper.GetChildrenCount(innerGrid.Children[0]) <= 0)
            {
                return null;
            }
            var contentPresenter = VisualTreeHelper.GetChild(innerGrid.Children[0], 0) as ContentPresenter;
	        if (contentPresenter == null || VisualTreeHelper.GetChildrenCount(contentPresenter) <= 0)
	        {
	            return null;
	        }

	        var textBlock = VisualTreeHelper.GetChild(contentPresenter, 0) as TextBlock;
	        return textBlock != null ? textBlock.Text : null;
	    }

	    /// <summary>
	    /// Renders the node into a new DrawingVisual. With a resolved geometry, the filled and
	    /// stroked geometry is wrapped in a frozen DrawingBrush that paints the Bounds rectangle,
	    /// stretching the shape to the node's bounds. Without one, a plain rectangle is drawn with
	    /// the node's fill and stroke.
	    /// </summary>
	    internal override DrawingVisual GetDrawingVisual()
		{
			DrawingVisual drawingVisual = new DrawingVisual();
			DrawingContext drawingContext = drawingVisual.RenderOpen();
			if (ActualGeometry != null)
			{
				var bdrush = new DrawingBrush();
				bdrush.Drawing = new GeometryDrawing(this.Fill, new Pen(this.Stroke, this.StrokeThickness), this.ActualGeometry);
				bdrush.Freeze();
				
				drawingContext.DrawRectangle(bdrush,  null, Bounds);
			}
			else
			{
				drawingContext.DrawRectangle(Fill, new Pen(Stroke, StrokeThickness), Bounds);
			}

			drawingContext.Close();
			return drawingVisual;
		}


		/// <summary>
		/// Builds the in-place text editor. It uses a content panel configured like the displayed
		/// one, and a text box seeded with Content.ToString(), or an empty string for null content.
		/// The text box takes focus as soon as it loads and is stored as AdvancedTextBox.
		/// </summary>
		internal override void CreateEditControls()
		{
			DiagramItemContentPanel panel = new DiagramItemContentPanel()
			{
				ContentLayoutBehavior = this.ContentLayoutBehavior,
				VerticalAlignment = VerticalContentAlignment,
				LeftContentOffset = LeftContentOffset,
				RightContentOffset = RightContentOffset,
				Focusable = true,
				Margin = new Thickness(3, 0, 3, 0),
			};

			var textBox = new Primitives.AdvancedFocusTextBox()
			{
				Text = Content != null ? Content.ToString() : String.Empty,
				Margin = new Thickness(2),
				TextAlignment = TextAlignment.Center,
				Opacity = 0.82
			};

			textBox.Loaded += (obj, e) => textBox.Focus();

			AdvancedTextBox = textBox;

			panel.Children.Add(textBox);
			EditPanel.Children.Add(panel);
		}

		/// <summary>
		/// Creates the resize handles of the node.
		/// </summary>
		internal override void UpdateResizeHandles()
		{
			// Requires Diagram to be set; adds the node's resize handles to the handles layer.
			HandlesManager.AddResizeHandles(this, Diagram.View.HandlesLayer);
		}

		/// <summary>
		/// Recomputes both ends that touch this node: end positions for incoming connections and
		/// start positions for outgoing ones.
		/// </summary>
		internal void UpdateConnectionsPoints()
		{
			foreach (DiagramConnection connection in IncomingConnections)
				SetConnectionEndPositionSilently(connection);

			foreach (DiagramConnection connection in OutgoingConnections)
				SetConnectionStartPositionSilently(connection);
		}

		/// <summary>
		/// Moves one edge by offset. Top and Left also shift Position so the opposite edge stays
		/// put. For example, Y 50, Height 80 and offset 10 give Y 60 and Height 70. If the new size
		/// would be at or below MinSize the dimension becomes 0, while Position has already moved
		/// by the full offset.
		/// </summary>
		internal override void Resize(double offset, EdgeType handlePosition)
		{
			// On a loaded node, the next Width or Height callback sees this flag, skips the
			// aspect-ratio coercion and clears it. When Width or Height is NaN, the ActualWidth or
			// ActualHeight assignment is that first callback.
			this._coerceFlag = true;

			switch (handlePosition)
			{
				case EdgeType.Top:

					if (double.IsNaN(Height))
					{
						Height = ActualHeight;
					}
					Position = new Point(Position.X, Position.Y + offset);
					if (Height - offset > MinSize)
					{
						Height -= offset;
					}
					else
					{
						Height = 0;
					}

					break;

				case EdgeType.Left:

					if (double.IsNaN(Width))
					{
						Width = ActualWidth;
					}
					Position = new Point(Position.X + offset, Position.Y);
					if (Width - offset > MinSize)
					{
						Width -= offset;
					}
					else
					{
						Width = 0;
					}
					break;

				case EdgeType.Bottom:

					if (double.IsNaN(Height))
					{
						Height = ActualHeight;
					}
					if (Height + offset > MinSize)
					{
						Height += offset;
					}
					else
					{
						Height = 0;
					}
					break;

				case EdgeType.Right:

					if (double.IsNaN(Width))
					{
						Width = ActualWidth;
					}
					if (Width + offset > MinSize)
					{
						Width += offset;
					}
					else
					{
						Width = 0;
					}
					break;
			}

			// Presenters would be left at the old edges after resizing, so they are hidden in any
			// display mode other than ShowNone.
			if (this.Diagram != null && this.Diagram.ConnectionPointsDisplayMode != ConnectionPointsDisplayMode.ShowNone)
			{
				this.HideConnectionPointPresenters();
			}
		}

		#endregion

		#region Static
		#region Private

		/// <summary>
		/// Counterpart of SetConnectionStartPositionSilently for the end side. The IsEndNodeMoved
		/// flag is raised only while EndPosition is assigned and lowered right afterwards.
		/// </summary>
		private void SetConnectionEndPositionSilently(DiagramConnection connection)
		{
			connection.IsEndNodeMoved = true;
			connection.EndPosition = GetConnectionPoint(connection, connection.EndNodeConnectionPointName, DiagramConnectionHandleType.End);
			connection.IsEndNodeMoved = false;
		}

		private void SetConnectionStartPositionSilently(DiagramConnection connection)
		{
			// this flag makes the connection prevent its BoundConnectionPoint being hidden (we simulate dragging the connection):
			connection.IsStartNodeMoved = true;

			connection.StartPosition = GetConnectionPoint(connection, connection.StartNodeConnectionPointName, DiagramConnectionHandleType.Start);

			connection.IsStartNodeMoved = false;
		}
		#endregion
		#endregion
		#endregion
	}
}
