/*
 * Empty class in this namespace with no members or logic.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    class NamespaceDoc
    {
        
    }
}
