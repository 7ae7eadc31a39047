using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Infragistics.AutomationPeers;
using Infragistics.Controls.Charts.Primitives;

namespace Infragistics.Controls.Charts.Primitives
{
    /// <summary>
    /// Represents the category of items to be displayed in the DiagramToolbox.
    /// </summary>
    [TemplatePart(Name = "MainGrid", Type = typeof(Grid))]
    public class DiagramToolboxCategoryItem : HeaderedContentControl
    {
        #region Private Members

        /// <summary>
        /// The main grid of the <see cref="DiagramToolboxCategoryItem"/> The popup is added to this component.
        /// </summary>
        private Grid _mainGrid;

        #endregion

        #region DefaultStyleKey
        static DiagramToolboxCategoryItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata( typeof( DiagramToolboxCategoryItem ), new FrameworkPropertyMetadata( typeof( DiagramToolboxCategoryItem ) ) );
        }
        #endregion //DefaultStyleKey

        #region Overrides

        #region OnApplyTemplate


        /// <summary>
        /// Occurs when the template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _mainGrid = (Grid)GetTemplateChild("MainGrid");
        }
        #endregion

        #region OnCreateAutomationPeer
        /// <summary>
        /// Creates an AutomationPeer for <see cref="DiagramToolboxCategoryItemAutomationPeer"/> class.
        /// </summary>
        /// <returns></returns>
		protected override AutomationPeer
			OnCreateAutomationPeer()
		{
			return new DiagramToolboxCategoryItemAutomationPeer( this );
		} 
		#endregion OnCreateAutomationPeer
	
        #endregion Overrides

        #region Internal Members

        internal Grid MainGrid { get { return _mainGrid; } }

        #endregion

    }
}
