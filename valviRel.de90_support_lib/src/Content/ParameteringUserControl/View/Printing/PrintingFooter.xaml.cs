/*
 * Holds one bindable string, TextBlock_Seitenzahl, for the footer. The control is its own
 * DataContext, so its XAML binds to that property and refreshes whenever the setter raises
 * PropertyChanged.
 */
using System.ComponentModel;
using System.Windows.Controls;


namespace valviRel.de90_support_lib.Content.ParameteringUserControl.View.Printing
{
  /// <summary>
  /// Interaction logic for PrintingFooter.xaml
  /// </summary>
  public partial class PrintingFooter : UserControl, INotifyPropertyChanged
  {


    private string _TextBlock_Seitenzahl;

    public event PropertyChangedEventHandler PropertyChanged;

    public PrintingFooter()
    {
      InitializeComponent();
      DataContext = this;
    }

    public string TextBlock_Seitenzahl
    {
      get
      {
        return _TextBlock_Seitenzahl;
      }
      set
      {
        _TextBlock_Seitenzahl = value;
        PropertyChangedEventHandler handler = PropertyChanged;
        if (handler != null)
        {
          // The name in the event args must match the property name exactly, or bindings ignore
          // the notice.
          handler(this, new PropertyChangedEventArgs("TextBlock_Seitenzahl"));
        }
      }
    }
  }
}
