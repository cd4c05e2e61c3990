/*
 * Lists the admins of a GSM account, keyed only by GsmKey. A stored GetGsmAdminsResponse from the
 * base class short-circuits the method. Otherwise the console GSM client is called synchronously,
 * and the result is saved under SerialatorFilename and then written to the pipeline.
 */
using System.Management.Automation;
using System;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMAdmins")]
    public class GetUnityAPIConsoleGSMAdminsCommand : UnityAPICmdletBase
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
        /// A successful base lookup returns early, skipping both the client call and the save.
        /// </summary>
        protected override void GetDataAndWriteToPipeline()
        { try{
            //Lets attempt to retrieve and short-circuit the network call altogether
            if (GetDataAndWriteToPipelineTryFromSerialator<GetGsmAdminsResponse>()) return;

            var oConsoleGsmClient = UnityAPIClient.GetConsoleGsmClient();

            if (null == oConsoleGsmClient) throw new Exception("Console client object could not be instantiated.");

            // Blocks on .Result; failures arrive as AggregateException and are rethrown as the
            // first inner exception.
            var result = oConsoleGsmClient.GetGsmAdminsAsync(new GetGsmAdminsRequest() { GsmKey =  GsmKey } , StopCmdletProcessing.Token).Result;
            
            // Saving first means a save failure leaves the pipeline empty.
            Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), result);
            WriteObject(result);
            
		} catch (System.AggregateException ex) {  ex.Handle( (x) =>{ throw x;  });  }}
        protected override string SerialatorFilename {get { return "GetUnityAPIConsoleGSMAdminsCommand";}}
    }
}
