using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Belnetia.ExcelFileWrapper.PowerShell.Wrappers
{
    /// <summary>
    /// Used when deserialising data models so that properties without a public setter are still
    /// populated.
    /// </summary>
    public class AnyPropertySetterContractResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);

            PropertyInfo pi = member as PropertyInfo;

            // Force the property to be writeable whether its setter is public or not.
            if (null != pi)
                property.Writable |= null != pi.SetMethod;

            return property;
        }
    }
}
