/*
 * Rebuilds the volatility-versus-strike chart for the selected expiry. It picks a limited set of
 * strikes from the main underlying's option chain and looks up the call and put at each strike. It
 * plots call volatilities on series 2 and put volatilities on series 3. It then rebuilds the
 * comparison series and redraws with buffering forced on. While the control is suspended, it also
 * runs the actions queued for painting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using beeHistoricalData;
using zalneBex;

using DataFeed;

namespace App.Charting
{
    partial class ComparisonPart
    {
        protected override void INT_FullRedraw()
        {
            var redrawContext = new ChartRedrawContext();

            if (expirySelection == null)
                return;

            var calculationDate = DateTime.UtcNow;
            // Rounded to the nearest whole day, so an expiry 9.6 days away shows as 10; an expiry
            // already past gives a negative count.
            var days = (int)Math.Round((expirySelection.Expiry - calculationDate).TotalDays);

            chart.Titles[1].Text = $"Volatility vs Strike {days} days";

            if (strategy == null)
                return;

            if (strategy.UserDefinedMainUnderlying != null)
                chart.Titles[2].Text = InstrumentToString(strategy.UserDefinedMainUnderlying);
            else
                chart.Titles[2].Text = string.Empty;

            // The list is cleared before the later guards, so any early return below leaves no
            // strikes.
            strikes.Clear();

            if (strategy == null)
                return;

            if (strategy.UserDefinedMainUnderlying == null)
                return;

            if (strategy.UserDefinedMainUnderlying.OptionChain == null)
                return;

            redrawContext.Offset = GetStrikeOffset(strategy.UserDefinedMainUnderlying, calculationDate, expirySelection.TradingClass, expirySelection.Expiry, GetMinTick(strategy.UserDefinedMainUnderlying));
            // Strikes are ordered by the key ApplyOffset returns for the computed offset, and only
            // the first maxStrikes are kept; the later Sort puts them back in ascending strike
            // order.
            strikes = strategy.UserDefinedMainUnderlying.OptionChain.GetStrikes(expirySelection.TradingClass, expirySelection.Expiry).OrderBy(redrawContext.ApplyOffset).Take(viewState.maxStrikes).ToList();
            strikes.Sort();

            var mainUnderlyingPrice = chart.Series[2];
            var independentUnderlyingPrice = chart.Series[3];

            // A null entry in either series slot fails this type test and stops the redraw before
            // any points are touched.
            if (!(mainUnderlyingPrice is Series))
                return;

            if (!(independentUnderlyingPrice is Series))
                return;

            // Updates are suspended so the chart does not repaint for every point; the finally
            // block resumes them even when the try block returns early because there is no data.
            mainUnderlyingPrice.Points.SuspendUpdates();
            independentUnderlyingPrice.Points.SuspendUpdates();
            try
            {
                mainUnderlyingPrice.Points.Clear();
                independentUnderlyingPrice.Points.Clear();

                var data = new SortedDictionary<double, SortedDictionary<OptionSeries, OptionChainElement>>();
                foreach (var strike in strikes)
                {
                    strategy.UserDefinedMainUnderlying.OptionChain.GetOptions(expirySelection.TradingClass, expirySelection.Expiry, strike, out var call, out var put);

                    var dict = new SortedDictionary<OptionSeries, OptionChainElement>();
                    if (call != null)
                        dict.Add(OptionSeries.CALL, call);
                    if (put != null)
                        dict.Add(OptionSeries.PUT, put);
                    data.Add(strike, dict);
                }

                if (data.Count < 1)
                    return;

                foreach (var item in data)
                {
                    var key = item.Key;
                    var value = item.Value;
                    if (value == null)
                        continue;

                    OptionChainElement o1 = null;
                    OptionChainElement o2 = null;
                    // A strike without a call simply has no CALL entry, and only its put, if any,
                    // is plotted.
                    if (!value.TryGetValue(OptionSeries.CALL, out o1))
                        o1 = null;
                    if (o1 != null)
                    {
                        var strikeVol1 = strategy.UserDefinedMainUnderlying.GetOptionVolatility(OptionSeries.CALL, expirySelection.TradingClass, expirySelection.Expiry, calculationDate, key);

                        // Only volatilities above 0.2 are plotted, so a strike with 0.15 leaves a
                        // gap in the series.
                        if (strikeVol1 > 0.2)
                            mainUnderlyingPrice.Points.AddXY(key, strikeVol1);
                    }

                    if (!value.TryGetValue(OptionSeries.PUT, out o2))
                        o2 = null;
                    if (o2 != null)
                    {
                        var independentUnderlyingPriceVolatility = strategy.UserDefinedMainUnderlying.GetOptionVolatility(OptionSeries.PUT, expirySelection.TradingClass, expirySelection.Expiry, calculationDate, key);

                        if (independentUnderlyingPriceVolatility > 0.2)
                            independentUnderlyingPrice.Points.AddXY(key, independentUnderlyingPriceVolatility);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here is logged rather than thrown, and any points added before it
                // stay on the chart.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                mainUnderlyingPrice.Points.ResumeUpdates();
                independentUnderlyingPrice.Points.ResumeUpdates();
            }

            BuildCompareSeries();

            // The caller's buffer setting is saved and restored so that this redraw alone runs
            // buffered.
            var was = viewState.buffer;
            viewState.buffer = true;
            INT_Redraw();
            viewState.buffer = was;

            // Queued paint actions are run here only when IsSuspended returns true.
            if (!IsSuspended())
                return;

            // The queue is copied and then cleared before running, so actions that enqueue new
            // work leave it for a later pass instead of changing the list being iterated.
            var exec = new List<Action>(viewState.executeOnPaint);
            viewState.executeOnPaint.Clear();
            foreach (var item in exec)
            {
                if (item == null)
                    continue;

                item();
            }
        }
    }
}
