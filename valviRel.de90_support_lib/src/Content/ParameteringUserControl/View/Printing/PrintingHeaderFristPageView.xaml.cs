/*
 * Supplies the first-page print header with bindable texts for manufacturer, type, serial number,
 * hardware revision, firmware version, designation and print date. The control is its own
 * DataContext, so its XAML binds straight to these properties. Each setter stores the value and
 * calls OnPropertyChanged with the property's name, and it notifies even when the value is
 * unchanged. Only the manufacturer text is filled here, from the localized resource strings; the
 * others stay null until a caller sets them.
 */
using System.ComponentModel;
using System.Windows.Controls;
using valviRel.Localisation.Properties;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.View.Printing
{
    /// <summary>
    /// Interaction logic for PrintingHeaderFirstPageView.xaml
    /// </summary>
    public partial class PrintingHeaderFristPageView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// A plain public field with a starting value of 380; assigning it raises no
        /// PropertyChanged notice, unlike the text properties.
        /// </summary>
        public double CalculatedHeight = 380;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter goes through this method. Copying the handler to a local keeps the null
        /// check and the invocation on the same delegate.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public PrintingHeaderFristPageView()
        {
            // This runs before InitializeComponent and before DataContext is set, so no binding is
            // listening yet. The value is already in place when the bindings first read it.
            TextBlock_Manufacturer = ResStrings.PRINT_TEXT_PELNENIX;
            InitializeComponent();
            DataContext = this;
        }

        private string _TextBlock_Manufacturer;
        public string TextBlock_Manufacturer
        {
            get
            {
                return _TextBlock_Manufacturer;
            }
            set
            {
                _TextBlock_Manufacturer = value;
                OnPropertyChanged("TextBlock_Manufacturer");
            }
        }

        private string _TextBlock_Typ;
        public string TextBlock_Typ
        {
            get
            {
                return _TextBlock_Typ;
            }
            set
            {
                _TextBlock_Typ = value;
                OnPropertyChanged("TextBlock_Typ");
            }
        }

        private string _TextBlock_SerialNumber;
        public string TextBlock_SerialNumber
        {
            get
            {
                return _TextBlock_SerialNumber;
            }
            set
            {
                _TextBlock_SerialNumber = value;
                OnPropertyChanged("TextBlock_SerialNumber");
            }
        }

        private string _TextBlock_Hardware_Revision;
        public string TextBlock_Hardware_Revision
        {
            get
            {
                return _TextBlock_Hardware_Revision;
            }
            set
            {
                _TextBlock_Hardware_Revision = value;
                OnPropertyChanged("TextBlock_Hardware_Revision");
            }
        }

        private string _TextBlock_Firmware_Version;
        public string TextBlock_Firmware_Version
        {
            get
            {
                return _TextBlock_Firmware_Version;
            }
            set
            {
                _TextBlock_Firmware_Version = value;
                OnPropertyChanged("TextBlock_Firmware_Version");
            }
        }

        private string _TextBlock_Designation;
        public string TextBlock_Designatior
        {
            get
            {
                return _TextBlock_Designation;
            }
            set
            {
                _TextBlock_Designation = value;
                // The string passed is the property name TextBlock_Designatior, not the backing
                // field's name. Bindings match on this string, so it must change whenever the
                // property is renamed.
                OnPropertyChanged("TextBlock_Designatior");
            }
        }

        private string _TextBlock_PrintDate;
        public string TextBlock_PrintDate
        {
            get
            {
                return _TextBlock_PrintDate;
            }
            set
            {
                _TextBlock_PrintDate = value;
                OnPropertyChanged("TextBlock_PrintDate");
            }
        }
    }
}
