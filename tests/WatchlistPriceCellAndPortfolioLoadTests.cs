using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Xunit;

namespace Tests.WatchlistPriceCellAndPortfolioLoad
{
    // The watchlist's price cell (Support.GridCellEditor, the render type of the grid's Bid/Ask/Last cells): a new price
    // flashes the cell in the up colours when it rose and in the down colours when it fell, once; then the cell is plain.
    public class WatchlistPriceCellTests
    {
        static readonly Color Back = Color.FromArgb(255, 255, 255);

        static Color Paint(Support.GridCellEditor editor)
        {
            using (var bitmap = new Bitmap(editor.Width, editor.Height))
            {
                editor.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                return bitmap.GetPixel(2, 2);
            }
        }

        static bool Is(Color pixel, params Color[] colors)
        {
            foreach (Color c in colors)
                if (pixel.R == c.R && pixel.G == c.G && pixel.B == c.B)
                    return true;
            return false;
        }

        [Fact]
        public void NewPriceFlashesUpOrDownColoursOnceAndNonPricesNeverFlash()
        {
            var style = new CellVisualStyle { Font = SystemFonts.DefaultFont, TextColor = Color.Black };
            style.Background.Color1 = Back;
            using (var editor = new Support.GridCellEditor { Width = 120, Height = 24 })
            {
                IGridCellEditControl cell = editor;
                cell.InitializeContext(new GridCell(10.0), style);
                Assert.True(Is(Paint(editor), Back));

                cell.EditorValue = 10.5;
                Assert.True(Is(Paint(editor), Color.Green, Color.PaleGreen));
                Assert.True(Is(Paint(editor), Back));

                cell.EditorValue = 10.25;
                Assert.True(Is(Paint(editor), Color.Red, Color.Coral));

                cell.EditorValue = 10.25;
                Assert.True(Is(Paint(editor), Back));

                cell.EditorValue = "n/a";
                Assert.True(Is(Paint(editor), Back));
                cell.EditorValue = 11.0;
                Assert.True(Is(Paint(editor), Back));
            }
        }
    }

    // The watchlist's "load from portfolio" dialog (Support.PortfolioLoadForm): one ticked row per open position, sorted by
    // name, positions traded by amount show quantity x average price, the account box filters the rows, and OK returns
    // copies of the ticked visible symbols with the position's broker parameters.
    public class WatchlistFromPortfolioTests
    {
        // A feed as the dialog sees it: the account text of a position's broker parameters.
        sealed class FeedProxy : RealProxy
        {
            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "GetAccountString" ? ((DataFeed.BrokerOrderParameters)call.Args[0]).Account
                    : ret.IsValueType && ret != typeof(void) ? System.Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        static Support.PortfolioLoadForm.PortfolioItem Item(IDataFeed feed, string symbol, string account, double quantity, double price, bool byAmount)
        {
            return new Support.PortfolioLoadForm.PortfolioItem
            {
                Feed = feed,
                Symbol = new DataFeed.SymbolSelection { Symbol = symbol, UseAmountAsQuantity = byAmount },
                Position = new DataFeed.OpenPosition { Quantity = quantity, AveragePrice = price, BrokerParameters = new DataFeed.BrokerOrderParameters { Account = account } }
            };
        }

        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Fact]
        public void PositionsListSortedAccountFiltersRowsAndOkReturnsTickedVisibleSymbols()
        {
            IDataFeed feed = (IDataFeed)new FeedProxy().GetTransparentProxy();
            var items = new List<Support.PortfolioLoadForm.PortfolioItem>
            {
                Item(feed, "ZZZ", "ACC2", 10, 25.5, true),
                Item(feed, "AAA", "ACC1", 3, 100, false),
                Item(null, "NOFEED", "ACC1", 1, 1, false)
            };
            using (var form = new Support.PortfolioLoadForm(items))
            {
                form.Show();
                var controls = Field<dalmeRel.Resources.frmWatchlistLoadFromPortfolio.LoadFromPortfolioControls>(form, "controls");
                var grid = controls.SuperGrid;
                var rows = grid.PrimaryGrid.Rows.Cast<GridRow>().ToList();
                object Cell(GridRow r, Support.PortfolioLoadForm.ColumnId id) => grid.GetCell(r, id).Value;

                Assert.Equal(new[] { "AAA", "ZZZ" }, rows.Select(r => Cell(r, Support.PortfolioLoadForm.ColumnId.Symbol)));
                Assert.Equal(new object[] { 3.0, 255.0 }, rows.Select(r => Cell(r, Support.PortfolioLoadForm.ColumnId.Quantity)));
                Assert.Equal(new object[] { true, true }, rows.Select(r => Cell(r, Support.PortfolioLoadForm.ColumnId.Selected)));

                var accounts = Field<DevComponents.DotNetBar.Controls.ComboBoxEx>(form, "accountComboBox");
                Assert.Equal(new[] { "ACC1", "ACC2" }, accounts.Items.Cast<object>().Skip(1).Select(o => o.ToString()));
                accounts.SelectedIndex = 2;
                Assert.Equal(new[] { false, true }, rows.Select(r => r.Visible));

                controls.OkButton.PerformClick();
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                var chosen = Assert.Single(form.SelectedSymbols);
                Assert.Equal("ZZZ", chosen.Symbol);
                Assert.NotSame(items[0].Symbol, chosen);
                Assert.Equal("ACC2", chosen.BrokerOrderParameters.Account);
            }
        }
    }
}
