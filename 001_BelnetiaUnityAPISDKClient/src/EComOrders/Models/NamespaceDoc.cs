/*
 * Empty class in this namespace; it holds no members or logic.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComOrders.Models
{
    class NamespaceDoc
    {
    }
}
