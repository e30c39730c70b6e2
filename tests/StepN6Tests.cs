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

namespace Tests.StepN6
{
    /// <summary>
    /// The IB feed's order entry against a local listener standing in for TWS: the feed's market order
    /// panel, joined to the feed as the program's watchlist joins it (its submit event placing the order),
    /// sends a market order for the quantity typed on the account the panel shows.
    /// </summary>
    public class IbOrderEntryTests
    {
        [Fact]
        public void MarketOrderPanelSendsTheOrderToTws()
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
            login.Controls.Find("txtOtpSecret", true).Single().Text = "7";
            var placed = new List<bool>();
            List<string> order;
            try
            {
                Assert.True(feed.Login(login));
                ChartMarketOrderParameters panel = feed.GetChartMarketOrderParametersControl();
                panel.OnSubmitOrder += request => placed.Add(feed.PlaceOrder(request, out Guid id, out string error));
                var es = new SymbolSelection
                {
                    DataFeed = "IB", Symbol = "ES", SecurityType = "FUT", Exchange = "CME", Currency = "USD", strExpiry = "20261218",
                    ContractID = 551601561, Multiplier = "50", MarketIDs = new List<int>()
                };
                panel.Initialize(es, null, Side.Sell);
                panel.Quantity = 3;
                using (var form = new Form())
                {
                    form.Controls.Add(panel);
                    form.Show();
                    var button = (Button)panel.Controls.Find("OrderButton", true).Single();
                    button.PerformClick();
                }
                order = null;
                for (DateTime end = DateTime.Now.AddSeconds(5); DateTime.Now < end && order == null; Thread.Sleep(50))
                    lock (requests) order = requests.FirstOrDefault(r => r[0] == "3");
            }
            finally
            {
                stop.Cancel();
                feed.LogOut();
                listener.Stop();
            }

            Assert.Equal(new[] { true }, placed);
            Assert.NotNull(order);
            // PLACE_ORDER: the next valid order id TWS gave, the contract, then the side, quantity and type.
            Assert.Equal("5", order[1]);
            Assert.Equal(new[] { "551601561", "ES", "FUT" }, order.Skip(2).Take(3));
            int action = order.IndexOf("SELL");
            Assert.True(action > 0);
            Assert.Equal(new[] { "SELL", "3", "MKT" }, order.Skip(action).Take(3));
            Assert.Contains("DU123", order);
        }

        /// <summary>Answers the handshake and the account list as TWS (server version 176) does, and records every request.</summary>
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
                            WriteFrame(stream, Fields("9", "1", "5"));
                            WriteFrame(stream, Fields("15", "1", "DU123"));
                            break;
                        case "17": // REQ_MANAGED_ACCTS
                            WriteFrame(stream, Fields("15", "1", "DU123"));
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
