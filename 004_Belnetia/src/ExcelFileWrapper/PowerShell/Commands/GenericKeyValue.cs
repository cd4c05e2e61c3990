/*
 * Holds one string key and string value; both stay null until set.
 */
namespace Belnetia.ExcelFileWrapper.PowerShell.Commands
{
    public class GenericKeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
