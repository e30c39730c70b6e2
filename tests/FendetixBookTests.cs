using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using App.Trading;
using DataFeed;
using Newtonsoft.Json;
using Xunit;

namespace Tests.FendetixBook
{
    /// <summary>
    /// 039_Fendetix's book: the feed creates the book control for an exchange instrument, and a book message of the exchange
    /// (no server here: the message goes to the feed's own book handler, as the socket client hands it over) fills the levels
    /// of the depth the feed keeps for the instrument and reaches the book.
    /// </summary>
    [Collection("Book windows")]
    public class FendetixBookTests
    {
        [Fact]
        public void BookMessageFillsTheLevelsTheFeedsBookHolds()
        {
            var feed = new Fendetix.Fendetix();
            var symbol = new SymbolOrder { Symbol = "BTC-PERPETUAL", DataFeed = Fendetix.Fendetix.DATAFEED_NAME };
            AvailableDataFeeds.DataFeeds[Fendetix.Fendetix.DATAFEED_NAME] = feed;
            Fendetix.Fendetix.SymbolSelections[symbol.Symbol] = symbol;
            var form = new Form { Size = new Size(500, 600) };
            try
            {
                CtlBaseBook book = feed.CreateDOM(symbol);
                Assert.IsType<FendetixBookControl>(book);
                // Options fall back to the portfolio book.
                Assert.IsType<OrderPortfolioBook>(feed.CreateDOM(new SymbolSelection { Symbol = "X", SuggestedSecurityType = SecurityType.Options }));

                form.Controls.Add(book);
                form.Show();
                // The book takes the symbol and connects to the feed on its next update (nothing connects to the exchange).
                book.ChangeChartSelection(symbol, 0d, true);
                book.OnUpdate();
                Application.DoEvents();

                // The depth the feed's book subscription registers for the instrument (five rows).
                var depths = (ConcurrentDictionary<string, MarketDepth>)typeof(Fendetix.Fendetix)
                    .GetField("marketDepths", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(feed);
                depths[symbol.Symbol] = new MarketDepth(symbol, 5);

                var message = JsonConvert.DeserializeObject<Fendetix.BookSubscriptionData>(
                    @"{""type"":""snapshot"",""instrument_name"":""BTC-PERPETUAL"",""change_id"":7,
                       ""asks"":[[""new"",30010.5,1200],[""new"",30011.0,800]],""bids"":[[""new"",30009.5,500]]}");
                typeof(Fendetix.Fendetix).GetMethod("OnBookUpdate", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(feed, new object[] { null, message });

                var shown = (MarketDepth)typeof(FendetixBookControl).GetField("Depth", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(book);
                Assert.Same(depths[symbol.Symbol], shown);
                Assert.Equal(new[] { 30010.5, 1200, 30011.0, 800, 30009.5, 500 },
                    new[] { shown.AskOrders[0].Price, shown.AskOrders[0].Size, shown.AskOrders[1].Price, shown.AskOrders[1].Size,
                        shown.BidOrders[0].Price, shown.BidOrders[0].Size });

                book.Disconnect();
                Application.DoEvents();
            }
            finally
            {
                form.Dispose();
                Application.DoEvents();
                AvailableDataFeeds.DataFeeds.Remove(Fendetix.Fendetix.DATAFEED_NAME);
                Fendetix.Fendetix.SymbolSelections.TryRemove(symbol.Symbol, out _);
            }
        }
    }
}
