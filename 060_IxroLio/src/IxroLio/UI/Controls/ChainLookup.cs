using System;

namespace IxroLio.UI.Controls
{
    // The string decoder the ctlStrategyMixedLegs and ctlChainPreview pieces call: its table is not in the source, so it returns no text.
    internal static class ChainLookup
    {
        internal static string GetString(int id, long key1, int key2)
        {
            return "";
        }

        internal static string GetString(int id, long key1, Type key2, int key3)
        {
            return "";
        }

        internal static string GetConstant(int id, long key1, int key2)
        {
            return "";
        }
    }
}
