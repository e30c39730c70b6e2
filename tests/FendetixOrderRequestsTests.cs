using System;
using System.Reflection;
using calneVo;
using DataFeed;
using Xunit;

namespace Tests.FendetixOrderRequests
{
    /// <summary>
    /// 039_Fendetix's order request (FendetixClient.ByteTables): the feed's market order of a symbol traded in amounts is
    /// snapped to the symbol's block size with the order's sign, an amount below the minimum is NaN, and the feed prepares
    /// the order record from it; sending it stops at the connection (no server).
    /// </summary>
    public class FendetixOrderRequestTests
    {
        [Fact]
        public void MarketOrderAmountIsSnappedToTheBlockAndPreparedUpToTheConnection()
        {
            var feed = new Fendetix.Fendetix();
            var symbol = new SymbolSelection { Symbol = "BTC-PERPETUAL", UseAmountAsQuantity = true, OrdersQuantityBlockSize = 5, MinimumAmount = 10 };

            var request = Assert.IsType<FendetixClient.ByteTables>(feed.GetDefaultMarketOrder(symbol, -27));
            Assert.Equal(-25d, request.OrderAmount);
            Assert.True(double.IsNaN(((FendetixClient.ByteTables)feed.GetDefaultMarketOrder(symbol, -7)).OrderAmount));

            Assert.True(feed.PrepareOrder(request, out SingleRealMarketOrder order, out string error), error);
            Assert.Equal(Side.Sell, order.RequestSide);
            Assert.Equal(27d, order.RequestQuantity);
            Assert.Null(order.RequestPrice);
            Assert.False(feed.SendPreparedOrder(request, order.ID, out error));
            Assert.Equal("Fendetix client isn't connected", error);
        }
    }

    /// <summary>
    /// 039_Fendetix's worker loop (ProcessQueuedActions): a queued action that throws does not end the loop, so the
    /// actions queued after it still run.
    /// </summary>
    public class FendetixQueuedActionsTests
    {
        [Fact]
        public void ActionsAfterAThrowingOneStillRun()
        {
            var feed = new Fendetix.Fendetix();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            var store = (global::App.Trading.PortfolioBook.SharedCaches)typeof(Fendetix.Fendetix).GetField("positionStore", flags).GetValue(feed);
            var closing = (ThreadSafeBool)typeof(Fendetix.Fendetix).GetField("closing", flags).GetValue(feed);
            bool ran = false;
            store.PendingActions.Enqueue(() => throw new InvalidOperationException("bad action"));
            store.PendingActions.Enqueue(() => { ran = true; closing.Value = true; });

            typeof(Fendetix.Fendetix).GetMethod("ProcessQueuedActions", flags).Invoke(feed, null);

            Assert.True(ran);
        }
    }
}
