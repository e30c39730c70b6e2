/*
 * Refreshes the overlays of the strategy's payoff chart by writing derived values into the shared
 * ChartData object on each call. It resolves the analysis dates, falling back when they are unset.
 * On a throttled schedule it rebuilds the at-now and selected greek curves. It then places the
 * current and theoretical underlying price points and derives several price bands, a probability
 * cache and trigger levels from them. The fields involved are strategy, strategyProperties,
 * chartView, ChartData and triggerCalculator, and any exception is logged rather than thrown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

using calneVo;
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Payoff.Forms;
using IxroLio.Tools;
using IxroLio.UI;


namespace IxroLio.Payoff.Controls
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        #region Drawing Methods

        /// <summary>
        /// Returns early, leaving ChartData untouched, when the control is disposed or when the
        /// strategy, its template, its settings or ChartData is missing.
        /// </summary>
        protected void CalculateAtNowDrawing()
        {
            try
            {
                // isRunning stays false while the method works; the finally block sets it back to
                // true on every exit, including the early returns and exceptions.
                isRunning.Value = false;

                if (IsDisposed) return;
                if (strategy == null || strategy.PayoffTemplate == null) return;
                // The settings object is not used further; it serves only as a precondition.
                if (frmComparisonPayoffSettings.GetStrategySettings(strategy, '\u0112', 357) == null) return;
                if (ChartData == null) return;

                #region Dates

                DateTime start_date = ChartData.Start;
                // A MinValue date or a year before 1970 counts as unset, so a fallback timestamp
                // replaces it.
                if (start_date == DateTime.MinValue || start_date.Year < 1970)
                    start_date = ctlPayoffTemplateGammaExposure.GetTimestamp('\u011F', '\u015F');

                DateTime expiry_date = ChartData.Expiry;
                if (expiry_date == DateTime.MinValue || expiry_date.Year < 1970)
                    expiry_date = global::Support.PayoffSettingsControl.GetAnalysisDate(strategy, '\u00AB', 195);

                DateTime montecarlo_expiry = ctlXHistoryRiskReward.InfoBarData.GetMontecarloExpiry(strategy, 387, 492);
                // MaxValue is also rejected here, and the fallback is expiry_date, which may
                // itself already be the fallback from above.
                if (montecarlo_expiry == DateTime.MinValue || montecarlo_expiry == DateTime.MaxValue || montecarlo_expiry.Year < 1970)
                    montecarlo_expiry = expiry_date;

                #endregion

                #region Curves

                // These two bounds define the visible price range used for curve sampling, point
                // visibility and the probability grid.
                double min_price = ChartData.GetPayment();
                double max_price = ChartData.GetDetailAmount();
                bool payoff_flag = global::Support.PayoffSettingsControl2.GetPayoffFlag(strategy.PayoffTemplate, 738, '\u02B5');

                object grid = ChartData.Grid;
                double[] greek_curve = null;
                double[] at_now_curve = null;

                if (global::Support.PayoffColorSettingsPanel.GetBoolOption(strategy.PayoffTemplate, '\u0010', 122) ||
                    global::Support.PayoffColorSettingsPanel.GetDisplayFlag(strategy.PayoffTemplate, '\u019D', '\u01CB'))
                {
                    // Level works as a throttle counter: starting from 0 with nothing else
                    // changing it, calls 1 to 10 only increment it, and the 11th call resets it
                    // and recomputes the curves.
                    ChartData.Level = ChartData.Level + 1;

                    if (ChartData.Level > 10)
                    {
                        ChartData.Level = 0;

                        // The three dates are passed by ref, so values changed by this call flow
                        // into every later use (trading class, net price, day count).
                        object calc_data = global::Support.PayoffTemplateControl.CreatePayoffChartData(strategy, min_price, max_price, 750, ref expiry_date, ref start_date, ref montecarlo_expiry,
                            true, CalculateSuspended, payoff_flag, 1011, 903);

                        PayoffChartData chart_data = calc_data as PayoffChartData;

                        if (chart_data != null)
                        {
                            if (global::Support.PayoffColorSettingsPanel.GetBoolOption(strategy.PayoffTemplate, '\u038D', 999))
                            {
                                // A curve is accepted only with exactly 750 entries; otherwise the
                                // variable stays null and ChartData keeps its previous Samples.
                                if (chart_data.AtNow != null && chart_data.AtNow.Length == 750) at_now_curve = chart_data.AtNow;
                            }

                            if (global::Support.PayoffColorSettingsPanel.GetDisplayFlag(strategy.PayoffTemplate, '\u0198', '\u01CE'))
                            {
                                // A strategyProperties value outside these five leaves greek_curve
                                // null, so the existing Curve is kept.
                                switch (strategyProperties)
                                {
                                    case StrategyContext.Properties.Delta: greek_curve = chart_data.DeltaCurve; break;
                                    case StrategyContext.Properties.Gamma: greek_curve = chart_data.GammaCurve; break;
                                    case StrategyContext.Properties.Theta: greek_curve = chart_data.ThetaCurve; break;
                                    case StrategyContext.Properties.Vega: greek_curve = chart_data.VegaCurve; break;
                                    case StrategyContext.Properties.Rho: greek_curve = chart_data.RhoCurve; break;
                                }

                                if (greek_curve != null && greek_curve.Length != 750) greek_curve = null;
                            }
                        }
                    }
                }

                // Both curves go to FlatLine by reference, so the arrays stored below are whatever
                // FlatLine leaves in these variables, null included.
                FlatLine(ref at_now_curve, chartView.FlatValue);
                FlatLine(ref greek_curve, chartView.FlatValue);

                #endregion

                #region Points

                Tuple<double, double> current_point = null;
                Tuple<double, double> theoretical_point = null;

                Underlying underlying = ctlXHistoryRiskReward.GetUnderlying(strategy, 938, 1019);

                if (underlying != null)
                {
                    // The current point is created only for a positive last price inside
                    // [min_price, max_price].
                    double current_price = global::Support.PayoffTemplateControl.GetProfitLossValue<galdaLio.Security>(underlying, DataFeed.ProfitLossPrice.LAST, 39, 13);

                    if (current_price > double.Epsilon && current_price >= min_price && current_price <= max_price)
                    {
                        double current_value = 0d;

                        // With this flag off, the point's y value stays 0 instead of being read
                        // from the grid curve.
                        if (global::Support.PayoffColorSettingsPanel.GetDisplayFlag(strategy.PayoffTemplate, '\u028B', '\u02DE'))
                            current_value = GetValueFromCurve(current_price, min_price, max_price, grid as double[]);

                        current_point = new Tuple<double, double>(current_price, current_value);
                    }

                    // The theoretical price defaults to the current price. It is then replaced
                    // either by the put-call parity price or by the underlying net price,
                    // depending on the moneyness mode.
                    double theoretical_price = current_price;

                    if (frmComparisonPayoffSettings.IsParityCalculatorUsed(frmComparisonPayoffSettings.GetMoneynessMode(frmComparisonPayoffSettings.GetStrategySettings(strategy, '\u016C', 283), 694, 646), 108, 67))
                    {
                        IConvertible trading_class = global::Support.PayoffSettingsControl.GetTradingClassName(underlying, expiry_date, 202, 166);
                        galdaLio.Options.PutCallParity.PutCallParityResults put_call_parity_result = null;
                        bool switch_used = false;

                        // The parity result is used only if the lookup succeeds, returns a result
                        // and its price validates. Otherwise theoretical_price stays equal to
                        // current_price and fails the min-tick test below.
                        if (ctlPayoffTemplateGammaExposure.TryGetPutCallParity(underlying, (string)trading_class, expiry_date, ref put_call_parity_result, ref switch_used, 797, 893) &&
                            put_call_parity_result != null &&
                            ctlPortfolioHistoryDataColors.ValidatePrice(global::Support.PayoffSettingsControl.GetParity(put_call_parity_result, 639, '\u025D'), '\u01CC', 473))
                        {
                            theoretical_price = global::Support.PayoffSettingsControl.GetParity(put_call_parity_result, 912, '\u03B2');
                        }
                    }
                    else theoretical_price = global::Support.ColorSettingsPanel.GetUnderlyingNetPrice(underlying, start_date, expiry_date, current_price, 150, 130);

                    // The theoretical point is shown only when it differs from the current price
                    // by at least one minimum tick. For example, current 100.00, theoretical
                    // 100.004 and tick 0.01 give a difference of 0.004, so no point is created.
                    if (Math.Abs(current_price - theoretical_price) >= ctlChartsCompound.GetSecurityMinTick<galdaLio.Security>(underlying, 291, 257) &&
                        theoretical_price > double.Epsilon && theoretical_price >= min_price && theoretical_price <= max_price)
                    {
                        double theoretical_value = 0d;

                        if (global::Support.PayoffColorSettingsPanel.GetDisplayFlag(strategy.PayoffTemplate, '\u018F', '\u01DA'))
                            theoretical_value = GetValueFromCurve(theoretical_price, min_price, max_price, grid as double[]);

                        theoretical_point = new Tuple<double, double>(theoretical_price, theoretical_value);
                    }
                }

                #endregion

                #region Points Set into Data

                // Either point may be null here.
                ChartData.SetPriceRange(current_point, theoretical_point);
                // The deviation band is reset first and then recomputed further down only when its
                // conditions hold.
                ChartData.SetPremium(double.NaN);
                ChartData.SetDetailWeight(double.NaN);

                if (greek_curve != null) ChartData.Curve = greek_curve;
                if (at_now_curve != null) ChartData.Samples = at_now_curve;

                #endregion

                #region Check StandardDeviation Range

                // The band needs both a current point and a positive standard deviation.
                if (global::Support.PayoffColorSettingsPanel.GetDisplayFlag(strategy.PayoffTemplate, '\u03AA', '\u03F9') && current_point != null &&
                    ctlPayoffTemplateGammaExposure.GetStandardDeviation(ctlXHistoryRiskReward.GetUnderlying(strategy, 881, 800), 338, 368) > double.Epsilon)
                {
                    // The standard deviation is multiplied by the template's number of deviations.
                    // For example, 2.5 × 2 = 5 around a current price of 100 gives a band of 95 to
                    // 105.
                    double deviation = ctlPayoffTemplateGammaExposure.GetStandardDeviation(ctlXHistoryRiskReward.GetUnderlying(strategy, 224, 177), 278, 308) *
                        ctlPayoffTemplateOpenInterest.GetStandardDeviations(strategy.PayoffTemplate, 193, 226);

                    ChartData.SetPremium(current_point.Item1 - deviation);
                    ChartData.SetDetailWeight(current_point.Item1 + deviation);
                }
                else
                {
                    ChartData.SetPremium(double.NaN);
                    ChartData.SetDetailWeight(double.NaN);
                }

                #endregion

                #region Probability Map

                // The probability map requires an underlying and the payoff flag, and is skipped
                // while the underlying is still downloading.
                if (ctlXHistoryRiskReward.GetUnderlying(strategy, 822, 871) != null &&
                    global::Support.PayoffSettingsControl2.GetPayoffFlag(strategy.PayoffTemplate, 341, '\u010F') &&
                    !ctlComparisonPayoff.IsDownloading(ctlXHistoryRiskReward.GetUnderlying(strategy, 509, 428), 483, 499))
                {
                    if (ChartData.OptionPriceCache == null) ChartData.OptionPriceCache = new ConcurrentDictionary<double, double>();

                    // The cache is computed only when it is empty; once filled, it is reused on
                    // later calls.
                    if (ChartData.OptionPriceCache.Count == 0)
                    {
                        TimeSpan time_to_expiry = expiry_date - start_date;
                        // Partial days round up: 2.1 days of remaining time gives 3.
                        int days = (int)Math.Ceiling(time_to_expiry.TotalDays);

                        double min_range = (ctlXHistoryRiskReward.GetPayoffData(strategy, '\u0330', '\u0310')).XMin;
                        double max_range = (ctlXHistoryRiskReward.GetPayoffData(strategy, '\u01F0', '\u01D0')).XMax;
                        // The historical range is widened by three standard deviations on each
                        // side. For example, XMin 80, XMax 120 and std 5 give 65 to 135.
                        double range_extension = 3d * ctlPayoffTemplateGammaExposure.GetStandardDeviation(ctlXHistoryRiskReward.GetUnderlying(strategy, 223, 142), 570, 536);

                        min_range -= range_extension;
                        max_range += range_extension;

                        ProbabilityMapCalculator probability_map = new ProbabilityMapCalculator(
                            global::Support.PayoffColorSettingsPanel.GetHistoricalBars(ctlXHistoryRiskReward.GetUnderlying(strategy, 276, 325), 885, 894),
                            min_range, max_range, 750, days, true);

                        if (probability_map.Results.Count > 0)
                        {
                            Spline spline = new Spline();

                            foreach (KeyValuePair<double, double> pair in probability_map.Results)
                                ctlComparisonPayoff.AddPoint(spline, pair.Key, pair.Value, 249, '\u00B4');

                            // Two zero-probability anchors far outside the range (±100 ×
                            // max_range, e.g. ±13500 for 135) pin the spline's tails toward zero.
                            ctlComparisonPayoff.AddPoint(spline, -100d * max_range, 0d, 967, '\u038A');
                            ctlComparisonPayoff.AddPoint(spline, 100d * max_range, 0d, 444, '\u01F1');

                            double price = min_price;
                            // The loop samples 750 prices from min_price upward without reaching
                            // max_price. For example, 50 to 125 gives a step of 0.1 and a last key
                            // of 124.9. Keys are accumulated sums, so they carry floating-point
                            // rounding.
                            double step = (max_price - min_price) / 750d;

                            ChartData.OptionPriceCache.Clear();

                            for (int i = 0; i < 750; i++)
                            {
                                double probability = spline.Get(price);
                                // Values below double.Epsilon, negatives included, are stored as
                                // 0.
                                if (probability < double.Epsilon) probability = 0d;

                                // Both the add and the update path store the freshly computed
                                // probability.
                                ChartData.OptionPriceCache.AddOrUpdate(price, probability, (key, value) => probability);

                                price += step;
                            }
                        }
                    }
                }

                // The Monte Carlo bounds are written on every successful pass, whether or not the
                // probability map ran.
                ChartData.SetYield(strategy.MontecarloMinPrice);
                ChartData.SetNotional(strategy.MontecarloMaxPrice);

                #endregion

                #region Check UnderlyingExcursion Range

                if (strategy.PayoffTemplate.ShowUnderlyingExcursion && underlying != null)
                {
                    // The template's excursion days are clamped into 1..65000 and written back, so
                    // the stored setting is changed.
                    if (strategy.PayoffTemplate.UnderlyingExcursionDays < 1) strategy.PayoffTemplate.UnderlyingExcursionDays = 1;
                    if (strategy.PayoffTemplate.UnderlyingExcursionDays > 65000) strategy.PayoffTemplate.UnderlyingExcursionDays = 65000;

                    if (underlying.HistoricalData != null)
                    {
                        int last_index = underlying.HistoricalData.Count - 1;
                        // The window spans the last N bars. For example, Count 300 and 20 days
                        // give indices 279 to 299; a negative start is clamped to 0.
                        int first_index = last_index - strategy.PayoffTemplate.UnderlyingExcursionDays;

                        if (first_index < 0) first_index = 0;

                        double lowest = double.NaN;
                        double highest = double.NaN;

                        // highest and lowest start as NaN and are passed by ref; whatever the call
                        // leaves is stored in ChartData.
                        underlying.HistoricalData.GetHighestLowest(first_index, last_index, ref highest, ref lowest);

                        ChartData.SetConvexity(highest);
                        ChartData.SetDuration(lowest);
                    }
                }

                #endregion

                #region Check TheoreticalExcursion Range

                // A symmetric band around the current price, used only when the excursion is a
                // valid price.
                if (strategy.PayoffTemplate.ShowTheoreticalExcursion && current_point != null &&
                    calneVo.Extensions.IsValidPrice(strategy.TheoreticalUnderlyingPriceExcursion))
                {
                    ChartData.Price = current_point.Item1 - strategy.TheoreticalUnderlyingPriceExcursion;
                    ChartData.Rate = current_point.Item1 + strategy.TheoreticalUnderlyingPriceExcursion;
                }
                else
                {
                    // NaN clears the band when it is disabled or cannot be computed.
                    ChartData.Price = double.NaN;
                    ChartData.Rate = double.NaN;
                }

                #endregion

                #region Check Trigger Levels

                if (strategy.PayoffTemplate.ShowTriggerLevels)
                {
                    // The calculator is created once, bound to the strategy at creation, and kept
                    // in the field across calls.
                    if (triggerCalculator == null)
                    {
                        triggerCalculator = new TriggerLevelsCalculator()
                        {
                            Strategy = strategy
                        };
                    }

                    // It recalculates on every call while trigger levels are shown; up levels go
                    // to Series and down levels to Labels.
                    triggerCalculator.Calculate();

                    ChartData.Series = triggerCalculator.UpLevels;
                    ChartData.Labels = triggerCalculator.DownLevels;
                }
                else
                {
                    // Turning trigger levels off disposes and drops the calculator, so enabling
                    // them again creates a fresh one.
                    if (triggerCalculator != null)
                    {
                        triggerCalculator.Dispose();
                        triggerCalculator = null;
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so ChartData can be left partly updated by
                // a failing pass.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                isRunning.Value = true;
            }
        }
        #endregion
    }
}
