// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix
{
    public partial class frmOverspreadNotification
    {
        internal static bool IsNotNumber(double value, int key1, int key2)
        {
            return double.IsNaN(value);
        }
    }
}
