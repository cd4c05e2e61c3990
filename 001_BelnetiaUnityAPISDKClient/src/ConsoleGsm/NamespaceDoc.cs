/*
 * Declares an empty internal class with no members, so it adds no behaviour.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm
{
    internal class NamespaceDoc
    {
    }
}
