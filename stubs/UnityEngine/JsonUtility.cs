// Stand-in for the Unity engine (JsonUtility, ISerializationCallbackReceiver): JSON over the public
// fields of an object, as Unity's serializer sees it, done with System.Text.Json.
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers =
                {
                    info =>
                    {
                        // Fields only, as Unity serializes them; properties are left out.
                        if (info.Kind != JsonTypeInfoKind.Object) return;
                        for (int i = info.Properties.Count - 1; i >= 0; i--)
                            if (info.Properties[i].AttributeProvider is PropertyInfo) info.Properties.RemoveAt(i);
                    }
                }
            }
        };

        /// <summary>
        /// A new T (its field initialisers run) with the fields the JSON names, lists it leaves out
        /// made empty as Unity makes them; then OnAfterDeserialize. Empty text gives default(T).
        /// </summary>
        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json)) return default(T);
            T obj = JsonSerializer.Deserialize<T>(json, s_Options);
            if (obj == null) return obj;
            foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.GetValue(obj) == null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
                    f.SetValue(obj, System.Activator.CreateInstance(f.FieldType));
            if (obj is ISerializationCallbackReceiver r) r.OnAfterDeserialize();
            return obj;
        }

        public static string ToJson(object obj)
        {
            if (obj is ISerializationCallbackReceiver r) r.OnBeforeSerialize();
            return JsonSerializer.Serialize(obj, obj.GetType(), s_Options);
        }
    }
}
