/*
 * The constructor loads the control's XAML-defined layout through InitializeComponent; nothing
 * else is added here.
 */
using System.Windows;
using System.Windows.Controls;

namespace valviRel.Utilities.ProgressBarUserControl.View
{
    /// <summary>
    /// Interaction logic for ProgressBarUserControlView.xaml
    /// </summary>
    public partial class ProgressBarUserControlView : UserControl
    {
        public ProgressBarUserControlView()
        {
            InitializeComponent();
        }
    }
}
