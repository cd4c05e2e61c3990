/*
 * Edits one group inside a GSM site by building an EditSiteGroupRequest from the parameters and
 * sending it through the console GSM client. If the base class can supply a stored
 * EditSiteGroupResponse, the method returns early. Otherwise the call is made, the result is saved
 * under SerialatorFilename and then written to the pipeline. If the task fails, its inner
 * exception is rethrown without the AggregateException wrapper.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// Registers the cmdlet under the name Edit-UnityAPIConsoleGSMSiteGroup.
    /// </summary>
    [Cmdlet(VerbsData.Edit, "UnityAPIConsoleGSMSiteGroup")]
    public class EditUnityAPIConsoleGSMSiteGroupCommand : UnityAPICmdletBase
    {
        #region PARAMETERS

        [Parameter(Mandatory = true)]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        [Parameter(Mandatory = true)]
        public System.String GsmKey { get; set; }

        [Parameter(Mandatory = true)]
        public System.String SiteId { get; set; }

        /// <summary>
        /// GsmKey, SiteId and GroupId are all mandatory, so PowerShell prompts for or rejects a
        /// missing one before the body runs.
        /// </summary>
        [Parameter(Mandatory = true)]
        public System.String GroupId { get; set; }

        /// <summary>
        /// Not nullable: when omitted it stays 0, and 0 is sent in the request, unlike the string
        /// parameters, which stay null.
        /// </summary>
        [Parameter(Mandatory = false)]
        public System.Int32 Inheritance { get; set; }

        [Parameter(Mandatory = false)]
        public System.String GroupName { get; set; }

        [Parameter(Mandatory = false)]
        public System.String GroupDescription { get; set; }

        [Parameter(Mandatory = false)]
        public System.String PolicyId { get; set; }

        #endregion

        /// <summary>
        /// A stored response found by the base lookup ends the method before any client call or
        /// save.
        /// </summary>
        protected override void GetDataAndWriteToPipeline()
        { try{
            //Lets attempt to retrieve and short-circuit the network call altogether
            if (GetDataAndWriteToPipelineTryFromSerialator<EditSiteGroupResponse>()) return;

            var oConsoleGsmClient = UnityAPIClient.GetConsoleGsmClient();

            if (null == oConsoleGsmClient) throw new Exception("Console client object could not be instantiated.");
              
            // Blocks on .Result; a faulted task raises AggregateException, which the catch unwraps
            // to its first inner exception.
            var result = oConsoleGsmClient.EditSiteGroupAsync(
				                                         new EditSiteGroupRequest(){GsmKey = GsmKey,SiteId = SiteId,GroupId = GroupId,Inheritance = Inheritance,GroupName = GroupName,GroupDescription = GroupDescription,PolicyId = PolicyId}
				, StopCmdletProcessing.Token).Result;

            // Saving comes before output, so a save failure means no object is written.
            Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), result);
			WriteObject(result);

		} catch (System.AggregateException ex) {  ex.Handle( (x) =>{ throw x; }); }}
        protected override string SerialatorFilename {get { return "EditUnityAPIConsoleGSMSiteGroupCommand";}}
    }
}
