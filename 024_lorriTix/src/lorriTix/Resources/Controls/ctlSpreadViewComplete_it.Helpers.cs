// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlSpreadViewComplete_it
    {
        internal static double GetMaximum(double first, double second, int key1, int key2)
        {
            return System.Math.Max(first, second);
        }

        internal static double NextRandomDouble<T0>(T0 random, int key1, int key2) where T0 : System.Random
        {
            return random.NextDouble();
        }
    }
}
