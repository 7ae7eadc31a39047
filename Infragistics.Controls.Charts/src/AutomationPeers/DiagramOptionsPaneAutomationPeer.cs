/*
 * UI Automation peer for the diagram options pane. It derives directly from
 * FrameworkElementAutomationPeer rather than the diagram item base, so it states the Custom
 * control type and its own class name itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using Infragistics.Controls.Charts.Primitives;

namespace Infragistics.AutomationPeers
{
    public class DiagramOptionsPaneAutomationPeer : FrameworkElementAutomationPeer
    {
        #region Constructors
        public DiagramOptionsPaneAutomationPeer(DiagramOptionsPane owner)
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
            return "DiagramOptionsPane";
        }

        #endregion // Base Members
    }
}
