/*
 * Code-behind for a WPF user control whose constructor only loads the control's XAML layout
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace valviRel.de90_support_lib.Content.DynFilter.View
{
    /// <summary>
    /// Interaction logic for DE90_DynFilterUserControlView.xaml
    /// </summary>
    public partial class DE90_DynFilterUserControlView : UserControl
    {
        public DE90_DynFilterUserControlView()
        {
            InitializeComponent();
        }
    }
}
