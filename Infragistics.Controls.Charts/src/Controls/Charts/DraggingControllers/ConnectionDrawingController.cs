/*
 * Drives a mouse drag that either draws a new diagram connection or moves one end of an existing
 * one to another place. A constructor fixes which end follows the pointer and, for a new
 * connection, what its start is attached to: a connection point, a node, or a world position. Once
 * the pointer has moved more than 5 zoom-scaled units from the press point, OnMouseMove adds the
 * connection to the diagram if needed. It then attaches the moving end to a connection point near
 * the pointer, else to an intersecting valid node, else to the free position. UpdatePoint and
 * UpdateNode raise a cancellable connecting event before each change and snapshot the previous end
 * in SideChangingInfo, which EndDrag turns into a connected event and then clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Infragistics.Controls.Charts.Primitives;

namespace Infragistics.Controls.Charts.DraggingControllers
{
	/// <summary>
	/// Controller for drawing connections
	/// </summary>
	internal class ConnectionDrawingController : DragControllerBase
	{		
		/// <summary>
		/// The connection being drawn or edited. It is created by the private constructor for a new
		/// drawing and passed in when an existing connection is edited.
		/// </summary>
		private DiagramConnection _connection;
		/// <summary>
		/// The end that follows the pointer. It is End for new connections and the given side when
		/// an existing connection is edited.
		/// </summary>
		private DiagramConnectionHandleType _connectionSide;

		/// <summary>
		/// Name of the currently highlighted connection point. OnMouseMove compares it with
		/// _lastNode so that hovering the same point again raises no repeated updates, and
		/// ClearLastHighlightedPoint uses both to remove the highlight.
		/// </summary>
		private string _lastHighlightedPointId;
		/// <summary>
		/// Node of the highlighted point, or the node the end was last attached to without a point.
		/// </summary>
		private DiagramNode _lastNode;

		/// <summary>
		/// Set once the movement threshold is passed. After that every mouse move is processed,
		/// whatever its distance.
		/// </summary>
		private bool _wasMoved;
		/// <summary>
		/// True once the connection is part of the diagram. Editing constructors start with true; a
		/// new connection becomes true on its first real move, so a plain click never adds an item.
		/// </summary>
		private bool _connectionAdded;

		/// <summary>
		/// Non-null only after UpdateNode accepted a node change; EndDrag then runs the
		/// origin-specific update.
		/// </summary>
		private DiagramNode lastUpdatedNode;
		/// <summary>
		/// The node the moving end held before the first node change of this drag. It is captured
		/// once and handed to the diagram in EndDrag.
		/// </summary>
		private DiagramNode previousConnectedNode;

		/// <summary>
		/// Nodes whose connection point presenters this controller showed in MouseOver mode, so
		/// they can be hidden when the pointer leaves them.
		/// </summary>
		private List<DiagramNode> nodesWithAddedConnectionPointPresenters;

		/// <summary>
		/// Shared setup. When connectionAdded is false, a new DiagramConnection is created here but
		/// is not added to the diagram until the drag threshold is passed.
		/// </summary>
		private ConnectionDrawingController(XamDiagram diagram, Point mouseDownPoint, bool connectionAdded)
		{
			_connectionAdded = connectionAdded;

			this._rootElement = diagram;
			this._diagram = diagram;
			_startDragLocation = mouseDownPoint;
			this._connectionSide = DiagramConnectionHandleType.End;

			if (!connectionAdded)
			{
				_connection = new DiagramConnection();
			}

			this.nodesWithAddedConnectionPointPresenters = new List<DiagramNode>();
		}

		/// <summary>
		/// Initializes an instance of <see cref="ConnectionDrawingController"/> class.
		/// </summary>
		public ConnectionDrawingController(XamDiagram diagram, Point mouseDownPoint, DiagramConnectionPointPresenter dcpp)
			: this(diagram, mouseDownPoint, false)
		{
			// The start is pinned to the pressed presenter's node and point name, so only the end
			// follows the mouse.
			_connection.StartNode = dcpp.Node;
			_connection.StartNodeConnectionPointName = dcpp.ConnectionPoint.Name;
		}

		/// <summary>
		/// Initializes an instance of <see cref="ConnectionDrawingController"/> class.
		/// </summary>
		public ConnectionDrawingController(XamDiagram diagram, Point mouseDownPoint)
			: this(diagram, mouseDownPoint, false)
		{
			// A free start is stored in world coordinates, the same space used for node bounds and
			// connection positions.
			_connection.StartPosition = diagram.ViewportToWorld(mouseDownPoint);
		}

		/// <summary>
		/// Initializes an instance of <see cref="ConnectionDrawingController"/> class.
		/// </summary>
		public ConnectionDrawingController(XamDiagram diagram, Point mouseDownPoint, DiagramNode node)
			: this(diagram, mouseDownPoint, false)
		{
			// The start is attached to the node with no named connection point.
			_connection.StartNode = node;
		}

		/// <summary>
		/// Initializes an instance of <see cref="ConnectionDrawingController"/> class.
		/// </summary>
		public ConnectionDrawingController(XamDiagram diagram, DiagramConnection connection, DiagramConnectionHandleType side, Point mouseDownPoint)
			: this(diagram, mouseDownPoint, true)
		{
			// The connection is already in the diagram, so connectionAdded is true and OnMouseMove
			// never adds it again.
			_connection = connection;
			this._connectionSide = side;
		}

		#region Event Handlers
		/// <summary>
		/// Raises when mouse is moved.
		/// </summary>
		protected override void OnMouseMove(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = XamDiagram.s_connectionDrawCursor;

			double distanceX, distanceY;

			Point diagramMouseLocation = e.GetPosition(this._diagram);

			// The offset is divided by zoom, so the threshold of 5 is in world units. For example,
			// at zoom 2 a 12-pixel move gives 6, which starts the drag, while 10 pixels gives
			// exactly 5, which does not.
			distanceX = (diagramMouseLocation.X - _startDragLocation.X) / _diagram.ZoomLevel;
			distanceY = (diagramMouseLocation.Y - _startDragLocation.Y) / _diagram.ZoomLevel;

			if (_wasMoved || Math.Abs(distanceX) > 5 || Math.Abs(distanceY) > 5)
			{
				if (!_wasMoved)
				{
					_wasMoved = true;
					_diagram.IsDragging = true;
					// Makes WPF re-query CanExecute so that commands depending on IsDragging
					// refresh.
					CommandManager.InvalidateRequerySuggested();
					_diagram.HideOptionsPaneButton();
				}

				if (!_connectionAdded)
				{
					_connectionAdded = true;
					// _connectionAdded is set before the call, so a refused add is not retried.
					// CancelDrag unwires the handlers, releases capture and ends the drag with
					// cancel set to true.
					if (!_diagram.AddDiagramItem(_connection))
					{
						CancelDrag();
						return;
					}
				}

				// From here on the location is in world coordinates, matching node Bounds and the
				// absolute point positions.
				diagramMouseLocation = _diagram.ViewportToWorld(diagramMouseLocation);

				DiagramNode nodeToSet = null;

				Rect mouseRect = XamDiagram.GetInflatedRectFromPoint(diagramMouseLocation, 10);
				// Nodes whose bounds touch the box that GetInflatedRectFromPoint builds around the
				// pointer with 10.
				List<DiagramNode> intereactedNodes = _diagram.Items.OfType<DiagramNode>().Where(n => n.Bounds.IntersectsWith(mouseRect)).ToList();

				// Stops tracking nodes the pointer has left and hides their presenters if they are
				// still shown. ToList copies the set so the tracked list can be changed inside the
				// loop.
				foreach (DiagramNode nodeWithPresenters in nodesWithAddedConnectionPointPresenters.Except(intereactedNodes).ToList())
				{
					if (nodeWithPresenters.HasConnectionPointPresenters)
					{
						nodeWithPresenters.HideConnectionPointPresenters();
					}

					nodesWithAddedConnectionPointPresenters.Remove(nodeWithPresenters);
				}

				foreach (DiagramNode node in intereactedNodes)
				{
					// A node rejected by ValidateNode is skipped for presenter display, point
					// snapping and node attachment alike.
					if (!ValidateNode(node))
						continue;

					// Nodes that already show presenters are not tracked, so this controller never
					// hides presenters it did not show.
					if (this._diagram.ConnectionPointsDisplayMode == DiagramConnectionPointsDisplayMode.MouseOver
						&& !node.HasConnectionPointPresenters)
					{
						node.ShowConnectionPointPresenters();
						nodesWithAddedConnectionPointPresenters.Add(node);
					}

					if (node.ConnectionPoints != null)
					{
						foreach (DiagramConnectionPoint point in node.ConnectionPoints)
						{
							// Converts the point's node-relative Position into world coordinates
							// for comparison with mouseRect.
							Point absolutePoint = node.CalculateAbsolutePoint(point.Position);

							// what is the mouse close?
							if (mouseRect.Contains(absolutePoint))
							{
								// is this a different point which was set alredy?
								if (_lastHighlightedPointId != point.Name || !Object.ReferenceEquals(_lastNode, node))
								{
									// The first point inside the box wins. When it is a new point
									// or node, the old highlight is removed before the new one is
									// recorded and applied.
									ClearLastHighlightedPoint();
									_lastHighlightedPointId = point.Name;
									_lastNode = node;
									UpdateNode(node, point.Name);
								}

								// Returning here skips the node and free-position fallbacks, even
								// when the point is unchanged.
								return;
							}
						}
					}

					// the last valid node is stored for future
					nodeToSet = node;
				}

				// since no point was hit
				ClearLastHighlightedPoint();


				// Maybe there are nodes in the rect and no points is near
				if (nodeToSet != null)
				{
					// No point was hit, so the last valid intersecting node in Items order takes
					// the end with a null point name. The highlight id is already cleared at this
					// point.
					_lastNode = nodeToSet;
					UpdateNode(nodeToSet, null);
				}
				else
				{
					// For Children and ChildKeys origins a free position is refused, so the end
					// stays where it was.
					if (!ValidatePoint(diagramMouseLocation))
							return;

					UpdatePoint(diagramMouseLocation);
				}
			}
		}

		/// <summary>
		/// Raises when left mouse button is up.
		/// </summary>
		protected override void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// If a connection was added, it becomes the only selection. Otherwise this was a click
			// without dragging, and a start node that is not yet selected gets selected unless
			// selection is disabled.
			if (_connectionAdded)
			{
				Mouse.OverrideCursor = null;
				_diagram.SelectedItems.Clear();
				_connection.IsSelected = true;
			}
			else if (_connection.StartNode != null && !_connection.StartNode.IsSelected
					&& !(_diagram.SelectionMode == DiagramSelectionMode.None))
			{
				_diagram.SelectDiagramItem(_connection.StartNode, false);
			}

			// Clears the highlight before the base releases capture and calls EndDrag.
			ClearLastHighlightedPoint();

			base.OnMouseLeftButtonUp(sender, e);
		}


		/// <summary>
		/// Is called when operation is ended.
		/// </summary>
		/// <param name="cancel">If true the operation was canceled.</param>
		protected override bool EndDrag(bool cancel)
		{
			// A cancelled drag raises no events and runs no origin update.
			if (!cancel)
			{
				if (lastUpdatedNode != null)
				{
					// Only Children and ChildKeys origins need the diagram to update its source
					// data after a node change; previousConnectedNode tells it which node was
					// left.
					if (_connection.Origin == ConnectionOrigin.Children)
					{
						_diagram.UpdateChildrenOriginConnection(_connection, previousConnectedNode, _connectionSide);
					}
					else if (_connection.Origin == ConnectionOrigin.ChildKeys)
					{
						_diagram.UpdateChildKeysOriginConnection(_connection, previousConnectedNode, _connectionSide);
					}
				}

				// IsChanged is true only if at least one connecting event was accepted. The event
				// pairs the snapshot of the old values with the moving end's current values.
				if (_connection.SideChangingInfo != null && _connection.SideChangingInfo.IsChanged)
				{
					DiagramConnectionSideChangingInfo sideChangingInfo = _connection.SideChangingInfo;

					if (_connectionSide == DiagramConnectionHandleType.Start)
					{
						var eventArgs = new DiagramConnectionConnectedEventArgs(_connection, _connectionSide,
															sideChangingInfo.OldPoint, sideChangingInfo.OldNode,
															sideChangingInfo.OldConnectionPointName,
															_connection.StartPosition, _connection.StartNode,
															_connection.StartNodeConnectionPointName);

						_diagram.RaiseConnectionConnected(eventArgs);
					}
					else if (_connectionSide == DiagramConnectionHandleType.End)
					{
						var eventArgs = new DiagramConnectionConnectedEventArgs(_connection, _connectionSide,
															sideChangingInfo.OldPoint, sideChangingInfo.OldNode,
															sideChangingInfo.OldConnectionPointName,
															_connection.EndPosition, _connection.EndNode,
															_connection.EndNodeConnectionPointName);

						_diagram.RaiseConnectionConnected(eventArgs);
					}

					// Cleared so the next drag takes a fresh snapshot.
					_connection.SideChangingInfo = null;
				}
			}

			return base.EndDrag(cancel);
		}
		#endregion // Event Handlers

		/// <summary>
		/// Snapshots the moving end's position, node and point name once, before the first change.
		/// EndDrag can then report the original values after any number of updates.
		/// </summary>
		private void CreateConnectionSideChangingInfo()
		{
			if (_connection.SideChangingInfo == null)
			{
				if (_connectionSide == DiagramConnectionHandleType.Start)
				{
					_connection.SideChangingInfo = new DiagramConnectionSideChangingInfo()
					{
						IsChanged = false,
						OldPoint = _connection.StartPosition,
						OldNode = _connection.StartNode,
						OldConnectionPointName = _connection.StartNodeConnectionPointName
					};

				}

				else if (_connectionSide == DiagramConnectionHandleType.End)
				{
					_connection.SideChangingInfo = new DiagramConnectionSideChangingInfo()
					{
						IsChanged = false,
						OldPoint = _connection.EndPosition,
						OldNode = _connection.EndNode,
						OldConnectionPointName = _connection.EndNodeConnectionPointName
					};
				}
			}
		}

		#region Connecting
		/// <summary>
		/// Raises a connecting event with the target position and a null node and point name. If
		/// the event is not cancelled, it stores the position and clears the point name.
		/// </summary>
		private void UpdatePoint(Point point)
		{
			this.CreateConnectionSideChangingInfo();

			switch (this._connectionSide)
			{
				case DiagramConnectionHandleType.Start:
					{
						DiagramConnectionConnectingEventArgs eventArgs = new DiagramConnectionConnectingEventArgs(_connection, _connectionSide,
														_connection.StartPosition, _connection.StartNode, _connection.StartNodeConnectionPointName,
														point, null, null);
						this._diagram.RaiseConnectionConnecting(eventArgs);

						if (eventArgs.Cancel)
						{
							return;
						}
						_connection.SideChangingInfo.IsChanged = true;
						this._connection.StartPosition = point;
						this._connection.StartNodeConnectionPointName = null;
						break;
					}
				case DiagramConnectionHandleType.End:
					{
						DiagramConnectionConnectingEventArgs eventArgs = new DiagramConnectionConnectingEventArgs(_connection, _connectionSide,
														_connection.EndPosition, _connection.EndNode, _connection.EndNodeConnectionPointName,
														point, null, null);
						this._diagram.RaiseConnectionConnecting(eventArgs);

						if (eventArgs.Cancel)
						{
							return;
						}
						_connection.SideChangingInfo.IsChanged = true;
						this._connection.EndPosition = point;
						this._connection.EndNodeConnectionPointName = null;
						break;
					}
			}
		}

		/// <summary>
		/// Attaches the moving end to a node, optionally at a named point. It returns with no event
		/// when that node and point are already set. The target position for the event comes from
		/// GetConnectionPoint.
		/// </summary>
		private void UpdateNode(DiagramNode node, string connectionPointName)
		{
			this.CreateConnectionSideChangingInfo();

			switch (this._connectionSide)
			{
				case DiagramConnectionHandleType.Start:
					{
						if (Object.ReferenceEquals(this._connection.StartNode, node)
							&& this._connection.StartNodeConnectionPointName == connectionPointName)
						{
							return;
						}

						if (this.previousConnectedNode == null)
						{
							this.previousConnectedNode = this._connection.StartNode;
						}

						Point point = node.GetConnectionPoint(_connection, connectionPointName, DiagramConnectionHandleType.Start);
						DiagramConnectionConnectingEventArgs eventArgs = new DiagramConnectionConnectingEventArgs(_connection, _connectionSide,
														_connection.StartPosition, _connection.StartNode, _connection.StartNodeConnectionPointName,
														point, node, connectionPointName);
						this._diagram.RaiseConnectionConnecting(eventArgs);

						if (eventArgs.Cancel)
						{
							return;
						}
						_connection.SideChangingInfo.IsChanged = true;
						// Applied only after the event accepts the change. A null name is passed
						// through when the node was hit away from any point.
						node.HighlightConnectionPoint(connectionPointName);
						this._connection.StartNodeConnectionPointName = connectionPointName;
						this._connection.StartNode = node;
						break;
					}

				case DiagramConnectionHandleType.End:
					{
						if (Object.ReferenceEquals(this._connection.EndNode, node)
							&& this._connection.EndNodeConnectionPointName == connectionPointName)
						{
							return;
						}

						if (this.previousConnectedNode == null)
						{
							this.previousConnectedNode = this._connection.EndNode;
						}

						Point point = node.GetConnectionPoint(_connection, connectionPointName, DiagramConnectionHandleType.End);
						DiagramConnectionConnectingEventArgs eventArgs = new DiagramConnectionConnectingEventArgs(_connection, _connectionSide,
														_connection.EndPosition, _connection.EndNode, _connection.EndNodeConnectionPointName,
														point, node, connectionPointName);
						this._diagram.RaiseConnectionConnecting(eventArgs);

						if (eventArgs.Cancel)
						{
							return;
						}
						_connection.SideChangingInfo.IsChanged = true;
						node.HighlightConnectionPoint(connectionPointName);
						this._connection.EndNodeConnectionPointName = connectionPointName;
						this._connection.EndNode = node;
						break;
					}
			}

			// Reached only when a case accepted the change, because both early returns leave the
			// method.
			this.lastUpdatedNode = node;
		}
		#endregion // Connecting

		/// <summary>
		/// Removes the highlight from _lastNode and forgets the point id but keeps the node, which
		/// OnMouseMove compares on the next move.
		/// </summary>
		private void ClearLastHighlightedPoint()
		{
			if (_lastNode != null)
			{
				_lastNode.UnhighlightConnectionPoint(_lastHighlightedPointId);
			}

			_lastHighlightedPointId = null;
		}

		/// <summary>
		/// Decides whether the moving end may attach to a node. For Children origin both contents
		/// must be non-null and type-compatible; the Start side also requires add/remove support on
		/// children. For ChildKeys origin the keys must be non-null and ChildKeys add/remove
		/// support is checked. Other origins accept any node.
		/// </summary>
		private bool ValidateNode(DiagramNode node)
		{
			#region ConnectionOrigin.Children
			if (this._connection.Origin == ConnectionOrigin.Children)
			{
				if (this._connectionSide == DiagramConnectionHandleType.Start)
				{
					// Check the Content
					if (this._connection.StartNode.Content == null || node.Content == null)
					{
						return false;
					}

					var nodeContentType = node.Content.GetType();
					var startNodeContentType = this._connection.StartNode.Content.GetType();

					// Start side: the start node's content type must be the node's content type or
					// derive from it.
					if (!nodeContentType.IsAssignableFrom(startNodeContentType))
					{
						return false;
					}

					if (!this._diagram.CheckIfNodeChildrenSupportAddRemove(this._connection.StartNode))
					{
						return false;
					}

					if (!this._diagram.CheckIfNodeChildrenSupportAddRemove(node))
					{
						return false;
					}
				}
				else if (this._connectionSide == DiagramConnectionHandleType.End)
				{
					// Check the Content
					if (this._connection.EndNode.Content == null || node.Content == null)
					{
						return false;
					}

					if (!this._diagram.CheckIfNodeChildrenSupportAddRemove(this._connection.StartNode))
					{
						return false;
					}

					var nodeContentType = node.Content.GetType();
					var endNodeContentType = this._connection.EndNode.Content.GetType();

					// End side: either content type may derive from the other.
					if (!nodeContentType.IsAssignableFrom(endNodeContentType) && !endNodeContentType.IsAssignableFrom(nodeContentType))
					{
						return false;
					}
				}
			}
			#endregion
			#region ConnectionOrigin.ChildKeys
			else if (this._connection.Origin == ConnectionOrigin.ChildKeys)
			{
				if (this._connectionSide == DiagramConnectionHandleType.Start)
				{
					if (this._connection.StartNode == null)
					{
						return false;
					}

					if (this._connection.StartNode.Key == null)
					{
						return false;
					}

					if (node.Key == null)
					{
						return false;
					}

					if (!this._diagram.CheckIfNodeChildKeysSupportAddRemove(this._connection.StartNode))
					{
						return false;
					}

					if (!this._diagram.CheckIfNodeChildKeysSupportAddRemove(node))
					{
						return false;
					}
				}
				else if (this._connectionSide == DiagramConnectionHandleType.End)
				{
					if (this._connection.EndNode == null)
					{
						return false;
					}

					if (this._connection.EndNode.Key == null)
					{
						return false;
					}

					if (node.Key == null)
					{
						return false;
					}

					if (!this._diagram.CheckIfNodeChildKeysSupportAddRemove(this._connection.StartNode))
					{
						return false;
					}
				}
			}
			#endregion

			return true;
		}

		/// <summary>
		/// Allows a free, unattached end only when the connection's origin is neither Children nor
		/// ChildKeys.
		/// </summary>
		private bool ValidatePoint(Point point)
		{
			if (this._connection.Origin == ConnectionOrigin.Children || this._connection.Origin == ConnectionOrigin.ChildKeys)
			{
				return false;
			}

			return true;
		}
	}
}
