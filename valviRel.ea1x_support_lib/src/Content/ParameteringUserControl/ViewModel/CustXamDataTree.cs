/*
 * A TreeView whose item templates and bindings are all built in code. The constructor adds one
 * hierarchical template per menu level and binds the items and the selection to paths on the
 * DataContext. The selection then stays in step both ways: picking a node writes SelectedMenuItem,
 * and a new SelectedMenuItem from the view model makes SelectContainer find and select the
 * matching node. The two subclasses differ only in the property paths they pass in.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel
{
    /// <summary>
    /// Seitenmenue eines Parameterfensters: Baum ueber SideMenuTree.MenuLevel1_Items (Ebenen 1..4, Text = Name)
    /// des ParameteringUserControlViewModel im DataContext. Die Auswahl im Baum wird SelectedMenuItem_Left/_Right,
    /// und ein vom View-Model gesetzter Menuepunkt wird im Baum ausgewaehlt.
    /// </summary>
    public class CustXamDataTree : TreeView
    {
        /// <summary>
        /// Because the property binds two-way by default, the plain Binding set in the constructor
        /// also writes user selections back to the view model.
        /// </summary>
        public static readonly DependencyProperty SelectedMenuItemProperty =
            DependencyProperty.Register("SelectedMenuItem", typeof(object), typeof(CustXamDataTree),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedMenuItemChanged));

        public object SelectedMenuItem
        {
            get { return GetValue(SelectedMenuItemProperty); }
            set { SetValue(SelectedMenuItemProperty, value); }
        }

        protected CustXamDataTree(string sideMenuPath, string selectedItemPath)
        {
            // Templates are stored in the tree's own Resources under DataTemplateKeys, so each
            // MenuLevelN item picks its template by type; level 4 gets no child binding and is a
            // leaf.
            AddLevelTemplate(typeof(MenuLevel1), "MenuLevel2_Items");
            AddLevelTemplate(typeof(MenuLevel2), "MenuLevel3_Items");
            AddLevelTemplate(typeof(MenuLevel3), "MenuLevel4_Items");
            AddLevelTemplate(typeof(MenuLevel4), null);

            SetBinding(ItemsSourceProperty, new Binding(sideMenuPath + ".MenuLevel1_Items"));
            SetBinding(SelectedMenuItemProperty, new Binding(selectedItemPath));
            // A null NewValue, which the event can report, is ignored so the view model keeps its
            // last selection.
            SelectedItemChanged += (s, e) => { if (e.NewValue != null) SelectedMenuItem = e.NewValue; };
        }

        private void AddLevelTemplate(Type level, string childItems)
        {
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding("Name"));
            HierarchicalDataTemplate template = new HierarchicalDataTemplate(level) { VisualTree = text };
            if (childItems != null)
                template.ItemsSource = new Binding(childItems);
            Resources.Add(new DataTemplateKey(level), template);
        }

        private static void OnSelectedMenuItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CustXamDataTree tree = (CustXamDataTree)d;
            // The comparison skips the search when the value came from the tree's own selection,
            // so SelectedItemChanged and this callback do not feed each other.
            if (e.NewValue != null && tree.SelectedItem != e.NewValue)
                SelectContainer(tree, e.NewValue);
        }

        // sucht den TreeViewItem des Menuepunkts (aufgeklappte Ebenen) und waehlt ihn aus
        private static bool SelectContainer(ItemsControl parent, object item)
        {
            // Containers exist only for generated items, so the search first tries this level
            // directly.
            TreeViewItem tvi = parent.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
            if (tvi != null)
            {
                tvi.IsSelected = true;
                tvi.BringIntoView();
                return true;
            }
            foreach (object child in parent.Items)
            {
                TreeViewItem sub = parent.ItemContainerGenerator.ContainerFromItem(child) as TreeViewItem;
                if (sub != null)
                {
                    // Each child is expanded and laid out so its own containers are generated
                    // before the recursion. If the item is not below it, the old expansion state
                    // is restored; if the item is found nowhere, false comes back and nothing is
                    // selected.
                    bool expanded = sub.IsExpanded;
                    sub.IsExpanded = true;
                    sub.UpdateLayout();
                    if (SelectContainer(sub, item))
                        return true;
                    sub.IsExpanded = expanded;
                }
            }
            return false;
        }
    }

    public class CustXamDataTree_Left : CustXamDataTree
    {
        public CustXamDataTree_Left() : base("Sidemenu_Left", "SelectedMenuItem_Left") { }
    }

    public class CustXamDataTree_Right : CustXamDataTree
    {
        public CustXamDataTree_Right() : base("Sidemenu_Right", "SelectedMenuItem_Right") { }
    }
}
