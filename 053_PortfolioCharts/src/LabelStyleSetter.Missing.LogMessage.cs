namespace PortfolioCharts
{
    // The proxy SecurityImporterBase calls when the downloader does not end in time.
    internal static partial class LabelStyleSetter
    {
        // Logs the message as an error (its caller gives up right after); the keys are obfuscation.
        internal static void LogMessage<T0, T1>(T0 logger, T1 message, int key1, int key2) where T0 : zalneBex.Logger
        {
            logger.Error(message);
        }
    }
}
