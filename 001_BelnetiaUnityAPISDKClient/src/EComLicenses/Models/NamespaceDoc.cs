namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    // NamespaceDoc is a dummy class that allows us to give the namespace a nice doc string
    // by adding a nice xml doc string on the namespace keyword
    internal class NamespaceDoc
    { }
}
