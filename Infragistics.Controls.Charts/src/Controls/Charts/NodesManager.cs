using System.Collections.Generic;
using System.Windows;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Handles the logic of arranging <see cref="DiagramNode"/>s in a <see cref="XamDiagram"/>.
    /// </summary>
    internal class NodesManager
    {
        #region Member Variables

        private IEnumerable<DiagramNode> _nodes;
        private IDiagramLayout _algorithm;

        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="NodesManager"/> class.
        /// </summary>
        /// <param name="nodes">The collection of <see cref="DiagramNode"/>s to manage.</param>
        /// <param name="algorithm">The <see cref="IDiagramLayout"/> algorithm to use.</param>
        public NodesManager(IEnumerable<DiagramNode> nodes, IDiagramLayout algorithm)
        {
            this._nodes = nodes;
            this._algorithm = algorithm;
        }

        #endregion // Constructor

        #region Methods

        #region Public

        /// <summary>
        /// Arranges the managed collection of <see cref="DiagramNode"/>s.
        /// </summary>
        public void ArrangeNodes()
        {
            if (this._algorithm != null)
            {
                this._algorithm.ArrangeNodes(this._nodes);
            }
        }

        #endregion // Public

        #endregion // Methods
    }
}
