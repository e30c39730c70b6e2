using System.Diagnostics;

namespace PortfolioCharts
{
    // The wrappers BloombergStrategyImporter and SecurityImporterBase call through RenameDialog2.
    internal static partial class RenameDialog2
    {
        // The new underlying takes the symbol the row names; the keys are obfuscation.
        internal static void SetSymbol<T0, T1>(T1 security, T0 symbol, char key1, int key2) where T0 : DataFeed.SymbolSelection where T1 : galdaLio.Security
        {
            security.Symbol = symbol;
        }

        // Waits up to the given milliseconds for the downloader to end; false when it is still running.
        internal static bool WaitForProcessExit<T0>(T0 process, int milliseconds, char key1, char key2) where T0 : Process
        {
            return process.WaitForExit(milliseconds);
        }
    }
}
