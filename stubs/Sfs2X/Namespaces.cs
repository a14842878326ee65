// Stand-in for Sfs2X namespaces the scripts import but take nothing from: one placeholder type each so their `using` compiles.
namespace Sfs2X.Util { internal static class Placeholder { } }
namespace Sfs2X.Logging { internal static class Placeholder { } }
namespace Sfs2X.Exceptions { internal static class Placeholder { } }
namespace Sfs2X.Responses { internal static class Placeholder { } }
namespace Sfs2X.Requests.Game { internal static class Placeholder { } }
namespace Sfs2X.Entities.Match { internal static class Placeholder { } }
namespace Sfs2X.Entities.Variables { internal static class Placeholder { } }
