using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using DataFeed;
using RestSharp;
using Xunit;
using SaxoFeed = SaxoBank.SaxoBank;

namespace Tests.SaxoBankFeed
{
    using SymbolSelection = DataFeed.SymbolSelection;

    /// <summary>
    /// 078 SaxoBank: the feed class as its pieces join it (login panel, subscriptions over the REST client on the
    /// address the SaxoBank.BaseUrl setting names, tick rules, symbol ordering).
    /// </summary>
    public class SaxoBankFeedTests
    {
        private static SymbolSelection Symbol(string feed, string id, string securityType = "Stock", string localSymbol = "211")
        {
            return new SymbolSelection { DataFeed = feed, ImportTicker = id, SecurityType = securityType, LocalSymbol = localSymbol };
        }

        /// <summary>
        /// The login panel's only field is the environment: none chosen is refused, a choice is accepted and
        /// stored, and the second entry asks for the live environment. Another login control is refused.
        /// </summary>
        [Fact]
        public void LoginPanelValidatesEnvironmentChoice()
        {
            using (var panel = new App.Streaming.LoginPanel())
            {
                var combo = (System.Windows.Forms.ComboBox)typeof(App.Streaming.LoginPanel)
                    .GetField("cboEnvironment", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);

                combo.SelectedIndex = -1;
                Assert.False(panel.ValidateLoginParameters());

                combo.SelectedIndex = 1;
                Assert.True(panel.ValidateLoginParameters());
                Assert.True(panel.ValidateLoginOnUi());

                combo.SelectedIndex = 0;
                Assert.False(panel.ValidateLoginOnUi());
            }
            Assert.False(new SaxoFeed().Login(new LoginControl()));
        }

        /// <summary>
        /// A symbol subscribed twice opens one price subscription, posted to the REST gateway at the address the
        /// SaxoBank.BaseUrl setting names (this machine; a free port here); the first unsubscribe keeps it, the
        /// last one removes it with a DELETE.
        /// </summary>
        [Fact]
        public void SubscriptionsAreCountedOncePerSymbol()
        {
            var requests = new List<string>();
            var feed = new SaxoFeed();
            Assert.StartsWith("http://127.0.0.1:", feed.GetConnectionInfo().GetBaseUrl());
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var baseUrl = new UriBuilder(feed.GetConnectionInfo().GetBaseUrl()) { Port = port }.Uri.ToString().TrimEnd('/');
            var listener = new HttpListener();
            try
            {
                listener.Prefixes.Add(baseUrl + "/");
                listener.Start();
                var server = new Thread(() =>
                {
                    try
                    {
                        while (listener.IsListening)
                        {
                            var ctx = listener.GetContext();
                            string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                            lock (requests) requests.Add(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + body);
                            ctx.Response.StatusCode = ctx.Request.HttpMethod == "POST" ? 201 : 202;
                            byte[] reply = System.Text.Encoding.UTF8.GetBytes("{}");
                            // one request a connection, and the reply in one write with its length (no chunked tail to wait on)
                            ctx.Response.KeepAlive = false;
                            ctx.Response.ContentLength64 = reply.Length;
                            ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                            ctx.Response.Close();
                        }
                    }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                }) { IsBackground = true };
                server.Start();

                feed.restClient = new RestClient(baseUrl);
                feed.connection = new App.Streaming.StreamingClient(feed);
                MethodInfo process = typeof(App.Streaming.StreamingClient).GetMethod("ProcessSymbolQueues", BindingFlags.NonPublic | BindingFlags.Instance);

                SubscriptionConnectionResult result = 0;
                feed.Subscribe(Symbol("SaxoBank", "A"), onComplete: (s, r) => result = r);
                feed.Subscribe(Symbol("SaxoBank", "A"));
                process.Invoke(feed.connection, null);
                Assert.Equal(SubscriptionConnectionResult.CONNECTED, result);
                Assert.Equal(1, feed.GetSubscribedCount());

                feed.UnSubscribe(Symbol("SaxoBank", "A"));
                process.Invoke(feed.connection, null);
                Assert.Equal(1, feed.GetSubscribedCount());
                feed.UnSubscribe(Symbol("SaxoBank", "A"));
                process.Invoke(feed.connection, null);
                Assert.Equal(0, feed.GetSubscribedCount());
            }
            finally
            {
                listener.Close();
            }
            Assert.Equal(2, requests.Count);
            Assert.StartsWith("POST /openapi/positions ", requests[0]);
            Assert.Contains("211", requests[0]);
            Assert.StartsWith("DELETE /openapi/streamingws/unsubscribe", requests[1]);
        }

        /// <summary>
        /// Ticks follow the symbol's price bands (0.001 without them); next/prev step by the band at the price.
        /// </summary>
        [Fact]
        public void TicksFollowTheSymbolsBands()
        {
            var feed = new SaxoFeed();
            var symbol = Symbol("SaxoBank", "A");
            Assert.Equal(0.001, feed.GetMinTick(symbol, 5.0));
            Assert.Equal(0.001, feed.GetMinTick((SymbolSelection)null, 5.0));

            symbol.SetTicksMap(new SortedDictionary<double, double> { { 0, 0.01 }, { 10, 0.05 } });
            Assert.Equal(0.01, feed.GetMinTick(symbol, 5.0));
            Assert.Equal(0.05, feed.GetMinTick(symbol, 12.0));
            Assert.Equal(12.05, feed.RoundTick(symbol, 12.04), 6);
            Assert.Equal(5.02, feed.GetNextTick(symbol, 5.01), 6);
            Assert.Equal(12.0, feed.GetPrevTick(symbol, 12.05), 6);
        }

        /// <summary>
        /// Symbols sort by feed, then identifier, null first; orders add the account, none before one.
        /// </summary>
        [Fact]
        public void SymbolsCompareByFeedIdentifierAndAccount()
        {
            var feed = new SaxoFeed();
            Assert.True(feed.CompareRealtimeSymbols(Symbol("A", "Z"), Symbol("B", "A")) < 0);
            Assert.True(feed.CompareRealtimeSymbols(Symbol("A", "B"), Symbol("A", "A")) > 0);
            Assert.Equal(0, feed.CompareRealtimeSymbols(Symbol("A", "A"), Symbol("A", "A")));
            Assert.True(feed.CompareRealtimeSymbols(null, Symbol("A", "A")) < 0);

            var withAccount = Symbol("A", "A");
            withAccount.BrokerOrderParameters = new BrokerOrderParameters { Account = "K2" };
            var otherAccount = Symbol("A", "A");
            otherAccount.BrokerOrderParameters = new BrokerOrderParameters { Account = "K1" };
            Assert.Equal(0, feed.CompareRealtimeSymbols(withAccount, otherAccount));
            Assert.True(feed.CompareOrderSymbols(withAccount, otherAccount) > 0);
            Assert.True(feed.CompareOrderSymbols(Symbol("A", "A"), otherAccount) < 0);
        }

        /// <summary>
        /// Two null order symbols compare equal, as two null realtime symbols do.
        /// </summary>
        [Fact]
        public void TwoNullOrderSymbolsCompareEqual()
        {
            Assert.Equal(0, new SaxoFeed().CompareOrderSymbols(null, null));
        }
    }
}
