/*
 * Gives a diagram node a UI Automation peer. It inherits the Custom control type from
 * DiagramItemAutomationPeer and changes only the class name, so nodes and connections report
 * different class names.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using Infragistics.Controls.Charts;

namespace Infragistics.AutomationPeers
{
    public class DiagramNodeAutomationPeer : DiagramItemAutomationPeer
    {
        #region Constructors
        public DiagramNodeAutomationPeer(DiagramNode owner)
            : base(owner)
        {
        }
        #endregion

        #region Base Members
        protected override string GetClassNameCore()
        {
            return "DiagramNode";
        }
        #endregion // Base Members
    }
}
