using System;
using System.Collections.Generic;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.SDK.Client.Console.Model
{
    /// <summary>
    /// This class represents a singular campaign, as found in the response of PhishingCampaignsReport.
    /// See <see cref="GetSiteWsatPhishingCampaignsActivityResponseCampaign"/> for more information.
    /// </summary>
    public class GetWSATGSMSitePhishingCampaignsResponse_Campaign
    {
        /// <summary>
        /// Allows casting a <see cref="GetSiteWsatPhishingCampaignsActivityResponseCampaign"/> as an <see cref="GetWSATGSMSitePhishingCampaignsResponse_Campaign"/>.
        /// </summary>
        public static explicit operator GetWSATGSMSitePhishingCampaignsResponse_Campaign( GetSiteWsatPhishingCampaignsActivityResponseCampaign campaign )
        {
            // The cast only forwards to the factory method, so a null campaign throws
            // ArgumentNullException.
            return FromGetSiteWsatPhishingCampaignsActivityResponseCampaign( campaign );
        }

        /// <summary>
        /// Copies all properties of a <see cref="GetSiteWsatPhishingCampaignsActivityResponseCampaign"/> into a new <see cref="GetWSATGSMSitePhishingCampaignsResponse_Campaign"/>.
        /// </summary>
        /// <param name="campaign">The campaign you want to convert.</param>
        /// <returns>A constructed <see cref="GetWSATGSMSitePhishingCampaignsResponse_Campaign"/>.</returns>
        public static GetWSATGSMSitePhishingCampaignsResponse_Campaign FromGetSiteWsatPhishingCampaignsActivityResponseCampaign( GetSiteWsatPhishingCampaignsActivityResponseCampaign campaign )
        {
            // Null is rejected before the initializer reads any property from campaign.
            if ( campaign == null )
            {
                throw new ArgumentNullException( "campaign" );
            }
            // TargetUsers is assigned from the source, which replaces the empty list set by the
            // property initializer; if the source holds null, the property ends up null rather
            // than empty.
            return new GetWSATGSMSitePhishingCampaignsResponse_Campaign
            {
                SiteId = campaign.SiteId,
                SiteName = campaign.SiteName,
                CampaignName = campaign.CampaignName,
                LaunchDate = campaign.LaunchDate,
                TotalUsers = campaign.TotalUsers,
                TotalClicked = campaign.TotalClicked,
                TargetUsers = campaign.TargetUsers
            };
        }

        /// <summary>Copy of GetSiteWsatPhishingCampaignsActivityResponseCampaign.SiteId.</summary>
        public string SiteId { get; private set; }

        /// <summary>Copy of GetSiteWsatPhishingCampaignsActivityResponseCampaign.SiteName.</summary>
        public string SiteName { get; private set; }

        /// <summary>Copy of GetSiteWsatPhishingCampaignsActivityResponseCampaign.CampaignName.</summary>
        public string CampaignName { get; private set; }

        /// <summary>Copy of GetSiteWsatPhishingCampaignsActivityResponseCampaign.LaunchDate.</summary>
        public DateTime? LaunchDate { get; private set; }

        /// <summary>Copy of GetSiteWsatPhishingCampaignsActivityResponseCampaign.TotalUsers.</summary>
        public int TotalUsers { get; private set; }

        /// <summary>Copy of GetSiteWsatPhishingCampaignsActivityResponseCampaign.TotalClicked.</summary>
        public int TotalClicked { get; private set; }

        /// <summary>
        /// Copy of GetSiteWsatPhishingCampaignsActivityResponseCampaign.TargetUsers. Used for easier iteration.
        /// </summary>
        public IEnumerable<GetSiteWsatPhishingCampaignsActivityResponseCampaignTargetUser> TargetUsers { get; private set; } = new List<GetSiteWsatPhishingCampaignsActivityResponseCampaignTargetUser>();
    }
}
