/*
 * Delegates that write an object, untyped or typed, to a JsonWriter.
 */
namespace ThirdParty.Json.LitJson
{
    internal delegate void ExporterFunc(object obj, JsonWriter writer);
    internal delegate void ExporterFunc<T>(T obj, JsonWriter writer);
}
