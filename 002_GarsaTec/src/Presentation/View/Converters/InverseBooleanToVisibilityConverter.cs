using System;
using System.Windows;

namespace GarsaTec.Presentation.View.Converters
{
    /// <summary>
    /// Converter for changing between bool values (isChecked) and visibility collapse properties
    /// </summary>
    internal class InverseBooleanToVisibilityConverter : BaseBooleanToValueConverter<Visibility>
    {
        /// <summary>
        /// Inverted mapping: true collapses the element and false shows it.
        /// </summary>
        public InverseBooleanToVisibilityConverter() : base(Visibility.Collapsed, Visibility.Visible)
        {

        }
    }
}
