using System.IO;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    // The new underlying's download stop and the text file read BloombergStrategyImporter and SecurityImporterBase
    // call: the twin BloombergImportApplier stops a new cross's download before
    // it adds the cross to the strategy.
    internal partial class AxisHelper
    {
        internal static void Initialize<T0>(T0 underlying, char key1, int key2) where T0 : Underlying
        {
            underlying.AbortDownloadThread();
        }

        internal static string[] ReadLines<T0>(T0 path, char key1, int key2) where T0 : class
        {
            return File.ReadAllLines((string)(object)path);
        }
    }
}
