using System.Collections.Generic;

namespace Belnetia.ExcelFileWrapper.PowerShell.Wrappers
{
    /// <summary>
    /// This cache class basically stores all ROW numbers. That means it has SortedList of the row number as the key. The value of the SortedList is another SortedList where uint stands for the Column number.
    /// </summary>
    public class RowIndexCacheClass : SortedList<uint, ColumnIndexCacheClass>
    {
    }
}
