/*
 * Moves the selected diagram items by dragging one of them, optionally copying them first.
 * Movement starts only after the pointer travels more than 5 zoom-scaled units from the press
 * point. StartMoving then selects the pressed item if needed and, when copying, replaces the
 * selection with clones. Each later move shifts every selected item by the offset since the
 * previous move, raises cancellable moving events and records old positions in MovingInfo; EndDrag
 * turns these into moved events and clears them. A release without movement only selects the
 * pressed item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Infragistics.Controls.Charts.DraggingControllers
{
	/// <summary>
	/// Controller for diagram nodes drag operation
	/// </summary>
	internal class DragController : DragControllerBase
	{
		/// <summary>
		/// Pointer position at the previous move, in root coordinates. After the drag starts,
		/// offsets are measured from it, so each move applies only its own step.
		/// </summary>
		private bool _wasMoved;
		private Point _lastMouseMovePoint;

		/// <summary>
		/// The pressed item. When copying it is replaced by its clone, so later checks refer to the
		/// item actually being moved.
		/// </summary>
		private DiagramItem _diagramItem;

		public DragController(FrameworkElement rootElement, Control element, Point startDragLocation)
			: base(rootElement, element, startDragLocation)
		{
			// The element must be a DiagramItem; otherwise the cast throws.
			this._diagramItem = (DiagramItem)(object)element;
		}

		/// <summary>
		/// Occures when the mouse is moved
		/// </summary>
		protected override void OnMouseMove(object sender, MouseEventArgs e)
		{
			double distanceX, distanceY;

			Point relative = e.GetPosition(this._rootElement);

			// Before the drag starts, the offset is measured from the press point. At zoom 1, a
			// first move of 7 pixels both starts the drag and shifts the items by 7.
			if (_wasMoved)
			{
				Mouse.OverrideCursor = Cursors.SizeAll;
				distanceX = (relative.X - _lastMouseMovePoint.X) / this._diagram.ZoomLevel;
				distanceY = (relative.Y - _lastMouseMovePoint.Y) / this._diagram.ZoomLevel;
			}
			else
			{
				distanceX = (relative.X - _startDragLocation.X) / this._diagram.ZoomLevel;
				distanceY = (relative.Y - _startDragLocation.Y) / this._diagram.ZoomLevel;
			}

			if (_wasMoved || Math.Abs(distanceX) > 5 || Math.Abs(distanceY) > 5)
			{
				if (!_wasMoved)
				{
					StartMoving();
				}

				// Nothing moves unless the pressed item is selected, which StartMoving cannot
				// ensure when selection mode is None.
				if (this._diagram.SelectedItems.Contains(_diagramItem))
				{
					MoveSelectedDiagramItems(distanceX, distanceY);
				}
			}

			// Updated on every move, including moves below the threshold, so the first incremental
			// step starts from the latest position.
			_lastMouseMovePoint = relative;
		}

		/// <summary>
		/// Moves all selected <see cref="DiagramItem"/>s by the given offset.
		/// </summary>
		private void MoveSelectedDiagramItems(double offsetX, double offsetY)
		{
			// For each selected item, a cancelled moving event skips Move for that item only; the
			// others still move.
			foreach (var item in this._diagram.SelectedItems)
			{
				var node = item as DiagramNode;

				Point startPoint = default(Point);
				Point endPoint = default(Point);

				if (node != null)
				{
					startPoint = node.Position;
					endPoint = new Point(node.Position.X, node.Position.Y);
					endPoint.Offset(offsetX, offsetY);

					// Created once per drag, holding the position before the first step, so the
					// moved event reports the full displacement.
					if (node.MovingInfo == null)
					{
						node.MovingInfo = new DiagramNodeMovingInfo()
						{
							OldPosition = startPoint,
							IsMoved = false
						};
					}

					DiagramNodeMovingEventArgs eventArgs = new DiagramNodeMovingEventArgs(node, startPoint, endPoint);
					this._diagram.RaiseNodeMoving(eventArgs);

					if (eventArgs.Cancel)
					{
						continue;
					}

					node.MovingInfo.IsMoved = true;
				}


				DiagramConnection connection = item as DiagramConnection;
				if (connection != null)
				{
					Point simulatedStartPoint;
					Point simulatedEndPoint;

					// SimulateMove computes the prospective endpoints without moving. If it
					// returns false, no event is raised and the connection is simply moved.
					if (connection.SimulateMove(offsetX, offsetY, out simulatedStartPoint, out simulatedEndPoint))
					{
						if (connection.MovingInfo == null)
						{
							connection.MovingInfo = new DiagramConnectionMovingInfo()
							{
								OldEndPoint = connection.EndPosition,
								OldStartPoint = connection.StartPosition,
								IsMoved = false
							};
						}

						DiagramConnectionMovingEventArgs eventArgs = new DiagramConnectionMovingEventArgs(connection,
							connection.StartPosition, connection.EndPosition, simulatedStartPoint, simulatedEndPoint);
						
						this._diagram.RaiseConnectionMoving(eventArgs);

						if (eventArgs.Cancel)
						{
							continue;
						}

						connection.MovingInfo.IsMoved = true;
					}
				}

				// Reached for every item that was not cancelled, including items that are neither
				// nodes nor connections.
				item.Move(offsetX, offsetY);
			}
		}

		private void StartMoving()
		{
			this._wasMoved = true;
			this._diagram.IsDragging = true;
			CommandManager.InvalidateRequerySuggested();

			#region Selecting if it was single node, which was not selected
			// Selects the pressed item first so that it joins the moved and possibly copied
			// selection.
			if (this._diagramItem != null && !this._diagramItem.IsSelected && this._diagram.SelectionMode != DiagramSelectionMode.None)
			{
				this._diagramItem.Diagram.SelectDiagramItem(this._diagramItem, false);
			}
			#endregion
			#region Copying / Cloning
			// Clones are built in selection order, so clonnedNodes[i] corresponds to
			// SelectedItems[i]; the connection re-linking below relies on this.
			if (this._shouldCopy)
			{
				List<DiagramItem> clonnedNodes = new List<DiagramItem>();
				DiagramItem _previousDiagramItem = this._diagramItem;

				foreach (var item in this._diagram.SelectedItems)
				{
					var result = item.Clone();
					clonnedNodes.Add(result);
					if (ReferenceEquals(item, this._diagramItem))
					{
						this._diagramItem = result;
					}
				}

				// A cloned connection is reattached to the clones of its end nodes when those
				// nodes are also selected. An end on an unselected node keeps what Clone gave it.
				for (int i = 0; i < this._diagram.SelectedItems.Count; i++)
				{
					if (this._diagram.SelectedItems[i] is DiagramConnection)
					{
						var seconnectedNode = this._diagram.SelectedItems[i] as DiagramConnection;
						var newConnection = clonnedNodes[i] as DiagramConnection;

						if (seconnectedNode.StartNode != null && seconnectedNode.StartNode.IsSelected)
						{
							var index = this._diagram.SelectedItems.IndexOf(seconnectedNode.StartNode);
							newConnection.StartNode = clonnedNodes[index] as DiagramNode;
						}

						if (seconnectedNode.EndNode != null && seconnectedNode.EndNode.IsSelected)
						{
							var index = this._diagram.SelectedItems.IndexOf(seconnectedNode.EndNode);
							newConnection.EndNode = clonnedNodes[index] as DiagramNode;
						}
					}
				}

				// Batches the selection changes made while the clones are added.
				this._diagram.SelectedItems.BeginSelectionChange();

				bool wasCleared = false;

				// The selection is cleared only once the first clone is accepted. If no clone is
				// accepted, the original selection stays and the pressed item is restored.
				foreach (var item in clonnedNodes)
				{
					if (this._diagram.AddDiagramItem(item))
					{
						if (!wasCleared)
						{
							wasCleared = true;
							this._diagram.SelectedItems.Clear();
						}

						this._diagram.SelectedItems.Add(item);
					}
				}

				this._diagram.SelectedItems.EndSelectionChange();

				if (!wasCleared)
				{
					this._diagramItem = _previousDiagramItem;
				}
			}
			#endregion

			this._diagram.HideOptionsPaneButton();
		}

		/// <summary>
		/// Occures when the left mouse button is released.
		/// </summary>
		protected override void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// The base unwires the events, releases capture and calls EndDrag before the click
			// selection below.
			base.OnMouseLeftButtonUp(sender, e);

			// single node was not selected before
			if (!this._wasMoved && this._diagramItem != null && this._diagram.SelectionMode != DiagramSelectionMode.None)
			{
				this._diagramItem.Diagram.SelectDiagramItem(this._diagramItem, false);
			}

			this._wasMoved = false;
		}

		/// <summary>
		/// Is called when the operation is ended.
		/// </summary>
		/// <param name="cancel">If true ended by cancelation otherwise with completition</param>
		protected override bool EndDrag(bool cancel)
		{
			// Moved events are raised only for a completed drag that actually moved. Each item
			// reports its old position from MovingInfo and its current one, and MovingInfo is then
			// cleared.
			if (!cancel && this._wasMoved)
			{
				foreach (var item in this._diagram.SelectedItems)
				{
					var node = item as DiagramNode;

					if (node != null)
					{
						var movingInfo = node.MovingInfo;
						if (movingInfo != null && movingInfo.IsMoved)
						{
							DiagramNodeMovedEventArgs eventArgs = new DiagramNodeMovedEventArgs(node, movingInfo.OldPosition, node.Position);

							this._diagram.RaiseNodeMoved(eventArgs);
						}

						node.MovingInfo = null;
					}

					var connection = item as DiagramConnection;
					if (connection != null && connection.MovingInfo != null)
					{
						var movingInfo = connection.MovingInfo;

						if (movingInfo.IsMoved)
						{
							DiagramConnectionMovedEventArgs eventArgs = new DiagramConnectionMovedEventArgs(connection, movingInfo.OldStartPoint,
								movingInfo.OldEndPoint, connection.StartPosition, connection.EndPosition);

							this._diagram.RaiseConnectionMoved(eventArgs);
						}

						connection.MovingInfo = null;
					}
				}
			}

			return base.EndDrag(cancel);
		}
	}
}
