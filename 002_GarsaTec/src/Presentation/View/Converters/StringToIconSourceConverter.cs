/*
 * Turns a status or sort-state string into an image resource path for binding, and maps those
 * paths back to a status word. Both directions compare strings with invariant-culture,
 * case-insensitive matching against seven fixed paths set once in the constructor. Convert lets
 * any string it does not recognise through unchanged. ConvertBack throws for any path outside the
 * seven. A value that is not a string, including null, throws in both directions.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace GarsaTec.Presentation.View.Converters
{
    public class StringToIconSourceConverter : IValueConverter
    {
        // This could instead by added to the application resource dictionary so that the app's theme would impact the associated icon images
        private readonly string _successIconPath;
        private readonly string _failIconPath;
        private readonly string _cancelIconPath;
        private readonly string _previewReportPath;
        private readonly string _sortAscendingIconPath;
        private readonly string _sortDescendingIconPath;
        private readonly string _sortDefaultIconPath;

        /// <summary>
        /// ConvertBack compares incoming values against these exact strings, so changing a path
        /// here changes both what Convert emits and what ConvertBack accepts.
        /// </summary>
        public StringToIconSourceConverter()
        {
            _successIconPath = "/Resources/Images/status_success_24x24.png";
            _failIconPath = "/Resources/Images/status_failed_24x24.png";
            _cancelIconPath = "/Resources/Images/abort_24x24.png";
            _previewReportPath = "/Resources/Images/report_preview.png";
            _sortAscendingIconPath = "/Resources/Images/sort_ascending_24x24.png";
            _sortDescendingIconPath = "/Resources/Images/sort_descending_24x24.png";
            _sortDefaultIconPath = "/Resources/Images/sort_24x24.png";
        }

        // ========================================================

        /// <summary>
        /// Method to convert a string status to an icon path.
        /// </summary>
        /// <param name="value">The value coming in from the converter.</param>
        /// <param name="targetType">The type of the value to be converted to.</param>
        /// <param name="parameter">Optional parameter to be sent in.</param>
        /// <param name="culture"></param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string)
            {
                // Matching ignores case, so "SUCCESS", "Success" and "success" all yield the
                // success icon path.
                if (((string)value).Equals("success", StringComparison.InvariantCultureIgnoreCase))
                {
                    return _successIconPath;
                }
                else if (((string)value).Equals("failed", StringComparison.InvariantCultureIgnoreCase))
                {
                    return _failIconPath;
                }
                else if (((string)value).Equals("canceled", StringComparison.InvariantCultureIgnoreCase))
                {
                    return _cancelIconPath;
                }
                else if (((string)value).Equals("preview panel", StringComparison.InvariantCultureIgnoreCase))
                {
                    return _previewReportPath;
                }
                else if (((string)value).Equals("ascending", StringComparison.InvariantCultureIgnoreCase))
                {
                    return _sortAscendingIconPath;
                }
                else if (((string)value).Equals("descending", StringComparison.InvariantCultureIgnoreCase))
                {
                    return _sortDescendingIconPath;
                }
                else if (((string)value).Equals("unsorted", StringComparison.InvariantCultureIgnoreCase))
                {
                    return _sortDefaultIconPath;
                }
                else if (string.IsNullOrEmpty((string)value))
                {
                    return _previewReportPath;
                }
                else
                {
                    // A string that matches none of the names, such as a path that is already
                    // complete, is returned as it is rather than rejected.
                    return value;
                }
            }
            // Reached for null and for any value that is not a string.
            throw new InvalidOperationException("The target must be a string");
        }

        // ========================================================

        /// <summary>
        /// Method to convert an icon path back to a string status.
        /// </summary>
        /// <param name="value">The value coming in from the converter.</param>
        /// <param name="targetType">The type of the value to be converted to.</param>
        /// <param name="parameter">Optional parameter to be sent in.</param>
        /// <param name="culture"></param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Trace: "success" goes through Convert to the success path, which comes back here as
            // "Success". The returned words do not all match Convert's inputs in case or wording,
            // for example "Preview panel" and "default".
            if (value is string)
            {
                if (((string)value).Equals(_successIconPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    return "Success";
                }
                else if (((string)value).Equals(_failIconPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    return "Failed";
                }
                else if (((string)value).Equals(_cancelIconPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    return "Canceled";
                }
                else if (((string)value).Equals(_previewReportPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    return "Preview panel";
                }
                else if (((string)value).Equals(_sortAscendingIconPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    return "ascending";
                }
                else if (((string)value).Equals(_sortDescendingIconPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    return "descending";
                }
                else if (((string)value).Equals(_sortDefaultIconPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    // The default sort icon maps back to "default". Convert does not list
                    // "default" as a name, so it would pass that word through unchanged.
                    return "default";
                }
                else
                {
                    // This differs from Convert: an unknown path throws here instead of passing
                    // through.
                    throw new InvalidOperationException("The target value is not supported");
                }
            }
            // Null and any value that is not a string end here.
            throw new InvalidOperationException("The target must be a specified value type");
        }
    }
}
