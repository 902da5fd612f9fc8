// Stand-in for UnityEngine.SocialPlatforms: the scripts only name the namespace in a using. An
// empty namespace is not visible from another assembly, so it holds one internal placeholder.
namespace UnityEngine.SocialPlatforms
{
    internal static class NamespacePlaceholder
    {
    }
}
