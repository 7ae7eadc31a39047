using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Infragistics.Controls.Charts.Primitives
{
	/// <summary>
	/// Converts a DoubleCollection to a String and back.
	/// </summary>
	public class DoubleCollectionToStringConverter : IValueConverter
	{
	    /// <summary>
	    /// Converts the specified DoubleCollection to the text to display in the TextBox.
	    /// </summary>
	    /// <returns>value.ToString().</returns>
		public object
			Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
		{
            if (!(value is DoubleCollection doubleCollection))
            {
                return string.Empty;
            }

            return doubleCollection.ToString();
		}

		/// <summary>
		/// Converts the string text from the TextBox back into a DoubleCollection.
		/// </summary>
		/// <returns>The "parsed" DoubleCollection.</returns>
		public object
			ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
		{
			string text = value as string;

			if ( text != string.Empty )
			{
			    return DoubleCollection.Parse( text );
			}

			return null;
		}
	}
}
