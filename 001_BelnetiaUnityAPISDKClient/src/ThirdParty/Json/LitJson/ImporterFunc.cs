/*
 * Delegates that turn an input into a value, untyped or from TJson to TValue.
 */
namespace ThirdParty.Json.LitJson
{
    internal delegate object ImporterFunc(object input);
    internal delegate TValue ImporterFunc<TJson, TValue>(TJson input);
}
