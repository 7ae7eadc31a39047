using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Markup;

#if !SILVERLIGHT
[assembly: AssemblyVersion("17.2.20172.1000")]
[assembly: AssemblyInformationalVersion("17.2.20172.1000")]
[assembly: AssemblyFileVersion("17.2.20172.1000")]
#endif

[assembly: XmlnsDefinition("http://charts.example/Chart", "Infragistics.Controls.Charts")]
