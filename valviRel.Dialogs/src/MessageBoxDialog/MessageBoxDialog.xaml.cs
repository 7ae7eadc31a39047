/*
 * Code-behind of the MessageBoxDialog window; it only loads the markup (the view model is its DataContext).
 */
using System.Windows;

namespace valviRel.Dialogs.MessageBoxDialog
{
  public partial class MessageBoxDialog : Window
  {
    public MessageBoxDialog()
    {
      this.InitializeComponent();
    }
  }
}
