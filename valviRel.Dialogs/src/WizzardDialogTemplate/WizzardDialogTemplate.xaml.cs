/*
 * Code-behind of the WizzardDialogTemplate window; it only loads the markup (the view model is its DataContext).
 */
using System.Windows;

namespace valviRel.Dialogs.WizzardDialogTemplate
{
  public partial class WizzardDialogTemplate : Window
  {
    public WizzardDialogTemplate()
    {
      this.InitializeComponent();
    }
  }
}
