using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Infragistics.Controls.Charts.DraggingControllers;
using Infragistics.Controls.Charts.VisualData;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// Presents a <see cref="DiagramConnectionPoint"/> of a <see cref="DiagramNode"/>.
	/// </summary>
	public class DiagramConnectionPointPresenter : Control
	{
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="DiagramConnectionPointPresenter"/> class.
        /// </summary>
        public DiagramConnectionPointPresenter()
		{
			this.DefaultStyleKey = typeof(DiagramConnectionPointPresenter);
			this.Cursor = XamDiagram.s_connectionDrawCursor;
		}
        #endregion

        #region Properties
        #region HighlightBrush

        /// <summary>
        /// Identifies the <see cref="HighlightBrush"/> dependency property.
        /// </summary>
        ///
        /// <see cref="HighlightBrush"/>
        public static readonly DependencyProperty HighlightBrushProperty = DependencyProperty.Register("HighlightBrush", typeof(Brush), typeof(DiagramConnectionPointPresenter));

		/// <summary>
		/// Gets or sets the brush used when the presenter is highlighted.
		/// </summary>
		public Brush HighlightBrush
		{
			get
			{
				return (Brush)GetValue(HighlightBrushProperty);
			}

			set
			{
				SetValue(HighlightBrushProperty, value);
			}
		}

        #endregion

		#region IsHighlighted

        /// <summary>
        /// Identifies the <see cref="IsHighlighted"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty IsHighlightedProperty = DependencyProperty.Register("IsHighlighted", typeof(bool), typeof(DiagramConnectionPointPresenter));

		/// <summary>
		/// Gets or sets whether <see cref="DiagramConnectionPointPresenter"/> is highlighted or not.
		/// </summary>
		public bool IsHighlighted
		{
			get
			{
				return (bool)GetValue(IsHighlightedProperty);
			}
			set
			{
				SetValue(IsHighlightedProperty, value);
			}
		}
		#endregion
		/// <summary>
		/// Gets or sets the <see cref="DiagramNode"/> that contains <see cref="DiagramConnectionPoint"/>.
		/// </summary>
		public DiagramNode Node { get; protected internal set; }

		/// <summary>
		/// Gets or sets the <see cref="DiagramConnectionPoint"/> to be presenter.
		/// </summary>
		public DiagramConnectionPoint ConnectionPoint { get; protected internal set; }
		
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Handles the MouseLBD event and initiates the dragging controler.
        /// </summary>
        /// <param name="e">MouseDown event arguments.</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			XamDiagram diagram = this.Node.Diagram;
			Point diagramViewportPoint = e.GetPosition(diagram.View.DrawingPanel);
			DragControllerBase dragController = new ConnectionDrawingController(diagram, diagramViewportPoint, this);

			diagram.EditHelper.BeginDrag((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control, dragController);

			e.Handled = true;
			base.OnMouseLeftButtonDown(e);
		}
		#endregion

		internal DiagramConnectionPointPresenterVisualData ExportVisualData()
		{
			DiagramConnectionPointPresenterVisualData presenter = new DiagramConnectionPointPresenterVisualData();
            Grid main = GetVisualChild(0) as Grid;
            Rectangle inner = (Rectangle)main.Children[0];
            Rectangle outer = (Rectangle)main.Children[1];
            presenter.InnerRectangle = new RectangleVisualData("InnerRectangle", inner);
            presenter.OuterRectangle = new RectangleVisualData("OuterRectangle", outer);

			presenter.Height = ActualHeight;
			presenter.Width = ActualWidth;
			presenter.X = Canvas.GetLeft(this);
			presenter.Y = Canvas.GetTop(this);

			presenter.InnerRectangleX = presenter.X + inner.Margin.Left;
			presenter.InnerRectangleY = presenter.Y + inner.Margin.Top;

			presenter.Visibility = Visibility;
			return presenter;
		}
	}
}
