// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace App.Charting
{
    internal sealed partial class CointegrationForm
    {
        internal static int GetSign(double value, int key1, int key2)
        {
            return System.Math.Sign(value);
        }
    }
}
