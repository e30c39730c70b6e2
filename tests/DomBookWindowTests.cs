using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using beeBookDX;
using DataFeed;
using Xunit;

namespace Tests.DomBookWindow
{
    /// <summary>Job 38, the DOM (007 beeBookDX.ctlBook): a book opened for a symbol on a form subscribes its feed's
    /// quotes and five-level depth, shows the depth in its grid, values the order and the position from the quotes,
    /// and sends buy/sell orders to the feed.</summary>
    [Collection("Book windows")]
    public class DomBookTests : IDisposable
    {
        private const string FeedName = "B1BookFeed";

        // A feed: hands out the book, keeps the handlers the book hooks, answers the order questions, records the rest.
        private sealed class FeedProxy : RealProxy
        {
            public readonly Dictionary<string, Delegate> Handlers = new Dictionary<string, Delegate>();
            public readonly List<string> Calls = new List<string>();
            public readonly List<OrderRequest> Placed = new List<OrderRequest>();
            public OnGetOpenPositionBySymbolAsyncCompletedDelegate PositionCallback;
            public Guid PositionRequest;

            public FeedProxy() : base(typeof(IDataFeed)) { }

            public IDataFeed Feed => (IDataFeed)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                string name = call.MethodName;
                object value = ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                Calls.Add(name + (name.StartsWith("Subscribe") ? ":" + ((SymbolSelection)call.Args[0]).Symbol + ":" + call.Args[1] : ""));
                if (name.StartsWith("add_"))
                    Handlers[name.Substring(4)] = Delegate.Combine(Handlers.TryGetValue(name.Substring(4), out var d) ? d : null, (Delegate)call.Args[0]);
                else if (name == "get_DataFeedName")
                    value = FeedName;
                else if (name == "CreateDOM")
                    value = new ProbeBook();
                else if (name == "CompareRealtimeSymbols" || name == "CompareOrderSymbols")
                    value = string.CompareOrdinal((call.Args[0] as SymbolSelection)?.Symbol, (call.Args[1] as SymbolSelection)?.Symbol);
                else if (name == "GetAdditionalDOMControl")
                    value = new BookSettingsControl();
                else if (name == "GetDefaultOrder" || name == "GetDefaultMarketOrder")
                    value = new OrderRequest { SymbolSelection = (SymbolSelection)call.Args[0], Quantity = (double)call.Args[1],
                        LimitPrice = name == "GetDefaultOrder" ? (double?)call.Args[2] : null };
                else if (name == "GetOpenPositionBySymbolAsync")
                {
                    PositionCallback = (OnGetOpenPositionBySymbolAsyncCompletedDelegate)call.Args[1];
                    value = PositionRequest = Guid.NewGuid();
                }
                else if (name == "PreviewOrder")
                    return new ReturnMessage(true, new object[] { call.Args[0], string.Empty, call.Args[2], call.Args[3] }, 4, call.LogicalCallContext, call);
                else if (name == "PlaceOrder")
                {
                    Placed.Add((OrderRequest)call.Args[0]);
                    return new ReturnMessage(true, new object[] { call.Args[0], Guid.NewGuid(), string.Empty }, 3, call.LogicalCallContext, call);
                }
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }

            public void Fire(string evt, object arg) => Handlers[evt].DynamicInvoke(arg);
        }

        // The feed's book, with the book's state in reach of the test.
        private sealed class ProbeBook : ctlBook
        {
            public BookGridDX Grid => m_pricesGrid;
            public Label OrderAmount => lblOrderAmount;
            public Label ProfitLoss => lblProfitLoss;
            public bool AskConfirm { set => m_askConfirm = value; }
            public void Buy() => BtnBuy_Click(this, EventArgs.Empty);
            public void Sell() => BtnSell_Click(this, EventArgs.Empty);
            public void SetOrder(OrderType type, double quantity, double price)
            {
                cmbOrderType.SelectedItem = type;
                txtPrice.CurrentValue = price;
                txtQuantity.Value = quantity;
                UpdateOrderAmount();
            }
        }

