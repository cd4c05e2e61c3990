/*
 * Implements a paged cmdlet that returns endpoint status for one site, given by KeyCode or its
 * SiteKey alias. The optional MachineId, ReturnedInfo, ModifiedSince and BatchSize are passed
 * straight into the request. It prefers saved parts through the base helper. Otherwise it deletes
 * earlier saved files and loops on the SkyStatus site client, feeding each response's
 * ContinuationToken back into the same request. Every page is saved as a numbered JSON part and
 * written to the pipeline as it arrives.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.SkyStatusSite;

namespace Belnetia.UnityAPI.PowerShell.Commands.SkyStatus
{
	[Cmdlet("Get", "UnityAPISkyStatusSiteEndpointsStatus")]
	[Alias("Get-UnityAPISkyStatusSiteEndpointStatusSite")]
	public class GetUnityAPISkyStatusSiteEndpointsStatusCommand : UnityAPICmdletBase
	{		
		#region Command Parameters	
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public UnityAPISDKClient UnityAPIClient { get; set; }

		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		[Alias("SiteKey")]
		public string KeyCode { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public string MachineId { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public string ReturnedInfo { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public DateTime? ModifiedSince { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public int? BatchSize { get; set; }
		
		#endregion
		
		protected override string SerialatorFilename { get => "GetUnityAPISkyStatusSiteEndpointsStatusCommand"; }
		
		protected override void GetDataAndWriteToPipeline()
		{
			try
			{
				// Attempt serialization
				if (GetDataAndWriteToPipelineTryFromSerialator<SDK.Client.SkyStatusSite.Models.GetSiteEndpointsStatusResponse>(true))
					return;

				// Delete previous data
				PowerShell.Serialization.Serialator.DeleteFilesIncludingParts("", SerialatorFilename, "json");

				// Part numbers are serialCounter - 1, so the first page is part 0 and four pages
				// yield parts 0 to 3.
				int serialCounter = 1;
				SDK.Client.SkyStatusSite.Models.GetSiteEndpointsStatusResponse response = null;
			
				ISkyStatusSiteClient SkyStatusSiteClient = UnityAPIClient.GetSkyStatusSiteClient();

				if (SkyStatusSiteClient == null)
					throw new Exception("SkyStatus client object could not be instantiated.");

				// The request is built once outside the loop and updated for each page, so every
				// call carries the same parameters and only the token changes.
				SDK.Client.SkyStatusSite.Models.GetSiteEndpointsStatusRequest GetSkyStatusSiteEndpointsStatusRequest = new SDK.Client.SkyStatusSite.Models.GetSiteEndpointsStatusRequest()
				{
					KeyCode = KeyCode,
					BatchSize = BatchSize,
					MachineId = MachineId,
					ModifiedSince = ModifiedSince,
					ReturnedInfo = ReturnedInfo,
					Continuation = null
				};
				
				do
				{
					// The token from StopCmdletProcessing goes into each page request. .Result
					// blocks and wraps any failure in an AggregateException.
					response = SkyStatusSiteClient.GetSiteEndpointsStatusAsync(GetSkyStatusSiteEndpointsStatusRequest, StopCmdletProcessing.Token).Result;
				
					PowerShell.Serialization.Serialator.Serialize(PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename, serialCounter - 1, "json"), response);
					WriteObject(response);
					serialCounter += 1;

					GetSkyStatusSiteEndpointsStatusRequest.Continuation = response.ContinuationToken;
				} while (response.ContinuationToken != null); // Loop forever until there is nothing else to get, this is the whole purpose of the Continuation Token
			}
			catch (AggregateException ex)
			{
				// Throwing from Handle rethrows the first inner exception, which stops paging at
				// the failing page. Pages already written stay in the pipeline.
				ex.Handle((x) =>
				{
					throw x;
				});
			}
			
		}
	}
}
