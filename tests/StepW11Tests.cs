using System;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.UI.Controls.Parts;
using Xunit;

namespace Tests.StepW11
{
    // 060_IxroLio: the strategy legs grid (CtlStrategyMixedLegs, shown by 047's option chain and 056/057's strategy
    // panel) lists the strategy's securities, one row per leg, its cells filled by the leg itself.
    public class StrategyLegsGridTests
    {
        [Fact]
        public void FullRedrawOnAFormShowsOneRowPerLegWithItsStrikeAndPosition()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { Symbol = "XYZ" });
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            foreach (var (strike, qty) in new[] { (100.0, 2.0), (110.0, -1.0) })
            {
                var call = new OptionBlackScholesCall(null, new SymbolSelection());
                call.Strike = strike;
                call.FixedVolatility = 20;
                call.ExpiryDate = DateTime.Today.AddDays(60);
                call.Underlying = stock;
                Assert.True(strategy.AddSecurity(call));
                foreach (var trade in call.AddTrade(qty, TradeLimitPrice.USER_DEFINED_PRICE, 3.0))
                    Assert.True(trade.PlacePaperTrading());
            }
            strategy.Calculate(DateTime.Today);

            using (var form = new Form())
            using (var legs = new CtlStrategyMixedLegs { Dock = DockStyle.Fill })
            {
                form.Controls.Add(legs);
                form.Show();
                legs.Strategy = strategy;
                legs.FullRedraw();
                Application.DoEvents();

                var grid = legs.Controls.OfType<beeUI.beeSuperGrid>().Single();
                var rows = grid.PrimaryGrid.Rows.OfType<GridRow>().ToList();
                Assert.Equal(strategy.GetOrderedSecuritiesList(), rows.Select(r => (Security)r.Tag));
                var optionRows = rows.Where(r => r.Tag is Option).ToList();
                Assert.Equal(2, optionRows.Count);
                // The option's own columns: its strike, and its position's exercise value (strike x quantity).
                Func<GridRow, Security.Properties, double> cell = (r, p) => Convert.ToDouble(grid.GetCell(r, p).Value);
                Assert.Equal(new[] { (100.0, 200.0), (110.0, -110.0) },
                    optionRows.Select(r => (cell(r, Security.Properties.Strike), cell(r, Security.Properties.NotionalExposure))).OrderBy(t => t.Item1));
                // The columns every security shares: the leg's position and its name.
                Assert.Equal(new[] { 2.0, -1.0 }, optionRows.OrderBy(r => ((Option)r.Tag).Strike).Select(r => cell(r, Security.Properties.Quantity)));
                Assert.Equal("XYZ", grid.GetCell(rows.Single(r => r.Tag == stock), Security.Properties.Name).Value);
            }
        }

        [Fact]
        public void AddOptionToStrategyAddsAChainElementOnceAndTheGridShowsIt()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { TradingClass = "XYZ" });
            Assert.True(strategy.AddSecurity(stock));
            var element = new OptionChainElement { Symbol = new SymbolSelection(), Series = OptionSeries.PUT, Strike = 95, Expiry = DateTime.Today.AddDays(30) };

            using (var legs = new CtlStrategyMixedLegs { Strategy = strategy })
            {
                Option put = legs.AddOptionToStrategy("XYZ", element);
                Assert.IsType<OptionBlackScholesPut>(put);
                Assert.Equal(95, put.Strike);
                Assert.Same(stock, put.Underlying);
                // The same chain element again gives the leg already held, not a second one.
                Assert.Same(put, legs.AddOptionToStrategy("XYZ", element));
                Assert.Null(legs.AddOptionToStrategy("ABC", element));

                legs.FullRedraw();
                Assert.Equal(new Security[] { stock, put }, legs.Controls.OfType<beeUI.beeSuperGrid>().Single().PrimaryGrid.Rows.OfType<GridRow>().Select(r => (Security)r.Tag));
            }
        }
    }
}
