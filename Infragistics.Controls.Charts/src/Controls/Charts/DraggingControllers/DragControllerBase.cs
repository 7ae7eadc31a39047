using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Infragistics.Controls.Charts.DraggingControllers
{
	internal abstract class DragControllerBase
	{
		#region Protected Fields

		protected bool _dragStarted;
		protected bool _areEventsWired;
		protected FrameworkElement _rootElement;
		protected Point _startDragLocation;
		protected XamDiagram _diagram;

		protected bool _shouldCopy;
		#endregion

		#region Event Handlers

		protected abstract void OnMouseMove(object sender, MouseEventArgs e);
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of <see cref="DragControllerBase"/>
		/// </summary>
		protected DragControllerBase()
		{ }

		public DragControllerBase(FrameworkElement rootElement, Control element, Point startDragLocation)
		{
			this._rootElement = rootElement;
			this._diagram = (XamDiagram)rootElement;
			Point posDiagramControl = element.TransformToVisual(this._rootElement).Transform(startDragLocation);
			
			_startDragLocation = posDiagramControl;
		}

		#endregion

		#region Event Works
		/// <summary>
		/// Wires events to the root element which are necessary for the drag operation
		/// </summary>
		protected virtual void WireMouseEvents()
		{
			_areEventsWired = true;

			this._rootElement.LostMouseCapture += new MouseEventHandler(OnLostMouseCapture);
			this._rootElement.MouseMove += new MouseEventHandler(OnMouseMove);
			this._rootElement.MouseLeftButtonUp += new MouseButtonEventHandler(OnMouseLeftButtonUp);
			this._rootElement.KeyDown += new KeyEventHandler(OnKeyDown);
		}

		/// <summary>
		/// Called when the root element lost mouse capture
		/// </summary>
		protected virtual void OnLostMouseCapture(object sender, MouseEventArgs e)
		{
			UnwireMouseEvents();
			EndDrag(false);
			Mouse.OverrideCursor = null;
			e.Handled = true;
		}

		/// <summary>
		/// Occures when the left mouse button is released.
		/// </summary>
		protected virtual void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			UnwireMouseEvents();
			this._rootElement.ReleaseMouseCapture();
			this.EndDrag(false);
			e.Handled = true;
		}

		protected virtual void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				CancelDrag();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Releases mouse capture and unwires events added in the ctor.
		/// </summary>
		protected void CancelDrag()
		{
			UnwireMouseEvents();
			this._rootElement.ReleaseMouseCapture();
			this.EndDrag(true);

			Mouse.OverrideCursor = null;
		}

		/// <summary>
		/// Unwires events which were wired when the diagram item was clicked
		/// </summary>
		protected virtual void UnwireMouseEvents()
		{
			_areEventsWired = false;

			this._rootElement.LostMouseCapture -= new MouseEventHandler(OnLostMouseCapture);
			this._rootElement.MouseMove -= new MouseEventHandler(OnMouseMove);
			this._rootElement.MouseLeftButtonUp -= new MouseButtonEventHandler(OnMouseLeftButtonUp);
			this._rootElement.KeyDown -= new KeyEventHandler(OnKeyDown);

			this._rootElement.ClearValue(Control.CursorProperty);
		}
		#endregion

		#region Public Methods
		internal bool BeginDrag(bool copy)
		{
			return this.BeginDrag(copy, false);
		}

		protected virtual bool BeginDrag(bool copy, bool calledFromPeer)
		{
			_shouldCopy = copy;
			_dragStarted = true;

			if (calledFromPeer)
				return true;

			WireMouseEvents();

			bool result = this._rootElement.CaptureMouse();

			if (!result || !_areEventsWired) //sanity check
			{
				UnwireMouseEvents();
				return false;
			}

			return result;
		}

		#endregion

		#region Protected Methods
		/// <summary>
		/// Is called when operation is ended.
		/// </summary>
		/// <param name="cancel">If true the operation was canceled.</param>
		protected virtual bool EndDrag(bool cancel)
		{
			return this._diagram.EditHelper.EndDrag(cancel);
		}
		#endregion //Protected Methods
	}
}
