// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix.Resources.Forms
{
    internal sealed partial class FrmRealMarketSettings_it
    {
        internal static void LogError<T0, T1>(T0 logger, T1 exception, int key1, int key2) where T0 : zalneBex.Logger where T1 : System.Exception
        {
            logger.Error(exception);
        }
    }
}
