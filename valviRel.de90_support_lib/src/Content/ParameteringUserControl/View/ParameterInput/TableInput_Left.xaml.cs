/*
 * Code-behind for a table input control that hides one inner border inside each grid label
 * presenter once that presenter has loaded.
 */
using Infragistics.Windows.DataPresenter;
using System.Windows;
using System.Windows.Controls;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.View.ParameterInput
{
  /// <summary>
  /// Interaction logic for TableInput_Left.xaml
  /// </summary>
  public partial class TableInput_Left : UserControl
  {
    public TableInput_Left()
    {
      InitializeComponent();
    }


    private void LabelPresenter_Loaded(object _sender, RoutedEventArgs _e)
    {
      // The border is found by its template name among the label presenter's descendants, so the
      // lookup waits for the Loaded event.
      System.Windows.Controls.Border innerWhiteBorder = Infragistics.Windows.Utilities.GetDescendantFromName(_sender as DependencyObject, "WhiteInnerBorder") as System.Windows.Controls.Border;

      innerWhiteBorder.Visibility= Visibility.Collapsed;

    }

  }
}
