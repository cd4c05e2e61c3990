/*
 * Implements a PowerShell Get cmdlet that fetches one group of a site from the console GSM client.
 * GetDataAndWriteToPipeline returns early if the base helper reports success. Otherwise it builds
 * a request from the three mandatory ids and blocks on the single call. It serializes the response
 * under SerialatorFilename, then writes it to the pipeline. This method has no
 * DeleteFilesIncludingParts step. Failures from the task are rethrown without their
 * AggregateException wrapper.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteGroup")]
    public class GetUnityAPIConsoleGSMSiteGroupCommand : UnityAPICmdletBase
    {
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        /// <summary>
        /// Mandatory strings without AllowNull or AllowEmptyString, so PowerShell binds none of
        /// GsmKey, SiteId or GroupId as null or empty.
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
        public string GroupId { get; set; }

        /// <summary>
        /// Name used when serializing the response, also visible to UnityAPICmdletBase through the
        /// override.
        /// </summary>
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteGroupCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // A true result ends the method before the client is requested.
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteGroupResponse>())
                {
                    return;
                }

                var consoleapi = UnityAPIClient.GetConsoleGsmClient();
                if (consoleapi == null)
                {
                    // This plain Exception falls outside the AggregateException catch and leaves
                    // the cmdlet as thrown.
                    throw new Exception("Console client object could not be instantiated.");
                }

                GetSiteGroupRequest request = new GetSiteGroupRequest
                {
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    GroupId = GroupId
                };

                // .Result waits for the call. Failures, including cancellation via the
                // StopCmdletProcessing token, arrive wrapped in an AggregateException.
                GetSiteGroupResponse result = consoleapi.GetSiteGroupAsync(request, StopCmdletProcessing.Token).Result;

                // Written before the pipeline output, so a Serialize failure means no object is
                // emitted.
                Belnetia.UnityAPI.PowerShell.Serialization.Serialator.Serialize(Belnetia.UnityAPI.PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename), result);

                WriteObject(result);
            }
            catch (AggregateException ae)
            {
                // Handle throws the first non-null inner exception itself, so PowerShell reports
                // the underlying error.
                ae.Handle(x => { if (x != null) throw x; return false; });
            }
        }
    }
}
