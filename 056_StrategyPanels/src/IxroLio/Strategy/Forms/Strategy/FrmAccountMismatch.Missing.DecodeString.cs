namespace IxroLio.Strategy.Forms.Strategy
{
    /// <summary>
    /// The proxy class the strategy panels (StrategyPanel, StrategyPartControl, the settings panels) call for their texts;
    /// no file holds it. Its string table is not in the source, so its decoders return no text.
    /// </summary>
    internal partial class FrmAccountMismatch
    {
        internal static string DecodeString(int id, long length, int key, int salt)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, int length, int key)
        {
            return string.Empty;
        }
    }
}
