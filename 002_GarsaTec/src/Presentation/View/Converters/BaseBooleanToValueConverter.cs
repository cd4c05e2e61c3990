using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace GarsaTec.Presentation.View.Converters
{
    /// <summary>
    /// Maps a bool to one of two values of type T, fixed by the derived class, and maps back by
    /// comparing with the true value.
    /// </summary>
    public abstract class BaseBooleanToValueConverter<T> : IValueConverter
    {
        private readonly T _trueValue;
        private readonly T _falseValue;

        // ========================================================

        public BaseBooleanToValueConverter(T trueValue, T falseValue)
        {
            _trueValue = trueValue;
            _falseValue = falseValue;
        }

        // ========================================================

        /// <summary>
        /// Method to convert a boolean value to a specified type of value defined by the inheriting constructor.
        /// </summary>
        /// <param name="value">The value coming in from the converter.</param>
        /// <param name="targetType">The type of the value to be converted to.</param>
        /// <param name="parameter">Optional parameter to be sent in.</param>
        /// <param name="culture"></param>
        public virtual object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-bool value throws rather than falling back to the false value.
            if (value is bool)
            {
                return ((bool)value) ? _trueValue : _falseValue;
            }
            throw new InvalidOperationException("The target must be a boolean");
        }

        // ========================================================

        /// <summary>
        /// Method to convert a specified type back to a boolean.
        /// </summary>
        /// <param name="value">The value coming in from the converter.</param>
        /// <param name="targetType">The type of the value to be converted to.</param>
        /// <param name="parameter">Optional parameter to be sent in.</param>
        /// <param name="culture"></param>
        public virtual object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is T)
            {
                // Any T other than the true value converts back to false. For example, with (0,
                // 1), the value 5 gives false.
                return EqualityComparer<T>.Default.Equals((T)value, _trueValue);
            }
            throw new InvalidOperationException("The target must be a specified value type");
        }
    }
}
