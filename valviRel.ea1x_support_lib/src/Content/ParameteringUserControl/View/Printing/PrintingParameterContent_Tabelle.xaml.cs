/*
 * Builds the data for a printed parameter table and keeps a running estimate of the height it will
 * need on the page. Callers add path lines with AddParameterPath and rows through either
 * AddTableContent overload. Each call measures its text with MeasureString and adds the result to
 * the public CalculatedHeight, which starts at 40. Set the column widths before adding rows,
 * because heights are measured once when a row is added and never recomputed. The collected paths
 * and rows are read back through GetParameterPath and GetTableContent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.View.Printing
{
    /// <summary>
    ///   Interaktionslogik für PrintingParameterContent_Tabelle.xaml
    /// </summary>
    public partial class PrintingParameterContent_Tabelle : UserControl
    {
        public PrintingParameterContent_Tabelle()
        {
            InitializeComponent();
            // Bindings in the control's markup resolve against the control itself, so they read
            // GetParameterPath and GetTableContent directly.
            this.DataContext = this;
            CalculatedHeight = 40;
        }

        #region Private Methods

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion Private Methods

        #region Private Fields

        private double _LeftWidth;

        private double _RightWidth;
        private List<string> ParameterPath;
        /// <summary>
        /// Stays null until the first row is added; that first row also adds the header height,
        /// once.
        /// </summary>
        private List<TableContentType> TableContentList;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Wrap width for the index column when rows are measured; changing it later does not
        /// rescale heights already added.
        /// </summary>
        public double LeftWidth
        {
            get
            {
                return this._LeftWidth;
            }
            set
            {
                this._LeftWidth = value;
            }
        }

        /// <summary>
        /// Wrap width for both the input and the output column measurements.
        /// </summary>
        public double RightWidth
        {
            get
            {
                return this._RightWidth;
            }
            set
            {
                this._RightWidth = value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        public void AddParameterPath(string path)
        {
            if (ParameterPath == null)
            {
                ParameterPath = new List<string>();
            }

            ParameterPath.Add(path);
            // The huge width means the path is measured without wrapping, so each path adds one
            // text line plus the 5 pixel padding from MeasureString, more only if it contains line
            // breaks.
            CalculatedHeight += this.MeasureString(path, 10000000).Height;
        }

        public void AddTableContent(valviRel.ea1x_support_lib.Model.TableItems table)
        {
            if (table != null)
            {
                // A null table adds nothing; each item goes through the string overload so it is
                // counted in the height.
                foreach (valviRel.ea1x_support_lib.Model.TableItem item in table)
                {
                    this.AddTableContent(item.IndexValueString, item.LeftValueStringUnit, item.RightValueStringUnit);
                }
            }
        }

        public void AddTableContent(string index, string left, string right)
        {
            if (TableContentList == null)
            {
                TableContentList = new List<TableContentType>();
                CalculatedHeight += TableHeaderHeight;
            }

            TableContentType entry = new TableContentType();
            entry.Index = index;
            entry.Input = left;
            entry.Output = right;
            TableContentList.Add(entry);
            // The row takes the height of its tallest cell: the index is measured bold at
            // LeftWidth, the input bold at RightWidth and the output normal at RightWidth.
            // Example: cells measuring 23, 23 and 41 pixels add 41.
            CalculatedHeight += Math.Max(MeasureString(index, LeftWidth, true).Height,
                Math.Max(MeasureString(left, RightWidth, true).Height, MeasureString(right, RightWidth, false).Height));
        }

        /// <summary>
        ///   Gibt den Pfad als Aufzählung zurück.
        /// </summary>
        public IEnumerable<string> GetParameterPath
        {
            get
            {
                // Yields nothing when no path was added.
                if (ParameterPath != null)
                {
                    foreach (string path in ParameterPath)
                    {
                        yield return path;
                    }
                }
            }
        }

        public List<TableContentType> GetTableContent
        {
            get
            {
                // Returns the live list, or null while no row has been added.
                return this.TableContentList;
            }
        }

        public Size MeasureString(string s, double colWidth, bool BoldFlag = false)
        {
            if (string.IsNullOrEmpty(s))
            {
                // Null or empty text takes no height at all, not even the padding.
                return new Size(0, 0);
            }

            var formattedText = new TextBlock
            {
                Text = s,
                TextWrapping = TextWrapping.Wrap,
                FontWeight = FontWeights.Normal,
                LineStackingStrategy = LineStackingStrategy.BlockLineHeight,
                FontFamily = new FontFamily(new Uri("pack://application:,,,/"), "./../../../../Fonts/#RobotoRegular.ttf"),
            };
            formattedText.FontSize = valviRel.Utilities.Converter.PointsToPixels(9.5);
            if (BoldFlag)
            {
                formattedText.FontWeight = FontWeights.Bold;
            }

            // Infinite height lets the text wrap freely at colWidth; the 5 pixels added to the
            // measured height are padding for each cell or path line.
            formattedText.Measure(new Size(colWidth, double.PositiveInfinity));
            return new Size(formattedText.DesiredSize.Width, formattedText.DesiredSize.Height + 5);
        }

        #endregion Public Methods

        /// <summary>
        /// Running height estimate; both the initializer and the constructor set it to 40, so every
        /// new control starts from that base.
        /// </summary>
        public double CalculatedHeight = 40;
        private readonly double TextLineHeight = 18;
        private readonly double TableHeaderHeight = 19;

        /// <summary>
        /// One row of the table; Input and Output come from an item's left and right values with
        /// their units.
        /// </summary>
        public class TableContentType
        {
            public string Index { get; set; }
            public string Input { get; set; }
            public string Output { get; set; }
        }
    }

    public class SampleData
    {
        public List<PrintingParameterContent.TableContentType> GetTableContent
        {
            get
            {
                return new List<PrintingParameterContent.TableContentType>
                {
                    new PrintingParameterContent.TableContentType { LeftSide = "Darstellung", RightSide = "Listendarstellung" },
                    new PrintingParameterContent.TableContentType { LeftSide = "Helligkeit", RightSide = "100%" },
                    new PrintingParameterContent.TableContentType { LeftSide = "Farbschema", RightSide = "Farbschema 2 (hell)" }
                };
            }
        }
    }

    public class SampleData_Tabelle
    {
        public List<PrintingParameterContent_Tabelle.TableContentType> GetTableContent
        {
            get
            {
                // Fixed three-row sample in the shape of TableContentType, independent of any
                // control instance.
                return new List<PrintingParameterContent_Tabelle.TableContentType>
                {
                    new PrintingParameterContent_Tabelle.TableContentType { Index = "1", Input = "0 mA", Output = "100 l/min" },
                    new PrintingParameterContent_Tabelle.TableContentType { Index = "2", Input = "10 mA", Output = "200 l/min" },
                    new PrintingParameterContent_Tabelle.TableContentType { Index = "3", Input = "20 mA", Output = "1000 l/min" }
                };
            }
        }
    }
}
