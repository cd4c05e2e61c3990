/*
 * Plain data holder for two key strings, a site name, a from/to date range, a display date string
 * and a generation timestamp.
 */
using System;

namespace Belnetia.ExcelFileWrapper.PowerShell.Commands
{
    public class ParametersSheet
    {
        public string GSMKey { get; set; }
        public string SiteKey { get; set; }
        public string SiteName { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string DateString { get; set; }
        public DateTime DateReportGeneration { get; set; }
    }
}
