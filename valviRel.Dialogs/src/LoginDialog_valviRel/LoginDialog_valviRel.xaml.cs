/*
 * Code-behind of the LoginDialog_valviRel window: the password box hands its password to the view model, which labels the OK button login or logout; Loaded runs the view model's loaded command.
 */
using System.Windows;

namespace valviRel.Dialogs.LoginDialog_valviRel
{
  public partial class LoginDialog_valviRel : Window
  {
    public LoginDialog_valviRel()
    {
      this.InitializeComponent();
    }

    private void OnPasswordChanged(object sender, RoutedEventArgs e)
    {
      LoginDialog_valviRelViewModel vm = DataContext as LoginDialog_valviRelViewModel;
      if (vm != null)
      {
        vm.InputPassword = Password.Password;
        vm.SetOkButtonContent();
      }
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      LoginDialog_valviRelViewModel vm = DataContext as LoginDialog_valviRelViewModel;
      if (vm != null)
      {
        vm.OnLoginDialogLoadedCommand.Execute(null);
      }
    }
  }
}
