// Stand-in for Photon Chat's namespace Photon.Chat: the project only names it in `using` directives, so it only has to exist.
namespace Photon.Chat
{
    internal static class NamespaceMarker
    {
    }
}
