/*
 * Fetches the details of one site through the console GSM client for a GSM key and site id and
 * writes the response to the pipeline. The base class helper is tried first; only if it returns
 * false is the client created and GetSiteAsync awaited. The response is then saved under this
 * cmdlet's file name with index -1 and emitted once.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.PowerShell.Serialization;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// Exposed as Get-UnityAPIConsoleGSMSite; the client, GSM key and site id are all required.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSite")]
    public class GetUnityAPIConsoleGSMSiteCommand : UnityAPICmdletBase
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

        #endregion
        #region Implementation
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteResponse>())
                {
                    return;
                }

                var consoleClient = UnityAPIClient.GetConsoleGsmClient();

                // Fails with a plain Exception when the client cannot be obtained, before any
                // request is sent.
                if (consoleClient == null)
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                // Waiting on .Result makes the call synchronous; failures arrive wrapped in an
                // AggregateException.
                var result = consoleClient.GetSiteAsync(new GetSiteRequest()
                {
                    GsmKey = GsmKey,
                    SiteId = SiteId
                }, StopCmdletProcessing.Token).Result;

                // The response is saved before it is written, so it is on disk even if the
                // pipeline stops afterwards.
                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, -1, DataFileTypeSuffix), result);

                WriteObject(result);
            }
            catch(AggregateException ex)
            {
                // Rethrows the first inner exception so the real error reaches the caller.
                ex.Handle(x => { throw x; });
            }
        }
        #endregion
    }
}
