/*
 * Declares an empty internal class in the ConsoleAccess namespace.
 */
using Belnetia.UnityAPI.SDK.Client.ConsoleAccess.Models;
using System.Net.Http;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleAccess
{
    internal class NamespaceGroupDoc
    {
    }
}
