using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using IB;
using Xunit;

namespace Tests.IbFeedHistoryAndQuotes
{
    /// <summary>
    /// The IB feed's history and subscription jobs against a local listener standing in for TWS:
    /// the feed logs in to 127.0.0.1 and its requests' answers come back in the feed's own types.
    /// </summary>
    public class IbFeedJobTests
    {
        /// <summary>A daily chart request goes out as a historical data request; the bars TWS sends come back as the feed's bars.</summary>
        [Fact]
        public void DailyHistoryFromLocalTwsComesBackAsBars()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var requests = new List<List<string>>();
            var stop = new CancellationTokenSource();
            Task server = Task.Run(() => Serve(listener, requests, stop.Token));

            var feed = new IBDataFeed();
            var login = (LoginControl)feed.GetLoginControl();
            login.Controls.Find("txtUsername", true).Single().Text = "127.0.0.1";
            login.Controls.Find("txtPassword", true).Single().Text = port.ToString();
            login.Controls.Find("txtOtpSecret", true).Single().Text = "8";

            List<Bar> bars;
            string error;
            try
            {
                Assert.True(feed.Login(login));
                var es = new SymbolSelection { DataFeed = "IB", Symbol = "ES", SecurityType = "FUT", Exchange = "CME", Currency = "USD",
                    strExpiry = "20261218", ContractID = 551601561, MarketIDs = new List<int>() };
                var selection = new ChartSelection { SymbolSelection = es, Periodicity = Periodicity.Daily, Interval = 1, BarsCount = 2, IgnoreCaches = true };
                bars = feed.GetHistory(selection, out error, Guid.NewGuid());
            }
            finally
            {
                stop.Cancel();
                feed.LogOut();
                listener.Stop();
            }

            lock (requests) Assert.Contains(requests, r => r[0] == "20" && r.Contains("ES"));
            Assert.Equal(2, bars.Count);
            Assert.Equal(new object[] { new DateTime(2026, 12, 11), 6040.0, 6080.0, 6010.0, 6070.0 },
                new object[] { bars[1].Date.Date, bars[1].Open, bars[1].High, bars[1].Low, bars[1].Close });
        }

        /// <summary>
        /// A subscription goes out as a market data request and the last price TWS sends for it
        /// reaches the feed's OnNewQuote listeners as a tick of the subscribed symbol.
        /// </summary>
        [Fact]
        public void SubscribedSymbolGetsItsLastPriceFromLocalTws()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var requests = new List<List<string>>();
            var stop = new CancellationTokenSource();
            Task server = Task.Run(() => Serve(listener, requests, stop.Token));

            var feed = new IBDataFeed();
            var login = (LoginControl)feed.GetLoginControl();
            login.Controls.Find("txtUsername", true).Single().Text = "127.0.0.1";
            login.Controls.Find("txtPassword", true).Single().Text = port.ToString();
            login.Controls.Find("txtOtpSecret", true).Single().Text = "9";
            var ticks = new List<Tick>();
            feed.OnNewQuote += tick => { lock (ticks) ticks.Add(tick); };

            var es = new SymbolSelection { DataFeed = "IB", Symbol = "ES", SecurityType = "FUT", Exchange = "CME", Currency = "USD",
                strExpiry = "20261218", ContractID = 551601561, MarketIDs = new List<int>() };
            try
            {
                Assert.True(feed.Login(login));
                feed.Subscribe(es);
                for (DateTime end = DateTime.Now.AddSeconds(5); DateTime.Now < end;)
                {
                    lock (ticks) if (ticks.Any(t => t.Price == 6040.5)) break;
                    Thread.Sleep(50);
                }
                feed.UnSubscribe(es);
            }
            finally
            {
                stop.Cancel();
                feed.LogOut();
                listener.Stop();
            }

            lock (requests) Assert.Contains(requests, r => r[0] == "1" && r.Contains("ES"));
            Tick last;
            lock (ticks) last = ticks.First(t => t.Price == 6040.5);
            Assert.Equal(new object[] { "ES", 3.0 }, new object[] { last.SymbolSelection.Symbol, last.TradeVolume });
        }

        /// <summary>Answers the handshake, the account list, contract details, market data and history requests as TWS (server version 176) does.</summary>
        private static void Serve(TcpListener listener, List<List<string>> requests, CancellationToken stop)
        {
            using (TcpClient tws = listener.AcceptTcpClient())
            {
                NetworkStream stream = tws.GetStream();
                ReadExactly(stream, 4 + 4 + 10);
                WriteFrame(stream, Fields("176", "20261213 10:00:00 EST"));
                while (!stop.IsCancellationRequested)
                {
                    List<string> request;
                    try { request = Encoding.ASCII.GetString(ReadFrame(stream)).TrimEnd('\0').Split('\0').ToList(); }
                    catch (Exception) { return; }
                    lock (requests) requests.Add(request);
                    switch (request[0])
                    {
                        case "71": // START_API: the next valid order id and the managed accounts
                            WriteFrame(stream, Fields("9", "1", "1"));
                            WriteFrame(stream, Fields("15", "1", "DU123"));
                            break;
                        case "17": // REQ_MANAGED_ACCTS
                            WriteFrame(stream, Fields("15", "1", "DU123"));
                            break;
                        case "9": // REQ_CONTRACT_DATA: CONTRACT_DATA then CONTRACT_DATA_END
                            WriteFrame(stream, Fields("10", request[2], "ES", "FUT", "20261218", "0", "", "CME", "USD", "ESZ6", "ES", "ES", "551601561",
                                "0.25", "50", "LMT,MKT", "CME", "1", "11004968", "E-mini S&P 500", "", "202612", "", "", "", "US/Central", "", "", "", "0", "0",
                                "1", "ES", "IND", "67", "20261218", "", "1", "1", "1"));
                            WriteFrame(stream, Fields("52", "1", request[2]));
                            break;
                        case "1": // REQ_MKT_DATA: a last price of 6040.5 for 3 (TICK_PRICE version 6 also gives the size)
                            WriteFrame(stream, Fields("1", "6", request[2], "4", "6040.5", "3", "0"));
                            break;
                        case "20": // REQ_HISTORICAL_DATA: HISTORICAL_DATA (17) with two daily bars, then the end (server 176)
                            WriteFrame(stream, Fields("17", request[1], "20261210", "20261212", "2",
                                "20261210", "6000", "6050", "5990", "6040", "1500", "6020", "300",
                                "20261211", "6040", "6080", "6010", "6070", "1700", "6050", "320"));
                            break;
                    }
                }
            }
        }

        private static byte[] Fields(params string[] fields) => Encoding.ASCII.GetBytes(string.Concat(fields.Select(f => f + "\0")));

        private static void WriteFrame(Stream stream, byte[] payload)
        {
            byte[] length = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(payload.Length));
            lock (stream)
            {
                stream.Write(length, 0, 4);
                stream.Write(payload, 0, payload.Length);
            }
        }

        private static byte[] ReadFrame(Stream stream)
        {
            int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(ReadExactly(stream, 4), 0));
            return ReadExactly(stream, length);
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }
    }
}
