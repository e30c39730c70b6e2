/*
 * Sets the skew chart's horizontal range from the calculator's lowest and highest strikes, widened
 * to the status put and call strikes and pushed out to the next listed strike beyond each side, or
 * returns it to automatic scaling when no valid bounds exist. RefreshSkewCharts reads
 * skewCalculator, skewnessStatus, strategy and Selection and stores the CalculateMeanDifference
 * result in lastSkewness, while ClearAxisLimits resets the vertical axes when TryRefreshChart
 * returns false.
 */
using System;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using galdaLio;
using DataFeed;
using IxroLio.Tools;
using IxroLio.UI;
using galdaLio.Strategies;
using IxroLio.Volatility.Controls.Views;
using zalneBex;
using Axis = System.Windows.Forms.DataVisualization.Charting.Axis;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlSkewness
    {
         private void RefreshSkewCharts()
        {
            try
            {
                var lower = double.NaN;
                var upper = double.NaN;
               if (skewCalculator != null)
                {
                    upper = skewCalculator.HighestStrike;
                    lower = skewCalculator.LowestStrike;
                }

                // Both bounds must be positive and ordered; NaN fails every comparison, so a
                // missing calculator takes the else branch.
                if (lower > 0 && upper > 0 && lower < upper)
                {
                    if (skewnessStatus != null)
                    {
                        lower = Math.Min(lower, skewnessStatus.PutStrike);
                        upper = Math.Max(upper, skewnessStatus.CallStrike);
                    }

                    if (strategy != null && strategy.MainUnderlying != null && strategy.MainUnderlying.OptionsChain != null && Selection != null)
                    {
                        var strikes = strategy.MainUnderlying.OptionsChain.GetStrikes(Selection.TradingClass, Selection.Expiry);
                        if (strikes.Any())
                        {
                            lastSkewness = CalculateMeanDifference(strikes);

                            // Picks the largest listed strike below lower; LastOrDefault yields 0
                            // when there is none, which the check rejects, so lower moves down by
                            // lastSkewness instead, e.g. lower 100 with strikes 90 and 95 becomes
                            // 95.
                            var maximum = strikes.Where(e => e < lower).OrderBy(e => e).LastOrDefault();
                            if (maximum > 0 && maximum < lower)
                                lower = maximum;
                            else if (lastSkewness > 0)
                                lower = lower - lastSkewness;

                            // Mirrors the lower side: the smallest strike above upper, or else
                            // upper plus lastSkewness when that is positive.
                            var minimum = strikes.Where(e => e > upper).OrderBy(e => e).FirstOrDefault();
                            if (minimum > 0 && minimum > upper)
                                upper = minimum;
                            else if (lastSkewness > 0)
                                upper = upper + lastSkewness;
                        }
                    }

                    // Primary and secondary X axes get the same range so their series line up.
                    ChartArea area = simplifiedView.ChartControl.ChartAreas[0];
                    area.AxisX.Minimum = lower;
                    area.AxisX.Maximum = upper;
                    area.AxisX2.Minimum = lower;
                    area.AxisX2.Maximum = upper;
                }
                else
                {
                    // NaN limits restore automatic scaling.
                    ChartArea area = simplifiedView.ChartControl.ChartAreas[0];
                    area.AxisX.Minimum = double.NaN;
                    area.AxisX.Maximum = double.NaN;
                    area.AxisX2.Minimum = double.NaN;
                    area.AxisX2.Maximum = double.NaN;
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so the axes keep whatever limits were already
                // set.
                Logger.Iceberg.Error(e);
            }
        }

         private void ClearAxisLimits()
        {
            // Vertical limits revert to automatic only when TryRefreshChart returns false.
            if (!TryRefreshChart())
            {
                simplifiedView.ChartControl.ChartAreas[0].AxisY.Minimum = double.NaN;
                simplifiedView.ChartControl.ChartAreas[0].AxisY.Maximum = double.NaN;
                simplifiedView.ChartControl.ChartAreas[0].AxisY2.Minimum = double.NaN;
                simplifiedView.ChartControl.ChartAreas[0].AxisY2.Maximum = double.NaN;
            }
        }
    }
}
