// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix.Resources.Classes
{
    internal sealed partial class CointegrationPair_it
    {
        internal static bool IsInfinity(double value, int key1, int key2)
        {
            return double.IsInfinity(value);
        }
    }
}
