/*
 * A corner resize handle. The two-argument base constructor stores the corner as a pair of
 * EdgeType flags, then calls UpdatePosition and ChangeCursor. Together they centre the square on
 * that corner of the item's Bounds and pick a diagonal or single-axis cursor. Left-button down
 * records the press point and its offset from the handle's centre and captures the mouse. The base
 * OnMouseMove then releases capture and calls InitiateDrag, which hands a ResizeDragController to
 * the diagram's EditHelper. Reasign moves the handle to another item and repositions it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Infragistics.Controls.Editors;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Infragistics.Controls.Charts.DraggingControllers;
using Infragistics.Controls.Charts.VisualData;
using Infragistics.Collections;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Represents a single handle attached to a <see cref="DiagramItem"/>.
    /// </summary>
    public class  DiagramResizeHandle : DiagramResizeHandleBase
    {
        internal DiagramResizeHandle(DiagramItem handledElement, EdgeType handlePosition) : base(handledElement, handlePosition)
        {
            base.DefaultStyleKey = typeof(DiagramResizeHandle);
        }

        #region Overrides

        /// <summary>
        /// Starts an drag operation based on the give point. Returns whether the drag operation was successfully started.
        /// </summary>
        /// <param name="startPoint">The point relative to <see cref="HandledElement"/>.</param>
        /// <returns>true if the drag operation successfully started; otherwise false.</returns>
        protected override bool InitiateDrag(Point startPoint)
        {
            var diagram = base.HandledElement.Diagram;
            
            if (diagram != null)
            {
                // startPoint stays relative to the handle. The controller also receives the handle
                // itself, so it can read HandlePosition and ClickedOffset.
                DragControllerBase dragController = new ResizeDragController(diagram, this, startPoint);
                // Ctrl held at drag start is passed to BeginDrag. The method returns false when
                // the item is not in a diagram.
                return diagram.EditHelper.BeginDrag((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control, dragController);
            }

            return false;
        }

        internal override void Reasign(DiagramItem element)
        {
            HandledElement = element;
            UpdatePosition();
        }

        /// <summary>
        /// Handles the OnMouseLeftButtonDown event of the <see cref="DiagramResizeHandle"/> class.
        /// </summary>
        /// <param name="e">Event information.</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            
            // Stored so the base OnMouseMove can start a drag from this point.
            MouseDownPoint = e.GetPosition(this);
            double halfwidth = UniformHeight / 2;
            // ClickedOffset is the absolute distance of the press from the handle's centre on each
            // axis. With UniformHeight 8, a press at (2, 7) gives an offset of (2, 3).
            ClickedOffset = new Point(Math.Abs(MouseDownPoint.Value.X - halfwidth), Math.Abs(MouseDownPoint.Value.Y - halfwidth));
            // If capture fails, clearing MouseDownPoint stops the base OnMouseMove from starting a
            // drag.
            if (!CaptureMouse())
            {
                MouseDownPoint = null;
            }
            // Setting Handled before calling the base override makes DiagramResizeHandleBase skip
            // its own press handling, so the point and capture set above are not redone.
            e.Handled = true;
            base.OnMouseLeftButtonDown(e);
        }
        internal override void UpdatePosition()
        {
            Rect bounds = HandledElement.Bounds;
            Point position = new Point();

            // Only the four corner flag pairs are accepted. A single edge or any other combination
            // throws, so this class cannot serve side positions.
            switch (HandlePosition)
            {
                case EdgeType.Top | EdgeType.Left:
                    position.X = bounds.X;
                    position.Y = bounds.Y;
                    break;
                case EdgeType.Top | EdgeType.Right:
                    position.X = bounds.Right;
                    position.Y = bounds.Y;
                    break;
                case EdgeType.Left | EdgeType.Bottom:
                    position.X = bounds.X;
                    position.Y = bounds.Bottom;
                    break;
                case EdgeType.Bottom | EdgeType.Right:
                    position.X = bounds.Right;
                    position.Y = bounds.Bottom;
                    break;
                default:
                    throw new System.InvalidOperationException("ResizeHandle's position cannot accept a value of: " + this.HandlePosition.ToString());
            }
            // Bounds are in world coordinates and are converted to the viewport, then shifted by
            // half of UniformHeight to centre the square. For example, the bottom-right corner of
            // world bounds (10, 20, 100, 50) is (110, 70) before conversion.
            position = HandledElement.Diagram.WorldToViewport(position);
            position = new Point(position.X - (UniformHeight / 2), position.Y - (UniformHeight / 2));
            Canvas.SetLeft(this, position.X);
            Canvas.SetTop(this, position.Y);
        }
        internal override void ChangeCursor()
        {
            Cursor cursor = null;
            // A zero-width item with non-zero height gets a horizontal cursor, and the reverse
            // gets a vertical one. Items where both sizes are zero, or both non-zero, use the
            // diagonal that matches the corner.
            if (HandledElement.Width.Equals(0) && !HandledElement.Height.Equals(0))
            {
                cursor = Cursors.SizeWE;
            }
            else if (!HandledElement.Width.Equals(0) && HandledElement.Height.Equals(0))
            {
                cursor = Cursors.SizeNS;
            }
            else
            {
                switch (HandlePosition)
                {
                    // Top-left and bottom-right share the NW-SE cursor; the other two corners use
                    // NE-SW.
                    case EdgeType.Top | EdgeType.Left:
                    case EdgeType.Bottom | EdgeType.Right:
                        cursor = Cursors.SizeNWSE;
                        break;
                    case EdgeType.Left | EdgeType.Bottom:
                    case EdgeType.Top | EdgeType.Right:
                        cursor = Cursors.SizeNESW;
                        break;
                }
            }
            this.Cursor = cursor;
        }

        internal override DiagramHandleVisualData ExportVisualData()
        {
            
            // Besides fill and stroke, this export also records z-index, visibility and opacity.
            DiagramCornerResizeHandleVisualData handle = new DiagramCornerResizeHandleVisualData() { 
                X = Canvas.GetLeft(this), Y = Canvas.GetTop(this), Width = this.ActualWidth, Height = this.ActualHeight};

            PrimitiveAppearanceData primitiveAppearance = new PrimitiveAppearanceData();
            primitiveAppearance.Fill = AppearanceHelper.FromBrush(Background);
            primitiveAppearance.FillExtended = AppearanceHelper.FromBrushExtended(Background);
            primitiveAppearance.Stroke = AppearanceHelper.FromBrush(BorderBrush);
            primitiveAppearance.StrokeExtended = AppearanceHelper.FromBrushExtended(BorderBrush);
            primitiveAppearance.StrokeThickness = BorderThickness.Left;            
            primitiveAppearance.CanvaZIndex = Panel.GetZIndex(this);
            primitiveAppearance.IsVisible = Visibility == Visibility.Visible;
            primitiveAppearance.Opacity = this.Opacity;

            handle.Appearance = primitiveAppearance;
            return handle;
        }

        internal override DiagramResizeHandleBase Clone()
        {
            // The constructor re-derives position and cursor from the same item and corner before
            // the base properties are copied.
            DiagramResizeHandle handle = new DiagramResizeHandle(HandledElement, HandlePosition);
            CloneDiagramResizeHandleBasePropetries(this, handle);

            return handle;
        }
        #endregion Overrides
    }
}
