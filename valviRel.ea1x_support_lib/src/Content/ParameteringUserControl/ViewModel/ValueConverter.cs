/*
 * Holds WPF value converters for the parameter views' bindings. They check whether a node content
 * name is a collection, convert between text and a number with a fixed reverse format, pass device
 * and PC strings through character by character, and return a constant colour. Each converter
 * works alone and keeps no state between calls.
 */
using valviRel.Utilities;
using System;
using System.Windows.Data;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel
{
    public class NodeContentCollectionCheckConverter : IValueConverter
    {

        /// <summary>
        /// Returns true only when value.ToString() is exactly "Folders" or "Nodes", compared
        /// case-sensitively, and false for any other text. A null value returns Binding.DoNothing,
        /// so the target keeps its current value.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                if (value.ToString().Equals("Folders") || value.ToString().Equals("Nodes"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return Binding.DoNothing;
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A binding that writes back through this converter throws here.
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(object), typeof(string))]
    public class Double2Gauge : IValueConverter
    {
        /// <summary>
        /// Accepts a decimal comma or point: "1,5" becomes "1.5" before Converter.StringToDouble
        /// parses it. A value that is not a string is parsed as an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string _value = value as string;
            string converted = "";

            if (_value != null)
            {
                converted = _value.Replace(',', '.');
            }
            return Converter.StringToDouble(converted, -1);
        }

        /// <summary>
        /// Round-trips the text through a double so that it is re-formatted by
        /// Converter.DoubleToString with the given nk.
        /// </summary>
        private string FormatNumber(string value, int nk)
        {
            double number = Converter.StringToDouble(value, -1);

            return Converter.DoubleToString(number, nk);
        }

        /// <summary>
        /// The binding's ConverterParameter is ignored and replaced by 3, so the output always uses
        /// nk = 3. A non-null value must be a boxed double or the cast throws InvalidCastException;
        /// null gives an empty string.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string converted = "";

            if (value != null)
            {
                parameter = 3;
                converted = Converter.DoubleToString((double)value);
                converted = FormatNumber(converted, (Int32)parameter);
            }
            return converted;
        }
    }

    [ValueConversion(typeof(object), typeof(string))]
    public class ChrSetDevice2PC : IValueConverter
    {
        /// <summary>
        /// Device2PC and PC2Device both return the character unchanged, so Convert and ConvertBack
        /// return a string equal to their input. Non-string values give an empty string.
        /// </summary>
        private char Device2PC(char c)
        {
            return c;
        }

        private char PC2Device(char c)
        {
            return c;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string converted = "";
            string c = value as string;

            if (c != null)
            {
                foreach (char ch in c)
                {
                    converted += Device2PC(ch).ToString();
                }
            }
            return converted;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string converted = "";
            string c = value as string;

            if (c != null)
            {
                foreach (char ch in c)
                {
                    converted += PC2Device(ch).ToString();
                }
            }

            return converted;
        }
    }

    [ValueConversion(typeof(object), typeof(System.Windows.Media.Color))]
    public class BoolToColor : IValueConverter
    {
        /// <summary>
        /// Returns BlueViolet for every input, whatever the value; ConvertBack always returns null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != null && typeof(System.Windows.Media.Brush).IsAssignableFrom(targetType))
            {
                return System.Windows.Media.Brushes.BlueViolet;
            }
            return System.Windows.Media.Colors.BlueViolet;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
