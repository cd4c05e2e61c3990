using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace GarsaTec.Presentation.View.Converters
{
    /// <summary>
    /// A class which converts a string status into a control visiblity.
    /// </summary>
    public class StringStatusToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Each status has its own visibility, so Convert and ConvertBack use the same mapping.
        /// </summary>
        private readonly Visibility _success;
        private readonly Visibility _fail;
        private readonly Visibility _cancel;

        // ======================================================================
        
        public StringStatusToVisibilityConverter()
        {
            _success = Visibility.Visible;
            _fail = Visibility.Visible;
            _cancel = Visibility.Visible;
        }

        // ========================================================
        
        /// <summary>
        /// Method to convert a string status to a Visibility type.
        /// </summary>
        /// <param name="value">The value coming in from the converter.</param>
        /// <param name="targetType">The type of the value to be converted to.</param>
        /// <param name="parameter">Optional parameter to be sent in.</param>
        /// <param name="culture"></param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The comparison ignores case. Any string other than "success" or "failed", including
            // an empty one, takes the cancel visibility.
            if (value is string)
            {
                if (((string)value).Equals("success", StringComparison.InvariantCultureIgnoreCase))
                {
                    return _success;
                }
                else if (((string)value).Equals("failed", StringComparison.InvariantCultureIgnoreCase))
                {
                    return _fail;
                }
                else
                {
                    return _cancel;
                }
            }
            throw new InvalidOperationException("The target must be a string");
        }

        // ========================================================
        
        /// <summary>
        /// Method to convert a Visibility type back to a string status.
        /// </summary>
        /// <param name="value">The value coming in from the converter.</param>
        /// <param name="targetType">The type of the value to be converted to.</param>
        /// <param name="parameter">Optional parameter to be sent in.</param>
        /// <param name="culture"></param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Visibility)
            {
                // The checks run in order, and the first match wins. When two statuses share a
                // visibility, the earlier status is returned.
                if ((Visibility)value == _success)
                {
                    return "Success";
                }
                else if ((Visibility)value == _fail)
                {
                    return "Failed";
                }
                else if ((Visibility)value == _cancel)
                {
                    return "Canceled";
                }
                else
                {
                    throw new InvalidOperationException("The target value is not supported");
                }
            }
            throw new InvalidOperationException("The target must be a specified value type");
        }
    }
}
