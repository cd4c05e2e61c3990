/*
 * Two empty internal classes that declare no members.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComLicenses
{
    class NamespaceDoc 
    { 
    }

    class NamespaceGroupDoc
    {
    }
}
