using System;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel
    {
        /// <summary>String decoder the strategy panels call through this class (keyed by the calling type); its table is not in the source, so it returns no text.</summary>
        internal static string DecodeString(int id, int length, Type owner, object unused)
        {
            return string.Empty;
        }
    }
}
