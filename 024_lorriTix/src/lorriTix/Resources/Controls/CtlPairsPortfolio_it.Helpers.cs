// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix.Resources.Controls
{
    internal sealed partial class CtlPairsPortfolio_it
    {
        internal static double RoundValue(double value, int key1, int key2)
        {
            return System.Math.Round(value);
        }

        internal static System.Reflection.Assembly GetOwnerAssembly<T0>(T0 type, char key1, int key2) where T0 : System.Type
        {
            return type.Assembly;
        }
    }
}
