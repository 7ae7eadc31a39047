/*
 * Collects the lines and rows of one printed parameter block and keeps a running estimate of its
 * printed height in CalculatedHeight, which the page layout reads to place it. The control is its
 * own DataContext, so its XAML reads the path list, the rows and their visibility flags from it.
 * Heights come from MeasureString, which measures each text with a throw-away TextBlock in the
 * print font. LeftWidth and RightWidth must be set before rows are added, because each row is
 * measured with the widths current at that moment.
 */
using valviRel.Utilities;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.View.Printing
{
    /// <summary>
    /// Interaction logic for PrintingParameterContent.xaml
    /// </summary>
    public partial class PrintingParameterContent : UserControl
    {
        /// <summary>
        /// Starts at 40 and grows with each added path line and row; nothing subtracts from it.
        /// </summary>
        public double CalculatedHeight = 40;
        /// <summary>
        /// Added only once, when the first row creates the row list.
        /// </summary>
        private readonly double TableHeaderHeight = 19;

        public PrintingParameterContent()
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

        private double _RightWidth;
        public double RightWidth
        {
            get
            {
                return _RightWidth;
            }
            set
            {
                _RightWidth = value;
            }
        }


        private List<string> ParameterPath;
        private List<TableContentType> TableContentList;

        public void AddParameterPath(string path)
        {
            if (ParameterPath == null)
            {
                ParameterPath = new List<string>();
            }
            ParameterPath.Add(path);

            // A width of 1e7 keeps the path from wrapping in practice, so it counts as one line
            // unless it contains line breaks.
            CalculatedHeight += MeasureString(path, 1e7).Height;
        }



        /// <summary>
        /// Forwards the three texts; the entry passed in is not stored itself but copied, with its
        /// left text in upper case.
        /// </summary>
        public void AddTableContent(TableContentType content)
        {
            AddTableContent(content.LeftSide, content.RightSide, content.Col3Text);
        }

        public void AddTableContent(string left, string right, string col3Text)
        {
            if (TableContentList == null)
            {
                TableContentList = new List<TableContentType>();
                CalculatedHeight += TableHeaderHeight;
            }



            TableContentType content = new TableContentType();
            // The left text is stored in upper case and measured bold, so the estimate uses the
            // same text the row holds.
            content.LeftSide = left.ToUpper();
            content.RightSide = right;
            content.Col3Text = col3Text;

            TableContentList.Add(content);

            // Row height is the taller of the two cells; for example, a label of 18 and a value
            // wrapped to 36 adds 36.
            CalculatedHeight += System.Math.Max(MeasureString(left.ToUpper(), LeftWidth, true).Height, MeasureString(right, RightWidth).Height);
        }

        /// <summary>
        /// Yields nothing, rather than null, while no path has been added.
        /// </summary>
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
        /// <summary>
        /// Collapsed when no path list exists or when it is empty.
        /// </summary>
        public Visibility VisibilityParameterPath
        {
            get
            {
                Visibility result = Visibility.Collapsed;

                if (ParameterPath != null)
                {
                    result = (ParameterPath.Count > 0) ? Visibility.Visible : Visibility.Collapsed;
                }

                return result;
            }
        }

        /// <summary>
        /// Returns null until the first row is added.
        /// </summary>
        public List<TableContentType> GetTableContent
        {
            get
            {
                return TableContentList;
            }
        }

        public Visibility VisibilityTableContent
        {
            get
            {
                Visibility result = Visibility.Collapsed;

                if (GetTableContent != null)
                {
                    result = (GetTableContent.Count > 0) ? Visibility.Visible : Visibility.Collapsed;
                }

                return result;
            }
        }

        /// <summary>
        /// Measures s wrapped at colWidth with unlimited height and adds 5 to the height; null or
        /// empty text measures 0 by 0, so an empty cell adds no height.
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
                TextWrapping= TextWrapping.Wrap,
                FontWeight = FontWeights.Normal,
                LineStackingStrategy= LineStackingStrategy.BlockLineHeight,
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
        /// One row of the block: the upper-cased label, its value and a third text.
        /// </summary>
        public class TableContentType
        {
            public string LeftSide { get; set; }
            public string RightSide { get; set; }
            public string Col3Text { get; set; }

        }

    }      
}
