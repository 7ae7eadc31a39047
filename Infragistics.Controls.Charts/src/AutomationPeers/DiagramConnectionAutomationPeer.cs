/*
 * Gives a diagram connection a UI Automation peer. It keeps the Custom control type from
 * DiagramItemAutomationPeer and overrides only the class name, so automation clients can tell
 * connections from other diagram items.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using Infragistics.Controls.Charts;

namespace Infragistics.AutomationPeers
{
    public class DiagramConnectionAutomationPeer : DiagramItemAutomationPeer
    {
        #region Constructors
        public DiagramConnectionAutomationPeer(DiagramConnection owner)
            : base (owner)
        {
        }
        #endregion

        #region Base Members
        protected override string GetClassNameCore()
        {
            return "DiagramConnection";
        }
        #endregion // Base Members
    }
}
