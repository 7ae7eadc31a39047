/*
 * The code-behind only loads the window's markup and holds no logic.
 */
using System.Windows;

namespace valviRel.Dialogs.ErrorMessageDialog
{
  public partial class ErrorMessageDialog : Window
  {
    public ErrorMessageDialog()
    {
      this.InitializeComponent();
    }
  }
}
