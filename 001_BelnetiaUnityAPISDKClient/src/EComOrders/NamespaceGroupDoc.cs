namespace Belnetia.UnityAPI.SDK.Client.EComOrders
{
	/// <summary>
	/// Ecommerce integrations have access to APIs for interacting with Orders.
	/// </summary>
	class NamespaceGroupDoc
	{
	}
}
