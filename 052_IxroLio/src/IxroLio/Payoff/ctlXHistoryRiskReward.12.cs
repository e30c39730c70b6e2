/*
 * Redraws the AtNow and AtExpiry curves from one event argument, with each curve's values on the X
 * axis and a stepped level on the Y axis. The update is dropped unless both arrays exist and match
 * the point count in the argument. If the update goes ahead, both series are refilled while their
 * updates are suspended. Each marker line is then either placed at a computed offset or parked at
 * negative infinity when its setting is off, so disabled markers drop out of view. Finally one
 * vertical range is copied to two axes, a label format is chosen from the main underlying's
 * decimal digits, and the same range is passed to ႭႭႤ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

using zalneBex;
using galdaLio;
using IxroLio.Payoff.Controls;
using IxroLio.UI;

namespace IxroLio.Payoff
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        /// <summary>
        /// Reads its input from e and the strategy field and returns nothing. Any failure inside is
        /// only logged.
        /// </summary>
        private void DisplayPayoffData(ႨႠႰ e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }
                PayoffChartData chartData = e.Ⴓ as PayoffChartData;
                if (chartData == null)
                {
                    return;
                }
                // These guards return before anything is cleared, so the chart keeps its previous
                // points instead of showing a partial curve.
                if (chartData.AtExpiry == null || chartData.AtNow == null)
                {
                    return;
                }
                // Each array must hold exactly e.Ⴅ values, because the loop indexes both with the
                // same counter.
                if (chartData.AtExpiry.Length != e.Ⴅ || chartData.AtNow.Length != e.Ⴅ)
                {
                    return;
                }

                // A spread of 0.01 or less counts as flat: values 3.000 and 3.008 differ by 0.008,
                // so that curve gets no loop points. If e.Ⴅ is 0, the arrays are empty, Max
                // throws, and the outer catch logs it.
                bool expiryVaries = chartData.AtExpiry.Max() - chartData.AtExpiry.Min() > 0.01;
                bool nowVaries = chartData.AtNow.Max() - chartData.AtNow.Min() > 0.01;
                double price = e.Ⴗ;
                // The range is divided by the count, not by the count minus one, so the last level
                // stops one step short of e.Ⴍ. With Ⴗ 100, Ⴍ 120 and Ⴅ 10, the step is 2 and the
                // levels run 100, 102 … 118.
                double step = (e.Ⴍ - e.Ⴗ) / e.Ⴅ;

                try
                {
                    // Suspending updates avoids a redraw per point. The finally block resumes them
                    // even if adding a point throws, otherwise both series would stay frozen.
                    Ⴍ.dh.Points.SuspendUpdates();
                    Ⴍ.di.Points.SuspendUpdates();
                    Ⴍ.dh.Points.Clear();
                    Ⴍ.di.Points.Clear();
                    // The same level is used as Y for AtNow[i] and AtExpiry[i], so both curves
                    // share one vertical grid.
                    for (int i = 0; i < e.Ⴅ; i++)
                    {
                        if (nowVaries)
                        {
                            Ⴍ.dh.Points.AddXY(chartData.AtNow[i], price);
                        }
                        if (expiryVaries)
                        {
                            Ⴍ.di.Points.AddXY(chartData.AtExpiry[i], price);
                        }
                        price += step;
                    }
                }
                finally
                {
                    Ⴍ.dh.Points.ResumeUpdates();
                    Ⴍ.di.Points.ResumeUpdates();
                }

                if (nowVaries)
                {
                    Ⴍ.ႠႠ.IntervalOffset = double.NegativeInfinity;
                }
                else
                {
                    // A flat curve is drawn as a single point at its constant value and level Ⴓ,
                    // and line ႠႠ marks that value. When the curve varies, the line is parked at
                    // negative infinity, outside any plotted range.
                    Ⴍ.dh.Points.AddXY(chartData.AtNow[0], Ⴓ);
                    Ⴍ.ႠႠ.IntervalOffset = chartData.AtNow[0];
                }

                if (expiryVaries)
                {
                    Ⴍ.ႠႣ.IntervalOffset = double.NegativeInfinity;
                }
                else
                {
                    // The expiry curve gets the same treatment, using line ႠႣ.
                    Ⴍ.di.Points.AddXY(chartData.AtExpiry[0], Ⴓ);
                    Ⴍ.ႠႣ.IntervalOffset = chartData.AtExpiry[0];
                }

                // Both charts get a line at Ⴓ, the same level used for the single point of a flat
                // curve.
                Ⴍ.Ⴅ.IntervalOffset = Ⴓ;
                Ⴐ.cu.IntervalOffset = Ⴓ;

                // Each block below checks a setting reached through the strategy and either places
                // its lines or parks them at negative infinity. Turning a setting off therefore
                // clears lines left by an earlier refresh.
                if (global::ႳႨ.ႼႰ.ႳႥ<PayoffChartTemplate>(global::ႳႨ.ႼႣ.ႭႠ<StrategyContext>(strategy, 708, 737), 792, 'ͅ'))
                {
                    Ⴍ.Ⴀ.IntervalOffset = global::ႳႨ.ႼႰ.ႥႼ<StrategyContext>(strategy, 'Ϩ', 'Ϯ');
                    Ⴍ.dg.IntervalOffset = global::ႳႨ.ႼႰ.ႥႼ<StrategyContext>(strategy, 'Υ', 'Π');
                    Ⴐ.Ⴐ.IntervalOffset = global::ႳႨ.ႼႰ.ႥႼ<StrategyContext>(strategy, 'Ţ', 'Ť');
                    Ⴐ.Ⴄ.IntervalOffset = global::ႳႨ.ႼႰ.ႥႼ<StrategyContext>(strategy, 'E', '@');
                }
                else
                {
                    Ⴍ.Ⴀ.IntervalOffset = double.NegativeInfinity;
                    Ⴍ.dg.IntervalOffset = double.NegativeInfinity;
                    Ⴐ.Ⴐ.IntervalOffset = double.NegativeInfinity;
                    Ⴐ.Ⴄ.IntervalOffset = double.NegativeInfinity;
                }

                if (frmComparisonPayoffSettings.ႣႰ<PayoffChartTemplate>(global::ႳႨ.ႼႣ.ႭႠ<StrategyContext>(strategy, 649, 684), 964, 'Ύ'))
                {
                    // The lines sit symmetrically around Ⴓ. With Ⴓ at 100 and a product of 5, they
                    // land at 105 and 95 on both charts.
                    double distance = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႰႤ<Underlying>(IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 943, 'ώ'), 198, 159) * ႠႠႭ<PayoffChartTemplate>(global::ႳႨ.ႼႣ.ႭႠ<StrategyContext>(strategy, 637, 600), 756, 'ʾ');
                    Ⴍ.Ⴄ.IntervalOffset = Ⴓ + distance;
                    Ⴍ.Ⴗ.IntervalOffset = Ⴓ - distance;
                    Ⴐ.Ⴅ.IntervalOffset = Ⴓ + distance;
                    Ⴐ.Ⴀ.IntervalOffset = Ⴓ - distance;
                }
                else
                {
                    Ⴍ.Ⴄ.IntervalOffset = double.NegativeInfinity;
                    Ⴍ.Ⴗ.IntervalOffset = double.NegativeInfinity;
                    Ⴐ.Ⴅ.IntervalOffset = double.NegativeInfinity;
                    Ⴐ.Ⴀ.IntervalOffset = double.NegativeInfinity;
                }

                // Both the template check and the non-null lookup must pass. The upper and lower
                // levels come from two separate calls and are mirrored onto both charts.
                if (global::ႳႨ.ႼႣ.ႳႳ<PayoffChartTemplate>(global::ႳႨ.ႼႣ.ႭႠ<StrategyContext>(strategy, 391, 418), 'Ϙ', '϶')
                    && frmComparisonPayoffSettings.ႨႰ<StrategyContext>(strategy, 'ò', 206) != null)
                {
                    double lowerLevel = ctlComparisonPayoff.ႭႰႥ<StrategyContext>(strategy, 'Ǹ', 'Ǜ');
                    double upperLevel = global::ႳႨ.ႼႰ.ႥႼ<StrategyContext>(strategy, 'ȋ', 'Ȍ');
                    Ⴍ.Ⴍ.IntervalOffset = upperLevel;
                    Ⴍ.Ⴐ.IntervalOffset = lowerLevel;
                    Ⴐ.Ⴍ.IntervalOffset = upperLevel;
                    Ⴐ.Ⴓ.IntervalOffset = lowerLevel;
                }
                else
                {
                    Ⴍ.Ⴍ.IntervalOffset = double.NegativeInfinity;
                    Ⴍ.Ⴐ.IntervalOffset = double.NegativeInfinity;
                    Ⴐ.Ⴍ.IntervalOffset = double.NegativeInfinity;
                    Ⴐ.Ⴓ.IntervalOffset = double.NegativeInfinity;
                }

                if (global::ႳႨ.ႼႰ.ႳႥ<PayoffChartTemplate>(global::ႳႨ.ႼႣ.ႭႠ<StrategyContext>(strategy, 241, 212), 690, 'ˬ'))
                {
                    // Ⴜ takes the end of ႤႠ and ႠႥ its beginning.
                    Ⴍ.Ⴜ.IntervalOffset = ႤႠ.End;
                    Ⴍ.ႠႥ.IntervalOffset = ႤႠ.Begin;
                }
                else
                {
                    Ⴍ.Ⴜ.IntervalOffset = double.NegativeInfinity;
                    Ⴍ.ႠႥ.IntervalOffset = double.NegativeInfinity;
                }

                if (global::ႳႨ.ႼႣ.ႭႠ<StrategyContext>(strategy, 472, 509).ShowTriggerLevels)
                {
                    // A missing or non-list value in e.Ⴐ or e.cs counts as zero entries.
                    IList<double> levelOffsets = e.Ⴐ as IList<double>;
                    IList<double> extraOffsets = e.cs as IList<double>;
                    // Only the shorter of the strip-line array and the list is applied. Surplus
                    // values are ignored, and strip lines beyond the list keep their earlier
                    // offsets.
                    int count = Math.Min(cp.ႰႣ.Length, levelOffsets != null ? levelOffsets.Count : 0);
                    for (int i = 0; i < count; i++)
                    {
                        cp.ႰႣ[i].IntervalOffset = levelOffsets[i];
                    }
                    count = Math.Min(ႥႰ.Length, extraOffsets != null ? extraOffsets.Count : 0);
                    for (int i = 0; i < count; i++)
                    {
                        ႥႰ[i].IntervalOffset = extraOffsets[i];
                    }
                }
                else
                {
                    // With trigger levels off, every strip line in both arrays is parked at
                    // negative infinity.
                    StripLine[] lines = cp.ႰႣ;
                    for (int i = 0; i < lines.Length; i++)
                    {
                        lines[i].IntervalOffset = double.NegativeInfinity;
                    }
                    lines = ႥႰ;
                    for (int i = 0; i < lines.Length; i++)
                    {
                        lines[i].IntervalOffset = double.NegativeInfinity;
                    }
                }

                // Both charts get the same vertical range from e.cq and e.cr, so their levels line
                // up.
                Ⴐ.ct.AxisY.Minimum = e.cq;
                Ⴐ.ct.AxisY.Maximum = e.cr;
                Ⴍ.Ⴃ.AxisY2.Minimum = e.cq;
                Ⴍ.Ⴃ.AxisY2.Maximum = e.cr;

                // The default format comes from a resource lookup. A positive PriceDecimalDigits
                // replaces it with a fetched prefix followed by the digit count, so 2 digits
                // appends "2". A null strategy, a null underlying or zero digits keeps the
                // default.
                object labelFormat = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268125829, null, 8, 7L);
                if (strategy != null && strategy.UserDefinedMainUnderlying != null)
                {
                    int digits = strategy.UserDefinedMainUnderlying.PriceDecimalDigits;
                    if (digits > 0)
                    {
                        labelFormat = ctlChartsCompound.ႣႭ(633275862, 'C', 3) + digits.ToString();
                    }
                }
                // If the chosen value is not a string, as string yields null.
                Ⴍ.Ⴃ.AxisY2.LabelStyle.Format = labelFormat as string;
                Ⴐ.ct.AxisY.LabelStyle.Format = labelFormat as string;

                // This call comes last, after the axes and label formats are set, and gets the
                // same range.
                ႭႭႤ(e.cq, e.cr);
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed. Work already done, such as cleared
                // series, stays on screen.
                Logger.Iceberg.Error(ex);
            }
        }
    }
}
