// Stand-in for Trader Workstation (TWS), the host program that 067's IB feed connects to through the
// API client of 072/073. It is a plain console program: `TWS.exe [port] [bars.csv ...]` (port 7496
// by default). It speaks the API's framing (4-byte big-endian length, zero-terminated fields) and
// handshake ("API\0", the client's version range, the server version and time), answers start-API
// with the next valid id and the managed account, and answers current time (49), ids (8) and
// managed accounts (17). Historical bars (20) come from the bar files on its command line, one CSV
// a symbol named after it (date, open, high, low, close, volume[, wap]). Every other request is
// answered as TWS answers when it has no data: the request's end marker, or an error message for
// that request id. It makes up no quotes, bars, orders or positions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TWS
{
    public static class Program
    {
        // Below 194 (error time), 196 (separate end of history) and 201 (binary ids): the text forms.
        private const int ServerVersion = 176;
        private const string Account = "DU0000000";
        private static readonly Dictionary<string, List<string[]>> Bars = new Dictionary<string, List<string[]>>(StringComparer.OrdinalIgnoreCase);
        private static int nextOrderId = 1;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 && int.TryParse(args[0], out int p) ? p : 7496;
            foreach (string file in args.Skip(args.Length > 0 && int.TryParse(args[0], out _) ? 1 : 0))
                Bars[Path.GetFileNameWithoutExtension(file)] = File.ReadAllLines(file)
                    .Select(l => l.Split(',', ';').Select(f => f.Trim()).ToArray())
                    .Where(f => f.Length >= 6 && ParseDate(f[0]) != null).ToList();
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("TWS stand-in listening on 127.0.0.1:" + port + ", bars for: " + string.Join(" ", Bars.Keys));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] prefix = ReadExactly(stream, 4); // "API\0"
                    if (Encoding.ASCII.GetString(prefix) != "API\0")
                        return;
                    ReadFrame(stream); // "v<min>..<max> <options>"
                    Send(stream, ServerVersion, DateTime.Now.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture) + " " + TimeZoneInfo.Local.StandardName);
                    while (true)
                        Answer(stream, Encoding.UTF8.GetString(ReadFrame(stream)).Split('\0'));
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private static void Answer(Stream s, string[] f)
        {
            int Id(int i) => f.Length > i && int.TryParse(f[i], out int v) ? v : -1;
            switch (Id(0))
            {
                case 71: // start API
                    Send(s, 15, 1, Account);
                    Send(s, 9, 1, nextOrderId);
                    break;
                case 8: Send(s, 9, 1, nextOrderId); break;
                case 17: Send(s, 15, 1, Account); break;
                case 49: Send(s, 49, 1, DateTimeOffset.UtcNow.ToUnixTimeSeconds()); break;
                case 20: History(s, f); break;
                case 1: Error(s, Id(2), 354, "Requested market data is not subscribed."); break;
                case 10: Error(s, Id(2), 354, "Requested market depth is not subscribed."); break;
                case 54: Error(s, Id(2), 354, "Requested market data is not subscribed."); break;
                case 97: Error(s, Id(1), 354, "Requested market data is not subscribed."); break;
                case 9: Error(s, Id(2), 200, "No security definition has been found for the request"); break;
                case 3:
                    Interlocked.Exchange(ref nextOrderId, Math.Max(nextOrderId, Id(1) + 1));
                    Error(s, Id(1), 201, "Order rejected - reason: no trading permissions for this account");
                    break;
                case 4: Error(s, Id(2), 10147, "OrderId " + Id(2) + " that needs to be cancelled is not found."); break;
                case 6: if (Id(2) == 1) Send(s, 54, 1, f.Length > 3 && f[3] != "" ? f[3] : Account); break;
                case 7: Send(s, 55, 1, Id(2)); break;
                case 16: Send(s, 53, 1); break;
                case 61: Send(s, 62, 1); break;
                case 62: Send(s, 64, 1, Id(2)); break;
                case 74: Send(s, 72, 1, Id(2)); break;
                case 78: Send(s, 76, Id(1)); break;
                case 81: Send(s, 79, Id(1), 0); break;
                case 87:
                    List<string[]> rows = f.Length > 3 && Bars.TryGetValue(f[3], out rows) && rows.Count > 0 ? rows : null;
                    if (rows == null)
                        Error(s, Id(1), 162, "Historical Market Data Service error message:HMDS query returned no data");
                    else
                        Send(s, 88, Id(1), rows.Select(r => ParseDate(r[0]).Value).Min().ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                    break;
                case 94: Error(s, Id(1), 354, "Requested market data is not subscribed."); break;
                case 96: Send(s, 96, Id(1), 0, 1); break;
                case 99: Send(s, 102); break;
                case 91: Error(s, -1, 321, "Error validating request: market rule " + Id(1) + " is unknown"); break;
                case 2: case 11: case 14: case 25: case 59: case 63: case 75: case 95: case 98:
                    break; // cancels and settings: TWS answers none
                default: Error(s, -1, 503, "The TWS is out of date and must be upgraded."); break;
            }
        }

        // 20: id, reqId, conId, symbol, ... endDateTime (15), barSize (16), duration (17), useRTH, whatToShow, formatDate (20).
        private static void History(Stream s, string[] f)
        {
            int reqId = int.Parse(f[1]);
            if (!Bars.TryGetValue(f[3], out List<string[]> rows))
            {
                Error(s, reqId, 162, "Historical Market Data Service error message:HMDS query returned no data: " + f[3]);
                return;
            }
            DateTime end = f[15].Length >= 8 ? ParseDate(f[15].Replace('-', ' ').Split(' ')[0] + (f[15].Length >= 17 ? " " + f[15].Substring(9, 8) : "")) ?? DateTime.Now : DateTime.Now;
            string[] duration = f[17].Split(' ');
            int n = int.Parse(duration[0]);
            DateTime start;
            switch (duration.Length > 1 ? duration[1].ToUpperInvariant() : "D")
            {
                case "S": start = end.AddSeconds(-n); break;
                case "W": start = end.AddDays(-7 * n); break;
                case "M": start = end.AddMonths(-n); break;
                case "Y": start = end.AddYears(-n); break;
                default: start = end.AddDays(-n); break;
            }
            bool epoch = f[20] == "2";
            var fields = new List<object> { 17, reqId, Format(start, false), Format(end, false) };
            var bars = rows.Select(r => new { Time = ParseDate(r[0]).Value, Row = r }).Where(b => b.Time > start && b.Time <= end).OrderBy(b => b.Time).ToList();
            fields.Add(bars.Count);
            foreach (var b in bars)
                fields.AddRange(new object[] { Format(b.Time, epoch), b.Row[1], b.Row[2], b.Row[3], b.Row[4], b.Row[5], b.Row.Length > 6 ? b.Row[6] : "-1", -1 });
            Send(s, fields.ToArray());
        }

        private static string Format(DateTime time, bool epoch)
        {
            if (epoch)
                return new DateTimeOffset(time).ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture);
            return time.ToString(time.TimeOfDay == TimeSpan.Zero ? "yyyyMMdd" : "yyyyMMdd  HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static DateTime? ParseDate(string text)
        {
            string[] formats = { "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd  HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss" };
            return DateTime.TryParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out DateTime t) ? t : (DateTime?)null;
        }

        // Error (4), version 2, before server 194: id, code, message, advanced reject text.
        private static void Error(Stream s, int id, int code, string message)
        {
            Send(s, 4, 2, id, code, message, "");
        }

        private static void Send(Stream s, params object[] fields)
        {
            var body = new MemoryStream();
            foreach (object field in fields)
            {
                byte[] b = Encoding.UTF8.GetBytes(Convert.ToString(field, CultureInfo.InvariantCulture));
                body.Write(b, 0, b.Length);
                body.WriteByte(0);
            }
            byte[] length = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)body.Length));
            lock (s)
            {
                s.Write(length, 0, 4);
                body.WriteTo(s);
                s.Flush();
            }
        }

        private static byte[] ReadFrame(Stream s)
        {
            int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(ReadExactly(s, 4), 0));
            return ReadExactly(s, length);
        }

        private static byte[] ReadExactly(Stream s, int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = s.Read(buffer, read, count - read);
                if (n <= 0)
                    throw new IOException("connection closed");
                read += n;
            }
            return buffer;
        }
    }
}
