/*
 * Code-behind for the about window: the hyperlink handler passes the link's URI to the operating
 * system shell to open, then marks the event handled.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;

namespace valviRel.Dialogs.InfoAboutDialog
{
  public partial class InfoAboutDialog : Window
  {
    public InfoAboutDialog()
    {
      this.InitializeComponent();
    }

    #region EventHandler

    private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      Process.Start(new ProcessStartInfo(e.Uri.ToString()));
      e.Handled = true;
    }
    
    #endregion
  }
}
