/*
 * Stand-in for Infragistics.Windows.Utilities: the two visual-tree walks the program calls.
 * GetDescendantFromName searches below an element (breadth first) for the first FrameworkElement with
 * the given name, template parts included; GetAncestorFromType climbs from an element's parent up to the
 * first element of the given type (or of a subclass when allowSubclass is true).
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Infragistics.Windows
{
    public static class Utilities
    {
        public static DependencyObject GetDescendantFromName(DependencyObject parent, string name)
        {
            if (parent == null)
                return null;

            Queue<DependencyObject> pending = new Queue<DependencyObject>();
            pending.Enqueue(parent);
            while (pending.Count > 0)
            {
                DependencyObject current = pending.Dequeue();
                if (current != parent && current is FrameworkElement element && element.Name == name)
                    return element;

                if (current is Visual || current is Visual3D)
                {
                    int count = VisualTreeHelper.GetChildrenCount(current);
                    for (int i = 0; i < count; i++)
                        pending.Enqueue(VisualTreeHelper.GetChild(current, i));
                }
            }
            return null;
        }

        public static DependencyObject GetAncestorFromType(DependencyObject descendant, Type type, bool allowSubclass)
        {
            DependencyObject current = GetParent(descendant);
            while (current != null)
            {
                if (allowSubclass ? type.IsInstanceOfType(current) : current.GetType() == type)
                    return current;
                current = GetParent(current);
            }
            return null;
        }

        private static DependencyObject GetParent(DependencyObject child)
        {
            if (child == null)
                return null;
            // Text elements (a Run under a TextBlock) are not visuals: their parent is the logical one.
            if (child is Visual || child is Visual3D)
                return VisualTreeHelper.GetParent(child) ?? LogicalTreeHelper.GetParent(child);
            return LogicalTreeHelper.GetParent(child);
        }
    }
}
