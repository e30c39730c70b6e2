using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using DataFeed;
using Newtonsoft.Json.Linq;
using RestSharp;
using Xunit;
using SaxoFeed = SaxoBank.SaxoBank;

namespace Tests.StepJ8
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
        /// weights have opposite signs; each leg takes its own quantity box and the chosen account.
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
                second.Value = 3;
                Click(ticket, "CmdSubmit_Click");
            }

            Assert.Equal(2, requests.Count);
            Assert.Equal("211", requests[0].SymbolSelection.LocalSymbol);
            Assert.Equal(Side.Buy, requests[0].Side);
            Assert.Equal(5, requests[0].Quantity);
            Assert.Equal("212", requests[1].SymbolSelection.LocalSymbol);
            Assert.Equal(Side.Sell, requests[1].Side);
            Assert.Equal(3, requests[1].Quantity);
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
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var baseUrl = new UriBuilder(feed.GetConnectionInfo().GetBaseUrl()) { Port = port }.Uri.ToString().TrimEnd('/');
            var listener = new HttpListener();
            var symbol = Symbol("211");
            symbol.BrokerOrderParameters = new BrokerOrderParameters { Account = "K9" };
            var positionKey = SaxoFeed.BuildSymbolKey(symbol);
            SaxoFeed.OpenPositionRecord.Instances[positionKey] = new SaxoFeed.OpenPositionRecord(symbol, new OpenPosition { Quantity = 10 });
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
                            lock (bodies) bodies.Add(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + body);
                            byte[] reply = System.Text.Encoding.UTF8.GetBytes(replies.Dequeue());
                            ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                            ctx.Response.Close();
                        }
                    }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                }) { IsBackground = true };
                server.Start();
                feed.restClient = new RestClient(baseUrl);

                SingleRealMarketOrder Send(out bool sent, out string error)
                {
                    var request = feed.GetDefaultOrder(symbol, -4, 99.5, 100.0, DataFeed.OrderType.LIMIT);
                    request.BrokerParameters = new BrokerOrderParameters { Account = "K9" };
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
                SaxoFeed.OpenPositionRecord.Instances.TryRemove(positionKey, out _);
            }

            Assert.Equal(2, bodies.Count);
            Assert.StartsWith("POST /openapi/trade/v2/orders ", bodies[0]);
            var sentBody = JObject.Parse(bodies[0].Substring(bodies[0].IndexOf('{')));
            Assert.Equal("K9", (string)sentBody["AccountKey"]);
            Assert.Equal(211L, (long)sentBody["Uic"]);
            Assert.Equal("Stock", (string)sentBody["AssetType"]);
            Assert.Equal("Sell", (string)sentBody["BuySell"]);
            Assert.Equal(4m, (decimal)sentBody["Amount"]);
            Assert.Equal("Limit", (string)sentBody["OrderType"]);
            Assert.Equal(99.5m, (decimal)sentBody["OrderPrice"]);
            Assert.Equal("ToClose", (string)sentBody["ToOpenClose"]);
            Assert.Equal("DayOrder", (string)sentBody["OrderDuration"]["DurationType"]);
        }
    }
}
