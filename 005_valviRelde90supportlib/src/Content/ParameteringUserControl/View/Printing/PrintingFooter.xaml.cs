using System.Windows.Controls;


namespace valviRel.de90_support_lib.Content.ParameteringUserControl.View.Printing
{
  /// <summary>
  /// Interaction logic for PrintingFooter.xaml
  /// </summary>
  public partial class PrintingFooter : UserControl
  {


    private string _TextBlock_Seitenzahl;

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
      }
    }
  }
}
