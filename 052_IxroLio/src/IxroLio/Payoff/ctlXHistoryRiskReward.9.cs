/*
 * Draws open-interest bars on the chart as horizontal FastLine series, one per dictionary entry,
 * each running from x = 0 to the entry's value at a y level derived from its key. Puts are drawn
 * only for keys at or below Ⴓ, and calls only for keys at or above it. Each new series is added
 * both to ႥႳ.Series and to a per-side list on Ⴐ (cy for puts, cx for calls). The secondary X axis
 * is then sized from the largest value drawn. Any exception is logged and swallowed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;

namespace IxroLio.Payoff
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        private void AddOpenInterestLevels(ConcurrentDictionary<double, double> callOpenInterest, ConcurrentDictionary<double, double> putOpenInterest, double levelValue)
        {
            try
            {
                // Returns early so that a control being torn down is not given new series.
                if (base.IsDisposed || base.Disposing)
                {
                    return;
                }
                if (strategy == null || strategy.PayoffTemplate == null)
                {
                    return;
                }
                // The flag cp.ႳႭ is cleared while ႼႭ.Value is set and ႣႠႳ runs, and set again
                // before ႭႠႨ is called.
                this.cp.ႳႭ = false;
                this.ႼႭ.Value = levelValue;
                global::IxroLio.Payoff.Controls.ctlChartsCompound.ႣႠႳ(this.ႼႭ, 610, 569);
                this.cp.ႳႭ = true;
                this.ႭႠႨ();
                // Base vertical gap that moves each bar away from its key, so with Ⴓ = 100 the gap
                // is 0.566.
                double num = this.Ⴓ * 0.00566;
                // Starts at negative infinity so that any drawn value replaces it; if nothing is
                // drawn it stays infinite.
                double num2 = double.NegativeInfinity;
                IOrderedEnumerable<KeyValuePair<double, double>> enumerable;
                if (putOpenInterest != null)
                {
                    foreach (KeyValuePair<double, double> keyValuePair in System.Linq.Enumerable.OrderBy<KeyValuePair<double, double>, double>(putOpenInterest, e => e.Key))
                    {
                        if (keyValuePair.Key <= this.Ⴓ)
                        {
                            // The put level moves downward by the base gap plus 3.3% of the key's
                            // distance below Ⴓ. With Ⴓ = 100 and key 95, this gives 95 - 0.566 -
                            // 0.165 = 94.269 before ႥႷ is applied.
                            double num3 = keyValuePair.Key - num;
                            double num4 = this.Ⴓ - keyValuePair.Key;
                            num4 *= 0.033;
                            num3 -= num4;
                            num3 = global::ႳႨ.ႼႤ.ႥႷ(global::IxroLio.Payoff.Forms.ctlPayoffTemplateOpenInterest.ႳႣ(global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႰႨ(strategy, 245, '\u0094'), '\u0370', '\u033E'), num3, 228, '\u0091');
                            Series series = new Series();
                            series.ChartArea = this.Ⴐ.ct.Name;
                            series.XAxisType = AxisType.Secondary;
                            series.YAxisType = AxisType.Primary;
                            series.ChartType = SeriesChartType.FastLine;
                            series.BorderColor = global::IxroLio.Payoff.Forms.ctlPortfolioHistoryDataColors.ႣႨ(strategy.PayoffTemplate, '\u0220', 583);
                            series.BorderDashStyle = ChartDashStyle.Solid;
                            series.BorderWidth = 6;
                            series.Color = series.BorderColor;
                            // Two points make one horizontal bar whose length on the secondary
                            // axis equals the entry's value.
                            series.Points.AddXY(0.0, num3);
                            series.Points.AddXY(keyValuePair.Value, num3);
                            // New bars take their visibility from Ⴀ instead of always being shown.
                            series.Enabled = this.Ⴀ;
                            this.ႥႳ.Series.Add(series);
                            this.Ⴐ.cy.Add(series);
                            num2 = Math.Max(num2, keyValuePair.Value);
                        }
                    }
                }
                if (callOpenInterest != null)
                {
                    enumerable = System.Linq.Enumerable.OrderBy<KeyValuePair<double, double>, double>(callOpenInterest, e => e.Key);
                    foreach (KeyValuePair<double, double> keyValuePair2 in enumerable)
                    {
                        if (keyValuePair2.Key >= this.Ⴓ)
                        {
                            // This mirrors the put case upward. With Ⴓ = 100 and key 105, the
                            // level is 105 + 0.566 + 0.165 = 105.731 before ႥႷ.
                            double num5 = keyValuePair2.Key + num;
                            double num6 = keyValuePair2.Key - this.Ⴓ;
                            num6 *= 0.033;
                            num5 += num6;
                            num5 = global::ႳႨ.ႼႤ.ႥႷ(global::IxroLio.Payoff.Forms.ctlPayoffTemplateOpenInterest.ႳႣ(global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႰႨ(strategy, 609, '\u0200'), '\u00DC', '\u0092'), num5, 680, '\u02DD');
                            Series series2 = new Series();
                            series2.ChartArea = this.Ⴐ.ct.Name;
                            series2.XAxisType = AxisType.Secondary;
                            series2.YAxisType = AxisType.Primary;
                            series2.ChartType = SeriesChartType.FastLine;
                            series2.BorderColor = strategy.PayoffTemplate.Crossed_DPD_OI_CallColor;
                            series2.BorderDashStyle = ChartDashStyle.Solid;
                            series2.BorderWidth = 6;
                            series2.Color = series2.BorderColor;
                            series2.Points.AddXY(0.0, num5);
                            series2.Points.AddXY(keyValuePair2.Value, num5);
                            series2.Enabled = this.Ⴀ;
                            this.ႥႳ.Series.Add(series2);
                            this.Ⴐ.cx.Add(series2);
                            num2 = Math.Max(num2, keyValuePair2.Value);
                        }
                    }
                }
                // Infinity remains when both dictionaries are null or no key passes its side's
                // filter.
                if (double.IsInfinity(num2))
                {
                    num2 = 0.0;
                }
                if (double.IsNaN(num2))
                {
                    num2 = 0.0;
                }
                // Only a strictly positive maximum fixes the axis range. For a largest value of
                // 2000, the range is 0 to 3000, which leaves headroom beyond the longest bar.
                if (num2 > double.Epsilon)
                {
                    double num7 = num2 * 1.5;
                    this.Ⴐ.ct.AxisX2.Minimum = 0.0;
                    this.Ⴐ.ct.AxisX2.Maximum = num7;
                }
                else
                {
                    // NaN puts the chart's secondary X axis back on automatic scaling.
                    this.Ⴐ.ct.AxisX2.Minimum = double.NaN;
                    this.Ⴐ.ct.AxisX2.Maximum = double.NaN;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so any series added before the failure remain on the
                // chart.
                global::zalneBex.Logger.Iceberg.Error(ex);
            }
        }
    }
}
