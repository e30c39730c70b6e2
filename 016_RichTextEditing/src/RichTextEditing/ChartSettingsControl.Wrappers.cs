// Proxy wrappers the obfuscated files call on ChartSettingsControl: not in the source, written from their calls (the
// trailing arguments are obfuscation and are ignored).
using System;

namespace RichTextEditing
{
    internal sealed partial class ChartSettingsControl
    {
        internal static void InvokeHandler<T0, T1, T2>(T2 handler, T1 sender, T0 e, int key1, int key2) where T0 : EventArgs
            => ((EventHandler)(object)handler)(sender, e);
    }
}
