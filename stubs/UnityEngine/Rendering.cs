// Stand-in for the Unity engine (UnityEngine): Shader, Material, textures and sprites as plain values.
using System.Collections.Generic;

namespace UnityEngine;

public class Shader : Object { }

public class Material : Object
{
    readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

    public Material(Shader shader) => this.shader = shader;
    public Material(Material source) { shader = source.shader; m_Name = source.m_Name; foreach (var kv in source.m_Props) m_Props[kv.Key] = kv.Value; }

    public Shader shader { get; set; }
    public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }

    T Get<T>(string key, T fallback) => m_Props.TryGetValue(key, out var v) && v is T t ? t : fallback;
    public Vector2 GetTextureOffset(string name) => Get(name + "_ST.offset", Vector2.zero);
    public void SetTextureOffset(string name, Vector2 value) => m_Props[name + "_ST.offset"] = value;
}

public class Texture : Object
{
    public int width { get; protected set; }
    public int height { get; protected set; }
}

public class Texture2D : Texture
{
    /// <summary>
    /// Records only the width and height, while Unity's texture also allocates pixel data.
    /// </summary>
    public Texture2D(int width, int height) { this.width = width; this.height = height; }
}

public class Sprite : Object
{
    Sprite() { }
    public Texture2D texture { get; private set; }
    public Rect rect { get; private set; }
    public Vector2 pivot { get; private set; }
    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot, m_Name = texture?.name ?? "" };
}
