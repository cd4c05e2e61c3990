/*
 * Declares an empty internal class with no members, invisible outside the assembly.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm
{
    internal class NamespaceGroupDoc
    {
    }
}
