using System;
using System.Management.Automation;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.SkyStatusGsm;
using Belnetia.UnityAPI.SDK.Client.SkyStatusGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.SkyStatus
{
    /// <summary>
    /// Get-UnityAPISkyStatusGSMEndpointsStatus
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UnityAPISkyStatusGSMEndpointsStatus")]
    [Alias("Get-UnityAPISkyStatusGSMEndpointStatusGSM")]
    public class GetUnityAPISkyStatusGSMEndpointsStatusCommand : UnityAPICmdletBase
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
        public string ReturnedInfo { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public int? BatchSize { get; set; }

        protected override string SerialatorFilename
        {
            get { return "GetUnityAPISkyStatusGSMEndpointsStatusCommand"; }
        }

        /// <summary>
        /// Fetches endpoint status in batches, writing each response to the pipeline as soon as it
        /// arrives.
        /// </summary>
        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // Try to get from Serialator
                if (GetDataAndWriteToPipelineTryFromSerialator<GetGsmEndpointsStatusResponse>(true))
                {
                    return;
                }

                // Delete all existing serialator files with the same base serialator filename
                Serialator.DeleteFilesIncludingParts("", SerialatorFilename);

                // Part number
                var partNumber = 1;
                // Declared outside the loop because the loop condition needs the last response.
                GetGsmEndpointsStatusResponse response = null;

                // Get the SkyStatusClient factory object for the SDK Client object
                var skystatusClient = UnityAPIClient.GetSkyStatusGsmClient() ?? throw new Exception("SkyStatus client object could not be instantiated.");

                // A single request is reused. Only Continuation changes between batches, and
                // ReturnedInfo is passed through as given.
                var request = new GetGsmEndpointsStatusRequest
                {
                    KeyCode = KeyCode,
                    BatchSize = BatchSize,
                    MachineId = MachineId,
                    ModifiedSince = ModifiedSince,
                    ReturnedInfo = ReturnedInfo,
                    Continuation = null
                };

                // Signal for each batch until ContinuationToken is empty
                do
                {
                    // Call the API method
                    response = skystatusClient.GetGsmEndpointsStatusAsync(request, StopCmdletProcessing.Token).Result;
                    // Part numbers are offset by one so the first file is part 0, which is where
                    // the multi-part reader starts.
                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, partNumber - 1), response); // Save the Serialator file

                    // Return the response object to the client
                    WriteObject(response);

                    partNumber++;
                    // A null token ends the loop. A token that stays set keeps it going until the
                    // call is cancelled or fails.
                    request.Continuation = response.ContinuationToken;
                }
                while (response.ContinuationToken != null);
            }
            catch (AggregateException aggregateException)
            {
                // Rethrows the first inner exception so the real API error reaches the caller
                // instead of the wrapper.
                aggregateException.Handle(x =>
                {
                    // WriteError() to allow execution to continue, or allow throw to bring down execution
                    throw x;
                });
            }
        }
    }
}
