using System;
using System.IO;

namespace PortfolioCharts
{
    // The date part and the path join SecurityImporterBase calls when it reads dates and finds the downloader.
    internal sealed partial class JsonRestSerializer
    {
        internal static DateTime GetDatePart(ref DateTime date, int key1, int key2)
        {
            return date.Date;
        }

        internal static string CombinePaths<T0, T1, T2>(T0 first, T1 second, T2 third, char key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
        }
    }
}
