// Stand-in for the BelveNex host program: namespaces of the host that the plug-in names in
// using lines but takes nothing from. A namespace is seen by another assembly only through a type,
// hence one empty marker each.
namespace BelveNex.Core { internal static class NamespaceMarker { } }
namespace BelveNex.Core.Binders { internal static class NamespaceMarker { } }
namespace BelveNex.Core.Binders.Controls { internal static class NamespaceMarker { } }
namespace BelveNex.Core.Exceptions { internal static class NamespaceMarker { } }
namespace BelveNex.Core.Extensions { internal static class NamespaceMarker { } }
namespace BelveNex.Latte { internal static class NamespaceMarker { } }
namespace Belvenex.PluginAction { internal static class NamespaceMarker { } }
namespace BelveNex.Utilities { internal static class NamespaceMarker { } }
namespace BelveNex.Utilities.UI { internal static class NamespaceMarker { } }
namespace BelveNex.Utilities.UI.Extensions { internal static class NamespaceMarker { } }
