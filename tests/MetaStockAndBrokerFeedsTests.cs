using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using DataFeed;
using RestSharp;
using Xunit;

namespace Tests.MetaStockAndBrokerFeeds
{
    /// <summary>070 MetaStock: the feed's symbol comparison, and its login control's folder check.</summary>
    public class MetaStockFeedRulesTests
    {
        // Null sorts first; then the feed name decides; with the same feed, the file paths are compared, the
        // same both ways round. Orders follow the same rule.
        [Fact]
        public void Symbols_CompareByFeedThenFilePath()
        {
            IDataFeed feed = new MetaStockDataFeed.DataFeed();
            var a = new SymbolSelection { DataFeed = "M", LocalSymbol = "/data/F1.DAT" };
            var sameFile = new SymbolSelection { DataFeed = "M", LocalSymbol = "/data/F1.DAT", ImportTicker = "/other/F9.DAT" };
            var laterFile = new SymbolSelection { DataFeed = "M", LocalSymbol = "/data/F2.DAT", ImportTicker = "/data/F1.DAT" };
            var otherFeed = new SymbolSelection { DataFeed = "N", LocalSymbol = "/data/F1.DAT", ImportTicker = "/data/F1.DAT" };

            Assert.Equal(0, feed.CompareRealtimeSymbols(null, null));
            Assert.Equal(-1, feed.CompareRealtimeSymbols(null, a));
            Assert.Equal(1, feed.CompareRealtimeSymbols(a, null));
            Assert.Equal(0, feed.CompareRealtimeSymbols(a, sameFile));
            Assert.True(feed.CompareRealtimeSymbols(a, laterFile) < 0);
            Assert.True(feed.CompareRealtimeSymbols(laterFile, a) > 0);
            Assert.True(feed.CompareRealtimeSymbols(a, otherFeed) < 0);
            Assert.Equal(feed.CompareRealtimeSymbols(a, laterFile), feed.CompareOrderSymbols(a, laterFile));
        }

        // Files on disk have no live quotes: a subscription reports connected at once (symbol and multi-leg
        // alike), and orders are refused.
        [Fact]
        public void Subscriptions_ConnectAtOnce_AndOrdersAreRefused()
        {
            IDataFeed feed = new MetaStockDataFeed.DataFeed();
            var symbol = new SymbolSelection { LocalSymbol = "/data/F1.DAT" };
            var results = new List<SubscriptionConnectionResult>();
            feed.Subscribe(symbol, true, true, (s, r) => { Assert.Same(symbol, s); results.Add(r); });
            feed.Subscribe(new MultiLegSymbol(), true, true, (s, r) => results.Add(r));
            Assert.Equal(new[] { SubscriptionConnectionResult.CONNECTED, SubscriptionConnectionResult.CONNECTED }, results.ToArray());
            Assert.Equal(0, feed.GetSubscribedCount());

            Guid orderId;
            string error;
            Assert.False(feed.PlaceOrder(new OrderRequest { SymbolSelection = symbol, Quantity = 1 }, out orderId, out error));
            Assert.Equal(Guid.Empty, orderId);
        }

