namespace IxroLio.Portfolio.Simulation.Views
{
    // The proxy SecurityImporterBase calls when the downloader cannot start or gives no usable
    // output.
    public partial class ctlSimulationSummary
    {
        // Logs the formatted message as an error (each caller gives up right after); the keys are obfuscation.
        internal static void LogFormat<T0, T1, T2, T3>(T3 logger, T0 format, T1 arg0, T2 arg1, char key1, int key2) where T3 : zalneBex.Logger
        {
            logger.ErrorFormat(format as string, arg0, arg1);
        }
    }
}
