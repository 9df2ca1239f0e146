// Stand-in for Easy Save 3 (ES3): a JSON key/value file store with an in-memory file cache, loaded by CacheFile and written to disk by StoreCachedFile.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization.Metadata;

public class ES3Settings
{
    public string path;

    public ES3Settings(ES3.EncryptionType encryptionType, string path)
    {
        this.path = path;
    }
}

public static class ES3
{
    public enum EncryptionType { None }

    static readonly Dictionary<string, Dictionary<string, string>> caches = new Dictionary<string, Dictionary<string, string>>();

    static readonly JsonSerializerOptions options = new JsonSerializerOptions
    {
        IncludeFields = true,
        TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnlyForEngineTypes } }
    };

    static void FieldsOnlyForEngineTypes(JsonTypeInfo info)
    {
        if (info.Kind != JsonTypeInfoKind.Object || info.Type.Namespace == null || !info.Type.Namespace.StartsWith("UnityEngine")) return;
        for (int i = info.Properties.Count - 1; i >= 0; i--)
            if (info.Properties[i].AttributeProvider is PropertyInfo) info.Properties.RemoveAt(i);
    }

    /// <summary>
    /// filePath is ignored here and in StoreCachedFile; settings.path alone picks the file, unlike
    /// ES3, which uses filePath.
    /// </summary>
    public static void CacheFile(string filePath, ES3Settings settings)
    {
        string path = FullPath(settings.path);
        caches[path] = Read(path);
    }

    public static void StoreCachedFile(string filePath, ES3Settings settings)
    {
        string path = FullPath(settings.path);
        if (caches.TryGetValue(path, out var cache)) Write(path, cache);
    }

    /// <summary>
    /// Only the in-memory cache changes here; ES3 writes the file at once when its location is
    /// File.
    /// </summary>
    public static void Save<T>(string key, T value, ES3Settings settings)
    {
        string path = FullPath(settings.path);
        if (!caches.TryGetValue(path, out var cache)) caches[path] = cache = new Dictionary<string, string>();
        cache[key] = JsonSerializer.Serialize(value, options);
    }

    public static T Load<T>(string key, T defaultValue, ES3Settings settings)
    {
        string path = FullPath(settings.path);
        if (!caches.TryGetValue(path, out var cache)) caches[path] = cache = Read(path);
        // For T = object this returns the stored raw JSON text, where ES3 returns the deserialized
        // value.
        if (cache.TryGetValue(key, out var json))
            return typeof(T) == typeof(object) ? (T)(object)json : JsonSerializer.Deserialize<T>(json, options);
        return defaultValue;
    }

    public static void DeleteFile(ES3Settings settings)
    {
        string path = FullPath(settings.path);
        caches.Remove(path);
        if (File.Exists(path)) File.Delete(path);
    }

    static string FullPath(string path) => Path.GetFullPath(path);

    static Dictionary<string, string> Read(string path)
    {
        var values = new Dictionary<string, string>();
        if (!File.Exists(path)) return values;
        string text = File.ReadAllText(path);
        if (string.IsNullOrWhiteSpace(text)) return values;
        using var doc = JsonDocument.Parse(text);
        foreach (var p in doc.RootElement.EnumerateObject()) values[p.Name] = p.Value.GetRawText();
        return values;
    }

    static void Write(string path, Dictionary<string, string> values)
    {
        var root = new JsonObject();
        foreach (var kv in values) root[kv.Key] = JsonNode.Parse(kv.Value);
        string dir = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
        File.WriteAllText(path, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
    }
}
