/*
 * Lets plain DrawingVisual objects appear in the WPF visual tree. DrawingVisualHost keeps them in
 * a VisualCollection parented to itself and reports that collection through VisualChildrenCount
 * and GetVisualChild, which WPF calls to render and hit-test children. DrawingVisualPresenter is a
 * DrawingVisual whose sole child is the visual last assigned to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Controls.Charts
{
    internal class DrawingVisualHost : FrameworkElement
    {
        public DrawingVisualHost()
        {
            // Passing this as the parent makes every visual added to Children a visual child of
            // the host; the two overrides below must report this same collection or WPF would not
            // draw it.
            Children = new VisualCollection(this);
        }

        public VisualCollection Children { get; private set; }

        public void ClearItems()
        {
            Children.Clear();
        }

        public void AddItem(DrawingVisual drawingVisual)
        {
            Children.Add(drawingVisual);
        }

        public void RemoveItem(DrawingVisual drawingVisual)
        {
            Children.Remove(drawingVisual);
        }

        public void RemoveItemAt(int itemIndex)
        {
            Children.RemoveAt(itemIndex);
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return Children.Count;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            // Indexes outside 0..Count-1 throw ArgumentOutOfRangeException, e.g. index 3 when
            // three visuals are held.
            if (index < 0 || index >= Children.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            return Children[index];
        }
    }

    internal class DrawingVisualPresenter : DrawingVisual
    {
        private DrawingVisual _drawingVisual;

        public DrawingVisual DrawingVisual
        {
            get
            {
                return _drawingVisual;
            }
            set
            {
                if (_drawingVisual != value)
                {
                    _drawingVisual = value;

                    // Clearing before adding keeps at most one child, so assigning a new visual
                    // replaces the previous one rather than stacking it; the inequality check
                    // above skips this when the same instance is assigned again.
                    this.Children.Clear();
                    this.Children.Add(_drawingVisual);
                }
            }
        }
    }
}
