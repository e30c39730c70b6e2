/*
 * Handles mouse movement over the payoff chart in one of two ways. While panning, it shifts the
 * visible x-range by the drag distance, starting from the range captured when the drag began,
 * clamps it to the allowed limits and redraws. Otherwise it converts the mouse pixel to an x value
 * and moves the cursor. It then publishes that value to the info bar under infoBarLock and fills
 * the crosshair with each labelled series' y value at the matching sampled point. The panning
 * branch relies on isPanning, dragStartX and the chart's DragStartMinimum/DragStartMaximum having
 * been set when the drag started.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using galdaLio;

using IxroLio.UI;
using SymbolManagerConnector;

namespace IxroLio.Payoff
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        private void Chart_MouseMove(object sender, MouseEventArgs e)
        {
            double minimum = payoffChart.ViewMinimum;
            double maximum = payoffChart.ViewMaximum;
            // Lets GetXAxisExtent adjust or reject the current view extent; if it fails, nothing
            // is panned or tracked.
            if (!GetXAxisExtent(ref minimum, ref maximum, false))
                return;

            double range = maximum - minimum;

            if (isPanning)
            {
                if (double.IsNaN(payoffChart.DragStartMinimum) || double.IsNaN(payoffChart.DragStartMaximum))
                    return;
                // The drag-start bounds must be real and positive; NaN or non-positive values
                // abort the pan.
                if (payoffChart.DragStartMinimum < double.Epsilon || payoffChart.DragStartMaximum < double.Epsilon)
                    return;

                // Panning works from the range at drag start, not the current view, so repeated
                // moves during one drag do not accumulate drift.
                range = payoffChart.DragStartMaximum - payoffChart.DragStartMinimum;
                if (range < double.Epsilon)
                    return;

                // The pixel offset becomes a fraction of the client width; e.g. a 100 px drag
                // right on a 1000 px chart with range 20 gives ratio 0.1 and moves the minimum
                // down by 2, so the content follows the mouse.
                double deltaX = e.X - dragStartX;
                double ratio = deltaX / payoffChart.Chart.ClientSize.Width;

                minimum = payoffChart.DragStartMinimum - ratio * range;
                if (minimum < 1e-10)
                    minimum = 1e-10;
                if (minimum < lowerLimit)
                    minimum = lowerLimit;

                // The maximum is rebuilt from the clamped minimum to keep the range width, then
                // capped at upperLimit, which can narrow the view near that limit.
                maximum = minimum + range;
                if (maximum > upperLimit)
                    maximum = upperLimit;

                payoffChart.ViewMinimum = minimum;
                payoffChart.ViewMaximum = maximum;

                // The axis and redraw are only touched when the clamped view still has a positive
                // width.
                if (maximum - minimum > 1e-10)
                {
                    payoffChart.Chart.ChartAreas[0].AxisX.Minimum = minimum;
                    payoffChart.Chart.ChartAreas[0].AxisX.Maximum = maximum;
                    INT_FullRedraw();
                }
                return;
            }

            double cursorValue = double.NaN;
            ChartArea area = payoffChart.Chart.ChartAreas[0];
            // Position is a percentage of the chart client area and InnerPlotPosition is a
            // percentage of the chart area. With a client width of 1000, Position X=5 and
            // Width=90, and inner X=10 and Width=80, the plot starts at 50+90=140 px and is 720 px
            // wide.
            double areaLeft = area.Position.X * payoffChart.Chart.ClientSize.Width / 100d;
            double areaWidth = area.Position.Width * payoffChart.Chart.ClientSize.Width / 100d;
            double plotLeft = area.InnerPlotPosition.X * areaWidth / 100d;
            double plotWidth = area.InnerPlotPosition.Width * areaWidth / 100d;

            double plotX = e.X - areaLeft - plotLeft;
            if (plotX < 0d || plotX >= plotWidth)
                return;

            // This maps linearly across the plot: with the numbers above, e.X=500 gives plotX=360,
            // which is half the width, so cursorValue is minimum + range/2.
            cursorValue = plotX * range / plotWidth + minimum;
            if (cursorValue < minimum || cursorValue > maximum)
                return;

            SetCursorX(e.X);
            SetCursorY(e.Y);

            if (HasInfoBar)
            {
                lock (infoBarLock)
                {
                    // The value is written under the lock and then the event is signalled, so a
                    // waiting info-bar reader sees the new value; the dictionary counts pending
                    // requests for this control.
                    infoBarValue = cursorValue;
                }
                infoBarEvent.Set();
                infoBarRequests.AddOrUpdate(this, 1, (control, count) => count + 1);
            }

            if (!HasCrosshair)
                return;

            // This assumes the series are sampled at 250 steps across the view; e.g. 90..110 gives
            // step 0.08, and a cursor at 100 gives index 125. A cursor exactly at the maximum
            // gives 250 and is rejected.
            double step = (maximum - minimum) / 250d;
            int pointIndex = (int)Math.Round((cursorValue - minimum) / step, 0);
            if (pointIndex < 0 || pointIndex >= 250)
                return;

            payoffChart.CrossHair.Clear();
            // int.MinValue marks "not chosen yet". The precision comes first from the exchange
            // currency, then from the symbol's currency, then from the security, and falls back to
            // 2.
            int digits = int.MinValue;

            if (strategy != null)
            {
                if (strategy.ExchangeInfo != null && strategy.ExchangeInfo.Mode != StrategyMonetaryExchangeMode.DontExchange)
                {
                    var exchangeCurrency = Connection.currencies.Select(pair => pair.Value).Where(IsExchangeCurrency).FirstOrDefault();
                    if (exchangeCurrency != null)
                        digits = exchangeCurrency.Digits;
                }

                if (strategy.Security != null)
                {
                    if (digits == int.MinValue && strategy.Security.SymbolSelection != null)
                    {
                        CurrencyDescription symbolCurrency;
                        if (!Connection.currencies.TryGetValue(strategy.Security.SymbolSelection.CurrencyID, out symbolCurrency))
                            symbolCurrency = null;
                        if (symbolCurrency != null)
                            digits = symbolCurrency.Digits;
                    }

                    if (digits == int.MinValue)
                        digits = strategy.Security.Digits;

                    payoffChart.CrossHair.AddOrUpdate("Strategy", strategy.Template.Color, cursorValue, strategy.Security.Digits);
                }
            }

            if (digits == int.MinValue)
                digits = 2;

            foreach (Series series in payoffChart.Chart.Series)
            {
                if (!series.Enabled)
                    continue;

                // Series tagged with a Security are labelled by that security's name and colour
                // and skip the fixed labels below.
                var security = series.Tag as Security;
                if (security != null)
                {
                    if (series.Points.Count > pointIndex)
                        payoffChart.CrossHair.AddOrUpdate(security.Name, security.Color, series.Points[pointIndex].YValues[0], digits);
                    continue;
                }

                // Each later match overwrites the label, and the greek label, when it applies,
                // wins over all of them.
                string label = string.Empty;
                if (series == referenceSeries)
                    label = "Reference";
                if (series == payoffChart.ExpirySeries)
                    label = "Expiry";
                if (series == payoffChart.TodaySeries)
                    label = "Today";
                if (series == payoffChart.TargetDate1Series)
                    label = "Target date 1";
                if (series == montecarloSeries)
                    label = "Montecarlo";
                if (series == payoffChart.TargetDate2Series)
                    label = "Target date 2";
                if (series == payoffChart.TargetDate3Series)
                    label = "Target date 3";
                if (series == payoffChart.TargetDate4Series)
                    label = "Target date 4";
                if (series == payoffChart.BreakEvenSeries)
                    label = "Break even";

                // The greek label names the strategy currency, or the exchange currency when
                // exchange info is present.
                if (series == greekSeries)
                {
                    string currencyName = strategy.CurrencyName;
                    if (strategy.ExchangeInfo != null)
                        currencyName = strategy.ExchangeInfo.CurrencyName;

                    switch (greekProperty)
                    {
                        case StrategyContext.Properties.Delta:
                            label = string.Format("Delta ({0})", currencyName);
                            break;
                        case StrategyContext.Properties.Gamma:
                            label = string.Format("Gamma ({0})", currencyName);
                            break;
                        case StrategyContext.Properties.Theta:
                            label = string.Format("Theta ({0})", currencyName);
                            break;
                        case StrategyContext.Properties.Vega:
                            label = string.Format("Vega ({0})", currencyName);
                            break;
                        case StrategyContext.Properties.Rho:
                            label = string.Format("Rho ({0})", currencyName);
                            break;
                    }
                }

                // Series matching none of the known roles are left out of the crosshair.
                if (string.IsNullOrEmpty(label))
                    continue;

                if (series.Points.Count > pointIndex)
                    payoffChart.CrossHair.AddOrUpdate(label, series.BorderColor, series.Points[pointIndex].YValues[0], digits);
            }

            // Forces an immediate repaint so the crosshair and cursor track the mouse without
            // waiting for the next paint cycle.
            payoffChart.Chart.Update();
        }
    }
}
