/*
 * Lists the admins of one site through the console GSM client, given a GSM key and site id, and
 * writes the response to the pipeline. The base class helper is tried first; if it returns false,
 * the client is obtained and GetSiteAdminsAsync is awaited synchronously. The single response is
 * then saved under this cmdlet's file name and emitted.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.PowerShell.Serialization;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// Available as Get-UnityAPIConsoleGSMSiteAdmins; the client, GSM key and site id are all
    /// required.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteAdmins")]
    public class GetUnityAPIConsoleGSMSiteAdminsCommand : UnityAPICmdletBase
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
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteAdminsCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteAdminsResponse>())
                {
                    return;
                }

                var consoleClient = UnityAPIClient.GetConsoleGsmClient();

                // A null client stops the cmdlet with a plain Exception, which the
                // AggregateException handler below does not catch.
                if (consoleClient == null)
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                // Blocking on .Result turns any call failure into an AggregateException, which the
                // catch block unwraps.
                var result = consoleClient.GetSiteAdminsAsync(new GetSiteAdminsRequest()
                {
                    GsmKey = GsmKey,
                    SiteId = SiteId
                }, StopCmdletProcessing.Token).Result;

                // Index -1 names a single, unpaged response file, unlike the paged cmdlets that
                // pass a page index.
                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, -1, DataFileTypeSuffix), result);

                WriteObject(result);
            }
            catch(AggregateException ex)
            {
                // The first inner exception is rethrown as is, so PowerShell reports the real
                // error rather than the AggregateException.
                ex.Handle(x => { throw x; });
            }
        }
        #endregion
    }
}
