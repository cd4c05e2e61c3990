/*
 * Fetches one site admin record through the console GSM client for a given GSM key, site and user,
 * and writes it to the pipeline. GetDataAndWriteToPipeline first lets the base class helper supply
 * the response; only when that returns false does it get the client, call GetSiteAdminAsync and
 * wait for the result. It then saves the response under this cmdlet's file name and emits it as
 * one object.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.PowerShell.Serialization;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// Exposed to PowerShell as Get-UnityAPIConsoleGSMSiteAdmin; all four parameters are mandatory,
    /// so PowerShell rejects or prompts for a missing one before this code runs.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteAdmin")]
    public class GetUnityAPIConsoleGSMSiteAdminCommand : UnityAPICmdletBase
    {
        #region Parameters
        #region Parameter UnityAPIClient
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        #endregion

        #region Parameter GsmKey
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GsmKey { get; set; }

        #endregion

        #region Parameter SiteId
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string SiteId { get; set; }

        #endregion

        #region Parameter UserId
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string UserId { get; set; }

        #endregion

        #endregion
        #region Implementation
        /// <summary>
        /// Base name handed to Serialator.BuildFileName when the response is saved.
        /// </summary>
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteAdminCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteAdminResponse>())
                {
                    return;
                }

                var consoleClient = UnityAPIClient.GetConsoleGsmClient();

                if (consoleClient == null)
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                // .Result blocks until the call completes and wraps any failure in an
                // AggregateException; the token from StopCmdletProcessing lets a stopped cmdlet
                // cancel the request.
                var result = consoleClient.GetSiteAdminAsync(new GetSiteAdminRequest()
                {
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    UserId = UserId
                }, StopCmdletProcessing.Token).Result;

                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, -1, DataFileTypeSuffix), result);

                WriteObject(result);
            }
            catch(AggregateException ex)
            {
                // Handle runs the lambda on the first inner exception, which rethrows it, so the
                // caller sees the original error instead of the wrapper.
                ex.Handle(x => { throw x; });
            }
        }
        #endregion
    }
}
