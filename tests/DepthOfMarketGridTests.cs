using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using beeBookDX;
using DataFeed;
using Xunit;

namespace Tests.DepthOfMarketGrid
{
    /// <summary>Jobs of 007_beeBookDX: the depth-of-market grid fed with bid/ask levels, its one-level
    /// book from the last tick, and the up/down flash of a level.</summary>
    [Collection("Book windows")]
    public class BookGridDXTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // Shows the grid on a form, lets it paint once and returns the (bid price, ask price) its rows hold.
        private static (double? bid, double? ask)[] Paint(BookGridDX grid)
        {
            using (var form = new Form { Size = new Size(500, 300) })
            {
                grid.Dock = DockStyle.Fill;
                form.Controls.Add(grid);
                form.Show();
                grid.Refresh();
                Application.DoEvents();
                var cells = (IList)typeof(BookGridDX).GetField("cells", Any).GetValue(grid);
                var rows = new (double?, double?)[cells.Count];
                for (int i = 0; i < cells.Count; i++)
                {
                    Type t = cells[i].GetType();
                    rows[i] = ((double?)t.GetField("price").GetValue(cells[i]), (double?)t.GetField("offerPrice").GetValue(cells[i]));
                }
                return rows;
            }
        }

        [Fact]
        public void GridShowsBidAndAskLevelsUpToNumRows()
        {
            var symbol = new SymbolSelection { Symbol = "K6A", ImportTicker = "K6A" };
            var depth = new MarketDepth(symbol, 5);
            for (int i = 0; i < 5; i++)
            {
                depth.BidOrders[i] = new MarketDepthItem(depth, 10 * (i + 1), 100 - i);
                depth.AskOrders[i] = new MarketDepthItem(depth, 7 * (i + 1), 101 + i);
            }
            var rows = Paint(new BookGridDX { NumRows = 3, Symbol = symbol, DOMData = depth });

            Assert.Equal(3, rows.Length);
            for (int i = 0; i < 3; i++)
                Assert.Equal(((double?)(100 - i), (double?)(101 + i)), rows[i]);
        }

        [Fact]
        public void WithoutDepthTheTopLevelComesFromTheLastTick()
        {
            var symbol = new SymbolSelection { Symbol = "K6B", ImportTicker = "K6B" };
            TickCache.ProcessTick(new Tick(symbol, 50.5, DateTime.Now, 1, 50.75, 50.25, 8, 9));
            var rows = Paint(new BookGridDX { NumRows = 5, Symbol = symbol });

            Assert.Equal((double?)50.25, rows[0].bid);
            Assert.Equal((double?)50.75, rows[0].ask);
            Assert.Null(rows[1].bid);
        }

        [Fact]
        public void LevelFlashesUpOrDownOnlyOnTheUpdateThatChangesIt()
        {
            Type type = typeof(BookGridDX).GetNestedType("LevelAggregator", BindingFlags.NonPublic);
            object level = Activator.CreateInstance(type, true);
            string Record(double value)
            {
                type.GetMethod("Record").Invoke(level, new object[] { value });
                return type.GetMethod("Evaluate").Invoke(level, null).ToString();
            }

            Assert.Equal("None", Record(100));
            Assert.Equal("Up", Record(101));
            Assert.Equal("None", Record(101));
            Assert.Equal("Down", Record(99.5));
        }
    }
}
