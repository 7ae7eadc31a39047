/*
 * Abstract base peer for diagram items. It reports every item as a Custom automation control and
 * supplies the generic class name "DiagramItem", which the connection and node peers replace with
 * their own.
 */
using System.Windows.Automation.Peers;
using Infragistics.Controls.Charts;

namespace Infragistics.AutomationPeers
{
    public abstract class DiagramItemAutomationPeer : FrameworkElementAutomationPeer
    {
        #region Constructors
        public DiagramItemAutomationPeer(DiagramItem owner)
            : base(owner)
        {
        }
        #endregion

        #region Base Members
        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }
        protected override string GetClassNameCore()
        {
            return "DiagramItem";
        }

       
        #endregion // Base Members
        
    }
}
