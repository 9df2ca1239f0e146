// Stand-in for the Unity engine (UnityEngine): PlayerPrefs in memory, written to playerprefs.json under persistentDataPath on every change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

public static class PlayerPrefs
{
    sealed class Store
    {
        public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
        public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
        public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
    }

    static readonly JsonSerializerOptions s_Json = new JsonSerializerOptions { WriteIndented = true, NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals };
    static Store s_Store;
    static Store S { get { if (s_Store == null) Reload(); return s_Store; } }
    static string FilePath => Path.Combine(EngineHost.DataPath, "playerprefs.json");

    internal static void Reload()
    {
        s_Store = new Store();
        try { if (File.Exists(FilePath)) s_Store = JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath), s_Json) ?? new Store(); }
        catch (Exception e) { Console.WriteLine("PlayerPrefs: could not read " + FilePath + ": " + e.Message); }
    }

    public static void Save()
    {
        Directory.CreateDirectory(EngineHost.DataPath);
        File.WriteAllText(FilePath, JsonSerializer.Serialize(S, s_Json));
    }

    static void Remove(string key) { S.ints.Remove(key); S.floats.Remove(key); S.strings.Remove(key); }

    /// <summary>
    /// Unity keeps PlayerPrefs changes in memory until Save or a normal quit, but here every set
    /// and delete rewrites the file straight away.
    /// </summary>
    public static void SetInt(string key, int value) { Remove(key); S.ints[key] = value; Save(); }
    public static void SetFloat(string key, float value) { Remove(key); S.floats[key] = value; Save(); }
    public static void SetString(string key, string value) { Remove(key); S.strings[key] = value ?? ""; Save(); }
    public static int GetInt(string key, int defaultValue = 0) => S.ints.TryGetValue(key, out var v) ? v : defaultValue;
    public static float GetFloat(string key, float defaultValue = 0f) => S.floats.TryGetValue(key, out var v) ? v : defaultValue;
    public static string GetString(string key, string defaultValue = "") => S.strings.TryGetValue(key, out var v) ? v : defaultValue;
    public static bool HasKey(string key) => S.ints.ContainsKey(key) || S.floats.ContainsKey(key) || S.strings.ContainsKey(key);
    public static void DeleteKey(string key) { Remove(key); Save(); }
}
