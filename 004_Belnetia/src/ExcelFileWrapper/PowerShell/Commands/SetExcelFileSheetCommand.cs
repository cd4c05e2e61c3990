using System;
using System.Diagnostics;
using System.IO;
using System.Management.Automation;
using System.Reflection;
using System.Threading;

using Belnetia.ExcelFileWrapper.PowerShell.Wrappers;
using Belnetia.ExcelFileWrapper.PowerShell.Processors;

namespace Belnetia.ExcelFileWrapper.PowerShell.Commands
{
    /// <summary>
    /// <para type="synopsis">Sets the sheet of an Excel file with data.</para>
    /// <para type="description">Sets the sheet of an Excel file with data.</para>
    /// <para type="link">No useful links.</para>	
    /// <example>
    ///   <code>Set-ExcelFileSheet -Data (Get-ConsoleEndpoints -PageSize 10 -Page 1) -ExcelFile 'BelnetiaEndpointData.xlsx' -SheetName 'Endpoints'</code>
    ///   <para>Sets the Excel file sheet Endpoints with the data object.</para>
    /// </example>
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "ExcelFileSheet")]
    public class SetExcelFileSheetCommand : PSCmdlet
    {

        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string ExcelFile { get; set; }

        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string SheetName { get; set; }

        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public int RowNumberHeader { get; set; }

        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public int RowNumberUpdate { get; set; }

        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public PSObject Data { get; set; }

        /// <summary>
        /// The whole write runs once here, before any pipeline input; Data comes only from the
        /// parameter, never from the pipeline.
        /// </summary>
        protected override void BeginProcessing()
        {
            try
            {
                // Created before SetData runs; nothing in this command reads it afterwards.
                StopCmdletProcessing = new CancellationTokenSource();
                SetData();
            }
            catch (AggregateException ae)
            {
                // Rethrows the first inner exception, so the caller sees that error instead of the
                // AggregateException wrapper.
                ae.Handle(x =>
                {
                    throw x; 
                });
            }
        }

        /// <summary>
        /// Created anew in BeginProcessing each time the command runs.
        /// </summary>
        protected CancellationTokenSource StopCmdletProcessing { get; set; }

        /// <summary>
        /// Writes Data into the named sheet, passing the header and update row numbers through
        /// unchanged.
        /// </summary>
        protected void SetData()
        {
            // create progress indicator
            var progressIndicator = new ProgressIndicatorPS(this.WriteProgress, 1, $"Updating Excel file ...");

            // create message stream processor
            var messageStreamProcessor = new PowerShellMessageStreamProcessor(x => this.WriteDebug(x), x => this.WriteError(x), x => this.WriteVerbose(x), x => this.WriteWarning(x));

            // start
            Stopwatch sw = new Stopwatch();
            // Started before the processor is built, so the reported time also covers its setup
            // and disposal.
            sw.Start();

            // run ...
            using (ExcelFileProcessor excelFileProcessor = new ExcelFileProcessor())
            {
                // process sheet
                excelFileProcessor.ProcessSheetInXLSFile(
                    ExcelFile,
                    Data.BaseObject,
                    SheetName,
                    RowNumberHeader,
                    RowNumberUpdate,
                    messageStreamProcessor,
                    progressIndicator);
            }

            // stop
            sw.Stop();

            // write verbose
            this.WriteVerbose($"ExcelFileSheet ({sw.ElapsedMilliseconds:N}ms) done for ...\\{System.IO.Path.GetFileName(ExcelFile)}" + 
                              $" from {Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)}"                            + 
                              $" : {this.GetType().Name}");
        }
    }
}
