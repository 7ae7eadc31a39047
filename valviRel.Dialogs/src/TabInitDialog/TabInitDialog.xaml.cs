/*
 * Code-behind of the TabInitDialog window; it only loads the markup (the view model is its DataContext).
 */
using System.Windows;

namespace valviRel.Dialogs.TabInitDialog
{
  public partial class TabInitDialog : Window
  {
    public TabInitDialog()
    {
      this.InitializeComponent();
    }
  }
}
