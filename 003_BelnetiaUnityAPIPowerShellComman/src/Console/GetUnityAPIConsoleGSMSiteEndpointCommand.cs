/*
 * Implements a PowerShell Get cmdlet that reads one endpoint of a site from the console GSM client
 * and writes the response to the pipeline. GetDataAndWriteToPipeline passes true to the base
 * helper and returns if the helper reports success. Otherwise it calls DeleteFilesIncludingParts,
 * sends a single request built from the three mandatory ids, serializes the response under
 * SerialatorFilename and emits it. Failures from the blocked task are unwrapped from
 * AggregateException.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteEndpoint")]
    public class GetUnityAPIConsoleGSMSiteEndpointCommand : UnityAPICmdletBase
    {
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        /// <summary>
        /// All three ids are mandatory strings without AllowNull or AllowEmptyString, so PowerShell
        /// binds none of them as null or empty.
        /// </summary>
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public string GsmKey { get; set; }

        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public string SiteId { get; set; }

        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public string EndpointId { get; set; }

        /// <summary>
        /// Name used for every Serialator call here, also visible to UnityAPICmdletBase through the
        /// override.
        /// </summary>
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteEndpointCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // This call passes true, while the report cmdlets call the helper with no
                // argument. A true result ends the method.
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteEndpointResponse>(true))
                {
                    return;
                }

                // Happens before the client check, so it stands even when the method later throws.
                Belnetia.UnityAPI.PowerShell.Serialization.Serialator.DeleteFilesIncludingParts("", SerialatorFilename, FileExtension);

                GetSiteEndpointResponse result = null;

                var consoleapi = UnityAPIClient.GetConsoleGsmClient();
                if (consoleapi == null)
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                GetSiteEndpointRequest request = new GetSiteEndpointRequest
                {
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    EndpointId = EndpointId
                };

                // .Result blocks and reports any failure, including cancellation via the
                // StopCmdletProcessing token, as an AggregateException.
                result = consoleapi.GetSiteEndpointAsync(request, StopCmdletProcessing.Token).Result;
                // Written before WriteObject, so a Serialize failure means nothing is emitted.
                Belnetia.UnityAPI.PowerShell.Serialization.Serialator.Serialize(Belnetia.UnityAPI.PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename), result);

                WriteObject(result);

            }
            catch (AggregateException ae)
            {
                // The first non-null inner exception is thrown from inside Handle, so it replaces
                // the AggregateException.
                ae.Handle(x => { if (x != null) throw x; return false; });
            }
        }
    }
}
