/*
 * A side resize handle. It is a strip along one edge (Left, Top, Right or Bottom) of the item's
 * viewport bounds, UniformHeight thick and as long as that edge. UpdatePosition sets both place
 * and size, so UpdateSize is emptied to stop the base class forcing a square. Dragging works
 * through the base mouse handling, which calls InitiateDrag to start a ResizeDragController
 * through the EditHelper.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Infragistics.Controls.Editors;
using System.Windows.Controls;
using Infragistics.Controls.Charts.Primitives;
using System.Windows.Controls.Primitives;
using Infragistics.Controls.Charts.DraggingControllers;
using Infragistics.Controls.Charts.VisualData;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    ///Represents a line shape drawing on the <see cref="XamDiagram"/>.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("HandlePosition: {HandlePosition}")]
    public class DiagramResizeHandleLine : DiagramResizeHandleBase
    {
        #region Construction
        /// <summary>
        /// The base constructor runs UpdatePosition and ChangeCursor with the given edge. If the
        /// item has not been measured yet, UpdatePosition returns early, and the strip stays
        /// unplaced and unsized until it is called again.
        /// </summary>
        internal DiagramResizeHandleLine(DiagramItem handledElement, EdgeType handlePosition)
            : base(handledElement, handlePosition)
        {
            base.DefaultStyleKey = typeof(DiagramResizeHandleLine);
        }
        #endregion Construction

        #region Overrides
        internal override void Reasign(DiagramItem element)
        {
            HandledElement = element;
            UpdatePosition();
        }

        /// <summary>
        /// Starts an drag operation based on the give point. Returns whether the drag operation was successfully started.
        /// </summary>
        /// <param name="startPoint">The point relative to <see cref="HandledElement"/>.</param>
        /// <returns>true if the drag operation sucessfully started; otherwise false.</returns>
        protected override bool InitiateDrag(Point startPoint)
        {
            XamDiagram diagram = HandledElement.Diagram;

            if (diagram != null)
            {
                DragControllerBase dragController = new ResizeDragController(diagram, this, startPoint);

                // Ctrl held at drag start is passed to BeginDrag. The method returns false when
                // the item is not in a diagram.
                return diagram.EditHelper.BeginDrag((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control, dragController);
            }

            return false;
        }
         internal override void UpdatePosition()
        {
            // Skipping while measure is invalid avoids reading Bounds before layout. The handle
            // keeps its previous position and size until the next call.
            if(this.HandledElement== null || !this.HandledElement.IsMeasureValid)
                return;
            // The whole rectangle is converted first, so the strip lengths set below are in
            // viewport units.
            Rect bounds = HandledElement.Diagram.WorldToViewport(HandledElement.Bounds);
            Point position = new Point();

            // The strip is centred across the edge line. With viewport bounds (10, 20, 100, 50)
            // and UniformHeight 8, a Left handle sits at (6, 20) and a Bottom handle at (10, 66).
            switch (HandlePosition)
            {
                case EdgeType.Left:
                    position.X = bounds.X - UniformHeight / 2;
                    position.Y = bounds.Y;
                    break;
                case EdgeType.Top:
                    position.X = bounds.X;
                    position.Y = bounds.Y - UniformHeight / 2;
                    break;
                case EdgeType.Right:
                    position.X = bounds.Right - UniformHeight / 2;
                    position.Y = bounds.Y;
                    break;
                case EdgeType.Bottom:
                    position.X = bounds.X;
                    position.Y = bounds.Bottom - UniformHeight / 2;
                    break;
                default:
                    throw new System.InvalidOperationException("ResizeHandle's position cannot accept a value of: " + this.HandlePosition.ToString());
            }

            Canvas.SetLeft(this, position.X);
            Canvas.SetTop(this, position.Y);
            // Top and Bottom strips span the bounds' width; Left and Right strips span its height.
            // For the bounds above, a Left handle is 8 by 50 and a Bottom handle is 100 by 8.
            switch (HandlePosition)
            {
                case EdgeType.Top:
                case EdgeType.Bottom:
                    this.Width = bounds.Width;
                    this.Height = UniformHeight;
                    break;
                case EdgeType.Left:
                case EdgeType.Right:
                    this.Width = UniformHeight;
                    this.Height = bounds.Height;
                    break;
                default:
                    throw new System.InvalidOperationException("ResizeHandle's position cannot accept a value of: " + this.HandlePosition.ToString());
            }
        }

        /// <summary>
        /// Overridden Does nothing. Empty. <seealso cref="UpdateSize"/>
        /// </summary>
        protected override void UpdateSize()
        {
        }

        internal override void ChangeCursor()
        {
            // Any other edge value leaves the cursor unchanged.
            switch (HandlePosition)
            {
                case EdgeType.Top:
                case EdgeType.Bottom:
                    this.Cursor = Cursors.SizeNS;
                    break;
                case EdgeType.Left:
                case EdgeType.Right:
                    this.Cursor = Cursors.SizeWE;
                    break;
            }
        }

        internal override DiagramHandleVisualData ExportVisualData()
        {
            // Only the fill is exported for side handles; no stroke values are written.
            DiagramSideResizeHandleVisualData handle = new DiagramSideResizeHandleVisualData()
            { X = Canvas.GetLeft(this), Y = Canvas.GetTop(this), Width = this.ActualWidth, Height = this.ActualHeight };
            PrimitiveAppearanceData primitiveAppearance = new PrimitiveAppearanceData();
            primitiveAppearance.Fill = AppearanceHelper.FromBrush(Background);
            primitiveAppearance.FillExtended = AppearanceHelper.FromBrushExtended(Background);
            handle.Appearance = primitiveAppearance;
            return handle;
        }

        internal override DiagramResizeHandleBase Clone()
        {
            // The constructor repositions the strip when the item is measured. The base copy then
            // overwrites Width and Height with the source's actual size.
            DiagramResizeHandleLine handle = new DiagramResizeHandleLine(HandledElement, HandlePosition);
            CloneDiagramResizeHandleBasePropetries(this, handle);

            return handle;
        }

        #endregion Overrides
    }
}
