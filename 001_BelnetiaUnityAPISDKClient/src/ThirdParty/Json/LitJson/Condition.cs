/*
 * Internal enum with five JSON context values: array, object, non-property, property and value.
 */
namespace ThirdParty.Json.LitJson
{
    internal enum Condition
    {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
