// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlSpreadViewStatistical_it
    {
        internal static int Min(int first, int second, int key1, int key2)
        {
            return System.Math.Min(first, second);
        }
    }
}
