// Proxy wrappers the obfuscated files call on the ctlEditorAlert resource class: not in the source,
// written from their calls (the trailing char/int arguments are obfuscation and are ignored).
using System.Threading;

namespace jallaLix.Resources.Editors
{
    internal sealed partial class ctlEditorAlert
    {
        internal static int GetManagedThreadId(Thread thread, int key1, int key2) => thread.ManagedThreadId;
    }
}
