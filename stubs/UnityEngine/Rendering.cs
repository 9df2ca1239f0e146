// Stand-in for the Unity engine (UnityEngine): Shader, Material, textures, sprites and renderers as plain values.
using System.Collections.Generic;

namespace UnityEngine;

public class Shader : Object
{
    Shader() { }
    public static Shader Find(string name) => new Shader { m_Name = name };
}

public class Material : Object
{
    readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

    Material() { }
    public Material(Shader shader) => this.shader = shader;
    public Material(Material source) { shader = source.shader; m_Name = source.m_Name; foreach (var kv in source.m_Props) m_Props[kv.Key] = kv.Value; }

    public Shader shader { get; set; }
    public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
    public Texture mainTexture { get => Get<Texture>("_MainTex", null); set => m_Props["_MainTex"] = value; }
    public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }

    T Get<T>(string key, T fallback) => m_Props.TryGetValue(key, out var v) && v is T t ? t : fallback;
    public bool HasProperty(string name) => m_Props.ContainsKey(name) || name == "_Color" || name == "_MainTex";
    public Color GetColor(string name) => Get(name, Color.white);
    public void SetColor(string name, Color value) => m_Props[name] = value;
    public float GetFloat(string name) => Get(name, 0f);
    public void SetFloat(string name, float value) => m_Props[name] = value;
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
    Texture2D() { }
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

public class Renderer : Component
{
    [SerializeField] private bool m_Enabled = true;
    [SerializeField] private Material m_Material;
    bool m_Instanced;

    public bool enabled { get => m_Enabled; set => m_Enabled = value; }
    public bool isVisible => m_Enabled && gameObject.activeInHierarchy;
    public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    public Material sharedMaterial { get => m_Material; set => m_Material = value; }
    public Material material
    {
        get
        {
            if (!m_Instanced && m_Material != null) m_Material = new Material(m_Material) { name = m_Material.name + " (Instance)" };
            m_Instanced = true;
            return m_Material;
        }
        set { m_Material = value; m_Instanced = true; }
    }
}

public class MeshRenderer : Renderer { }
