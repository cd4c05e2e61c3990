/*
 * Struct that pairs a reflected member with its Type and a field-or-property flag.
 */
using System;
using System.Reflection;

namespace ThirdParty.Json.LitJson
{
    internal struct PropertyMetadata
    {
        public MemberInfo Info;
        public bool IsField;
        public Type Type;
    }
}
