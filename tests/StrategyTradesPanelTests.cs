using System;
using System.Linq;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.UI.Controls.Parts;
using Xunit;

namespace Tests.StrategyTradesPanel
{
    // 060_IxroLio: the trades panel of a strategy (CtlStrategyTrades, the "Trades" tab of 057's CtlStrategyDataCompound)
    // lists the strategy's filled trades, one grid row per trade.
    public class StrategyTradesPanelTests
    {
        [Fact]
        public void FullRedrawListsTheStrategysFilledTrades()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            // Two filled trades and one request still pending: the panel lists the filled ones only.
            foreach (var (strike, qty, price, fill) in new[] { (100.0, 1.0, 5.0, true), (110.0, -1.0, 2.0, true), (120.0, -1.0, 1.0, false) })
            {
                var call = new OptionBlackScholesCall(null, new SymbolSelection());
                call.Strike = strike;
                call.FixedVolatility = 20;
                call.ExpiryDate = DateTime.Today.AddDays(60);
                call.Underlying = stock;
                Assert.True(strategy.AddSecurity(call));
                foreach (var trade in call.AddTrade(qty, TradeLimitPrice.USER_DEFINED_PRICE, price))
                    if (fill) Assert.True(trade.PlacePaperTrading());
            }
            strategy.Calculate(DateTime.Today);

            using (var panel = new CtlStrategyTrades { Strategy = strategy })
            {
                panel.FullRedraw();
                var grid = panel.Controls.OfType<beeUI.beeSuperGrid>().Single();
                var trades = grid.PrimaryGrid.Rows.OfType<GridRow>().Select(r => (Trade)r.Tag).ToList();
                Assert.Equal(2, trades.Count);
                Assert.Equal(new[] { -1.0, 1.0 }, trades.Select(t => t.GetFilledQuantity()).OrderBy(q => q));
                Assert.Equal(new[] { 2.0, 5.0 }, trades.Select(t => t.GetFilledPrice()).OrderBy(p => p));
            }
        }
    }
}
