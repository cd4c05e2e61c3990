/*
 * Declares EmbeddedAttribute, an empty, internal, sealed marker attribute with no members.
 */
namespace Microsoft.CodeAnalysis
{
    internal sealed class EmbeddedAttribute : global::System.Attribute
    {
    }
}
