// Stand-in for SimpleJSON: the scripts only import the namespace (`using SimpleJSON;`) and call none of its members.
namespace SimpleJSON
{
    // Only makes the namespace exist for the using directives in src/.
    internal static class NamespaceMarker { }
}
