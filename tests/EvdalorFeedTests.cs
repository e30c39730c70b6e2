using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DataFeed;
using Xunit;

namespace Tests.EvdalorFeed
{
    /// <summary>
    /// The Evdalor broker feed (040): its login control, sockets (pointed at this machine), subscriptions,
    /// orders, history, account tabs, tick rounding and symbol comparison.
    /// </summary>
    public class EvdalorFeedTests
    {
        /// <summary>A local listener standing in for the Evdalor system: accepts every connection and keeps it open.</summary>
        private sealed class LocalServer : IDisposable
        {
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly List<Socket> clients = new List<Socket>();
            public int Port;

            public LocalServer()
            {
                listener.Start();
                Port = ((IPEndPoint)listener.LocalEndpoint).Port;
                new Thread(() => { try { while (true) lock (clients) clients.Add(listener.AcceptSocket()); } catch { } }) { IsBackground = true }.Start();
            }

            public int Accepted { get { lock (clients) return clients.Count; } }

            public void Dispose()
            {
                listener.Stop();
                lock (clients) foreach (Socket s in clients) s.Close();
            }
        }

        private static global::Evdalor.Controls.CtlLogin LoginControl(string accountInfo)
        {
            global::Evdalor.Controls.CtlLogin ctl = new global::Evdalor.Controls.CtlLogin();
            if (accountInfo != null)
                ctl.SetLoginInfo(accountInfo);
            return ctl;
        }

        [Fact]
        public void LoginControl_ValidatesOnlyWithASelectedProfile_EvenOneWithAnEmptyUserName()
        {
            var feed = new global::Evdalor.Evdalor();
            using (var none = LoginControl("too;few"))
                Assert.False(feed.ValidateLoginParameters(none));
            using (var empty = LoginControl(";10001;10002;10003"))
            {
                Assert.True(feed.ValidateLoginParameters(empty));
                Assert.Equal(string.Empty, empty.UserID);
                Assert.Equal(10001, empty.DatafeedPort);
            }
            Assert.False(feed.ValidateLoginParameters(null));
        }

        [Fact]
        public void Login_ConnectsBothSocketsToThisMachine_AndLogOutClosesThem()
        {
            using (var server = new LocalServer())
            using (var ctl = LoginControl($"alice;{server.Port};{server.Port};{server.Port}"))
            {
                var feed = new global::Evdalor.Evdalor();
                bool loggedIn = false;
                feed.OnLogin += (s, e) => loggedIn = true;
                Assert.True(feed.Login(ctl));
                Assert.True(loggedIn);
                Assert.True(feed.IsConnected());
                Assert.Equal("[<Evdalor><1><alice>;IB]", feed.GetAllAccountStrings()[0]);
                feed.LogOut();
                Assert.False(feed.IsConnected());
            }
        }

