/*
 * Looks up a GSM site by its key code within a GSM account. It first tries a stored
 * LookupSiteResponse from the base class and returns if one is found. Otherwise it sends a
 * LookupSiteRequest through the console GSM client, saves the result under SerialatorFilename and
 * writes it to the pipeline.
 */
using System.Management.Automation;
using System;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMLookupSite")]
    public class GetUnityAPIConsoleGSMLookupSiteCommand : UnityAPICmdletBase
    {
        #region PARAMETERS

        [Parameter(Mandatory = true)]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        [Parameter(Mandatory = true)]
        public System.String GsmKey { get; set; }

        /// <summary>
        /// Mandatory; copied into the request property spelled SiteKeycode, which differs from this
        /// name in case.
        /// </summary>
        [Parameter(Mandatory = true)]
        public System.String SiteKeyCode { get; set; }

        #endregion

        /// <summary>
        /// Returns at once when the base lookup supplies a stored response.
        /// </summary>
        protected override void GetDataAndWriteToPipeline()
        { try{
            //Lets attempt to retrieve and short-circuit the network call altogether
            if (GetDataAndWriteToPipelineTryFromSerialator<LookupSiteResponse>()) return;

            var oConsoleGsmClient = UnityAPIClient.GetConsoleGsmClient();

            if (null == oConsoleGsmClient) throw new Exception("Console client object could not be instantiated.");

            // .Result blocks; failures surface as AggregateException and are unwrapped to the
            // first inner exception.
            var result = oConsoleGsmClient.LookupSiteAsync(new LookupSiteRequest() { GsmKey =  GsmKey, SiteKeycode =  SiteKeyCode } , StopCmdletProcessing.Token).Result;
            
            // The save happens before output, so a save failure means nothing is written.
            Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), result);
            WriteObject(result);
            
		} catch (System.AggregateException ex) {  ex.Handle( (x) =>{ throw x;  });  }}
        protected override string SerialatorFilename {get { return "GetUnityAPIConsoleGSMLookupSiteCommand";}}
    }
}
