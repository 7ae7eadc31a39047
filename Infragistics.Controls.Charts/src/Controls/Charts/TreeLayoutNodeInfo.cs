/*
 * Holds per-node tree layout data: the node's children, taken from its outgoing connections, plus
 * settable subtree width and height and the arranged and fake flags.
 */
using System.Collections.Generic;
using System.Windows;

namespace Infragistics.Controls.Charts
{
    class TreeLayoutNodeInfo
    {
        public TreeLayoutNodeInfo(DiagramNode node)
        {
            

            // Connections without an end node are skipped, and a node reached by several
            // connections appears once for each of them.
            Children = new List<DiagramNode>(
                node.OutgoingConnections.SelectWhere(c => c.EndNode, c => c.EndNode != null));
            
        }
        public List<DiagramNode> Children { get; private set; }
        public double TotalSubtreeWidth { get; set; }
        public double TotalSubtreeHeight { get; set; }
        public bool IsArranged { get; set; }
        public bool IsFake { get; set; }

    }
}
