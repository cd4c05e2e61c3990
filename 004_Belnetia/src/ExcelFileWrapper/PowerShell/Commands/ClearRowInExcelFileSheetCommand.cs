/*
 * PowerShell cmdlet Clear-RowInExcelFileSheet that blanks one row of a named worksheet in an Excel
 * file. Only the columns that have a header cell in the given header row are blanked. All work
 * happens in BeginProcessing, so it runs once per invocation, and no parameter takes pipeline
 * input. ClearData wraps the cmdlet's WriteProgress and Write methods in adapters and hands
 * everything to ExcelFileProcessor. Once the processor returns, it writes a verbose timing line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Management.Automation;
using System.Reflection;
using System.Threading;
using Belnetia.ExcelFileWrapper.PowerShell.Processors;
using Belnetia.ExcelFileWrapper.PowerShell.Wrappers;

namespace Belnetia.ExcelFileWrapper.PowerShell.Commands
{
    [Cmdlet(VerbsCommon.Clear, "RowInExcelFileSheet")]
    public class ClearRowInExcelFileSheetCommand : PSCmdlet
    {
        #region Parameters

        [Parameter(Mandatory = true,
            ValueFromPipeline = false)]
        public string ExcelFile { get; set; }

        [Parameter(Mandatory = true,
            ValueFromPipeline = false)]
        public string SheetName { get; set; }

        [Parameter(Mandatory = true,
            ValueFromPipeline = false)]
        public int RowNumberHeader { get; set; }

        [Parameter(Mandatory = true,
            ValueFromPipeline = false)]
        public int RowNumberToClear { get; set; }

        #endregion //Parameters

        protected override void BeginProcessing()
        {
            try
            {
                StopCmdletProcessing = new CancellationTokenSource();

                ClearData();
            }
            catch (AggregateException ex)
            {
                // A failure in the worker task comes out of Task.Wait as an AggregateException.
                // Handle calls the lambda for the first inner exception, which throws it, so
                // PowerShell reports the original exception instead of the wrapper.
                ex.Handle(x => { throw x; });
            }
        }

        protected CancellationTokenSource StopCmdletProcessing { get; set; }

        protected void ClearData()
        {
            var excelProgress = new ProgressIndicatorPS(WriteProgress, 1, "Clearing row in Excel file ...");
            var streamProcessor = new PowerShellMessageStreamProcessor(WriteDebug, WriteError, WriteVerbose, WriteWarning);

            var stopWatchTotalRuntime = new Stopwatch();
            stopWatchTotalRuntime.Start();

            using (var objExcelFileProcessor = new ExcelFileProcessor())
            {
                // The call blocks until the sheet work has finished, so disposing the processor
                // right after it is fine.
                objExcelFileProcessor.ClearRowInXLSFileSheet(ExcelFile, SheetName, RowNumberHeader,
                    RowNumberToClear, streamProcessor, excelProgress);
            }

            stopWatchTotalRuntime.Stop();

            // The :N format prints the milliseconds with group separators and two decimals, e.g.
            // 1234 becomes 1,234.00 in an English culture. Only the file name of ExcelFile is
            // shown, next to the directory of the executing assembly.
            WriteVerbose($"ClearData ({stopWatchTotalRuntime.ElapsedMilliseconds:N}ms)" +
                         $" done for ...\\{Path.GetFileName(ExcelFile)}" +
                         $" from {Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)}" +
                         $" : {this.GetType().Name}");
        }
    }

}
