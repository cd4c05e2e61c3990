using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    /// <summary>
    /// CreateCartRequest is used with the CreateCartAsync EComShopClient method. 
    /// </summary>
    public class CreateCartRequest : UnityAPIRequest
    {
        /// <summary>
        /// Required.
        /// </summary>
        [Required]
        public string TypeOfOrder { get; set; }

        /// <summary>
        /// Required.
        ///
        /// Locale's language and country are used  to find product related content. 
        /// A default of "en-US" is used if the locale information is unusable or unreadable.
        /// The format of the value passed would be languageCode and isoCode like this: en-US or es-ES.
        /// </summary>
        [Required]
        public string Locale { get; set; }

        /// <remarks>
        /// One or more ItemKeycodes are required to initialize the cart.
        /// </remarks>
        public IEnumerable<CreateCartRequestItemsByLicenseKey> ItemsByLicenseKey { get; set; }

        /// <remarks>
        /// One or more ItemAttributes are required to initialize the cart.
        /// </remarks>
        public IEnumerable<CreateCartRequestItemsByAttribute> ItemsByAttributes { get; set; }
    }
}
