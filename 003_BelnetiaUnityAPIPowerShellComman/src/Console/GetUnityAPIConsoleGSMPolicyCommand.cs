/*
 * Fetches one GSM policy by GsmKey and PolicyId. If the base class supplies a stored
 * GetGsmPolicyResponse, the method returns. Otherwise it sends a GetGsmPolicyRequest through the
 * console GSM client, saves the response under SerialatorFilename and writes it to the pipeline.
 */
using System.Management.Automation;
using System;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMPolicy")]
    public class GetUnityAPIConsoleGSMPolicyCommand : UnityAPICmdletBase
    {
        #region PARAMETERS

        [Parameter(Mandatory = true)]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        [Parameter(Mandatory = true)]
        public System.String GsmKey { get; set; }

        /// <summary>
        /// Mandatory here, whereas the edit-site cmdlets take PolicyId as optional.
        /// </summary>
        [Parameter(Mandatory = true)]
        public System.String PolicyId { get; set; }

        #endregion

        /// <summary>
        /// A stored response from the base lookup returns before any client call or save.
        /// </summary>
        protected override void GetDataAndWriteToPipeline()
        { try{
            //Lets attempt to retrieve and short-circuit the network call altogether
            if (GetDataAndWriteToPipelineTryFromSerialator<GetGsmPolicyResponse>()) return;

            var oConsoleGsmClient = UnityAPIClient.GetConsoleGsmClient();

            if (null == oConsoleGsmClient) throw new Exception("Console client object could not be instantiated.");

            // .Result waits for completion; a faulted task throws AggregateException, which the
            // catch unwraps to its first inner exception.
            var result = oConsoleGsmClient.GetGsmPolicyAsync(new GetGsmPolicyRequest() { GsmKey =  GsmKey, PolicyId =  PolicyId } , StopCmdletProcessing.Token).Result;
            
            // Saved before WriteObject, so if saving throws, nothing is emitted.
            Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), result);
            WriteObject(result);
            
		} catch (System.AggregateException ex) {  ex.Handle( (x) =>{ throw x;  });  }}
        protected override string SerialatorFilename {get { return "GetUnityAPIConsoleGSMPolicyCommand";}}
    }
}
