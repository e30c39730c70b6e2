using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.UI.Controls.Parts;
using Xunit;

namespace Tests.StrategyLegsGrid
{
    // 060's legs grid (IxroLio.UI.Controls.Parts.CtlStrategyMixedLegs) opened on a Form under Xvfb with a straddle's
    // legs: long 2 calls bought at 4.5 and short 1 put sold at 3.25, same strike and expiry, on a stock at 100.
    public class LegsGridTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static StrategyContext MakeStraddle(out Option call, out Option put)
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "XYZ" });
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            call = new OptionBlackScholesCall(null, new SymbolSelection());
            put = new OptionBlackScholesPut(null, new SymbolSelection());
            foreach (Option option in new[] { call, put })
            {
                option.Strike = 100;
                option.FixedVolatility = 20;
                option.ExpiryDate = DateTime.Today.AddDays(60);
                option.Underlying = stock;
                Assert.True(strategy.AddSecurity(option));
            }
            Assert.NotNull(call.AddTrade(2, TradeLimitPrice.USER_DEFINED_PRICE, 4.5));
            Assert.NotNull(put.AddTrade(-1, TradeLimitPrice.USER_DEFINED_PRICE, 3.25));
            strategy.Calculate(DateTime.Today);
            return strategy;
        }

        private static Form Open(StrategyContext strategy, out CtlStrategyMixedLegs legs, out beeSuperGrid grid)
        {
            var form = new Form { Width = 1100, Height = 260 };
            legs = new CtlStrategyMixedLegs { Dock = DockStyle.Fill };
            form.Controls.Add(legs);
            form.Show();
            legs.Strategy = strategy;
            legs.FullRedraw();
            grid = (beeSuperGrid)typeof(CtlStrategyMixedLegs).GetField("grid", Any).GetValue(legs);
            return form;
        }

        private static GridRow RowOf(beeSuperGrid grid, Security security)
        {
            return grid.PrimaryGrid.Rows.Cast<GridRow>().Single(r => r.Tag == security);
        }

        private static object Cell(beeSuperGrid grid, Security security, Security.Properties property)
        {
            return RowOf(grid, security).Cells[grid.GetColumnByID(property, grid.PrimaryGrid)].Value;
        }

        private static Point PointOn(beeSuperGrid grid, GridElement element)
        {
            for (int y = 0; y < grid.Height; y += 2)
                for (int x = 0; x < grid.Width; x += 4)
                    if (grid.GetElementAt(x, y) == element)
                        return new Point(x, y);
            throw new InvalidOperationException("the cell is not on the grid");
        }

        private static void Click(beeSuperGrid grid, GridElement element)
        {
            Point point = PointOn(grid, element);
            typeof(Control).GetMethod("OnMouseDown", Any).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
        }

        [Fact]
        public void StraddleLegsShowWithTheirPositionsAndParityDeltas()
        {
            var strategy = MakeStraddle(out Option call, out Option put);
            using (Open(strategy, out CtlStrategyMixedLegs legs, out beeSuperGrid grid))
            {
                // One row per leg, in the strategy's order: the stock, the call, the put.
                Assert.Equal(strategy.GetOrderedSecuritiesList(), grid.PrimaryGrid.Rows.Cast<GridRow>().Select(r => r.Tag).ToList());
                Assert.Equal(3, legs.RowCount);
                // A strategy with no saved columns gets the default layout, written back to it.
                Assert.Equal(Security.GetDefaultLayout(), legs.GetColumnsLayout());
                Assert.Equal(legs.GetColumnsLayout(), strategy.MixedViewColumns);

                Assert.Equal(2d, Cell(grid, call, Security.Properties.Quantity));
                Assert.Equal(-1d, Cell(grid, put, Security.Properties.Quantity));
                Assert.Equal(4.5, Cell(grid, call, Security.Properties.AveragePrice));
                Assert.Equal(3.25, Cell(grid, put, Security.Properties.AveragePrice));
                // Same strike and expiry, no dividends: the call's delta less the put's is 1 (put/call parity).
                double callDelta = (double)Cell(grid, call, Security.Properties.Delta);
                double putDelta = (double)Cell(grid, put, Security.Properties.Delta);
                Assert.InRange(callDelta, 0.5, 0.6);
                Assert.Equal(1.0, callDelta - putDelta, 9);
            }
        }

        [Fact]
        public void ChosenColumnsShowInTheirOrderAndTheOthersHide()
        {
            var strategy = MakeStraddle(out Option call, out Option put);
            using (Open(strategy, out CtlStrategyMixedLegs legs, out beeSuperGrid grid))
            {
                var layout = new List<Security.Properties> { Security.Properties.Delta, Security.Properties.Quantity, Security.Properties.Name };
                legs.SetColumnsLayout(layout);

                Assert.Equal(layout, legs.GetColumnsLayout());
                Assert.False(grid.GetColumnByID(Security.Properties.Bid, grid.PrimaryGrid).Visible);
                Assert.Same(layout, strategy.MixedViewColumns);
            }
        }

        [Fact]
        public void ClickOnALegsEnabledCellDisablesAndReenablesAllItsTrades()
        {
            var strategy = MakeStraddle(out Option call, out Option put);
            using (Form form = Open(strategy, out CtlStrategyMixedLegs legs, out beeSuperGrid grid))
            {
                var toggled = new List<Security>();
                legs.OnSecurityEnabledDisabled += (s, security) => toggled.Add(security);
                GridCell cell = RowOf(grid, call).Cells[grid.GetColumnByID(Security.Properties.Enabled, grid.PrimaryGrid)];

                Click(grid, cell);
                Assert.True(call.Trades.Disabled);
                Assert.False(put.Trades.Disabled);

                Click(grid, cell);
                Assert.False(call.Trades.Disabled);
                Assert.Equal(new[] { call, call }, toggled);
            }
        }

        [Fact]
        public void SelectedOptionRowGivesItsUnderlying()
        {
            var strategy = MakeStraddle(out Option call, out Option put);
            using (Open(strategy, out CtlStrategyMixedLegs legs, out beeSuperGrid grid))
            {
                Assert.Null(legs.GetSelectedUnderlying());
                Click(grid, RowOf(grid, put).Cells[grid.GetColumnByID(Security.Properties.AveragePrice, grid.PrimaryGrid)]);
                Assert.Same(put.Underlying, legs.GetSelectedUnderlying());
                Assert.False(put.Trades.Disabled);
            }
        }

        [Fact]
        public void GridMovedToAnotherStrategyZeroesOnlyTheNewStrategysLegs()
        {
            var first = MakeStraddle(out Option firstCall, out Option firstPut);
            var second = MakeStraddle(out Option call, out Option put);
            using (Open(first, out CtlStrategyMixedLegs legs, out beeSuperGrid grid))
            {
                legs.Strategy = second;
                call.Bid = 2;
                Assert.True(first.EventsEnabled && second.EventsEnabled);

                // The first strategy's notification no longer reaches the grid, which would zero the leg of the
                // strategy it now shows.
                first.FireOnOptionSetZero("XYZ", call.Series, 100, call.ExpiryDate, call.Symbol.TradingClass);
                Assert.Equal(2, call.Bid);

                second.FireOnOptionSetZero("XYZ", call.Series, 100, call.ExpiryDate, call.Symbol.TradingClass);
                Assert.Equal(0, call.Bid);
                Assert.NotEqual(0, put.Bid);
            }
        }

        [Fact]
        public void TextDroppedWhileNoStrategyIsShownIsIgnored()
        {
            using (var form = new Form { Width = 600, Height = 200 })
            {
                var legs = new CtlStrategyMixedLegs { Dock = DockStyle.Fill };
                form.Controls.Add(legs);
                form.Show();
                var grid = (beeSuperGrid)typeof(CtlStrategyMixedLegs).GetField("grid", Any).GetValue(legs);

                // An option line dragged from the chain ("underlying§option") dropped on the empty grid.
                var drop = new DragEventArgs(new DataObject("XYZ§XYZ-C-100"), 0, 10, 10, DragDropEffects.Link, DragDropEffects.Link);
                typeof(Control).GetMethod("OnDragDrop", Any).Invoke(grid, new object[] { drop });

                Assert.Null(legs.Strategy);
                Assert.Empty(grid.PrimaryGrid.Rows);
            }
        }
    }
}
