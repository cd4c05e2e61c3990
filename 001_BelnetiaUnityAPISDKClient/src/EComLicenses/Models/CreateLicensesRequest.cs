/*
 * Body that CreateLicensesAsync posts to api/ecom/licenses, carrying a single order.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class CreateLicensesRequest : UnityAPIRequest
    {
        public CreateLicensesRequestOrder Order { get; set; }
    }
}