        // The control holds no user name: it validates the chosen MetaStock folder by loading it, and only a
        // folder that loads is stored in the settings.
        [Fact]
        public void LoginControl_ValidatesAFolderThatLoads_AndStoresOnlyThat()
        {
            Type settingsType = typeof(MetaStockDataFeed.DataFeed).Assembly.GetType("MetaStockDataFeed.My.MySettings", true);
            object settings = settingsType.GetProperty("Default", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
            PropertyInfo folder = settingsType.GetProperty("MetaStockFolder");

            string dir = Path.Combine(Path.GetTempPath(), "metastock_root_" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(dir, "Sub"));
            object previous = folder.GetValue(settings);
            try
            {
                // The control the feed hands the login window starts from the saved folder (a missing one would
                // stop on a message box); the chosen folder is then set as browsing sets it.
                folder.SetValue(settings, Path.Combine(dir, "Sub"));
                var ctl = (MetaStockDataFeed.MetaStockLoginControl)new MetaStockDataFeed.DataFeed().GetLoginControl();
                ctl._selectedRoot = new DirectoryInfo(dir);
                Assert.True(ctl.ValidateLoginParameters());
                Assert.Equal(new DirectoryInfo(dir).FullName, folder.GetValue(settings));

                ctl._selectedRoot = new DirectoryInfo(Path.Combine(dir, "Missing"));
                Assert.False(ctl.ValidateLoginParameters());
                Assert.Equal(new DirectoryInfo(dir).FullName, folder.GetValue(settings));
            }
            finally
            {
                folder.SetValue(settings, previous);
                settingsType.GetMethod("Save").Invoke(settings, null);
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }
    }

    /// <summary>068 IQFeed: before a login (which needs the feed's local service program) nothing is subscribed and
    /// history gives an empty list; orders are not offered by this feed.</summary>
    public class IQFeedBeforeLoginTests
    {
        [Fact]
        public void BeforeLogin_NoSubscriptionNoHistory_AndOrdersAreRefused()
        {
            IDataFeed feed = new global::IQFeed.IQFeed();
            var symbol = new SymbolSelection { Symbol = "AAPL", DataFeed = "IQFeed" };
            bool called = false;
            feed.Subscribe(symbol, true, true, (s, r) => called = true);
            Assert.False(called);
            Assert.Equal(0, feed.GetSubscribedCount());

            string error;
            List<Bar> bars = feed.GetHistory(new ChartSelection { SymbolSelection = symbol, Periodicity = Periodicity.Daily, BarsCount = 10 }, out error, Guid.Empty);
            Assert.NotNull(bars);
            Assert.Empty(bars);

            SingleRealMarketOrder order;
            Assert.False(feed.PrepareOrder(new OrderRequest { SymbolSelection = symbol, Quantity = 1 }, out order, out error));
            Assert.Null(order);
            Guid orderId;
            Assert.False(feed.PlaceOrder(new OrderRequest { SymbolSelection = symbol, Quantity = 1 }, out orderId, out error));
            Assert.Equal(Guid.Empty, orderId);
        }
    }

    /// <summary>078 SaxoBank: history is asked from the chart route of the REST gateway and comes back as bars.</summary>
    public class SaxoBankHistoryTests
    {
        [Fact]
        public void History_ComesBackAsBarsFromTheChartRoute()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string baseUrl = "http://127.0.0.1:" + port;
            var requests = new List<string>();
            // Two samples with a time (one plain, one given only as ask/bid), one with no price, one with no time.
            string reply = "{\"Data\":["
                + "{\"Time\":\"2024-03-05T00:00:00Z\",\"OpenAsk\":12.5,\"OpenBid\":11.5,\"HighAsk\":14,\"HighBid\":13,\"LowAsk\":11,\"LowBid\":10,\"CloseAsk\":13,\"CloseBid\":12},"
                + "{\"Time\":\"2024-03-04T00:00:00Z\",\"Open\":10,\"High\":12,\"Low\":9,\"Close\":11,\"Volume\":1000.4},"
                + "{\"Time\":\"2024-03-06T00:00:00Z\"},"
                + "{\"Close\":5}]}";
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl + "/");
            listener.Start();
            try
            {
                new Thread(() =>
                {
                    try
                    {
                        while (listener.IsListening)
                        {
                            var ctx = listener.GetContext();
                            lock (requests) requests.Add(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery);
                            byte[] body = System.Text.Encoding.UTF8.GetBytes(reply);
                            ctx.Response.ContentType = "application/json";
                            // one request a connection, and the reply in one write with its length (no chunked tail to wait on)
                            ctx.Response.KeepAlive = false;
                            ctx.Response.ContentLength64 = body.Length;
                            ctx.Response.OutputStream.Write(body, 0, body.Length);
                            ctx.Response.Close();
                        }
                    }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                }) { IsBackground = true }.Start();

                var feed = new SaxoBank.SaxoBank();
                string error;
                Assert.Null(feed.GetHistory(new ChartSelection(), out error, Guid.Empty));
                Assert.NotEqual(string.Empty, error);

                feed.restClient = new RestClient(baseUrl);
                var selection = new ChartSelection
                {
                    Periodicity = Periodicity.Daily,
                    BarsCount = 10,
                    IgnoreCaches = true,
                    SymbolSelection = new SymbolSelection { SecurityType = "Stock", LocalSymbol = "211" }
                };
                List<Bar> bars = feed.GetHistory(selection, out error, Guid.Empty);

                Assert.Equal(string.Empty, error);
                Assert.Equal(2, bars.Count);
                Func<int, DateTime> dayEnd = day => new DateTime(2024, 3, day, 0, 0, 0, DateTimeKind.Utc).ToLocalTime().Date.AddDays(1).AddSeconds(-1);
                Assert.Equal(dayEnd(4), bars[0].Date);
                Assert.Equal(new[] { 10.0, 12.0, 9.0, 11.0, 1000.0 }, new[] { bars[0].Open, bars[0].High, bars[0].Low, bars[0].Close, bars[0].Volume });
                Assert.Equal(dayEnd(5), bars[1].Date);
                Assert.Equal(new[] { 12.0, 13.5, 10.5, 12.5, 0.0 }, new[] { bars[1].Open, bars[1].High, bars[1].Low, bars[1].Close, bars[1].Volume });

                selection.BarsCount = 1;
                Assert.Equal(new[] { 12.5 }, feed.GetHistory(selection, out error, Guid.Empty).Select(b => b.Close));
            }
            finally
            {
                listener.Close();
            }
            Assert.StartsWith("GET /chart/v3/Charts/?", requests[0]);
            Assert.Contains("AssetType=Stock", requests[0]);
            Assert.Contains("Uic=211", requests[0]);
            Assert.Contains("Horizon=1440", requests[0]);
        }
    }
}