        private readonly FeedProxy feed = new FeedProxy();
        private readonly SymbolSelection symbol = new SymbolSelection { Symbol = "B1S", ImportTicker = "B1S", DataFeed = FeedName, PointValue = 2 };
        private readonly Form form = new Form { Size = new Size(500, 700) };

        public DomBookTests() => AvailableDataFeeds.DataFeeds[FeedName] = feed.Feed;

        public void Dispose()
        {
            form.Dispose();
            AvailableDataFeeds.DataFeeds.Remove(FeedName);
        }

        // Opens the symbol's book the way the program does (ChangeSymbol on an empty host), lets it take the selection
        // (one timer pass), then feeds a quote (bid 99.5, ask 100.5) and a five-level depth.
        private ProbeBook OpenBook(out MarketDepth depth)
        {
            form.Show();
            CtlBaseBook oldBook = null, newBook = null;
            ctlBook.ChangeSymbol(symbol, form, ref oldBook, ref newBook, true);
            var book = (ProbeBook)newBook;
            book.OnUpdate();
            depth = new MarketDepth(symbol, 5);
            for (int i = 0; i < 5; i++)
            {
                depth.BidOrders[i] = new MarketDepthItem(depth, 10 + i, 99.5 - i * 0.5);
                depth.AskOrders[i] = new MarketDepthItem(depth, 20 + i, 100.5 + i * 0.5);
            }
            feed.Fire("OnNewQuote", new Tick(symbol, 100, DateTime.Now, 1, 100.5, 99.5, 20, 10));
            feed.Fire("OnUpdateMarketDepth", depth);
            book.OnUpdate();
            Application.DoEvents();
            return book;
        }

        [Fact]
        public void OpenedBookSubscribesFiveLevelsAndShowsTheDepthAndTheOrderValueAtTheMid()
        {
            var book = OpenBook(out var depth);

            Assert.Contains(book, form.Controls.Cast<Control>());
            Assert.True(book.Connected);
            Assert.Contains("SubscribeMarketDepth:B1S:5", feed.Calls);
            Assert.Same(depth, book.Grid.DOMData);
            Assert.Equal(5, book.Grid.NumRows);

            // A market order is valued at the middle of bid and ask: 3 x 100 x point value 2.
            book.SetOrder(OrderType.MARKET, 3, 0);
            Assert.Equal(600d, (double)book.OrderAmount.Tag);
            // A limit order at its own price.
            book.SetOrder(OrderType.LIMIT, 3, 98);
            Assert.Equal(588d, (double)book.OrderAmount.Tag);
        }

        [Fact]
        public void PositionIsValuedAtTheSideItClosesAgainst()
        {
            var book = OpenBook(out _);
            book.ProfitLossPriceType = ProfitLossPrice.MARKET;

            // Long 2 at 100 closes at the bid 99.5: (99.5 - 100) x 2 x 2 = -2.
            feed.PositionCallback(feed.Feed, feed.PositionRequest, new OpenPosition { Quantity = 2, AveragePrice = 100 });
            feed.Fire("OnNewQuote", new Tick(symbol, 100, DateTime.Now, 1, 100.5, 99.5, 20, 10));
            book.OnUpdate();
            Assert.Equal(-2d, (double)book.ProfitLoss.Tag);

            // Short 2 at 101 closes at the ask 100.5: (100.5 - 101) x -2 x 2 = 2.
            feed.PositionCallback(feed.Feed, feed.PositionRequest, new OpenPosition { Quantity = -2, AveragePrice = 101 });
            feed.Fire("OnNewQuote", new Tick(symbol, 100, DateTime.Now, 1, 100.5, 99.5, 20, 10));
            book.OnUpdate();
            Assert.Equal(2d, (double)book.ProfitLoss.Tag);
        }

