using System;
using System.Collections.Generic;
using System.Linq;
using App.Charting;
using DataFeed;
using lorriTix;
using Xunit;

namespace Tests.PairScanResultGrid
{
    // 024_lorriTix: the scanner's result grid. The pairs a scan adds (AddResult) are filtered by the grid's own filter run
    // (SetFilters -> CalculateFilters -> Filters.Calculate -> OnFiltered), and GetPairs, which the main ribbon's
    // export-to-monitor button reads, hands on the pairs the grid then lists.
    public class ResultGridTests
    {
        static ChartFeedSubscriber Leg(string symbol, double[] closes)
        {
            var selection = new ChartSelection { SymbolSelection = new SymbolSelection { Symbol = symbol }, Periodicity = Periodicity.Daily, Interval = 1 };
            var serie = new BarSerie(closes.Select((c, i) => new Bar(new DateTime(2024, 1, 1).AddDays(i), c, c, c, c, 100)).ToList());
            return new ChartFeedSubscriber(null, selection, serie);
        }

        [Fact]
        public void FilteredResultGridHandsOnOnlyThePairItsRuleKeeps()
        {
            var rnd = new Random(11);
            int n = 400;
            double[] a = new double[n], b = new double[n], c = new double[n];
            double noise = 0, wb = 50, wc = 50;
            for (int i = 0; i < n; i++)
            {
                wb += rnd.NextDouble() - 0.5;
                wc += rnd.NextDouble() - 0.45;
                noise = 0.5 * noise + (rnd.NextDouble() - 0.5);
                b[i] = wb; c[i] = wc; a[i] = 3 * wb + noise;    // a = 3 b + a stationary spread; c walks on its own
            }

            var legs = new[] { Leg("AAA", a), Leg("BBB", b), Leg("CCC", c), Leg("BBB", b) };
            var cointegrated = new CointegrationPair(legs[0], legs[1], null);
            var independent = new CointegrationPair(legs[2], legs[3], null);
            var result = new ctlCointegrationResult(0.5, 100, 200);
            try
            {
                Assert.True(cointegrated.FullRecalc());
                Assert.True(independent.FullRecalc());
                result.AddResult(independent);
                result.AddResult(cointegrated);
                Assert.Equal(2, result.GetPairs().Count);

                var scan = new Filters();
                scan.AddFilter(new TFilterElement { columnID = TGridColumns.COINTEGRATION, oper = TFilterOperator.GREATER_OR_EQUAL, value = 0.05 });
                result.SetFilters(scan, true);

                Assert.Same(cointegrated, Assert.Single(result.GetPairs()));
            }
            finally
            {
                result.Dispose();
                cointegrated.Dispose();
                independent.Dispose();
                foreach (var leg in legs) leg.Dispose();
            }
        }
        // 024_lorriTix: the monitor's pair settings (App.Charting.StrategySnapshot) read a pair's actions and write the edit back
        // by the monitor's mode: in real-market mode enabling real trading forces the pair active and an infinite stop loss is
        // stored as unset; in simulation mode real trading is switched off and the edited active flag stands.
        [Fact]
        public void PairSettingsApplyByMonitorMode()
        {
            var rnd = new Random(3);
            double[] a = new double[120], b = new double[120];
            for (int i = 0; i < a.Length; i++) { b[i] = 20 + rnd.NextDouble(); a[i] = 2 * b[i] + rnd.NextDouble(); }
            var legs = new[] { Leg("AAA", a), Leg("BBB", b) };
            var pair = new CointegrationPair(legs[0], legs[1], null);
            try
            {
                Assert.NotNull(pair.AssetsActions);
                var settings = new App.Charting.StrategySnapshot(ref pair);
                settings.Active = false;
                settings.RealMarketEnabled = true;
                settings.BuyLevel = -1.5;
                settings.StopLoss = double.PositiveInfinity;
                settings.ApplySettings(pair, App.Charting.CointegrationMonitorForm.MonitorState.RealMarket);
                Assert.True(pair.RealMarketEnabled);
                Assert.True(pair.AssetsActions.Active);
                Assert.Equal(-1.5, pair.AssetsActions.BuyLevel);
                Assert.True(double.IsNaN(pair.AssetsActions.StopLoss));

                settings.ApplySettings(pair, App.Charting.CointegrationMonitorForm.MonitorState.Simulated);
                Assert.False(pair.RealMarketEnabled);
                Assert.False(pair.AssetsActions.Active);
            }
            finally
            {
                pair.Dispose();
                foreach (var leg in legs) leg.Dispose();
            }
        }
    }
}
