/*
 * Fetches the DNSP block reasons for a GSM account. If the base class supplies a stored
 * GetGsmDnspBlockReasonsResponse, the method returns. Otherwise it clears this cmdlet's stored
 * files, then calls the console GSM client, saves the fresh result and writes it to the pipeline.
 * Unlike the edit and admin cmdlets, it clears the stored files before fetching.
 */
using System.Management.Automation;
using System;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMDNSPBlockReasons")]
    public class GetUnityAPIConsoleGSMDNSPBlockReasonsCommand : UnityAPICmdletBase
    {
        #region PARAMETERS

        [Parameter(Mandatory = true)]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        [Parameter(Mandatory = true)]
        public System.String GsmKey { get; set; }

        #endregion

        /// <summary>
        /// The deletion below runs only on the path where no stored response was used, so a hit
        /// leaves the files in place.
        /// </summary>
        protected override void GetDataAndWriteToPipeline()
        { try{
            //Lets attempt to retrieve and short-circuit the network call altogether
            if (GetDataAndWriteToPipelineTryFromSerialator<GetGsmDnspBlockReasonsResponse>()) return;

            //Delete the file if we did not get a suitable result from above
            Serialator.DeleteFilesIncludingParts(string.Empty,SerialatorFilename);
            
            // Runs after the deletion, so if the client is null or the call fails, Serialize is
            // never reached and no new copy is written.
            var oConsoleGsmClient = UnityAPIClient.GetConsoleGsmClient();

            if (null == oConsoleGsmClient) throw new Exception("Console client object could not be instantiated.");

            // .Result blocks; a faulted task's AggregateException is unwrapped to its first inner
            // exception by the catch.
            var result = oConsoleGsmClient.GetGsmDnspBlockReasonsAsync(new GetGsmDnspBlockReasonsRequest() { GsmKey =  GsmKey } , StopCmdletProcessing.Token).Result;
            
            // The fresh response replaces the deleted copy before it is emitted.
            Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), result);
            WriteObject(result);
            
		} catch (System.AggregateException ex) {  ex.Handle( (x) =>{ throw x;  });  }}
        protected override string SerialatorFilename {get { return "GetUnityAPIConsoleGSMDNSPBlockReasonsCommand";}}
    }
}
