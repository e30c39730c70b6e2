using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using DataFeed;
using RestSharp;
using Xunit;
using SaxoFeed = SaxoBank.SaxoBank;

namespace Tests.SaxoBankHistory
{
    using SymbolSelection = DataFeed.SymbolSelection;

    /// <summary>
    /// 078 SaxoBank history: a chart's history request is built from the selection and sent to the REST gateway at
    /// the address the SaxoBank.BaseUrl setting names (a local listener on a free port stands in for it).
    /// </summary>
    public class SaxoBankHistoryTests
    {
        /// <summary>
        /// A daily request asks for the symbol's asset type, instrument and a 1440-minute horizon; samples without a
        /// time are dropped, a sample with only ask and bid closes becomes their midpoint, the newest BarsCount bars
        /// are kept in date order and each daily bar is stamped at the last second of its local day.
        /// </summary>
        [Fact]
        public void DailyHistoryIsRequestedAndTheNewestBarsKept()
        {
            var requests = new List<string>();
            var feed = new SaxoFeed();
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var baseUrl = new UriBuilder(feed.GetConnectionInfo().GetBaseUrl()) { Port = port }.Uri.ToString().TrimEnd('/');
            var listener = new HttpListener();
            List<Bar> bars;
            string error;
            try
            {
                listener.Prefixes.Add(baseUrl + "/");
                listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        while (listener.IsListening)
                        {
                            var ctx = listener.GetContext();
                            lock (requests) requests.Add(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery);
                            byte[] reply = System.Text.Encoding.UTF8.GetBytes("{\"Data\":["
                                + "{\"Time\":\"2026-12-15T12:00:00Z\",\"Open\":10,\"High\":12,\"Low\":9,\"Close\":11,\"Volume\":100},"
                                + "{\"Time\":\"2026-12-17T12:00:00Z\",\"CloseAsk\":21,\"CloseBid\":19},"
                                + "{\"Close\":5},"
                                + "{\"Time\":\"2026-12-16T12:00:00Z\",\"Close\":15}]}");
                            ctx.Response.KeepAlive = false;
                            ctx.Response.ContentLength64 = reply.Length;
                            ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                            ctx.Response.Close();
                        }
                    }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                }) { IsBackground = true }.Start();

                feed.restClient = new RestClient(baseUrl);
                var selection = new ChartSelection
                {
                    SymbolSelection = new SymbolSelection { DataFeed = "SaxoBank", ImportTicker = "EURUSD", SecurityType = "FxSpot", LocalSymbol = "21" },
                    Periodicity = Periodicity.Daily,
                    BarsCount = 2,
                    IgnoreCaches = true,
                };
                bars = feed.GetHistory(selection, out error, Guid.NewGuid());
            }
            finally
            {
                listener.Close();
            }

            Assert.Equal(string.Empty, error);
            Assert.Single(requests);
            Assert.StartsWith("GET /openapi/chart/v3/Charts/?", requests[0]);
            Assert.Contains("AssetType=FxSpot", requests[0]);
            Assert.Contains("Uic=21", requests[0]);
            Assert.Contains("Horizon=1440", requests[0]);
            Assert.Equal(2, bars.Count);
            Assert.Equal(15d, bars[0].Close);
            Assert.Equal(new DateTime(2026, 12, 16, 23, 59, 59), bars[0].Date);
            Assert.Equal(20d, bars[1].Close);
            Assert.Equal(20d, bars[1].Open);
            Assert.Equal(new DateTime(2026, 12, 17, 23, 59, 59), bars[1].Date);
        }
    }
}
