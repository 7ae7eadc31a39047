using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using valviRel.Utilities;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.View.Printing
{
    /// <summary>
    /// Logique d'interaction pour PrintingParameterContent.xaml
    /// </summary>
    public partial class PrintingParameterContent : UserControl
    {
        public double CalculatedHeight = 40;

        private double _LeftWidth;
        private double _RightWidth;

        private readonly double TextLineHeight = 18;
        private readonly double TableHeaderHeight = 19;

        private List<String> ParameterPath;
        private List<TableContentType> TableContentList;

        /// <summary>
        /// Konstruktor PrintingParameterContent
        /// </summary>
        public PrintingParameterContent()
        {
            InitializeComponent();
            this.DataContext = this;

            // Minimale Seitenhöhe
            CalculatedHeight = 40;
        }

        /// <summary>
        /// Ereignis beim Laden des Steuerelements
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Das Ereignis</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Schreiben des Wertes LeftWidth
        /// </summary>
        /// <value>double Wert LeftWidth</value>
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

        /// <summary>
        /// Schreiben des Wertes RightWidth
        /// </summary>
        /// <value>double Wert RightWidth</value>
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

        /// <summary>
        /// Methode fügt Pfad Parameter hinzu
        /// </summary>
        /// <param name="path">Pfad zum Parametergruppen</param>
        public void AddParameterPath(String path)
        {
            // Pfad Speicher
            if (ParameterPath == null)
            {
                ParameterPath = new List<String>();
            }

            // Pfad hinzufügen
            ParameterPath.Add(path);

            // Höhe kalkulieren
            CalculatedHeight += MeasureString(path, 10000000, false).Height;

        }

        /// <summary>
        /// Gibt Tabellenzeile zurück
        /// </summary>
        /// <param name="content">Klasse TableContentType</param>
        public void AddTableContent(TableContentType content)
        {
            // Zeile hinzufügen
            AddTableContent(content.LeftSide, content.RightSide);
        }

        /// <summary>
        /// Gibt Tabellenzeile zurück
        /// </summary>
        /// <param name="left">LeftSide</param>
        /// <param name="right">RightSide</param>
        public void AddTableContent(String left, String right)
        {
            // Tabellenkopf hinzufügen
            if (TableContentList == null)
            {
                TableContentList = new List<TableContentType>();

                // Höhe kalkulieren
                CalculatedHeight += TableHeaderHeight;
            }

            // Zeile als Klasse
            TableContentType tableContent = new TableContentType();
            tableContent.LeftSide = left.ToUpper();
            tableContent.RightSide = right;

            // Zelle hinzufügen
            TableContentList.Add(tableContent);

            // Höhe kalkulieren (zwei Zeilen werden verglichen Max)
            CalculatedHeight += Math.Max(MeasureString(left.ToUpper(), LeftWidth, true).Height,
                                                  MeasureString(right, RightWidth).Height);
        }

        /// <summary>
        /// Gibt Pfad des Parameters zurück
        /// </summary>
        /// <returns>Pfad</returns>
        public IEnumerable<String> GetParameterPath
        {
            get
            {
                if (ParameterPath != null)
                {
                    foreach (String parameterPath in ParameterPath)
                    {
                        yield return parameterPath;
                    }
                }
            }
        }

        /// <summary>
        /// Gibt Tabelleninhalt zurück
        /// </summary>
        /// <returns>TableContent</returns>
        public List<TableContentType> GetTableContent
        {
            get
            {
                return TableContentList;
            }
        }

        /// <summary>
        /// Klasse TableContentType
        /// Container Klasse für ein Element
        /// </summary>
        public class TableContentType
        {
            // Element linke Spalte
            public string LeftSide
            {
                get;
                set;
            }

            // Element rechte Spalte
            public string RightSide
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Gibt Höhe des Elementes zurück
        /// </summary>
        /// <returns>Size</returns>
        public Size MeasureString(String s, double colWidth, Boolean BoldFlag = false)
        {
            if (string.IsNullOrEmpty(s))
                return new Size(0.0D, 0.0D);

            var formattedText = new TextBlock
            {
                Text = s,
                TextWrapping = TextWrapping.Wrap,
                FontWeight = FontWeights.Normal,
                LineStackingStrategy = LineStackingStrategy.BlockLineHeight,
                FontFamily = new FontFamily(new Uri("pack://application:,,,/"), "./../../../../Fonts/#RobotoRegular.ttf")
            };

            // Schriftgröße proportional umrechnent
            formattedText.FontSize = Converter.PointsToPixels(9.5);


            if (BoldFlag)
                formattedText.FontWeight = FontWeights.Bold;

            formattedText.Measure(new Size(colWidth, double.PositiveInfinity));
            return new Size(formattedText.DesiredSize.Width, formattedText.DesiredSize.Height + 5);
        }
    }
}
