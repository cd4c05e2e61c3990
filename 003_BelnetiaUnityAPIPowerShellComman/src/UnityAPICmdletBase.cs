using System.Management.Automation;
using System.Threading;
using Belnetia.UnityAPI.PowerShell.Serialization;

namespace Belnetia.UnityAPI.PowerShell.Commands
{
    /// <summary>
    /// Define a base Cmdlet for all Commands in the Module
    /// </summary>
    public abstract class UnityAPICmdletBase : Cmdlet
    {
        /// <summary>
        /// Base name for the cached files. Each command uses its own class name so caches never
        /// overlap.
        /// </summary>
        protected abstract string SerialatorFilename { get; }

        /// <summary>
        /// Extension of the cached files, as Serialator.BuildFileName takes it.
        /// </summary>
        protected const string DataFileTypeSuffix = "json";

        /// <summary>
        /// Same as DataFileTypeSuffix; some commands read it under this name.
        /// </summary>
        protected const string FileExtension = "json";
        
        /// <summary>
        /// Does all of the cmdlet's work. It is called once from BeginProcessing, so it runs before
        /// any pipeline input.
        /// </summary>
        protected abstract void GetDataAndWriteToPipeline();

        /// <summary>
        /// Implements the BeginProcessing logic of the Cmdlet
        /// </summary>
        protected override void BeginProcessing()
        {
            // Must be created before the fetch, because the commands pass its token to every API
            // call, and StopProcessing cancels it on Ctrl+C.
            StopCmdletProcessing = new CancellationTokenSource();

            GetDataAndWriteToPipeline();
        }

        /// <summary>
        /// Implements the StopProcessing logic of the Cmdlet
        /// </summary>
        protected override void StopProcessing()
        {
            // Cancel the processing of all the streams
            if (this.StopCmdletProcessing != null)
            {
                this.StopCmdletProcessing.Cancel();
            }
        }

        /// <summary>
        /// TaskCancellationSource
        /// </summary>
        protected CancellationTokenSource StopCmdletProcessing { get; set; }

        /// <summary>
        /// Multi-part mode reads numbered files from part 0 upward and stops at the first gap, so
        /// one missing part hides every part after it. Returns true only if something was written.
        /// </summary>
        protected bool GetDataAndWriteToPipelineFromSerialator<T>(bool enableMultiParts)
        {
            if (enableMultiParts == true)
            {
                var continuationIndex = 0;
                while (System.IO.File.Exists(Serialator.BuildFileName(SerialatorFilename, continuationIndex)))
                {
                    var response = (T)Serialator.Deserialize(Serialator.BuildFileName(SerialatorFilename, continuationIndex), typeof(T));
                    WriteObject(response);

                    continuationIndex++;
                }

                // Zero parts found means nothing was written, and the caller goes on to the live
                // fetch.
                return continuationIndex > 0;
            }
            else
            {
                var response = Serialator.Deserialize(Serialator.BuildFileName(SerialatorFilename), typeof(T));
                if (response != null)
                {
                    WriteObject((T)response);
                    return true;
                }

                return false;
            }
        }

        protected bool GetDataAndWriteToPipelineTryFromSerialator<T>(bool enableMultiParts = false)
        {
            // The cache is always off, so this always returns false and every command calls the
            // API.
            if (Serialator.IsSerialatorEnabled == false)
            {
                return false;
            }

            return GetDataAndWriteToPipelineFromSerialator<T>(enableMultiParts);
        }
    }
}
