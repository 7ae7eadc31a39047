using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Charts.Primitives
{
    /// <summary>
    /// ContentPresenter for displaying <see cref="DiagramItem"/>'s content. This shouyld use be used on DiagramItem templates instead of ContentPresenter.
    /// </summary>
    /// <seealso cref="ContentPresenter"/>
    public class DiagramItemContentPresenter : ContentPresenter
    {
        /// <summary>
        /// Returns the first matching data template for the specified item.
        /// </summary>
        /// <returns>The first matching data template for the specified item.</returns>
        public DataTemplate GetDataTypeTemplate()
        {
            DataTemplate template = base.ChooseTemplate();
            if (template.DataType as System.Type == null)
            {
                return null;
            }
            return template;
        }

    }
}
