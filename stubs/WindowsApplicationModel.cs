// Stand-in for the Windows Runtime namespace Windows.ApplicationModel, which the toast plug-in
// names in a using directive; nothing in it is called.
namespace Windows.ApplicationModel
{
    internal static class NamespaceMarker
    {
    }
}
