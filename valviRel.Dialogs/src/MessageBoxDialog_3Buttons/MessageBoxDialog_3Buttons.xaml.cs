/*
 * Code-behind of the MessageBoxDialog_3Buttons window; it only loads the markup (the view model is its DataContext).
 */
using System.Windows;

namespace valviRel.Dialogs.MessageBoxDialog_3Buttons
{
  public partial class MessageBoxDialog_3Buttons : Window
  {
    public MessageBoxDialog_3Buttons()
    {
      this.InitializeComponent();
    }
  }
}
