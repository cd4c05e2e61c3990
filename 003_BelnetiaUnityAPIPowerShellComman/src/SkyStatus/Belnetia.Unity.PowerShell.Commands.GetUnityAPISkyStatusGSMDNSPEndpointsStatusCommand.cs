using System;
using System.Management.Automation;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.SkyStatusGsm;
using Belnetia.UnityAPI.SDK.Client.SkyStatusGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.SkyStatus
{
    /// <summary>
    /// Get-UnityAPISkyStatusGSMDNSPEndpointsStatus
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UnityAPISkyStatusGSMDNSPEndpointsStatus")]
    [Alias("Get-UnityAPISkyStatusGSMDNSPEndpointStatusGSM")]
    public class GetUnityAPISkyStatusGSMDNSPEndpointsStatusCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string KeyCode { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string MachineId { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public DateTime? ModifiedSince { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public int? BatchSize { get; set; }

        protected override string SerialatorFilename
        {
            get { return "GetUnityAPISkyStatusGSMDNSPEndpointsStatusCommand"; }
        }

        /// <summary>
        /// Fetches endpoint DNSP status in batches and writes each response to the pipeline as it
        /// arrives.
        /// </summary>
        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // Try to get from Serialator
                if (GetDataAndWriteToPipelineTryFromSerialator<GetGsmDnspEndpointsStatusResponse>(true))
                {
                    return;
                }

                // Delete all existing serialator files with the same base serialator filename
                Serialator.DeleteFilesIncludingParts("", SerialatorFilename);

                // Part number
                var partNumber = 1;
                // Declared outside the loop because the loop condition reads it after each call.
                GetGsmDnspEndpointsStatusResponse response = null;

                // Get the SkyStatusClient factory object for the SDK Client object
                var skystatusClient = UnityAPIClient.GetSkyStatusGsmClient() ?? throw new Exception("SkyStatus client object could not be instantiated.");

                // A single request is reused, and only Continuation changes between batches. The
                // first call sends no token.
                var request = new GetGsmDnspEndpointsStatusRequest
                {
                    KeyCode = KeyCode,
                    BatchSize = BatchSize,
                    MachineId = MachineId,
                    ModifiedSince = ModifiedSince,
                    Continuation = null
                };

                // Signal for each batch until ContinuationToken is empty
                do
                {
                    // Call the API method
                    response = skystatusClient.GetGsmDnspEndpointsStatusAsync(request, StopCmdletProcessing.Token).Result;
                    // Files start at part 0 to match the reader in the base class. Part numbers 1,
                    // 2 and 3 give suffixes 0000, 0001 and 0002.
                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, partNumber - 1), response); // Save the Serialator file

                    // Return the response object to the client
                    WriteObject(response);

                    partNumber++;
                    // Stops only on a null token. A token that never becomes null keeps the loop
                    // running until cancelled or an error occurs.
                    request.Continuation = response.ContinuationToken;
                }
                while (response.ContinuationToken != null);
            }
            catch (AggregateException aggregateException)
            {
                // Rethrows the first inner exception, so callers see the API error itself rather
                // than the AggregateException wrapper from Result.
                aggregateException.Handle(x =>
                {
                // WriteError() to allow execution to continue, or allow throw to bring down execution
                throw x;
                });
            }
        }
    }
}
