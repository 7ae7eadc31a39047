/*
 * Stand-in for the Infragistics XamDockManager: a plain content host (no docking of its own) whose
 * layout is the size and visibility of the named elements inside it. SaveLayout writes them to a stream
 * as XML; LoadLayout reads such XML and gives each named element found again its saved values.
 */
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;

namespace Infragistics.Windows.DockManager
{
    public class XamDockManager : ContentControl
    {
        public void SaveLayout(Stream stream)
        {
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("layout");
                WriteElements(writer, this);
                writer.WriteEndElement();
            }
        }

        private static void WriteElements(XmlWriter writer, DependencyObject parent)
        {
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is FrameworkElement element && !string.IsNullOrEmpty(element.Name))
                {
                    writer.WriteStartElement("element");
                    writer.WriteAttributeString("name", element.Name);
                    writer.WriteAttributeString("visibility", element.Visibility.ToString());
                    writer.WriteAttributeString("width", element.Width.ToString("R", CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("height", element.Height.ToString("R", CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }
                WriteElements(writer, child);
            }
        }

        public void LoadLayout(Stream stream)
        {
            XmlDocument layout = new XmlDocument();
            layout.Load(stream);
            foreach (XmlElement saved in layout.SelectNodes("/layout/element"))
            {
                if (Utilities.GetDescendantFromName(this, saved.GetAttribute("name")) is FrameworkElement element)
                {
                    element.Visibility = (Visibility)System.Enum.Parse(typeof(Visibility), saved.GetAttribute("visibility"));
                    element.Width = double.Parse(saved.GetAttribute("width"), CultureInfo.InvariantCulture);
                    element.Height = double.Parse(saved.GetAttribute("height"), CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
