/*
 * Draws a diagram connection: a line between a start point and an end point, with optional start
 * and end nodes and optional caps. Each end can be attached to a node; the node supplies the
 * connection point and the node's key is registered with the diagram. Changes to a position, node,
 * cap or connection type run through dependency-property callbacks. These callbacks re-snap the
 * other end to its node, rebuild the right-angle corner points, recompute the bounds and the caps,
 * and ask the diagram to redraw every connection path. The geometry is kept relative to Bounds in
 * one PathFigure whose PolyLineSegment always ends with the end point. Most user changes are
 * pushed to the diagram's undo stack, but not when a node moves or the connection was generated
 * from hierarchical data. With line jumps enabled, DetectCollisions records crossings with other
 * connections.
 */
namespace Infragistics.Controls.Charts
{
	using Infragistics.Controls.Charts.Primitives;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Shapes;
	using Infragistics.AutomationPeers;
	using Infragistics.Controls.Charts.VisualData;
	using Infragistics;
	using System.ComponentModel;
	using Infragistics.Controls.Charts.DraggingControllers;

	/// <summary>
	/// OnApplyTemplate looks up these template parts by name, plus RootContentPanel, ContentPanel,
	/// ContentPresenter and EditPanel. It sets Data on ShapePath and UnderlayPath directly, so both
	/// paths must be present in any replacement template.
	/// </summary>
	[StyleTypedProperty(Property = "StartCapStyle", StyleTargetType = typeof(DiagramConnectionCapPresenter))]
	[StyleTypedProperty(Property = "EndCapStyle", StyleTargetType = typeof(DiagramConnectionCapPresenter))]
	[TemplatePart(Name = "ShapePanel", Type = typeof(Grid))]
	[TemplatePart(Name = "ConnectionCanvas", Type = typeof(Canvas))]
	[TemplatePart(Name = "UnderlayPath", Type = typeof(Path))]
	[TemplatePart(Name = "ShapePath", Type = typeof(Path))]
	public class DiagramConnection : DiagramItem
	{
		/// <summary>
		/// Side length of the small square that GetRectForEdgeType builds beside a free end point.
		/// RightAngleConnectionHelper uses that square as the routing rectangle when the end has no
		/// node.
		/// </summary>
		internal const int INTERSECTION_SIZE = 10;

		#region Fields

		/// <summary>
		/// Default for both StartCapSize and EndCapSize. With no cap presenter, GetPointOnBounds
		/// turns this width into a node offset of max(8 + 5, 10) = 13.
		/// </summary>
		internal static Size DefaultCapSize = new Size(8, 8);

		#region Private Fields


		/// <summary>
		/// Corner points of a non-straight route, in world coordinates, excluding StartPosition and
		/// EndPosition. It is null for a straight connection, and also before the first right-angle
		/// calculation.
		/// </summary>
		private PointCollection _middlePoints;
		/// <summary>
		/// The only figure of the connection path when no jumps are present. Its StartPoint is the
		/// line start relative to Bounds, which may differ from StartPosition once a cap trims it.
		/// </summary>
		private PathFigure _startPathFigure;
		/// <summary>
		/// Its last point is always the end slot, and every point before it is a corner. The
		/// constructor seeds the end slot, so code that writes Points[Count - 1] always has a slot
		/// to write.
		/// </summary>
		private PolyLineSegment _startPolyLineSegment;
		/// <summary>
		/// Child 0 is the path geometry. Cap geometries are appended after it, and their positions
		/// are tracked in _startCapGeometryIndex and _endCapGeometryIndex.
		/// </summary>
		private GeometryGroup _geometryGroup;
		private PathGeometry _pathGeometry;
		private Panel _shapePanel;
		private Panel _rootContentPanel;
		private Panel _connectionCanvas;
		/// <summary>
		/// Set only at the end of OnApplyTemplate. Until then the cap methods return at once,
		/// because _geometryGroup and _connectionCanvas do not exist yet.
		/// </summary>
		private bool _isTemplateApplied;
		/// <summary>
		/// Used by FindClosestSide to split corner ties into 45-degree angle ranges.
		/// </summary>
		private const double RAD_45 = System.Math.PI / 4;
		private const double RAD_90 = System.Math.PI / 2;
		/// <summary>
		/// Set when the old start node is detached. The StartPosition change that follows is then
		/// kept off the undo stack. The StartPosition callback clears it every time it runs.
		/// </summary>
		private bool _isStartNodeDisconnecting;
		private bool _isEndNodeDisconnecting;
		/// <summary>
		/// Maps each connection that this line jumps over to the crossing points, in world
		/// coordinates. Read it through Intersections, which creates it on first use.
		/// </summary>
		private Dictionary<DiagramConnection, List<Point>> intersections;
		private const string StartNodePropertyName = "StartNode";
		private const string EndNodePropertyName = "EndNode";

		/// <summary>
		/// These name strings match the dependency properties registered below.
		/// </summary>
		internal const string EndNodeKeyPropertyName = "EndNodeKey";

		internal const string StartNodeKeyPropertyName = "StartNodeKey";

		internal const string StartPositionPropertyName = "StartPosition";

		internal const string EndEndPositionPropertyName = "EndPosition";

		internal const string StartNodeConnectionPointNamePropertyName = "StartNodeConnectionPointName";

		internal const string EndNodeConnectionPointNamePropertyName = "EndNodeConnectionPointName";

		internal const string StartCapTypePropertyName = "StartCapType";

		internal const string EndCapTypePropertyName = "EndCapType";

		internal const string StartCapSizePropertyName = "StartCapSize";

		internal const string EndCapSizePropertyName = "EndCapSize";

		internal const string StartCapStylePropertyName = "StartCapStyle";

		internal const string EndCapStylePropertyName = "EndCapStyle";

		private const string ConnectionTypePropertyName = "ConnectionType";
		private const string ContentPositionPropertyName = "ContentPosition";
		private const string ConnectionDefinitionPropertyName = "ConnectionDefinition";
		/// <summary>
		/// Backing field for ConnectionDefinition. It is written only through the internal setter,
		/// which also applies the definition's style.
		/// </summary>
		private ConnectionDefinitionBase _connectionDefinition;
		/// <summary>
		/// -1 means no start cap geometry is in _geometryGroup. Any other value is the child index
		/// of that geometry.
		/// </summary>
		private int _startCapGeometryIndex = -1;
		private int _endCapGeometryIndex = -1;
		#endregion // Private Fields

		#endregion // Fields

		#region Constructor

		public DiagramConnection()
		{
			// Connections take their default style keyed on this exact type.
			DefaultStyleKey = typeof(DiagramConnection);

			_startPathFigure = IntersectionHelper.GeneratePath();
			_startPolyLineSegment = IntersectionHelper.GeneratePolyLine();
			_startPathFigure.Segments.Add(_startPolyLineSegment);
			// This NaN point is the end slot, and all later code treats the last polyline point as
			// the end. The segment therefore starts with one point and must never become empty.
			_startPolyLineSegment.Points.Add(new Point(double.NaN, double.NaN));

			ContentPosition = new Point();

			// DetectCollisions returns early while the control is not loaded. Redrawing once
			// loaded lets jumps involving this connection be computed.
			Loaded += DiagramConnection_Loaded;
		}

		#endregion // Constructor

		#region Properties

		#region Public Properties

		#region StartNode

		public DiagramNode StartNode
		{
			get { return (DiagramNode)GetValue(StartNodeProperty); }
			set { SetValue(StartNodeProperty, value); }
		}

		/// <summary>
		/// Identifies the StartNode dependency property.
		/// </summary>
		public static readonly DependencyProperty StartNodeProperty =
			DependencyProperty.Register("StartNode", typeof(DiagramNode), typeof(DiagramConnection),
				new PropertyMetadata(OnStartNodeChanged));

		/// <summary>
		/// The instance handler runs first, then undo is considered. A change is recorded only when
		/// the connection is in a diagram and had an old node. Connections whose Origin is Children
		/// or ChildKeys are skipped, so attaching a node for the first time, or wiring generated
		/// hierarchy connections, adds no undo entry.
		/// </summary>
		private static void OnStartNodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			connection.OnStartNodeChanged((DiagramNode)e.OldValue, (DiagramNode)e.NewValue);
			if (null != connection.Diagram && null != e.OldValue)
			{
				// If not cloned, push removal operation for PropertyChanged event to the Undo stack
				if ((ConnectionOrigin.Children != connection.Origin) && (ConnectionOrigin.ChildKeys != connection.Origin))
				{
					connection.Diagram.AddUndoPropertyChange(d, e);
				}
			}
		}

		/// <summary>
		/// Called when <see cref="StartNodeProperty"/> changed.
		/// </summary>
		protected virtual void OnStartNodeChanged(DiagramNode oldNode, DiagramNode newNode)
		{
			// The old node drops this from its outgoing list. The flag keeps the StartPosition
			// change caused by the detach off the undo stack.
			if (null != oldNode)
			{
				oldNode.RemoveOutgoingConnection(this);
				_isStartNodeDisconnecting = true;
			}

			if (null != newNode)
			{
				// Registers with the node, snaps StartPosition to the node's connection point,
				// then copies the key. The key change reaches SynchronizeStartNodeKey, which
				// returns early because StartNode.Key already equals the new key.
				newNode.AddOutgoingConnection(this);
				UpdateStartPoint();
				StartNodeKey = newNode.Key;
			}
			else
			{
				// With no node to move the start, the bookkeeping after a position change is rerun
				// on the current StartPosition. This refreshes corners, bounds and caps for the
				// detached end.
				StartNodeKey = null;

				StartPositionUpdated();
			}

			// With a ConnectionSourceDefinition that names StartNodeMemberPath, the new node's
			// Content (or null once detached) is written to that property on this connection's
			// Content. The property is found by name on Content's runtime type through reflection.
			ConnectionSourceDefinition connectionDefinition = this.ConnectionDefinition as ConnectionSourceDefinition;
			if (connectionDefinition != null && !string.IsNullOrEmpty(connectionDefinition.StartNodeMemberPath))
			{
				Object source = this.Content;
				string property = connectionDefinition.StartNodeMemberPath;
				Object value = null != this.StartNode ? this.StartNode.Content : null;
				source.GetType().GetProperty(property).SetValue(source, value, null);
			}
		}

		#endregion // StartNode

		#region EndNode

		public DiagramNode EndNode
		{
			get { return (DiagramNode)GetValue(EndNodeProperty); }
			set { SetValue(EndNodeProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="EndNode"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty EndNodeProperty =
			DependencyProperty.Register("EndNode", typeof(DiagramNode), typeof(DiagramConnection),
				new PropertyMetadata(OnEndNodeChanged));

		/// <summary>
		/// Mirrors the StartNode callback. The undo entry is added only when there was an old node,
		/// the connection is in a diagram, and it is not a generated hierarchy connection.
		/// </summary>
		private static void OnEndNodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			connection.OnEndNodeChanged((DiagramNode)e.OldValue, (DiagramNode)e.NewValue);
			if (null != connection.Diagram && null != e.OldValue)
			{
				// If not cloned, push removal operation for PropertyChanged event to the Undo stack
				if ((ConnectionOrigin.Children != connection.Origin) && (ConnectionOrigin.ChildKeys != connection.Origin))
				{
					connection.Diagram.AddUndoPropertyChange(d, e);
				}
			}
		}

		/// <summary>
		/// Called when <see cref="EndNodeProperty"/> changed.
		/// </summary>
		protected virtual void OnEndNodeChanged(DiagramNode oldNode, DiagramNode newNode)
		{
			// Detaching sets _isEndNodeDisconnecting, so the EndPosition change that results is
			// not recorded as a separate undo step.
			if (null != oldNode)
			{
				oldNode.RemoveIncomingConnection(this);
				_isEndNodeDisconnecting = true;
			}

			if (null != newNode)
			{
				// Registers as an incoming connection, re-snaps EndPosition to the node, and
				// stores the node's key. SynchronizeEndNodeKey then skips re-registration, because
				// the keys match.
				newNode.AddIncomingConnection(this);
				UpdateEndPoint();
				EndNodeKey = newNode.Key;
			}
			else
			{
				EndNodeKey = null;

				EndPositionUpdated();
			}

			// Writes the end node's Content, or null, back to the data item property named by
			// EndNodeMemberPath, found by reflection on Content's runtime type.
			ConnectionSourceDefinition connectionDefinition = this.ConnectionDefinition as ConnectionSourceDefinition;
			if (connectionDefinition != null && !string.IsNullOrEmpty(connectionDefinition.EndNodeMemberPath))
			{
				Object source = this.Content;
				string property = connectionDefinition.EndNodeMemberPath;
				Object value = null != this.EndNode ? this.EndNode.Content : null;
				source.GetType().GetProperty(property).SetValue(source, value, null);
			}
		}

		#endregion // EndNode

		#region EndNodeKey
		/// <summary>
		/// The string converter lets markup assign the key as text. Keys are compared with
		/// object.Equals, so a string key matches only a node whose Key equals that string.
		/// </summary>
		[TypeConverter(typeof(StringConverter))]
		public object EndNodeKey
		{
			get
			{
				return GetValue(EndNodeKeyProperty);
			}
			set
			{
				SetValue(EndNodeKeyProperty, value);
			}
		}

		/// <summary>
		/// Identifies the <see cref="EndNodeKey"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty EndNodeKeyProperty =
			DependencyProperty.Register("EndNodeKey", typeof(object), typeof(DiagramConnection), new PropertyMetadata(OnEndNodeKeyChanged));

		private static void OnEndNodeKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			connection.OnEndNodeKeyChanged(e.OldValue, e.NewValue);
		}

		protected virtual void OnEndNodeKeyChanged(object oldKey, object newKey)
		{
			// Registers the key with the diagram so the end can be resolved to a node. It then
			// mirrors the key into the data item when EndNodeKeyMemberPath is set.
			SynchronizeEndNodeKey(oldKey, newKey);

			ConnectionSourceDefinition connectionDefinition = this.ConnectionDefinition as ConnectionSourceDefinition;
			if (connectionDefinition != null && !string.IsNullOrEmpty(connectionDefinition.EndNodeKeyMemberPath))
			{
				Object source = this.Content;
				string property = connectionDefinition.EndNodeKeyMemberPath;
				Object value = this.EndNodeKey;
				source.GetType().GetProperty(property).SetValue(source, value, null);
			}
		}
		#endregion // EndNodeKey

		#region StartNodeKey

		/// <summary>
		/// Same conversion and comparison rules as EndNodeKey, applied to the start side.
		/// </summary>
		[TypeConverter(typeof(StringConverter))]
		public object StartNodeKey
		{
			get
			{
				return GetValue(StartNodeKeyProperty);
			}
			set
			{
				SetValue(StartNodeKeyProperty, value);
			}
		}

		/// <summary>
		/// Identifies the <see cref="StartNodeKey"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty StartNodeKeyProperty =
			DependencyProperty.Register("StartNodeKey", typeof(object), typeof(DiagramConnection), new PropertyMetadata(OnStartNodeKeyChanged));

		private static void OnStartNodeKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			connection.OnStartNodeKeyChanged(e.OldValue, e.NewValue);
		}

