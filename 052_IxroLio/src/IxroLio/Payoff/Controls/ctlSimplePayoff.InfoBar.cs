/*
 * Computes the summary figures and colours for the simple payoff chart's info bar and hands them
 * to the window. CalculateInfoBar reads the chart's current price under syncRoot, fills a
 * PayoffState2 with the price change against the underlying's net price, series metrics, curve
 * lookups and colours, and stores it in sharedState before posting a window message. isRunning is
 * false while that work runs and is set back to true in every case. FlatLine, GetValueFromCurve
 * and ColorForValue are static helpers. CanDrawDPDForecast is a separate gate over strategy,
 * template and underlying state.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using IxroLio.Payoff.Forms;
using IxroLio.UI;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        /// <summary>
        /// Flattens a series whose spread is under two ticks onto its minimum. For example, with
        /// tick 0.01 and points {1.000, 1.015}, if GetAbsoluteValue of 0.015 stays below 0.02, both
        /// become 1.000. The array is changed in place, and null or empty input is left alone.
        /// </summary>
        protected static void FlatLine(ref double[] points, double tick)
        {
            if (points == null)
            {
                return;
            }
            int length = points.Length;
            if (length < 1)
            {
                return;
            }
            double num = points.Max();
            double num2 = points.Min();
            if (ctlXHistoryRiskReward.InfoBarData.GetAbsoluteValue(num - num2, 418, 480) < 2.0 * tick)
            {
                for (int i = 0; i < length; i++)
                {
                    points[i] = num2;
                }
            }
        }
        protected void CalculateInfoBar()
        {
            try
            {
                // Two separate disposal checks on this control; if either reports disposed,
                // nothing is computed, though finally still resets isRunning.
                if (ctlPayoffTemplateOpenInterest.IsControlDisposed<Control>(this, 908, 'ν') || ctlPayoffTemplateOpenInterest.IsControlDisposed<Control>(this, 161, '\u0091'))
                {
                    return;
                }
                this.isRunning.Value = false;
                PayoffChartTemplate template = base.strategy == null ? null : ctlComparisonPayoff.GetPayoffTemplate<StrategyContext>(base.strategy, 911, 'Θ');
                ctlSimplePayoff.PayoffState2 infoBarData = new ctlSimplePayoff.PayoffState2
                {
                    InfoBar = template == null ? default(PayoffChartTemplate.InfoBarData) : ctlPortfolioHistoryDataColors.GetInfoBarData<PayoffChartTemplate>(template, 'ͯ', 'ͣ')
                };
                // The current price is read under syncRoot, so the read does not interleave with
                // other code that locks the same object.
                lock (this.syncRoot)
                {
                    infoBarData.Spacing = this.chartView.CurrentPrice;
                }
                // An undefined price, missing strategy or missing chart data returns before
                // anything is stored, so sharedState keeps its previous contents.
                if (global::Support.ColorSettingsPanel.IsUndefinedValue(infoBarData.Spacing, 'ʌ', 740))
                    return;
                if (base.strategy == null)
                    return;
                if (this.ChartData == null)
                    return;
                infoBarData.IsVisible = ctlXHistoryRiskReward.InfoBarData.GetAbsoluteValue(global::Support.PayoffTemplateSettings.GetDownsideBreakEven<StrategyContext>(base.strategy, 'Ȉ', 'Ȼ'), 28, 94) > double.Epsilon;
                DateTime theoreticalDate = this.ChartData.Expiry;
                // Falls back to the strategy's analysis date when the chart expiry is unset or has
                // a year before 1970.
                if (theoreticalDate == DateTime.MinValue || global::Support.PayoffSettingsControl2.GetYear(ref theoreticalDate, 710, 671) < 1970)
                {
                    theoreticalDate = global::Support.PayoffSettingsControl.GetAnalysisDate<StrategyContext>(base.strategy, '\f', 100);
                }
                DateTime theoreticalTargetdDate = this.ChartData.Start;
                // The start date gets the same check and falls back to GetTimestamp.
                if (theoreticalTargetdDate == DateTime.MinValue || global::Support.PayoffSettingsControl2.GetYear(ref theoreticalTargetdDate, 92, 5) < 1970)
                {
                    theoreticalTargetdDate = ctlPayoffTemplateGammaExposure.GetTimestamp('Ϫ', 'Ϊ');
                }
                Security security = ctlXHistoryRiskReward.GetUnderlying<StrategyContext>(base.strategy, 729, 648);
                // Only an Underlying yields a percentage change; for any other security, Opacity
                // stays at PayoffState2's initial value.
                if (security is Underlying)
                {
                    // The price is rounded through the security's data feed only when
                    // SymbolSelectionsDiffer returns true and a feed exists.
                    if (global::Support.PayoffColorSettingsPanel.SymbolSelectionsDiffer<SymbolSelection, SymbolSelection>(global::Support.PayoffSettingsControl.ToSymbolSelection<Security>(security as Underlying, 'Ϥ', 990), null, '̟', 863))
                    {
                        if (IxroLio.Payoff.Forms.frmPayoffTemplateSettings.GetSecurityDataFeed<Security>(security as Underlying, 'ĩ', 'Ğ') != null)
                        {
                            infoBarData.Spacing = IxroLio.Payoff.Forms.frmPayoffTemplateSettings.GetSecurityDataFeed<Security>((Underlying)security, 'Ŋ', 'Ž').RoundTick(global::Support.PayoffSettingsControl.ToSymbolSelection<Security>(security as Underlying, 'Ǘ', 493), infoBarData.Spacing);
                        }
                    }
                    double num = global::Support.ColorSettingsPanel.GetUnderlyingNetPrice<Underlying>(security as Underlying, theoreticalTargetdDate, theoreticalDate, global::Support.PayoffTemplateControl.GetProfitLossValue<Security>((Underlying)security, DataFeed.ProfitLossPrice.MARKET, 810, 768), 198, 210);
                    // Guards the division below; a net price of zero or less skips the change.
                    if (num > double.Epsilon)
                    {
                        double num2 = infoBarData.Spacing - num;
                        // Percentage change of the price against the net price, e.g. price 105 and
                        // net 100 give (105 - 100) * 100 / 100 = 5.0.
                        infoBarData.Opacity = num2 * 100.0 / num;
                    }
                }
                // The metrics below run only when the template supplied non-default info bar data.
                // Otherwise Width, Priority, Index, Offset, MaxValue and MinValue are left as
                // initialised.
                if (infoBarData.InfoBar != default(PayoffChartTemplate.InfoBarData))
                {
                    infoBarData.Width = ComputeSeriesMetric((security as Underlying) != null ? global::Support.PayoffColorSettingsPanel.GetHistoricalBars<Underlying>(security as Underlying, 680, 675) : null, infoBarData.Opacity, theoreticalTargetdDate, theoreticalDate, out infoBarData.Priority);
                    // Count of the underlying's historical bars, 0 when the security is not an
                    // Underlying or has no historical data.
                    infoBarData.Index = (security is Underlying ? ((BarSerieInterface)((Underlying)security).HistoricalData)?.Count : null).GetValueOrDefault();
                    infoBarData.Offset = IVAdjustedByTimeToExpiration(this.Strategy, infoBarData.Spacing);
                    double num3 = this.ChartData.GetPayment();
                    double num4 = this.ChartData.GetDetailAmount();
                    Array samples = this.ChartData.Samples;
                    Array grid = this.ChartData.Grid;
                    // Samples is cast directly, so an array that is not double[] throws and is
                    // handled by the catch. Grid uses as, so such an array becomes null and its
                    // lookup returns 0.0.
                    infoBarData.MaxValue = GetValueFromCurve(infoBarData.Spacing, num3, num4, (double[])samples);
                    infoBarData.MinValue = GetValueFromCurve(infoBarData.Spacing, num3, num4, grid as double[]);
                }
                infoBarData.TextColor = ColorForValue(infoBarData.Opacity);
                infoBarData.FillColor = ColorForValue(infoBarData.MaxValue);
                infoBarData.LineColor = ColorForValue(infoBarData.MinValue);
                // The state must be stored before the post so that whatever handles message 1025
                // finds the new values.
                this.sharedState.Set(infoBarData);
                UIExtensions.PostMessage(HWND, 1025U, IntPtr.Zero, IntPtr.Zero);
            }
            catch (Exception value)
            {
                // Failures are only logged and the state is not published; finally still marks
                // isRunning true.
                Logger.Iceberg.Error(value);
            }
            finally
            {
                this.isRunning.Value = true;
            }
        }
        /// <summary>
        /// Maps a value to a colour. An undefined value or a sign other than -1 or 1 gives
        /// profitColor, a sign of -1 gives lossColor, and a sign of 1 gives ColorGrid.
        /// </summary>
        private static Color ColorForValue(double value)
        {
            if (global::Support.ColorSettingsPanel.IsUndefinedValue(value, 'Ƕ', 414))
            {
                return profitColor;
            }
            int num = ctlXHistoryRiskReward.GetSign(value, 'Ϊ', 951);
            if (num == -1)
            {
                return lossColor;
            }
            if (num != 1)
            {
                return profitColor;
            }
            return ColorGrid;
        }

        /// <summary>
        /// Treats values as equal-width buckets across [xMin, xMax] and returns the bucket for x.
        /// The result is 0.0 for an inverted range, null or empty values, x outside the range, or a
        /// bucket width below double.Epsilon.
        /// </summary>
        protected static double GetValueFromCurve(double x, double xMin, double xMax, double[] values)
        {
            if (xMin > xMax || values == null || values.Length <= 0 || x < xMin || x > xMax)
            {
                return 0.0;
            }
            double num = x - xMin;
            // Bucket width; e.g. range 0..100 with 10 values gives 10, and x = 35 gives a ratio of
            // 3.5 into ComputeRoundedLog.
            double num2 = (xMax - xMin) / values.Length;
            if (num2 < double.Epsilon)
            {
                return 0.0;
            }
            int num3;
            try
            {
                // Whatever ComputeRoundedLog returns is truncated to int and clamped to
                // 0..Length-1, so the indexer below never goes out of range.
                num3 = (int)ctlChartsCompound.ComputeRoundedLog(num / num2, 62, 'I');
                if (num3 < 0)
                {
                    num3 = 0;
                }
                else if (num3 >= values.Length)
                {
                    num3 = values.Length - 1;
                }
            }
            catch (Exception value)
            {
                // An exception from the index calculation is logged and turned into 0.0.
                ctlChartsCompound.GetLogger(845, '̢').Error(value);
                return 0.0;
            }
            return values[num3];
        }
        /// <summary>
        /// Returns true only when every check passes: a strategy, a template, the template flag
        /// set, an underlying that is not downloading, and an options chain with at least one
        /// expiry. Otherwise it returns false at the first check that fails.
        /// </summary>
        protected virtual bool CanDrawDPDForecast()
        {
            if (base.strategy == null)
            {
                return false;
            }
            if (global::Support.PayoffTemplateControl.GetPayoffTemplate<StrategyContext>(base.strategy, 979, 996) == null)
            {
                return false;
            }
            if (!global::Support.PayoffSettingsControl2.GetPayoffFlag<PayoffChartTemplate>(global::Support.PayoffTemplateControl.GetPayoffTemplate<StrategyContext>(base.strategy, 110, 89), 686, '˴'))
            {
                return false;
            }
            if (ctlXHistoryRiskReward.GetUnderlying<StrategyContext>(base.strategy, 397, 476) == null)
            {
                return false;
            }
            if (ctlComparisonPayoff.IsDownloading<Underlying>(ctlXHistoryRiskReward.GetUnderlying<StrategyContext>(base.strategy, 399, 478), 666, 650))
            {
                return false;
            }
            if (base.strategy.UserDefinedMainUnderlying.OptionsChain == null)
            {
                return false;
            }
            if (base.strategy.UserDefinedMainUnderlying.OptionsChain.ExpiriesCount < 1)
            {
                return false;
            }
            return true;
        }
    }

}