        [Fact]
        public void BookWindowIsOnePerSymbol()
        {
            // frmBook.CreateBook runs this lookup on the active form's thread (no form is active under Xvfb).
            var lookupBySymbol = typeof(frmBook).GetMethod("GetFormBySymbol", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            Func<object, string, object> field = (o, n) => o.GetType().GetField(n).GetValue(o);

            var first = lookupBySymbol.Invoke(null, new object[] { symbol, 100.0 });
            var window = (frmBook)field(first, "Book2");
            try
            {
                Assert.False((bool)field(first, "Existing"));
                Assert.IsType<ProbeBook>(window.Book);
                window.Book.OnUpdate();
                Assert.Same(symbol, window.Symbol);

                var second = lookupBySymbol.Invoke(null, new object[] { symbol, 100.0 });
                Assert.True((bool)field(second, "Existing"));
                Assert.Same(window, field(second, "Book2"));
            }
            finally
            {
                window.Close();
            }
        }

        [Fact]
        public void BuyAndSellSendTheQuantityWithItsSignAtTheLimitPrice()
        {
            var book = OpenBook(out _);
            book.AskConfirm = false;

            book.SetOrder(OrderType.LIMIT, 4, 99);
            book.Buy();
            book.Sell();

            Assert.Equal(2, feed.Placed.Count);
            Assert.Equal(4d, feed.Placed[0].Quantity);
            Assert.Equal(-4d, feed.Placed[1].Quantity);
            Assert.All(feed.Placed, o => Assert.Equal(99d, o.LimitPrice));
        }
    }
}

namespace Tests.DomBookWindow
{
    /// <summary>Job 38 in 006's book (beeBook.ctlBook2): clearing the pending orders cancels each order of the book's
    /// source at the feed of the order's symbol.</summary>
    [Collection("Book windows")]
    public class Book2ClearOrdersTests : IDisposable
    {
        private const string FeedName = "B1Book2Feed";

        private sealed class CancelFeed : RealProxy
        {
            public readonly List<Guid> Cancelled = new List<Guid>();
            public CancelFeed() : base(typeof(IDataFeed)) { }
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                if (call.MethodName == "CancelOrder")
                {
                    Cancelled.Add((Guid)call.Args[0]);
                    return new ReturnMessage(true, new object[] { call.Args[0], string.Empty }, 2, call.LogicalCallContext, call);
                }
                object value = ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        private sealed class Source : DataFeed.ChartSources.SingleAsset
        {
            public readonly List<RealMarketOrder> Pending = new List<RealMarketOrder>();
            public Source(SymbolSelection symbol) : base(new ChartSelection { SymbolSelection = symbol }, null) { }
            public override List<RealMarketOrder> GetPendingOrders() => Pending;
        }

        private readonly CancelFeed feed = new CancelFeed();

        public Book2ClearOrdersTests() => AvailableDataFeeds.DataFeeds[FeedName] = (IDataFeed)feed.GetTransparentProxy();

        public void Dispose() => AvailableDataFeeds.DataFeeds.Remove(FeedName);

        [Fact]
        public void ClearingCancelsEachPendingOrderAtItsFeed()
        {
            var symbol = new SymbolSelection { Symbol = "B1C", ImportTicker = "B1C", DataFeed = FeedName };
            var other = new SymbolSelection { Symbol = "B1X", ImportTicker = "B1X", DataFeed = "B1NoFeed" };
            using (var source = new Source(symbol))
            using (var book = new beeBook.ctlBook2())
            {
                book.ChartSource = source;
                var first = new SingleRealMarketOrder { ID = Guid.NewGuid(), Symbol = symbol };
                var second = new SingleRealMarketOrder { ID = Guid.NewGuid(), Symbol = symbol };
                // an order whose symbol has no feed is skipped
                source.Pending.AddRange(new RealMarketOrder[] { first, new SingleRealMarketOrder { ID = Guid.NewGuid(), Symbol = other }, second });

                beeBook.ctlBook2.Default_OnClearPendingOrders(book, false);

                Assert.Equal(new[] { first.ID, second.ID }, feed.Cancelled);
            }
        }
    }
}
