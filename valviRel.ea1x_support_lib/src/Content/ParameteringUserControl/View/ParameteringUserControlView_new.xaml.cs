/*
 * Hosts only the left side menu control inside a plain grid; the constructor just loads the
 * markup.
 */
using valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.View
{
  public partial class ParameteringUserControlView_new : UserControl
  {
    public ParameteringUserControlView_new()
    {
      this.InitializeComponent();
    }
  }
}
