// Stand-in for the Unity engine (UnityEngine.SocialPlatforms): only the namespace (a script imports it).
namespace UnityEngine.SocialPlatforms;

public interface ILocalUser { bool authenticated { get; } }
