/*
 * Code-behind for the password change window that copies each PasswordBox's text into the matching
 * ClearTextPasswordUser property of the view-model on every change. WPF does not let
 * PasswordBox.Password be data-bound, so these event handlers fill that role. Each handler does
 * nothing unless DataContext is a PasswordChangeDialogViewModel.
 */
#pragma warning disable 1591

namespace valviRel.Dialogs.PasswordChangeDialog
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;


    public partial class PasswordChangeDialog : Window
    {
        public PasswordChangeDialog()
        {
            InitializeComponent();
        }

        private void PasswordChanged(object sender, RoutedEventArgs e)
        {
            Object o = this.DataContext;
        }

        /// <summary>
        /// Reads the named Password control directly instead of the sender, so it stays tied to
        /// that one box whichever control raises the event.
        /// </summary>
        private void PasswordChangedUser1(object sender, RoutedEventArgs e)
        {
            PasswordChangeDialogViewModel p = this.DataContext as PasswordChangeDialogViewModel;
            if(p != null)
            {
                p.ClearTextPasswordUser1 = Password.Password;
            }
        }

        private void PasswordChangedUser2(object sender, RoutedEventArgs e)
        {
            PasswordChangeDialogViewModel p = this.DataContext as PasswordChangeDialogViewModel;
            // Both the view-model and the sending PasswordBox must be present; otherwise the
            // change is ignored.
            PasswordBox box = sender as PasswordBox;
            if (p != null && box != null)
            {
                p.ClearTextPasswordUser2 = box.Password;
            }
        }

        private void PasswordChangedUser3(object sender, RoutedEventArgs e)
        {
            PasswordChangeDialogViewModel p = this.DataContext as PasswordChangeDialogViewModel;
            PasswordBox box = sender as PasswordBox;
            if (p != null && box != null)
            {
                p.ClearTextPasswordUser3 = box.Password;
            }
        }


    }
}
