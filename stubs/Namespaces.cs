// Stand-ins for outside namespaces that scripts import and use nothing from. A namespace exists across
// assemblies only through a type in it, so each holds one internal marker.
namespace SmartFoxClientAPI.Util { internal static class Marker { } }
namespace UnityEngine.UI.Extensions { internal static class Marker { } }
namespace Zetcil { internal static class Marker { } }
namespace RalneVio.Cards_NS { internal static class Marker { } }
