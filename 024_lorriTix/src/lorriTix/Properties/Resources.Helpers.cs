// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix.Properties
{
    internal sealed partial class Resources
    {
        internal static int MaxOf(int first, int second, int key1, int key2)
        {
            return System.Math.Max(first, second);
        }
    }
}
