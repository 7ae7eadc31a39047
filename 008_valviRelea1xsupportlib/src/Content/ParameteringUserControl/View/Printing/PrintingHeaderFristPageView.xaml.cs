using System.Windows;
using System.Windows.Controls;
using valviRel.Utilities;
using valviRel.DeviceInfo;
using valviRel.Localisation.Properties;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.View.Printing
{
    /// <summary>
    /// Logique d'interaction pour PrintingHeaderFristPageView.xaml
    /// </summary>
    public partial class PrintingHeaderFristPageView : UserControl
    {
        public double CalculatedHeight = 380;

        private string _TextBlock_Manufacturer;
        private string _TextBlock_Typ;
        private string _TextBlock_SerialNumber;
        private string _TextBlock_Hardware_Revision;
        private string _TextBlock_Firmware_Version;
        private string _TextBlock_Designation;
        private string _TextBlock_PrintDate;

        /// <summary>
        /// Konstruktor PrintingHeaderFristPageView
        /// </summary>
        public PrintingHeaderFristPageView()
        {
            // Hersteller von Lokalisierungsbibliothek übernehmen
            TextBlock_Manufacturer = ResStrings.PRINT_TEXT_PELNENIX;
            InitializeComponent();
            this.DataContext = this;
        }

        /// <summary>
        /// Schreiben des Wertes TextBlock_Manufacturer
        /// </summary>
        /// <value>string Wert TextBlock_Manufacturer</value>
        public string TextBlock_Manufacturer
        {
            get { return _TextBlock_Manufacturer; }
            set { _TextBlock_Manufacturer = value; }
        }

        /// <summary>
        /// Schreiben des Wertes TextBlock_Typ
        /// </summary>
        /// <value>string Wert TextBlock_Typ</value>
        public string TextBlock_Typ
        {
            get { return _TextBlock_Typ; }
            set { _TextBlock_Typ = value; }
        }

        /// <summary>
        /// Schreiben des Wertes TextBlock_SerialNumber
        /// </summary>
        /// <value>string Wert TextBlock_SerialNumber</value>
        public string TextBlock_SerialNumber
        {
            get { return _TextBlock_SerialNumber; }
            set { _TextBlock_SerialNumber = value; }
        }

        /// <summary>
        /// Schreiben des Wertes TextBlock_Hardware_Revision
        /// </summary>
        /// <value>string Wert TextBlock_Hardware_Revision</value>
        public string TextBlock_Hardware_Revision
        {
            get { return _TextBlock_Hardware_Revision; }
            set { _TextBlock_Hardware_Revision = value; }
        }

        /// <summary>
        /// Schreiben des Wertes TextBlock_Firmware_Version
        /// </summary>
        /// <value>string Wert TextBlock_Firmware_Version</value>
        public string TextBlock_Firmware_Version
        {
            get { return _TextBlock_Firmware_Version; }
            set { _TextBlock_Firmware_Version = value; }
        }

        /// <summary>
        /// Schreiben des Wertes TextBlock_Designation
        /// </summary>
        /// <value>string Wert TextBlock_Designation</value>
        public string TextBlock_Designatior
        {
            get { return _TextBlock_Designation; }
            set { _TextBlock_Designation = value; }
        }

        /// <summary>
        /// Schreiben des Wertes TextBlock_PrintDate
        /// </summary>
        /// <value>string Wert TextBlock_PrintDate</value>
        public string TextBlock_PrintDate
        {
            get { return _TextBlock_PrintDate; }
            set { _TextBlock_PrintDate = value; }
        }
    }
}
