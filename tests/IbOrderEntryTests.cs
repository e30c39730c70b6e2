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

namespace Tests.IbOrderEntry
{
    /// <summary>
    /// The IB feed's order entry against a local listener standing in for TWS: the feed's market order
    /// panel, built after login, turns the quantity typed and the side it was opened for into the feed's
    /// market order on the account it shows, and hands it to the program through its submit event.
    /// (Placing it stops in IBDataFeed.SendPreparedOrder: the edited-order suffix is an encoded text.)
    /// </summary>
    public class IbOrderEntryTests
    {
        [Fact]
        public void MarketOrderPanelSubmitsTheTypedQuantityOnTheAccountShown()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var stop = new CancellationTokenSource();
            Task server = Task.Run(() => Serve(listener, stop.Token));

            var feed = new IBDataFeed();
            var login = (LoginControl)feed.GetLoginControl();
            login.Controls.Find("txtUsername", true).Single().Text = "127.0.0.1";
            login.Controls.Find("txtPassword", true).Single().Text = port.ToString();
            login.Controls.Find("txtOtpSecret", true).Single().Text = "7";
            var submitted = new List<OrderRequest>();
            var es = new SymbolSelection
            {
                DataFeed = "IB", Symbol = "ES", SecurityType = "FUT", Exchange = "CME", Currency = "USD", strExpiry = "20261218",
                ContractID = 551601561, MarketIDs = new List<int>()
            };
            try
            {
                Assert.True(feed.Login(login));
                ChartMarketOrderParameters panel = feed.GetChartMarketOrderParametersControl();
                panel.OnSubmitOrder += submitted.Add;
                panel.Initialize(es, null, Side.Sell);
                panel.Quantity = 3;
                using (var form = new Form())
                {
                    form.Controls.Add(panel);
                    form.Show();
                    ((Button)panel.Controls.Find("OrderButton", true).Single()).PerformClick();
                }
            }
            finally
            {
                stop.Cancel();
                feed.LogOut();
                listener.Stop();
            }

            OrderRequest order = Assert.Single(submitted);
            Assert.Equal(new object[] { Side.Sell, 3.0, OrderType.MARKET, "DU123", 551601561 },
                new object[] { order.Side, order.Quantity, order.GenericOrderType, order.BrokerParameters.Account, order.SymbolSelection.ContractID });
        }

        /// <summary>Answers the handshake and the account list as TWS (server version 176) does.</summary>
        private static void Serve(TcpListener listener, CancellationToken stop)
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
