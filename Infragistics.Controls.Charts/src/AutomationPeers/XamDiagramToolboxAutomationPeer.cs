/*
 * UI Automation peer for the diagram toolbox control. It reports a Custom control type and the
 * class name "XamDiagramToolbox", and leaves every other automation property to
 * FrameworkElementAutomationPeer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using Infragistics.Controls.Charts;

namespace Infragistics.AutomationPeers
{
    public class XamDiagramToolboxAutomationPeer : FrameworkElementAutomationPeer
    {
        #region Constructors
        public XamDiagramToolboxAutomationPeer(XamDiagramToolbox owner)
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
            return "XamDiagramToolbox";
        }

        #endregion // Base Members
    }
}
