using System.Reflection;
using DataFeed;
using DataFeed.ChartSources;
using DevComponents.DotNetBar.SuperGrid;
using Xunit;

namespace Tests.BookDepthGrid
{
    /// <summary>Job of 006's second book (beeBook.ctlBook2): the market depth its chart source sends fills
    /// its depth grid level by level, the bid side on the left and the ask side mirrored on the right.</summary>
    [Collection("Book windows")]
    public class Book2Tests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private sealed class Source : SingleAsset
        {
            public Source(SymbolSelection symbol) : base(new ChartSelection { SymbolSelection = symbol }, null) { }
            public void Send(MarketDepth depth) => FireOnUpdateMarketDepth(depth);
        }

        [Fact]
        public void DepthFromTheChartSourceFillsTheGridLevelByLevel()
        {
            var symbol = new SymbolSelection { Symbol = "R3A", ImportTicker = "R3A" };
            using (var source = new Source(symbol))
            using (var book = new beeBook.ctlBook2())
            {
                book.ChartSource = source;
                var depth = new MarketDepth(symbol, 5);
                for (int i = 0; i < 5; i++)
                {
                    depth.BidOrders[i] = new MarketDepthItem(depth, 10 * (i + 1), 100 - 0.25 * i);
                    depth.AskOrders[i] = new MarketDepthItem(depth, 5 * (i + 1), 100.25 + 0.25 * i);
                }
                source.Send(depth);
                // one pass of the book's refresh timer
                typeof(beeBook.ctlBook2).GetMethod("ProcessTickBatch", Any).Invoke(book, null);

                object view = typeof(beeBook.ctlBook2).GetField("bookView", Any).GetValue(book);
                var grid = (SuperGridControl)view.GetType().GetProperty("DataGrid", Any).GetValue(view);
                Assert.Equal(5, grid.PrimaryGrid.Rows.Count);
                for (int i = 0; i < 5; i++)
                {
                    var cells = ((GridRow)grid.PrimaryGrid.Rows[i]).Cells;
                    Assert.Equal((10.0 * (i + 1), 100 - 0.25 * i, 100.25 + 0.25 * i, 5.0 * (i + 1)),
                        ((double)cells[1].Value, (double)cells[2].Value, (double)cells[4].Value, (double)cells[5].Value));
                }
                // the best levels are kept as the book's best bid (askPrice2) and best ask (askPrice), which its profit
                // and loss prices read
                double Kept(string field) => ((calneVo.ThreadSafeDouble)typeof(beeBook.ctlBook2).GetField(field, Any).GetValue(book)).Value;
                Assert.Equal((100.0, 100.25), (Kept("askPrice2"), Kept("askPrice")));
            }
        }
    }
}
