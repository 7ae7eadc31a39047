/*
 * Makes the selected item of a WPF TreeView bindable. TreeView.SelectedItem can only be read, so
 * this behavior mirrors it into its own dependency property. When the tree's selection changes,
 * the new item is copied into SelectedItem. When the bound value changes, the tree selects it only
 * if it is a TreeViewItem. Attaching subscribes to the tree's event and detaching unsubscribes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace valviRel.common_lib.Behaviors
{
    ////--- Für die TreeView zur Behandlung der kontextsensitiven Menüs
    public class BindableSelectedItemBehavior : Behavior<TreeView>
    {
        public static readonly DependencyProperty SelectedItemProperty =
             DependencyProperty.Register("SelectedItem", typeof(object), typeof(BindableSelectedItemBehavior),
             new UIPropertyMetadata(null, OnSelectedItemChanged));


        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        private static void OnSelectedItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Data objects supplied through ItemsSource are not TreeViewItems, so setting such an
            // object from the binding does not change the tree's selection.
            TreeViewItem item = e.NewValue as TreeViewItem;
            if (item != null)
                item.SetValue(TreeViewItem.IsSelectedProperty, true);
        }
        protected override void OnAttached()
        {
            base.OnAttached();
            // The handler must be added here and removed in OnDetaching, so that a detached
            // behavior stops updating SelectedItem.
            this.AssociatedObject.SelectedItemChanged += OnTreeViewSelectedItemChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            if (this.AssociatedObject != null)
                this.AssociatedObject.SelectedItemChanged -= OnTreeViewSelectedItemChanged;
        }

        private void OnTreeViewSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Writing the property also runs OnSelectedItemChanged, which selects the item again
            // only if it is a TreeViewItem.
            this.SelectedItem = e.NewValue;
        }
    }
}
