namespace StrategyPanels
{
    internal sealed partial class StrategySettingsForm
    {
        /// <summary>String decoder the strategy panels call through this class; its table is not in the source, so it returns no text.</summary>
        internal static string DecodeString(int id, int length, int key)
        {
            return string.Empty;
        }
    }
}
