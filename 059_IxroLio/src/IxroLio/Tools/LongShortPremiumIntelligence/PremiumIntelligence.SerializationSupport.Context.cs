using System;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    // Proxy wrapper of SerializationSupport that the skew calculator calls and no file holds; the trailing arguments are
    // obfuscation. The strategy context has no dispatcher of its own here, so the action runs at once.
    public static partial class SerializationSupport
    {
        internal static void InvokeOnContext(galdaLio.Strategies.StrategyContext context, Action action, int key1, int key2)
        {
            action();
        }
    }
}