        [Fact]
        public void Login_AfterALogOut_KeepsTheReceiveLoopRunning()
        {
            var worker = typeof(global::Evdalor.Evdalor).Assembly.GetType("Trading.Helpers.TcpConnection")
                .GetField("receiveThread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            using (var server = new LocalServer())
            using (var ctl = LoginControl($"alice;{server.Port};{server.Port};{server.Port}"))
            {
                var feed = new global::Evdalor.Evdalor();
                Assert.True(feed.Login(ctl));
                feed.LogOut();
                Assert.True(feed.Login(ctl));
                try
                {
                    // The socket reader of the second session must still be looping, not have
                    // stopped at once on the first session's stop request.
                    Thread.Sleep(200);
                    Thread reader = (Thread)worker.GetValue(null);
                    Assert.True(reader != null && reader.IsAlive);
                }
                finally { feed.LogOut(); }
            }
        }

        [Fact]
        public void Login_WithNoServerListening_Fails()
        {
            int port;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (var ctl = LoginControl($"alice;{port};{port};{port}"))
            {
                var feed = new global::Evdalor.Evdalor();
                Assert.False(feed.Login(ctl));
                feed.LogOut();
            }
        }

        [Fact]
        public void Subscriptions_AreCountedPerSymbol()
        {
            using (var server = new LocalServer())
            using (var ctl = LoginControl($"alice;{server.Port};{server.Port};{server.Port}"))
            {
                var feed = new global::Evdalor.Evdalor();
                var notConnected = new List<SubscriptionConnectionResult>();
                feed.Subscribe(new SymbolSelection { Symbol = "ENI" }, true, true, (s, r) => notConnected.Add(r));
                Assert.Equal(SubscriptionConnectionResult.NOT_CONNECTED, Assert.Single(notConnected));

                Assert.True(feed.Login(ctl));
                try
                {
                    var results = new List<SubscriptionConnectionResult>();
                    var eni = new SymbolSelection { Symbol = "ENI" };
                    feed.Subscribe(eni, true, true, (s, r) => results.Add(r));
                    feed.Subscribe(eni, true, true, (s, r) => results.Add(r));
                    Assert.Equal("CONNECTED,ALREADY_IN_USE", string.Join(",", results));
                    Assert.Equal(1, feed.GetSubscribedCount());
                    feed.UnSubscribe(eni);
                    Assert.Equal(1, feed.GetSubscribedCount());
                    feed.UnSubscribe(eni);
                    Assert.Equal(0, feed.GetSubscribedCount());
                }
                finally { feed.LogOut(); }
            }
        }

        [Fact]
        public void Orders_ArePreparedFromTheDefaultOrder_AndCancelRefusesUnknownOrders()
        {
            using (var server = new LocalServer())
            using (var ctl = LoginControl($"alice;{server.Port};{server.Port};{server.Port}"))
            {
                var feed = new global::Evdalor.Evdalor();
                Assert.True(feed.Login(ctl));
                try
                {
                    var request = feed.GetDefaultMarketOrder(new SymbolSelection { Symbol = "ENI" }, -3);
                    Assert.Equal(Side.Sell, request.Side);
                    Assert.Equal(3, request.Quantity);
                    Assert.True(feed.PrepareOrder(request, out SingleRealMarketOrder order, out string error), error);
                    Assert.Same(order, feed.GetSingleRealMarketOrderFromID(order.ID));
                    Assert.Equal("[<Evdalor><1><alice>;IB]", order.AccountString);
                    Assert.True(feed.SendPreparedOrder(request, order.ID, out error), error);
                    Assert.False(feed.CancelOrder(Guid.NewGuid(), out error));
                }
                finally { feed.LogOut(); }
            }
        }

        [Fact]
        public void ModifyOrder_CancelsTheOldOrder_AndHandsItsChildToTheReplacement()
        {
            using (var server = new LocalServer())
            using (var ctl = LoginControl($"alice;{server.Port};{server.Port};{server.Port}"))
            {
                var feed = new global::Evdalor.Evdalor();
                Assert.True(feed.Login(ctl));
                try
                {
                    var eni = new SymbolSelection { Symbol = "ENI" };
                    var request = feed.GetDefaultMarketOrder(eni, 3);
                    Assert.True(feed.PrepareOrder(request, out SingleRealMarketOrder order, out string error), error);
                    Assert.True(feed.SendPreparedOrder(request, order.ID, out error), error);
                    Assert.True(feed.PrepareOrder(feed.GetDefaultMarketOrder(eni, -3), out SingleRealMarketOrder child, out error), error);
                    child.SetParentOrder(order);

                    Guid newID = Guid.Empty;
                    bool modified = false;
                    var modify = new Thread(() => modified = feed.ModifyOrder(order.ID, feed.GetDefaultMarketOrder(eni, 5), out newID, out error));
                    modify.Start();
                    // The broker's answer to the cancel: the old order ends as cancelled.
                    for (int i = 0; i < 200 && order.Status != OrderStatus.PendingCancel; i++)
                        Thread.Sleep(10);
                    order.Status = OrderStatus.Cancelled;
                    Assert.True(modify.Join(5000));
                    Assert.True(modified, error);
                    Assert.NotEqual(order.ID, newID);
                    Assert.Equal(newID, child.ParentOrder.ID);
                    Assert.NotEqual(OrderStatus.PendingCancel, child.Status);
                }
                finally { feed.LogOut(); }
            }
        }

        [Fact]
        public void History_WithoutASelection_IsRefused()
        {
            var feed = new global::Evdalor.Evdalor();
            Assert.Null(feed.GetHistory(null, out string error, Guid.Empty));
            var eni = new ChartSelection { SymbolSelection = new SymbolSelection { Symbol = "ENI" }, Periodicity = Periodicity.Daily, Interval = 1 };
            var bars = feed.GetHistory(eni, out error, Guid.Empty);
            Assert.True(bars == null || bars.Count == 0, error);
        }

        [Fact]
        public void AccountTabs_AreBuiltForTheSession()
        {
            var feed = new global::Evdalor.Evdalor();
            using (var tabs = feed.GetAccountDetailsControl())
                Assert.NotNull(tabs);
        }

        [Fact]
        public void RoundTick_UsesThePriceLevelsOfTheSymbol()
        {
            var feed = new global::Evdalor.Evdalor();
            var symbol = new SymbolSelection { Symbol = "ENI" };
            symbol.SetTicksMap(new SortedDictionary<double, double> { { 0, 0.01 }, { 10, 0.05 } });
            Assert.Equal(12.05, feed.RoundTick(symbol, 12.07), 10);
            Assert.Equal(9.99, feed.RoundTick(symbol, 9.994), 10);
            Assert.Equal(12.10, feed.GetNextTick(symbol, 12.07), 10);
            Assert.Equal(0.001, feed.GetMinTick((SymbolSelection)null, 5));
        }

        [Fact]
        public void SymbolComparison_ByFeedAndIdentifier_ThenAccount()
        {
            var feed = new global::Evdalor.Evdalor();
            SymbolSelection S(string account) => new SymbolSelection { Symbol = "ENI", DataFeed = "Evdalor", BrokerOrderParameters = account == null ? null : new BrokerOrderParameters { Account = account } };
            Assert.Equal(0, feed.CompareRealtimeSymbols(S("A"), S("B")));
            Assert.True(feed.CompareOrderSymbols(S("A"), S("B")) < 0);
            Assert.True(feed.CompareOrderSymbols(S(null), S("B")) > 0);
            Assert.True(feed.CompareRealtimeSymbols(null, S("A")) > 0);
            Assert.True(feed.CompareRealtimeSymbols(new SymbolSelection { Symbol = "A", DataFeed = "Evdalor" }, new SymbolSelection { Symbol = "B", DataFeed = "Evdalor" }) < 0);
        }

        [Fact]
        public void SymbolComparison_TwoNullOrderSymbols_AreEqual()
        {
            Assert.Equal(0, new global::Evdalor.Evdalor().CompareOrderSymbols(null, null));
        }
    }
}
