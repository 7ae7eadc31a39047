/*
 * Code-behind for a WPF user control that only builds its XAML-declared content when constructed.
 */
using System.Windows.Controls;

namespace valviRel.ea1x_support_lib.Content.RealTimeUserControl.View
{
    /// <summary>
    /// Interaction logic for EA1x_RealTimeUserControlView.xaml
    /// </summary>
    public partial class EA1x_RealTimeUserControlView : UserControl
    {
        public EA1x_RealTimeUserControlView()
        {
            // Without this call, the markup's elements and named fields are never created.
            InitializeComponent();
        }
    }
}
