// Members the BarChart feed calls and the tree does not hold, written from their callers: the history request
// (BarChart.5.cs), the worker pool (BarChart.7.cs) and the edited-symbols file (BarChart.7.cs).
using System;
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
