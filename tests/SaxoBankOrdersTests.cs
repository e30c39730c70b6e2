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

namespace Tests.SaxoBankOrders
{
    using SymbolSelection = DataFeed.SymbolSelection;

    /// <summary>
    /// 078 SaxoBank orders: the feed's two order tickets (the chart's limit ticket and its market ticket) build the
    /// requests they submit, and a prepared order is posted to the REST gateway as the feed builds it (a local
    /// listener on the SaxoBank.BaseUrl address stands in for the gateway).
    /// </summary>
    public class SaxoBankOrderTests
    {
        private static SaxoFeed FeedWithAccount()
        {
            var feed = new SaxoFeed();
            feed.accounts.Add(new SaxoBank.AccountDetails { AccountKey = "K9", AccountID = "A9" });
            return feed;
        }

        private static SymbolSelection Symbol(string localSymbol, double weight = 1)
        {
            return new SymbolSelection { DataFeed = "SaxoBank", ImportTicker = localSymbol, SecurityType = "Stock", LocalSymbol = localSymbol, Weight = weight };
        }

        private static void Click(object control, string handler)
        {
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// A local listener standing in for the REST gateway at the SaxoBank.BaseUrl address (a free port on this
        /// machine): it records each request's method, path, query and body and answers with the queued replies.
        /// </summary>
        private static HttpListener Gateway(SaxoFeed feed, Queue<string> replies, List<string> seen)
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var baseUrl = new UriBuilder(feed.GetConnectionInfo().GetBaseUrl()) { Port = port }.Uri.ToString().TrimEnd('/');
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var ctx = listener.GetContext();
                        string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        lock (seen) seen.Add(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " " + body);
                        // one request a connection, and the reply in one write with its length: Mono's client stalled
                        // now and then on the tail of a chunked reply (the chunk's CRLF and the last chunk) until its timeout
                        ctx.Response.KeepAlive = false;
                        byte[] reply = System.Text.Encoding.UTF8.GetBytes(replies.Dequeue());
                        ctx.Response.ContentLength64 = reply.Length;
                        ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                        ctx.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            // The order routes are absolute on the address the SaxoBank.BaseUrl setting names: here this listener.
            App.Streaming.AuthFlow.BaseUrl = baseUrl;
            feed.restClient = new RestClient(baseUrl);
            return listener;
        }

        /// <summary>
        /// The limit ticket the feed hands the chart: a buy below the last price becomes a limit order at the typed
        /// price, a buy above it a stop order; both carry the first account's key and no brackets when collapsed.
        /// </summary>
        [Fact]
        public void LimitTicketSubmitsLimitBelowAndStopAboveTheLast()
        {
            var feed = FeedWithAccount();
            var requests = new List<OrderRequest>();
            using (var ticket = feed.GetChartOrderParametersControl())
            {
                ticket.OnSubmitOrder += r => requests.Add(r);

                ticket.Initialize(Symbol("211"), Side.Buy, 99.5, 7, false, 100.0);
                Click(ticket, "OnSubmitClick");
                ticket.Initialize(Symbol("211"), Side.Buy, 101.5, 7, false, 100.0);
                Click(ticket, "OnSubmitClick");
            }

            Assert.Equal(2, requests.Count);
            Assert.Equal(Side.Buy, requests[0].Side);
            Assert.Equal(7, requests[0].Quantity);
            Assert.Equal(DataFeed.OrderType.LIMIT, requests[0].GenericOrderType);
            Assert.Equal("Limit", requests[0].BrokerOrderType);
            Assert.Equal(99.5, requests[0].LimitPrice);
            Assert.Null(requests[0].StopPrice);
            Assert.Equal("K9", requests[0].BrokerParameters.Account);
            Assert.Equal(BracketMode.None, requests[0].Brackets.Mode);

            Assert.Equal(DataFeed.OrderType.STOP, requests[1].GenericOrderType);
            Assert.Equal(101.5, requests[1].StopPrice);
            Assert.Null(requests[1].LimitPrice);
        }

