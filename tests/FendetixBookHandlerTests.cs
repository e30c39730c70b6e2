using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using App.Trading;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Xunit;

namespace Tests.FendetixBookHandler
{
    /// <summary>
    /// 039_Fendetix's book (the feed's CreateDOM): its row menu values the position at another price and opens the order
    /// manager, and its depth grid shows the depth the feed fills.
    /// </summary>
    [Collection("Book windows")]
    public class FendetixBookHandlerTests
    {
        static T Field<T>(object book, string name) =>
            (T)typeof(FendetixBookControl).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(book);

        static void WithBook(Action<FendetixBookControl, SymbolOrder> run)
        {
            var feed = new Fendetix.Fendetix();
            var symbol = new SymbolOrder { Symbol = "BTC-PERPETUAL", DataFeed = Fendetix.Fendetix.DATAFEED_NAME, PointValue = 1, LotSize = 1 };
            AvailableDataFeeds.DataFeeds[Fendetix.Fendetix.DATAFEED_NAME] = feed;
            var form = new Form { Size = new Size(500, 600) };
            try
            {
                var book = (FendetixBookControl)feed.CreateDOM(symbol);
                form.Controls.Add(book);
                form.Show();
                book.ChangeChartSelection(symbol, 0d, true);
                book.OnUpdate();
                Application.DoEvents();
                run(book, symbol);
            }
            finally
            {
                form.Dispose();
                Application.DoEvents();
                AvailableDataFeeds.DataFeeds.Remove(Fendetix.Fendetix.DATAFEED_NAME);
            }
        }

        [Fact]
        public void RowMenuValuesThePositionAtTheAskAndOpensTheOrderManager()
        {
            WithBook((book, symbol) =>
            {
                Field<ThreadSafeObject<OpenPosition>>(book, "OpenPosition").Value = new OpenPosition { Quantity = 2, AveragePrice = 100 };
                Field<ThreadSafeDouble>(book, "AskPrice").Value = 110;
                Field<ThreadSafeDouble>(book, "BidPrice").Value = 90;

                Field<ToolStripMenuItem>(book, "menuItem3").PerformClick();
                Assert.Equal(ProfitLossPrice.ASK, book.ProfitLossPriceType);
                Assert.Equal(2d, (double)Field<Label>(book, "BidLabel2").Tag);
                Assert.Equal(20d, (double)Field<Label>(book, "BidLabel").Tag);

                Field<ToolStripMenuItem>(book, "copyMenuItem").PerformClick();
                Assert.Equal(ProfitLossPrice.BID, book.ProfitLossPriceType);
                Assert.Equal(-20d, (double)Field<Label>(book, "BidLabel").Tag);
                typeof(FendetixBookControl).GetMethod("OnRowMenuOpening", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(book, new object[] { null, new System.ComponentModel.CancelEventArgs() });
                Assert.True(Field<ToolStripMenuItem>(book, "copyMenuItem").Checked);
                Assert.False(Field<ToolStripMenuItem>(book, "menuItem3").Checked);

                int opened = 0;
                book.OnOpenOrderManager += (s, e) => opened++;
                Field<ToolStripMenuItem>(book, "ordersMenuItem").PerformClick();
                Assert.Equal(1, opened);
            });
        }

        [Fact]
        public void DepthGridShowsTheDepthLevelsAndTheirOffersOnlyWhenAsked()
        {
            WithBook((book, symbol) =>
            {
                var depth = new MarketDepth(symbol, 5);
                depth.BidOrders[1] = new MarketDepthItem(depth, 4, 3, 29990.5);
                typeof(FendetixBookControl).GetField("Depth", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(book, depth);
                var grid = Field<SuperGridControl>(book, "OrderGrid");
                var row = (GridRow)grid.PrimaryGrid.GetRowFromIndex(1);
                row.Tag = 1;
                object Value(string column)
                {
                    var args = new GridGetCellValueEventArgs { GridCell = row.Cells[grid.PrimaryGrid.Columns.IndexOf(Field<GridColumn>(book, column))] };
                    typeof(FendetixBookControl).GetMethod("OnGetCellValue", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(book, new object[] { grid, args });
                    return args.Value;
                }
                Assert.Equal(29990.5, Value("OrderPriceColumn"));
                Assert.Equal(3d, Value("OrderSideColumn"));
                Assert.Equal(4d, Value("OrderIdColumn"));
                Assert.Null(Value("OrderStatusColumn"));

                // The header's double click shows the offers columns, a second one hides them again.
                bool shown = Field<GridColumn>(book, "OrderIdColumn").Visible;
                typeof(FendetixBookControl).GetMethod("OnOrderColumnHeaderDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(book, new object[] { grid, null });
                Assert.NotEqual(shown, Field<GridColumn>(book, "OrderIdColumn").Visible);
            });
        }
    }
}
