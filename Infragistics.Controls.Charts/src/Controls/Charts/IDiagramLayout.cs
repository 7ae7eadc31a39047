/*
 * Declares one layout contract: a method that arranges a given sequence of diagram nodes.
 */
using System.Collections.Generic;

namespace Infragistics.Controls.Charts
{
    public interface IDiagramLayout
    {
        void ArrangeNodes(IEnumerable<DiagramNode> nodes);
    }
}
