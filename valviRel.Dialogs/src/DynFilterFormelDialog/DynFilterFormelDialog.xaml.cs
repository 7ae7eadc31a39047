/*
 * Code-behind of the DynFilterFormelDialog window; it only loads the markup (the view model is its DataContext).
 */
using System.Windows;

namespace valviRel.Dialogs.DynFilterFormelDialog
{
  public partial class DynFilterFormelDialog : Window
  {
    public DynFilterFormelDialog()
    {
      this.InitializeComponent();
    }
  }
}
