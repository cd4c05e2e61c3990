/*
 * Lists the policies of a GSM account, keyed only by GsmKey. A stored GetGsmPoliciesResponse from
 * the base class ends the method early. Otherwise the console GSM client is called synchronously,
 * and the result is saved under SerialatorFilename and written to the pipeline.
 */
using System.Management.Automation;
using System;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMPolicies")]
    public class GetUnityAPIConsoleGSMPoliciesCommand : UnityAPICmdletBase
    {
        #region PARAMETERS

        [Parameter(Mandatory = true)]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        /// <summary>
        /// The only value sent in the request.
        /// </summary>
        [Parameter(Mandatory = true)]
        public System.String GsmKey { get; set; }

        #endregion

        /// <summary>
        /// A successful base lookup skips the client call and the save entirely.
        /// </summary>
        protected override void GetDataAndWriteToPipeline()
        { try{
            //Lets attempt to retrieve and short-circuit the network call altogether
            if (GetDataAndWriteToPipelineTryFromSerialator<GetGsmPoliciesResponse>()) return;
            
            var oConsoleGsmClient = UnityAPIClient.GetConsoleGsmClient();

            if (null == oConsoleGsmClient) throw new Exception("Console client object could not be instantiated.");

            // Blocks for the result; a failed task's AggregateException is rethrown as its first
            // inner exception.
            var result = oConsoleGsmClient.GetGsmPoliciesAsync(new GetGsmPoliciesRequest() { GsmKey =  GsmKey } , StopCmdletProcessing.Token).Result;
            
            // Saving first means a save failure prevents any output.
            Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), result);
            WriteObject(result);
            
		} catch (System.AggregateException ex) {  ex.Handle( (x) =>{ throw x;  });  }}
        protected override string SerialatorFilename {get { return "GetUnityAPIConsoleGSMPoliciesCommand";}}
    }
}
