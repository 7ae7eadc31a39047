/*
 * Code-behind of the LoginDialog window: the password box hands its password to the view model.
 */
using System.Windows;

namespace valviRel.Dialogs.LoginDialog
{
  public partial class LoginDialog : Window
  {
    public LoginDialog()
    {
      this.InitializeComponent();
    }

    private void OnPasswordChanged(object sender, RoutedEventArgs e)
    {
      LoginDialogViewModel vm = DataContext as LoginDialogViewModel;
      if (vm != null)
      {
        vm.InputPassword = Password.Password;
      }
    }
  }
}
