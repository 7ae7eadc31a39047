/*
 * Code-behind for a print footer control that exposes one text property, raises a change
 * notification each time that text is replaced, and serves as its own data context.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using valviRel.Utilities;
using valviRel.Localisation.Properties;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.View.Printing
{
    /// <summary>
    /// Logique d'interaction pour PrintingFooter.xaml
    /// </summary>
    public partial class PrintingFooter : UserControl, INotifyPropertyChanged
    {
        private string _TextBlock_Seitenzahl;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Konstruktor PrintingFooter
        /// </summary>
        public PrintingFooter()
        {
            InitializeComponent();
            // Makes the control its own binding source, so any binding without its own source
            // resolves against this control's properties.
            this.DataContext = this;
        }

        /// <summary>
        /// Schreiben des Wertes TextBlock_Seitenzahl
        /// </summary>
        /// <value>string Wert TextBlock_Seitenzahl</value>
        public string TextBlock_Seitenzahl
        {
            get { return _TextBlock_Seitenzahl; }
            set
            {
                _TextBlock_Seitenzahl = value;
                // Copying the delegate first means a handler removed on another thread between the
                // null check and the call cannot cause a NullReferenceException.
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs("TextBlock_Seitenzahl"));
                }
            }
        }
    }
}
