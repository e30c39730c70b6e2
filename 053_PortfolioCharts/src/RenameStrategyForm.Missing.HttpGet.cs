using System;

namespace PortfolioCharts
{
    // The HTTP GET proxy CsvImport's Bloomberg import calls under this class's name,
    // which no file holds (as its twin SecurityTypeProperties.TryHttpGet in 027); the trailing keys are obfuscation.
    internal static partial class RenameStrategyForm
    {
        internal static bool TryGetResponse<T0, T1, T2>(T0 url, ref string response, ref Exception error, double timeoutMinutes, double warningSeconds, T1 title, T2 message, char key1, int key2)
        {
            bool ok = beeNetwork.HTTPClient.Get(url as string, out string text, out Exception ex, timeoutMinutes, warningSeconds, title as string, message as string);
            response = text;
            error = ex;
            return ok;
        }
    }
}
