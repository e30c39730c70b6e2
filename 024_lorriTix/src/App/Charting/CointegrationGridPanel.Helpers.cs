// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace App.Charting
{
    internal sealed partial class CointegrationGridPanel
    {
        internal static bool IsInfiniteValue(double value, int key1, int key2)
        {
            return double.IsInfinity(value);
        }

        internal static void CopyArray<T0, T1>(T0 source, T1 destination, int length, int key1, int key2) where T0 : class where T1 : class
        {
            System.Array.Copy((System.Array)(object)source, (System.Array)(object)destination, length);
        }
    }
}
