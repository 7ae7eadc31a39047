/*
 * Places diagram nodes with a force-directed layout. ArrangeNodes first splits the nodes into
 * connected components by a breadth-first walk over both incoming and outgoing connections, then
 * runs FruchtermanReingoldInternal on each component with more than one node, leaving single nodes
 * at their current Position. Each component's result becomes a bounding rectangle built from node
 * sizes and is shifted so the components are packed in rows or columns with a 15-unit margin and
 * 10-unit gaps, writing the final points into each node's Position. FruchtermanReingoldInternal
 * keeps per-node arrays indexed in the order of the node list it receives, and one instance is
 * created lazily and reused across components and calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Infragistics.Controls.Charts
{
    public class ForceDirectedGraphDiagramLayout : FrameworkElement, IDiagramLayout
    {
        /// <summary>
        /// Defaults to Size.Empty, which ArrangeNodes reads as "measure each component's nodes
        /// instead".
        /// </summary>
        public static readonly DependencyProperty AverageNodeSizeProperty = DependencyProperty.Register("AverageNodeSize",
            typeof(Size), typeof(ForceDirectedGraphDiagramLayout), new PropertyMetadata(Size.Empty));
        /// <summary>
        /// No default is given in the metadata, so Buffer starts at 0, which ComputeLocations
        /// treats as unset and replaces with the square root of the average node area.
        /// </summary>
        public static readonly DependencyProperty BufferProperty = DependencyProperty.Register("Buffer",
            typeof(double), typeof(ForceDirectedGraphDiagramLayout));

        #region Variables
        /// <summary>
        /// Rebuilt on every ArrangeNodes call: each entry holds one component's nodes and the
        /// number of nodes dequeued while walking it.
        /// </summary>
        List<Tuple<List<DiagramNode>, int>> _connectedComponents;
        /// <summary>
        /// Created on first use in ComputeLocations and kept for later components and calls.
        /// </summary>
        FruchtermanReingoldInternal _fd;

        private const string AverageNodeSizePropertyName = "AverageNodeSize";
        private const string BufferPropertyName = "Buffer";
        #endregion //Variables

        #region Properties

        #region AverageNodeSize

        /// <summary>
        /// Gets/sets the Size that represents the average width and height of all the nodes in order to determine the value of k.
        /// </summary>
        /// <value>Size</value>
        public Size AverageNodeSize
        {
            get
            {
                return (Size)this.GetValue(AverageNodeSizeProperty);
            }
            set
            {
                this.SetValue(AverageNodeSizeProperty, value);
            }
        }
        #endregion //AveargeNodeSize

        #region Buffer

        /// <summary>
        /// Gets/sets the value that represents the extra space between laid out nodes.
        /// </summary>
        /// <value>double</value>
        public double Buffer
        {
            get
            {
                return (double)this.GetValue(BufferProperty);
            }
            set
            {
                this.SetValue(BufferProperty, value);
            }
        }
        #endregion //Buffer

        #endregion // Properties

        #region Methods

        #region IDiagramLayout Members

        /// <summary>
        /// An empty sequence produces no components and changes nothing. Components are placed in
        /// the order GetConnectedComponents finds them, which follows the order of nodes.
        /// </summary>
        public void ArrangeNodes(IEnumerable<DiagramNode> nodes)
        {
            _connectedComponents = GetConnectedComponents(nodes);

            Rect finalBounds = Rect.Empty;
            // x and y are the corner where the next component goes; maxWidth and maxHeight hold
            // the widest or tallest component since the last wrap, which sets how far a wrap
            // steps.
            bool addVertically = false;
            double x = 0.0;
            double y = 0.0;
            double maxWidth = 0.0;
            double maxHeight = 0.0;

            // Each connected component contains a graph.
            // If there are multiple components this layout arranges them next to each other
            foreach (var component in _connectedComponents)
            {
                // Determine the locations of the nodes in a specific graph
                Size size;
                if (this.AverageNodeSize.IsEmpty)
                    size = GetNodesAverageSize(component.Item1);
                else
                    size = this.AverageNodeSize;
                IList<Point> locations;
                // Single-node components skip the simulation and keep their current Position, so
                // an isolated node is only translated by the packing below.
                if (component.Item1.Count > 1)
                {
                    // Buffer is passed as the k argument of the simulation, not added as spacing
                    // afterwards.
                    locations = ComputeLocations(component.Item1, size.Width, size.Height, false, this.Buffer, component.Item2);
                }
                else
                {
                    locations = new Point[] { component.Item1[0].Position };
                }

                // the calculations of the Force-Directed algorithm can result in negative locations.
                Rect newBounds = GetAccumulatedBounds(locations, component.Item1);

                if (finalBounds.IsEmpty) // this is the first graph
                {
                    // The first component is shifted so its bounding box starts at (15,15);
                    // finalBounds then spans from the origin to its far edges, e.g. a 300x100
                    // component gives finalBounds 0,0,315,115.
                    SetNodeFinalPosition(locations, component.Item1, -newBounds.Left + 15, -newBounds.Top + 15);
                    finalBounds = new Rect(0, 0, newBounds.Width + 15, newBounds.Height + 15);

                    // A wider-than-tall first component makes later components fill rows beneath
                    // it; otherwise they fill columns to its right. With the 300x100 example the
                    // cursor becomes x=15, y=125.
                    if (finalBounds.Width > finalBounds.Height)
                    {
                        x = finalBounds.Left + 15;
                        y = finalBounds.Bottom + 10;
                        addVertically = true;
                    }
                    else
                    {
                        x = finalBounds.Right + 10;
                        y = finalBounds.Top + 15;
                        addVertically = false;
                    }
                }
                else // add the graphs next to each other
                {
                    if (addVertically)
                    {
                        // Wrap once the component would pass the current right edge. Continuing
                        // the example, a 200x80 component fits at (15,125) and moves x to 225; a
                        // following 150x50 one would end at 375 > 315, so it starts a new row at
                        // x=15, y=125+80+10=215.
                        if (x + newBounds.Width > finalBounds.Right)
                        {
                            x = finalBounds.Left + 15;
                            y = y + maxHeight + 10;
                            maxHeight = 0;
                        }
                    }
                    else
                    {
                        // Column mode mirrors the row logic: wrap when the component would pass
                        // the bottom edge, moving right by the widest component in the column plus
                        // 10.
                        if (y + newBounds.Height > finalBounds.Bottom)
                        {
                            x = x + maxWidth + 10;
                            y = finalBounds.Top + 15;
                            maxWidth = 0;
                        }
                    }
                    // Translating by x-Left and y-Top puts the component's bounding-box corner
                    // exactly at the cursor.
                    SetNodeFinalPosition(locations, component.Item1, x - newBounds.Left, y - newBounds.Top);

                    // The bounds are moved to the placed spot before the union, so finalBounds
                    // grows to cover it and later wrap tests use the enlarged edges.
                    newBounds.X = x;
                    newBounds.Y = y;
                    finalBounds.Union(newBounds);
                    if (addVertically)
                        x += newBounds.Width + 10;
                    else
                        y += newBounds.Height + 10;

                    maxWidth = Math.Max(maxWidth, newBounds.Width);
                    maxHeight = Math.Max(maxHeight, newBounds.Height);
                }
            }
            // finish
            if (finalBounds != Rect.Empty)
            {
                finalBounds.Width += 15;
                finalBounds.Height += 15;
            }
        }
        /// <summary>
        /// Adds the same offset to each computed point and writes it into the node at the same
        /// index; positions and nodes must be in matching order, and only positions.Count nodes are
        /// updated.
        /// </summary>
        private static void SetNodeFinalPosition(IList<Point> positions, IList<DiagramNode> nodes, double x, double y)
        {
            for (int i = 0; i < positions.Count; i++)
            {
                Point newPosition = new Point(positions[i].X + x, positions[i].Y + y);
                nodes[i].Position = newPosition;
            }
        }

        /// <summary>
        /// When k is zero, negative, NaN or infinite it becomes sqrt(width*height); the frame is
        /// nodeCount^0.83 times (size + k) on each axis. Example: average size 100x40 and Buffer 0
        /// give k≈63.2; for 10 nodes 10^0.83≈6.76, so Width≈6.76*163.2≈1104 and
        /// Height≈6.76*103.2≈698.
        /// </summary>
        private IList<Point> ComputeLocations(List<DiagramNode> nodes, double width, double height, bool isLayoutRandom, double k, int nodesNumber)
        {
            if (null == _fd)
                _fd = new FruchtermanReingoldInternal() { Beautify = true };
            // ArrangeNodes passes false here, so start positions are seeded by the component size
            // and repeat for components of equal size.
            _fd.IsLayoutRandom = isLayoutRandom;

            // calculate cooling factor and k
            if (k <= 0 || double.IsNaN(k) || double.IsInfinity(k))
            {
                k = Math.Sqrt(width * height);
            }
            _fd.K = (float)k;
            _fd.Width = (float)(Math.Pow(nodes.Count, 0.83) * (width + _fd.K));
            _fd.Height = (float)(Math.Pow(nodes.Count, 0.83) * (height + _fd.K));

            return _fd.ComputeLocations(nodes, nodesNumber, true);
        }

        /// <summary>
        /// Breadth-first walk that treats connections as undirected: from each unvisited node it
        /// follows EndNode of outgoing and StartNode of incoming connections, skipping null ends.
        /// visitedNodes is shared across starts, so each node lands in exactly one component. The
        /// int stored with each component is incremented once per dequeued node, so it equals that
        /// component's node count.
        /// </summary>
        private static List<Tuple<List<DiagramNode>, int>> GetConnectedComponents(IEnumerable<DiagramNode> nodes)
        {
            HashSet<DiagramNode> visitedNodes = new HashSet<DiagramNode>();
            List<Tuple<List<DiagramNode>, int>> connectedComponents = new List<Tuple<List<DiagramNode>, int>>(1);

            Queue<DiagramNode> queue = new Queue<DiagramNode>();

            foreach (DiagramNode node in nodes)
            {

                if (!visitedNodes.Contains(node))
                {
                    List<DiagramNode> subGraph = new List<DiagramNode>();
                    int connectionsCount = 0;

                    queue.Clear();
                    // Marking a node visited when it is enqueued, not when dequeued, keeps a node
                    // reached by several connections from being queued twice.
                    visitedNodes.Add(node);
                    queue.Enqueue(node);
                    subGraph.Add(node);

                    while (queue.Count > 0) {
                        var currentNode = queue.Dequeue();
                        connectionsCount++;
                        foreach (var outConnection in currentNode.OutgoingConnections)
                        {
                            DiagramNode n = outConnection.EndNode;
                            if (n != null)
                            {
                                if (!visitedNodes.Contains(n))
                                {
                                    visitedNodes.Add(n);
                                    queue.Enqueue(n);
                                    subGraph.Add(n);
                                }
                            }
                        }

                        foreach (var inConnection in currentNode.IncomingConnections)
                        {
                            DiagramNode n = inConnection.StartNode;
                            if (n != null)
                            {
                                if (!visitedNodes.Contains(n))
                                {
                                    visitedNodes.Add(n);
                                    queue.Enqueue(n);
                                    subGraph.Add(n);
                                }
                            }
                        }
                    }
                    connectedComponents.Add(new Tuple<List<DiagramNode>, int>(subGraph, connectionsCount));
                }
            }
            return connectedComponents;
        }
        /// <summary>
        /// Arithmetic mean of the nodes' Bounds sizes; components are never empty here, and an
        /// empty list would give NaN.
        /// </summary>
        private static Size GetNodesAverageSize(List<DiagramNode> nodes)
        {
            double totalWidth = 0;
            double totalHeight = 0;

            foreach (DiagramNode node in nodes)
            {
                totalWidth += node.Bounds.Width;
                totalHeight += node.Bounds.Height;
            }

            totalWidth /= nodes.Count;
            totalHeight /= nodes.Count;

            return new Size(totalWidth, totalHeight);
        }
        /// <summary>
        /// Union of rectangles placed with each node's size at its computed point, treating the
        /// point as the top-left corner; needs at least one position and one position per node.
        /// </summary>
        private static Rect GetAccumulatedBounds(IList<Point> positions, IList<DiagramNode> nodes)
        {
            Rect finalBounds = new Rect(positions[0], nodes[0].Bounds.Size);

            for (int i = 1; i < nodes.Count; i++) {
                finalBounds.Union(new Rect(positions[i], nodes[i].Bounds.Size));
            }

            return finalBounds;
        }
        #endregion //IDiagramLayout Members

        #endregion // Methods
    }

    /// <summary>
    /// Implementation of the Fruchterman-Reingold algorithm.
    /// </summary>
    internal class FruchtermanReingoldInternal
    {
        private List<DiagramNode> _nodes;
        private Point[] _positions;
        private DiagramConnection[] _connections;
        /// <summary>
        /// Working coordinates and accumulated displacement per node, indexed like _nodes; the
        /// displacement arrays are zeroed after every step in LimitDisplacement.
        /// </summary>
        private float[] _xPos, _yPos;
        private float[] _dispX, _dispY;
        /// <summary>
        /// Exists only when Beautify is true; each entry carries a node's size at its working
        /// position for the overlap-aware passes.
        /// </summary>
        private Rect[] _bounds;
        /// <summary>
        /// Resolves a connection's end nodes to array indexes in the attraction passes.
        /// </summary>
        Dictionary<DiagramNode, int> _nodeToIndexMap;
        public bool Beautify { get; set; }
        /// <summary>
        /// W is used only as the divisor of the edge gap in the beautify repulsion.
        /// </summary>
        public float W { get; set; }
        public float K { get; set; }
        public float Height { get; set; }
        public float Width { get; set; }
        /// <summary>
        /// Upper limit on iterations per phase; the cooling schedule can end a phase sooner.
        /// </summary>
        public int Iterations { get; set; }
        public bool IsLayoutRandom { get; set; }
        internal float KSquared { get; set; }

        #region Constructors Region
        /// <summary>
        /// ArrangeNodes overwrites K, Width and Height before each run, so there those defaults
        /// give way.
        /// </summary>
        public FruchtermanReingoldInternal()
        {
            Iterations = 100;
            K = 40;
            W = 20;
            Height = 800;
            Width = 1200;
        }

        /// <summary>
        /// Returns positions in the same order as nodes. Temperature starts at 10% of the smaller
        /// frame side and cools by 5% per iteration, stopping at 1% of its start: since 0.95^90
        /// &lt; 0.01, the first phase runs 90 of the 100 allowed iterations. If a frame side is
        /// zero the temperature starts at zero, neither loop runs, and every returned point stays
        /// (0,0).
        /// </summary>
        public Point[] ComputeLocations(IEnumerable<DiagramNode> nodes, int nodesNumber, bool initializeInitialLocations)
        {
            float T = Math.Min(Width, Height) * 0.1f;
            float TMIN = T * 0.01f;

            _nodes = nodes.ToList();
            // Only outgoing connections with a non-null EndNode become springs, so each connection
            // counts once; both its ends must be in the node list for the index lookups in the
            // attraction passes.
            _connections = _nodes.SelectMany(node => node.OutgoingConnections.Where(c => c.EndNode != null)).ToArray();
            _xPos = new float[_nodes.Count];
            _yPos = new float[_nodes.Count];
            _dispX = new float[_nodes.Count];
            _dispY = new float[_nodes.Count];
            _positions = new Point[_nodes.Count];
            // Random start points are drawn before _bounds is built, so the rectangles begin at
            // those points.
            InitializeNodeLocations(nodesNumber); // set random locations first

            if (Beautify)
                _bounds = new Rect[_nodes.Count];

            _nodeToIndexMap = new Dictionary<DiagramNode, int>(_nodes.Count);
            for (int i = 0; i < _nodes.Count; i++)
            {
                _nodeToIndexMap[_nodes[i]] = i;
                if (Beautify)
                {
                    _bounds[i] = new Rect(_xPos[i], _yPos[i], _nodes[i].Bounds.Width, _nodes[i].Bounds.Height);
                }
            }

            KSquared = K * K;

            for (int iteration = 0; iteration < Iterations && T > TMIN; T *= 0.95f, iteration++)
            {
                RepulsiveForces();
                AttractionForces();
                LimitDisplacement(T, true);
            }


            if (Beautify)
            {
                // The rectangle-aware phase runs only for fewer than 251 nodes. It restarts at a
                // tenth of the first phase's temperature with the same floor, so it stops after 45
                // iterations (0.95^45 < 0.1).
                if (_nodes.Count < 251)
                {
                    T = Math.Min(Width, Height) * 0.1f / 10f;
                    for (int iteration = 0; iteration < Iterations && T > TMIN; T *= 0.95f, iteration++)
                    {
                        RepulsiveForcesBeautify();
                        AttractionForcesBeautify();
                        LimitDisplacement(T, true);
                    }
                }
            }
            return _positions;
        }

        /// <summary>
        /// Pairwise repulsion: each pair's offset vector is scaled by K²/d², giving magnitude K²/d,
        /// added to v and subtracted from u. Example: K=50 and nodes 100 apart on x give
        /// (100,0)*0.25, a 25-unit push each way. Pairs closer than 0.01 get a large fixed diagonal
        /// push so coincident nodes separate.
        /// </summary>
        private void RepulsiveForces()
        {
            for (int v = 0; v < _nodes.Count - 1; v++)
            {
                for (int u = v + 1; u < _nodes.Count; u++)
                {
                    float currentDifferenceX = _xPos[v] - _xPos[u];
                    float currentDifferenceY = _yPos[v] - _yPos[u];
                    float currentLengthSquared = currentDifferenceX * currentDifferenceX + currentDifferenceY * currentDifferenceY;

                    if (currentLengthSquared <= 0.0001)
                    {
                        currentDifferenceX = KSquared * 1000;
                        currentDifferenceY = KSquared * 1000;
                    }

                    else
                    {
                        float force = KSquared / currentLengthSquared;
                        currentDifferenceX *= force;
                        currentDifferenceY *= force;
                    }
                    _dispX[v] += currentDifferenceX;
                    _dispY[v] += currentDifferenceY;

                    _dispX[u] -= currentDifferenceX;
                    _dispY[u] -= currentDifferenceY;
                }
            }
        }

        /// <summary>
        /// Same pair loop on rectangles: intersecting rectangles, shared edges included, get the
        /// offset multiplied by K²*1000; otherwise the squared edge gap divided by W replaces the
        /// squared distance. Rectangles that do not intersect always have a positive gap on some
        /// axis, so the division is never by zero.
        /// </summary>
        private void RepulsiveForcesBeautify()
        {
            for (int v = 0; v < _nodes.Count - 1; v++)
            {
                for (int u = v + 1; u < _nodes.Count; u++)
                {
                    float currentDifferenceX = _xPos[v] - _xPos[u];
                    float currentDifferenceY = _yPos[v] - _yPos[u];
                    float currentLengthSquared;
                    if (_bounds[v].IntersectsWith(_bounds[u]))
                    {
                        currentDifferenceX *= KSquared * 1000;
                        currentDifferenceY *= KSquared * 1000;
                    }
                    else
                    {
                        currentLengthSquared = GetDistanceSquared(v, u) / W;
                        float force = KSquared / currentLengthSquared;
                        currentDifferenceX *= force;
                        currentDifferenceY *= force;
                    }

                    _dispX[v] += currentDifferenceX;
                    _dispY[v] += currentDifferenceY;

                    _dispX[u] -= currentDifferenceX;
                    _dispY[u] -= currentDifferenceY;
                }
            }
        }

        /// <summary>
        /// Spring pull along each connection: the offset is scaled by d/K, giving magnitude d²/K,
        /// subtracted from the start node and added to the end node so they move toward each other.
        /// Example: d=100 and K=50 give a 200-unit pull before the temperature cap. Ends closer
        /// than 0.01 get no pull.
        /// </summary>
        void AttractionForces()
        {
            foreach (var connection in _connections)
            {

                var v = _nodeToIndexMap[connection.StartNode];
                var u = _nodeToIndexMap[connection.EndNode];

                float currentDifferenceX = _xPos[v] - _xPos[u];
                float currentDifferenceY = _yPos[v] - _yPos[u];
                float currentLength = (float)Math.Sqrt(currentDifferenceX * currentDifferenceX + currentDifferenceY * currentDifferenceY);
                if (currentLength <= 0.01)
                {
                    currentDifferenceX = 0;
                    currentDifferenceY = 0;
                }
                else
                {
                    float force = (float)(currentLength / K);
                    currentDifferenceX *= force;
                    currentDifferenceY *= force;
                }

                _dispX[v] -= currentDifferenceX;
                _dispY[v] -= currentDifferenceY;

                _dispX[u] += currentDifferenceX;
                _dispY[u] += currentDifferenceY;
            }
        }

        /// <summary>
        /// Rectangle version: intersecting ends get no pull; otherwise the squared edge gap divided
        /// by K scales the corner-to-corner offset, so the pull fades as the rectangles approach
        /// each other.
        /// </summary>
        private void AttractionForcesBeautify()
        {
            foreach (var connection in _connections)
            {

                var v = _nodeToIndexMap[connection.StartNode];
                var u = _nodeToIndexMap[connection.EndNode];

                float currentDifferenceX = _xPos[v] - _xPos[u];
                float currentDifferenceY = _yPos[v] - _yPos[u];

                if (_bounds[v].IntersectsWith(_bounds[u]))
                {
                    currentDifferenceX = 0;
                    currentDifferenceY = 0;
                }
                else
                {
                    float force = GetDistanceSquared(v, u) / K;
                    currentDifferenceX *= force;
                    currentDifferenceY *= force;
                }

                _dispX[v] -= currentDifferenceX;
                _dispY[v] -= currentDifferenceY;

                _dispX[u] += currentDifferenceX;
                _dispY[u] += currentDifferenceY;
            }
        }

        private void LimitDisplacement(float t, bool setLocation)
        {
            // limit maximum displacement to temperature t
            // and prevent from displacement outside frame
            for (int i = 0; i < _nodes.Count; i++)
            {
                // Flooring the length at float.Epsilon lets a zero displacement divide safely and
                // produce no movement.
                float dispLength = (float)Math.Sqrt(_dispX[i] * _dispX[i] + _dispY[i] * _dispY[i]);
                dispLength = Math.Max(dispLength, float.Epsilon);

                // Moves along the accumulated displacement by at most t; the displacement arrays
                // briefly hold the new coordinates before being reset below.
                _dispX[i] = _xPos[i] + _dispX[i] / dispLength * Math.Min(dispLength, t);
                _dispY[i] = _yPos[i] + _dispY[i] / dispLength * Math.Min(dispLength, t);

                // Only the top-left corner is clamped, so a rectangle can still extend past Width
                // or Height by its size.
                _dispX[i] = Math.Min(Width, Math.Max(0, _dispX[i]));
                _dispY[i] = Math.Min(Height, Math.Max(0, _dispY[i]));

                _xPos[i] = _dispX[i];
                _yPos[i] = _dispY[i];

                // Copies the result into the returned array and into _bounds, which the next
                // beautify pass reads.
                if (setLocation)
                {
                    _positions[i] = new Point(_dispX[i], _dispY[i]);
                    if (Beautify)
                    {
                        _bounds[i].X = _dispX[i];
                        _bounds[i].Y = _dispY[i];
                    }
                }

                // Zeroed so the next iteration accumulates forces from scratch.
                _dispX[i] = _dispY[i] = 0;
            }
        }

        /// <summary>
        /// Per axis, the gap is the larger near edge minus the smaller far edge, counted only when
        /// positive. Example: x-spans [0,10] and [15,30] with overlapping y-spans give (15-10)² =
        /// 25.
        /// </summary>
        private float GetDistanceSquared(int i, int j)
        {
            double distance = 0;
            double max = Math.Max(_bounds[i].Left, _bounds[j].Left);
            double min = Math.Min(_bounds[i].Right, _bounds[j].Right);
            double delta;
            delta = (max - min);
            if (delta > 0) distance += delta * delta;

            max = Math.Max(_bounds[i].Top, _bounds[j].Top);
            min = Math.Min(_bounds[i].Bottom, _bounds[j].Bottom);
            delta = (max - min);
            if (delta > 0) distance += delta * delta;

            return (float)distance;
        }

        /// <summary>
        /// Places the first nodesNumber nodes uniformly in [0,Width) by [0,Height); ArrangeNodes
        /// passes the component's node count, so every node gets a start point.
        /// </summary>
        protected void InitializeNodeLocations(int nodesNumber)
        {

            var rand = GetRandomGenerator(nodesNumber);

            for (int nodeIndex = 0; nodeIndex < nodesNumber; nodeIndex++)
            {
                _xPos[nodeIndex] = (float)Math.Max(double.Epsilon, rand.NextDouble() * Width);
                _yPos[nodeIndex] = (float)Math.Max(double.Epsilon, rand.NextDouble() * Height);
            }
        }

        /// <summary>
        /// Seeding with the node count makes layouts repeatable; IsLayoutRandom switches to an
        /// unseeded generator.
        /// </summary>
        protected System.Random GetRandomGenerator(int seed)
        {
            if (IsLayoutRandom)
                return new Random();
            return new Random(seed);
        }
        #endregion
    }
}