		protected virtual void OnStartNodeKeyChanged(object oldId, object newId)
		{
			// Unregisters the old key and registers the new one unless StartNode already carries
			// it. The key is then copied into the data item through StartNodeKeyMemberPath.
			SynchronizeStartNodeKey(oldId, newId);

			ConnectionSourceDefinition connectionDefinition = this.ConnectionDefinition as ConnectionSourceDefinition;
			if (connectionDefinition != null && !string.IsNullOrEmpty(connectionDefinition.StartNodeKeyMemberPath))
			{
				Object source = this.Content;
				string property = connectionDefinition.StartNodeKeyMemberPath;
				Object value = this.StartNodeKey;

				source.GetType().GetProperty(property).SetValue(source, value, null);
			}
		}

		#endregion // StartNodeKey

		#region StartPosition

		public Point StartPosition
		{
			get { return (Point)GetValue(StartPositionProperty); }
			set { SetValue(StartPositionProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="StartPosition"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty StartPositionProperty =
			DependencyProperty.Register("StartPosition", typeof(Point), typeof(DiagramConnection),
				new PropertyMetadata(OnStartPositionChanged));

		/// <summary>
		/// Records undo only for a direct change. That means the change did not come from
		/// UpdateStartPoint, from a moving start node, or from a node detach. A node re-snap during
		/// an undo is also recorded. The detach flag is cleared afterwards in every case.
		/// </summary>
		private static void OnStartPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			Point oldPoint = (Point)e.OldValue;
			connection.OnStartPositionChanged(oldPoint, (Point)e.NewValue);
			if (null != connection.Diagram)
			{
				// If not cloned and not moved by some node, push change to the Undo stack
				if (((!connection.IsStartPointMoved && !connection.IsStartNodeMoved && !connection._isStartNodeDisconnecting)) ||
					(connection.IsStartPointMoved && null != connection.Diagram.UndoManager && connection.Diagram.UndoManager.IsPerformingUndo))
				{
					connection.Diagram.AddUndoPropertyChange(d, e);
				}
				
			}

			connection._isStartNodeDisconnecting = false;
		}

		/// <summary>
		/// Called when <see cref="StartPositionProperty"/> changed.
		/// </summary>
		protected virtual void OnStartPositionChanged(Point oldPoint, Point newPoint)
		{
			// A point with both coordinates NaN marks a cleared position, as Unregister sets it.
			// Nothing is recalculated. A point with only one NaN coordinate still goes through.
			if (double.IsNaN(newPoint.X) && double.IsNaN(newPoint.Y))
			{
				return;
			}

			// A position set directly, not by UpdateStartPoint and not by a node move, detaches
			// the start node, as when the start handle is dragged away. This needs a Diagram, so
			// positions set before the connection joins a diagram, as CloneConnection does, leave
			// the nodes alone.
			if (!IsStartPointMoved && (!IsStartNodeMoved && null != Diagram))
			{
				DisconnectStartNode();
			}

			StartPositionUpdated();

			// Selection handles follow the new position only while this connection is selected.
			UpdateHandles(newPoint, oldPoint);
		}

		/// <summary>
		/// Shared bookkeeping after the start changes. The end is re-snapped first, because its
		/// node computes the point with this connection passed in. Corners need both ends. Bounds
		/// must come before caps, since caps convert points through WorldToBounds. The diagram-wide
		/// redraw goes last.
		/// </summary>
		private void StartPositionUpdated()
		{
			if (EndPointNeedsUpdate())
			{
				UpdateEndPoint();
			}

			if (ConnectionType != DiagramConnectionType.Straight)
			{
				UpdateMiddlePoints();
			}

			UpdateBounds();

			UpdateCaps();

			// Recomputes paths across the diagram, which includes line jumps over other
			// connections.
			UpdateAllConnectionPaths();
		}
		#endregion // StartPosition

		#region EndPosition

		public Point EndPosition
		{
			get { return (Point)GetValue(EndPositionProperty); }
			set { SetValue(EndPositionProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="EndPosition"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty EndPositionProperty =
			DependencyProperty.Register("EndPosition", typeof(Point), typeof(DiagramConnection), new PropertyMetadata(OnEndPositionChanged));

		/// <summary>
		/// Same undo rule as StartPosition. Direct user changes are recorded, and end re-snaps are
		/// recorded only while an undo is being performed. The detach flag is then cleared.
		/// </summary>
		private static void OnEndPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			Point oldPoint = (Point)e.OldValue;
			connection.OnEndPositionChanged(oldPoint, (Point)e.NewValue);
			if (null != connection.Diagram)
			{
				// If not cloned and not moved by some node, push change to the Undo stack
				if (((!connection.IsEndPointMoved && !connection.IsEndNodeMoved && !connection._isEndNodeDisconnecting)) ||
					(connection.IsEndPointMoved && null != connection.Diagram.UndoManager && connection.Diagram.UndoManager.IsPerformingUndo))
				{
					connection.Diagram.AddUndoPropertyChange(d, e);
				}
			}

			connection._isEndNodeDisconnecting = false;
		}

		/// <summary>
		/// Called when <see cref="EndPositionProperty"/> changed.
		/// </summary>
		protected virtual void OnEndPositionChanged(Point oldPoint, Point newPoint)
		{
			// Both coordinates NaN means the position was cleared, so the geometry is left as it
			// is.
			if (double.IsNaN(newPoint.X) && double.IsNaN(newPoint.Y))
			{
				return;
			}

			// Moving the end directly drops the end node. Programmatic re-snaps set
			// IsEndPointMoved, and node moves set IsEndNodeMoved, and both keep the node attached.
			if (!IsEndPointMoved && (!IsEndNodeMoved && null != Diagram))
			{
				DisconnectEndNode();
			}

			EndPositionUpdated();

			UpdateHandles(newPoint, oldPoint);
		}

		/// <summary>
		/// Mirror of StartPositionUpdated. The start is re-snapped to its node when the node's
		/// computed point differs, then corners, bounds, caps and diagram paths are refreshed in
		/// that order.
		/// </summary>
		private void EndPositionUpdated()
		{
			if (StartPointNeedsUpdate())
			{
				UpdateStartPoint();
			}

			if (ConnectionType != DiagramConnectionType.Straight)
			{
				UpdateMiddlePoints();
			}

			UpdateBounds();

			UpdateCaps();

			UpdateAllConnectionPaths();
		}
		#endregion // EndPosition

		#region StartNodeConnectionPointName

		public string StartNodeConnectionPointName
		{
			get { return (string)GetValue(StartNodeConnectionPointNameProperty); }
			set { SetValue(StartNodeConnectionPointNameProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="StartNodeConnectionPointName"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty StartNodeConnectionPointNameProperty =
			DependencyProperty.Register("StartNodeConnectionPointName", typeof(string), typeof(DiagramConnection),
				new PropertyMetadata(OnStartNodeConnectionPointNameChanged));

		/// <summary>
		/// Unlike the node callbacks, every change here is recorded for undo while in a diagram,
		/// including the first assignment.
		/// </summary>
		private static void OnStartNodeConnectionPointNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			connection.OnStartNodeConnectionPointNameChanged((string)e.OldValue, (string)e.NewValue);
			if (null != connection.Diagram)
			{
				connection.Diagram.AddUndoPropertyChange(d, e);
			}
		}

		/// <summary>
		/// Called when <see cref="StartNodeConnectionPointNameProperty"/> changed.
		/// </summary>
		protected virtual void OnStartNodeConnectionPointNameChanged(string oldName, string newName)
		{
			// Re-snaps the start to the named point on StartNode. Without a StartNode,
			// UpdateStartPoint does nothing.
			this.UpdateStartPoint();

			ConnectionSourceDefinition connectionDefinition = this.ConnectionDefinition as ConnectionSourceDefinition;
			if (connectionDefinition != null && !string.IsNullOrEmpty(connectionDefinition.StartNodeConnectionPointNameMemberPath))
			{
				Object source = this.Content;
				string property = connectionDefinition.StartNodeConnectionPointNameMemberPath;
				Object value = this.StartNodeConnectionPointName;
				source.GetType().GetProperty(property).SetValue(source, value, null);
			}

		}
		#endregion // StartNodeConnectionPointName

		#region EndNodeConnectionPointName

		public string EndNodeConnectionPointName
		{
			get { return (string)GetValue(EndNodeConnectionPointNameProperty); }
			set { SetValue(EndNodeConnectionPointNameProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="EndNodeConnectionPointName"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty EndNodeConnectionPointNameProperty =
			DependencyProperty.Register("EndNodeConnectionPointName", typeof(string), typeof(DiagramConnection),
				new PropertyMetadata(OnEndNodeConnectionPointNameChanged));

		/// <summary>
		/// Every change is recorded for undo while the connection belongs to a diagram.
		/// </summary>
		private static void OnEndNodeConnectionPointNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			connection.OnEndNodeConnectionPointNameChanged((string)e.OldValue, (string)e.NewValue);
			if (null != connection.Diagram)
			{
				connection.Diagram.AddUndoPropertyChange(d, e);
			}
		}

		/// <summary>
		/// Called when <see cref="EndNodeConnectionPointNameProperty"/> changed.
		/// </summary>
		protected virtual void OnEndNodeConnectionPointNameChanged(string oldName, string newName)
		{
			// Moves the end to the newly named connection point on EndNode, then mirrors the name
			// into the data item when a member path is configured.
			this.UpdateEndPoint();

			ConnectionSourceDefinition connectionDefinition = this.ConnectionDefinition as ConnectionSourceDefinition;
			if (connectionDefinition != null && !string.IsNullOrEmpty(connectionDefinition.EndNodeConnectionPointNameMemberPath))
			{
				Object source = this.Content;
				string property = connectionDefinition.EndNodeConnectionPointNameMemberPath;
				Object value = this.EndNodeConnectionPointName;
				source.GetType().GetProperty(property).SetValue(source, value, null);
			}

		}
		#endregion // EndNodeConnectionPointName

		#region StartCapType

		public DiagramConnectionCapType StartCapType
		{
			get { return (DiagramConnectionCapType)GetValue(StartCapTypeProperty); }
			set { SetValue(StartCapTypeProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="StartCapType"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty StartCapTypeProperty =
			DependencyProperty.Register("StartCapType", typeof(DiagramConnectionCapType), typeof(DiagramConnection),
				new PropertyMetadata(DiagramConnectionCapType.None, OnStartCapTypeChanged));

		/// <summary>
		/// The default start cap is None. After the cap is rebuilt, a connection in a diagram
		/// records undo and triggers a diagram-wide redraw, because jump calculations trim segments
		/// out of cap areas.
		/// </summary>
		private static void OnStartCapTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			connection.OnStartCapTypeChanged((DiagramConnectionCapType)e.OldValue, (DiagramConnectionCapType)e.NewValue);
			if (null != connection.Diagram)
			{
				connection.Diagram.AddUndoPropertyChange(d, e);

				connection.UpdateAllConnectionPaths();
			}
		}

		/// <summary>
		/// Called when <see cref="StartCapTypeProperty"/> changed.
		/// </summary>
		protected virtual void OnStartCapTypeChanged(DiagramConnectionCapType oldType, DiagramConnectionCapType newType)
		{
			// Has no effect until the template is applied.
			UpdateStartCap();
		}

		#endregion // StartCapType

		#region EndCapType

		public DiagramConnectionCapType EndCapType
		{
			get { return (DiagramConnectionCapType)GetValue(EndCapTypeProperty); }
			set { SetValue(EndCapTypeProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="EndCapType"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty EndCapTypeProperty =
			DependencyProperty.Register("EndCapType", typeof(DiagramConnectionCapType), typeof(DiagramConnection),
				new PropertyMetadata(DiagramConnectionCapType.FilledArrow, OnEndCapTypeChanged));

		/// <summary>
		/// The default end cap is FilledArrow, so a new connection shows an arrow at its end unless
		/// this is changed.
		/// </summary>
		private static void OnEndCapTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			connection.OnEndCapTypeChanged((DiagramConnectionCapType)e.OldValue, (DiagramConnectionCapType)e.NewValue);
			if (null != connection.Diagram)
			{
				connection.Diagram.AddUndoPropertyChange(d, e);

				connection.UpdateAllConnectionPaths();
			}
		}

		/// <summary>
		/// Called when <see cref="EndCapTypeProperty"/> changed.
		/// </summary>
		protected virtual void OnEndCapTypeChanged(DiagramConnectionCapType oldType, DiagramConnectionCapType newType)
		{
			UpdateEndCap();
		}

		#endregion // EndCapType

		#region StartCapSize

		/// <summary>
		/// Only Width feeds the corner offset in GetPointOnBounds. The whole size is passed to the
		/// cap geometry helper.
		/// </summary>
		public Size StartCapSize
		{
			get { return (Size)GetValue(StartCapSizeProperty); }
			set { SetValue(StartCapSizeProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="StartCapSize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty StartCapSizeProperty =
			DependencyProperty.Register("StartCapSize", typeof(Size), typeof(DiagramConnection),
				new PropertyMetadata(DefaultCapSize, OnStartCapSizeChanged));

		private static void OnStartCapSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			connection.OnStartCapSizeChanged((Size)e.OldValue, (Size)e.NewValue);
			if (null != connection.Diagram)
			{
				connection.Diagram.AddUndoPropertyChange(d, e);

				connection.UpdateAllConnectionPaths();
			}
		}

		/// <summary>
		/// Called when <see cref="StartCapSizeProperty"/> changed.
		/// </summary>
		protected virtual void OnStartCapSizeChanged(Size oldSize, Size newSize)
		{
			// Right-angle corners sit max(Width + 5, 10) away from the node. A width of 20 pushes
			// the first corner 25 units out, so the corners are rebuilt before the cap.
			if (ConnectionType != DiagramConnectionType.Straight)
			{
				this.UpdateMiddlePoints();
			}

			UpdateStartCap();
		}

		#endregion // StartCapSize

		#region EndCapSize

		public Size EndCapSize
		{
			get { return (Size)GetValue(EndCapSizeProperty); }
			set { SetValue(EndCapSizeProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="EndCapSize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty EndCapSizeProperty =
			DependencyProperty.Register("EndCapSize", typeof(Size), typeof(DiagramConnection),
				new PropertyMetadata(DefaultCapSize, OnEndCapSizeChanged));

		private static void OnEndCapSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			connection.OnEndCapSizeChanged((Size)e.OldValue, (Size)e.NewValue);
			if (null != connection.Diagram)
			{
				connection.Diagram.AddUndoPropertyChange(d, e);

				connection.UpdateAllConnectionPaths();
			}
		}

		/// <summary>
		/// Called when <see cref="EndCapSizeProperty"/> changed.
		/// </summary>
		protected virtual void OnEndCapSizeChanged(Size oldSize, Size newSize)
		{
			// The last corner's distance from the end node depends on the end cap width, so the
			// route is recomputed first.
			if (ConnectionType != DiagramConnectionType.Straight)
			{
				this.UpdateMiddlePoints();
			}

			UpdateEndCap();
		}

		#endregion // EndCapSize

		#region StartCapStyle

		public Style StartCapStyle
		{
			get { return (Style)GetValue(StartCapStyleProperty); }
			set { SetValue(StartCapStyleProperty, value); }
		}

		/// <summary>
		/// Identifies the StartCapStyle dependency property.
		/// </summary>
		public static readonly DependencyProperty StartCapStyleProperty =
			DependencyProperty.Register("StartCapStyle", typeof(Style), typeof(DiagramConnection),
				new PropertyMetadata(OnStartCapStyleChanged));

		private static void OnStartCapStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			connection.OnStartCapStyleChanged((Style)e.OldValue, (Style)e.NewValue);
		}

		protected virtual void OnStartCapStyleChanged(Style oldStyle, Style newStyle)
		{
			// A null style removes the presenter from the canvas, and the cap is drawn as geometry
			// again. A style creates the presenter once, restyles it, and removes any start cap
			// geometry. UpdateStartCap then positions whichever form is active. Style changes are
			// not recorded for undo.
			if (null == newStyle)
			{
				RemoveCapPresenter(StartCapPresenter);
				// StartCapPresenter is non-null exactly while a start cap style is in effect.
				// UpdateStraightLineStartCap picks presenter or geometry by testing this value.
				this.StartCapPresenter = null;
			}
			else
			{
				if (null == StartCapPresenter)
				{
					StartCapPresenter = new DiagramConnectionCapPresenter
					{
						Connection = this,
						ConnectionSide = DiagramConnectionHandleType.Start,
					};
				}
				StartCapPresenter.Style = newStyle;

				UpdateStartCap((Geometry)null);
			}
			UpdateStartCap();
		}

		#endregion // StartCapStyle

		#region EndCapStyle

		public Style EndCapStyle
		{
			get { return (Style)GetValue(EndCapStyleProperty); }
			set { SetValue(EndCapStyleProperty, value); }
		}

		/// <summary>
		/// Identifies the EndCapStyle dependency property.
		/// </summary>
		public static readonly DependencyProperty EndCapStyleProperty =
			DependencyProperty.Register("EndCapStyle", typeof(Style), typeof(DiagramConnection),
				new PropertyMetadata(OnEndCapStyleChanged));

		private static void OnEndCapStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			connection.OnEndCapStyleChanged((Style)e.OldValue, (Style)e.NewValue);
		}

		protected virtual void OnEndCapStyleChanged(Style oldStyle, Style newStyle)
		{
			// Same switch as the start side. Clearing the style returns to geometry caps, and
			// setting it replaces the end cap geometry with a styled presenter on the connection
			// canvas.
			if (null == newStyle)
			{
				RemoveCapPresenter(EndCapPresenter);
				this.EndCapPresenter = null;
			}
			else
			{
				if (null == EndCapPresenter)
				{
					EndCapPresenter = new DiagramConnectionCapPresenter
					{
						Connection = this,
						ConnectionSide = DiagramConnectionHandleType.End,
					};
				}
				EndCapPresenter.Style = newStyle;
				
				UpdateEndCap((Geometry)null);
			}
			UpdateEndCap();
		}

		#endregion // EndCapStyle

		#region ConnectionType

		/// <summary>
		/// Defaults to RightAngle. Straight draws one segment. Any other value goes through the
		/// right-angle routing code.
		/// </summary>
		public DiagramConnectionType ConnectionType
		{
			get { return (DiagramConnectionType)GetValue(ConnectionTypeProperty); }
			set { SetValue(ConnectionTypeProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ConnectionType"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ConnectionTypeProperty =
			DependencyProperty.Register(ConnectionTypePropertyName, typeof(DiagramConnectionType), typeof(DiagramConnection),
				new PropertyMetadata(DiagramConnectionType.RightAngle, OnConnectionTypeChanged));

		private static void OnConnectionTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramConnection connection = (DiagramConnection)d;
			connection.OnConnectionTypeChanged((DiagramConnectionType)e.OldValue, (DiagramConnectionType)e.NewValue);
			if (null != connection.Diagram)
			{
					connection.Diagram.AddUndoPropertyChange(d, e);

					connection.UpdateAllConnectionPaths();
			}
		}
		
		/// <summary>
		/// Called when <see cref="ConnectionTypeProperty"/> changed.
		/// </summary>
		protected virtual void OnConnectionTypeChanged(DiagramConnectionType oldType, DiagramConnectionType newType)
		{
			// Drops line jumps, rebuilds corners (null for Straight), then re-trims both ends for
			// the caps.
			UpdateMiddlePoints();

			UpdateCaps();
		}
		#endregion // ConnectionType


		#region ContentPosition

		/// <summary>
		/// The world-coordinate top-left of the content panel. CalculateBounds sets it so the
		/// content sits centred on the line's midpoint.
		/// </summary>
		public Point ContentPosition
		{
			get { return (Point)GetValue(ContentPositionProperty); }
			private set { SetValue(ContentPositionPropertyKey, value); }
		}

		/// <summary>
		/// Registered read-only, so only this class can set ContentPosition, through the private
		/// setter.
		/// </summary>
		private static readonly DependencyPropertyKey ContentPositionPropertyKey =
			DependencyProperty.RegisterReadOnly(ContentPositionPropertyName, typeof(Point), typeof(DiagramConnection),
				null);

		/// <summary>
		/// Identifies the <see cref="ContentPosition"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ContentPositionProperty = ContentPositionPropertyKey.DependencyProperty;

		#endregion // ContentPosition

		#region ConnectionDefinition

		/// <summary>
		/// Gets/sets the <see cref="ConnectionDefinitionBase"/> that the connection is based on.
		/// </summary>
		public ConnectionDefinitionBase ConnectionDefinition
		{
			get
			{
				return _connectionDefinition;
			}
			internal set
			{
				// Assigning the same instance does nothing. A new non-null definition overwrites
				// Style with its ConnectionStyle, and PropertyChanged is raised even when the new
				// value is null.
				if (value != _connectionDefinition)
				{
					_connectionDefinition = value;

					if (_connectionDefinition != null)
					{
						// apply the connection definition style to the connection if it exists.
						this.Style = _connectionDefinition.ConnectionStyle;
					}

					this.OnPropertyChanged(ConnectionDefinitionPropertyName);

				}
			}
		}
		#endregion // ConnectionDefinition

		#endregion // Public Properties

		#region Internal Properties

		/// <summary>
		/// True only while UpdateStartPoint assigns StartPosition. This stops that assignment from
		/// detaching the start node, and keeps it off the undo stack unless an undo is in progress.
		/// </summary>
		internal bool IsStartPointMoved { get; set; }

		/// <summary>
		/// While true, StartPosition changes neither detach the start node nor get recorded as
		/// undo.
		/// </summary>
		internal bool IsStartNodeMoved { get; set; }

		internal bool IsEndPointMoved { get; set; }

		internal bool IsEndNodeMoved { get; set; }

		/// <summary>
		/// Non-null only while StartCapStyle is set. The cap is then a styled control on the
		/// connection canvas instead of geometry in _geometryGroup.
		/// </summary>
		internal DiagramConnectionCapPresenter StartCapPresenter { get; set; }

		internal DiagramConnectionCapPresenter EndCapPresenter { get; set; }

		/// <summary>
		/// Children and ChildKeys origins turn off undo for node changes, and block Move and
		/// SimulateMove.
		/// </summary>
		internal ConnectionOrigin Origin { get; set; }

		internal DiagramConnectionMovingInfo MovingInfo { get; set; }

		internal DiagramConnectionSideChangingInfo SideChangingInfo { get; set; }

		internal PathFigure StartPath
		{
			get { return _startPathFigure; }
		}

		internal PathGeometry PathGeometry
		{
			get { return _pathGeometry; }
		}

		internal bool PendingBoundsChanges { get; set; }

		#endregion //Internal Properties

		/// <summary>
		/// Created on first access, so callers never see null.
		/// </summary>
		private Dictionary<DiagramConnection, List<Point> > Intersections
		{
			get
			{
				if (intersections == null)
				{
					intersections = new Dictionary<DiagramConnection, List<Point>>();
				}
				return intersections;
			}
		}
		#endregion // Properties 

		#region Event Handlers

		private void UpdateHandles(Point newValue, Point oldValue)
		{
			// Handles are refreshed only while a handles layer exists and this connection is
			// selected.
			if (null == Diagram || null == Diagram.View.HandlesLayer)
			{
				return;
			}

			if (!this.IsSelected)
			{
				return;
			}

			SelectedDiagramItemCollection col = Diagram.SelectedItems;
			// With one selected item, drawing a new connection removes all handles. Otherwise the
			// item gets resize handles or a plain bounding rectangle, depending on
			// AllowResizeResolved. With several selected items, the existing handles are
			// repositioned.
			if (col.Count == 1)
			{
				if (Diagram.EditHelper.IsDrawingConnection)
				{
					HandlesManager.RemoveAllHandles(Diagram.View.HandlesLayer);
				}
				else
				{
					if (col[0].AllowResizeResolved)
					{
						HandlesManager.UpdateConnectionHandles(Diagram.View.HandlesLayer);
					}
					else
					{
						HandlesManager.AddBoundingRectangle(col.ToList<DiagramItem>(), Diagram.View.HandlesLayer);
					}
				}
			}
			else if (col.Count > 1)
			{
				HandlesManager.PositionHandles(col.ToList<DiagramItem>(), Diagram.View.HandlesLayer);
			}
			else
			{
				// This connection is selected, so SelectedItems is expected to hold at least one
				// item. An empty collection raises an exception here.
				throw new Exception("No connection can be selected, while SelectedItems is 0!");
			}
		}


		
		#endregion // Event Handlers

		#region Methods

		#region Private Methods


		/// <summary>
		/// minX and minY hold the content width and height, or zero when no content panel exists
		/// yet. The method returns the bounds of the line alone. BoundsWithContent also covers the
		/// content rectangle, and ContentPosition is updated along the way.
		/// </summary>
		private Rect CalculateBounds()
		{
			double minX = 0;
			double minY = 0;
			double length = 0;
			Rect finalBounds;

			var size = GetContentSize();
			if (!size.IsEmpty)
			{
				minX = size.Width;
				minY = size.Height;
			}

			// A right-angle connection whose corners have not been computed yet is measured as a
			// straight line.
			if (this.ConnectionType == DiagramConnectionType.Straight ||
				this._middlePoints == null)
			{
				finalBounds = GetBoundsForStraightLine();
				Point center = finalBounds.GetCenter();
				// The content is centred on the centre of the straight line's box. For a start of
				// (0,0), an end of (100,40) and content of 20x10, the centre is (50,20) and
				// ContentPosition is (40,15).
				double x = center.X - (minX / 2);
				double y = center.Y - (minY / 2);
				ContentPosition = new Point(x, y);
			}
			else
			{
				// calculate all points of the connection				
				PointCollection allPoints = new PointCollection(_middlePoints);
				// The corner list lacks the two ends, so they are added to the copy to walk the
				// full route.
				allPoints.Insert(0, StartPosition);
				allPoints.Add(EndPosition);
				
				// get the bounds
				finalBounds = GetBoundsForRightAngleLine(out length, allPoints);

				UpdateContentPositionForRightAngleConnection(minX, minY, length, allPoints);
			}

			// get the bounds and add the size with the connection line
			Rect b = new Rect(this.ContentPosition.X, this.ContentPosition.Y, minX, minY);
			// Union grows the line rectangle to include the content rectangle, so the result
			// covers both.
			b.Union(finalBounds);
			this.BoundsWithContent = b;

			return finalBounds;
		}

		/// <summary>
		/// Orders the two end coordinates into a box. A start of (100,50) and an end of (20,80)
		/// give Rect(20,50,80,30).
		/// </summary>
		private Rect GetBoundsForStraightLine()
		{
			double left, top, right, bottom;
			if (StartPosition.X > EndPosition.X)
			{
				left = EndPosition.X;
				right = StartPosition.X;
			}
			else
			{
				right = EndPosition.X;
				left = StartPosition.X;
			}
			if (StartPosition.Y > EndPosition.Y)
			{
				top = EndPosition.Y;
				bottom = StartPosition.Y;
			}
			else
			{
				bottom = EndPosition.Y;
				top = StartPosition.Y;
			}
			return new Rect(left, top, right - left, bottom - top);
		}

		/// <summary>
		/// Starts the box at StartPosition and extends it by each following point. length adds only
		/// axis-aligned segments, so a diagonal segment adds nothing. The route
		/// (0,0)→(0,30)→(40,30) gives a length of 70 and Rect(0,0,40,30).
		/// </summary>
		private Rect GetBoundsForRightAngleLine(out double length, PointCollection allPoints)
		{
			length = 0;
			
			double left = StartPosition.X;
			double top = StartPosition.Y;
			double right = StartPosition.X;
			double bottom = StartPosition.Y;

			for (int i = 0; i < allPoints.Count - 1; i++)
			{
				Point p1 = allPoints[i];
				Point p2 = allPoints[i + 1];

				if (p2.X < left)
				{
					left = p2.X;
				}
				if (p2.Y < top)
				{
					top = p2.Y;
				}
				if (p2.X > right)
				{
					right = p2.X;
				}
				if (p2.Y > bottom)
				{
					bottom = p2.Y;
				}

				if (p1.X == p2.X)
				{
					length += Math.Abs(p1.Y - p2.Y);
				}
				if (p1.Y == p2.Y)
				{
					length += Math.Abs(p1.X - p2.X);
				}
			}
			return new Rect(left, top, right - left, bottom - top);
		}

		/// <summary>
		/// Walks the axis-aligned segments until the running length reaches half of the total, then
		/// centres the content on that spot. If no segment qualifies, ContentPosition keeps its old
		/// value.
		/// </summary>
		private void UpdateContentPositionForRightAngleConnection(double contentWidth, double contentHeight, double length, PointCollection allPoints)
		{
			// calculate the new content position
			double currentLength = 0;

			// find the 2 points between which is the half of the connection
			for (int i = 0; i < allPoints.Count - 1; i++)
			{
				Point p1 = allPoints[i];
				Point p2 = allPoints[i + 1];
				double currentX = 0;
				if (p1.X == p2.X)
				{
					currentX = Math.Abs(p1.Y - p2.Y);
					// The midpoint lies within this segment. diff first becomes the overshoot past
					// half, and then the distance from p1. In the route (0,0)→(0,30)→(40,30), half
					// is 35, and the vertical leg of 30 falls short.
					if (currentLength + currentX >= length / 2)
					{
						// we are here because the the content is in the middle of p1 and p2.
						// find the exact location of the content
						double diff = (currentLength + currentX - length / 2);
						diff = currentX - diff;
						diff = p1.Y < p2.Y ? p1.Y + diff : p1.Y - diff;
						double contentX = p1.X - (contentWidth / 2);
						double contentY = diff - (contentHeight / 2);
						ContentPosition = new Point(contentX, contentY);
						return;
					}
				}
				if (p1.Y == p2.Y)
				{
					currentX = Math.Abs(p1.X - p2.X);
					// Continuing that route, the horizontal leg gives 30 + 40 - 35 = 35 overshoot,
					// so the point is 40 - 35 = 5 from p1. The content is centred at (5,30).
					if (currentLength + currentX >= length / 2)
					{
						double diff = (currentLength + currentX - length / 2);
						diff = currentX - diff;
						diff = p1.X < p2.X ? p1.X + diff : p1.X - diff;
						double contentX = diff - (contentWidth / 2);
						double contentY = p1.Y - (contentHeight / 2);
						ContentPosition = new Point(contentX, contentY);
						return;
					}
				}
				// A segment that is neither vertical nor horizontal leaves currentX at 0, so it
				// adds nothing to the running length.
				currentLength += currentX;

			}
		}

		/// <summary>
		/// Chooses the cap algorithm by connection type. Nothing happens before the template is
		/// applied.
		/// </summary>
		private void UpdateEndCap()
		{
			if (!_isTemplateApplied)
			{
				return;
			}
			if (ConnectionType == DiagramConnectionType.Straight)
			{
				UpdateStraightLineEndCap();
			}
			else
			{
				UpdateRightAngleLineEndCap();
			}
			
		}

		private void UpdateStartCap()
		{
			if (!_isTemplateApplied)
			{
				return;
			}
			if (ConnectionType == DiagramConnectionType.Straight)
			{
				UpdateStraightLineStartCap();
			}
			else
			{
				UpdateRightAngleLineStartCap();
			}
		}

        /// <summary>
        /// Calculates the angle and position and gets the EndCap Geometry and updates the EndPoint
        /// </summary>
		private void UpdateStraightLineEndCap()
		{
			// The direction from start to end orients the end cap. Coincident ends make the angle
			// NaN, and 0 is used instead.
			double angle = GeometryUtil.GetAngleTo(StartPosition, EndPosition);
			angle = double.IsNaN(angle) ? 0 : angle;

			
			if (null == EndCapPresenter)
			{
				// The cap geometry is built around the end point relative to Bounds. The helper
				// can adjust that point through ref, and the adjusted point becomes the line's
				// drawn end, converted back so UpdateEndPoint can store it.
				Point newEndPoint = WorldToBounds(EndPosition);

				Geometry geometry = CapGeometryHelper.GetCapGeometry(EndCapType, ref newEndPoint, angle, EndCapSize);
				UpdateEndPoint(BoundsToWorld(newEndPoint));
				UpdateEndCap(geometry);
			}
			else
			{
				UpdateEndCapPresenter(angle);
			}
		}
        /// <summary>
        /// Same as the End
        /// </summary>
		private void UpdateStraightLineStartCap()
		{
			// The angle is measured from the end toward the start, so the start cap faces outward
			// from the line.
			double angle = GeometryUtil.GetAngleTo(EndPosition, StartPosition);
			angle = double.IsNaN(angle) ? 0 : angle;

			
			if (null == StartCapPresenter)
			{
				Point newStartPoint = WorldToBounds(StartPosition);
				Geometry geometry = CapGeometryHelper.GetCapGeometry(StartCapType, ref newStartPoint, angle, StartCapSize);
				UpdateStartPoint(BoundsToWorld(newStartPoint));
				UpdateStartCap(geometry);
			}
			else
			{
				UpdateStartCapPresenter(angle);
			}
		}

        /// <summary>
        /// Similar as Straight, uses different algorythm to calculate angle.
        /// </summary>
		private void UpdateRightAngleLineStartCap()
		{
			// Finds the first corner that differs from StartPosition to get the direction of the
			// first leg. If the only candidate still equals the start, EndPosition is used
			// instead.
			int i = 0;
			Point p = _middlePoints[0];
			while (p.X == StartPosition.X && p.Y == StartPosition.Y && i < _middlePoints.Count)
			{
				p = _middlePoints[i];
				i++;
			}
			if (p.X == StartPosition.X)
			{
				if (p.Y == StartPosition.Y)
				{
					p = EndPosition;
				}
			}

			double angle = GeometryUtil.GetAngleTo(p, StartPosition);
			angle = double.IsNaN(angle) ? 0 : angle;

			// The choice here depends on StartCapStyle, and StartCapPresenter exists exactly while
			// that style is set.
			if (StartCapStyle == null)
			{
				Point newStartPoint = WorldToBounds(StartPosition);
				Geometry geometry = CapGeometryHelper.GetCapGeometry(StartCapType, ref newStartPoint, angle, StartCapSize);
				newStartPoint = BoundsToWorld(newStartPoint);
				UpdateStartPoint(newStartPoint);
				UpdateStartCap(geometry);
				// fix the right angle
				if (i > 0)
				{
					for (int j = 0; j < i; j++)
					{
						_middlePoints[j] = newStartPoint;
					}
					UpdateMiddlePoints(_middlePoints);
				}
			}
			else
			{
				UpdateStartCapPresenter(angle);
			}
		}

		private void UpdateRightAngleLineEndCap()
		{
			// Scans backwards for the last corner that differs from EndPosition, which gives the
			// direction of the final leg. Falls back to StartPosition when no distinct corner is
			// found.
			int i = _middlePoints.Count - 1;
			Point p = _middlePoints[i];
			while (p.X == EndPosition.X && p.Y == EndPosition.Y && i > -1)
			{
				p = _middlePoints[i];
				i--;
			}
			if (p.X == EndPosition.X)
			{
				if (p.Y == EndPosition.Y)
				{
					p = StartPosition;
				}
			}

			double angle = GeometryUtil.GetAngleTo(p, EndPosition);
			angle = double.IsNaN(angle) ? 0 : angle;


			if (EndCapStyle == null)
			{
				Point newEndPoint = WorldToBounds(this.EndPosition);


				Geometry geometry = CapGeometryHelper.GetCapGeometry(EndCapType, ref newEndPoint, angle, EndCapSize);
				newEndPoint = BoundsToWorld(newEndPoint);
				UpdateEndPoint(newEndPoint);
				UpdateEndCap(geometry);
				// fix the right angle
				if (i < _middlePoints.Count - 1)
				{
					for (int j = _middlePoints.Count - 1; j > i; j--)
					{
						_middlePoints[j] = newEndPoint;
					}
					UpdateMiddlePoints(_middlePoints);
				}
			}
			else
			{
				UpdateEndCapPresenter(angle);
			}
			
		}

		/// <summary>
		/// Has no effect without a StartNode. The node computes the point from this connection and
		/// the named connection point. The flag marks the assignment as a re-snap, so the callback
		/// keeps the node. An unchanged value does not raise the callback at all.
		/// </summary>
		private void UpdateStartPoint()
		{
			if (null == this.StartNode)
			{
				return;
			}
			Point newValue = this.StartNode.GetConnectionPoint(this, StartNodeConnectionPointName, DiagramConnectionHandleType.Start);
			this.IsStartPointMoved = true;

			this.StartPosition = newValue;

			this.IsStartPointMoved = false;
		}
		/// <summary>
		/// End-side twin of UpdateStartPoint. It sets EndPosition under IsEndPointMoved, so the end
		/// node stays attached.
		/// </summary>
		private void UpdateEndPoint()
		{
			if (null == this.EndNode)
			{
				return;
			}
			Point newValue = this.EndNode.GetConnectionPoint(this, EndNodeConnectionPointName, DiagramConnectionHandleType.End);
			this.IsEndPointMoved = true;

			this.EndPosition = newValue;

			this.IsEndPointMoved = false;
		}

		/// <summary>
		/// Rebuilds the corner list from scratch. There are four cases, depending on which ends
		/// have nodes.
		/// </summary>
		private void UpdateRightAngleMiddlePoints()
		{
			_middlePoints = new PointCollection();

			//if both nodes we have 3 cases
			if (this.StartNode != null && this.EndNode != null)
			{
				// Each end picks the node side nearest to its own point. Both points are then
				// pushed out from the node by the cap offset, and the spaced node bounds are
				// stretched to cover them. RightAngleConnectionHelper routes between the two
				// offset points around those rectangles.
				EdgeType startClosestSide = FindClosestSide(this.StartPosition, this.EndPosition, this.StartNode.Bounds);
				EdgeType endClosestSide = FindClosestSide(this.EndPosition, this.StartPosition, this.EndNode.Bounds);

				Point pointOnBoundsStart = GetPointOnBounds(this.StartNode, this.StartPosition, startClosestSide, DiagramConnectionHandleType.Start);
				Point pointOnBoundsEnd = GetPointOnBounds(this.EndNode, this.EndPosition, endClosestSide, DiagramConnectionHandleType.End);
				Rect boundsWithSpaceStartWithArrow = GetBoundsForNodeIncludingCapSize(this.StartNode.BoundsWithSpacing, pointOnBoundsStart, startClosestSide);
				Rect boundsWithSpaceEndWithArrow = GetBoundsForNodeIncludingCapSize(this.EndNode.BoundsWithSpacing, pointOnBoundsEnd, endClosestSide);

				_middlePoints.Add(pointOnBoundsStart);

				RightAngleConnectionHelper.AddRightAngleConnectionPoints(_middlePoints,
						startClosestSide,
						endClosestSide,
						pointOnBoundsStart,
						pointOnBoundsEnd,
						boundsWithSpaceStartWithArrow,
						boundsWithSpaceEndWithArrow);

				_middlePoints.Add(pointOnBoundsEnd);
			}
			else if (this.StartNode != null) // end node is null
			{
				EdgeType startClosestSide = FindClosestSide(this.StartPosition, this.EndPosition, this.StartNode.Bounds);
				Point pointOnBoundsStart = GetPointOnBounds(this.StartNode, this.StartPosition, startClosestSide, DiagramConnectionHandleType.Start);
				_middlePoints.Add(pointOnBoundsStart);

				Rect rect = GetBoundsForNodeIncludingCapSize(this.StartNode.BoundsWithSpacing, pointOnBoundsStart, startClosestSide);

				// With no end node, the side used at the free end is picked from the angle between
				// the free end and the start's offset point. A 10x10 square next to the end stands
				// in for a node rectangle.
				double angle = MathUtil.Degrees(GeometryUtil.GetAngleTo(this.EndPosition, pointOnBoundsStart));
				EdgeType endClosestSide = GetEdgeTypeForAngle(angle);
				RightAngleConnectionHelper.AddRightAngleConnectionPoints(_middlePoints,
						startClosestSide,
						endClosestSide,
						pointOnBoundsStart,
						this.EndPosition,
						rect,
						GetRectForEdgeType(endClosestSide, this.EndPosition));
			}
			else if (this.EndNode != null) // start node is null
			{
				EdgeType endClosestSide = FindClosestSide(this.EndPosition, this.StartPosition, this.EndNode.Bounds);
				Point pointOnBoundsEnd = GetPointOnBounds(this.EndNode, this.EndPosition, endClosestSide, DiagramConnectionHandleType.End);

				// With only an end node, there is one elbow at the start's X and the offset
				// point's Y, followed by the offset point.
				_middlePoints.Add(new Point(this.StartPosition.X, pointOnBoundsEnd.Y));
				_middlePoints.Add(pointOnBoundsEnd);

			}
			else
			{
				// With no nodes, there is a single elbow: down or up from the start, then across.
				// A start of (0,0) and an end of (100,50) give the corner (0,50).
				_middlePoints.Add(new Point(this.StartPosition.X, this.EndPosition.Y));
			}
		}

		/// <summary>
		/// Top and Left build the square toward +X and +Y from p, and Bottom and Right toward -X
		/// and -Y. Rect normalises the corners, so p (50,50) with Right gives Rect(40,40,10,10).
		/// Any other edge gives an empty Rect at the origin.
		/// </summary>
		private static Rect GetRectForEdgeType(EdgeType edgeType, Point p)
		{
			switch (edgeType)
			{
				case EdgeType.Top:
				case EdgeType.Left:
					return new Rect(p, new Point(p.X + INTERSECTION_SIZE, p.Y + INTERSECTION_SIZE));
				case EdgeType.Bottom:
				case EdgeType.Right:
					return new Rect(p, new Point(p.X - INTERSECTION_SIZE, p.Y - INTERSECTION_SIZE));
				default:
					return new Rect();
			}
		}

		private static EdgeType GetEdgeTypeForAngle(double angle)
		{
			// The angle is in degrees. Ranges of 90 degrees centred on 0, 90 and 180 map to Right,
			// Bottom and Left. Everything else maps to Top, including values outside 0 to 360. For
			// example, 100 degrees gives Bottom.
			if ((angle > 315 && angle <= 360) || (angle >= 0 && angle <= 45))
			{
				return EdgeType.Right;
			}
			else if (angle > 45 && angle <= 135)
			{
				return EdgeType.Bottom;
			}
			else if (angle > 135 && angle <= 225)
			{
				return EdgeType.Left;
			}
			return EdgeType.Top;
		}

		/// <summary>
		/// Extends only the chosen side of the spaced bounds, and only when the offset point lies
		/// outside it. This keeps the cap gap inside the obstacle. Top bounds at 100 with a point
		/// at y = 87 move the top to 87.
		/// </summary>
		private Rect GetBoundsForNodeIncludingCapSize(Rect boundsWithSpacing, Point pointNextToStart, EdgeType startNodeClosestSide)
		{
			switch (startNodeClosestSide)
			{
				case EdgeType.Top:
					if (boundsWithSpacing.Top > pointNextToStart.Y)
					{
						boundsWithSpacing = new Rect(new Point(boundsWithSpacing.Left, pointNextToStart.Y), boundsWithSpacing.GetBottomRight());
					}
					break;
				case EdgeType.Left:
					if (boundsWithSpacing.Left > pointNextToStart.X)
					{
						boundsWithSpacing = new Rect(new Point(pointNextToStart.X, boundsWithSpacing.Top), boundsWithSpacing.GetBottomRight());
					}
					break;
				case EdgeType.Bottom:
					if (boundsWithSpacing.Bottom < pointNextToStart.Y)
					{
						boundsWithSpacing = new Rect(boundsWithSpacing.GetTopLeft(), new Point(boundsWithSpacing.Right, pointNextToStart.Y));
					}
					break;
				case EdgeType.Right:
					if (boundsWithSpacing.Right < pointNextToStart.X)
					{
						boundsWithSpacing = new Rect(boundsWithSpacing.GetTopLeft(), new Point(pointNextToStart.X, boundsWithSpacing.Bottom));
					}
					break;
			}
			return boundsWithSpacing;
		}

		private Point GetPointOnBounds(DiagramNode node, Point point, EdgeType closestNodeSide, DiagramConnectionHandleType connectionSide)
		{
			// 10 is the length of the offset of every single line - otherwise they may overlap each other
			// also, the cap offset of the connection must be considered
			double capOffset;
			if (connectionSide == DiagramConnectionHandleType.Start)
			{
				// The gap is at least 10 units. It is the presenter's LineOffset when a styled cap
				// exists, otherwise the cap width plus 5. The default 8x8 cap gives 13.
				capOffset = StartCapPresenter != null ? Math.Max(StartCapPresenter.LineOffset, 10) : Math.Max(StartCapSize.Width + 5, 10);
			}
			else
			{
				capOffset = EndCapPresenter != null ? Math.Max(EndCapPresenter.LineOffset, 10) : Math.Max(EndCapSize.Width + 5, 10);
			}
			// Keeps the point's coordinate along the chosen side and moves it off the node by
			// capOffset. A left edge at 200 with a point at y 60 and the default cap gives
			// (187,60).
			switch (closestNodeSide)
			{
				case EdgeType.Left:
					return new Point(node.Bounds.Left - capOffset, point.Y);
				case EdgeType.Top:
					return new Point(point.X, node.Bounds.Top - capOffset);
				case EdgeType.Right:
					return new Point(node.Bounds.Right + capOffset, point.Y);
				case EdgeType.Bottom:
					return new Point(point.X, node.Bounds.Bottom + capOffset);
				default:
					return point;
			}
		}

		/// <summary>
		/// Uses distances to the lines through each edge, not to the edge segments. The nearest one
		/// wins, within a tiny tolerance. Corner ties are decided by direction. From a left/top or
		/// right/top tie, an angle toward the other point between 5π/4 and 7π/4 gives Top. From a
		/// bottom tie, an angle between π/4 and 3π/4 gives Bottom.
		/// </summary>
		private EdgeType FindClosestSide(Point point, Point otherPoint, Rect bounds)
		{
			double left = bounds.Left;
			double top = bounds.Y;
			double right = bounds.Right;
			double bottom = bounds.Bottom;
			double distanceToLeft = Math.Abs(left - point.X);
			double distanceToRight = Math.Abs(right - point.X);
			double distanceToTop = Math.Abs(top - point.Y);
			double distanceToBottom = Math.Abs(bottom - point.Y);
			double delta = 0.00000000001;
			double min = MathUtil.Min(distanceToLeft, distanceToRight, distanceToTop, distanceToBottom);
			if (Math.Abs(min - distanceToLeft) < delta)
			{
				if (Math.Abs(distanceToLeft - distanceToTop) < delta)
				{
					double angle = GeometryUtil.GetAngleTo(point, otherPoint);
					if (angle >= 5 * RAD_45 && angle <= 7 * RAD_45)
					{
						return EdgeType.Top;
					}
					min = distanceToTop;
				}
				if (Math.Abs(distanceToLeft - distanceToBottom) < delta)
				{
					min = distanceToTop;
					double angle = GeometryUtil.GetAngleTo(point, otherPoint);
					if (angle >= RAD_45 && angle <= 3 * RAD_45)
					{
						return EdgeType.Bottom;
					}
					min = distanceToBottom;
				}
				if (Math.Abs(distanceToLeft - distanceToRight) < delta)
				{
					// The left and right distances are equal only when the point is centred on a
					// zero-width rectangle. The side facing the other point is then used.
					if (otherPoint.X > point.X)
					{
						return EdgeType.Right;
					}
				}
				return EdgeType.Left;
			}
			if (Math.Abs(min - distanceToRight) < delta)
			{
				if (Math.Abs(distanceToRight - distanceToTop) < delta)
				{
					double angle = GeometryUtil.GetAngleTo(point, otherPoint);
					if (angle >= 5 * RAD_45 && angle <= 7 * RAD_45)
					{
						return EdgeType.Top;
					}
					min = distanceToTop;
				}
				if (Math.Abs(distanceToRight - distanceToBottom) < delta)
				{
					double angle = GeometryUtil.GetAngleTo(point, otherPoint);
					if (angle >= RAD_45 && angle <= 3 * RAD_45)
					{
						return EdgeType.Bottom;
					}
					min = distanceToBottom;
				}
				return EdgeType.Right;
			}
			if (Math.Abs(min - distanceToTop) < delta)
			{
				// Equal top and bottom distances mean a zero-height rectangle. Bottom is chosen
				// when the other point lies below.
				if (Math.Abs(distanceToTop - distanceToBottom) < delta)
				{
					if (otherPoint.Y > point.Y)
					{
						return EdgeType.Bottom;
					}
				}
				return EdgeType.Top;
			}
			else
			{
				// Reached only when the bottom edge is the nearest.
				return EdgeType.Bottom;
			}
		}

		private bool StartPointNeedsUpdate()
		{
			// True only when a start node exists and its current connection point differs from
			// StartPosition. EndPositionUpdated uses this to skip a needless re-snap.
			return (null != this.StartNode) && (this.StartNode.GetConnectionPoint(this, StartNodeConnectionPointName, DiagramConnectionHandleType.Start) != this.StartPosition);
		}

		private bool EndPointNeedsUpdate()
		{
			return (null != this.EndNode) && (this.EndNode.GetConnectionPoint(this, EndNodeConnectionPointName, DiagramConnectionHandleType.End) != this.EndPosition);
		}

		#region Node Key Related Methods

		private void SynchronizeStartNodeKey(object oldKey, object newKey)
		{
			// Registration needs a diagram, so keys set before joining a diagram are registered
			// later by OnDiagramChanged.
			if (Diagram == null)
			{
				return;
			}

			// The key came from attaching StartNode itself, so the diagram already has the
			// connection resolved.
			if (null != this.StartNode && object.Equals(this.StartNode.Key, newKey))
			{
				return;
			}
			if (oldKey != null)
			{
				Diagram.UnregisterConnection(oldKey, this, DiagramConnectionHandleType.Start);
			}
			if (newKey != null)
			{
				// RegisterConnection receives the connection and its side, not the key. The key is
				// taken from the connection.
				Diagram.RegisterConnection(this, DiagramConnectionHandleType.Start);
			}

		}

		private void SynchronizeEndNodeKey(object oldKey, object newKey)
		{
			if (Diagram == null)
			{
				return;
			}
			// Skips registration when the key merely mirrors the attached EndNode. Otherwise the
			// old key is unregistered and the new one registered for the end side.
			if (null != this.EndNode && object.Equals(this.EndNode.Key, newKey))
			{
				return;
			}
			if (oldKey != null)
			{
				Diagram.UnregisterConnection(oldKey, this, DiagramConnectionHandleType.End);
			}
			if (newKey != null)
			{
				Diagram.RegisterConnection(this, DiagramConnectionHandleType.End);
			}
		}
		#endregion // Node Key Related Methods

		private void DisconnectEndNode()
		{
			// Reset the EndNode
			EndNode = null;
		}

		private void DisconnectStartNode()
		{
			// Reset the StartNode
			StartNode = null;
		}

		/// <summary>
		/// Resolves the visual of the content.
		/// </summary>
		private void AttachContent()
		{
			// The presenter exists only after the template is applied.
			if (null == this.ContentPresenter)
			{
				return;
			}

			this.ContentPresenter.Content = this.Content;
			this.ContentPresenter.ContentTemplate = this.ResolveContentTemplate();
		}

		private void UpdateBounds()
		{
			// Setting Bounds repositions the control on the canvas through OnBoundsChanged. The
			// content transform must then be recomputed relative to the new origin.
			Bounds = CalculateBounds();
			UpdateContentPosition(ContentPosition);
		}

		private void UpdateCaps()
		{
			UpdateStartCap();
			UpdateEndCap();
		}

		private void UpdateStartPoint(Point p)
		{
			// Moves only the drawn start of the figure, relative to Bounds. StartPosition is not
			// changed, which is how caps shorten the visible line.
			p = WorldToBounds(p);
			
			// Update the starting point of the connection
			StartPath.StartPoint = p;
		}

		private void UpdateStartCap(Geometry geometry)
		{
			if (!_isTemplateApplied)
			{
				return;
			}
			if (geometry == null)
			{
				// Removing a child shifts later children down. The group holds at most the path
				// and two caps, so a remaining end cap becomes the last child. For example, [path,
				// start, end] becomes [path, end], and the end index becomes 1.
				if (_startCapGeometryIndex != -1)
				{
					_geometryGroup.Children.RemoveAt(_startCapGeometryIndex);
					_startCapGeometryIndex = -1;
					if (_endCapGeometryIndex != -1)
					{
						_endCapGeometryIndex = _geometryGroup.Children.Count - 1;
					}
				}
			}
			else
			{
				// The first geometry is appended, and later geometries replace it in place so the
				// tracked index stays valid.
				if (_startCapGeometryIndex == -1)
				{
					_geometryGroup.Children.Add(geometry);
					_startCapGeometryIndex = _geometryGroup.Children.Count - 1;
				}
				else
				{
					_geometryGroup.Children[_startCapGeometryIndex] = geometry;
				}
			}
		}

		private void UpdateEndCap(Geometry geometry)
		{
			if (!_isTemplateApplied)
			{
				return;
			}
			if (geometry == null)
			{
				// Removes the end cap geometry. If the start cap is still present it is now the
				// last child, and its index is reset to match.
				if (_endCapGeometryIndex != -1)
				{
					_geometryGroup.Children.RemoveAt(_endCapGeometryIndex);
					_endCapGeometryIndex = -1;
					if (_startCapGeometryIndex != -1)
					{
						_startCapGeometryIndex = _geometryGroup.Children.Count - 1;
					}
				}
			}
			else
			{
				// Appends on first use, then replaces at the stored index, so the start cap's
				// index is unaffected.
				if (_endCapGeometryIndex == -1)
				{
					_geometryGroup.Children.Add(geometry);
					_endCapGeometryIndex = _geometryGroup.Children.Count - 1;
				}
				else
				{
					_geometryGroup.Children[_endCapGeometryIndex] = geometry;
				}
			}
		}

		private void UpdateStartCapPresenter(Double angle)
		{
			DiagramConnectionCapPresenter cap = StartCapPresenter;
			// The presenter is added to the canvas on first use.
			if (!_connectionCanvas.Children.Contains(cap))
			{
				_connectionCanvas.Children.Add(cap);
			}

			// calculate the position of the arrow cap
			Point newEndPoint = new Point(StartPosition.X - cap.PlacementOffset, StartPosition.Y);
			// The cap's centre is placed PlacementOffset units from the start along the line's
			// direction. A start of (100,100), an angle of 0 and an offset of 4 give (96,100)
			// before the conversion to bounds coordinates.
			newEndPoint = CapGeometryHelper.RotatePoint(newEndPoint, StartPosition, angle);
			newEndPoint = WorldToBounds(newEndPoint);

			//position the cap
			
			if (!cap.IsMeasureValid)
			{
				// DesiredSize is needed below to centre and rotate the cap, so an unmeasured
				// presenter is measured with unlimited space.
				cap.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
			}

			Canvas.SetLeft(cap, newEndPoint.X - cap.DesiredSize.Width / 2);
			Canvas.SetTop(cap, newEndPoint.Y - cap.DesiredSize.Height / 2);

            //rotate the presenter only when it uses rotation

			if (cap.UseRotation)
			{
				// Rotates about the presenter's own centre, in degrees, so the cap turns in place
				// after it has been centred on the point.
				RotateTransform transform = new RotateTransform(MathUtil.Degrees(angle), cap.DesiredSize.Width / 2, cap.DesiredSize.Height / 2);
				cap.RenderTransform = transform;
			}
			else
			{
				cap.RenderTransform = null;
			}

			// The visible line stops LineOffset units from the start along the same direction, so
			// it meets the back of the styled cap.
			Point lineEnd = new Point(StartPosition.X - cap.LineOffset, StartPosition.Y);
			lineEnd = CapGeometryHelper.RotatePoint(lineEnd, StartPosition, angle);
			UpdateStartPoint(lineEnd);
		}

		private void UpdateEndCapPresenter(Double angle)
		{
			DiagramConnectionCapPresenter cap = EndCapPresenter;
			// End-side twin of UpdateStartCapPresenter. It adds the presenter once, places and
			// rotates it around EndPosition, and shortens the polyline's end slot by LineOffset.
			if (!_connectionCanvas.Children.Contains(cap))
			{
				_connectionCanvas.Children.Add(cap);
			}

			// calculate the position of the arrow cap
			Point newEndPoint = new Point(EndPosition.X - cap.PlacementOffset, EndPosition.Y);
			newEndPoint = CapGeometryHelper.RotatePoint(newEndPoint, EndPosition, angle);
			newEndPoint = WorldToBounds(newEndPoint);

			//position the cap

			if (!cap.IsMeasureValid)
			{
				cap.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
			}
			
			
			Canvas.SetLeft(cap, newEndPoint.X - cap.DesiredSize.Width / 2);
			Canvas.SetTop(cap, newEndPoint.Y - cap.DesiredSize.Height / 2);


			//rotate the presenter only when it uses rotation
			if (cap.UseRotation)
			{
				RotateTransform transform = new RotateTransform(MathUtil.Degrees(angle), cap.DesiredSize.Width / 2, cap.DesiredSize.Height / 2);
				cap.RenderTransform = transform;
			}
			else
			{
				cap.RenderTransform = null;
			}

			Point lineEnd = new Point(EndPosition.X - cap.LineOffset, EndPosition.Y);
			lineEnd = CapGeometryHelper.RotatePoint(lineEnd, EndPosition, angle);
			UpdateEndPoint(lineEnd);
		}

		private void RemoveCapPresenter(DiagramConnectionCapPresenter dccp)
		{
			// Removes the presenter only if the canvas holds it, so a presenter that was never
			// shown is ignored.
			if (_connectionCanvas.Children.Contains(dccp))
			{
				_connectionCanvas.Children.Remove(dccp);
			}
		}

		private void UpdateMiddlePoints(PointCollection pc)
		{
			int currentCount = _startPolyLineSegment.Points.Count;
			// One point means only the end slot remains. With no new corners there is nothing to
			// rebuild.
			if (currentCount == 1 && null == pc)
			{
				return;
			}
			// Line jumps need a different polyline layout, so the rebuild path follows the
			// diagram's ConnectionLineJumps setting.
			if (this.Diagram == null || this.Diagram.ConnectionLineJumps == ConnectionLineJumps.None)
			{
				UpdateMiddlePointsNoCollisions(pc, currentCount);
			}
			else
			{
				UpdateMiddlePointsForCollisions(pc, currentCount);
			}
		}

		/// <summary>
		/// Rebuilds the polyline points when connection line jumps are enabled, dropping collinear points.
		/// </summary>
		private void UpdateMiddlePointsForCollisions(PointCollection pc, int currentCount)
		{
			// Keeps only the end slot, then builds the whole route, start included, so the
			// polyline itself begins with the start point. GetAllPointsFromSegments can then
			// return the complete route.
			for (int i = 0; i < currentCount - 1; i++)
			{
				_startPolyLineSegment.Points.RemoveAt(0);
			}
			if (null != pc)
			{
				List<Point> pointsToAdd = pc.Select(p => WorldToBounds(p)).ToList();
				pointsToAdd.Insert(0, WorldToBounds(StartPosition));
				pointsToAdd.Add(_startPolyLineSegment.Points.Last());

				_startPolyLineSegment.Points.Clear();
				List<Point> pointsToRemove = new List<Point>();
				// Drops every point that is collinear with its neighbours. In (0,0),(0,10),(0,20)
				// the middle point is removed, leaving one segment for crossing tests.
				for (int i = 0; i < pointsToAdd.Count - 2; i++)
				{
					Point p0 = pointsToAdd[i];
					Point p1 = pointsToAdd[i + 1];
					Point p2 = pointsToAdd[i + 2];
					if ((p0.X == p1.X && p1.X == p2.X) || (p0.Y == p1.Y && p1.Y == p2.Y))
					{
						pointsToRemove.Add(p1);
					}
				}
				foreach (Point p in pointsToRemove)
				{
					pointsToAdd.Remove(p);
				}
				// Points closer than the comparer's margin are merged, leaving a single copy.
				pointsToAdd = pointsToAdd.Distinct(new PointComparerWithErrorMargin()).ToList();
				foreach (Point p1 in pointsToAdd)
				{
					_startPolyLineSegment.Points.Add(p1);
				}
			}

		}

		/// <summary>
		/// Replaces the middle points of the polyline when connection line jumps are disabled.
		/// </summary>
		private void UpdateMiddlePointsNoCollisions(PointCollection pc, int currentCount)
		{
			// Deletes from the highest corner index down to 0, so earlier indexes stay valid
			// during removal and the end slot survives.
			for (int i = currentCount - 2; i >= 0; i--)
			{
				_startPolyLineSegment.Points.RemoveAt(i);
			}
			if (null != pc)
			{
				foreach (Point p in pc)
				{
					Point newPoint = WorldToBounds(p);
					// Inserting before the last point keeps the end slot last and preserves the
					// corner order.
					_startPolyLineSegment.Points.Insert(_startPolyLineSegment.Points.Count - 1, newPoint);
				}
			}
		}

		private void UpdateEndPoint(Point p)
		{
			// Writes the end slot. A point that is not plottable is stored unchanged, without the
			// bounds offset.
			int iCount = _startPolyLineSegment.Points.Count;
			if (p.IsPlottable())
			{
				p = WorldToBounds(p);
			}
			_startPolyLineSegment.Points[iCount - 1] = p;
		}

		/// <summary>
		/// Converts a point from World coordinates to coordinated relative to the bound box of the object
		/// </summary>
		/// <param name="p">The point to conver</param>
		internal Point WorldToBounds(Point p)
		{
			// Subtracts the Bounds origin. With bounds at (40,15), the world point (50,20) becomes
			// (10,5).
			return new Point(p.X - this.Bounds.X, p.Y - this.Bounds.Y);
		}

		private Point BoundsToWorld(Point p)
		{
			// Inverse of WorldToBounds: adds the Bounds origin back.
			return new Point(p.X + this.Bounds.X, p.Y + this.Bounds.Y);
		}

		private void UpdateContentPosition(Point position)
		{
			// get the position relative to the bounds
			position = WorldToBounds(position);
			
			if (null == _rootContentPanel)
			{
				return;
			}

			_rootContentPanel.RenderTransform = new TranslateTransform(position.X, position.Y);
		}

		private Size GetContentSize()
		{
			if (null != _rootContentPanel)
			{
				// The panel is re-measured on every call, so text typed in the edit box is
				// reflected in the size. Size.Empty is returned before the template exists.
				_rootContentPanel.InvalidateMeasure();
				if (!_rootContentPanel.IsMeasureValid)
				{
					_rootContentPanel.Measure(new Size(double.MaxValue, double.MaxValue));
				}
				return _rootContentPanel.DesiredSize;
			}
			return Size.Empty;
		}

		private void ResolveConnectionProperties()
		{
			this.AttachContent();
		}

		private bool IntersectionIsAlreadyAdded(DiagramConnection connection, Point intersectionPoint)
		{
			// Points are matched with an error margin, so nearly equal crossings found from both
			// connections count as one.
			if (this.Intersections.ContainsKey(connection) && this.Intersections[connection].Contains(intersectionPoint, new PointComparerWithErrorMargin()))
			{
				return true;
			}
			return false;
		}

		private void AddIntersection(DiagramConnection connection, Point intersectionLocation)
		{
			// The list for a connection is created on the first crossing with it.
			if (!this.Intersections.ContainsKey(connection))
			{
				this.Intersections.Add(connection, new List<Point>());
			}
			this.Intersections[connection].Add(intersectionLocation);
		}

		private void RemoveIntersections()
		{
			// With no recorded jumps, the geometry is already a single figure.
			if (Intersections.Count == 0)
			{
				return;
			}
			if (ConnectionType == DiagramConnectionType.RightAngle)
			{
				// Reads the last point from all jump-split segments and writes it back as the end
				// slot before the figure is rebuilt.
				List<Point> points = GetAllPointsInWorldCoordinates(this);
				UpdateEndPoint(points.Last());
			}
			else
			{
				// A straight line returns to a single end slot: EndPosition relative to Bounds, or
				// a NaN placeholder so the slot always exists.
				_startPolyLineSegment.Points.Clear();

				if (EndPosition.IsPlottable())
				{
					var p = WorldToBounds(EndPosition);
					_startPolyLineSegment.Points.Add(p);
				}
				else
				{
					_startPolyLineSegment.Points.Add(new Point(double.NaN, double.NaN));
				}
			}
			
			// Drops any figures and segments added for jumps, restoring one figure with the one
			// polyline segment, and forgets the recorded crossings.
			PathGeometry.Figures.Clear();
			PathGeometry.Figures.Add(StartPath);
			StartPath.Segments.Clear();
			StartPath.Segments.Add(_startPolyLineSegment);
			Intersections.Clear();
		}

		private static List<Point> GetAllPointsInWorldCoordinates(DiagramConnection connection)
		{
			if (connection.ConnectionType == DiagramConnectionType.RightAngle)
			{
				// In jump mode a right-angle polyline starts with the start point, so flattening
				// every segment's points gives the whole route in world coordinates.
				return GetAllPointsFromSegments(connection);
			}
			List<Point> pointList = new List<Point>();
			pointList.Add(connection.StartPosition);
			// A straight line is split into extra segments or figures only after jumps are added.
			// Otherwise its route is simply the start plus the end.
			if (connection.StartPath.Segments.Count > 1 || connection.PathGeometry.Figures.Count > 1)
			{
				pointList.AddRange(GetAllPointsFromSegments(connection));				
			}
			else
			{
				pointList.Add(connection.EndPosition);
			}
			return pointList;
		}

		private static List<Point> GetAllPointsFromSegments(DiagramConnection connection)
		{
			// Collects every polyline point across all figures, in order, and converts each to
			// world coordinates.
			return connection.PathGeometry.Figures.SelectMany(f => f.Segments).OfType<PolyLineSegment>().SelectMany(p => p.Points).Select(p => connection.BoundsToWorld(p)).ToList();
		}

		private DiagramConnection CloneConnection(bool cloneContent)
		{
			// Positions are set before the clone has a Diagram, so the position callbacks never
			// try to detach nodes here.
			DiagramConnection connection = new DiagramConnection
			{
				StartPosition = StartPosition,
				EndPosition = EndPosition
			};
			CloneDiagramConnectionProperties(this, connection, cloneContent);
			return connection;
		}

		#endregion // Private Methods

		#region Internal Methods

		/// <summary>
		/// Sets the node that this connection is connected to at <paramref name="type"/> side
		/// </summary>
		internal void SetNode(DiagramNode node, DiagramConnectionHandleType type)
		{
			// Any type other than End sets the start node.
			if (type == DiagramConnectionHandleType.End)
			{
				EndNode = node;
			}
			else
			{
				StartNode = node;
			}

			// Generated hierarchy connections get a connection definition assigned once a node is
			// set.
			if (this.Diagram != null && this.Origin == ConnectionOrigin.ChildKeys)
			{
				this.Diagram.AssignHierarchicalConnectionDefinition(this);
			}

		}

		/// <summary>
		/// Gets the id refering to the node that this connection is connected to at <paramref name="type"/> side
		/// </summary>
		internal object GetNodeId(DiagramConnectionHandleType type)
		{
			if (type == DiagramConnectionHandleType.End)
			{
				return EndNodeKey;
			}
			return StartNodeKey;
		}

		/// <summary>
		/// Resizing by handle does nothing for a connection. Its shape follows its end points.
		/// </summary>
		internal override void Resize(double offset, EdgeType handlePosition)
		{
		}

		internal bool SimulateMove(double offsetX, double offsetY, out Point newStartPoint, out Point newEndPoint)
		{
			// Both outputs begin as the current positions, so unchanged ends come back as they
			// are.
			newStartPoint = this.StartPosition;
			newEndPoint = this.EndPosition;

			// Generated hierarchy connections never move on their own, so false is returned with
			// the positions unchanged.
			if (ConnectionOrigin.ChildKeys == Origin || ConnectionOrigin.Children == Origin)
			{
				return false;
			}

			var result = false;

			// An end attached to a selected node is left alone, since it moves with that node. An
			// offset of (10,-5) turns a free start at (0,0) into (10,-5).
			if ((null == this.StartNode) || (!this.StartNode.IsSelected))
			{
				var x = this.StartPosition.X + offsetX;
				var y = this.StartPosition.Y + offsetY;
				newStartPoint = new Point(x, y);
				result = true;
			}

			if ((null == this.EndNode) || (!this.EndNode.IsSelected))
			{
				var x = this.EndPosition.X + offsetX;
				var y = this.EndPosition.Y + offsetY;
				newEndPoint = new Point(x, y);
				result = true;
			}

			return result;
		}

		internal void DetectCollisions()
		{
			// Runs only for a loaded connection in a loaded diagram with line jumps enabled.
			if (!IsLoaded || null == Diagram || !Diagram.IsLoaded || this.Diagram.ConnectionLineJumps == ConnectionLineJumps.None)
			{
				return;
			}

			List<Point> thisPoints = GetAllPointsInWorldCoordinates(this);
			foreach (DiagramConnection connection in Diagram.Items.OfType<DiagramConnection>().Where(c => c != this))
			{
				if (!connection.IsLoaded)
				{
					continue;
				}

				List<Point> points = GetAllPointsInWorldCoordinates(connection);

				for (int i = 0; i < thisPoints.Count - 1; i++)
				{
					Point p1 = thisPoints[i];
					Point p2 = thisPoints[i + 1];

					// The segment is shortened so that it stays outside the cap areas, and cap
					// overlaps do not count as crossings.
					IntersectionHelper.GetPointOutsideCaps(this, ref p1, ref p2);

					for (int j = 0; j < points.Count - 1; j++)
					{
						Point cp1 = points[j];
						Point cp2 = points[j + 1];
						IntersectionHelper.GetPointOutsideCaps(connection, ref cp1, ref cp2);
						Point intersectionPoint = new Point(0, 0);
						if (IntersectionHelper.CheckForIntersection(p1, p2, cp1, cp2, ref intersectionPoint))
						{
							// A crossing already recorded by either connection is skipped, so each
							// crossing gets a single jump.
							if (!IntersectionIsAlreadyAdded(connection, intersectionPoint) && !connection.IntersectionIsAlreadyAdded(this, intersectionPoint))
							{
								// calculate which line should jump, use the connection with higher ZIndex to jump		
								int thisZIndex = ZIndex;
								int connectionZIndex = connection.ZIndex;
								// This line jumps when its ZIndex is higher and its segment has
								// room, or when the other segment lacks room. With equal ZIndex,
								// this line jumps only if the other segment cannot fit the jump.
								if ((thisZIndex > connectionZIndex && IntersectionHelper.LineCanFitIntersection(p1, p2, intersectionPoint)) || // top is higher and has place for the intersection
									!IntersectionHelper.LineCanFitIntersection(cp1, cp2, intersectionPoint))
								{
									IntersectionHelper.AddIntersectionToConnection(new IntersectionData(this, intersectionPoint, thisPoints[i], thisPoints[i + 1]));
									AddIntersection(connection, intersectionPoint);
									// Adding a jump reshapes this route, so the point list is
									// reread and p2 refreshed before testing further crossings on
									// the same segment.
									thisPoints = GetAllPointsInWorldCoordinates(this);
									p2 = thisPoints[i + 1];
								}
							}
						}
					}
				}
			}
		}

		internal void UpdateMiddlePoints()
		{
			// Jumps are removed first, so the path is back to one figure before the corners are
			// rebuilt.
			RemoveIntersections();
			if (ConnectionType == DiagramConnectionType.Straight)
			{
				_middlePoints = null;
			}
			else // right angle
			{
				UpdateRightAngleMiddlePoints();
			}
			// Bounds must be current before the corners are written, because they are converted
			// with WorldToBounds.
			UpdateBounds();
			UpdateMiddlePoints(_middlePoints);
		}

		private void UpdateAllConnectionPaths()
		{
			// Redraws only when in a diagram and loaded. The diagram recomputes paths for all
			// connections.
			if (null != Diagram && this.IsLoaded)
			{
				Diagram.UpdateAllConnectionPaths(false);
			}
		}

		#endregion // Internal Methods

		#region Protected Methods

		#region Overrides

		#region GeneralDiagramItem Methods
		/// <summary>
		/// Creates a clone of this <see cref="DiagramConnection"/> instance.
		/// </summary>
		public override DiagramItem Clone()
		{
			// Clones including content.
			return CloneConnection(true);
		}

		public override DiagramItem Clone(bool cloneContent)
		{
			return CloneConnection(cloneContent);
		}

		/// <summary>
		/// Updates the position of the connection while the diagram is in Runtime.
		/// </summary>
		public override void Move(double offsetX, double offsetY)
		{
			// Hierarchy connections stay put. An end attached to an unselected node is moved
			// through the position setter. Since IsStartNodeMoved or IsEndNodeMoved is normally
			// false, the callback then detaches that node.
			if (ConnectionOrigin.Children == Origin || ConnectionOrigin.ChildKeys == Origin)
			{
				return;
			}
			if ((null == StartNode) || (!StartNode.IsSelected))
			{
				double X = StartPosition.X + offsetX;
				double Y = StartPosition.Y + offsetY;
				this.StartPosition = new Point(X, Y);
			}
			if ((null == EndNode) || (!EndNode.IsSelected))
			{
				double X = EndPosition.X + offsetX;
				double Y = EndPosition.Y + offsetY;
				this.EndPosition = new Point(X, Y);
			}
		}

		public override DiagramItemVisualData ExportViewShapes()
		{
			// Builds on the base item's snapshot and adds connection-specific data.
			DiagramConnectionVisualData visualData = new DiagramConnectionVisualData(base.ExportViewShapes());

			visualData.ActualStartCapType = this.StartCapType;
			visualData.ActualEndCapType = this.EndCapType;
			visualData.ActualStartCapSize = this.StartCapSize;
			visualData.ActualEndCapSize = this.EndCapSize;

			// set key/path
			if (this.IsInView)
			{
				visualData.Key = this.Name;
				// With no keys, the path key comes from both node keys, or from Name when a node
				// is missing. With explicit keys such as "A" and "B" the key is "A_B".
				// string.Concat treats a null key as empty.
				if (null == StartNodeKey && null == EndNodeKey)
				{
					if (null != StartNode && null != EndNode)
					{
						visualData.Path = new PathVisualData(string.Concat(StartNode.Key, "_", EndNode.Key), ShapePath);
						visualData.StartNodeKey = StartNode.Key;
						visualData.EndNodeKey = EndNode.Key;
					}
					else
					{
						visualData.Path = new PathVisualData(this.Name, ShapePath);
					}
				}
				else
				{
					visualData.Path = new PathVisualData(string.Concat(StartNodeKey, "_", EndNodeKey), ShapePath);
					visualData.StartNodeKey = StartNodeKey;
					visualData.EndNodeKey = EndNodeKey;
				}
			}

			// Uses the shape panel's canvas position when it has been set, and falls back to
			// BoundsWithContent.
			visualData.X = null != _shapePanel && !double.IsNaN(Canvas.GetLeft(_shapePanel)) ? Canvas.GetLeft(_shapePanel) : this.BoundsWithContent.X;
			visualData.Y = null != _shapePanel && !double.IsNaN(Canvas.GetTop(_shapePanel)) ? Canvas.GetTop(_shapePanel) : this.BoundsWithContent.Y;
			visualData.Width = this.BoundsWithContent.Width;
			visualData.Height = this.BoundsWithContent.Height;
			
			visualData.IsSelected = this.IsSelected;
			visualData.IsVisible = this.Visibility == System.Windows.Visibility.Visible;
			visualData.StartPosition = this.StartPosition;
			visualData.EndPosition = this.EndPosition;
			visualData.ConnectionType = this.ConnectionType;
			visualData.StartCapType = this.StartCapType;
			visualData.EndCapType = this.EndCapType;
			visualData.StartCapSize = this.StartCapSize;
			visualData.EndCapSize = this.EndCapSize;
			
			visualData.DisplayedMemberPathValue = this.GetDisplayedMemberPathValue();
			
			if (this.StartCapPresenter != null)
			{
				visualData.StartCapPresenter = new DiagramConnectionCapPresenterVisualData(this.StartCapPresenter);
			}
			if (this.EndCapPresenter != null)
			{
				visualData.EndCapPresenter = new DiagramConnectionCapPresenterVisualData(this.EndCapPresenter);
			}
			Dictionary<DiagramConnection, List<Point>> jumpingLines = new Dictionary<DiagramConnection, List<Point>>();
			// The stored crossings are in world coordinates and are exported relative to Bounds.
			foreach (var keyValue in this.Intersections)
			{
				jumpingLines.Add(keyValue.Key, keyValue.Value.Select(p => WorldToBounds(p)).ToList());
			}
			visualData.ConnectionLineJumps = jumpingLines;
			return visualData;
		}

		/// <summary>
		/// Follows a fixed template layout. Each level is checked for count and type: child 0, then
		/// child 1, then child 0, then the presenter at child 1, then its TextBlock at child 0. If
		/// any level differs, null is returned.
		/// </summary>
		private string GetDisplayedMemberPathValue()
		{
			if (VisualTreeHelper.GetChildrenCount(this) <= 0)
			{
				// no children - aborting
				return null;
			}

			Grid datavisualizationHolder = VisualTreeHelper.GetChild(this, 0) as Grid;

			if (datavisualizationHolder == null)
			{
				// no child - aborting
				return null;
			}

			if (VisualTreeHelper.GetChildrenCount(datavisualizationHolder) <= 1)
			{
				// no child - aborting
				return null;
			}

			Grid itemsAndContentHolder = VisualTreeHelper.GetChild(datavisualizationHolder, 1) as Grid;

			if (itemsAndContentHolder == null)
			{
				// no child - aborting
				return null;
			}

			if (VisualTreeHelper.GetChildrenCount(itemsAndContentHolder) <= 0)
			{
				// no children - aborting
				return null;
			}

			Grid contentPanelHolder = VisualTreeHelper.GetChild(itemsAndContentHolder, 0) as Grid;

			if (contentPanelHolder == null)
			{
				// no children - aborting
				return null;
			}

			if (VisualTreeHelper.GetChildrenCount(contentPanelHolder) <= 1)
			{
				// no children - aborting
				return null;
			}

			DiagramItemContentPresenter contentPresenter = VisualTreeHelper.GetChild(contentPanelHolder, 1) as DiagramItemContentPresenter;

			if (contentPresenter == null)
			{
				// no child - aborting
				return null;
			}

			if (VisualTreeHelper.GetChildrenCount(contentPresenter) <= 0)
			{
				// no children - aborting
				return null;
			}

			TextBlock displayedMemberPathValueTextBlock = VisualTreeHelper.GetChild(contentPresenter, 0) as TextBlock;

			if (displayedMemberPathValueTextBlock != null)
			{
				return displayedMemberPathValueTextBlock.Text;
			}
			return null;
		}

		internal override DrawingVisual GetDrawingVisual()
		{
			DrawingVisual visual = new DrawingVisual();
			DrawingContext context = visual.RenderOpen();

			// Draws straight segments through the start, the corners and the end with the current
			// stroke. Caps and jumps are not drawn.
			Pen p = new Pen(Stroke, StrokeThickness);

			List<Point> points = new List<Point>();
			points.Add(StartPosition);
			if (null != _middlePoints)
			{
				points.AddRange(_middlePoints);
			}
			points.Add(EndPosition);

			Point prevPoint = points[0];
			for (int i = 1; i < points.Count; i++)
			{
				Point point = points[i];
				context.DrawLine(p, prevPoint, point);
				prevPoint = point;
			}


			context.Close();
			return visual;
		}

		#endregion // GeneralDiagramItem Methods

		#region Static Methods
		#region Property Cloning
		/// <summary>
		/// Clones the dependency properties from the original object to the new object.
		/// </summary>
		/// <param name="original">The object from which the values are cloned.</param>
		/// <param name="clone">The object to which the values are cloned.</param>
		protected static void CloneDiagramConnectionProperties(DiagramConnection original, DiagramConnection clone)
		{
			// Overload that always clones content.
			CloneDiagramConnectionProperties(original, clone, true);
		}
		/// <summary>
		/// Clones the dependency properties from the original object to the new object.
		/// </summary>
		/// <param name="original">The object from which the values are cloned.</param>
		/// <param name="clone">The object to which the values are cloned.</param>
		/// <param name="cloneContent">
		/// Indicates whether content is cloned.
		/// </param>
		protected static void CloneDiagramConnectionProperties(DiagramConnection original, DiagramConnection clone, bool cloneContent)
		{
			// Copies the base item properties first, then the connection's type, connection point
			// names, cap sizes, cap types and cap styles.
			CloneDiagramItemProperties(original, clone, cloneContent);
			DiagramItem.CloneDependencyProperty(original, clone, ConnectionTypeProperty);
			DiagramItem.CloneDependencyProperty(original, clone, StartNodeConnectionPointNameProperty);
			DiagramItem.CloneDependencyProperty(original, clone, EndNodeConnectionPointNameProperty);
			DiagramItem.CloneDependencyProperty(original, clone, StartCapSizeProperty);
			DiagramItem.CloneDependencyProperty(original, clone, EndCapSizeProperty);
			DiagramItem.CloneDependencyProperty(original, clone, StartCapTypeProperty);
			DiagramItem.CloneDependencyProperty(original, clone, EndCapTypeProperty);
			DiagramItem.CloneDependencyProperty(original, clone, StartCapStyleProperty);
			DiagramItem.CloneDependencyProperty(original, clone, EndCapStyleProperty);
		}
		#endregion // Property Cloning
		#endregion // Static Methods

		internal override void Unregister()
		{
			// The nodes are cleared while Diagram is still set, so their keys are cleared and
			// unregistered. The NaN positions are ignored by the instance handlers, and Diagram is
			// detached last.
			StartNode = null;
			EndNode = null;
			StartPosition = new Point(double.NaN, double.NaN);
			EndPosition = new Point(double.NaN, double.NaN);
			Diagram = null;
		}

		/// <summary>
		/// Called when the content of this <see cref="DiagramConnection"/> changes.
		/// </summary>
		/// <param name="oldValue">The old content.</param>
		/// <param name="newValue">The new content.</param>
		protected override void OnContentChanged(object oldValue, object newValue)
		{
			base.OnContentChanged(oldValue, newValue);

			// Content size feeds BoundsWithContent and the content position, so the bounds are
			// recalculated.
			UpdateBounds();			
		}

		protected override void OnDiagramChanged(XamDiagram oldValue, XamDiagram newValue)
		{
			base.OnDiagramChanged(oldValue, newValue);
			// register the connection
			SynchronizeStartNodeKey(null, StartNodeKey);
			SynchronizeEndNodeKey(null, EndNodeKey);

			
		}

		protected override void OnBoundsChanged(Rect oldValue, Rect newValue)
		{
			base.OnBoundsChanged(oldValue, newValue);

			// Places the control at the Bounds origin, where all geometry and content offsets are
			// relative to that point.
			Canvas.SetTop(this, Bounds.Y);
			Canvas.SetLeft(this, Bounds.X);
		}

		#endregion // Overrides

		#region Handled Overrides

		public override void OnApplyTemplate()
		{
			// A new GeometryGroup is built below, so the old cap indexes are no longer valid.
			_startCapGeometryIndex = -1;
			_endCapGeometryIndex = -1;
			if (null != _shapePanel)
			{
				_shapePanel.Children.Clear();
			}
			_connectionCanvas = (Panel)this.GetTemplateChild("ConnectionCanvas");
			_rootContentPanel = (Grid)this.GetTemplateChild("RootContentPanel");
			ContentPanel = (Grid)this.GetTemplateChild("ContentPanel");
			ContentPresenter = (DiagramItemContentPresenter)this.GetTemplateChild("ContentPresenter");
			EditPanel = (Panel)this.GetTemplateChild("EditPanel");
			_shapePanel = (Panel)this.GetTemplateChild("ShapePanel");
			Path underlayPath = (Path)this.GetTemplateChild("UnderlayPath");
			Path shapePath = (Path)this.GetTemplateChild("ShapePath");
			_pathGeometry = new PathGeometry();
			// The same figure instance is reused, so the points computed before templating
			// survive.
			_pathGeometry.Figures.Add(_startPathFigure);


			_geometryGroup = new GeometryGroup();
			_geometryGroup.Children.Insert(0, _pathGeometry);

			// Both paths share one geometry group, so caps added to it show in both.
			shapePath.Data = _geometryGroup;
			underlayPath.Data = _geometryGroup;
			this.ShapePath = shapePath;

			// Content is resolved both before and after the base call.
			ResolveConnectionProperties();
			InitializeShapePath();

			base.OnApplyTemplate();

			// Cap updates are allowed only from here on. Corners, caps and diagram paths are then
			// rebuilt against the new visuals.
			_isTemplateApplied = true;
			ResolveConnectionProperties();
			UpdateMiddlePoints();
			UpdateCaps();
			UpdateAllConnectionPaths();
		}

		internal override void CreateEditControls()
		{
			// Pre-fills the box with Content's text, or empty when there is no content.
			AdvancedFocusTextBox textBox =
					new AdvancedFocusTextBox
					{
						Text = null != this.Content ? this.Content.ToString() : string.Empty,
						MinWidth = 30,
						TextAlignment = TextAlignment.Center,
						VerticalAlignment = VerticalAlignment.Center,
						HorizontalAlignment = HorizontalAlignment.Center,
						Foreground = this.Foreground,
					};

				// focus this new textbox after load
				textBox.Loaded += ((obj, e) =>
				{
					textBox.Focus();
				});
				// Each keystroke recomputes bounds. GetContentSize re-measures the content, so the
				// line's bounds grow with the text.
				textBox.TextChanged += ((obj, e) =>
					{
						UpdateBounds();
					});

				AdvancedTextBox = textBox;
				EditPanel.Children.Add(textBox);
		}

		internal override void UpdateResizeHandles()
		{
			// Bounds are refreshed before the handles are placed. A Diagram is required.
			UpdateBounds();
			HandlesManager.AddConnectionResizeHandles(this, this.Diagram.View.HandlesLayer);
		}

		/// <summary>
		/// Called before the <see cref="UIElement.MouseMove"/> event occurs.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// Clears any cursor override while over the connection. Marking the event handled
			// stops it from bubbling to parent elements.
			Mouse.OverrideCursor = null;

			e.Handled = true;
		}

		/// <summary>
		/// Returns class-specific System.Windows.Automation.Peers.AutomationPeer subclass to be used by the automation infrastructure.
		/// </summary>
		/// <returns>The class-specific System.Windows.Automation.Peers.AutomationPeer subclass to return.</returns>
		protected override AutomationPeer OnCreateAutomationPeer()
		{
			return new DiagramConnectionAutomationPeer(this);
		}

		protected override void OnZIndexChanged(int oldValue, int newValue)
		{
			base.OnZIndexChanged(oldValue, newValue);
			// ZIndex decides which line jumps at a crossing, so the paths are recomputed.
			this.UpdateAllConnectionPaths();
		}
		#endregion

		#endregion // Protected Methods

		/// <summary>
		/// Called when adding the connection on the canvas is cancelled. Releases the nodes the connection is attached to.
		/// </summary>
		internal override void OnItemAddingCancelled()
		{
			// Detaches each node so that it drops this connection from its incoming or outgoing
			// list.
			if (this.StartNode != null)
			{
				this.StartNode = null;
			}
			if (this.EndNode != null)
			{
				this.EndNode = null;
			}
			base.OnItemAddingCancelled();
		}

		#endregion // Methods

		private void DiagramConnection_Loaded(object sender, RoutedEventArgs e)
		{
			// Computes paths now that the connection is loaded, so crossings involving it can be
			// found.
			UpdateAllConnectionPaths();
		}
	}
}
