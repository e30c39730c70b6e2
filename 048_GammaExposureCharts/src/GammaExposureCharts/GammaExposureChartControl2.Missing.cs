// Written: two methods of the strikes chart that its pieces call and no file holds, from their callers and the pieces
// beside them.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using IxroLio.GammaExposure.Classes;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl2
    {
        // Stops the calculator: its results no longer reach the view (RefreshChart starts a new one; Dispose ends it).
        private void DetachFromView()
        {
            GammaExposureCalculator loader = viewModel.Loader;
            if (loader == null)
                return;
            loader.Completed -= OnExpiryChanged;
            loader.Dispose();
            viewModel.Loader = null;
        }

        // Plots the exposure by strike the calculator handed over (WndProc, message 1025): it becomes the cache, and each
        // strike's call, put (below the axis), net and running total point is updated or added (UpsertPoint), in
        // ascending strike order as RefreshChartData plots them.
        private void UpdateChart(ConcurrentDictionary<double, GammaExposureData> exposureByStrike)
        {
            if (exposureByStrike == null)
                return;
            exposureCache.Clear();
            foreach (var item in exposureByStrike)
                exposureCache[item.Key] = item.Value;
            SymbolSelection symbol = strategy?.UserDefinedMainUnderlying?.Symbol;
            double cumulative = 0d;
            foreach (var item in exposureCache.OrderBy(kv => kv.Key))
            {
                if (item.Value == null)
                    continue;
                UpsertPoint(chart.Series[0], item.Key, item.Value.Call, symbol);
                UpsertPoint(chart.Series[1], item.Key, -item.Value.Put, symbol);
                UpsertPoint(chart.Series[2], item.Key, item.Value.Net, symbol);
                cumulative += item.Value.Net;
                UpsertPoint(chart.Series[3], item.Key, cumulative, symbol);
            }
            strikeLevels = exposureCache.Keys.OrderBy(k => k).ToList();
            viewModel.ReadySignal?.Set();
        }
    }
}
