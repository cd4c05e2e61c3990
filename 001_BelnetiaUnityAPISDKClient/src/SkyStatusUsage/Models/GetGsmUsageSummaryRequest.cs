namespace Belnetia.UnityAPI.SDK.Client.SkyStatusUsage.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Provides the parameters for the request.
    /// </summary>
    public class GetGsmUsageSummaryRequest : UnityAPIRequest
    {
        /// <summary>
        /// Gets or sets The key code you are querying.
        /// </summary>
        [Required]
        public string KeyCode { get; set; }

        /// <summary>
        /// Gets or sets The billing date to use for the calculation, typically first day of the month
        /// </summary>
        public DateTime? BillingDate { get; set; }

        /// <summary>
        /// Gets or sets The continuation token used to page through results.
        /// </summary>
        public string Continuation { get; set; }
    }
}
