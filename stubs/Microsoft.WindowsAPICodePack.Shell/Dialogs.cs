// Stand-in for the Windows API Code Pack's Dialogs namespace (Windows shell dialogs, not here): the
// program names the namespace in using lines but uses nothing from it, so it only has to exist.
namespace Microsoft.WindowsAPICodePack.Dialogs
{
    internal static class NamespaceMarker
    {
    }
}
