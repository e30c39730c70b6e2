using System;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using beeBookDX;
using DataFeed;
using Xunit;

namespace Tests.BookControls
{
    /// <summary>Jobs of the book controls: the bid/ask pressure bar drawn from the depth (007), and
    /// CtlBaseBook's rules (038): which book a symbol gets, how a book's order reaches its feed.</summary>
    [Collection("Book windows")]
    public class BookTests : IDisposable
    {
        // A feed that hands out the given book and records the order it is asked to place.
        private sealed class FeedProxy : RealProxy
        {
            private readonly CtlBaseBook book;
            public OrderRequest Placed;

            public FeedProxy(CtlBaseBook book) : base(typeof(IDataFeed)) { this.book = book; }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                if (call.MethodName == "CreateDOM")
                    return new ReturnMessage(book, null, 0, call.LogicalCallContext, call);
                if (call.MethodName == "PlaceOrder")
                {
                    Placed = (OrderRequest)call.Args[0];
                    return new ReturnMessage(true, new object[] { Placed, Guid.NewGuid(), string.Empty }, 3, call.LogicalCallContext, call);
                }
                object value = call.MethodName == "get_DataFeedName" ? "TKBookFeed"
                    : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        // A book whose feed is fixed, as a feed's own book reports it.
        private sealed class FeedBook : CtlBaseBook
        {
            private readonly IDataFeed feed;
            public FeedBook(IDataFeed feed) { this.feed = feed; }
            public override IDataFeed Datafeed => feed;
        }

        public void Dispose() => AvailableDataFeeds.DataFeeds.Remove("TKBookFeed");

        [Fact]
        public void PressureBarSplitsAtTheBidShareOfTheFirstLevels()
        {
            var symbol = new SymbolSelection { Symbol = "TKP", ImportTicker = "TKP" };
            var depth = new MarketDepth(symbol, 8);
            for (int i = 0; i < 8; i++)
            {
                // Levels 0..5 hold bid 300 and ask 100 in all; levels 6 and 7 are outside the bar.
                depth.BidOrders[i] = new MarketDepthItem(depth, i <= 5 ? 50 : 5000, 100 - i);
                depth.AskOrders[i] = new MarketDepthItem(depth, i <= 5 ? 100 / 6.0 : 0, 101 + i);
            }
            using (var form = new Form { Size = new Size(400, 200) })
            {
                var bar = new BookMarketPressure { Symbol = symbol, DOMData = depth, Dock = DockStyle.Fill };
                form.Controls.Add(bar);
                form.Show();
                Application.DoEvents();
                using (var bmp = new Bitmap(bar.Width, bar.Height))
                {
                    bar.DrawToBitmap(bmp, new Rectangle(0, 0, bar.Width, bar.Height));
                    Color bid = bmp.GetPixel(bar.Width * 70 / 100, 2), ask = bmp.GetPixel(bar.Width * 80 / 100, 2);
                    // Bid side is green, ask side red/coral, split at 300 / 400 = 75 % of the width.
                    Assert.True(bid.G > bid.R, $"bid pixel {bid}");
                    Assert.True(ask.R > ask.G, $"ask pixel {ask}");
                }
            }
        }

        [Fact]
        public void SymbolGetsItsFeedsOwnBookAndNoneWithoutAFeed()
        {
            using (var book = new FeedBook(null))
            {
                AvailableDataFeeds.DataFeeds["TKBookFeed"] = (IDataFeed)new FeedProxy(book).GetTransparentProxy();

                Assert.Same(book, CtlBaseBook.CreateInstanceBySymbol(new SymbolSelection { Symbol = "TKB", DataFeed = "TKBookFeed" }));
                Assert.Null(CtlBaseBook.CreateInstanceBySymbol(new SymbolSelection { Symbol = "TKB", DataFeed = "TKNoFeed" }));
            }
        }

        [Fact]
        public void BookOrderGoesToItsFeedTaggedWithTheRequestTagOrTheBook()
        {
            var proxy = new FeedProxy(null);
            using (var book = new FeedBook((IDataFeed)proxy.GetTransparentProxy()))
            {
                var request = new OrderRequest();
                Assert.True(CtlBaseBook.Default_OnPlaceOrder(book, request));
                Assert.Same(request, proxy.Placed);
                Assert.Same(book, request.Tag);

                book.RequestTag = "TKTag";
                Assert.True(CtlBaseBook.Default_OnPlaceOrder(book, request = new OrderRequest()));
                Assert.Equal("TKTag", request.Tag);

                // Anything that is not a book places nothing.
                proxy.Placed = null;
                Assert.False(CtlBaseBook.Default_OnPlaceOrder(new object(), new OrderRequest()));
                Assert.Null(proxy.Placed);
            }
        }
    }
}
