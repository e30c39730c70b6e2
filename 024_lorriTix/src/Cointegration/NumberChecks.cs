// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace Cointegration
{
    internal static partial class NumberChecks
    {
        internal static bool IsNaN(double value, int key1, int key2)
        {
            return double.IsNaN(value);
        }
    }
}
