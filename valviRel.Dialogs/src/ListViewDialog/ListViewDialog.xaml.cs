/*
 * Code-behind of the ListViewDialog window; it only loads the markup (the view model is its DataContext).
 */
using System.Windows;

namespace valviRel.Dialogs.ListViewDialog
{
  public partial class ListViewDialog : Window
  {
    public ListViewDialog()
    {
      this.InitializeComponent();
    }
  }
}
