using System;
using System.Globalization;
using System.Windows.Data;

namespace GarsaTec.Presentation.View.Converters
{
    /// <summary>
    /// Converts a string to whether a control is enabled: only a string with non-whitespace text
    /// enables it.
    /// </summary>
    public class StringToEnabledStatusConverter : IValueConverter
    {
        // ======================================================================

        public StringToEnabledStatusConverter()
        {
        }

        // ========================================================

        /// <summary>
        /// Method to convert a string to an enabled status
        /// </summary>
        /// <param name="value">The string value.</param>
        /// <param name="targetType">The type of the value to be converted to.</param>
        /// <param name="parameter">Optional parameter to be sent in.</param>
        /// <param name="culture"></param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string)
            {
                if (string.IsNullOrWhiteSpace((string)value))
                {
                    return false;
                }

                return true;
            }

            // Null and non-string values disable the control rather than throwing.
            return false;
        }

        // ========================================================
        
        /// <summary>
        /// Method to convert a possitive/negative status to a string
        /// </summary>
        /// <param name="value">The boolean value that is a possitive/negative test result.</param>
        /// <param name="targetType">The type of the value to be converted to.</param>
        /// <param name="parameter">Optional parameter to be sent in.</param>
        /// <param name="culture"></param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                // False, and any value that is not a bool, converts back to null.
                if ((bool)value)
                {
                    return "True";
                }
            }

            return null;
        }
    }
}
