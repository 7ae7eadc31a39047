/*
 * Code-behind for a left side menu that holds a connect button and the left tree. It only loads
 * the markup, and it adds a label border handler and two empty tree Loaded handlers.
 */
using valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.View
{
  public partial class SideMenuLeftUserControlView : UserControl
  {
    public SideMenuLeftUserControlView()
    {
      this.InitializeComponent();
    }

    /// from http://www.infragistics.com/community/forums/f/infragistics-wpf-forum/63707/xamdatagrid-how-to-remove-bottom-padding-of-labelpresenter
    /// <summary>
    /// Loaded event handler that sets the WhiteInnerBorder
    /// of the LabelPresenter's BottomBorder to a thickness of 1.0.
    /// </summary>
    private void LabelPresenter_Loaded(object sender, RoutedEventArgs e)
    {
      // Looks up the label presenter's template part named WhiteInnerBorder and keeps a line on
      // its bottom edge only, with zero thickness on the other three edges.
      Border candidate = Infragistics.Windows.Utilities.GetDescendantFromName(sender as DependencyObject, "WhiteInnerBorder") as Border;
      candidate.BorderThickness = new Thickness(0.0, 0.0, 0.0, 1.0);
    }


    #region myTrees

    private void MyTree_Loaded_Left(object sender, RoutedEventArgs e)
    {
    }

    private void MyTree_Loaded_Right(object sender, RoutedEventArgs e)
    {
    }

    #endregion

  }
}
