using System;

namespace beeBook
{
    public partial class ButtonStyle
    {
        internal sealed partial class AssemblyResolver
        {
            // The embedded assemblies this resolver reads are not in the source, so it finds none.
            internal static object ResolveEmbeddedAssembly(string resourceId, object anchor, char key1, int key2, object state1, ResolveEventArgs args, int key3, object state2) => null;
        }
    }
}
