/*
 * Parameterless delegate that returns an IJsonWrapper.
 */
namespace ThirdParty.Json.LitJson
{
    internal delegate IJsonWrapper WrapperFactory();
}
