/*
 * Fetches the details of one GSM account by GsmKey. It is reachable under both its cmdlet name and
 * the alias Get-UnityAPIConsoleGSM. It returns a stored GetGsmDetailsResponse from the base class
 * if one is found. Otherwise it calls the console GSM client synchronously, saves the result and
 * writes it to the pipeline.
 */
using System.Management.Automation;
using System;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// The Alias attribute below lets Get-UnityAPIConsoleGSM invoke this same cmdlet.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMDetails")]
    [Alias("Get-UnityAPIConsoleGSM")]
    public class GetUnityAPIConsoleGSMDetailsCommand : UnityAPICmdletBase
    {
        #region PARAMETERS

        [Parameter(Mandatory = true)]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        [Parameter(Mandatory = true)]
        public System.String GsmKey { get; set; }

        #endregion

        /// <summary>
        /// A hit in the base lookup returns early, with no client call and no save.
        /// </summary>
        protected override void GetDataAndWriteToPipeline()
        { try{
            //Lets attempt to retrieve and short-circuit the network call altogether
            if (GetDataAndWriteToPipelineTryFromSerialator<GetGsmDetailsResponse>()) return;

            var oConsoleGsmClient = UnityAPIClient.GetConsoleGsmClient();

            if (null == oConsoleGsmClient) throw new Exception("Console client object could not be instantiated.");

            // Blocks on .Result; an AggregateException from a failed task is rethrown as its first
            // inner exception.
            var result = oConsoleGsmClient.GetGsmDetailsAsync(new GetGsmDetailsRequest() { GsmKey =  GsmKey } , StopCmdletProcessing.Token).Result;
            
            // Saved before being written, so a save failure leaves the pipeline empty.
            Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), result);
            WriteObject(result);
            
		} catch (System.AggregateException ex) {  ex.Handle( (x) =>{ throw x;  });  }}
        protected override string SerialatorFilename {get { return "GetUnityAPIConsoleGSMDetailsCommand";}}
    }
}
