/*
 * Code-behind of the OptionsDialog window; it only loads the markup (the view model is its DataContext).
 */
using System.Windows;

namespace valviRel.Dialogs.OptionsDialog
{
  public partial class OptionsDialog : Window
  {
    public OptionsDialog()
    {
      this.InitializeComponent();
    }
  }
}
