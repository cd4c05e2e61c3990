// Replacement for the engine of the vendored LitJson (ThirdParty/Json/LitJson), which the first commit
// does not hold: the members the SDK calls (ToJson, ToObject<T>), handing the work on to Newtonsoft.Json.
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace ThirdParty.Json.LitJson
{
    /// <summary>
    /// Maps the SDK's request and response models to and from JSON text.
    /// </summary>
    internal static class JsonMapper
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new AnyPropertySetterContractResolver(),
            // A collection in the JSON replaces the model's initial one (as LitJson builds each value anew)
            // rather than being appended to it.
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Converters = { new TypedValueOnlyConverter() }
        };

        /// <summary>
        /// Writes the object's public properties as a JSON object.
        /// </summary>
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, Settings);
        }

        /// <summary>
        /// Reads JSON text into a new T; property names match without regard to case, and properties with a
        /// private setter are filled too. Throws a JsonException when the text doesn't fit T.
        /// </summary>
        public static T ToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, Settings);
        }

        /// <summary>
        /// Fills properties whether their setter is public or not.
        /// </summary>
        private class AnyPropertySetterContractResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                PropertyInfo pi = member as PropertyInfo;
                if (null != pi)
                    property.Writable |= null != pi.SetMethod;
                return property;
            }
        }

        /// <summary>
        /// A typed mapper: JSON is read into declared types only, never into a bare object.
        /// </summary>
        private class TypedValueOnlyConverter : JsonConverter
        {
            public override bool CanWrite { get { return false; } }

            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(object);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                throw new JsonSerializationException("Can't map a JSON value to an untyped object (" + reader.Path + ").");
            }

            public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }
    }
}
