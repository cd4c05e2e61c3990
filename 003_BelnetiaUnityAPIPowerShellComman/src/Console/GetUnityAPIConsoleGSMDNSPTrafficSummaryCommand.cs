/*
 * Fetches a DNSP traffic summary for a GSM account, optionally bounded by start and end dates. A
 * stored GetGsmDnspTrafficSummaryResponse from the base class short-circuits the method. Otherwise
 * it deletes this cmdlet's stored files, builds the request, calls the console GSM client
 * synchronously, saves the result and writes it to the pipeline.
 */
using System.Management.Automation;
using System;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMDNSPTrafficSummary")]
    public class GetUnityAPIConsoleGSMDNSPTrafficSummaryCommand : UnityAPICmdletBase
    {
        #region PARAMETERS

        [Parameter(Mandatory = true)]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        /// <summary>
        /// Spelled GSMKey here but copied into the request's GsmKey property.
        /// </summary>
        [Parameter(Mandatory = true)]
        public System.String GSMKey { get; set; }

        /// <summary>
        /// Nullable; when omitted, null is passed through to the request. EndDate behaves the same
        /// way, and neither is checked against the other here.
        /// </summary>
        [Parameter(Mandatory = false)]
        public System.Nullable<System.DateTime> StartDate { get; set; }

        [Parameter(Mandatory = false)]
        public System.Nullable<System.DateTime> EndDate { get; set; }

        #endregion

        /// <summary>
        /// A successful base lookup returns before the deletion below, so the stored files survive
        /// a hit.
        /// </summary>
        protected override void GetDataAndWriteToPipeline()
        { try{
            //Lets attempt to retrieve and short-circuit the network call altogether
            if (GetDataAndWriteToPipelineTryFromSerialator<GetGsmDnspTrafficSummaryResponse>()) return;

            //Delete the file if we did not get a suitable result from above
            Serialator.DeleteFilesIncludingParts(string.Empty,SerialatorFilename);
            
            //Send the request to the server and output
            GetGsmDnspTrafficSummaryResponse result = null;
            // Comes after the stored files are deleted, so a failure here leaves no saved copy,
            // because Serialize is never reached.
            var oConsoleGsmClient = UnityAPIClient.GetConsoleGsmClient();
            if (null == oConsoleGsmClient) throw new Exception("Console client object could not be instantiated.");

            // The request is built into a local before the call; the only change from the
            // parameters is the GSMKey to GsmKey mapping.
            var gsmTrafficRequest = new GetGsmDnspTrafficSummaryRequest(){GsmKey = GSMKey,StartDate = StartDate, EndDate = EndDate};
            // .Result blocks; a faulted task throws AggregateException, which the catch unwraps to
            // the first inner exception.
            result = oConsoleGsmClient.GetGsmDnspTrafficSummaryAsync(gsmTrafficRequest, StopCmdletProcessing.Token).Result;
            
            // The save precedes WriteObject, so a save failure suppresses output.
            Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), result);
            WriteObject(result);
            
		} catch (System.AggregateException ex) {  ex.Handle( (x) =>{ throw x;  });  }}
        protected override string SerialatorFilename {get { return "GetUnityAPIConsoleGSMDNSPTrafficSummaryCommand";}}
    }
}
