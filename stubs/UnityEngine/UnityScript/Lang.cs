// Stand-in for Unity: the namespace UnityScript.Lang, which some scripts import and none uses.
// A namespace exists in an assembly only through a type, so it holds this one.
namespace UnityScript.Lang { internal static class Namespace { } }
