using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.UI.Controls;
using Xunit;

namespace Tests.OptionChainPreview
{
    // 060_IxroLio: the chain preview of frmSelectOptions (CtlChainPreview) lists a strategy's option chain, one row per
    // expiry with the strikes nearest the price, and its filters pick the rows.
    public class ChainPreviewTests
    {
        private static CtlChainPreview MakePreview()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            var chain = new OptionChain();
            foreach (var days in new[] { 30, 60 })
                for (double k = 80; k <= 120; k += 5)
                    foreach (var s in new[] { OptionSeries.CALL, OptionSeries.PUT })
                        chain.Add(new OptionChainElement { Expiry = DateTime.Today.AddDays(days), Strike = k, Series = s, Symbol = new SymbolSelection() });
            stock.SetOptionsChain(chain);
            strategy.Calculate(DateTime.Today);
            return new CtlChainPreview { Strategy = strategy };
        }

        [Fact]
        public void FullRedrawListsExpiriesAndTheFiltersPickTheStrikes()
        {
            using (var preview = MakePreview())
            {
                preview.FullRedraw();
                Assert.Equal(2, preview.GetVisibleExpiries().Count);
                Assert.Equal(new List<double> { 80, 85, 90, 95, 100, 105, 110, 115, 120 }, preview.GetVisibleStrikes());

                // the three strikes nearest the price
                preview.NumStrikesFromATM = 3;
                preview.FullRedraw();
                Assert.Equal(new List<double> { 95, 100, 105 }, preview.GetVisibleStrikes());

                // a custom strike list and one expiry
                preview.SetCustomFilterStrikes(new List<double> { 85, 115 });
                preview.NumExpiries = 1;
                preview.FullRedraw();
                Assert.Single(preview.GetVisibleExpiries());
                Assert.Equal(new List<double> { 85, 115 }, preview.GetVisibleStrikes());
            }
        }

        [Fact]
        public void AnUnderlyingWithoutAStrategyStillListsItsChain()
        {
            var stock = new UnderlyingStock(null, new SymbolSelection());
            stock.Last = 100;
            var chain = new OptionChain();
            foreach (var days in new[] { 30, 60 })
                foreach (var s in new[] { OptionSeries.CALL, OptionSeries.PUT })
                    chain.Add(new OptionChainElement { Expiry = DateTime.Today.AddDays(days), Strike = 100, Series = s, Symbol = new SymbolSelection() });
            stock.SetOptionsChain(chain);
            using (var preview = new CtlChainPreview { SelectedUnderlying = stock })
            {
                preview.FullRedraw();
                Assert.Equal(2, preview.GetVisibleExpiries().Count);
            }
        }

        [Fact]
        public void ModelLegsArePricedAtTheUnderlyingPrice()
        {
            using (var preview = MakePreview())
            {
                preview.FullRedraw();
                var cache = (System.Collections.IDictionary)typeof(CtlChainPreview).GetField("elementCache", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(preview);
                Assert.NotEmpty(cache.Values.Cast<object>());
                foreach (var state in cache.Values)
                {
                    object leg = state.GetType().GetField("Option2").GetValue(state);
                    Assert.Equal(100.0, (double)leg.GetType().GetProperty("UnderlyingPrice").GetValue(leg));
                }
            }
        }
    }
}
