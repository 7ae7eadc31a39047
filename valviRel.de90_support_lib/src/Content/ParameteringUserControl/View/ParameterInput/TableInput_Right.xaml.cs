using System.Windows;
using System.Windows.Controls;


namespace valviRel.de90_support_lib.Content.ParameteringUserControl.View.ParameterInput
{
    public partial class TableInput_Right : UserControl
    {
        public TableInput_Right()
        {
            InitializeComponent();
        }

        void LabelPresenter_Loaded(object sender, RoutedEventArgs e)
        {
            // hide inner border from first column in 1.. and 2.. tables to show as in Parameter View
            (Infragistics.Windows.Utilities.GetDescendantFromName(sender as DependencyObject, "WhiteInnerBorder") as Border).Visibility = Visibility.Collapsed;
        }
    }
}
