/*
 * Response holding order status entries. The list starts empty, so no entries reads as empty, not
 * null.
 */
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetProductOrderStatusResponse : UnityAPIResponse
    {
        public IEnumerable<GetProductOrderStatusResponseOrderStatu> OrderStatus { get; private set; } = new List<GetProductOrderStatusResponseOrderStatu>();
    }
}
