// Stand-ins for two namespaces that some scripts import and nothing in them uses; each holds one
// empty class, since a namespace with no type can't be imported.
namespace Boo.Lang.Runtime { public static class Placeholder { } }
namespace UnityScript.Lang { public static class Placeholder { } }
