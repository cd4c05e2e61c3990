/*
 * Request body for adding modules to a trial. EComShopClient.AddTrialModuleAsync puts Keycode in
 * the path and also posts the whole object as JSON.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class AddTrialModuleRequest : UnityAPIRequest
    {
        /// <summary>
        /// Required
        /// </summary>
        [Required]
        public string Keycode { get; set; }

        /// <summary>
        /// Required
        /// </summary>
        [Required]
        public IEnumerable<AddTrialModuleRequestModule> Modules { get; set; }
    }
}
