using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Infragistics.Controls.Charts.VisualData;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Base class for the specialized DiagramResizeHandle classes.
    /// </summary>
    public abstract class DiagramResizeHandleBase : Control
    {
        #region Constants
        private const string UniformHeightPropertyName = "UniformHeight";
        #endregion Constants
        #region Methods

        /// <summary>
        /// Starts an drag operation based on the give point. Returns whether the drag operation was successfully started.
        /// </summary>
        /// <param name="startPoint">The point relative to <see cref="HandledElement"/>.</param>
        /// <returns>true if the drag operation sucessfully started; otherwise false.</returns>
        protected abstract bool InitiateDrag(Point startPoint);

        internal abstract void UpdatePosition();
        internal abstract DiagramHandleVisualData ExportVisualData();
        internal abstract void Reasign(DiagramItem element);
        internal abstract void ChangeCursor();
        internal abstract DiagramResizeHandleBase Clone();        
        #endregion Methods

        internal DiagramResizeHandleBase(DiagramItem handledElement)
        {
            if (handledElement == null) throw new NullReferenceException("No element to handle!");
            this.HandledElement = handledElement;
            base.DefaultStyleKey = typeof(DiagramResizeHandleBase);
            UpdateSize();
        }

        internal DiagramResizeHandleBase(DiagramItem handledElement, EdgeType handlePosition) : this(handledElement)
        {
            HandlePosition = handlePosition;
            UpdatePosition();
            ChangeCursor();
        }

        #region Properties
        #region UniformHeight

        /// <summary>
        /// Identifies the <see cref="UniformHeight"/> dependency property.
        /// </summary>
        /// 
        /// <see cref="UniformHeight"/>
        public static readonly DependencyProperty UniformHeightProperty = DependencyProperty.Register(UniformHeightPropertyName, typeof(double), typeof(DiagramResizeHandleBase), new PropertyMetadata((double)8.0, OnUniformHeightChanged));

        private static void OnUniformHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DiagramResizeHandleBase)d).OnUniformHeightChanged((double)e.OldValue, (double)e.NewValue);
        }
        /// <summary>
        /// Represents the size of the DiagramResizeHandle
        /// </summary>
        public double UniformHeight
        {
            get
            {
                return (double)base.GetValue(DiagramResizeHandleBase.UniformHeightProperty);
            }
            set
            {
                base.SetValue(DiagramResizeHandleBase.UniformHeightProperty, value);
            }
        }

        /// <summary>
        /// Invoked whenever the effective value of the <see cref="UniformHeight"/> property changes. 
        /// </summary>
        /// <param name="oldValue">The old <see cref="UniformHeight"/> value.</param>
        /// <param name="newValue">The new <see cref="UniformHeight"/> value.</param>
        protected virtual void OnUniformHeightChanged(double oldValue, double newValue)
        {
            UpdateSize();
            UpdatePosition();
        }
        #endregion
        #region Protected Properties

        /// <summary>
        /// Gets or sets the mouse point wher the LMBdown was originated.
        /// </summary>
        protected Point? MouseDownPoint { get; set; }

        /// <summary>
        /// Gets or sets the point offset where the culd down event was originated from the handled shape.
        /// </summary>
        internal Point ClickedOffset { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DiagramItem"/> to be resized by this handling element.
        /// </summary>
        internal DiagramItem HandledElement { get; set; }

        /// <summary>
        /// Gets or sets the edge of the <see cref="HandledElement"/> the specific handle is associated with.
        /// </summary>
        internal EdgeType HandlePosition { get; set; }
        #endregion Properties

        #endregion Properties

        #region Overridden Methods

        /// <summary>
        /// Updates the size of the <see cref="DiagramResizeHandleBase"/>.
        /// </summary>
        protected virtual void UpdateSize()
        {
            this.Width = UniformHeight;
            this.Height = UniformHeight;
        }

        internal static void CloneDiagramResizeHandleBasePropetries(DiagramResizeHandleBase source, DiagramResizeHandleBase target)
        { 
            target.MouseDownPoint = source.MouseDownPoint;
            target.ClickedOffset = source.ClickedOffset;
            target.HandledElement = source.HandledElement;
            target.HandlePosition = source.HandlePosition;
            target.UniformHeight = source.UniformHeight;
            target.Width = source.ActualWidth;
            target.Height = source.ActualHeight;
        }
        #region MouseEvents

        /// <summary>
        /// Overridden. Handles the <see cref="UIElement.MouseLeftButtonDown"/> event.
        /// </summary>
        /// <param name="e">Event information.</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (e.Handled)
            {
                base.OnMouseLeftButtonDown(e);
                return;
            }
            MouseDownPoint = e.GetPosition(this);
            if (!CaptureMouse())
            {
                MouseDownPoint = null;
            }
            e.Handled = true;
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        ///  Provides class handling for when the MouMove attached event reaches an element in its route that is derived from this class. 
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (MouseDownPoint != null)
            {
                Point p = MouseDownPoint.Value;
                ReleaseMouseCapture();
                InitiateDrag(p);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Invoked before <see cref="Control.LostMouseCapture"/> is fired.
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            MouseDownPoint = null;
        }
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            if (HandledElement.Diagram != null && !HandledElement.Diagram.EditHelper.IsDragging)
            {
                Mouse.OverrideCursor = null;
            }
            
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Overridden. Handles the <see cref="UIElement.MouseLeftButtonUp"/> event.
        /// </summary>
        /// <param name="e">Event information.</param>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            EndMouseCapture();
            base.OnMouseLeftButtonUp(e);
            e.Handled = true;
        }

        private void EndMouseCapture()
        {
            if (MouseDownPoint != null)
            {
                ReleaseMouseCapture();
            }
        }

        #endregion MouseEvents
        #endregion Overridden Methods
    }
}
