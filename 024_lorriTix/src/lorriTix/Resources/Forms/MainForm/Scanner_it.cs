// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix.Resources.Forms.MainForm
{
    internal sealed partial class Scanner_it
    {
        internal static double ComputeAbsoluteValue(double value, int key1, int key2)
        {
            return System.Math.Abs(value);
        }

        internal static double Abs(double value, int key1, int key2)
        {
            return System.Math.Abs(value);
        }
    }
}