        /// <summary>
        /// The market ticket for a pair: the first leg takes the ticket's side, the second is reversed when the two
        /// weights have opposite signs; the second quantity follows the first while the pair is linked, and both legs
        /// take the chosen account.
        /// </summary>
        [Fact]
        public void MarketTicketReversesTheSecondLegOfAnOppositePair()
        {
            var feed = FeedWithAccount();
            var requests = new List<OrderRequest>();
            using (var ticket = feed.GetChartMarketOrderParametersControl())
            {
                ticket.OnSubmitOrder += r => requests.Add(r);
                ticket.Initialize(Symbol("211", 1), Symbol("212", -1), Side.Buy);
                var first = (DevComponents.Editors.IntegerInput)ticket.GetType().GetField("numQuantity", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ticket);
                var second = (DevComponents.Editors.IntegerInput)ticket.GetType().GetField("numShortQuantity", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ticket);
                first.Value = 5;
                Assert.Equal(5, second.Value);
                Click(ticket, "CmdSubmit_Click");
            }

            Assert.Equal(2, requests.Count);
            Assert.Equal("211", requests[0].SymbolSelection.LocalSymbol);
            Assert.Equal(Side.Buy, requests[0].Side);
            Assert.Equal(5, requests[0].Quantity);
            Assert.Equal("212", requests[1].SymbolSelection.LocalSymbol);
            Assert.Equal(Side.Sell, requests[1].Side);
            Assert.Equal(5, requests[1].Quantity);
            Assert.Equal(DataFeed.OrderType.MARKET, requests[1].GenericOrderType);
            Assert.Equal("K9", requests[1].BrokerParameters.Account);
        }

        /// <summary>
        /// A prepared limit sell against a held long position is posted to the gateway's order route as a closing
        /// day order of the unsigned quantity at the limit price, for the order's account and instrument; the order
        /// takes the broker's order id. A broker answer carrying an error rejects the order with that error.
        /// </summary>
        [Fact]
        public void PreparedOrderIsPostedAndTakesTheBrokersId()
        {
            var bodies = new List<string>();
            var replies = new Queue<string>(new[] { "{\"OrderId\":\"5001\"}", "{\"ErrorInfo\":{\"ErrorCode\":\"E1\",\"Message\":\"refused\"}}" });
            var feed = FeedWithAccount();
            string setting = App.Streaming.AuthFlow.BaseUrl;
            var symbol = Symbol("211");
            symbol.BrokerOrderParameters = new BrokerOrderParameters { Account = "K9" };
            var positionKey = SaxoFeed.BuildSymbolKey(symbol);
            SaxoFeed.OpenPositionRecord.Instances[positionKey] = new SaxoFeed.OpenPositionRecord(symbol, new OpenPosition { Quantity = 10 });
            var listener = Gateway(feed, replies, bodies);
            try
            {
                SingleRealMarketOrder Send(out bool sent, out string error)
                {
                    var request = feed.GetDefaultOrder(symbol, -4, 99.5, 100.0, DataFeed.OrderType.LIMIT);
                    request.BrokerParameters = new BrokerOrderParameters { Account = "K9" };
                    // Made and registered as a prepared order (the feed's PrepareOrder refuses every instrument here: its
                    // instrument key format is a text not in the source).
                    var order = new SingleRealMarketOrder { Request = request, Symbol = symbol, BrokerParameters = request.BrokerParameters };
                    RealMarketOrder.Notifications[order.ID] = order;
                    sent = feed.SendPreparedOrder(request, order.ID, out error);
                    RealMarketOrder.Notifications.TryRemove(order.ID, out _);
                    return order;
                }

                var accepted = Send(out bool ok, out string acceptError);
                Assert.True(ok, acceptError);
                Assert.Equal("5001", accepted.OrderID);

                var refused = Send(out ok, out string refuseError);
                Assert.False(ok);
                Assert.Equal("E1 (refused)", refuseError);
                Assert.Equal(DataFeed.OrderStatus.NoExec, refused.Status);
                Assert.Equal("E1 (refused)", refused.RejectedReason);
            }
            finally
            {
                listener.Close();
                App.Streaming.AuthFlow.BaseUrl = setting;
                SaxoFeed.OpenPositionRecord.Instances.TryRemove(positionKey, out _);
            }

            Assert.Equal(2, bodies.Count);
            Assert.StartsWith("POST /openapi/trade/v2/orders ", bodies[0]);
            // Read back through the feed's own body class (its JSON names and enum texts).
            var sent = Newtonsoft.Json.JsonConvert.DeserializeObject<SaxoBank.PlaceOrderRequestBody>(bodies[0].Substring(bodies[0].IndexOf('{')));
            Assert.Equal("K9", sent.AccountKey);
            Assert.Equal(211L, sent.UIC);
            Assert.Equal(SaxoBank.AssetType.Stock, sent.AssetType);
            Assert.Equal(SaxoBank.BuySell.Sell, sent.BuySell);
            Assert.Equal(4m, sent.Amount);
            Assert.Equal(SaxoBank.PlaceableOrderType.Limit, sent.OrderType);
            Assert.Equal(99.5m, sent.OrderPrice);
            Assert.Equal(SaxoBank.ToOpenClose.ToClose, sent.ToOpenClose);
            Assert.Equal(SaxoBank.OrderDurationType.DayOrder, sent.OrderDuration.DurationType);
        }

