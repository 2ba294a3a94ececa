// Stand-in for the Unity engine (UnityEngine): the namespaces UnityEngine.UI and UnityEngine.Rendering, which src
// imports without using a type of them.
namespace UnityEngine.UI
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityEngine.Rendering
{
    internal static class NamespacePlaceholder
    {
    }
}
