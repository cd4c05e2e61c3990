/*
 * Implements a paged cmdlet that lists DNSP endpoint status for one site KeyCode, with optional
 * MachineId, ModifiedSince and BatchSize. The base helper first gets a chance to serve saved
 * parts. If it does not, earlier saved files are deleted and one request object is sent
 * repeatedly, with its Continuation set from each response until the service returns no token.
 * Each page is saved as a numbered JSON part and written to the pipeline before the next request.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.SkyStatusSite;

namespace Belnetia.UnityAPI.PowerShell.Commands.SkyStatus
{
	[Cmdlet("Get", "UnityAPISkyStatusSiteDNSPEndpointsStatus")]
	[Alias("Get-UnityAPISkyStatusSiteDNSPEndpointStatusSite")]
	public class GetUnityAPISkyStatusSiteDNSPEndpointsStatusCommand : UnityAPICmdletBase
	{		
		#region Command Parameters	
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public UnityAPISDKClient UnityAPIClient { get; set; }
			  
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public string KeyCode { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public string MachineId { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public DateTime? ModifiedSince { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public int? BatchSize { get; set; }
				
		#endregion
		
		protected override string SerialatorFilename { get => "GetUnityAPISkyStatusSiteDNSPEndpointsStatusCommand"; }
		
		protected override void GetDataAndWriteToPipeline()
		{
			try
			{
				// Attempt serialization
				if (GetDataAndWriteToPipelineTryFromSerialator<SDK.Client.SkyStatusSite.Models.GetSiteDnspEndpointsStatusResponse>(true))
					return;

				// Delete previous data
				PowerShell.Serialization.Serialator.DeleteFilesIncludingParts("", SerialatorFilename, "json");
				
				// serialCounter starts at 1 and files use serialCounter - 1, so pages are saved as
				// parts 0, 1, 2 and so on. Two pages give parts 0 and 1.
				int serialCounter = 1;
				SDK.Client.SkyStatusSite.Models.GetSiteDnspEndpointsStatusResponse response = null;
			
				ISkyStatusSiteClient SkyStatusSiteClient = UnityAPIClient.GetSkyStatusSiteClient();

					if (SkyStatusSiteClient == null)
						throw new Exception("SkyStatus client object could not be instantiated.");

				// This one request object is reused for every page. Only Continuation changes,
				// starting as null for the first page.
				SDK.Client.SkyStatusSite.Models.GetSiteDnspEndpointsStatusRequest GetSkyStatusSiteDNSPEndpointsStatusRequest = new SDK.Client.SkyStatusSite.Models.GetSiteDnspEndpointsStatusRequest()
				{
					KeyCode = KeyCode,
					BatchSize = BatchSize,
					MachineId = MachineId,
					ModifiedSince = ModifiedSince,
					Continuation = null
				};
				
				do
				{
					response = SkyStatusSiteClient.GetSiteDnspEndpointsStatusAsync(GetSkyStatusSiteDNSPEndpointsStatusRequest, StopCmdletProcessing.Token).Result;
				
					PowerShell.Serialization.Serialator.Serialize(PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename, serialCounter - 1, "json"), response);
					WriteObject(response);
					serialCounter += 1;

					// The loop ends when a response's ContinuationToken is null. The page carrying
					// the null token is still saved and written first.
					GetSkyStatusSiteDNSPEndpointsStatusRequest.Continuation = response.ContinuationToken;
				} while (response.ContinuationToken != null); // Loop forever until there is nothing else to get, this is the whole purpose of the Continuation Token
			}
			catch (AggregateException ex)
			{
				ex.Handle((x) =>
				{
					throw x;
				});
			}
			
		}
	}
}