        /// <summary>
        /// A prepared multi-leg sell is posted with positive leg amounts and each leg's direction flipped by the sell:
        /// ratio 1 sells 3, ratio -2 buys 6.
        /// </summary>
        [Fact]
        public void PreparedMultiLegSellFlipsEachLegWithPositiveAmounts()
        {
            var bodies = new List<string>();
            var replies = new Queue<string>(new[] { "{\"MultiLegOrderId\":\"7001\"}" });
            var feed = FeedWithAccount();
            string setting = App.Streaming.AuthFlow.BaseUrl;
            var first = Symbol("211");
            var second = Symbol("212");
            first.BrokerOrderParameters = new BrokerOrderParameters { Account = "K9" };
            second.BrokerOrderParameters = new BrokerOrderParameters { Account = "K9" };
            var request = new MultiLegOrderRequest { Side = Side.Sell, Quantity = 3, MultiLeg = new MultiLegSymbol() };
            request.MultiLeg[first] = 1;
            request.MultiLeg[second] = -2;
            var order = new SingleRealMarketOrder { BrokerParameters = first.BrokerOrderParameters };
            var listener = Gateway(feed, replies, bodies);
            try
            {
                RealMarketOrder.Notifications[order.ID] = order;
                Assert.True(feed.SendPreparedOrder(request, order.ID, out string error), error);
            }
            finally
            {
                RealMarketOrder.Notifications.TryRemove(order.ID, out _);
                listener.Close();
                App.Streaming.AuthFlow.BaseUrl = setting;
            }

            Assert.StartsWith("POST /openapi/trade/v2/multilegorders ", bodies[0]);
            var sent = Newtonsoft.Json.JsonConvert.DeserializeObject<SaxoBank.PlaceMultiLegOrderRequestBody>(bodies[0].Substring(bodies[0].IndexOf('{')));
            var legs = new Dictionary<long, SaxoBank.OrderLeg>();
            foreach (var leg in sent.Legs)
                legs[leg.UIC.Value] = leg;
            Assert.Equal(SaxoBank.BuySell.Sell, legs[211].BuySell);
            Assert.Equal(3m, legs[211].Amount);
            Assert.Equal(SaxoBank.BuySell.Buy, legs[212].BuySell);
            Assert.Equal(6m, legs[212].Amount);
        }

        /// <summary>
        /// Cancelling a working order sends a DELETE on its broker order id with its account; it succeeds only when
        /// the broker lists that order as cancelled.
        /// </summary>
        [Fact]
        public void CancelDeletesTheBrokerOrderOfItsAccount()
        {
            var seen = new List<string>();
            var replies = new Queue<string>(new[] { "{\"Orders\":[{\"OrderId\":\"5001\"}]}", "{\"Orders\":[{\"OrderId\":\"9\"}]}" });
            var feed = FeedWithAccount();
            string setting = App.Streaming.AuthFlow.BaseUrl;
            var listener = Gateway(feed, replies, seen);
            try
            {
                bool Cancel(string brokerId, out string error)
                {
                    var request = feed.GetDefaultOrder(Symbol("211"), 4, 99.5, 100.0, DataFeed.OrderType.LIMIT);
                    var order = new SingleRealMarketOrder { Request = request, Symbol = request.SymbolSelection, OrderID = brokerId, BrokerParameters = new BrokerOrderParameters { Account = "K9" } };
                    order.Status = DataFeed.OrderStatus.InBook;
                    RealMarketOrder.Notifications[order.ID] = order;
                    try { return feed.CancelOrder(order.ID, out error); }
                    finally { RealMarketOrder.Notifications.TryRemove(order.ID, out _); }
                }

                Assert.True(Cancel("5001", out string error), error);
                Assert.False(Cancel("5002", out error));
            }
            finally
            {
                listener.Close();
                App.Streaming.AuthFlow.BaseUrl = setting;
            }

            Assert.Equal(2, seen.Count);
            Assert.Equal("DELETE /openapi/trade/v2/orders/5001?AccountKey=K9 ", seen[0]);
            Assert.Equal("DELETE /openapi/trade/v2/orders/5002?AccountKey=K9 ", seen[1]);
        }

