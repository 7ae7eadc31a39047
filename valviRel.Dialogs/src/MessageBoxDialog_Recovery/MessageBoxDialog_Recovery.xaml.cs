/*
 * Code-behind of the MessageBoxDialog_Recovery window; it only loads the markup (the view model is its DataContext).
 */
using System.Windows;

namespace valviRel.Dialogs.MessageBoxDialog_Recovery
{
  public partial class MessageBoxDialog_Recovery : Window
  {
    public MessageBoxDialog_Recovery()
    {
      this.InitializeComponent();
    }
  }
}
