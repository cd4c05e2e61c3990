/*
 * Fetches the DNSP categories for a GSM account. A stored GetGsmDnspCategoriesResponse from the
 * base class ends the method early. On the other path it deletes this cmdlet's stored files, then
 * calls the console GSM client, saves the new result and writes it to the pipeline.
 */
using System.Management.Automation;
using System;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMDNSPCategories")]
    public class GetUnityAPIConsoleGSMDNSPCategoriesCommand : UnityAPICmdletBase
    {
        #region PARAMETERS

        [Parameter(Mandatory = true)]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        [Parameter(Mandatory = true)]
        public System.String GsmKey { get; set; }

        #endregion

        /// <summary>
        /// Only when this lookup fails does the deletion below run; a hit keeps the stored files.
        /// </summary>
        protected override void GetDataAndWriteToPipeline()
        { try{
            //Lets attempt to retrieve and short-circuit the network call altogether
            if (GetDataAndWriteToPipelineTryFromSerialator<GetGsmDnspCategoriesResponse>()) return;

            //Delete the file if we did not get a suitable result from above
            Serialator.DeleteFilesIncludingParts(string.Empty,SerialatorFilename);
            
            // Reached after the deletion, so a null client or a failed call leaves no saved copy
            // behind, because Serialize is never reached.
            var oConsoleGsmClient = UnityAPIClient.GetConsoleGsmClient();

            if (null == oConsoleGsmClient) throw new Exception("Console client object could not be instantiated.");

            // Blocks until the call completes; a failure becomes AggregateException, which the
            // catch rethrows as the first inner exception.
            var result = oConsoleGsmClient.GetGsmDnspCategoriesAsync(new GetGsmDnspCategoriesRequest() { GsmKey =  GsmKey } , StopCmdletProcessing.Token).Result;
            
            // Written to disk before the pipeline, so a save failure means no output.
            Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), result);
            WriteObject(result);
            
		} catch (System.AggregateException ex) {  ex.Handle( (x) =>{ throw x;  });  }}
        protected override string SerialatorFilename {get { return "GetUnityAPIConsoleGSMDNSPCategoriesCommand";}}
    }
}
