using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// Order sent with a license-id update: optional partner order code and date, language and
    /// location codes and purchase order, plus one required item and a required customer sequence.
    /// </summary>
    public class UpdateLicenseByLicenseIdRequestOrder
    {
        public string PartnerOrderCode { get; set; }
        public DateTime? PartnerOrderDate { get; set; }
        public string LanguageCode { get; set; }
        public string LocationCode { get; set; }
        public string PurchaseOrder { get; set; }
        [Required]
        public UpdateLicenseByLicenseIdRequestOrderItem Item { get; set; }
        /// <summary>
        /// Required only rejects null, so an empty Customers sequence still passes.
        /// </summary>
        [Required]
        public IEnumerable<UpdateLicenseByLicenseIdRequestOrderCustomer> Customers { get; set; }
    }
}
