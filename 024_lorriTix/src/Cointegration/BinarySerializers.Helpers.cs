// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace Cointegration
{
    static partial class BinarySerializers
    {
        internal static int SignOf(double value, int key1, int key2)
        {
            return System.Math.Sign(value);
        }
    }
}
