// The embedded-assembly lookup that ResolveResourceAssembly calls: not in the source. Its table of
// embedded assemblies is not in the source either, so it finds none (returns null).
namespace jallaLix.Resources.Indicators
{
    internal sealed partial class ScriptedIndicator
    {
        private static object ResolveResource(int kind, int key, string id, long version, object args, int key2, object unused) => null;
    }
}
