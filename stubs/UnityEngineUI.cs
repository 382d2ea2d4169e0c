// Stand-in for Unity's UI namespace, which a script names in a using directive; nothing in it is
// called.
namespace UnityEngine.UI
{
    internal static class UiNamespaceMarker
    {
    }
}
