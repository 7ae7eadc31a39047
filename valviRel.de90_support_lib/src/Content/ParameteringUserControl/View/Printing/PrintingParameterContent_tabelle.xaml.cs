/*
 * Collects one printed table block, made of parameter path lines and rows with an index and up to
 * three value columns, and keeps a running estimate of its printed height in CalculatedHeight for
 * the page layout. The control is its own DataContext, so its XAML takes rows, header texts and
 * column visibility from these members. Rows are added one at a time or from a TableItems
 * collection, and each row adds the height of its tallest cell. MeasureString measures each cell
 * at the column width set at that moment, so LeftWidth, Col1Width, Col2Width and Col3Width must be
 * set before rows are added.
 */
using valviRel.de90_support_lib.Model;
using valviRel.Localisation.Properties;
using valviRel.Utilities;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.View.Printing
{
    /// <summary>
    /// Interaction logic for PrintingParameterContent_Tabelle.xaml
    /// </summary>
    public partial class PrintingParameterContent_Tabelle : UserControl
    {
        /// <summary>
        /// Starts at 40; path lines, the table header on the first row and each row add to it.
        /// </summary>
        public double CalculatedHeight = 40;
        private readonly double TableHeaderHeight = 19;

        public PrintingParameterContent_Tabelle()
        {
            InitializeComponent();
            DataContext = this;

            CalculatedHeight = 40;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }


        private double _LeftWidth;
        public double LeftWidth
        {
            get
            {
                return _LeftWidth;
            }
            set
            {
                _LeftWidth = value;
            }
        }


        private double _RightWidth_obsolet;
        public double RightWidth_obsolet
        {
            get
            {
                return _RightWidth_obsolet;
            }
            set
            {
                _RightWidth_obsolet = value;
            }
        }


        public double Col1Width { get; set; }
        public double Col2Width { get; set; }
        public double Col3Width { get; set; }


        private List<string> ParameterPath;
        private List<TableContentType> TableContentList;

        public void AddParameterPath(string path)
        {
            if (ParameterPath == null)
            {
                ParameterPath = new List<string>();
            }
            ParameterPath.Add(path);

            // A width of 1e7 keeps the path on one line unless it contains line breaks.
            CalculatedHeight += MeasureString(path, 1e7).Height;
        }



        /// <summary>
        /// A null collection adds nothing; otherwise each item becomes one row from its index text
        /// and its three value texts with units.
        /// </summary>
        public void AddTableContent(TableItems table)
        {
            if (table != null)
            {
                foreach (TableItem item in table)
                {
                    AddTableContent(item.IndexValueString, item.LeftValueStringUnit, item.RightValueStringUnit, item.Col3ValueStringUnit);
                }
            }
        }

        /// <summary>
        /// Starts at double.MinValue, so an empty list would return that value; AddTableContent
        /// always passes at least three heights.
        /// </summary>
        private double GetMaxValue(List<double> values)
        {
            double result = double.MinValue;

            foreach (double value in values)
            {
                result = System.Math.Max(result, value);

            }

            return result;
        }

        /// <summary>
        /// Adds one row and grows CalculatedHeight by its tallest cell; every cell, values
        /// included, is measured bold, and the index is measured at LeftWidth.
        /// </summary>
        public void AddTableContent(string index, string left, string right, string col3)
        {
            if (TableContentList == null)
            {
                TableContentList = new List<TableContentType>();
                // The header height is added only once, when the first row creates the list.
                CalculatedHeight += TableHeaderHeight;
            }



            TableContentType content = new TableContentType();
            content.Index = index;
            content.Col1Text = left;
            content.Col2Text = right;
            content.Col3Text = col3;
            // Each row keeps the third-column visibility from the moment it is added, so rows
            // added before Col3Width is set stay collapsed even if the width changes later.
            content.Col3Visibility = Col3Width > 0 ? Visibility.Visible : Visibility.Collapsed;

            TableContentList.Add(content);

            List<double> list = new List<double>();
            list.Add(MeasureString(index, LeftWidth, true).Height);
            list.Add(MeasureString(left, Col1Width, true).Height);
            list.Add(MeasureString(right, Col2Width, true).Height);
            // The third cell counts only while its column is shown; for example, index, input and
            // output heights of 18, 18 and 36 add 36 whatever the third text is.
            if (Col3Width > 0)
            {
                list.Add(MeasureString(col3, Col3Width, true).Height);
            }

            double max = GetMaxValue(list);
            CalculatedHeight += max; 

        }

        public IEnumerable<string> GetParameterPath
        {
            get
            {
                if (ParameterPath != null)
                {
                    foreach (string item in ParameterPath)
                    {
                        yield return item;
                    }
                }
            }
        }

        public List<TableContentType> GetTableContent
        {
            get
            {
                return TableContentList;
            }
        }



        /// <summary>
        /// Uses the same measurement as the two-column block: wrap at colWidth, unlimited height, 5
        /// added to the height, and 0 by 0 for null or empty text.
        /// </summary>
        public Size MeasureString(string s, double colWidth, bool BoldFlag = false)
        {
            if (string.IsNullOrEmpty(s))
            {
                return new Size(0, 0);
            }

            var textBlock = new TextBlock
            {
                Text = s,
                TextWrapping = TextWrapping.Wrap,
                FontWeight = FontWeights.Normal,
                LineStackingStrategy = LineStackingStrategy.BlockLineHeight,
                FontFamily = new FontFamily(new System.Uri("pack://application:,,,/"), "./../../../../Fonts/#RobotoRegular.ttf"),
            };
            textBlock.FontSize = Converter.PointsToPixels(9.5d);
            if (BoldFlag)
            {
                textBlock.FontWeight = FontWeights.Bold;
            }
            textBlock.Measure(new System.Windows.Size(colWidth, double.PositiveInfinity));

            return new Size(textBlock.DesiredSize.Width, textBlock.DesiredSize.Height + 5);

        }

        /// <summary>
        /// The header texts of the first two columns default to resource strings; the third header
        /// starts empty.
        /// </summary>
        private string _Col1HeaderText = ResStrings.TAB_INPUT_TEXT_INPUT;
        public string Col1HeaderText
        {
            get
            {
                return _Col1HeaderText;
            }
            set
            {
                _Col1HeaderText = value;
            }
        }

        private string _Col2HeaderText = ResStrings.TAB_INPUT_TEXT_OUTPUT;
        public string Col2HeaderText
        {
            get
            {
                return _Col2HeaderText;
            }
            set
            {
                _Col2HeaderText = value;
            }
        }


        private string _Col3HeaderText = "";
        public string Col3HeaderText
        {
            get
            {
                return _Col3HeaderText;
            }
            set
            {
                _Col3HeaderText = value;
            }
        }

        /// <summary>
        /// A column is shown only while its header text is neither null nor empty, so clearing a
        /// header hides the column.
        /// </summary>
        public Visibility Col1Visibility
        {
            get
            {
                if (!string.IsNullOrEmpty(Col1HeaderText))
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        public Visibility Col2Visibility
        {
            get
            {
                if (!string.IsNullOrEmpty(Col2HeaderText))
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Unlike the first two columns, the third column's visibility follows Col3Width rather
        /// than its header text.
        /// </summary>
        public Visibility Col3Visibility
        {
            get
            {
                if (Col3Width > 0) return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// One row of the table; Col3Visibility is fixed for each row when AddTableContent creates
        /// it.
        /// </summary>
        public class TableContentType
        {
            public string Index { get; set; }
            public string Col1Text { get; set; }
            public string Col2Text { get; set; }
            public string Col3Text { get; set; }
            public Visibility Col3Visibility { get; set; }
        }

    }
}
