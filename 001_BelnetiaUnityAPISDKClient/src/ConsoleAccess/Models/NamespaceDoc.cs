/*
 * Declares an empty internal class in the Models namespace.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleAccess.Models
{
    internal class NamespaceDoc
    {
    }
}
