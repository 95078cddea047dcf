// Placeholder: namespaces that the game's using lines name but from which it takes no type; an internal marker type makes each exist in Stubs.dll.
namespace bririlin.common.util { internal static class NamespaceMarker { } }
namespace bririlin.common.io { internal static class NamespaceMarker { } }
namespace bririlin.common.log { internal static class NamespaceMarker { } }
namespace bririlin.unity.guiapp { internal static class NamespaceMarker { } }
namespace bririlin.unity.math { internal static class NamespaceMarker { } }
namespace bririlin.unity.font { internal static class NamespaceMarker { } }
namespace bririlin.unity.res { internal static class NamespaceMarker { } }
namespace UnityEngine.UI { internal static class NamespaceMarker { } }
