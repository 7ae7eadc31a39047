using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Controls.Charts.Primitives;
using System.Windows.Shapes;

using CanvasC = System.Windows.Controls.Canvas;


namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Provides a mechanism for adding Visual Handles.
    /// </summary>
    internal static class HandlesManager
    {
        #region DependencyProperties

        /// <summary>
        /// Gets or sets list of resize handles.
        /// </summary>
        public static readonly DependencyProperty HandlesProperty =
             DependencyProperty.RegisterAttached(
                    "Handles",
                    typeof(List<DiagramResizeHandle>),
                    typeof(HandlesManager),
                    new PropertyMetadata(null));

        /// <summary>
        /// Gets the list of resize handles.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static List<DiagramResizeHandle> GetHandles(DependencyObject obj)
        {
            return (List<DiagramResizeHandle>)obj.GetValue(HandlesProperty);
        }

        /// <summary>
        /// Sets the list of resize handles.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetHandles(DependencyObject obj, List<DiagramResizeHandle> value)
        {
            obj.SetValue(HandlesProperty, value);
        }

        /// <summary>
        /// Gets or sets the list of resize handle lines.
        /// </summary>
        public static readonly DependencyProperty HandleLinesProperty =
             DependencyProperty.RegisterAttached(
                    "HandleLines",
                    typeof(List<DiagramResizeHandleLine>),
                    typeof(HandlesManager),
                    new PropertyMetadata(null));

        /// <summary>
        /// Gets the list of resize handle lines.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static List<DiagramResizeHandleLine> GetHandleLines(DependencyObject obj)
        {
            return (List<DiagramResizeHandleLine>)obj.GetValue(HandleLinesProperty);
        }

        /// <summary>
        /// Sets the list of resize handle lines.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetHandleLines(DependencyObject obj, List<DiagramResizeHandleLine> value)
        {
            obj.SetValue(HandleLinesProperty, value);
        }

        /// <summary>
        /// Gets or sets the resize rectangle.
        /// </summary>
        public  static readonly DependencyProperty ResizeRectangleProperty =
             DependencyProperty.RegisterAttached(
                    "ResizeRectangle",
                    typeof(Rectangle),
                    typeof(HandlesManager),
                    new PropertyMetadata(null));

        /// <summary>
        /// Gets the resize rectangle.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Rectangle GetResizeRectangle(DependencyObject obj)
        {
            return (Rectangle)obj.GetValue(ResizeRectangleProperty);
        }

        /// <summary>
        /// Sets the resize rectangle.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetResizeRectangle(DependencyObject obj, Rectangle value)
        {
            obj.SetValue(ResizeRectangleProperty, value);
        }

        #endregion DependencyProperties

        #region Private Members

        /// <summary>
        /// Border thickness for selection of multiple items.
        /// </summary>
        private static double MULTIPLE_ITEMS_OFFSET_THICKNESS = 5.0;
        
        /// <summary>
        /// Number of device independent units by which the rectangle bounds are increased.
        /// </summary>
        private static double SELECTION_RECTANGLE_PADDING = 1.0;

        /// <summary>
        /// Adds resize handles to given element.
        /// </summary>
        /// <param name="element">Element.</param>
        /// <param name="handlesLayer"> Layer on which the resize handle would be added.</param>
        internal static void AddResizeHandles(DiagramItem element, CanvasC handlesLayer)
        {
            if(element == null)
            {
                return;
            }

            AddResizingRectangle(element);

            if (element.AllowResizeResolved)
            {
                AddResizeHandleLines(element, handlesLayer);
                AddCornerResizeHandles(element, handlesLayer);
            }
        }

        internal static void AddConnectionResizeHandles(DiagramItem element, CanvasC handlesLayer)
        {
            if(element == null)
            {
                return;
            }

            if(element.AllowResizeResolved)
            {
                DiagramConnectionHandle startHandle = new DiagramConnectionHandle(element, DiagramConnectionHandleType.Start);
                DiagramConnectionHandle endHandle = new DiagramConnectionHandle(element, DiagramConnectionHandleType.End);

                handlesLayer.Children.Add(startHandle);
                handlesLayer.Children.Add(endHandle);
            }
            else
            {
                List<DiagramItem> elements = new List<DiagramItem>() { element };
                AddBoundingRectangle(elements, handlesLayer);
            }
        }

        /// <summary>
        /// Removes all resize handles associated with element layer.
        /// </summary>
        /// <param name="handlesLayer">Handle's parent layer.</param>
        internal static void RemoveAllHandles(CanvasC handlesLayer)
        {
            if (handlesLayer != null)
            {
                var children = handlesLayer.Children;

                while (children.Count > 1)
                {
                    SetHandles(children[1], null);
                    children.RemoveAt(1);
                }

                var rectangle = children[0] as Rectangle;
                if(rectangle != null)
                {
                    rectangle.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Reassigns collapsed handles to item again.
        /// </summary>
        /// <param name="element">Item which handle resource should be reassigned.</param>
        /// <param name="handlesLayer"></param>
        internal static void ReasignHandles(DiagramItem element, CanvasC handlesLayer)
        {
            foreach (var item in handlesLayer.Children)
            {
                if (item is Rectangle)
                {
                    (item as Rectangle).Width = element.ActualWidth;
                    (item as Rectangle).Height = element.ActualHeight;
                    CanvasC.SetLeft((item as Rectangle), CanvasC.GetLeft(element));
                    CanvasC.SetTop((item as Rectangle), CanvasC.GetTop(element));

                }
                else if (item is DiagramResizeHandleBase)
                {
                    (item as DiagramResizeHandleBase).Reasign(element);
                }
                else
                {
                    throw new ArgumentException("Can't reasign handles to such object!");
                }
            }
        }

        /// <summary>
        /// Moves associated handles. Called before item will move.
        /// </summary>
        /// <param name="item">Moved diagram item.</param>
        /// <param name="handlesLayer"></param>
        internal static void MoveHandles(DiagramItem item, CanvasC handlesLayer)
        {
            if (handlesLayer != null)
            {
                AddResizingRectangle(item);

                foreach (var child in handlesLayer.Children)
                {
                    var handle = child as DiagramResizeHandleBase;
                    if (handle != null)
                    {
                        handle.UpdatePosition();
                    }
                }
            }
        }

        /// <summary>
        /// Positions handle around a set of items.
        /// </summary>
        /// <param name="items">Items.</param>
        /// <param name="handlesLayer"> Layer containing handles</param>
        internal static void PositionHandles(List<DiagramItem> items, CanvasC handlesLayer)
        {
            if (handlesLayer != null)
            {
                var bounds = CalculateItemsBounds(items);
                if (bounds != Rect.Empty)
                {
                    var rect = handlesLayer.Children[0] as Rectangle;
                    rect.Width = bounds.Width;
                    rect.Height = bounds.Height;
                    CanvasC.SetTop(rect, bounds.Y);
                    CanvasC.SetLeft(rect, bounds.X);
                }
            }
        }
        
        /// <summary>
        /// Adds resize handles that are placed at the corner of the element.
        /// </summary>
        /// <param name="element"> Element for which the handles are positioned.</param>
        /// <param name="handlesLayer"> Layer which is an immediate parent for handles.</param>
        private static void AddCornerResizeHandles(DiagramItem element, CanvasC handlesLayer)
        {
            DiagramResizeHandle topLeft = new DiagramResizeHandle(element, EdgeType.Top | EdgeType.Left) ;
            DiagramResizeHandle topRight = new DiagramResizeHandle(element, EdgeType.Top | EdgeType.Right);
            DiagramResizeHandle bottomLeft = new DiagramResizeHandle(element, EdgeType.Left | EdgeType.Bottom);
            DiagramResizeHandle bottomRight = new DiagramResizeHandle(element, EdgeType.Bottom | EdgeType.Right);

            handlesLayer.Children.Add(bottomRight);
            handlesLayer.Children.Add(bottomLeft);
            handlesLayer.Children.Add(topRight);
            handlesLayer.Children.Add(topLeft);

            var handles = new List<DiagramResizeHandle>() { bottomRight, bottomLeft, topRight, topLeft };
            SetHandles(element, handles);
        }

        /// <summary>
        /// Adds resize handles that are placed on the sides of the element.
        /// </summary>
        /// <param name="element"> Element for which the handles are positioned.</param>
        /// <param name="handlesLayer">Layer which is an immediate parent for handles.</param>
        private static void AddResizeHandleLines(DiagramItem element, CanvasC handlesLayer)
        {
            DiagramResizeHandleLine top = new DiagramResizeHandleLine(element, EdgeType.Top);
            DiagramResizeHandleLine right = new DiagramResizeHandleLine(element, EdgeType.Right);
            DiagramResizeHandleLine bottom = new DiagramResizeHandleLine(element, EdgeType.Bottom);
            DiagramResizeHandleLine left = new DiagramResizeHandleLine(element, EdgeType.Left);

            handlesLayer.Children.Add(bottom);
            handlesLayer.Children.Add(left);
            handlesLayer.Children.Add(right);
            handlesLayer.Children.Add(top);

            var handleLines = new List<DiagramResizeHandleLine>() { left, bottom, right, top };
            SetHandleLines(element, handleLines);
        }

        /// <summary>
        /// Adds resizing rectangle to given element for visual feedback.
        /// </summary>
        /// <param name="element">Diagram item.</param>
        internal static void AddResizingRectangle(DiagramItem element)
        {
            var rectangle = element.Diagram.View.SelectionRectangle;
            
            Rect bounds = element.Diagram.WorldToViewport(element.Bounds);

            var node = element as DiagramNode;

            if ( node != null
                && node.ShapeType == DiagramShapeType.Rectangle
                && false == node.AllowResizeResolved)
            {
                bounds.Inflate(new Size(SELECTION_RECTANGLE_PADDING, SELECTION_RECTANGLE_PADDING));
            }

            if (Rect.Empty != bounds)
            {
                rectangle.Width = bounds.Width;
                rectangle.Height = bounds.Height;
                CanvasC.SetLeft(rectangle, bounds.X);
                CanvasC.SetTop(rectangle, bounds.Y);
                rectangle.Visibility = Visibility.Visible;

                SetResizeRectangle(element, rectangle);
            }
        }

        /// <summary>
        ///  Updates list of selection handles.
        /// </summary>
        /// <param name="handlesLayer">Handles layer.</param>
        internal static void UpdateConnectionHandles(CanvasC handlesLayer)
        {
            foreach (var child in handlesLayer.Children)
            {
                DiagramConnectionHandle handle = child as DiagramConnectionHandle;
                if (handle != null)
                {
                    handle.UpdatePosition();
                }
            }
        }

        /// <summary>
        /// Adds bounding rectangle for given items collection.
        /// </summary>
        /// <param name="elements">Selection set.</param>
        /// <param name="handlesLayer">Layer to which handles would be added.</param>
        internal static void AddBoundingRectangle(List<DiagramItem> elements, CanvasC handlesLayer)
        {
            PositionHandles(elements, handlesLayer);
            elements[0].Diagram.View.SelectionRectangle.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Returns bounds rectangle of a list of items.
        /// </summary>
        /// <param name="elements">Elements.</param>
        /// <returns>Bounds rectangle of a list of items.</returns>
        private static Rect CalculateItemsBounds(List<DiagramItem> elements)
        {
            var largestLeft = double.NaN;
            var largestTop = double.NaN;
            var smallestWidth = double.NaN;
            var smallestHeight = double.NaN;

            foreach (DiagramItem element in elements)
            {
                Rect bounds = element.Bounds;

                if (double.IsNaN(largestLeft) || bounds.X < largestLeft)
                {
                    largestLeft = bounds.X;
                }

                if (double.IsNaN(largestTop) || bounds.Y < largestTop)
                {
                    largestTop = bounds.Y;
                }

                if (double.IsNaN(smallestWidth) || bounds.X + bounds.Width > smallestWidth)
                {
                    smallestWidth = bounds.X + bounds.Width;
                }

                if (double.IsNaN(smallestHeight) || bounds.Y + bounds.Height > smallestHeight)
                {
                    smallestHeight = bounds.Y + bounds.Height;
                }
            }

            Rect result = new Rect(new Point(largestLeft, largestTop), new Point(smallestWidth, smallestHeight));

            result = elements[0].Diagram.WorldToViewport(result);

            if (result != Rect.Empty)
            {
                result = RectUtil.Inflate(result, MULTIPLE_ITEMS_OFFSET_THICKNESS);
            }

            return result;
        }
        #endregion Private Members
    }
}
