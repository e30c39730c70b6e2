// Members the BarChart feed calls and the tree does not hold, written from their callers: the history request
// (BarChart.History.cs), the worker pool (BarChart.MultiLeg.cs) and the edited-symbols file (BarChart.MultiLeg.cs).
using System;
using DataFeed;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace BarChart
{
    public partial class BarChart
    {
        // The history server's text answer to a request URL, or the transport failure.
        private static (string, Exception) GetResponse(string request)
        {
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                    return (client.DownloadString(request), null);
            }
            catch (Exception ex)
            {
                return (null, ex);
            }
        }
    }

    // Bars kept in a local file per symbol (BarChart.AsyncHistory.cs GetHistoryAsync): <AppData>/BarChart/<currency>/<symbol>.csv,
    // one bar a line: date,open,high,low,close,volume (invariant culture). No file gives null.
    internal static class BarChartManager
    {
        public static List<Bar> GetHistoricalQuotesFromFile(string currency, string symbol, int interval, int attempts, bool tradingHours)
        {
            string path = Path.Combine(BarChartStrings.PATH_All_Users_AppData, currency ?? string.Empty, symbol + ".csv");
            if (!File.Exists(path))
                return null;
            var bars = new List<Bar>();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] f = line.Split(',');
                if (f.Length < 6 || !DateTime.TryParse(f[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt))
                    continue;
                double v(int i) => double.Parse(f[i], CultureInfo.InvariantCulture);
                bars.Add(new Bar(dt, v(1), v(2), v(3), v(4), double.Parse(f[5], CultureInfo.InvariantCulture)));
            }
            return bars;
        }
    }

    internal static class AsyncPool
    {
        public static Task ResolveAsync(Action action)
        {
            return Task.Run(action);
        }
    }

    internal static class SerializationExtensions
    {
        public static void FileSerializeWithEncoding<T>(this T value, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var writer = new StreamWriter(path, false, Encoding.UTF8))
                new XmlSerializer(typeof(T)).Serialize(writer, value);
        }

        public static T FileDeSerializeWithEncoding<T>(this string path)
        {
            using (var reader = new StreamReader(path, Encoding.UTF8))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}
