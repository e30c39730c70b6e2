// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix.Resources.Forms
{
    internal sealed partial class frmManualPair_it
    {
        internal static void Error<T0, T1>(T1 logger, T0 exception, int key1, int key2) where T0 : System.Exception where T1 : zalneBex.Logger
        {
            logger.Error(exception);
        }
    }
}
