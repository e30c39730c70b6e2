using System;
using System.Linq;
using System.Windows.Forms;
using ButtonX = DevComponents.DotNetBar.ButtonX;
using DevComponents.Editors;
using App.Charting;
using DataFeed;
using lorriTix;
using Xunit;

namespace Tests.PairPositionAndActions
{
    // 024_lorriTix: a pair position's P&L. Simulated legs (Cointegration.PairOrder.Submit) fill at their price and recalculate the
    // pair's position on their side (PairSpread, the AssetsActions' TradesA): the open amount and its average entry, the profit of
    // the part closed, and the open part valued at the symbol's current tick.
    public class PairPositionTests
    {
        static ChartFeedSubscriber Leg(string symbol, double[] closes)
        {
            var selection = new ChartSelection { SymbolSelection = new SymbolSelection { Symbol = symbol }, Periodicity = Periodicity.Daily, Interval = 1 };
            var serie = new BarSerie(closes.Select((c, i) => new Bar(new DateTime(2024, 1, 1).AddDays(i), c, c, c, c, 100)).ToList());
            return new ChartFeedSubscriber(null, selection, serie);
        }

        [Fact]
        public void FilledLegsGiveThePositionItsAverageRealizedAndOpenProfit()
        {
            var rnd = new Random(5);
            double[] a = new double[120], b = new double[120];
            for (int i = 0; i < a.Length; i++) { b[i] = 20 + rnd.NextDouble(); a[i] = 2 * b[i] + rnd.NextDouble(); }
            var legs = new[] { Leg("M22PNLA", a), Leg("M22PNLB", b) };
            var pair = new CointegrationPair(legs[0], legs[1], null);
            try
            {
                PairSpread position = pair.AssetsActions.TradesA;
                var buy = new Cointegration.PairOrder(pair, AssetSide.AssetA, position, 10, TradeLimitPrice.Last, 100);
                position.AddLeg(buy);
                Assert.True(buy.Submit());
                var sell = new Cointegration.PairOrder(pair, AssetSide.AssetA, position, -4, TradeLimitPrice.Last, 110);
                position.AddLeg(sell);
                Assert.True(sell.Submit());

                Assert.Equal(6, position.Gain(), 9);        // 10 bought, 4 sold
                Assert.Equal(100, position.Notional(), 9);  // a reduction keeps the entry average
                Assert.Equal(40, position.Mean(), 9);       // 4 closed 10 above the entry

                TickCache.ProcessTick(new Tick(pair.AssetASymbol, 105, DateTime.Now, 1, 0, 0, 0, 0));
                position.Recalculate();
                Assert.Equal(30, position.UnrealizedPnl(), 9);   // 6 open, 5 above the entry
            }
            finally
            {
                pair.Dispose();
                foreach (var leg in legs) leg.Dispose();
            }
        }

        // 024_lorriTix: the pair's actions editor that the spread view opens (ctlSpreadViewControl, SpreadGridViews.PairSettingsForm)
        // shows the pair's levels and writes the edited ones back to the pair's actions on OK.
        [Fact]
        public void ActionsEditorShowsThePairLevelsAndWritesTheEditBackOnOk()
        {
            var rnd = new Random(9);
            double[] a = new double[120], b = new double[120];
            for (int i = 0; i < a.Length; i++) { b[i] = 20 + rnd.NextDouble(); a[i] = 2 * b[i] + rnd.NextDouble(); }
            var legs = new[] { Leg("M22EDA", a), Leg("M22EDB", b) };
            var pair = new CointegrationPair(legs[0], legs[1], null);
            try
            {
                pair.AssetsActions.BuyLevel = -2;
                pair.AssetsActions.SellLevel = 2;
                using (var form = new SpreadGridViews.PairSettingsForm(pair))
                {
                    form.Show();
                    var buy = (DoubleInput)form.Controls.Find("inputBuyLevel", true).Single();
                    var sell = (DoubleInput)form.Controls.Find("inputSellLevel", true).Single();
                    Assert.Equal(-2, buy.Value);
                    Assert.Equal(2, sell.Value);

                    buy.Value = -1.5;
                    Assert.Equal(-2, pair.AssetsActions.BuyLevel);
                    ((ButtonX)form.Controls.Find("btnOk", true).Single()).PerformClick();

                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    Assert.Equal(-1.5, pair.AssetsActions.BuyLevel);
                    Assert.Equal(2, pair.AssetsActions.SellLevel);
                }
            }
            finally
            {
                pair.Dispose();
                foreach (var leg in legs) leg.Dispose();
            }
        }
    }
}
