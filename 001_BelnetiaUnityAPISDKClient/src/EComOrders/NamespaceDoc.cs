/*
 * Empty class with no members, fields or behavior of its own.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComOrders
{
	class NamespaceDoc
	{
	}
}
