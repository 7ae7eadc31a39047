/*
 * Hosts two data grids, left and right, whose column labels are restyled when they load. Each
 * grid's markup attaches LabelPresenter_Loaded to every label presenter, and the handler collapses
 * the border named WhiteInnerBorder inside that label's template.
 */
using valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.View.ParameterInput
{
    /// <summary>
    /// Interaktionslogik für TableInput_Left.xaml
    /// </summary>
    public partial class TableInput_Left : UserControl
    {
        #region Public Constructors

        public TableInput_Left()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        private void LabelPresenter_Loaded(object sender, RoutedEventArgs e)
        {
            // Relies on each label template containing a Border with that name; the search runs
            // once per label as each one loads.
            var item = Infragistics.Windows.Utilities.GetDescendantFromName(sender as DependencyObject, "WhiteInnerBorder") as Border;
            item.Visibility = Visibility.Collapsed;
        }
    }
}

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.View.ParameterInput
{
    public partial class TableInput_Right : UserControl
    {
        public TableInput_Right()
        {
            InitializeComponent();
        }

        private void LabelPresenter_Loaded(object sender, RoutedEventArgs e)
        {
            // Same handling as the left grid, applied to the right grid's labels.
            var item = Infragistics.Windows.Utilities.GetDescendantFromName(sender as DependencyObject, "WhiteInnerBorder") as Border;
            item.Visibility = Visibility.Collapsed;
        }
    }
}
