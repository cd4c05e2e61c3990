using System;
using System.Windows;

namespace GarsaTec.Presentation.View.Converters
{
    /// <summary>
    /// Converter for changing between two inverse bool values (isChecked and isDefault as an example)
    /// </summary>
    internal class InverseBooleanConverter : BaseBooleanToValueConverter<bool>
    {
        /// <summary>
        /// Inverted mapping: true maps to false and false maps to true, in both directions.
        /// </summary>
        public InverseBooleanConverter() : base(false, true)
        {

        }
    }
}
