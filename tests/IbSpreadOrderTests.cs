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

namespace Tests.IbSpreadOrder
{
    /// <summary>
    /// The IB feed's order entry for a spread against a local listener standing in for TWS: after
    /// login the feed's default market order for a two-leg spread is placed, and TWS gets the place
    /// order request: a BAG contract of the legs' contract ids (a calendar spread of one future routes on
    /// its legs' exchange), the side, quantity and type on the account TWS named, under the next order id
    /// TWS gave.
    /// </summary>
    public class IbSpreadOrderTests
    {
        [Fact]
        public void SpreadMarketOrderGoesToTwsAsABagOfItsLegs()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var placed = new TaskCompletionSource<List<string>>();
            var stop = new CancellationTokenSource();
            Task server = Task.Run(() => Serve(listener, placed, stop.Token));

            var feed = new IBDataFeed();
            AvailableDataFeeds.DataFeeds["IB"] = feed; // as the program registers its feeds: the legs' identifiers come from it
            var login = (LoginControl)feed.GetLoginControl();
            login.Controls.Find("txtUsername", true).Single().Text = "127.0.0.1";
            login.Controls.Find("txtPassword", true).Single().Text = port.ToString();
            login.Controls.Find("txtOtpSecret", true).Single().Text = "8";
            var spread = new MultiLegSymbol();
            spread.TryAdd(Leg("20261218", 551601561), 1);
            spread.TryAdd(Leg("20270319", 620730920), -1);
            List<string> request;
            try
            {
                Assert.True(feed.Login(login), "login");
                MultiLegOrderRequest order = feed.GetDefaultMarketOrder(spread, -2);
                Assert.True(feed.PlaceOrder(order, out Guid orderId, out string error), error);
                Assert.True(placed.Task.Wait(5000), "wait");
                request = placed.Task.Result;
            }
            finally
            {
                stop.Cancel();
                feed.LogOut();
                listener.Stop();
                AvailableDataFeeds.DataFeeds.Remove("IB");
            }

            // Fields as placeOrder writes them for server version 176: id, contract, then the order.
            Assert.Equal(new[] { "5", "BAG", "CME", "USD", "SELL", "2", "MKT", "DU123", "2" },
                new[] { request[1], request[4], request[9], request[11], request[16], request[17], request[18], request[23], request[35] });
            Assert.Equal(new[] { "551601561 1 BUY", "620730920 1 SELL" },
                Enumerable.Range(0, 2).Select(i => string.Join(" ", request.Skip(36 + 8 * i).Take(3))).OrderBy(s => s));
        }

        private static SymbolSelection Leg(string expiry, int contractId) => new SymbolSelection
        {
            DataFeed = "IB", Symbol = "ES", SecurityType = "FUT", Exchange = "CME", Currency = "USD", strExpiry = expiry,
            ContractID = contractId, MarketIDs = new List<int>(), BrokerOrderParameters = new BrokerOrderParameters { Account = "DU123" }
        };

        /// <summary>Answers the handshake and the account list as TWS (server version 176) does, and keeps the place order request.</summary>
        private static void Serve(TcpListener listener, TaskCompletionSource<List<string>> placed, CancellationToken stop)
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
                        case "3": // PLACE_ORDER
                            placed.TrySetResult(request);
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
