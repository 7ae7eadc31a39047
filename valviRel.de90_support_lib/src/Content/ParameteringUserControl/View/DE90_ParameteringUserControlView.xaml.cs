/*
 * Code-behind for the two-panel parameter screen: it trims grid header borders, passes tree
 * selections to the view model and keeps both grids' vertical scroll offsets in the view model. On
 * each ScrollChanged from a grid, the handler does one of three things: it applies a pending reset
 * to the top, restores a kept offset, or records the current offset. When ConnectedParameterWindow
 * is not NOT_CONNECTED, it then copies that offset to the other grid. The reset and keep flags are
 * one-shot: the view model sets them, and the next scroll event clears them.
 */
using GalaSoft.MvvmLight.Messaging;
using Infragistics.Windows.DataPresenter;
using valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.de90_support_lib.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.View
{
    public partial class DE90_ParameteringUserControlView : UserControl
    {
        public DE90_ParameteringUserControlView()
        {
            InitializeComponent();
        }

        private void LabelPresenter_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs for each header label as it loads, through the LabelPresenter styles, and
            // leaves only a one-pixel bottom line on its inner border.
            var whiteControl = Infragistics.Windows.Utilities.GetDescendantFromName(sender as DependencyObject, "WhiteInnerBorder") as Border;
            whiteControl.BorderThickness = new Thickness { Left = 0, Right = 0, Top = 0, Bottom = 1 };
        }

        private void MyTree_Loaded_Left(object sender, RoutedEventArgs e)
        {
        }

        private void MyTree_Loaded_Right(object sender, RoutedEventArgs e)
        {
        }

        private void Button_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focus that reaches this button is moved straight to OK1, so the button never keeps
            // it.
            OK1.Focus();
        }

        // https://stackoverflow.com/questions/23661148/binding-scrollviewer-scrollchanged-event-to-a-wpf-mvvm-viewmodel-raised-exception
        private void ScrollViewer_DataGridLeft(object sender, ScrollChangedEventArgs e)
        {
            var viewModel = DataContext as DE90_ParameteringUserControlViewModel;
            if (viewModel != null)
            {
                // Reset takes priority over keep, and only one branch runs per event.
                if (viewModel.DataGridResetVerticalOffset_Left)
                {
                    viewModel.DataGridVerticalOffset_Left = 0;

                    // Dramatically slow without SetVerticalOffset():
                    //https://www.infragistics.com/community/forums/t/37283.aspx
                    xamDataGrid_Left.ScrollInfo.SetVerticalOffset(viewModel.DataGridVerticalOffset_Left);

                    // Once the flag is cleared, any later ScrollChanged reaches the recording
                    // branch and stores the real offset.
                    viewModel.DataGridResetVerticalOffset_Left = false;
                }
                else
                if (viewModel.DataGridKeepVerticalOffset_Left)
                {
                    // The flag is cleared before scrolling, so the ScrollChanged caused by the
                    // restore records that offset instead of restoring again.
                    viewModel.DataGridKeepVerticalOffset_Left = false;

                    xamDataGrid_Left.ScrollInfo.SetVerticalOffset(viewModel.DataGridVerticalOffset_Left);
                }
                else
                {
                    // Normal scrolling is remembered here, so a later keep request can return to
                    // it.
                    viewModel.DataGridVerticalOffset_Left = e.VerticalOffset;
                }
            }

            // ScrollInfo is checked because the other grid may not have built it yet.
            if (viewModel != null && xamDataGrid_Right.ScrollInfo != null && viewModel.ConnectedParameterWindow != connectedParameterWindow.NOT_CONNECTED)
            {
                // Setting only when the offsets differ stops the grids from echoing each other.
                // For example, if left moves to 120 while right is at 80, right is set to 120;
                // right's handler then finds left already at 120 and stops.
                bool movedRight = false;
                if (viewModel.DataGridVerticalOffset_Left != xamDataGrid_Right.ScrollInfo.VerticalOffset)
                {
                    xamDataGrid_Right.ScrollInfo.SetVerticalOffset(viewModel.DataGridVerticalOffset_Left);
                    movedRight = true;
                }

                // Moving the right grid to 0 arms its reset, so the ScrollChanged that move raises
                // snaps it to the top; otherwise the reset is disarmed.
                viewModel.DataGridResetVerticalOffset_Right = movedRight && viewModel.DataGridVerticalOffset_Left == 0;
            }
        }

        // https://stackoverflow.com/questions/23661148/binding-scrollviewer-scrollchanged-event-to-a-wpf-mvvm-viewmodel-raised-exception
        private void ScrollViewer_DataGridRight(object sender, ScrollChangedEventArgs e)
        {
            // Mirror of the left handler with the sides swapped; here the left grid's reset is
            // armed when the left grid was moved to 0.
            var viewModel = DataContext as DE90_ParameteringUserControlViewModel;
            if (viewModel != null)
            {
                if (viewModel.DataGridResetVerticalOffset_Right)
                {
                    viewModel.DataGridVerticalOffset_Right = 0;

                    xamDataGrid_Right.ScrollInfo.SetVerticalOffset(viewModel.DataGridVerticalOffset_Right);

                    viewModel.DataGridResetVerticalOffset_Right = false;
                }
                else
                if (viewModel.DataGridKeepVerticalOffset_Right)
                {
                    viewModel.DataGridKeepVerticalOffset_Right = false;

                    xamDataGrid_Right.ScrollInfo.SetVerticalOffset(viewModel.DataGridVerticalOffset_Right);
                }
                else
                {
                    viewModel.DataGridVerticalOffset_Right = e.VerticalOffset;
                }
            }

            if (viewModel != null && xamDataGrid_Left.ScrollInfo != null && viewModel.ConnectedParameterWindow != connectedParameterWindow.NOT_CONNECTED)
            {
                bool movedLeft = false;
                if (viewModel.DataGridVerticalOffset_Right != xamDataGrid_Left.ScrollInfo.VerticalOffset)
                {
                    xamDataGrid_Left.ScrollInfo.SetVerticalOffset(viewModel.DataGridVerticalOffset_Right);
                    movedLeft = true;
                }

                viewModel.DataGridResetVerticalOffset_Left = movedLeft && viewModel.DataGridVerticalOffset_Right == 0;
            }
        }

        private void TreeView_SelectedItemChanged_Left(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var viewModel = DataContext as DE90_ParameteringUserControlViewModel;
            // A cleared selection gives a null NewValue, which is stored as null and skipped
            // below.
            viewModel.SelectedItemTreeMenuLeft = (DE90_TreeMenuItem)e.NewValue;
            // set it to true insteat, because there might not be a InnerWindow SelectedItem!
            if (viewModel.SelectedItemTreeMenuLeft != null)
            {
                viewModel.SelectedItemTreeMenuLeft.IsExpanded = true;
            }
        }

        private void TreeView_SelectedItemChanged_Right(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var viewModel = DataContext as DE90_ParameteringUserControlViewModel;
            // Same as the left tree, for the right panel's selection.
            viewModel.SelectedItemTreeMenuRight = (DE90_TreeMenuItem)e.NewValue;
            // set it to true insteat, because there might not be a InnerWindow SelectedItem!
            if (viewModel.SelectedItemTreeMenuRight != null)
            {
                viewModel.SelectedItemTreeMenuRight.IsExpanded = true;
            }
        }
    }
}
