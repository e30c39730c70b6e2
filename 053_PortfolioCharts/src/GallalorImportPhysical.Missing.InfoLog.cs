// The export's info log, which the GridPartControl/PortfolioGridControl2 pieces call and no file holds
//; the trailing key arguments are obfuscation and are not read.
namespace IxroLio.Portfolio.Import
{
    public partial class GallalorImportPhysical
    {
        internal static void LogInfo<T0, T1>(T0 logger, T1 message, int key1, int key2) where T0 : zalneBex.Logger => logger.Info(message);
    }
}
