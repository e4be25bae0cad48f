// Stand-in for Unity's UnityEngine.JsonUtility, handing on to Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// JSON of the serialized fields, enums as numbers. An Object field holds an asset name: a
    /// ScriptableObject is loaded from Resources, any other becomes a blank placeholder.
    /// </summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
        };

        public static string ToJson(object obj)
        {
            return obj == null ? "" : JsonConvert.SerializeObject(obj, Formatting.None, settings);
        }

        /// <summary>A new object of the type filled from the JSON; default for empty text.</summary>
        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            // Any class type is built here, ScriptableObject and MonoBehaviour types included,
            // whereas Unity's FromJson refuses types derived from Object with an error and leaves
            // them to FromJsonOverwrite.
            T result = JsonConvert.DeserializeObject<T>(json, settings);
            if (result != null && typeof(T).IsClass)
            {
                SerializedFields.ApplyDefaults(result);
            }
            return result;
        }

        /// <summary>Sets the fields the JSON names on the existing object; the others keep their values.</summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, settings);
            SerializedFields.ApplyDefaults(objectToOverwrite);
        }

        /// <summary>Uses the serialized fields as the JSON members.</summary>
        sealed class FieldResolver : DefaultContractResolver
        {
            static readonly AssetNameConverter assetNames = new AssetNameConverter();

            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return new List<MemberInfo>(SerializedFields.Of(objectType));
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                Type type = ((FieldInfo)member).FieldType;
                Type element = type.IsArray ? type.GetElementType() : SerializedFields.IsList(type) ? type.GetGenericArguments()[0] : null;
                if (typeof(Object).IsAssignableFrom(type))
                {
                    property.Converter = assetNames;
                }
                else if (element != null && typeof(Object).IsAssignableFrom(element))
                {
                    property.ItemConverter = assetNames;
                }
                return property;
            }
        }

        /// <summary>Writes an Object reference as its name; reads a name back into an asset.</summary>
        sealed class AssetNameConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return typeof(Object).IsAssignableFrom(objectType);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                Object asset = value as Object;
                if (asset == null)
                {
                    writer.WriteNull();
                }
                else
                {
                    writer.WriteValue(asset.name);
                }
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType != JsonToken.String)
                {
                    reader.Skip();
                    return null;
                }
                string name = (string)reader.Value;
                if (string.IsNullOrEmpty(name))
                {
                    return null;
                }
                if (typeof(ScriptableObject).IsAssignableFrom(objectType))
                {
                    return Resources.Load(name, objectType);
                }
                if (objectType.IsAbstract || objectType == typeof(GameObject) || typeof(Component).IsAssignableFrom(objectType))
                {
                    return null;
                }
                Object placeholder = (Object)Activator.CreateInstance(objectType, true);
                placeholder.name = name;
                return placeholder;
            }
        }
    }
}
