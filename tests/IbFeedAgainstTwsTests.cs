using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using IB;
using Xunit;

namespace Tests.IbFeedAgainstTws
{
    /// <summary>
    /// The IB feed itself against a local listener standing in for TWS: its login control logs in to
    /// 127.0.0.1, a futures chain request goes out as a contract details request whose answer
    /// comes back as the feed's own SymbolSelection, and the tick rule TWS names for it sets the tick.
    /// </summary>
    public class IbFeedTests
    {
        [Fact]
        public void LoginControlNeedsAHostAndFuturesChainAndTicksComeBackFromTws()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var requests = new List<List<string>>();
            var stop = new CancellationTokenSource();
            Task server = Task.Run(() => Serve(listener, requests, stop.Token));

            // The feed keeps the tick rules it learnt in its settings folder; the test starts without them.
            File.Delete(Path.Combine(calneVo.UserFolders.AppData, "IBTicksCache.dat"));
            var feed = new IBDataFeed();
            var login = (LoginControl)feed.GetLoginControl();
            Control host = login.Controls.Find("txtUsername", true).Single();
            login.Controls.Find("txtPassword", true).Single().Text = port.ToString();
            login.Controls.Find("txtOtpSecret", true).Single().Text = "7";
            host.Text = string.Empty;
            Assert.False(feed.ValidateLoginParameters(login));
            host.Text = "127.0.0.1";
            Assert.True(feed.ValidateLoginParameters(login));

            IList<SymbolSelection> chain;
            double[] ticks;
            try
            {
                Assert.True(feed.Login(login));
                var es = new SymbolSelection { Symbol = "ES", MarketIDs = new List<int>() };
                es.FuturesData = new List<FuturesSymbol> { new FuturesSymbol { IB_Symbol = "ES", IB_Exchange = "CME", IB_Currency = "USD", IB_Multiplier = "50", PointValue = 50 } };
                chain = feed.GetFuturesChain(es, true);
                // The contract's market rule 67 (for CME) is asked for once; its price bands set the tick.
                for (DateTime end = DateTime.Now.AddSeconds(5); DateTime.Now < end && feed.GetMinTick(chain[0], 6000) != 0.5;)
                    Thread.Sleep(50);
                ticks = new[] { feed.GetMinTick(chain[0], 4500), feed.GetMinTick(chain[0], 6000), feed.GetMinTick(chain[0], double.NaN) };
            }
            finally
            {
                stop.Cancel();
                feed.LogOut();
                listener.Stop();
            }

            List<string> details = requests.First(r => r[0] == "9");
            Assert.Equal(new[] { "9", "8" }, details.Take(2));
            Assert.Equal(new[] { "ES", "FUT" }, details.Skip(4).Take(2));
            SymbolSelection future = Assert.Single(chain);
            Assert.Equal(new object[] { "ES", "FUT", "CME", "USD", 551601561, 50.0 },
                new object[] { future.Symbol, future.SecurityType, future.Exchange, future.Currency, future.ContractID, future.PointValue });
            Assert.Equal(Expiry, future.Expiry.Date);
            Assert.Equal(new[] { "91", "67" }, requests.First(r => r[0] == "91"));
            Assert.Equal(new[] { 0.25, 0.5, 0.001 }, ticks);
        }

        /// <summary>
        /// The feed's symbol comparison: realtime data matches on contract, symbol, type, currency,
        /// exchange (upper-cased, an empty one routed SMART) and option fields, ignoring the account;
        /// an order also needs the same account, a symbol without account parameters sorting first.
        /// </summary>
        [Fact]
        public void SymbolComparisonMatchesContractsAndOrdersAlsoTheAccount()
        {
            var feed = new IBDataFeed();
            Func<string, string, SymbolSelection> future = (exchange, account) => new SymbolSelection
            {
                DataFeed = "IB", Symbol = "ES", SecurityType = "FUT", Currency = "USD", Exchange = exchange, PrimaryExchange = "CME",
                strExpiry = "20261218", ContractID = 551601561, BrokerOrderParameters = account == null ? null : new BrokerOrderParameters { Account = account }
            };

            Assert.Equal(0, feed.CompareRealtimeSymbols(future("cme", "DU1"), future("CME", "DU2")));
            Assert.True(feed.CompareOrderSymbols(future("CME", "DU1"), future("CME", "DU2")) < 0);
            Assert.Equal(0, feed.CompareOrderSymbols(future("", "DU1"), future("SMART", "DU1")));
            Assert.True(feed.CompareRealtimeSymbols(future("", "DU1"), future("CME", "DU1")) != 0);
            Assert.True(feed.CompareOrderSymbols(future("CME", null), future("CME", "DU1")) < 0);
            Assert.True(feed.CompareRealtimeSymbols(future("CME", "DU1"), future("GLOBEX", "DU1")) != 0);

            SymbolSelection later = future("CME", "DU1");
            later.ContractID = 551601562;
            Assert.True(feed.CompareRealtimeSymbols(future("CME", "DU1"), later) < 0);
            SymbolSelection put = future("CME", "DU1"), put2 = future("CME", "DU1");
            put.Right = put2.Right = "P";
            put.Strike = 4500;
            put2.Strike = 4600;
            put.ContractID = put2.ContractID = 0;
            Assert.True(feed.CompareRealtimeSymbols(put, put2) < 0);
        }

