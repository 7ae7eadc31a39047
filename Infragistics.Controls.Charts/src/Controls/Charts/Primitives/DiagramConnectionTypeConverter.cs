using System;
using System.Windows.Data;

namespace Infragistics.Controls.Charts.Primitives
{
    /// <summary>
    /// Converts a DiagramConnectionType into a boolean when two way binded
    /// </summary>
    public class DiagramConnectionTypeConverter : IValueConverter
    {
        /// <summary>
        /// Converts the diagram connection type to a boolean
        /// </summary>
        /// <returns>true if value equals the parameter; otherwise false, or null if value is not a DiagramConnectionType.</returns>
        public object
            Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            if ( value is DiagramConnectionType diagramConnectionType )
            {
                return diagramConnectionType == (DiagramConnectionType)parameter;
            }

            return null;
        }

        /// <summary>
        /// Converts the boolean back into a diagram connection type.
        /// </summary>
        /// <returns>The parameter if value is true; otherwise null.</returns>
        public object
            ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            if ( value is bool b )
            {
                if ( b )
                {
                    return (DiagramConnectionType)parameter;
                }
            }

            return null;
        }
    }
}
