/*
 * Stand-in for the Infragistics LabelPresenter: the header label of one field of a XamDataGrid. Its
 * default template (Themes/Generic.xaml) holds the Border "WhiteInnerBorder" the program's Loaded
 * handlers restyle. A click on the label asks the grid to sort by that field.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Infragistics.Windows.DataPresenter
{
    public class LabelPresenter : ContentControl
    {
        static LabelPresenter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LabelPresenter), new FrameworkPropertyMetadata(typeof(LabelPresenter)));
        }

        private readonly XamDataGrid grid;
        private readonly string fieldName;

        internal LabelPresenter(XamDataGrid grid, string fieldName, string label)
        {
            this.grid = grid;
            this.fieldName = fieldName;
            Content = label;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            grid.SortByField(fieldName);
        }
    }
}
