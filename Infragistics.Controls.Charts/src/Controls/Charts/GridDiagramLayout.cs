using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Provides a panel to arrange <see cref="XamDiagram"/> nodes in a grid layout.
    /// </summary>
    public class GridDiagramLayout : FrameworkElement, IDiagramLayout
    {
        #region Constants
        private const string ColumnCountPropertyName = "ColumnCount";
        private const string ColumnWidthPropertyName = "ColumnWidth";
        private const string RowHeightPropertyName = "RowHeight";
        private const string StartPointPropertyName = "StartPoint";               
        #endregion // Constants

        #region ColumnCount   
        /// <summary>
        /// Identifies the ColumnCount dependency property.
        /// </summary>                
        public static readonly DependencyProperty ColumnCountProperty = DependencyProperty.Register(ColumnCountPropertyName, typeof(int), typeof(GridDiagramLayout), new PropertyMetadata(0));

        /// <summary>
        /// Gets or sets the number of columns. If the value is less than or equal to zero, then the number of columns is the square root of the number of nodes in the given diagram, rounded up.
        /// </summary>
        /// <value>An integer value that represents the number of columns in the layout.</value>
        /// <remarks>
        /// This is a dependency property.
        /// </remarks>
        /// <seealso cref="ColumnCountProperty"/>
        public int ColumnCount
        {
            get
            {
                return (int)this.GetValue(GridDiagramLayout.ColumnCountProperty);

            }

            set
            {
                this.SetValue(GridDiagramLayout.ColumnCountProperty, value);
            }
        }
        #endregion // ColumnCount

        #region ColumnWidth
        /// <summary>
        /// Identifies the ColumnWidth dependency property.
        /// </summary>                
        public static readonly DependencyProperty ColumnWidthProperty = DependencyProperty.Register(ColumnWidthPropertyName, typeof(double), typeof(GridDiagramLayout), new PropertyMetadata((double)0));

        /// <summary>
        /// Gets or sets the width of the columns. If the value is less than or equal to zero, then the column width is set to 2.5 times the uniform height of the first node in the given diagram.
        /// </summary>
        /// <value>A value of type <see cref="double"/> which represents the width of the columns in the layout.</value>        
        /// <seealso cref="ColumnWidthProperty"/>
        public double ColumnWidth
        {
            get
            {
                return (double)this.GetValue(GridDiagramLayout.ColumnWidthProperty);

            }

            set
            {
                this.SetValue(GridDiagramLayout.ColumnWidthProperty, value);
            }
        }
        #endregion // ColumnWidth

        #region RowHeight
        /// <summary>
        /// Identifies the RowHeight dependency property.
        /// </summary>                
        public static readonly DependencyProperty RowHeightProperty = DependencyProperty.Register(RowHeightPropertyName, typeof(double), typeof(GridDiagramLayout), new PropertyMetadata((double)0));

        /// <summary>
        /// Gets or sets the height of the rows. If the value is less than or equal to zero, then the row height is set to 1.5 times the uniform height of the first node in the given diagram.
        /// </summary>
        /// <value>A value of type <see cref="double"/> which represents the height of the rows in the layout.</value>                
        /// <seealso cref="RowHeightProperty"/>
        public double RowHeight
        {
            get
            {
                return (double)this.GetValue(GridDiagramLayout.RowHeightProperty);

            }

            set
            {
                this.SetValue(GridDiagramLayout.RowHeightProperty, value);
            }
        }
        #endregion // RowHeight 

        #region StartPoint
        /// <summary>
        /// Identifies the StartPoint dependency property.
        /// </summary>                
        public static readonly DependencyProperty StartPointProperty = DependencyProperty.Register(StartPointPropertyName, typeof(Point), typeof(GridDiagramLayout));

        /// <summary>
        /// Gets or sets the position for the top left of the grid.
        /// </summary>
        /// <value>A value of type <see cref="Point"/> which represents the origin of the top-left node in the layout.</value>                        
        /// <seealso cref="StartPointProperty"/>
        public Point StartPoint
        {
            get
            {
                return (Point)this.GetValue(GridDiagramLayout.StartPointProperty);

            }

            set
            {
                this.SetValue(GridDiagramLayout.StartPointProperty, value);
            }
        }
        #endregion // StartPoint        

        #region IDiagramLayout
        /// <summary>
        /// Provides a method that allows the grid layout panel to arrange its nodes. 
        /// </summary>  
        /// <param name="nodes">The nodes to arrange.</param>      
        public void ArrangeNodes(IEnumerable<DiagramNode> nodes)
        {
            var nodeList = nodes.ToList();
            if (nodeList.Count == 0)
            {
                return;
            }

            int columnCount = this.ColumnCount;
            if (columnCount <= 0)
            {
                columnCount = (int)Math.Ceiling(Math.Sqrt(nodeList.Count));
            }
            double columnWidth = this.ColumnWidth;
            if (columnWidth <= 0)
            {                
                columnWidth = 2.5 * nodeList[0].UniformHeight;
            }

            double rowHeight = this.RowHeight;
            if (rowHeight <= 0)
            {                                            
                rowHeight = nodeList[0].UniformHeight * 1.5;
            }

            int i = 0;            
            double x = this.StartPoint.X;
            double y = this.StartPoint.Y;
            while (i < nodeList.Count)
            {
                for (int c = 0; c < columnCount && i < nodeList.Count; i++, c++)
                {
                    nodeList[i].Position = new Point(x, y);
                    x += columnWidth;
                }
                x = this.StartPoint.X;
                y += rowHeight;
            }
        }
        #endregion //IDiagramLayout
    }
}
