namespace PortfolioCharts
{
    // The log proxies BloombergStrategyImporter.OptionsAndBonds and SecurityImporterBase call when they skip a row or the
    // downloader fails: logged as errors, as the twins
    // (ctlSimulationSummary.LogFormat, LabelStyleSetter.LogMessage).
    internal partial class LoggerHelper
    {
        internal static void Write<T0, T1>(T0 logger, T1 format, object arg, char key1, int key2) where T0 : zalneBex.Logger where T1 : class
        {
            logger.ErrorFormat(format as string, arg);
        }

        internal static void LogFormat<T0, T1, T2>(T0 logger, T2 format, T1 arg, char key1, int key2) where T0 : zalneBex.Logger where T2 : class
        {
            logger.ErrorFormat(format as string, arg);
        }
    }
}
