using System.ComponentModel;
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
    public partial class PrintingHeaderFristPageView : UserControl, INotifyPropertyChanged
    {
        public double CalculatedHeight = 380;

        private string _TextBlock_Manufacturer;
        private string _TextBlock_Typ;
        private string _TextBlock_SerialNumber;
        private string _TextBlock_Hardware_Revision;
        private string _TextBlock_Firmware_Version;
        private string _TextBlock_Designation;
        private string _TextBlock_PrintDate;

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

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
            set { _TextBlock_Manufacturer = value; OnPropertyChanged("TextBlock_Manufacturer"); }
        }

        /// <summary>
        /// Schreiben des Wertes TextBlock_Typ
        /// </summary>
        /// <value>string Wert TextBlock_Typ</value>
        public string TextBlock_Typ
        {
            get { return _TextBlock_Typ; }
            set { _TextBlock_Typ = value; OnPropertyChanged("TextBlock_Typ"); }
        }

        /// <summary>
        /// Schreiben des Wertes TextBlock_SerialNumber
        /// </summary>
        /// <value>string Wert TextBlock_SerialNumber</value>
        public string TextBlock_SerialNumber
        {
            get { return _TextBlock_SerialNumber; }
            set { _TextBlock_SerialNumber = value; OnPropertyChanged("TextBlock_SerialNumber"); }
        }

        /// <summary>
        /// Schreiben des Wertes TextBlock_Hardware_Revision
        /// </summary>
        /// <value>string Wert TextBlock_Hardware_Revision</value>
        public string TextBlock_Hardware_Revision
        {
            get { return _TextBlock_Hardware_Revision; }
            set { _TextBlock_Hardware_Revision = value; OnPropertyChanged("TextBlock_Hardware_Revision"); }
        }

        /// <summary>
        /// Schreiben des Wertes TextBlock_Firmware_Version
        /// </summary>
        /// <value>string Wert TextBlock_Firmware_Version</value>
        public string TextBlock_Firmware_Version
        {
            get { return _TextBlock_Firmware_Version; }
            set { _TextBlock_Firmware_Version = value; OnPropertyChanged("TextBlock_Firmware_Version"); }
        }

        /// <summary>
        /// Schreiben des Wertes TextBlock_Designation
        /// </summary>
        /// <value>string Wert TextBlock_Designation</value>
        public string TextBlock_Designatior
        {
            get { return _TextBlock_Designation; }
            set { _TextBlock_Designation = value; OnPropertyChanged("TextBlock_Designatior"); }
        }

        /// <summary>
        /// Schreiben des Wertes TextBlock_PrintDate
        /// </summary>
        /// <value>string Wert TextBlock_PrintDate</value>
        public string TextBlock_PrintDate
        {
            get { return _TextBlock_PrintDate; }
            set { _TextBlock_PrintDate = value; OnPropertyChanged("TextBlock_PrintDate"); }
        }
    }
}
