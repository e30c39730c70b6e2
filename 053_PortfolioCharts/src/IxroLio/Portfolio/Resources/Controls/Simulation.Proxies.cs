namespace IxroLio.Portfolio.Resources.Controls
{
    /// <summary>String decoder proxy the obfuscated files call; the decoder's table is not in the source, so it gives no text.</summary>
    internal partial class Simulation
    {
        internal static string DecodeText(int length, int index, object cache, int salt)
        {
            return string.Empty;
        }
    }
}
