using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using Infragistics.Controls.Charts.Primitives;

namespace Infragistics.Controls.Charts.DraggingControllers
{
	/// <summary>
	/// Controller for resizing <see cref="DiagramNode"/>
	/// </summary>
	internal class ResizeDragController : DragControllerBase
	{
		private DiagramNode _node;
		private ResizingBase _manipulate;
		private DiagramResizeHandleBase _handle;

		private bool _wasMoved;

		public ResizeDragController(FrameworkElement rootElement, DiagramResizeHandleBase element, Point startDragLocation)
			: base(rootElement, element, startDragLocation)
		{
			_manipulate = new ResizingBase();
			this._node = element.HandledElement as DiagramNode;
			this._handle = element;
		}

		protected override bool BeginDrag(bool copy, bool calledFromPeer)
		{
			_manipulate.ModifierKey = (System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
			
			_manipulate.IsOnlyWidthZero = this._node.ActualWidth.Equals(0) && !this._node.ActualHeight.Equals(0);
			_manipulate.IsOnlyHeightZero = !this._node.ActualWidth.Equals(0) && this._node.ActualHeight.Equals(0);

			return base.BeginDrag(copy, calledFromPeer);
		}

		/// <summary>
		/// Occures when mouse is moved
		/// </summary>
		protected override void OnMouseMove(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = this._handle.Cursor;
			var mousePos = e.GetPosition(this._rootElement);

			if (Math.Abs(mousePos.X - _startDragLocation.X) > 0 || 
				Math.Abs(mousePos.Y - _startDragLocation.Y) > 0)
			{
				if (!_wasMoved)
				{
					_wasMoved = true;
					this._diagram.IsDragging = true;
					CommandManager.InvalidateRequerySuggested();
				}

				this._diagram.HideOptionsPaneButton();

				var zoom = this._diagram.ZoomLevel;
				var deltaX = (mousePos.X - _startDragLocation.X) / zoom;
				var deltaY = (mousePos.Y - _startDragLocation.Y) / zoom;

				var x = mousePos.X / zoom;
				var y = mousePos.Y / zoom;

				// save data for evet args before resizing
				var oldPosition = this._node.Position;
				var oldSize = new Size(this._node.ActualWidth, this._node.ActualHeight);

				// save data for future usage 
				if (this._node.ResizingInfo == null)
				{
					this._node.ResizingInfo = new DiagramNodeResizingInfo()
						{
							IsResized = false,
							OldPosition = oldPosition,
							OldSize = oldSize
						};
				}

				// clone node and handle for evaluating new position and size
				var diagramNodeClone = (DiagramNode)this._node.Clone(false);
				diagramNodeClone.Position = this._node.Position;
				diagramNodeClone.Width = this._node.ActualWidth;
				diagramNodeClone.Height = this._node.ActualHeight;
				diagramNodeClone.Bounds = this._node.Bounds;

				var handle = this._handle.Clone();

				// do resize
				_manipulate.Resize(handle, diagramNodeClone, this._diagram.WindowRect, x, y, deltaX, deltaY);

				var newPosition = diagramNodeClone.Position;
				var newSize = new Size(diagramNodeClone.Width, diagramNodeClone.Height);

				// to get reseted already resized values
				_startDragLocation = mousePos;

				// raise event
				var eventArgs = new DiagramNodeResizingEventArgs(this._node, oldSize, oldPosition, newSize, newPosition);
				
				this._diagram.RaiseNodeResizing(eventArgs);

				// if event was canceled 
				if (eventArgs.Cancel)
				{
					return;
				}

				// we finaly know that is was resized and changed was not rejected
				this._node.ResizingInfo.IsResized = true;
				this._node.Position = diagramNodeClone.Position;
				this._node.Width = diagramNodeClone.Width;
				this._node.Height = diagramNodeClone.Height;
			}
		}

		/// <summary>
		/// Occured when the mouse left button is released
		/// </summary>
		protected override void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			Mouse.OverrideCursor = null;

			// update ResizeRatio when the aspect ratio is explicitly not maintained
			if (DependencyPropertyHelper.GetValueSource(this._node, DiagramNode.MaintainAspectRatioProperty).BaseValueSource != BaseValueSource.Default )
			{
				if (!_node.MaintainAspectRatio)
				{
					if (!this._node.ActualWidth.Equals(0))
					{
						if (!this._node.ActualHeight.Equals(0))
						{
							this._node.ResizeRatio = this._node.ActualWidth / this._node.ActualHeight;
						}
					}
				}
			}

			base.OnMouseLeftButtonUp(sender, e);
		}

		/// <summary>
		/// Is called when operation is ended.
		/// </summary>
		/// <param name="cancel">If true the operation was canceled.</param>
		protected override bool EndDrag(bool cancel)
		{
			// if not canceled an resize info is available and not null
			if (!cancel && this._node.ResizingInfo != null && this._node.ResizingInfo.IsResized)
			{
				DiagramNodeResizingInfo resizeInfo = this._node.ResizingInfo;

				// new size and position
				var eventArgs = new DiagramNodeResizedEventArgs(this._node, resizeInfo.OldSize, resizeInfo.OldPosition,
																new Size(this._node.ActualWidth, this._node.ActualHeight),
																this._node.Position);
				this._diagram.RaiseNodeResized(eventArgs);
				this._node.ResizingInfo = null;
			}

			return base.EndDrag(cancel);
		}
	}
}
