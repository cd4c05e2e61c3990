/*
 * Request carrying a keycode, marked Required, for a child license lookup.
 */
using System.ComponentModel.DataAnnotations;
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetProductChildLicensesRequest : UnityAPIRequest
    {
        [Required]
        public string Keycode { get; set; }

    }
}
