/*
 * Code-behind for the right-hand flags input view; its constructor only loads the content defined
 * in its XAML.
 */
using System.Windows.Controls;


namespace valviRel.de90_support_lib.Content.ParameteringUserControl.View.ParameterInput
{
    /// <summary>
    /// Interaction logic for FlagsInput_Right.xaml
    /// </summary>
    public partial class FlagsInput_Right : UserControl
    {
        public FlagsInput_Right()
        {
            InitializeComponent();
        }
    }
}