        /// <summary>A symbol with a contract id but no account parameters has no open position: the feed answers Empty.</summary>
        [Fact]
        public void OpenPositionOfASymbolWithoutAccountParametersIsEmpty()
        {
            var feed = new IBDataFeed();
            var es = new SymbolSelection { DataFeed = "IB", Symbol = "ES", SecurityType = "FUT", ContractID = 551601561, BrokerOrderParameters = null };

            Assert.Same(OpenPosition.Empty, feed.GetOpenPositionBySymbol(es));
        }

        /// <summary>The tick below a spread price is the nearest one: a price between ticks goes to the tick under it,
        /// a price on a tick to the one before (a spread without legs steps by 0.001).</summary>
        [Fact]
        public void SpreadPreviousTickIsTheNearestTickBelow()
        {
            var feed = new IBDataFeed();
            var spread = new MultiLegSymbol();

            Assert.Equal(10.0, feed.GetPrevTick(spread, 10.0005), 9);
            Assert.Equal(4.0, feed.GetPrevTick(spread, 4.001), 9);
        }

        /// <summary>A bar of a TRADES history request keeps its open, high, low, close and volume.</summary>
        [Fact]
        public void TradesHistoryBarKeepsItsPricesAndVolume()
        {
            var feed = new IBDataFeed();
            var response = new IBDataFeed.HistoryResponse();
            response.Parameters = new HistoricalDataRequestParameters(response.ID, null, string.Empty, "1 D", "1 day", "TRADES", 1, 1, false, null);
            var requests = (System.Collections.Concurrent.ConcurrentDictionary<int, IBDataFeed.HistoryResponse>)typeof(IBDataFeed)
                .GetField("historyRequests", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(feed);
            requests.TryAdd(response.ID, response);

            feed.historicalData(response.ID, "20240102", 10, 12, 9, 11, 500, 7, 10.5, false);

            DataFeed.Bar bar = Assert.Single(response.Data);
            Assert.Equal(new[] { 10d, 12d, 9d, 11d, 500d }, new[] { bar.Open, bar.High, bar.Low, bar.Close, bar.Volume });
        }

        /// <summary>A contract with no exchange but a primary one, mapped avoiding SMART, is routed to its primary exchange.</summary>
        [Fact]
        public void ContractWithoutExchangeIsRoutedToItsPrimaryExchange()
        {
            var args = new object[] { new SymbolSelection(), new IBApi.Contract { Symbol = "AAPL", PrimaryExch = "NASDAQ" }, true };
            typeof(IBDataFeed).GetMethod("PostProcessSymbolToContract", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

            Assert.Equal("NASDAQ", ((IBApi.Contract)args[1]).Exchange);
        }

        /// <summary>A contracts database of an older version (contract_details without conId, no futures table) gets the
        /// newer tables and its contracts copied once into active_futures.</summary>
        [Fact]
        public void OlderContractsDatabaseGetsItsFuturesTableFilled()
        {
            using (var db = new SQLiteConnection("Data Source=:memory:;Version=3;"))
            {
                db.Open();
                using (var create = new SQLiteCommand("create table contract_details (id integer primary key autoincrement, symbol text, localSymbol text, expiryDate datetime, sec_type text);"
                    + "insert into contract_details (symbol, localSymbol, expiryDate, sec_type) values ('ES', 'ESZ6', '2026-12-18 00:00:00', 'FUT')", db))
                    create.ExecuteNonQuery();

                typeof(IBDataFeed).GetMethod("CreateContractsDbStructure", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { db });

                using (var count = new SQLiteCommand("select count(*) from active_futures where symbol_name = 'ES' and symbol = 'ESZ6'", db))
                    Assert.Equal(1L, Convert.ToInt64(count.ExecuteScalar()));
            }
        }

        /// <summary>The listener's future expires a year from today: the chain skips expired contracts.</summary>
        private static readonly DateTime Expiry = DateTime.Today.AddYears(1);

        /// <summary>Answers the handshake, the account list and contract details requests as TWS (server version 176) does.</summary>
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
                            WriteFrame(stream, Fields("10", request[2], "ES", "FUT", Expiry.ToString("yyyyMMdd"), "0", "", "CME", "USD", "ESZ6", "ES", "ES", "551601561",
                                "0.25", "50", "LMT,MKT", "CME", "1", "11004968", "E-mini S&P 500", "", "202612", "", "", "", "US/Central", "", "", "", "0", "0",
                                "1", "ES", "IND", "67", Expiry.ToString("yyyyMMdd"), "", "1", "1", "1"));
                            WriteFrame(stream, Fields("52", "1", request[2]));
                            break;
                        case "91": // REQ_MARKET_RULE: two price bands
                            WriteFrame(stream, Fields("93", request[1], "2", "0", "0.25", "5000", "0.5"));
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
