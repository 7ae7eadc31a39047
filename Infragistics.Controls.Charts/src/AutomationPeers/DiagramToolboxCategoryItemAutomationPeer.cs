/*
 * Exposes a toolbox category to UI Automation as a Group. Its accessible name is taken from the
 * Title of the DiagramToolboxItem bound as the category's data context, when there is one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using Infragistics.Controls.Charts.Primitives;
using Infragistics.Controls.Charts;

namespace Infragistics.AutomationPeers
{
    public class DiagramToolboxCategoryItemAutomationPeer : FrameworkElementAutomationPeer
    {
        #region Constructors
        public DiagramToolboxCategoryItemAutomationPeer(DiagramToolboxCategoryItem owner)
            : base(owner)
        {
        }
        #endregion

        #region Base Members

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Group;
        }

        protected override string GetClassNameCore()
        {
            return "DiagramToolboxCategoryItem";
        }

        protected override string GetNameCore()
        {
            // The cast holds because the constructor accepts only a DiagramToolboxCategoryItem.
            // The "as" conversion lets a null data context, or one of another type, fall through
            // to the base name lookup.
            DiagramToolboxItem item = ((DiagramToolboxCategoryItem)this.Owner).DataContext as DiagramToolboxItem;
            if (item != null)
            {
                return item.Title;
            }
            return base.GetNameCore();
        }
        #endregion // Base Members
    }
}
