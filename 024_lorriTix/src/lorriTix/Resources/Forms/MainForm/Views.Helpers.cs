// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix.Resources.Forms.MainForm
{
    internal sealed partial class Views
    {
        internal static int GetPeriodGap(DataFeed.PeriodicityPair periodicity, int key1, int key2)
        {
            return periodicity.Seconds;
        }
    }
}
