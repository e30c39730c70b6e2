/*
 * Fills a price chart from the bar arrays returned by cp.Ⴗ.GetArrays, then derives view ranges
 * from the same arrays. UpdateResults rejects empty or mismatched arrays and clears both point
 * collections of Ⴐ. It then plots either candles on Ⴐ.cv or a close-price line on Ⴐ.cw, leaving
 * the last plotted close in Ⴓ. Finally it sets the X axis to the last cp.Ⴄ bars and stores two
 * high/low ranges, one for that window in ႤႭ and one for the excursion window in ႤႠ.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.GraphicsCore;
using IxroLio.UI;

namespace IxroLio.Payoff
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        private void UpdateResults()
        {
            if (cp.Ⴗ == null || cp.Ⴗ.Count < 1)
                return;
            Ⴐ.dc.Text = strategy.Security.Symbol;

            double[] dates = null;
            double[] open = null;
            double[] high = null;
            double[] low = null;
            double[] close = null;
            double[] volume = null;
            cp.Ⴗ.GetArrays(-1, ref dates, ref open, ref high, ref low, ref close, ref volume);
            if (dates == null || open == null || high == null || low == null || close == null)
                return;
            var l = dates.Length;
            // All five price arrays must share one length, because the loops below index them
            // together by bar number.
            if (l < 1 || l != open.Length || l != high.Length || l != low.Length || l != close.Length)
                return;

            try
            {
                // The finally block resumes updates even if adding a point throws, so the chart is
                // never left suspended.
                Ⴐ.cv.Points.SuspendUpdates();
                Ⴐ.cw.Points.SuspendUpdates();
                Ⴐ.cv.Points.Clear();
                Ⴐ.cw.Points.Clear();
                // NaN stands for no close yet; with at least one bar, the loop below always
                // overwrites it.
                Ⴓ = double.NaN;

                // Bars that carry a single price are drawn as a line instead of candles
                bool closeOnly = true;
                // The scan stops at the first bar whose high, low or open differs from its close,
                // so a single such bar switches the whole chart to candles.
                for (int i = 0; i < l; i++)
                {
                    if (Math.Abs(high[i] - close[i]) > double.Epsilon)
                    {
                        closeOnly = false;
                        break;
                    }
                    if (Math.Abs(low[i] - close[i]) > double.Epsilon)
                    {
                        closeOnly = false;
                        break;
                    }
                    if (Math.Abs(open[i] - close[i]) > double.Epsilon)
                    {
                        closeOnly = false;
                        break;
                    }
                }

                for (var i = 0; i < l; i++)
                {
                    if (closeOnly)
                    {
                        var dp = close[i];
                        // X is the bar index rather than the date, so points are evenly spaced
                        // whatever the dates are; the date appears only in the tooltip.
                        var ix = Ⴐ.cw.Points.AddXY(i, dp);
                        if (ix >= 0)
                        {
                            var dataPoint = Ⴐ.cw.Points[ix];
                            if (dataPoint != null)
                                dataPoint.ToolTip = new DateTime((long)dates[i]).ToString(Ⴐ.ct.AxisX.LabelStyle.Format);
                        }
                        Ⴓ = dp;
                    }
                    else
                    {
                        var barOpen = open[i];
                        var barClose = close[i];
                        var n = Ⴐ.cv.Points.AddXY((object)i, high[i], low[i], barOpen, barClose);
                        if (n >= 0)
                        {
                            var dataPoint = Ⴐ.cv.Points[n];
                            if (dataPoint != null)
                            {
                                dataPoint.ToolTip = new DateTime((long)dates[i]).ToString(Ⴐ.ct.AxisX.LabelStyle.Format);
                                // A close equal to the open counts as down and gets cp.ႳႳ.
                                if (barClose > barOpen)
                                    dataPoint.Color = cp.ႳႣ;
                                else
                                    dataPoint.Color = cp.ႳႳ;
                                dataPoint.BorderColor = dataPoint.Color;
                            }
                        }
                        Ⴓ = barClose;
                    }
                }
            }
            finally
            {
                Ⴐ.cv.Points.ResumeUpdates();
                Ⴐ.cw.Points.ResumeUpdates();
            }

            // When ႰႣ is set the window is a fixed 75 bars; otherwise it is cp.Ⴅ capped at the bar
            // count.
            if (ႰႣ)
                cp.Ⴄ = 75;
            else
                cp.Ⴄ = Math.Min(l, cp.Ⴅ);

            // Example: with 200 bars and a 75-bar window, fromday is 125 and the axis spans 125 to
            // 200; with only 50 bars, -25 is clamped to 0.
            var fromday = l - cp.Ⴄ;
            if (fromday < 0)
                fromday = 0;

            var min = double.PositiveInfinity;
            var max = double.NegativeInfinity;
            for (var ix = fromday; ix < l; ix++)
            {
                max = Math.Max(max, high[ix]);
                min = Math.Min(min, low[ix]);
            }
            Ⴐ.ct.AxisX.Minimum = fromday;
            Ⴐ.ct.AxisX.Maximum = l;
            ႤႭ = new NRange1DD(min, max);

            var lastDay = l - 1;
            var excursionStart = lastDay - strategy.PayoffTemplate.UnderlyingExcursionDays;
            if (excursionStart < 0)
                excursionStart = 0;

            min = double.PositiveInfinity;
            max = double.NegativeInfinity;
            // The loop stops before lastDay, so the newest bar is excluded. With 200 bars and 20
            // excursion days it covers bars 179 to 198; with 0 days it never runs and the range
            // stays positive to negative infinity.
            for (var ix = excursionStart; ix < lastDay; ix++)
            {
                max = Math.Max(max, high[ix]);
                min = Math.Min(min, low[ix]);
            }
            ႤႠ = new NRange1DD(min, max);
        }
    }
}