        /// <summary>
        /// A multi-leg draft order is cancelled with the same DELETE and account key as a single order.
        /// </summary>
        [Fact]
        public void CancelOfADraftOrderNamesItsAccount()
        {
            var seen = new List<string>();
            var replies = new Queue<string>(new[] { "{\"Orders\":[{\"OrderId\":\"6001\"}]}" });
            var feed = FeedWithAccount();
            string setting = App.Streaming.AuthFlow.BaseUrl;
            var listener = Gateway(feed, replies, seen);
            var legs = new MultiLegSymbol();
            legs.TryAdd(Symbol("211"), 1);
            var order = new SingleRealMarketOrder { Request = feed.GetDefaultMarketOrder(legs, 4), OrderID = "6001", BrokerParameters = new BrokerOrderParameters { Account = "K9" } };
            order.Status = DataFeed.OrderStatus.InBook;
            RealMarketOrder.Notifications[order.ID] = order;
            try
            {
                Assert.True(feed.CancelOrder(order.ID, out string error), error);
            }
            finally
            {
                RealMarketOrder.Notifications.TryRemove(order.ID, out _);
                listener.Close();
                App.Streaming.AuthFlow.BaseUrl = setting;
            }

            Assert.Equal(new[] { "DELETE /openapi/trade/v2/orders/6001?AccountKey=K9 " }, seen);
        }

        /// <summary>
        /// Two cached fills of one symbol opened at the same moment, sent without a position view, both count
        /// towards the open position: 100 at 10 plus 50 at 13 gives 150 at 11.
        /// </summary>
        [Fact]
        public void OpenPositionSumsFillsOpenedAtTheSameTime()
        {
            var feed = FeedWithAccount();
            var symbol = Symbol("211");
            symbol.BrokerOrderParameters = new BrokerOrderParameters { Account = "K9" };
            var opened = new DateTime(2024, 3, 1, 9, 30, 0, DateTimeKind.Utc);
            foreach (var fill in new[] { new[] { 100m, 10m }, new[] { 50m, 13m } })
            {
                var entry = new SaxoFeed.CacheEntry();
                entry.SetSymbol(symbol);
                entry.SetPosition(new SaxoBank.PositionResponse { PositionBase = new SaxoBank.PositionStatic { Amount = fill[0], OpenPrice = fill[1], ExecutionTimeOpen = opened } });
                feed.PendingOrders[fill[0].ToString()] = entry;
            }

            OpenPosition position = feed.GetOpenPosition(symbol);

            Assert.Equal(150, position.Quantity, 6);
            Assert.Equal(11, position.AveragePrice, 6);
        }
    }
    /// <summary>078 SaxoBank: the account view the feed hands the program.</summary>
    public class SaxoBankAccountViewTests
    {
        /// <summary>
        /// One tab per account, in name order with the first selected; each tab's grid has a row for each field
        /// the account carries, holding its value.
        /// </summary>
        [Fact]
        public void AccountViewHasATabPerAccountInNameOrder()
        {
            var feed = new SaxoFeed();
            feed.accounts.Add(new SaxoBank.AccountDetails { DisplayName = "Zeta", AccountID = "Z1", AccountKey = "KZ" });
            feed.accounts.Add(new SaxoBank.AccountDetails { DisplayName = "Alpha", AccountID = "A1", Currency = "EUR" });
            using (var form = new System.Windows.Forms.Form())
            using (var view = feed.GetAccountDetailsControl())
            {
                form.Controls.Add(view);
                var tabs = (DevComponents.DotNetBar.SuperTabControl)view.GetType().GetField("accountsTabControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);

                Assert.Equal(2, tabs.Tabs.Count);
                Assert.Equal("Alpha", ((DevComponents.DotNetBar.SuperTabItem)tabs.Tabs[0]).Text);
                Assert.Equal("Zeta", ((DevComponents.DotNetBar.SuperTabItem)tabs.Tabs[1]).Text);
                Assert.Equal(0, tabs.SelectedTabIndex);

                var details = (App.Streaming.AccountDetailsControl)tabs.SelectedPanel.Controls[0];
                var grid = (DevComponents.DotNetBar.SuperGrid.SuperGridControl)typeof(App.Streaming.AccountDetailsControl).GetField("detailGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(details);
                var values = new List<string>();
                foreach (DevComponents.DotNetBar.SuperGrid.GridRow row in grid.PrimaryGrid.Rows)
                    values.Add((string)row.Cells[1].Value);
                values.Sort(StringComparer.Ordinal);
                Assert.Equal(new[] { "A1", "Alpha", "EUR" }, values.ToArray());
            }
        }
    }
}
