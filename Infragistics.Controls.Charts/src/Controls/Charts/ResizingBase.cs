/*
 * Turns a pointer drag on a resize handle into edge moves on a DiagramNode. Each Resize call
 * stores the handle, node, window rectangle, pointer position and drag offsets in properties, then
 * picks free per-edge resizing, proportional resizing from a side or corner, or single-axis
 * resizing for a zero-area node. The choice depends on the zero-size flags, an explicitly set
 * MaintainAspectRatio, ModifierKey and whether the handle is a side line or a corner. The
 * strategies share OffsetX/OffsetY, which the AdjustOffset overloads rewrite in place: the
 * two-argument form clamps them to MinWidth/MinHeight, and the one-argument form snaps outward
 * drags to the pointer in the coordinates of Node.Bounds (pointer plus window origin). Resize must
 * run first, since every other method reads what it stores.
 */
#region Using directives

using System;
using System.Windows;
using Infragistics.Controls.Charts.Primitives;
using System.Windows.Shapes;
using System.Linq;

#endregion Using directives

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Base class representing resizing of node
    /// </summary>
    internal class ResizingBase
    {
        #region Properties
        /// <summary>
        /// Minimum width of element. Dependent on corresponding Handle's width.
        /// </summary>
        protected double MinWidth { get; set; }

        /// <summary>
        /// Minimum height of element. Dependent on corresponding Handle's height.
        /// </summary>
        protected double MinHeight { get; set; }

        /// <summary>
        /// DiagramResizeHandle which initiates the Resizing.
        /// </summary>
        protected DiagramResizeHandleBase Handle { get; set; }

        /// <summary>
        /// DiagramNode which is Resized.
        /// </summary>
        protected DiagramNode Node { get; set; }

        /// <summary>
        /// Rectangle of DiagramWindow (scroll-able visible region of diagram).
        /// </summary>
        protected Rect WindowRect { get; set; }

        /// <summary>
        /// Click position relative to DiagramWindow
        /// </summary>
        protected Point MousePoint { get; set; }

        /// <summary>
        /// X component of offset value
        /// </summary>
        protected double OffsetX { get; set; }

        /// <summary>
        /// Y component of offset value
        /// </summary>
        protected double OffsetY { get; set; }

        /// <summary>
        /// ModifierKey status
        /// </summary>
        protected internal bool ModifierKey { get; set; }

        /// <summary>
        /// Denotes situation where the width of the Node is zero.
        /// </summary>
        protected internal bool IsOnlyWidthZero { get; set; }

        /// <summary>
        /// Denotes situation where the height of the Node is zero.
        /// </summary>
        protected internal bool IsOnlyHeightZero { get; set; }

        /// <summary>
        /// Ratio of atual bound-width to bound-height
        /// </summary>
        protected internal double AspectRatio { get; set; }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Offsets start as NaN, so a later Resize call must supply real offsets; Resize returns at
        /// once on NaN input. Minimum sizes start at zero, meaning no lower bound beyond a
        /// non-negative size.
        /// </summary>
        internal ResizingBase()
        {
            this.OffsetX = double.NaN;
            this.OffsetY = double.NaN;
            this.MinWidth = 0.0;
            this.MinHeight = 0.0;
            this.Handle = null;
            this.Node = null;
            this.MousePoint = new Point();
        }

        /// <summary>
        /// Chains to the Size constructor with a square minimum, so both minimum dimensions equal
        /// minSize.
        /// </summary>
        internal ResizingBase(double minSize) 
            : this(new Size(minSize, minSize))
        {
            this.MinWidth = minSize;
            this.MinHeight = minSize;
        }

        internal ResizingBase(Size size) 
            : this()
        {
            this.MinWidth = size.Width;
            this.MinHeight = size.Height;
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Entry point for one drag step. x and y are the pointer position relative to the window;
        /// windowRect's origin is added to it elsewhere to compare against Node.Bounds. offsetX and
        /// offsetY are the edge movement for this step.
        /// </summary>
        internal virtual void Resize(DiagramResizeHandleBase handle, DiagramNode element, Rect windowRect, double x, double y, double offsetX, double offsetY)
        {
            // A missing handle or node, or a NaN offset, leaves the node untouched and the stored
            // state unchanged.
            if (handle == null ||
                element == null  ||
                double.IsNaN(offsetX)  ||
                double.IsNaN(offsetY)) 
                return;   

            // A NaN minimum falls back to the handle's own size, so a node cannot shrink below the
            // handle used to drag it.
            if (Double.IsNaN(this.MinWidth))
                this.MinWidth = handle.Width;
            if (Double.IsNaN(this.MinHeight))
                this.MinHeight = handle.Height;

            this.Node = element;
            this.Handle = handle;
            this.WindowRect = windowRect;
            this.OffsetX = offsetX;
            this.OffsetY = offsetY;
            // The ratio is read fresh on each call. The proportional paths treat it as width
            // divided by height, and they do nothing when it is NaN.
            this.AspectRatio = this.Node.ResizeRatio;
            this.MousePoint = new Point(x, y);

            // These flags are not set in this class; they must be set on the instance before
            // Resize is called. A zero-area node takes priority over every other mode.
            if (this.IsOnlyHeightZero || this.IsOnlyWidthZero)
            {
                // A side line moves only its own edge, so FreeResize works even when one dimension
                // is zero. A corner handle goes through ResizeOneCoordinate, which keeps only the
                // axis that can change.
                if (this.Handle is DiagramResizeHandleLine)
                {
                    // Resize the element from selected side irrespective of the current shape of the element.
                    this.FreeResize();
                }
                else
                {
                    //The bound of the element has no area so it can be resized only in either X or Y direction.
                    this.ResizeOneCoordinate();
                }
            }
            else if (DependencyPropertyHelper
                .GetValueSource(this.Node, DiagramNode.MaintainAspectRatioProperty).BaseValueSource
                != BaseValueSource.Default
                && this.Node.MaintainAspectRatio)
            {
                // Reached only when MaintainAspectRatio has a value from a source other than its
                // default and that value is true. A default true therefore does not force
                // proportional resizing; it falls through to the modifier and handle-type rules
                // below.
                this.ProportionalResize();
            }
            else if (this.ModifierKey)
            {
                // With the modifier held, the defaults are swapped: side lines resize
                // proportionally and corners resize freely.
                if (this.Handle is DiagramResizeHandleLine)
                {
                    this.ProportionalResizeFromSide();
                }
                else
                {
                    this.FreeResize();
                }
            }
            else
            {
                // Without the modifier, side lines move their single edge, while corners keep the
                // aspect ratio.
                if (this.Handle is DiagramResizeHandleLine)
                {
                    this.FreeResize();
                }
                else
                {
                    this.ProportionalResizeFromCorner();
                }
            }
        }

        /// <summary>
        /// To handle situation where the element has zero width or height.
        /// </summary>
        internal virtual void ResizeOneCoordinate()
        {
            // Height zero is checked before width zero. If both flags are set, only the vertical
            // edges can move.
            if (this.IsOnlyHeightZero)
            {
                // Resize the element either only from  the top or bottom side.
                if ((this.Handle.HandlePosition & EdgeType.Top) == EdgeType.Top)
                {
                    // For a corner such as Top|Left, the Top test matches first, so only the
                    // vertical component of the corner is used.
                    this.ResizeTop();
                }
                else if ((this.Handle.HandlePosition & EdgeType.Bottom) == EdgeType.Bottom)
                {
                    this.ResizeBottom();
                }
            }
            else if (this.IsOnlyWidthZero)
            {
                // Resize the element either only from  the left or right side.
                if ((this.Handle.HandlePosition & EdgeType.Left) == EdgeType.Left)
                {
                    this.ResizeLeft();
                }
                else if ((this.Handle.HandlePosition & EdgeType.Right) == EdgeType.Right)
                {
                    this.ResizeRight();
                }
            }
        }

        /// <summary>
        /// Each flag of the handle position is tested independently. A corner handle therefore
        /// moves two edges, each clamped and checked separately by its Resize helper.
        /// </summary>
        internal virtual void FreeResize()
        {
            // Top is applied before Left, Bottom and Right. Each helper reads Node.Bounds, so
            // later edges see any change made by earlier ones.
            if ((this.Handle.HandlePosition & EdgeType.Top) == EdgeType.Top)
            {
                this.ResizeTop();
            }
            if ((this.Handle.HandlePosition & EdgeType.Left) == EdgeType.Left)
            {
                this.ResizeLeft();
            }
            if ((this.Handle.HandlePosition & EdgeType.Bottom) == EdgeType.Bottom)
            {
                this.ResizeBottom();
            }
            if ((this.Handle.HandlePosition & EdgeType.Right) == EdgeType.Right)
            {
                this.ResizeRight();
            }
            
            // After resizing on all four sides of the element, UpdateLayout() is needed.
            this.Node.UpdateLayout();
        }

        /// <summary>
        /// Dispatches on the handle's runtime type. A handle that is neither a line nor a corner
        /// handle causes no resize, but the layout update still runs.
        /// </summary>
        internal virtual void ProportionalResize()
        {
            if (this.Handle is DiagramResizeHandleLine)
            {
                // Resize the element proportionally from one side irrespective of present shape of the element.
                this.ProportionalResizeFromSide();
            }
            else if (this.Handle is DiagramResizeHandle)
            {
                // Resize the element proportionally from corner irrespective of present shape of the element.
                this.ProportionalResizeFromCorner();
            }
            
            // After resizing the element, UpdateLayout() is needed.
            this.Node.UpdateLayout();
        }

        /// <summary>
        /// A NaN ratio stops the resize, because every corner path divides or multiplies by it.
        /// </summary>
        internal virtual void ProportionalResizeFromCorner()
        {
            if (Double.IsNaN(this.AspectRatio)) return;

            // The handle position must be exactly one of the four two-edge combinations. Any
            // single edge or other combination throws.
            switch (this.Handle.HandlePosition)
            {
                case EdgeType.Top | EdgeType.Left:
                    this.ResizeTopLeft();
                    break;

                case EdgeType.Top | EdgeType.Right:
                    this.ResizeTopRight();
                    break;

                case EdgeType.Left | EdgeType.Bottom:
                    this.ResizeBottomLeft();
                    break;

                case EdgeType.Bottom | EdgeType.Right:
                    this.ResizeBottomRight();
                    break;

                default:
                    throw new InvalidOperationException("Can't resize from such location!");
            }
        }

        /// <summary>
        /// Moves the dragged side by the offset and spreads the matching change in the other
        /// dimension equally over both perpendicular edges, so the node stays centred on that axis.
        /// </summary>
        internal virtual void ProportionalResizeFromSide()
        {
            if (double.IsNaN(this.AspectRatio))
            {
                return;
            }

            // The offset is first clamped so that neither dimension drops below its minimum. Only
            // after that do the growth and shrink tests read it.
            this.AdjustOffset(this.Handle.HandlePosition, this.AspectRatio);

            switch (this.Handle.HandlePosition)
            {
                // Example with AspectRatio 2 and OffsetY -10 (dragging the top up by 10): left
                // moves by -10 and right by +10, so the width grows by 20 while the height grows
                // by 10, and 2:1 is kept.
                case EdgeType.Top:
                    if (this.IsYGrowing() || this.IsYShrinking())
                    {
                        this.AdjustOffset(EdgeType.Top);

                        // Left and right are resized before the top. The width change is OffsetY
                        // times the ratio, split in half on each side.
                        Node.Resize(OffsetY * AspectRatio / 2, EdgeType.Left);
                        Node.Resize(-OffsetY * AspectRatio / 2, EdgeType.Right);
                        Node.Resize(OffsetY, Handle.HandlePosition);
                    }
                    break;

                // The signs are the reverse of the Top case, because a positive OffsetY at the
                // bottom grows the node.
                case EdgeType.Bottom:
                    if (this.IsYGrowing() || this.IsYShrinking())
                    {
                        this.AdjustOffset(EdgeType.Bottom);

                        Node.Resize(-OffsetY * AspectRatio / 2, EdgeType.Left);
                        Node.Resize(OffsetY * AspectRatio / 2, EdgeType.Right);
                        Node.Resize(OffsetY, Handle.HandlePosition);
                    }
                    break;

                // For horizontal sides the height change is OffsetX divided by the ratio, split
                // between top and bottom.
                case EdgeType.Left:
                    if (this.IsXGrowing() || this.IsXShrinking())
                    {
                        this.AdjustOffset(EdgeType.Left);

                        // Example with AspectRatio 2 and OffsetX -20: left moves by -20, top by -5
                        // and bottom by +5, so the width grows by 20 and the height by 10.
                        Node.Resize(OffsetX, Handle.HandlePosition);
                        Node.Resize(OffsetX / AspectRatio / 2, EdgeType.Top);
                        Node.Resize(-OffsetX / AspectRatio / 2, EdgeType.Bottom);
                    }
                    break;

                case EdgeType.Right:
                    if (this.IsXGrowing() || this.IsXShrinking())
                    {
                        this.AdjustOffset(EdgeType.Right);

                        Node.Resize(OffsetX, Handle.HandlePosition);
                        Node.Resize(-OffsetX / AspectRatio / 2, EdgeType.Top);
                        Node.Resize(OffsetX / AspectRatio / 2, EdgeType.Bottom);
                    }
                    break;

                // Only the four single edges are valid here; corners go through
                // ProportionalResizeFromCorner.
                default:
                    throw new InvalidOperationException("Can't resize from such location!");
            }
        }

        #region Helper functions

        /// <summary>
        /// True - if node is shrinking.
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsShrinking()
        {
            return IsXShrinking() || IsYShrinking();
        }

        /// <summary>
        /// True - if node is shrinking in X direction.
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsXShrinking()
        {
            // Shrinking is decided from the sign alone: a positive X offset on a left handle, or a
            // negative one on a right handle, moves that edge inward.
            bool left = OffsetX > 0 && (Handle.HandlePosition & EdgeType.Left) == EdgeType.Left;
            bool right = OffsetX < 0 && (Handle.HandlePosition & EdgeType.Right) == EdgeType.Right;

            return left || right;
        }

        /// <summary>
        /// True - if node is shrinking in Y direction.
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsYShrinking()
        {
            // Same sign rule as the X test: a positive Y offset at the top, or a negative one at
            // the bottom, moves that edge inward.
            bool top = OffsetY > 0 && (Handle.HandlePosition & EdgeType.Top) == EdgeType.Top;
            bool bottom = OffsetY < 0 && (Handle.HandlePosition & EdgeType.Bottom) == EdgeType.Bottom;

            return top || bottom;
        }

        /// <summary>
        /// True - if node is growing.
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsGrowing()
        {
            return IsXGrowing() || IsYGrowing();
        }

        /// <summary>
        /// True if node is growing in X direction.
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsXGrowing()
        {
            // Growing needs more than the sign. The pointer, converted by adding the window
            // origin, must also be at or beyond the dragged edge adjusted by the point where the
            // handle was grabbed. A pointer still inside the node therefore does not count as
            // growth.
            Rect bounds = Node.Bounds;

            // Left growth: the pointer is at or left of the left edge plus the grab offset, and
            // the drag moves left.
            bool left = MousePoint.X + WindowRect.X <= bounds.X + Handle.ClickedOffset.X
                              && (Handle.HandlePosition & EdgeType.Left) == EdgeType.Left
                              && OffsetX < 0;

            // Right growth: the pointer is at or right of the right edge minus the grab offset,
            // and the drag moves right.
            bool right = MousePoint.X + WindowRect.X >= bounds.X + bounds.Width - Handle.ClickedOffset.X
                              && (Handle.HandlePosition & EdgeType.Right) == EdgeType.Right
                              && OffsetX > 0;

            return left || right;
        }

        /// <summary>
        /// True if node is growing in Y direction.
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsYGrowing()
        {
            Rect bounds = Node.Bounds;

            // Vertical counterpart of the horizontal test, using the top and bottom edges and the
            // Y part of the grab offset.
            bool top = MousePoint.Y + WindowRect.Y <= bounds.Y + Handle.ClickedOffset.Y
                              && (Handle.HandlePosition & EdgeType.Top) == EdgeType.Top
                              && OffsetY < 0;

            bool bottom = MousePoint.Y + WindowRect.Y >= bounds.Y + bounds.Height - Handle.ClickedOffset.Y
                              && (Handle.HandlePosition & EdgeType.Bottom) == EdgeType.Bottom
                              && OffsetY > 0;

            return top || bottom;
        }

        /// <summary>
        /// True if resizing is possible along X direction.
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        protected virtual bool ResizeX(EdgeType pos)
        {
            // Decides whether a corner on the given vertical edge (Top or Bottom) may change
            // width. Growth is always accepted. Shrinking is accepted only when the pointer has
            // not crossed that vertical edge plus the grab offset.
            Rect bounds = Node.Bounds;

            bool condition;

            switch (pos)
            {
                case EdgeType.Top:
                    condition = this.IsXGrowing() ||
                                this.IsXShrinking() && this.MousePoint.Y + this.WindowRect.Y > bounds.Y + this.Handle.ClickedOffset.Y;
                    break;

                case EdgeType.Bottom:
                    condition = IsXGrowing() ||
                                IsXShrinking() && MousePoint.Y + WindowRect.Y < bounds.Y + bounds.Height + Handle.ClickedOffset.Y;
                    break;

                // Left, Right or a combined value yield false, so callers must pass Top or Bottom.
                default:
                    condition = false;
                    break;
            }

            return condition;
        }

        /// <summary>
        /// True if resizing is possible in Y direction.
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        protected virtual bool ResizeY(EdgeType pos)
        {
            Rect bounds = Node.Bounds;
          
            bool condition;

            // Mirror of ResizeX: for a corner on the Left or Right edge, decides whether height
            // may change, limiting shrinking by the pointer's X position relative to that edge.
            switch (pos)
            {
                case EdgeType.Left:
                    condition = this.IsYGrowing() ||
                                this.IsYShrinking() && this.MousePoint.X + this.WindowRect.X > bounds.X + this.Handle.ClickedOffset.X;
                    break;

                case EdgeType.Right:
                    condition = IsYGrowing() ||
                                IsYShrinking() && MousePoint.X + WindowRect.X < bounds.X + bounds.Width + Handle.ClickedOffset.X;
                    break;

                default:
                    // Top, Bottom or a combined value yield false, so callers must pass Left or
                    // Right.
                    condition = false;
                    break;
            }

            return condition;
        }

        /// <summary>
        /// Adjusts offset to be consistent with node and mouse position.
        /// </summary>
        /// <param name="pos"></param>
        protected virtual void AdjustOffset(EdgeType pos)
        {
            // Applies only to outward drags. Each case replaces the offset with the distance from
            // the current edge to the pointer, so the edge lands exactly on the pointer rather
            // than adding up deltas. Inward offsets are left as they are.
            switch (pos)
            {
                case EdgeType.Top:
                    if (OffsetY < 0)
                    {
                        // Example: pointer Y 20, window Y 100, node top 130 gives OffsetY = 120 -
                        // 130 = -10, so the top moves up by 10 to the pointer.
                        OffsetY = MousePoint.Y + WindowRect.Y - Node.Bounds.Top;
                    }
                    break;

                case EdgeType.Bottom:
                    if (OffsetY > 0)
                    {
                        OffsetY = MousePoint.Y + WindowRect.Y - Node.Bounds.Bottom;
                    }
                    break;
                case EdgeType.Left:
                    if (OffsetX < 0)
                    {
                        OffsetX = MousePoint.X + WindowRect.X - Node.Bounds.Left;
                    }
                    break;

                case EdgeType.Right:
                    if (OffsetX > 0)
                    {
                        OffsetX = MousePoint.X + WindowRect.X - Node.Bounds.Right;
                    }
                    break;
            }
        }

        /// <summary>
        /// Adjusts offset both in X and Y direction when maintained aspect ratio and constrained resizing happens.
        /// </summary>
        /// <param name="pos"> Edge(s) from where offset is adjusted.</param>
        /// <param name="aspectRatio"> Ratio between height and width of the node.</param>
        protected virtual void AdjustOffset(EdgeType pos, double aspectRatio)
        {
            // Clamps the offset on the node's smaller dimension. With the ratio at least 1 (width
            // >= height) the height is protected by MinHeight; otherwise the width is protected by
            // MinWidth, using the ratio to convert between the axes.
            Rect bounds = Node.Bounds;

            switch (pos)
            {
                case EdgeType.Top:
                    // Example: height 50, MinHeight 10, OffsetY 45 gives 50 - 45 = 5 <= 10, so
                    // OffsetY becomes 40 and the height stops at 10.
                    if (aspectRatio >= 1.0)
                    {
                        OffsetY = (bounds.Height - OffsetY <= MinHeight) ? bounds.Height - MinHeight : OffsetY;
                    }
                    else
                    {
                        // The width change implied by a top move is OffsetY times the ratio. When
                        // that would reach MinWidth, the offset is solved back from the allowed
                        // width change.
                        OffsetY = (bounds.Width - (OffsetY * aspectRatio) <= MinWidth) ? (bounds.Width - MinWidth) / aspectRatio : OffsetY;
                    }

                    break;

                case EdgeType.Bottom:

                    // At the bottom a negative offset shrinks, so the test adds the offset and the
                    // clamp produces a negative value (MinHeight minus height).
                    if (aspectRatio >= 1)
                    {
                        OffsetY = ((bounds.Height + OffsetY) <= MinHeight) ? MinHeight - bounds.Height : OffsetY;
                    }
                    else
                    {
                        OffsetY = ((bounds.Width + (OffsetY * aspectRatio)) <= MinWidth) ? (MinWidth - bounds.Width) / aspectRatio : OffsetY;
                    }

                    break;

                case EdgeType.Left:
                    if (aspectRatio >= 1)
                    {
                        // A left move of OffsetX changes the height by OffsetX divided by the
                        // ratio. The clamp multiplies the allowed height change back by the ratio.
                        OffsetX = (bounds.Height - OffsetX / aspectRatio <= MinHeight) ? (bounds.Height - MinHeight) * aspectRatio : OffsetX;
                    }
                    else
                    {
                        OffsetX = (bounds.Width - OffsetX <= MinWidth) ? bounds.Width - MinWidth : OffsetX;
                    }
                    break;

                case EdgeType.Right:
                    if (aspectRatio >= 1)
                    {
                        OffsetX = ((bounds.Height + OffsetX / aspectRatio) <= MinHeight) ? (MinHeight - bounds.Height) * aspectRatio : OffsetX;
                    }
                    else
                    {
                        // This test is strict (<), unlike the other cases (<=). A width landing
                        // exactly on MinWidth keeps the original offset here.
                        OffsetX = ((bounds.Width + OffsetX) < MinWidth) ? MinWidth - bounds.Width : OffsetX;
                    }

                    break;
            }
        }
       
        /// <summary>
        /// Applies x to whichever horizontal edge the handle carries, and y to its vertical edge. A
        /// zero component is skipped, so a corner can move along just one axis.
        /// </summary>
        protected virtual void DoProportionalResizing(double x, double y)
        {
            if (!x.Equals(0.0))
            {
                if (this.Handle.HandlePosition.HasFlag(EdgeType.Left))
                {
                    this.Node.Resize(x, EdgeType.Left);
                }
                if (this.Handle.HandlePosition.HasFlag(EdgeType.Right))
                {
                    this.Node.Resize(x, EdgeType.Right);
                }
            }
            if (!y.Equals(0.0))
            {
                if (this.Handle.HandlePosition.HasFlag(EdgeType.Top))
                {
                    this.Node.Resize(y, EdgeType.Top);
                }
                if (this.Handle.HandlePosition.HasFlag(EdgeType.Bottom))
                {
                    this.Node.Resize(y, EdgeType.Bottom);
                }
            }
        }
        #endregion Helper

        #region Resize functions

        /// <summary>
        /// Resize top side.
        /// </summary>
        protected virtual void ResizeTop()
        {
            // A ratio of 1 picks the height branch without scaling, so this clamps OffsetY against
            // MinHeight before the shrink or grow test.
            this.AdjustOffset(EdgeType.Top, 1);
            // Inward moves are always applied. An outward move is applied only if the pointer is
            // at or above where the grabbed point of the top edge would be after the move.
            if( OffsetY > 0
                || OffsetY < 0
                    && MousePoint.Y + WindowRect.Y <= Node.Bounds.Y + Handle.ClickedOffset.Y + OffsetY)
            {
                // Runs after the clamp, so outward drags snap to the pointer while inward drags
                // keep the clamped offset.
                this.AdjustOffset(EdgeType.Top);
                Node.Resize(OffsetY, EdgeType.Top);
            }
        }

        /// <summary>
        /// Resize left side.
        /// </summary>
        protected virtual void ResizeLeft()
        {
            // A ratio of 0 picks the width branch without scaling, so this clamps OffsetX against
            // MinWidth alone.
            this.AdjustOffset(EdgeType.Left, 0);

            // Same gating as ResizeTop: an inward move passes, and an outward move needs the
            // pointer at or left of the shifted grab point.
            if( OffsetX > 0
                || OffsetX < 0
                   && MousePoint.X + WindowRect.X <= Node.Bounds.X + Handle.ClickedOffset.X + OffsetX)
            {
                this.AdjustOffset(EdgeType.Left);
                Node.Resize(OffsetX, EdgeType.Left);
            }
        }

        /// <summary>
        /// Resize bottom side.
        /// </summary>
        protected virtual void ResizeBottom()
        {
            // Ratio 1 picks the height clamp. A negative offset cannot take the height below
            // MinHeight.
            this.AdjustOffset(EdgeType.Bottom, 1);

            // A negative offset shrinks from the bottom and always passes. A positive one needs
            // the pointer at or below the shifted grab point on the bottom edge.
            if ( OffsetY < 0
                 || OffsetY > 0
                     && MousePoint.Y + WindowRect.Y >= Node.Bounds.Y + Node.Bounds.Height - Handle.ClickedOffset.Y + OffsetY)
            {
                this.AdjustOffset(EdgeType.Bottom);
                Node.Resize(OffsetY, EdgeType.Bottom);
            }
        }

        /// <summary>
        /// Resize right side.
        /// </summary>
        protected virtual void ResizeRight()
        {
            // Ratio 0 picks the width clamp; outward right moves need the pointer at or beyond the
            // shifted grab point.
            this.AdjustOffset(EdgeType.Right, 0);
            if( OffsetX < 0
                || OffsetX > 0
                    && MousePoint.X + WindowRect.X >= Node.Bounds.X + Node.Bounds.Width - Handle.ClickedOffset.X + OffsetX)
            {
                this.AdjustOffset(EdgeType.Right);
                Node.Resize(OffsetX, EdgeType.Right);
            }
        }

        /// <summary>
        /// Resize top left.
        /// </summary>
        protected virtual void ResizeTopLeft()
        {
            // When both axes qualify, the axis with the larger absolute offset drives the move,
            // and the other axis is derived from the ratio. When only one qualifies, that axis
            // drives it.
            if (ResizeX(EdgeType.Top) && ResizeY(EdgeType.Left))
            {
                if (Math.Abs(OffsetX) > Math.Abs(OffsetY))
                {
                    this.AdjustOffset(EdgeType.Left, this.AspectRatio);
                    // Top and left grow together, so both components share a sign. With ratio 2
                    // and OffsetX -20, left moves by -20 and top by -10: width +20, height +10.
                    this.DoProportionalResizing(OffsetX,  OffsetX / AspectRatio);
                }
                else 
                {
                    this.AdjustOffset(EdgeType.Top, this.AspectRatio);
                    this.DoProportionalResizing(OffsetY * AspectRatio, OffsetY);
                }
            }
            else 
            {
                // Only one axis qualifies here. The X test is tried first, so a horizontal drive
                // wins when ResizeX alone is true.
                if (ResizeX(EdgeType.Top))
                {
                    this.AdjustOffset(EdgeType.Left, AspectRatio);
                    this.DoProportionalResizing(OffsetX, OffsetX / AspectRatio);
                }
                else if (ResizeY(EdgeType.Left))
                {
                    this.AdjustOffset(EdgeType.Top, AspectRatio);
                    this.DoProportionalResizing(OffsetY * AspectRatio, OffsetY);
                }
            }
        }

        /// <summary>
        /// Resize top right.
        /// </summary>
        protected virtual void ResizeTopRight()
        {
            // Same axis choice as ResizeTopLeft, with signs flipped because the right edge grows
            // with a positive offset while the top grows with a negative one.
            if (this.ResizeX(EdgeType.Top) && this.ResizeY(EdgeType.Right))
            {
                if (Math.Abs(OffsetX) > Math.Abs(OffsetY))
                {
                    this.AdjustOffset(EdgeType.Right, this.AspectRatio);
                    // With ratio 2 and OffsetX 20, right moves by +20 and top by -10, growing the
                    // width by 20 and the height by 10.
                    this.DoProportionalResizing(OffsetX, -OffsetX / AspectRatio);
                }
                else 
                {
                    this.AdjustOffset(EdgeType.Top, this.AspectRatio);
                    this.DoProportionalResizing(-OffsetY * AspectRatio, OffsetY);
                }
            }
            else 
            {
                if (this.ResizeX(EdgeType.Top))
                {
                    this.AdjustOffset(EdgeType.Right, this.AspectRatio);
                    this.DoProportionalResizing(OffsetX, -OffsetX / AspectRatio);
                }
                else if (this.ResizeY(EdgeType.Right))
                {
                    this.AdjustOffset(EdgeType.Top, this.AspectRatio);
                    this.DoProportionalResizing(-OffsetY * AspectRatio, OffsetY);
                }
            }
        }

        /// <summary>
        /// Resize left bottom.
        /// </summary>
        protected virtual void ResizeBottomLeft()
        {
            // Mirror of ResizeTopRight for the bottom-left corner: left grows with negative X,
            // bottom grows with positive Y, hence the opposite signs.
            if (this.ResizeX(EdgeType.Bottom) && this.ResizeY(EdgeType.Left))
            {
                if (Math.Abs(OffsetX) > Math.Abs(OffsetY))
                {
                    this.AdjustOffset(EdgeType.Left, this.AspectRatio);
                    // With ratio 2 and OffsetX -20, left moves by -20 and bottom by +10, keeping
                    // 2:1.
                    this.DoProportionalResizing(OffsetX, -OffsetX / AspectRatio);
                }
                else 
                {
                    this.AdjustOffset(EdgeType.Bottom, this.AspectRatio);
                    this.DoProportionalResizing(-OffsetY * AspectRatio, OffsetY);
                }
            }
            else 
            {
                if (this.ResizeX(EdgeType.Bottom))
                {
                    this.AdjustOffset(EdgeType.Left, this.AspectRatio);
                    this.DoProportionalResizing(OffsetX, -OffsetX / AspectRatio);
                }
                else if (this.ResizeY(EdgeType.Left))
                {
                    this.AdjustOffset(EdgeType.Bottom, this.AspectRatio);
                    this.DoProportionalResizing(-OffsetY * AspectRatio, OffsetY);
                }
            }
        }

        /// <summary>
        /// Resize right bottom.
        /// </summary>
        protected virtual void ResizeBottomRight()
        {
            // Both edges grow with positive offsets, so the derived component keeps the driver's
            // sign.
            if (this.ResizeX(EdgeType.Bottom) && this.ResizeY(EdgeType.Right))
            {
                if (Math.Abs(OffsetX) > Math.Abs(OffsetY))
                {
                    this.AdjustOffset(EdgeType.Right, this.AspectRatio);
                    // With ratio 2 and OffsetX 20, right moves by +20 and bottom by +10.
                    this.DoProportionalResizing(OffsetX, OffsetX / AspectRatio);
                }
                else 
                {
                    this.AdjustOffset(EdgeType.Bottom, AspectRatio);
                    this.DoProportionalResizing(OffsetY * AspectRatio, OffsetY);
                }
            }
            else 
            {
                if (this.ResizeX(EdgeType.Bottom))
                {
                    this.AdjustOffset(EdgeType.Right, this.AspectRatio);
                    this.DoProportionalResizing(OffsetX, OffsetX / AspectRatio);
                }
                else if (this.ResizeY(EdgeType.Right))
                {
                    this.AdjustOffset(EdgeType.Bottom, this.AspectRatio);
                    this.DoProportionalResizing(OffsetY * AspectRatio, OffsetY);
                }
            }
        }
       
        #endregion Resize functions
        #endregion Methods
    }
}
