using System.Collections.Generic;

namespace Belnetia.ExcelFileWrapper.PowerShell.Wrappers
{
    /// <summary>
    /// This cache class basically stores all COLUMN numbers. That means it has SortedList of the column number as the key. The value of the SortedList can be about anything.
    /// </summary>
    public class ColumnIndexCacheClass : SortedList<uint, object>
    {
    }
}
