/*
 * Code-behind for the real-time view, whose constructor only loads the XAML-defined content.
 */
using System.Windows.Controls;

namespace valviRel.de90_support_lib.Content.RealTimeUserControl.View
{
    /// <summary>
    /// Interaction logic for DE90_RealTimeUserControlView.xaml
    /// </summary>
    public partial class DE90_RealTimeUserControlView : UserControl
    {
        public DE90_RealTimeUserControlView()
        {
            InitializeComponent();
        }
    }
}
