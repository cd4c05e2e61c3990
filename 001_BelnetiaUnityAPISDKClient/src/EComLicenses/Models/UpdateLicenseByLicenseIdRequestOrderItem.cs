/*
 * The single item of an update order: an optional module list and partner product id, a required
 * seat count, optional list and unit prices, and optional start and expiration dates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class UpdateLicenseByLicenseIdRequestOrderItem
    {
        public IEnumerable<UpdateLicenseByLicenseIdRequestOrderItemModule> Modules { get; set; }
        public string PartnerProductId { get; set; }
        /// <summary>
        /// Nullable, so Required catches a missing seat count; with a plain int the default 0 would
        /// pass.
        /// </summary>
        [Required]
        public int? Seats { get; set; }
        public float? ListPrice { get; set; }
        public float? UnitPrice { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? ExpirationDate { get; set; }
    }
}
