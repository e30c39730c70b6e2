// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace App.Charting
{
    sealed partial class CointegrationMonitorForm
    {
        internal static zalneBex.Logger GetOverspreadLogger(int key1, int key2)
        {
            return zalneBex.Logger.Overspread;
        }
    }
}
