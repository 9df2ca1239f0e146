// Stand-in for the Unity engine (UnityEngine): JsonUtility over System.Text.Json (fields only, like Unity).
using System;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine;

public static class JsonUtility
{
    /// <summary>
    /// Unlike Unity, nested field types here need no [Serializable] attribute, and Dictionary
    /// fields are written and read, because System.Text.Json handles both.
    /// </summary>
    static JsonSerializerOptions Make(bool indented) => new JsonSerializerOptions
    {
        IncludeFields = true,
        WriteIndented = indented,
        NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
        TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } },
    };
    static readonly JsonSerializerOptions s_Compact = Make(false);

    static void FieldsOnly(JsonTypeInfo info)
    {
        if (info.Kind != JsonTypeInfoKind.Object) return;
        for (int i = info.Properties.Count - 1; i >= 0; i--)
        {
            var member = info.Properties[i].AttributeProvider as MemberInfo;
            if (member is PropertyInfo || (member is FieldInfo f && (f.IsNotSerialized || f.IsDefined(typeof(NonSerializedAttribute)))))
                info.Properties.RemoveAt(i);
        }
        for (var t = info.Type; t != null && t != typeof(object); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsDefined(typeof(SerializeField), true) || f.IsNotSerialized) continue;
                var p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                FieldInfo fi = f;
                p.Get = o => fi.GetValue(o);
                p.Set = (o, v) => fi.SetValue(o, v);
                info.Properties.Add(p);
            }
    }

    public static string ToJson(object obj)
        => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), s_Compact);

    public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
    public static object FromJson(string json, Type type)
    {
        if (string.IsNullOrEmpty(json)) return type.IsValueType ? Activator.CreateInstance(type) : null;
        return JsonSerializer.Deserialize(json, type, s_Compact);
    }
}
