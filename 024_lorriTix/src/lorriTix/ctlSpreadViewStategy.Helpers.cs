// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix
{
    public partial class ctlSpreadViewStategy
    {
        internal static double ComputeRoot(double value, int key1, int key2)
        {
            return System.Math.Sqrt(value);
        }

        internal static double MinimumOfTwo(double first, double second, int key1, int key2)
        {
            return System.Math.Min(first, second);
        }

        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroColorParameters(int key1, int key2)
        {
            return DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
        }
    }
}
