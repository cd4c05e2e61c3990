/*
 * Maps true to index 0 and false to index 1.
 */
namespace GarsaTec.Presentation.View.Converters
{
    public class BooleanToIndexConverter : BaseBooleanToValueConverter<int>
    {
        public BooleanToIndexConverter() : base(0, 1)
        {

        }
    }
}
