using System;
using System.IO;

namespace PortfolioCharts
{
    // The new file id (ChartLegendHelpers) and the path join (ContainerInitializer) SecurityImporterBase calls for
    // the downloader's output file, classes no file holds.
    internal partial class ChartLegendHelpers
    {
        internal static Guid NewGuid(int key1, char key2)
        {
            return Guid.NewGuid();
        }
    }

    internal partial class ContainerInitializer
    {
        internal static string BuildPath<T0, T1, T2, T3>(T0 first, T1 second, T2 third, T3 fourth, int key1, int key2) where T0 : class where T1 : class where T2 : class where T3 : class
        {
            return Path.Combine((string)(object)first, (string)(object)second, (string)(object)third, (string)(object)fourth);
        }
    }
}
