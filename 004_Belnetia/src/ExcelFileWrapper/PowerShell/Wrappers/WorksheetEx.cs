/*
 * Pairs an OpenXML worksheet with a row-then-column index cache; the cache is fixed at
 * construction, while the worksheet is assigned later.
 */
using DocumentFormat.OpenXml.Spreadsheet;

namespace Belnetia.ExcelFileWrapper.PowerShell.Wrappers
{
    public class WorksheetEx
    {
        public WorksheetEx( RowIndexCacheClass rowIndexCache )
        {
            this.RowIndexCache = rowIndexCache;
        }
        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        protected internal Worksheet Worksheet { get; set; }
        protected internal RowIndexCacheClass RowIndexCache { get; }
    }
}
