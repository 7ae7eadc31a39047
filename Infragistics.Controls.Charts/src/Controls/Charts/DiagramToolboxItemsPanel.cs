/*
 * Lays out toolbox entries in a grid of equal-width columns. Each column is as wide as the widest
 * child, and the panel uses as many columns as fit the available width, with at least one.
 * MeasureOverride stores the column count, row count, row heights and column width in fields, and
 * ArrangeOverride reads them, so arranging depends on the latest measure pass. Each row is as tall
 * as its tallest child.
 */
namespace Infragistics.Controls.Charts
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation.Provider;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using Infragistics.Controls.Charts.Primitives;

    public class DiagramToolboxItemsPanel : Panel
    {
        /// <summary>
        /// Column width shared by measure and arrange. It is reset to -1 before each measure so
        /// that the first child's width always replaces it.
        /// </summary>
        private double largestWidth = -1;
        int numberOfColumns;
        int numberOfRows;
        double[] rowHeights;
        private readonly Size DEFAULT_TOOLBOX_ITEM_SIZE = new Size(120, 60);

        protected override Size MeasureOverride(Size availableSize)
        {
            var children = this.InternalChildren;
            var childrenCount = children.Count;

            // With no children, the base panel's measure result is returned and the layout fields
            // keep their previous values.
            if (childrenCount == 0)
            {
                return base.MeasureOverride(availableSize);
            }

            double height = 0;
            var childHeights = new double[childrenCount];
            this.largestWidth = -1;

            for (var i = 0; i < childrenCount; i++)
            {
                // Every child must be a DiagramToolboxCategoryItem whose Content is a
                // DiagramToolboxItem; any other child makes these casts throw.
                var categoryItem = (DiagramToolboxCategoryItem)children[i];
                var itemContent = (DiagramToolboxItem)categoryItem.Content;
                var childAvailableSize = availableSize;

                if (itemContent.IsDefaultItem)
                {
                    // Default items without a local Width or Height are measured within 120 by 60.
                    // A locally set dimension uses the panel's full available size on that axis
                    // instead.
                    childAvailableSize.Width = categoryItem.ReadLocalValue(FrameworkElement.WidthProperty) == DependencyProperty.UnsetValue ? this.DEFAULT_TOOLBOX_ITEM_SIZE.Width : availableSize.Width;
                    childAvailableSize.Height = categoryItem.ReadLocalValue(FrameworkElement.HeightProperty) == DependencyProperty.UnsetValue ? this.DEFAULT_TOOLBOX_ITEM_SIZE.Height : availableSize.Height;
                }

                categoryItem.Measure(childAvailableSize);

                height += categoryItem.DesiredSize.Height;
                childHeights[i] = categoryItem.DesiredSize.Height;

                if (categoryItem.DesiredSize.Width > this.largestWidth)
                {
                    this.largestWidth = categoryItem.DesiredSize.Width;
                }
            }

            double newHeight = 0;

            // For example, a width of 400 and a widest child of 120 give 3 columns (3.33
            // truncated). A width narrower than the widest child still yields 1 column.
            this.numberOfColumns = Math.Max((int)(availableSize.Width / this.largestWidth), 1);
            // Seventeen children in 3 columns need ceil(17/3) = 6 rows, and the last row holds 2.
            this.numberOfRows = (int)Math.Ceiling((double)childrenCount / this.numberOfColumns);
            this.rowHeights = new double[this.numberOfRows];

            if (this.numberOfColumns > 1)
            {
                for (var i = 0; i < childrenCount; i++)
                {
                    // Child i falls in row i / columns; with 3 columns, children 0 to 2 set row 0
                    // to the tallest of them.
                    this.rowHeights[i / this.numberOfColumns] = Math.Max(childHeights[i], this.rowHeights[i / this.numberOfColumns]);
                }

                newHeight = this.rowHeights.Sum();
            }
            else
            {
                newHeight = height;
                // With one column every row holds one child, so the child heights serve as the row
                // heights directly.
                this.rowHeights = childHeights;
            }

            // Under unbounded width the panel asks for exactly columns times column width;
            // otherwise it takes all the width offered.
            return new Size(double.IsInfinity(availableSize.Width) ? this.numberOfColumns * this.largestWidth : availableSize.Width, newHeight);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var children = this.InternalChildren;
            var position = new Point(0, 0);

            for (var rowNumber = 0; rowNumber < numberOfRows; rowNumber++)
            {
                var childSize = new Size(0, 0);
                // The second condition stops the last, partly filled row at the final child.
                for (var j = 0; j < numberOfColumns && (rowNumber * numberOfColumns) + j < children.Count; j++)
                {
                    var child = children[rowNumber * numberOfColumns + j];
                    childSize = child.DesiredSize;
                    // Centres the child vertically in its row; a row 60 tall and a child 40 tall
                    // give an offset of 10.
                    var verticalOffset = (rowHeights[rowNumber] - childSize.Height) / 2;
                    position.Offset(0, verticalOffset);
                    child.Arrange(new Rect(position, childSize));
                    // Moves one column right and undoes the vertical offset, so the next child
                    // starts at the row's top.
                    position.Offset(this.largestWidth, -verticalOffset);
                }

                // Returns to the left edge and moves down by this row's height to start the next
                // row.
                position.Offset(-position.X, this.rowHeights[rowNumber]);
            }

            return finalSize;
        }

        #region Helper Classes
        /// <summary>
        /// This class is used for Testing Visual Data for DiagramToolboxItems.
        /// </summary>
        public class DiagramToolboxItemsPanelVisualData
        {
            /// <summary>
            /// Gets or sets the category items hosted by the panel.
            /// </summary>
            public List<DiagramToolboxCategoryItem> DiagramToolboxCategoryItems { get; set; }
        }
        #endregion
    }
}
