using System;

namespace GarsaTec.Presentation.View.Converters
{
    /// <summary>
    /// Converter for a toggle button that converts between bool values (isChecked) and yes/no
    /// </summary>
    public class BooleanToStringYesNoConverter : BaseBooleanToValueConverter<string>
    {
        /// <summary>
        /// Both strings are read from the application resources when the converter is built, so
        /// later changes to those resources are not picked up.
        /// </summary>
        public BooleanToStringYesNoConverter() : base((string)GlobalHelpers.AppResourceDictionary["ToggleButton_Yes"], (string)GlobalHelpers.AppResourceDictionary["ToggleButton_No"])
        {

        }

    }
}
