/*
 * A square handle placed over one end of a DiagramConnection. The constructor fixes which end it
 * serves, centres the handle on that end point in viewport coordinates, and sets the
 * connection-drawing cursor. The base class captures the mouse on left-button down and calls
 * InitiateDrag on the first move. Here that starts a ConnectionDrawingController for this end
 * through the diagram's EditHelper. A handle cannot be reassigned to another item, and Clone
 * builds a fresh handle for the same end, then copies the base state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls.Charts.DraggingControllers;
using Infragistics.Controls.Charts.VisualData;
using Infragistics.Controls.Editors;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Represents a single connection from diagram connection to another.	
    /// </summary>
    public class DiagramConnectionHandle : DiagramResizeHandleBase
    {
        private DiagramConnectionHandleType _connectionHandleType;
        private DiagramConnection _connection;

        /// <summary>
        /// Uses the one-argument base constructor, which only sets the size. The two-argument one
        /// would call UpdatePosition before _connection is assigned.
        /// </summary>
        internal DiagramConnectionHandle(DiagramItem handledElement, DiagramConnectionHandleType type) : base(handledElement)
        {
            if (handledElement == null) throw new NullReferenceException("No element to handle!");

            base.DefaultStyleKey = typeof(DiagramConnectionHandle);
            // Throws InvalidCastException if the handled item is not a DiagramConnection.
            _connection = (DiagramConnection)handledElement;
            _connectionHandleType = type;
            UpdatePosition();
            ChangeCursor();
        }

        #region Overrides

        /// <summary>
        /// Changes the position of the handle based on the parent.
        /// </summary>
        internal override void UpdatePosition()
        {            
            Point position = new Point();
            switch (_connectionHandleType)
            {
                case DiagramConnectionHandleType.Start:
                    position = _connection.StartPosition;
                    break;
                case DiagramConnectionHandleType.End:
                    position = _connection.EndPosition;
                    break;
            }
            // The end points are in world coordinates. After conversion, subtracting half of
            // UniformHeight centres the square on the end: a viewport end at (100, 50) with
            // UniformHeight 8 gives Left 96 and Top 46.
            position = _connection.Diagram.WorldToViewport(position);
            Canvas.SetLeft(this, position.X - UniformHeight / 2);
            Canvas.SetTop(this, position.Y - UniformHeight / 2);
        }

        internal override void ChangeCursor()
        {
            this.Cursor = XamDiagram.s_connectionDrawCursor;           
        }

        internal override void Reasign(DiagramItem element)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Starts an drag operation based on the give point. Returns whether the drag operation was successfully started.
        /// </summary>
        /// <param name="startPoint">The point relative to <see cref="HandledElement"/>.</param>
        /// <returns>true if the drag operation sucessfully started; otherwise false.</returns>
        protected override bool InitiateDrag(Point startPoint)
        {
            XamDiagram diagram = base.HandledElement.Diagram;
            if (diagram != null)
            {
                // startPoint arrives relative to the handle, because the base class records it
                // with e.GetPosition(this). It is converted to diagram coordinates before the
                // controller gets it.
                startPoint = TransformToVisual(diagram).Transform(startPoint);
                DragControllerBase dragController = new ConnectionDrawingController(diagram, _connection, _connectionHandleType, startPoint);

                // Holding Ctrl at drag start is passed as BeginDrag's first argument. The result
                // is whatever BeginDrag reports.
                return diagram.EditHelper.BeginDrag((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control, dragController);
            }
            return false;
        }

        internal override DiagramHandleVisualData ExportVisualData()
        {
            // Position comes from the attached Canvas values and size from the rendered size.
            // Stroke thickness is read from the left border only.
            DiagramConnectionDrawingHandleVisualData handle = new DiagramConnectionDrawingHandleVisualData()
            { X = Canvas.GetLeft(this), Y = Canvas.GetTop(this), Width = this.ActualWidth, Height = this.ActualHeight};

            PrimitiveAppearanceData primitiveAppearance = new PrimitiveAppearanceData();
            primitiveAppearance.Fill = AppearanceHelper.FromBrush(Background);
            primitiveAppearance.FillExtended = AppearanceHelper.FromBrushExtended(Background);
            primitiveAppearance.Stroke = AppearanceHelper.FromBrush(BorderBrush);
            primitiveAppearance.StrokeExtended = AppearanceHelper.FromBrushExtended(BorderBrush);
            primitiveAppearance.StrokeThickness = BorderThickness.Left;
            handle.Appearance = primitiveAppearance;
            return handle;
        }

        internal override DiagramResizeHandleBase Clone()
        {
            // The constructor recomputes position and cursor for the same end. The copy then
            // overwrites Width and Height with the source's actual size.
            DiagramConnectionHandle handle = new DiagramConnectionHandle(this.HandledElement, _connectionHandleType);
            CloneDiagramResizeHandleBasePropetries(this, handle);
            return handle;
        }
        #endregion Overrides
    }
}
