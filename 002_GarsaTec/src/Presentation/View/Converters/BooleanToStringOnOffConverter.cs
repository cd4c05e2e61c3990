using System;

namespace GarsaTec.Presentation.View.Converters
{
    /// <summary>
    /// Converter for a toggle button that converts between bool values (isChecked) and on/off
    /// </summary>
    public class BooleanToStringOnOffConverter : BaseBooleanToValueConverter<string>
    {
        /// <summary>
        /// Both strings are read from the application resources when the converter is built, so
        /// later changes to those resources are not picked up.
        /// </summary>
        public BooleanToStringOnOffConverter() : base((string)GlobalHelpers.AppResourceDictionary["ToggleButton_On"], (string)GlobalHelpers.AppResourceDictionary["ToggleButton_Off"])
        {

        }

    }
}
