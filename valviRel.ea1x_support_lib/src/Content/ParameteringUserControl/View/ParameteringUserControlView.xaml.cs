/*
 * Drives the two-table parameter screen from its code-behind. Each grid's ScrollViewer raises
 * ScrollChanged into its own handler, which records, resets or restores that side's vertical
 * offset in the view model and then mirrors it onto the other grid while ConnectedParameterWindow
 * is not None. The two handlers share one-shot reset and keep flags in the view model: one handler
 * sets a flag and the other consumes it. The code-behind also trims the label borders and passes
 * button focus on to OK1.
 */
using System.Windows;
using System.Windows.Controls;
using valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel;
using GalaSoft.MvvmLight.Command;
using valviRel.Localisation;
using System.Linq;
using System.Windows.Threading;
using valviRel.ea1x_support_lib.Content.ParameteringUserControl.View.ParameterInput;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.View
{
  public partial class ParameteringUserControlView : UserControl
  {
    public ParameteringUserControlView()
    {
      this.InitializeComponent();
    }

    #region deactivate_functions
    /// from http://www.infragistics.com/community/forums/f/infragistics-wpf-forum/63707/xamdatagrid-how-to-remove-bottom-padding-of-labelpresenter
    /// Needed to remove the white padding from datagridlabels
    /// 
    /// <summary>
    /// Loaded event handler that sets the WhiteInnerBorder
    /// of the LabelPresenter's BottomBorder to a thickness of 1.0.
    /// </summary>
    private void LabelPresenter_Loaded(object sender, RoutedEventArgs e)
    {
      // This runs for every LabelPresenter in both grids through the Loaded event setters and
      // looks up the template part named WhiteInnerBorder.
      Border candidate = Infragistics.Windows.Utilities.GetDescendantFromName(sender as DependencyObject, "WhiteInnerBorder") as Border;
      // Only the bottom edge keeps a one-unit line; the left, top and right edges become zero.
      candidate.BorderThickness = new Thickness(0.0, 0.0, 0.0, 1.0);
    }
    #endregion

    #region myTrees

    private void MyTree_Loaded_Left(object sender, RoutedEventArgs e)
    {
    }

    private void MyTree_Loaded_Right(object sender, RoutedEventArgs e)
    {
    }

    #endregion

    #region trigger datagrids
    private void Button_GotFocus(object sender, RoutedEventArgs e)
    {
      // Keyboard focus moves on to OK1 as soon as the button receives it.
      OK1.Focus();
    }
    #endregion


    private void ScrollViewer_DataGridLeft(object sender, ScrollChangedEventArgs e)
    {
      // If DataContext is not this view model type, both blocks are skipped, and nothing is
      // recorded or synchronized.
      ParameteringUserControlViewModel ThisViewModel = this.DataContext as ParameteringUserControlViewModel;


      if (ThisViewModel != null)
      {
        // The right handler sets a pending reset when the right grid reaches the top. The reset
        // forces this grid to offset 0 once and then clears the flag, so this event's own offset
        // is ignored.
        if (ThisViewModel.DataGridResetVerticalOffset_Left == true)
        {
          ThisViewModel.DataGridVerticalOffset_Left = 0;
          xamDataGrid_Left.ScrollInfo.SetVerticalOffset(ThisViewModel.DataGridVerticalOffset_Left);

          ThisViewModel.DataGridResetVerticalOffset_Left = false;
        }
        else
        {
          // The keep flag also works once: the stored offset is applied again and not overwritten,
          // so the position saved earlier survives this event.
          if (ThisViewModel.DataGridKeepVerticalOffset_Left == true)
          {
            ThisViewModel.DataGridKeepVerticalOffset_Left = false;
            xamDataGrid_Left.ScrollInfo.SetVerticalOffset(ThisViewModel.DataGridVerticalOffset_Left);
          }
          else
          {
            ThisViewModel.DataGridVerticalOffset_Left = e.VerticalOffset;
          }
        }
      }


      if (ThisViewModel != null)
      {
        //only synchronize when both windows are connected
        if (xamDataGrid_Right.ScrollInfo != null)
        {
          // The right grid moves only when its offset differs. If that move raises the right
          // grid's ScrollChanged, the right handler finds equal offsets and does not push back.
          // Moving it to 0 here sets the right grid's one-shot reset.
          if (ThisViewModel.ConnectedParameterWindow != ConnectState.None)
          {
            bool movedRight = false;
            //set vertical offset
            if (ThisViewModel.DataGridVerticalOffset_Left != xamDataGrid_Right.ScrollInfo.VerticalOffset)
            {
              //set the vertical offset to the other datagrid
              xamDataGrid_Right.ScrollInfo.SetVerticalOffset(ThisViewModel.DataGridVerticalOffset_Left);
              movedRight = true;
            }

            // reset the offset of the right datagrid if scrolled to top
            if (ThisViewModel.DataGridVerticalOffset_Left == 0 && movedRight)
            { ThisViewModel.DataGridResetVerticalOffset_Right = true; }
            else
            { ThisViewModel.DataGridResetVerticalOffset_Right = false; }
          }
        }
      }
    }


    private void ScrollViewer_DataGridRight(object sender, ScrollChangedEventArgs e)
    {
      // This mirrors the left handler with the sides swapped and reads the _Right flags and
      // offset.
      ParameteringUserControlViewModel ThisViewModel = this.DataContext as ParameteringUserControlViewModel;

      if (ThisViewModel != null)
      {
        if (ThisViewModel.DataGridResetVerticalOffset_Right == true)
        {
          ThisViewModel.DataGridVerticalOffset_Right = 0;
          xamDataGrid_Right.ScrollInfo.SetVerticalOffset(ThisViewModel.DataGridVerticalOffset_Right);
          ThisViewModel.DataGridResetVerticalOffset_Right = false;
        }
        else
        {
          if (ThisViewModel.DataGridKeepVerticalOffset_Right == true)
          {
            ThisViewModel.DataGridKeepVerticalOffset_Right = false;
            xamDataGrid_Right.ScrollInfo.SetVerticalOffset(ThisViewModel.DataGridVerticalOffset_Right);
          }
          else
          {
            ThisViewModel.DataGridVerticalOffset_Right = e.VerticalOffset;
          }
        }
      }


      if (ThisViewModel != null)
      {
        //only synchronize when both windows are connected
        if (xamDataGrid_Left.ScrollInfo != null)
        {
          // For example, scrolling the right grid to 0 moves the left grid to 0 if needed and, when it
          // moved, sets DataGridResetVerticalOffset_Left, so the next left event snaps to 0.
          if (ThisViewModel.ConnectedParameterWindow != ConnectState.None)
          {
            bool movedLeft = false;
            //set vertical offset
            if (ThisViewModel.DataGridVerticalOffset_Right != xamDataGrid_Left.ScrollInfo.VerticalOffset)
            {
              //set the vertical offset to the other datagrid
              xamDataGrid_Left.ScrollInfo.SetVerticalOffset(ThisViewModel.DataGridVerticalOffset_Right);
              movedLeft = true;
            }

            // reset the offset of the left datagrid if scrolled to top
            if (ThisViewModel.DataGridVerticalOffset_Right == 0 && movedLeft)
            {
              ThisViewModel.DataGridResetVerticalOffset_Left = true;
            }
            else
            {
              ThisViewModel.DataGridResetVerticalOffset_Left = false;
            }
          }
        }
      }

    }
  }
}
