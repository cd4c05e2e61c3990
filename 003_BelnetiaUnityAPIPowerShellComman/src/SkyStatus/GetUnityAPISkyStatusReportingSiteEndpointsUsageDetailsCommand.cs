/*
 * Implements a paged Get cmdlet for site endpoint usage details. It first lets the base class try
 * to answer from saved Serialator files. Failing that, it requests pages from the SkyStatus
 * reporting client, passing back each response's ReportInfo.ContinuationToken until that token is
 * null. Every page is saved as a numbered JSON part and written to the pipeline as it arrives, so
 * output streams page by page rather than being merged.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.PowerShell.Commands.SkyStatus
{
	[Cmdlet("Get", "UnityAPISkyStatusReportingSiteEndpointsUsageDetails")]
	[Alias("Get-UnityAPISkyStatusReportingEndpointUsageEndpointsBySite")]
	public class GetUnityAPISkyStatusReportingSiteEndpointsUsageDetailsCommand : UnityAPICmdletBase
	{	
		
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public UnityAPISDKClient UnityAPIClient { get; set; }
	
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public string GsmKey { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		[Alias("SiteKey")]
		public string KeyCode { get; set; }
	
		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public string ReportType { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public DateTime? EffectiveDate { get; set; }
		
		protected override string SerialatorFilename { get => "GetUnityAPISkyStatusReportingSiteEndpointsUsageDetailsCommand"; }
	
		protected override void GetDataAndWriteToPipeline()
		{
			try
			{
				// Attempt serialization
				string continuationToken = null;
				// Only the paged commands here pass true. When the helper returns true the output
				// has already come from saved files, so no service call is made.
				if (GetDataAndWriteToPipelineTryFromSerialator<SDK.Client.SkyStatusReporting.Models.GetSiteEndpointsUsageDetailsResponse>(true))
					return;
				
				SDK.Client.SkyStatusReporting.Models.GetSiteEndpointsUsageDetailsResponse response = null;
				// Each page is saved as its own part, starting at part 0 where the reader starts.
				var partNumber = 0;
			
				ISkyStatusReportingClient SkyStatusReportingClient = UnityAPIClient.GetSkyStatusReportingClient();
				
				if (SkyStatusReportingClient == null)
					throw new Exception("SkyStatus client object could not be instantiated.");
				
				do
				{
					// A fresh request is built for each page. Only Continuation differs, and it is
					// null for the first page.
					SDK.Client.SkyStatusReporting.Models.GetSiteEndpointsUsageDetailsRequest GetSkyStatusReportingSiteEndpointsUsageDetailsRequest = new SDK.Client.SkyStatusReporting.Models.GetSiteEndpointsUsageDetailsRequest()
					{
						GsmKey = GsmKey,
						KeyCode = KeyCode,
						ReportType = ReportType,
						EffectiveDate = EffectiveDate,
						Continuation = continuationToken
					};

					response = SkyStatusReportingClient.GetSiteEndpointsUsageDetailsAsync(GetSkyStatusReportingSiteEndpointsUsageDetailsRequest, StopCmdletProcessing.Token).Result;

					// partNumber++ saves under the current number and then advances it, so three
					// pages become parts 0, 1 and 2.
					PowerShell.Serialization.Serialator.Serialize(PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename, partNumber++, "json"), response);
				
					WriteObject(response);
					// A null token on the first page ends the loop after one part and one pipeline
					// object.
					continuationToken = response.ReportInfo.ContinuationToken;
	
					// Loop forever until there is nothing else to get, this is the whole purpose of the Continuation Token
				}
				while (continuationToken != null); 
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
