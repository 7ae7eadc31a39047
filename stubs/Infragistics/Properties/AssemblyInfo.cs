/*
 * Stand-in for the Infragistics WPF assemblies: maps the XML namespaces the program's XAML uses to the
 * stand-in's CLR namespaces, and points WPF at Themes/Generic.xaml for the default control templates.
 */
using System.Windows;
using System.Windows.Markup;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Charts")]
