/*
 * Fetches a single GSM admin by GsmKey and UserId. It first tries the base class's stored
 * GetGsmAdminResponse and returns if one is found. Otherwise it calls the console GSM client,
 * blocks for the result, saves it under SerialatorFilename and writes it to the pipeline.
 */
using System.Management.Automation;
using System;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMAdmin")]
    public class GetUnityAPIConsoleGSMAdminCommand : UnityAPICmdletBase
    {
        #region PARAMETERS

        [Parameter(Mandatory = true)]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        [Parameter(Mandatory = true)]
        public System.String GsmKey { get; set; }

        /// <summary>
        /// Mandatory, and copied unchanged into the request's UserId.
        /// </summary>
        [Parameter(Mandatory = true)]
        public System.String UserId { get; set; }

        #endregion

        /// <summary>
        /// Returns at once if the base lookup yields a stored response, so neither the client call
        /// nor the save runs.
        /// </summary>
        protected override void GetDataAndWriteToPipeline()
        { try{
            //Lets attempt to retrieve and short-circuit the network call altogether
            if (GetDataAndWriteToPipelineTryFromSerialator<GetGsmAdminResponse>()) return;

            var oConsoleGsmClient = UnityAPIClient.GetConsoleGsmClient();

            if (null == oConsoleGsmClient) throw new Exception("Console client object could not be instantiated.");

            // .Result waits for the call; a faulted task throws AggregateException, which the
            // catch turns into its first inner exception.
            var result = oConsoleGsmClient.GetGsmAdminAsync(new GetGsmAdminRequest() { GsmKey =  GsmKey, UserId =  UserId } , StopCmdletProcessing.Token).Result;
            
            // Written to disk before the pipeline, so a save failure prevents output.
            Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), result);
            WriteObject(result);
            
		} catch (System.AggregateException ex) {  ex.Handle( (x) =>{ throw x;  });  }}
        protected override string SerialatorFilename {get { return "GetUnityAPIConsoleGSMAdminCommand";}}
    }
}
