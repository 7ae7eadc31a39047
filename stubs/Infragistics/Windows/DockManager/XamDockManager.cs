/*
 * Stand-in for the Infragistics XamDockManager: a plain content host (no docking of its own) whose
 * layout is the size and visibility of the named elements inside it. SaveLayout writes them to a stream
 * as XML; LoadLayout reads such XML and gives the named elements it met, in the same order, their saved values
 * as current values (bindings on them stay).
 */
using System.Collections.Generic;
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
            // a name inside a template comes once per copy: the n-th saved entry of a name goes to the n-th element of that name
            Dictionary<string, Queue<XmlElement>> saved = new Dictionary<string, Queue<XmlElement>>();
            foreach (XmlElement entry in layout.SelectNodes("/layout/element"))
            {
                string name = entry.GetAttribute("name");
                if (!saved.ContainsKey(name))
                    saved[name] = new Queue<XmlElement>();
                saved[name].Enqueue(entry);
            }
            ReadElements(saved, this);
        }

        private static void ReadElements(Dictionary<string, Queue<XmlElement>> saved, DependencyObject parent)
        {
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is FrameworkElement element && saved.TryGetValue(element.Name, out Queue<XmlElement> entries) && entries.Count > 0)
                {
                    XmlElement entry = entries.Dequeue();
                    element.SetCurrentValue(VisibilityProperty, (Visibility)System.Enum.Parse(typeof(Visibility), entry.GetAttribute("visibility")));
                    element.SetCurrentValue(WidthProperty, double.Parse(entry.GetAttribute("width"), CultureInfo.InvariantCulture));
                    element.SetCurrentValue(HeightProperty, double.Parse(entry.GetAttribute("height"), CultureInfo.InvariantCulture));
                }
                ReadElements(saved, child);
            }
        }
    }
}
