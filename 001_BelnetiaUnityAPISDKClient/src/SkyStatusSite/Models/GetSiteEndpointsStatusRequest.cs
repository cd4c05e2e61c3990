namespace Belnetia.UnityAPI.SDK.Client.SkyStatusSite.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Provides the parameters for the request.
    /// </summary>
    public class GetSiteEndpointsStatusRequest : UnityAPIRequest
    {
        /// <summary>
        /// Gets or sets The key code you are querying.
        /// </summary>
        [Required]
        public string KeyCode { get; set; }

        /// <summary>
        /// Gets or sets The machine ID you are querying. This should be the Machine ID (not the Agent Id)
        /// </summary>
        public string MachineId { get; set; }

        /// <summary>
        /// Gets or sets This is a semi-colon list of addition fields you wish to receive on the response. The list possible values are 'EnabledFeatures', 'Scheduling', 'OSAndVersions', 'Statistics', 'All'. The basic info is always returned.
        /// </summary>
        public string ReturnedInfo { get; set; }

        /// <summary>
        /// Gets or sets Restrict the results returned to records that have been modified since a specific date.
        /// </summary>
        public DateTime? ModifiedSince { get; set; }

        /// <summary>
        /// Gets or sets The number of records to returns per request. Maximum is 400
        /// </summary>
        public int? BatchSize { get; set; }

        /// <summary>
        /// Gets or sets The continuation token used to page through results.
        /// </summary>
        public string Continuation { get; set; }
    }
}
