using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Provides a panel to arrange <see cref="XamDiagram"/> nodes in a tree layout.
    /// </summary>
    public class TreeDiagramLayout : FrameworkElement, IDiagramLayout
    {
        #region Constants
        /// <summary>
        /// Names passed to DependencyProperty.Register; each must stay equal to the CLR wrapper
        /// property it backs.
        /// </summary>
        private const string HorizontalBufferPropertyName = "HorizontalBuffer";
        private const string VerticalBufferPropertyName = "VerticalBuffer";
        private const string ModePropertyName = "Mode";
        private const string NodeFlowDirectionPropertyName = "NodeFlowDirection";        
        #endregion // Constants

        #region HorizontalBuffer        
        /// <summary>
        /// Identifies the HorizontalBuffer dependency property.
        /// </summary>                
        public static readonly DependencyProperty HorizontalBufferProperty = DependencyProperty.Register(HorizontalBufferPropertyName, typeof(double), typeof(TreeDiagramLayout), new PropertyMetadata((double)50));

        /// <summary>
        /// Gets or sets the width of horizontal buffer between two nodes in a tree.
        /// </summary>
        /// <value>A value of type <see cref="double"/> which represents the width of the horizontal buffer.</value>
        /// <seealso cref="HorizontalBufferProperty"/>
        public double HorizontalBuffer
        {
            get
            {
                // Each leaf's measured width includes one buffer, and a node is offset by half a
                // buffer inside its band, so neighbouring leaves in a vertical orthogonal flow end
                // up one full buffer apart; the default is 50.
                return (double)this.GetValue(TreeDiagramLayout.HorizontalBufferProperty);

            }

            set
            {
                this.SetValue(TreeDiagramLayout.HorizontalBufferProperty, value);
            }
        }
        #endregion

        #region VerticalBuffer        
        /// <summary>
        /// Identifies the VerticalBuffer dependency property.
        /// </summary>                
        public static readonly DependencyProperty VerticalBufferProperty = DependencyProperty.Register(VerticalBufferPropertyName, typeof(double), typeof(TreeDiagramLayout), new PropertyMetadata((double)50));

        /// <summary>
        /// Gets or sets the height of vertical buffer between two nodes in a tree.
        /// </summary>
        /// <value>A value of type <see cref="double"/> which represents the height of the vertical buffer.</value>
        /// <seealso cref="VerticalBufferProperty"/>
        public double VerticalBuffer
        {
            get
            {
                // In a vertical orthogonal flow the gap between a parent's bottom edge and its
                // children's top edges comes to one full buffer: half after the parent and half
                // before each child. The default is 50.
                return (double)this.GetValue(TreeDiagramLayout.VerticalBufferProperty);

            }

            set
            {
                this.SetValue(TreeDiagramLayout.VerticalBufferProperty, value);
            }
        }
        #endregion                        

        #region Mode        
        /// <summary>
        /// Identifies the Mode dependency property.
        /// </summary>                
        public static readonly DependencyProperty ModeProperty = DependencyProperty.Register(ModePropertyName, typeof(TreeDiagramLayoutArrangementMode), typeof(TreeDiagramLayout), new PropertyMetadata(TreeDiagramLayoutArrangementMode.Orthogonal));

        /// <summary>
        /// Gets or sets the pattern which the tree layout panel uses to arrange its nodes.
        /// </summary>
        /// <value>A value of type <see cref="TreeDiagramLayoutArrangementMode"/> which represents the arrangement pattern.</value>
        /// <seealso cref="ModeProperty"/>
        public TreeDiagramLayoutArrangementMode Mode
        {
            get
            {
                // Orthogonal, the default, selects the band layout; every other value takes the
                // stagger measure and arrange passes.
                return (TreeDiagramLayoutArrangementMode)this.GetValue(TreeDiagramLayout.ModeProperty);

            }

            set
            {
                this.SetValue(TreeDiagramLayout.ModeProperty, value);
            }
        }
        #endregion

        #region NodeFlowDirection        
        /// <summary>
        /// Identifies the NodeFlowDirection dependency property.
        /// </summary>                
        public static readonly DependencyProperty NodeFlowDirectionProperty = DependencyProperty.Register(NodeFlowDirectionPropertyName, typeof(TreeDiagramLayoutNodeFlowDirection), typeof(TreeDiagramLayout), new PropertyMetadata(TreeDiagramLayoutNodeFlowDirection.Below));

        /// <summary>
        /// Gets or sets the direction in which nodes flow.
        /// </summary>
        /// <value>A value of type <see cref="TreeDiagramLayoutNodeFlowDirection"/> which represents the direction in which nodes flow.</value>
        /// <seealso cref="NodeFlowDirectionProperty"/>
        public TreeDiagramLayoutNodeFlowDirection NodeFlowDirection
        {
            get
            {
                // Below is the default; Below and Above are vertical flows, Right and Left
                // horizontal; Above and Left start from the far edge of the root's subtree and
                // place children toward smaller coordinates.
                return (TreeDiagramLayoutNodeFlowDirection)this.GetValue(TreeDiagramLayout.NodeFlowDirectionProperty);

            }

            set
            {
                this.SetValue(TreeDiagramLayout.NodeFlowDirectionProperty, value);
            }
        }
        #endregion

        #region Properties
        private bool IsVertical
        {
            get
            {
                // Decides which axis the measure passes sum children along and which axis a node
                // is centered on.
                return this.NodeFlowDirection == TreeDiagramLayoutNodeFlowDirection.Below || this.NodeFlowDirection == TreeDiagramLayoutNodeFlowDirection.Above;
            }
        }

        private bool IsLeftToRight
        {
            get
            {
                // True when children lie toward larger coordinates (Below or Right);
                // ArrangeStagger uses it to add or subtract the stored child offsets.
                return this.NodeFlowDirection == TreeDiagramLayoutNodeFlowDirection.Below || this.NodeFlowDirection == TreeDiagramLayoutNodeFlowDirection.Right;
            }
        }
        #endregion Properties

        /// <summary>
        /// Per-node measurement state; a non-fake entry marks a node as already measured, and
        /// IsArranged marks it as placed.
        /// </summary>
        private Dictionary<DiagramNode, TreeLayoutNodeInfo> nodeInfos = new Dictionary<DiagramNode, TreeLayoutNodeInfo>();

        #region IDiagramLayout Members
        /// <summary>
        /// Provides a method that allows the tree layout to arrange its nodes.
        /// </summary>
        /// <param name="nodes">The nodes to arrange.</param>
        public void ArrangeNodes(IEnumerable<DiagramNode> nodes)
        {
            // Returning here keeps an empty input away from GetRootNode, whose nodes.First() would
            // throw on an empty sequence.
            if (!nodes.Any())
            {
                return;
            }

            var root = this.GetRootNode(nodes);
            // Measuring has to come first: the arrange passes look nodes up with the dictionary
            // indexer, which throws for any node the measure pass did not record.
            if (this.Mode == TreeDiagramLayoutArrangementMode.Orthogonal)
            {
                this.MeasureNodesOrthogonal(root);
                if (this.IsVertical)
                {
                    this.ArrangeOrthogonalVertically(root);
                }
                else
                {
                    this.ArrangeOrthogonalHorizontally(root);
                }
            }
            else
            {
                this.MeasureNodesStagger(root);
                this.ArrangeStagger(root);
            }

            this.nodeInfos.Clear();
        }

        /// <summary>
        /// Post-order recursion: each child subtree is measured before its totals are folded into
        /// the parent's, and leaves get their desired size plus one buffer on each axis.
        /// </summary>
        private void MeasureNodesOrthogonal(DiagramNode root)
        {
            var rootInfo = this.GetMeasurePassNodeInfo(root);
            if (rootInfo == null)
            {
                // A null info means the node was already measured through another parent or around
                // a cycle, so the recursion stops here instead of looping forever.
                return;
            }

            bool isVertical = this.IsVertical;
            if (rootInfo.Children.Count > 0)
            {
                double maxExtent = 0;
                foreach (var child in rootInfo.Children)
                {
                    MeasureNodesOrthogonal(child);
                    // The child's entry is read even when the recursive call returned early, so a
                    // child listed under two parents adds its extent to both.
                    var childInfo = this.nodeInfos[child];
                    if (isVertical)
                    {
                        // Children of a vertical flow sit side by side, so their widths add up
                        // while only the tallest child subtree counts for height; the horizontal
                        // branch swaps the axes.
                        rootInfo.TotalSubtreeWidth += childInfo.TotalSubtreeWidth;
                        maxExtent = Math.Max(childInfo.TotalSubtreeHeight, maxExtent);
                    }
                    else
                    {
                        rootInfo.TotalSubtreeHeight += childInfo.TotalSubtreeHeight;
                        maxExtent = Math.Max(childInfo.TotalSubtreeWidth, maxExtent);
                    }
                }

                if (isVertical)
                {
                    // With a 100x40 root, two 60x30 leaves and both buffers at 50, each leaf
                    // measures 110x80 and the root becomes 220 wide and 80 + 40 + 50 = 170 high;
                    // the root's own width is not compared with the children's sum.
                    rootInfo.TotalSubtreeHeight += maxExtent + root.DesiredSize.Height + this.VerticalBuffer;
                }
                else
                {
                    rootInfo.TotalSubtreeWidth += maxExtent + root.DesiredSize.Width + this.HorizontalBuffer;
                }
            }
            else
            {
                // A leaf's band is its desired size plus one buffer in each direction, e.g. a
                // 60x30 leaf gives 110x80.
                rootInfo.TotalSubtreeWidth = root.DesiredSize.Width + this.HorizontalBuffer;
                rootInfo.TotalSubtreeHeight = root.DesiredSize.Height + this.VerticalBuffer;
            }
        }

        /// <summary>
        /// Each node is centered horizontally in a band as wide as its subtree, and its unarranged
        /// children's bands are laid left to right starting at the parent band's left edge.
        /// </summary>
        private void ArrangeOrthogonalVertically(DiagramNode root)
        {
            bool ttb = this.NodeFlowDirection != TreeDiagramLayoutNodeFlowDirection.Above;
            var rootInfo = this.nodeInfos[root];
            double y = 0;
            if (!ttb)
            {
                // For Above the root starts in the lowest row of its subtree, so its children can
                // be placed upward from its top edge.
                y += rootInfo.TotalSubtreeHeight - root.DesiredSize.Height;
            }
            else if (rootInfo.IsFake)
            {
                y -= this.VerticalBuffer;
            }

            // Children get their band coordinates as they are pushed, so the order in which the
            // stack pops them does not change the result.
            var todo = new Stack<TreeLayoutTodo>();
            todo.Push(new TreeLayoutTodo() { Node = root, X = 0, Y = y });
            while (todo.Count != 0)
            {
                var pass = todo.Pop();
                var n = pass.Node;
                var info = this.nodeInfos[n];
                var subRect = new Rect(pass.X, pass.Y, info.TotalSubtreeWidth, info.TotalSubtreeHeight);

                var rwidth = n.DesiredSize.Width;
                var rheight = n.DesiredSize.Height;
                // Continuing the measure example with flow Below: the root band is (0,0,220,170),
                // so the root lands at (60,25), its children's bands start at x 0 and 110 with y
                // 90, and the leaves land at (25,115) and (135,115).
                var x = subRect.Left + 0.5 * (subRect.Width - rwidth);
                var ty = subRect.Top;
                ty += ttb ? this.VerticalBuffer / 2.0 : -1.0 * this.VerticalBuffer / 2.0;
                var rect = new Rect(x, ty, rwidth, rheight);
                n.Position = rect.TopLeft;
                info.IsArranged = true;

                if (info.Children.Count > 0)
                {
                    double dx = pass.X;
                    double dy = this.VerticalBuffer / 2.0;
                    // dy sits half a buffer beyond the parent's edge; the child adds the other
                    // half when it is popped, giving a full buffer gap.
                    dy = ttb ? rect.Bottom + dy : rect.Top - dy;

                    for (int i = 0; i < info.Children.Count; ++i)
                    {
                        var c = info.Children[i];
                        var cinfo = this.nodeInfos[c];
                        // A child already placed from another parent keeps its position and takes
                        // no band width here.
                        if (!cinfo.IsArranged)
                        {
                            double ty2 = dy;
                            if (!ttb)
                            {
                                // For Above the child band's top is pulled up by the child's
                                // height, so after its own half-buffer shift the child's bottom
                                // lies one buffer above the parent's top.
                                ty2 -= c.DesiredSize.Height;
                            }

                            var rect2 = new Rect(dx, ty2, cinfo.TotalSubtreeWidth, cinfo.TotalSubtreeHeight);
                            todo.Push(new TreeLayoutTodo() { Node = c, X = dx, Y = ty2 });
                            dx += rect2.Width;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ArrangeOrthogonalVertically with the axes swapped: nodes are centered vertically
        /// in their bands and children's bands are stacked downward from the parent band's top.
        /// </summary>
        private void ArrangeOrthogonalHorizontally(DiagramNode root)
        {
            bool ltr = this.NodeFlowDirection != TreeDiagramLayoutNodeFlowDirection.Left;
            var rootInfo = this.nodeInfos[root];
            double x = 0;
            if (!ltr)
            {
                // For Left the root starts at the right edge of its subtree so its children can be
                // placed leftward.
                x += rootInfo.TotalSubtreeWidth - root.DesiredSize.Width;
            }
            else if (rootInfo.IsFake)
            {
                x -= this.HorizontalBuffer;
            }

            var todo = new Stack<TreeLayoutTodo>();
            todo.Push(new TreeLayoutTodo() { Node = root, X = x, Y = 0 });
            while (todo.Count != 0)
            {
                var pass = todo.Pop();
                var n = pass.Node;
                var info = this.nodeInfos[n];
                var subRect = new Rect(pass.X, pass.Y, info.TotalSubtreeWidth, info.TotalSubtreeHeight);

                var rwidth = n.DesiredSize.Width;
                var rheight = n.DesiredSize.Height;
                var tx = subRect.Left;
                var y = subRect.Top + 0.5 * (subRect.Height - rheight);
                tx += ltr ? this.HorizontalBuffer / 2.0 : -1.0 * this.HorizontalBuffer / 2.0;
                var rect = new Rect(tx, y, rwidth, rheight);
                n.Position = rect.TopLeft;
                info.IsArranged = true;

                if (info.Children.Count > 0)
                {
                    double dy = pass.Y;
                    // dx is half a buffer beyond the parent's right edge, or before its left edge
                    // for Left; the child's own half-buffer shift completes the gap.
                    double dx = ltr ? rect.Right + this.HorizontalBuffer / 2.0 : rect.Left - this.HorizontalBuffer / 2.0;

                    for (int i = 0; i < info.Children.Count; ++i)
                    {
                        var c = info.Children[i];
                        var cinfo = this.nodeInfos[c];
                        if (!cinfo.IsArranged)
                        {
                            double tx2 = dx;
                            if (!ltr)
                            {
                                // For Left the child band is moved left by the child's width so
                                // the child's right edge ends one buffer left of the parent.
                                tx2 -= c.DesiredSize.Width;
                            }

                            var rect2 = new Rect(tx2, dy, cinfo.TotalSubtreeWidth, cinfo.TotalSubtreeHeight);
                            todo.Push(new TreeLayoutTodo() { Node = c, X = tx2, Y = dy });
                            // Each placed child's band advances the next child's top by that
                            // child's total subtree height.
                            dy += rect2.Height;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both stagger measure variants store child offsets in Position, which only ArrangeStagger
        /// knows how to read.
        /// </summary>
        private void MeasureNodesStagger(DiagramNode root)
        {
            if (this.IsVertical)
            {
                MeasureNodesStaggerVertically(root);
            }
            else
            {
                MeasureNodesStaggerHorizontally(root);
            }
        }

        /// <summary>
        /// Places the children of a horizontal flow in columns to the right of the root, fills the
        /// columns round-robin, and staggers each child vertically against its neighbouring
        /// columns.
        /// </summary>
        private void MeasureNodesStaggerHorizontally(DiagramNode root)
        {
            var rootInfo = this.GetMeasurePassNodeInfo(root);
            if (rootInfo == null)
            {
                return;
            }

            var rootSize = root.DesiredSize;
            // The root's size plus buffers is the space the first column must clear.
            rootSize.Width += this.HorizontalBuffer;
            rootSize.Height += this.VerticalBuffer;

            if (rootInfo.Children.Count > 0)
            {
                // floor(sqrt(n)) columns: 1 to 3 children give 1 column, 4 to 8 give 2, 9 give 3.
                int coulmnCount = Math.Max(1, (int)Math.Floor(Math.Sqrt(rootInfo.Children.Count)));
                double[] maxWidths = new double[coulmnCount];
                double[] columnOffsets = new double[coulmnCount];
                for (int i = 0; i < rootInfo.Children.Count; ++i)
                {
                    var child = rootInfo.Children[i];
                    // Each child is measured before its totals are read, so maxWidths uses
                    // complete subtree widths.
                    MeasureNodesStaggerHorizontally(child);
                    int coli = i % coulmnCount;
                    var childInfo = this.nodeInfos[child];
                    maxWidths[coli] = Math.Max(maxWidths[coli], childInfo.TotalSubtreeWidth);
                }

                // Columns start after the root and each follows the widest subtree of the previous
                // column, e.g. a 150-wide root and 110-wide subtrees give offsets 150 and 260.
                columnOffsets[0] = rootSize.Width;
                for (int i = 1; i < coulmnCount; ++i)
                {
                    columnOffsets[i] = columnOffsets[i - 1] + maxWidths[i - 1];
                }

                var staggeredOffsets = new double[coulmnCount];
                var staggeredEnds = new double[coulmnCount];
                double staggeredEnd = double.NegativeInfinity;

                for (int i = 0; i < rootInfo.Children.Count; ++i)
                {
                    var childInfo = this.nodeInfos[rootInfo.Children[i]];
                    int coli = i % coulmnCount;
                    // po is the child's top offset: never above its own column's end, never with
                    // its middle above an earlier column's end, and never above a later column's
                    // midpoint.
                    double po = double.NegativeInfinity;

                    for (int j = 0; j < coli; ++j)
                    {
                        po = Math.Max(po, staggeredEnds[j] - 0.5 * childInfo.TotalSubtreeHeight);
                    }

                    po = Math.Max(po, staggeredEnds[coli]);
                    for (int j = coli + 1; j < coulmnCount; ++j)
                    {
                        po = Math.Max(po, staggeredOffsets[j]);
                    }

                    // Position holds an offset from the parent subtree's top-left corner here;
                    // ArrangeStagger adds it to the parent's coordinates and overwrites it.
                    rootInfo.Children[i].Position = new Point(columnOffsets[coli], po);
                    staggeredOffsets[coli] = po + 0.5 * childInfo.TotalSubtreeHeight;
                    // With two columns and three 80-high children, they land at offsets 0, 40 and
                    // 80; column ends become 160 and 120, so staggeredEnd is 160.
                    staggeredEnds[coli] = po + childInfo.TotalSubtreeHeight;

                    staggeredEnd = Math.Max(staggeredEnd, staggeredEnds[coli]);
                }

                // When the root is taller than the stacked children they are centered on it, e.g.
                // a 90-high root and one 80-high child shift the child down by 5.
                if (rootSize.Height > staggeredEnd)
                {
                    for (int i = 0; i < rootInfo.Children.Count; ++i)
                    {
                        var point = rootInfo.Children[i].Position;
                        rootInfo.Children[i].Position = new Point(point.X, point.Y + 0.5 * (rootSize.Height - staggeredEnd));
                    }

                    staggeredEnd = rootSize.Height;
                }

                // Width runs to the right edge of the last column, and height is whichever is
                // greater: the children's lowest end or the root.
                rootInfo.TotalSubtreeWidth = columnOffsets[coulmnCount - 1] + maxWidths[coulmnCount - 1];
                rootInfo.TotalSubtreeHeight = staggeredEnd;
            }
            else
            {
                rootInfo.TotalSubtreeWidth = root.DesiredSize.Width + this.HorizontalBuffer;
                rootInfo.TotalSubtreeHeight = root.DesiredSize.Height + this.VerticalBuffer;
            }
        }

        /// <summary>
        /// Vertical counterpart of the horizontal stagger: children form rows below the root,
        /// filled round-robin, and are staggered horizontally, with the same offset rule applied
        /// along x.
        /// </summary>
        private void MeasureNodesStaggerVertically(DiagramNode root)
        {
            var rootInfo = this.GetMeasurePassNodeInfo(root);
            if (rootInfo == null)
            {
                return;
            }

            var rootSize = root.DesiredSize;
            rootSize.Width += this.HorizontalBuffer;
            rootSize.Height += this.VerticalBuffer;

            if (rootInfo.Children.Count > 0)
            {
                int coulmnCount = Math.Max(1, (int)Math.Floor(Math.Sqrt(rootInfo.Children.Count)));
                double[] maxHeights = new double[coulmnCount];
                double[] columnOffsets = new double[coulmnCount];
                for (int i = 0; i < rootInfo.Children.Count; ++i)
                {
                    var child = rootInfo.Children[i];
                    MeasureNodesStaggerVertically(child);
                    int coli = i % coulmnCount;
                    var childInfo = this.nodeInfos[child];
                    maxHeights[coli] = Math.Max(maxHeights[coli], childInfo.TotalSubtreeHeight);
                }

                // The first row starts below the root's height plus VerticalBuffer, and each later
                // row follows the tallest subtree of the previous row.
                columnOffsets[0] = rootSize.Height;
                for (int i = 1; i < coulmnCount; ++i)
                {
                    columnOffsets[i] = columnOffsets[i - 1] + maxHeights[i - 1];
                }

                var staggeredOffsets = new double[coulmnCount];
                var staggeredEnds = new double[coulmnCount];
                double staggeredEnd = double.NegativeInfinity;

                for (int i = 0; i < rootInfo.Children.Count; ++i)
                {
                    var childInfo = this.nodeInfos[rootInfo.Children[i]];
                    int coli = i % coulmnCount;
                    double po = double.NegativeInfinity;

                    for (int j = 0; j < coli; ++j)
                    {
                        po = Math.Max(po, staggeredEnds[j] - 0.5 * childInfo.TotalSubtreeWidth);
                    }

                    po = Math.Max(po, staggeredEnds[coli]);
                    for (int j = coli + 1; j < coulmnCount; ++j)
                    {
                        po = Math.Max(po, staggeredOffsets[j]);
                    }

                    // The stored offset is (stagger position, row offset) relative to the parent
                    // subtree's top-left corner.
                    rootInfo.Children[i].Position = new Point(po, columnOffsets[coli]);
                    staggeredOffsets[coli] = po + 0.5 * childInfo.TotalSubtreeWidth;
                    staggeredEnds[coli] = po + childInfo.TotalSubtreeWidth;

                    staggeredEnd = Math.Max(staggeredEnd, staggeredEnds[coli]);
                }

                // A root wider than its staggered children centers them beneath it.
                if (rootSize.Width > staggeredEnd)
                {
                    for (int i = 0; i < rootInfo.Children.Count; ++i)
                    {
                        var point = rootInfo.Children[i].Position;
                        rootInfo.Children[i].Position = new Point(point.X + 0.5 * (rootSize.Width - staggeredEnd), point.Y);
                    }

                    staggeredEnd = rootSize.Width;
                }

                rootInfo.TotalSubtreeWidth = staggeredEnd;
                rootInfo.TotalSubtreeHeight = columnOffsets[coulmnCount - 1] + maxHeights[coulmnCount - 1];
            }
            else
            {
                rootInfo.TotalSubtreeWidth = root.DesiredSize.Width + this.HorizontalBuffer;
                rootInfo.TotalSubtreeHeight = root.DesiredSize.Height + this.VerticalBuffer;
            }
        }

        /// <summary>
        /// Walks the tree from the root, placing each node in its subtree rectangle and positioning
        /// each child's rectangle from the offset the stagger measure pass stored in its Position.
        /// </summary>
        private void ArrangeStagger(DiagramNode root)
        {
            var rootInfo = this.nodeInfos[root];
            // A subtree total of zero on either axis leaves every node where it is.
            if (rootInfo.TotalSubtreeHeight == 0 || rootInfo.TotalSubtreeWidth == 0)
            {
                return;
            }

            double x = 0, y = 0;

            switch (this.NodeFlowDirection)
            {
                case TreeDiagramLayoutNodeFlowDirection.Left:
                    {
                        x += rootInfo.TotalSubtreeWidth;
                        break;
                    }

                case TreeDiagramLayoutNodeFlowDirection.Above:
                    {
                        y += rootInfo.TotalSubtreeHeight;
                        break;
                    }

                case TreeDiagramLayoutNodeFlowDirection.Below:
                    {
                        if (rootInfo.IsFake)
                        {
                            y -= this.VerticalBuffer;
                        }

                        break;
                    }

                case TreeDiagramLayoutNodeFlowDirection.Right:
                    {
                        if (rootInfo.IsFake)
                        {
                            x -= this.HorizontalBuffer;
                        }

                        break;
                    }
            }

            bool ltr = this.IsLeftToRight;
            bool vert = this.IsVertical;
            var todo = new Stack<TreeLayoutTodo>();
            todo.Push(new TreeLayoutTodo() { Node = root, X = x, Y = y });
            while (todo.Count != 0)
            {
                var pass = todo.Pop();
                var n = pass.Node;
                var info = this.nodeInfos[n];
                var subRect = new Rect(pass.X, pass.Y, info.TotalSubtreeWidth, info.TotalSubtreeHeight);

                double rwidth = n.DesiredSize.Width;
                double rheight = n.DesiredSize.Height;
                double rx = subRect.Left;
                double ry = subRect.Top;

                switch (this.NodeFlowDirection)
                {
                    case TreeDiagramLayoutNodeFlowDirection.Left:
                        {
                            // For Left, pass.X is the right edge of the subtree, so the node's
                            // right edge lands half a buffer left of it; Above does the same along
                            // y.
                            subRect.X -= subRect.Width;
                            rx -= (rwidth + this.HorizontalBuffer / 2.0);
                            break;
                        }

                    case TreeDiagramLayoutNodeFlowDirection.Above:
                        {
                            subRect.Y -= subRect.Height;
                            ry -= (rheight + this.VerticalBuffer / 2.0);
                            break;
                        }

                    case TreeDiagramLayoutNodeFlowDirection.Right:
                        {
                            rx += this.HorizontalBuffer / 2.0;
                            break;
                        }

                    case TreeDiagramLayoutNodeFlowDirection.Below:
                        {
                            ry += this.VerticalBuffer / 2.0;
                            break;
                        }
                }

                // A node is centered across its subtree on the axis perpendicular to the flow.
                if (vert)
                {
                    rx += 0.5 * (subRect.Width - rwidth);
                }
                else
                {
                    ry += 0.5 * (subRect.Height - rheight);
                }

                var rect = new Rect(rx, ry, rwidth, rheight);
                n.Position = rect.TopLeft;
                info.IsArranged = true;

                if (info.Children.Count > 0)
                {
                    foreach (var c in info.Children)
                    {
                        if (this.nodeInfos[c].IsArranged)
                        {
                            continue;
                        }

                        double sx, sy;
                        if (vert)
                        {
                            // sx carries the child's y coordinate and sy its x, and they are
                            // pushed swapped; the offset along the flow is added for Below or
                            // Right and subtracted for Above or Left.
                            sx = pass.Y + (ltr ? c.Position.Y : -c.Position.Y);
                            sy = pass.X + c.Position.X;
                        }
                        else
                        {
                            sx = pass.Y + c.Position.Y;
                            sy = pass.X + (ltr ? c.Position.X : -c.Position.X);
                        }

                        // From the stagger example with flow Right and root at 0,0, children start
                        // at (150,0), (260,40) and (150,80); a 60x30 child at (150,0) is then
                        // placed at (175,25), one buffer right of the root.
                        todo.Push(new TreeLayoutTodo() { Node = c, X = sy, Y = sx });
                    }
                }
            }
        }

        /// <summary>
        /// Returns the info to fill during a measure pass, or null when the node has already been
        /// measured.
        /// </summary>
        private TreeLayoutNodeInfo GetMeasurePassNodeInfo(DiagramNode root)
        {
            TreeLayoutNodeInfo rootInfo;
            bool isKnown = this.nodeInfos.TryGetValue(root, out rootInfo);
            if (isKnown && !rootInfo.IsFake)
            {
                return null;
            }

            if (!isKnown)
            {
                // The first visit creates and stores the entry, which also marks the node as
                // measured for later visits.
                rootInfo = new TreeLayoutNodeInfo(root);
                this.nodeInfos.Add(root, rootInfo);
            }

            return rootInfo;
        }

        private DiagramNode GetRootNode(IEnumerable<DiagramNode> nodes)
        {
            // A root is any node with no incoming connections.
            var roots = nodes.Where<DiagramNode>((n) => { return n.IncomingConnections.Count == 0; }).ToList();
            if (roots.Count == 1)
            {
                return roots[0];
            }
            else if (roots.Count > 1)
            {
                DiagramNode fakeRootNode = new DiagramNode();
                fakeRootNode.UpdateLayout();
                var info = new TreeLayoutNodeInfo(fakeRootNode) { IsFake = true };
                info.Children.AddRange(roots);
                this.nodeInfos.Add(fakeRootNode, info);
                return fakeRootNode;
            }

            // With no parentless node, as when every node lies on a cycle, the first node is used
            // as the root.
            return nodes.First();
        }
        #endregion // IDiagramLayout Members
    }
}
