/*
 * Runs a sheet update or a row clear on a background task while the calling thread polls that task
 * every 100 ms. On each poll it relays the task's progress and log messages to PowerShell. The
 * constructor creates one ExcelFileProcessorAppDomain, which does the sheet work and buffers
 * progress and messages; UpdateProgress reads them back through that object's getters. Both public
 * methods block until the task has ended, so a caller can dispose the processor right after either
 * call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.ExcelFileWrapper.PowerShell.Wrappers;

namespace Belnetia.ExcelFileWrapper.PowerShell.Processors
{
    public class ExcelFileProcessor : IDisposable
    {
        private bool _disposed;

        /// <summary>
        /// Shared by two sides: the background task writes progress and messages into it, and the
        /// polling loop reads them out. It is created once in the constructor and reused for every
        /// call.
        /// </summary>
        private ExcelFileProcessorAppDomain ExcelFileProcessorAppDomain { get; set; }
        public AppDomain AppDomain { get; set; }

        public ExcelFileProcessor()
        {
            CreateAppDomainObject();
        }
        /// <summary>
        /// Runs only if Dispose was never called. Passing false skips DisposeManagedResources,
        /// because other managed objects may already have been finalized at that point.
        /// </summary>
        ~ExcelFileProcessor()
        {
            // Do not change this code. Clean up code in Dispose(bool disposing) above.
            Dispose(false);
        }

        private void CreateAppDomainObject()
        {
            ExcelFileProcessorAppDomain = new ExcelFileProcessorAppDomain();
        }
        

        public void Dispose()
        {
            // Do not change this code. Clean up code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // _disposed makes repeated Dispose calls harmless, so the cleanup runs at most once.
            if (!_disposed)
            {
                if (disposing)
                {
                    DisposeManagedResources();
                }
                _disposed = true;
            }
        }

        /// <summary>
        /// Only AppDomain is unloaded, and only when it has been set. Nothing in this class
        /// assigns it.
        /// </summary>
        private void DisposeManagedResources()
        {
            if (AppDomain != null)
            {
                AppDomain.Unload(AppDomain);
            }
        }


        /// <summary>
        /// The worker task only stores progress and messages, and this loop forwards them from the
        /// calling thread, because a cmdlet's Write methods must be called on the pipeline thread.
        /// Each pass waits up to 100 ms. The pass in which Wait returns true still reads progress
        /// and drains the log, so messages written at the very end are forwarded. If the task
        /// faults, Wait throws an AggregateException out of the loop.
        /// </summary>
        private void UpdateProgress(ProgressIndicator progress,
                                    PowerShellMessageStreamProcessor streamProcessor,
                                    Task callAppDomainTask)
        {
            var progressTotalSteps = 0;
            var progressCurrentStep = 0;
            var progressCurrentOperation = "";
            var isFinished = false;

            if (progress != null)
            {
                do
                {
                    isFinished = callAppDomainTask.Wait(100);

                    ExcelFileProcessorAppDomain.GetProgressInformation(ref progressTotalSteps, ref progressCurrentStep, ref progressCurrentOperation);
                    // An empty operation means the worker has not reported progress, e.g. for
                    // collections under the display threshold, so the indicator is left as it is.
                    if (!String.IsNullOrEmpty(progressCurrentOperation))
                    {
                        progress.TotalSteps = progressTotalSteps;
                        progress.CurrentStep = progressCurrentStep;
                        progress.UpdateProgress(progressCurrentOperation);
                    }

                    if (streamProcessor != null)
                    {
                        MessageStreamGatherer logEntries = null;
                        // Takes the buffered messages and leaves an empty buffer behind, so each
                        // message is written to PowerShell once.
                        ExcelFileProcessorAppDomain.GetLogInformationAndClearLogs(ref logEntries);
                        streamProcessor.Write(logEntries);
                    }
                } while (isFinished == false);
            }
            else
            {
                // Without an indicator there is no polling: the call just blocks until the task
                // ends, and streamProcessor is not used.
                callAppDomainTask.Wait();
            }
        }

        private void CallAppDomainProcessSheet(string xlsFile, object updateDataModel, string sheetName, int rowNumberHeader,
            int rowNumberUpdate)
        {
            ExcelFileProcessorAppDomain.ProcessSheetInXLSFile(xlsFile, updateDataModel, sheetName, rowNumberHeader, rowNumberUpdate);
        }

        private void CallAppDomainClearRowInSheet(string xlsFile, string sheetName, int rowNumberHeader,
            int rowNumberToClear)
        {
            ExcelFileProcessorAppDomain.ClearRowInXLSFile(xlsFile, sheetName, rowNumberHeader, rowNumberToClear);
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.RemotingConfiguration)]
        public void ProcessSheetInXLSFile(string xlsFile, object updateDataModel, string sheetName, int rowNumberHeader,
                                          int rowNumberUpdate, PowerShellMessageStreamProcessor streamProcessor, ProgressIndicator progress = null)
        {
            // The task runs on the thread pool via TaskScheduler.Default, with no cancellation. It
            // is disposed only after UpdateProgress has waited for it to finish.
            using (var callAppDomainTask = Task.Factory.StartNew(() =>
            {
                CallAppDomainProcessSheet(xlsFile, updateDataModel, sheetName, rowNumberHeader, rowNumberUpdate);
            }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default))
            {
                UpdateProgress(progress, streamProcessor, callAppDomainTask);
            }
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.RemotingConfiguration)]
        public void ClearRowInXLSFileSheet(string xlsFile, string sheetName, int rowNumberHeader,
                                           int rowNumberToClear, PowerShellMessageStreamProcessor streamProcessor, ProgressIndicator progress = null)
        {
            // Same pattern as ProcessSheetInXLSFile: run the clear on the thread pool and poll it
            // from this thread.
            using (var callAppDomainTask = Task.Factory.StartNew(() =>
            {
                CallAppDomainClearRowInSheet(xlsFile, sheetName, rowNumberHeader, rowNumberToClear);
            }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default))
            {
                UpdateProgress(progress, streamProcessor, callAppDomainTask);
            }
        }
    }
}
