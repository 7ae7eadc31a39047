/*
 * Toggle button that opens its context menu just below itself on click. IsChecked is bound to the
 * menu's IsOpen, so the button stays pressed while the menu is open and releases when it closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace valviRel.common_lib.Model
{
  public class DropDownButton : ToggleButton
  {
    public DropDownButton()
    {
      // The binding source is the button itself, so the path follows whatever menu DropDown
      // currently holds.
      Binding b = new Binding("DropDown.IsOpen") { Source = this };
      this.SetBinding(IsCheckedProperty, b);
    }

    public static readonly DependencyProperty DropDownProperty =
        DependencyProperty.Register("DropDown", typeof(ContextMenu), typeof(DropDownButton),
        new UIPropertyMetadata(null));

    public ContextMenu DropDown
    {
      get { return (ContextMenu)GetValue(DropDownProperty); }
      set { SetValue(DropDownProperty, value); }
    }

    /// <summary>
    /// Does not call the base, so the button neither toggles itself nor raises Click; its checked
    /// state comes only from the binding.
    /// </summary>
    protected override void OnClick()
    {
      if (DropDown != null)
      {
        DropDown.PlacementTarget = this;
        DropDown.Placement = PlacementMode.Bottom;
        DropDown.IsOpen = true;
      }
    }
  }
}
