/*
 * Builds a strategy report from the calculator's call and put results for the current interval. It
 * splits the results at the calculator's last value and weights each value by its distance from
 * that split. It turns the ratio of the two weighted totals into a call level and a put level from
 * 0 to 3. For each side with a level above 0, it walks the raw values to find a peak and a trough
 * and stores them with signed heights in the priceCache field. It then pads the ends of the cache
 * and plots it as the first payoff-chart series. The two levels pick the scenario, signal and
 * description text, with targets computed from pairs of sorted cache strikes, and the results fill
 * the notes box and dataGrid.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace IxroLio.Tools
{
    public partial class ctlMarketStrategy : UserControl
    {
        /// <summary>
        /// Holds the split point that divides strikes into a call side and a put side. Its two
        /// methods are passed to Where as predicates, so Threshold must be assigned before either
        /// query is enumerated. Both tests are strict, so a strike exactly at the threshold is kept
        /// on neither side.
        /// </summary>
        private sealed class ThresholdFilter
        {
            /// <summary>
            /// Stays 0 until assigned from the calculator. With 0, every positive strike would pass
            /// the call test and none would pass the put test.
            /// </summary>
            public double Threshold;

            internal bool IsAboveThreshold(KeyValuePair<double, double> pair)
            {
                return pair.Key > Threshold;
            }

            internal bool IsBelowThreshold(KeyValuePair<double, double> pair)
            {
                return pair.Key < Threshold;
            }
        }

        /// <summary>
        /// Runs the whole report in one pass. The state argument is only used on the forwarding
        /// path. Each early return leaves the series, grid and notes box from the previous run as
        /// they were. A return after the calculator checks has already changed the titles, axis,
        /// strike input and priceCache.
        /// </summary>
        private void PopulateStrategyReport(object state)
        {
            var filter = new ThresholdFilter();

            // Checked before anything else, so a disposed control is neither drawn on nor sent a
            // message.
            if (IsDisposed)
                return;

            // Work from another thread is not done here. The state is parked in SharedState and
            // a message is posted to the control's handle, and the method returns at once. The
            // chart, grid and report box are only touched on the thread that owns the control.
            if (ThreadId != Thread.CurrentThread.ManagedThreadId)
            {
                chartView.SharedState.Value = state;
                CtlAnalysisChartSettingsAxis.SendOrPostMessage(ControlHandle, 1025u, IntPtr.Zero, IntPtr.Zero, 816, '\u034D');
                return;
            }

            // Hidden before the calculator checks, so the first title stays hidden even when there
            // is no calculator or the data is invalid.
            chartView.PayoffChart.Titles[0].Visible = false;

            if (chartView.Calculator == null)
                return;

            if (!chartView.Calculator.ValidData)
                return;

            // Every later filter, distance and percent change is measured from this value, the one
            // the calculator returns for the current interval.
            filter.Threshold = chartView.Calculator.GetLast(chartView.Interval);

            // The threshold is written with the invariant culture, so its decimal point does not
            // follow the user's regional settings.
            chartView.PayoffChart.Titles[1].Text = string.Concat(lastFilePath,
                ProbabilityMapCalculator.DecodeString(438895244, null, 6, null),
                filter.Threshold.ToString(CultureInfo.InvariantCulture));

            // The calculator's last update time is formatted with a fixed format string rather
            // than the culture default.
            chartView.PayoffChart.Titles[2].Text = frmVolatilityCalculator.LookupString(typeof(ctlVolatilityCalculator), 1, 518044857) +
                chartView.Calculator.LastUpdate.ToString(ProbabilityMapCalculator.DecodeString(438895335, null, 6, null));

            var axisX = chartView.PayoffChart.ChartAreas[0].AxisX;
            // Moves the strip line to the threshold, so the split point is marked on the x axis of
            // the payoff chart.
            axisX.StripLines[0].IntervalOffset = filter.Threshold;

            if (chartView.Calculator.Symbol != null)
            {
                // The digit count comes from the symbol's minimum tick at the threshold price, so
                // axis labels show as many decimals as the tick needs.
                int decimals = FrmExportSettings.GetDecimalDigits(
                    SymbolDefinitionList.GetMinimumTick(chartView.Calculator.Symbol, filter.Threshold, 481, 460), 503, 463);

                // One '0' is appended per decimal digit; for example, 3 decimals append "000" to
                // the prefix text. When there is no symbol, the label format from the previous run
                // is left unchanged.
                if (decimals > 0)
                    axisX.LabelStyle.Format = frmVolatilityCalculator.LookupString(typeof(Resources.ctlMontecarlo), 6, 518045613) + new string('0', decimals);
                else
                    axisX.LabelStyle.Format = PremiumIntelligenceData.LookupString(21, 6, 2000925618);
            }

            actionButton.Enabled = true;
            // Shows the calculator's strike step in the input. The same step is later used to pad
            // the chart ends.
            strikeStepInput.Value = chartView.Calculator.StrikeStep;
            DpdCalculator.SetDoubleInputFormat(strikeStepInput, 517, 623);

            // Totals of the distance-weighted values on each side. Their ratio chooses the call
            // and put levels.
            double callSum = 0;
            double putSum = 0;

            // Keyed by strike. SortedDictionary.Add throws on a repeated key, so each result row
            // must list a strike only once.
            var calls = new SortedDictionary<double, double>();
            var puts = new SortedDictionary<double, double>();

            // Interval (the option row) is 1-based here, and the result lists are 0-based. The holder has no OptionIndex;
            // that Interval (set to 1) is the 1-based option row the first commit read as OptionIndex is a guess. Calls keep only
            // strikes above the threshold, and puts keep only strikes below it.
            foreach (var pair in chartView.Calculator.CallResults[chartView.Interval - 1].Where(filter.IsAboveThreshold))
                calls.Add(pair.Key, pair.Value);

            foreach (var pair in chartView.Calculator.PutResults[chartView.Interval - 1].Where(filter.IsBelowThreshold))
                puts.Add(pair.Key, pair.Value);

            double strikeStep = chartView.Calculator.StrikeStep;
            // Largest distance-weighted value on each side. Both start at 0, so negative values
            // never raise them.
            double maxCall = 0;
            double maxPut = 0;

            // Each value is divided by its distance above the threshold. For example, with
            // threshold 100, strike 110 and value 50, it adds 5 to callSum, so far strikes count
            // less. A distance within double.Epsilon leaves the value undivided.
            foreach (var pair in calls)
            {
                var strike = pair.Key;
                var value = pair.Value;

                if (strike > filter.Threshold)
                {
                    var distance = strike - filter.Threshold;
                    if (Math.Abs(distance) > double.Epsilon)
                        value /= distance;

                    callSum += value;

                    if (value > maxCall)
                        maxCall = value;
                }
            }

            // Mirrors the call loop with the distance below the threshold. For example, with
            // threshold 100, strike 95 and value 20, it adds 4 to putSum.
            foreach (var pair in puts)
            {
                var strike = pair.Key;
                var value = pair.Value;

                if (strike < filter.Threshold)
                {
                    var distance = filter.Threshold - strike;
                    if (Math.Abs(distance) > double.Epsilon)
                        value /= distance;

                    putSum += value;

                    if (value > maxPut)
                        maxPut = value;
                }
            }

            // Both maxima are raised to at least 1, so weight is at least 1. A peak height of
            // Math.Round(weight) is then never 0. For example, a largest value of 0.4 still gives
            // height 1.
            if (maxCall < 1)
                maxCall = 1;
            if (maxPut < 1)
                maxPut = 1;

            // Every cached height is built from this weight: a peak gets +round(weight), and a
            // trough gets -round(weight) or a positive half weight. An extension gets
            // 2*round(weight) or round(weight).
            double weight = Math.Max(maxCall, maxPut);
            // priceCache is a field that keeps its content between calls and supplies the plotted
            // points. Clearing it here keeps points from the previous run out of this one.
            priceCache.Clear();

            var rows = new List<object[]>();
            int callLevel = 0;
            int putLevel = 0;
            double ratio = 1;

            // When putSum is not above double.Epsilon, the ratio is set to 1. Ratio 1 matches no
            // band in either pass, so both levels stay 0.
            if (putSum < double.Epsilon)
                ratio = 1;
            else
                ratio = callSum / putSum;

            // The first pass covers call-heavy data. A ratio above 3 gives call 3 and put 0. A
            // ratio in (2,3] gives call 2 and put 0; exactly 3 also matches the first test, but
            // the second test overrides it to call 2. A ratio in (1,1.5) gives 2 and 2, and
            // [1.5,2) gives call 2 and put 1. A ratio of exactly 2, or of 1 or less, leaves both
            // at 0. For example, callSum 9 and putSum 2 give 4.5, so call 3.
            if (ratio >= 3)
            {
                putLevel = 0;
                callLevel = 3;
            }
            if (ratio > 2 && ratio <= 3)
            {
                putLevel = 0;
                callLevel = 2;
            }
            if (ratio > 1 && ratio < 1.5)
            {
                putLevel = 2;
                callLevel = 2;
            }
            if (ratio >= 1.5 && ratio < 2)
            {
                putLevel = 1;
                callLevel = 2;
            }

            // The ratio is inverted so the same bands judge put-heavy data. Any ratio above 1
            // inverts to below 1, so only one pass can set levels. For example, callSum 2 and
            // putSum 3 give 0.667, which inverts to 1.5 and gives call 1, put 2. A ratio not above
            // double.Epsilon, such as callSum 0, becomes 1 and matches no band.
            if (ratio < double.Epsilon)
                ratio = 1;
            else
                ratio = 1 / ratio;

            // The bands mirror the first pass with the sides swapped. An inverted ratio of exactly
            // 3 again ends in the (2,3] band, giving put 2.
            if (ratio >= 3)
            {
                callLevel = 0;
                putLevel = 3;
            }
            if (ratio > 2 && ratio <= 3)
            {
                callLevel = 0;
                putLevel = 2;
            }
            if (ratio > 1 && ratio < 1.5)
            {
                callLevel = 2;
                putLevel = 2;
            }
            if (ratio >= 1.5 && ratio < 2)
            {
                callLevel = 1;
                putLevel = 2;
            }

            // Stay 0 unless a peak or a level-2-or-3 trough is found. The level-3 extension is
            // measured between these two values.
            double callTrough = 0;
            double callPeak = 0;

            if (callLevel > 0)
            {
                double levelStrike = 0;
                double levelValue = 0;

                // Walks strikes upward, keeping each one until its raw value, not the weighted
                // one, falls below the kept value. The result is the first local maximum above the
                // threshold, or the highest strike if values never fall. For example, 105:3,
                // 110:7, 115:5 keeps 110. While the kept value is not above double.Epsilon, the
                // drop test is skipped, so leading zero values do not stop the walk.
                foreach (var pair in calls.OrderBy(p => p.Key))
                {
                    if (pair.Key < filter.Threshold)
                        continue;
                    if (levelStrike > double.Epsilon && levelValue > double.Epsilon && pair.Value < levelValue)
                        break;
                    levelStrike = pair.Key;
                    levelValue = pair.Value;
                }

                // A peak counts only with a positive strike and a positive value. It gets height
                // +round(weight) and is recorded in callPeak and in a label row for the grid.
                if (levelStrike > double.Epsilon && levelValue > double.Epsilon)
                {
                    priceCache.AddOrUpdate(levelStrike, Math.Round(weight, 0), (key, existing) => existing);
                    callPeak = levelStrike;
                    rows.Add(new object[] { global::PremiumIntelligenceUi.SymbolGridControl.DecodeString(151282633, 1, 9), levelStrike.ToString(CultureInfo.InvariantCulture) });
                }

                // Reset so the trough walk starts with nothing kept.
                levelStrike = levelValue = 0;

                // Starts at the peak itself, since only keys below callPeak are skipped, and
                // continues upward while values do not rise. The kept strike is the first local
                // minimum at or above the peak. Continuing the example, 115:5, 120:2, 125:4 keeps
                // 120. If no peak was found, callPeak is 0 and the walk starts at the lowest call
                // strike.
                foreach (var pair in calls.OrderBy(p => p.Key))
                {
                    if (pair.Key < callPeak)
                        continue;
                    if (levelStrike > double.Epsilon && levelValue > double.Epsilon && pair.Value > levelValue)
                        break;
                    levelStrike = pair.Key;
                    levelValue = pair.Value;
                }

                if (levelStrike > double.Epsilon && levelValue > double.Epsilon)
                {
                    // Level 1 gives a positive half weight: weight 7 gives Math.Round(3.5) = 4,
                    // and weight 1 gives 0, which is raised to 1. Levels 2 and 3 give
                    // -round(weight) and record the trough for the extension. callLevel is above 0
                    // here, so one branch applies.
                    double troughWeight = 0;
                    if (callLevel == 1)
                    {
                        troughWeight = Math.Round(weight / 2, 0);
                        if (troughWeight < 1)
                            troughWeight = 1;
                    }
                    if (callLevel >= 2)
                    {
                        troughWeight = -Math.Round(weight, 0);
                        callTrough = levelStrike;
                    }

                    // The update delegate returns the existing value, so a strike already cached
                    // keeps its first height. If the trough walk stops on the peak strike, the
                    // peak's positive height stays, but the trough row is still added.
                    priceCache.AddOrUpdate(levelStrike, troughWeight, (key, existing) => existing);
                    rows.Add(new object[] { ctlMontecarlo.GetCachedString(5, 7, 300327217), levelStrike.ToString(CultureInfo.InvariantCulture) });
                }

                // Projects past the trough by twice the peak-to-trough distance. For example, peak
                // 110 and trough 120 give a point at 140 with height 2*round(weight). At level 3,
                // the upper padding point is skipped, so this extension stays the right-hand end.
                if (callLevel == 3)
                {
                    var distance = callTrough - callPeak;
                    var extension = callTrough + 2 * distance;
                    priceCache.AddOrUpdate(extension, 2 * Math.Round(weight, 0), (key, existing) => existing);
                }
            }

            double putTrough = 0;
            double putPeak = 0;

            if (putLevel > 0)
            {
                double levelStrike = 0;
                double levelValue = 0;

                // Mirrors the call walk downward from the threshold: the first local maximum below
                // it becomes the put peak. For example, 95:2, 90:6, 85:3 keeps 90.
                foreach (var pair in puts.OrderByDescending(p => p.Key))
                {
                    if (pair.Key > filter.Threshold)
                        continue;
                    if (levelStrike > double.Epsilon && levelValue > double.Epsilon && pair.Value < levelValue)
                        break;
                    levelStrike = pair.Key;
                    levelValue = pair.Value;
                }

                if (levelStrike > double.Epsilon && levelValue > double.Epsilon)
                {
                    priceCache.AddOrUpdate(levelStrike, Math.Round(weight, 0), (key, existing) => existing);
                    putPeak = levelStrike;
                    rows.Add(new object[] { SymbolDefinitionList.DecodeString(0, null, 235148758), levelStrike.ToString(CultureInfo.InvariantCulture) });
                }

                levelStrike = levelValue = 0;

                // Continues downward from the put peak while values do not rise. For example,
                // 85:3, 80:1, 75:2 keeps 80 as the trough.
                foreach (var pair in puts.OrderByDescending(p => p.Key))
                {
                    if (pair.Key > putPeak)
                        continue;
                    if (levelStrike > double.Epsilon && levelValue > double.Epsilon && pair.Value > levelValue)
                        break;
                    levelStrike = pair.Key;
                    levelValue = pair.Value;
                }

                if (levelStrike > double.Epsilon && levelValue > double.Epsilon)
                {
                    double troughWeight = 0;
                    if (putLevel == 1)
                    {
                        troughWeight = Math.Round(weight / 2, 0);
                        if (troughWeight < 1)
                            troughWeight = 1;
                    }
                    if (putLevel >= 2)
                    {
                        troughWeight = -Math.Round(weight, 0);
                        putTrough = levelStrike;
                    }

                    priceCache.AddOrUpdate(levelStrike, troughWeight, (key, existing) => existing);
                    rows.Add(new object[] { PremiumIntelligenceData.LookupString(13, 7, 2000925625), levelStrike.ToString(CultureInfo.InvariantCulture) });
                }

                // Projects below the trough by twice the distance. For example, peak 90 and trough
                // 80 give 60 with height 2*round(weight). If that point is not positive, as with
                // peak 30 and trough 20 giving 0, it steps one distance down instead (to 10) with
                // height round(weight). This keeps the strike positive.
                if (putLevel == 3)
                {
                    var distance = putPeak - putTrough;
                    var extension = putTrough - 2 * distance;

                    if (extension < double.Epsilon)
                    {
                        extension = putTrough - distance;
                        priceCache.AddOrUpdate(extension, Math.Round(weight, 0), (key, existing) => existing);
                    }
                    else
                    {
                        priceCache.AddOrUpdate(extension, 2 * Math.Round(weight, 0), (key, existing) => existing);
                    }
                }
            }

            // The cache is empty when both levels are 0 or when no peak or trough passed the
            // positive tests. The error form is shown and the chart series keeps its old points.
            if (priceCache.Count < 1)
            {
                ctlOptionEvaluatorChart3D.ShowErrorForm<string, string, IWin32Window>(Resources.ctlMarketStrategy.GetTitle(), Resources.ctlMarketStrategy.GetCaption(), true, null, '\u02DB', '\u02C0');
                return;
            }

            // The extreme strikes and their heights are read before padding. Each pad therefore
            // repeats the height of the outermost found point, making flat chart ends.
            double highestStrike = priceCache.Keys.Max();
            double lowestStrike = priceCache.Keys.Min();
            double highestValue = priceCache[highestStrike];
            double lowestValue = priceCache[lowestStrike];

            // Pads ten strike steps outward on each side. The low pad is raised one step at a time
            // until it is positive. For example, lowest 30 with step 5 becomes -20, then climbs to
            // 5.
            lowestStrike -= 10 * strikeStep;
            while (lowestStrike < double.Epsilon)
                lowestStrike += strikeStep;

            highestStrike += 10 * strikeStep;

            // No pad is added on a side at level 3, where the extension already forms the outer
            // point.
            if (putLevel != 3)
                priceCache.AddOrUpdate(lowestStrike, lowestValue, (key, existing) => existing);

            if (callLevel != 3)
                priceCache.AddOrUpdate(highestStrike, highestValue, (key, existing) => existing);

            var series = chartView.PayoffChart.Series[0];
            if (series == null)
            {
                ctlOptionEvaluatorChart3D.ShowErrorForm<string, string, IWin32Window>(Resources.ctlMarketStrategy.GetTitle(), Resources.ctlMarketStrategy.GetCaption(), true, null, '\u0221', '\u023A');
                return;
            }

            // Old points are removed, then the cache is added in ascending strike order so the
            // line runs left to right.
            series.Points.Clear();

            foreach (var pair in priceCache.OrderBy(p => p.Key))
                series.Points.AddXY(pair.Key, pair.Value);

            // The sorted strike list feeds the targets below, which read positions 1 to 4. When
            // every point is distinct, position 0 is the outer low point. With put points,
            // positions 1 and 2 are the put trough and put peak. Without put points, positions 1
            // and 2 are the call peak and call trough. With both sides, positions 3 and 4 are the
            // call peak and call trough.
            var strikes = priceCache.Keys.ToList();
            strikes.Sort();

            // NaN marks a target that was not computed. The grid rows below test for it before
            // adding target rows.
            double lowerTarget = double.NaN;
            double upperTarget = double.NaN;
            double lowerChange = 0;
            double upperChange = 0;
            string scenario = string.Empty;
            string signal = string.Empty;
            var description = new StringBuilder();

            // Selects texts by call level, then put level. Each case that reads positions first
            // checks strikes.Count so the indices exist. When the count is too small, scenario and
            // description stay empty and the fallbacks below are used.
            switch (callLevel)
            {
                case 0:
                    switch (putLevel)
                    {
                        case 0:
                            scenario = SymbolDefinitionList.DecodeString(8, null, 235148746);
                            description.Append(SymbolDefinitionList.DecodeString(3, null, 235148737));
                            break;
                        case 1:
                            scenario = ProbabilityMapCalculator.DecodeString(438894875, null, 0, null);
                            description.Append(SymbolDefinitionList.DecodeString(6, null, 235148749));
                            break;
                        case 2:
                            // Interpolates between the put trough and put peak points. The change
                            // is computed from the target and the threshold, and both strikes are
                            // written into the description, peak position first.
                            if (strikes.Count > 2)
                            {
                                lowerTarget = Interpolate(strikes[1], priceCache[strikes[1]], strikes[2], priceCache[strikes[2]]);
                                lowerChange = PercentChange(lowerTarget, filter.Threshold);
                                scenario = SymbolDefinitionList.DecodeString(4, null, 235148894);
                                signal = PremiumIntelligenceData.LookupString(31, 5, 2000924742);
                                description.Append(ctlMontecarlo.GetCachedString(1, 5, 300327225));
                                description.Append(lowerChange.ToString(ProbabilityMapCalculator.DecodeString(438894911, null, 1, null), CultureInfo.InvariantCulture));
                                description.Append(SymbolDefinitionList.DecodeString(4, null, 235148873));
                                description.Append(strikes[2].ToString(CultureInfo.InvariantCulture));
                                description.Append(PremiumIntelligenceData.LookupString(1, 8, 2000924742));
                                description.Append(strikes[1].ToString(CultureInfo.InvariantCulture));
                                description.Append('.');
                            }
                            break;
                        case 3:
                            // The same put trough and peak points as level 2. At put level 3,
                            // position 0 is the put extension rather than a pad.
                            if (strikes.Count > 2)
                            {
                                lowerTarget = Interpolate(strikes[1], priceCache[strikes[1]], strikes[2], priceCache[strikes[2]]);
                                lowerChange = PercentChange(lowerTarget, filter.Threshold);
                                scenario = SymbolDefinitionList.DecodeString(5, null, 235148959);
                                signal = PremiumIntelligenceData.LookupString(27, 5, 2000924742);
                                description.Append(ctlMontecarlo.GetCachedString(4, 29, 300327387));
                                description.Append(global::PremiumIntelligenceUi.SymbolGridControl.DecodeString(151282641, 4, 2));
                                description.Append(lowerChange.ToString(ProbabilityMapCalculator.DecodeString(438894907, null, 5, null), CultureInfo.InvariantCulture));
                                description.Append(SymbolDefinitionList.DecodeString(3, null, 235148878));
                                description.Append(strikes[2].ToString(CultureInfo.InvariantCulture));
                                description.Append(PremiumIntelligenceData.LookupString(7, 4, 2000924746));
                                description.Append(strikes[1].ToString(CultureInfo.InvariantCulture));
                                description.Append('.');
                            }
                            break;
                        default:
                            scenario = SymbolDefinitionList.DecodeString(6, null, 235148740);
                            description.Append(SymbolDefinitionList.DecodeString(3, null, 235148737));
                            break;
                    }
                    break;

                case 1:
                    switch (putLevel)
                    {
                        case 0:
                            scenario = SymbolDefinitionList.DecodeString(5, null, 235149046);
                            description.Append(SymbolDefinitionList.DecodeString(4, null, 235148751));
                            break;
                        case 1:
                            scenario = ProbabilityMapCalculator.DecodeString(438894907, null, 0, null);
                            description.Append(SymbolDefinitionList.DecodeString(5, null, 235148750));
                            break;
                        case 2:
                            // Call level 1 still reads the put pair at positions 1 and 2. The call
                            // peak and trough sit above them and are not used in the text.
                            if (strikes.Count > 2)
                            {
                                lowerTarget = Interpolate(strikes[1], priceCache[strikes[1]], strikes[2], priceCache[strikes[2]]);
                                lowerChange = PercentChange(lowerTarget, filter.Threshold);
                                scenario = SymbolDefinitionList.DecodeString(6, null, 235149034);
                                signal = PremiumIntelligenceData.LookupString(24, 6, 2000924778);
                                description.Append(ctlMontecarlo.GetCachedString(7, 31, 300327131));
                                description.Append(lowerChange.ToString(ProbabilityMapCalculator.DecodeString(438894904, null, 6, null), CultureInfo.InvariantCulture));
                                description.Append(SymbolDefinitionList.DecodeString(7, null, 235148874));
                                description.Append(strikes[2].ToString(CultureInfo.InvariantCulture));
                                description.Append(PremiumIntelligenceData.LookupString(17, 1, 2000924751));
                                description.Append(strikes[1].ToString(CultureInfo.InvariantCulture));
                                description.Append('.');
                            }
                            break;
                        case 3:
                            if (strikes.Count > 2)
                            {
                                lowerTarget = Interpolate(strikes[1], priceCache[strikes[1]], strikes[2], priceCache[strikes[2]]);
                                lowerChange = PercentChange(lowerTarget, filter.Threshold);
                                scenario = SymbolDefinitionList.DecodeString(2, null, 235149003);
                                signal = PremiumIntelligenceData.LookupString(2, 6, 2000924778);
                                description.Append(ctlMontecarlo.GetCachedString(1, 15, 300328827));
                                description.Append(global::PremiumIntelligenceUi.SymbolGridControl.DecodeString(151282647, 2, 11));
                                description.Append(lowerChange.ToString(ProbabilityMapCalculator.DecodeString(438894904, null, 6, null), CultureInfo.InvariantCulture));
                                description.Append(SymbolDefinitionList.DecodeString(0, null, 235148877));
                                description.Append(strikes[2].ToString(CultureInfo.InvariantCulture));
                                description.Append(PremiumIntelligenceData.LookupString(23, 4, 2000924746));
                                description.Append(strikes[1].ToString(CultureInfo.InvariantCulture));
                                description.Append('.');
                            }
                            break;
                        default:
                            scenario = SymbolDefinitionList.DecodeString(0, null, 235148738);
                            description.Append(SymbolDefinitionList.DecodeString(2, null, 235148736));
                            break;
                    }
                    break;

                case 2:
                    switch (putLevel)
                    {
                        case 0:
                            // With no put points, positions 1 and 2 are the call peak and call
                            // trough, so the target is an upper one measured above the threshold.
                            if (strikes.Count > 2)
                            {
                                upperTarget = Interpolate(strikes[1], priceCache[strikes[1]], strikes[2], priceCache[strikes[2]]);
                                upperChange = PercentChange(upperTarget, filter.Threshold);
                                scenario = frmVolatilityCalculator.LookupString(typeof(CtlPremiumIntelligence.CachedEntryKind), 5, 518044813);
                                signal = ProbabilityMapCalculator.DecodeString(438894928, null, 6, null);
                                description.Append(SymbolDefinitionList.DecodeString(5, null, 235149101));
                                description.Append(upperChange.ToString(ProbabilityMapCalculator.DecodeString(438894905, null, 7, null), CultureInfo.InvariantCulture));
                                description.Append(SymbolDefinitionList.DecodeString(7, null, 235148874));
                                description.Append(strikes[1].ToString(CultureInfo.InvariantCulture));
                                description.Append(PremiumIntelligenceData.LookupString(6, 8, 2000924742));
                                description.Append(strikes[2].ToString(CultureInfo.InvariantCulture));
                                description.Append('.');
                            }
                            break;
                        case 1:
                            // Needs more than four strikes, because the call peak and trough sit
                            // at positions 3 and 4, above the two put points.
                            if (strikes.Count > 4)
                            {
                                upperTarget = Interpolate(strikes[3], priceCache[strikes[3]], strikes[4], priceCache[strikes[4]]);
                                upperChange = PercentChange(upperTarget, filter.Threshold);
                                scenario = frmVolatilityCalculator.LookupString(typeof(ProbabilityMapCalculator.ColumnSimulationState), 8, 518044823);
                                signal = ProbabilityMapCalculator.DecodeString(438894928, null, 1, null);
                                description.Append(SymbolDefinitionList.DecodeString(4, null, 235149120));
                                description.Append(upperChange.ToString(ProbabilityMapCalculator.DecodeString(438894906, null, 4, null), CultureInfo.InvariantCulture));
                                description.Append(SymbolDefinitionList.DecodeString(6, null, 235148875));
                                description.Append(strikes[3].ToString(CultureInfo.InvariantCulture));
                                description.Append(PremiumIntelligenceData.LookupString(7, 1, 2000924751));
                                description.Append(strikes[4].ToString(CultureInfo.InvariantCulture));
                                description.Append('.');
                            }
                            break;
                        case 2:
                            // Computes both targets: the lower one from the put pair at positions
                            // 1 and 2, and the upper one from the call pair at positions 3 and 4.
                            if (strikes.Count > 4)
                            {
                                lowerTarget = Interpolate(strikes[1], priceCache[strikes[1]], strikes[2], priceCache[strikes[2]]);
                                lowerChange = PercentChange(lowerTarget, filter.Threshold);
                                upperTarget = Interpolate(strikes[3], priceCache[strikes[3]], strikes[4], priceCache[strikes[4]]);
                                upperChange = PercentChange(upperTarget, filter.Threshold);
                                scenario = PremiumIntelligenceData.LookupString(27, 5, 2000924792);
                                signal = SymbolDefinitionList.DecodeString(0, null, 235149288);
                                description.Append(global::PremiumIntelligenceUi.SymbolGridControl.DecodeString(151282612, 3, 6));
                                description.Append(ctlMontecarlo.GetCachedString(1, 12, 300328559));
                                description.Append(lowerChange.ToString(ProbabilityMapCalculator.DecodeString(438894907, null, 5, null), CultureInfo.InvariantCulture));
                                description.Append(SymbolDefinitionList.DecodeString(1, null, 235149267));
                                description.Append(upperChange.ToString(ProbabilityMapCalculator.DecodeString(438894910, null, 0, null), CultureInfo.InvariantCulture));
                                description.Append(frmVolatilityCalculator.LookupString(typeof(ThresholdFilter), 8, 518044924));
                                description.Append(strikes[2].ToString(CultureInfo.InvariantCulture));
                                description.Append(ProbabilityMapCalculator.DecodeString(438894923, null, 5, null));
                                description.Append(strikes[3].ToString(CultureInfo.InvariantCulture));
                                description.Append(frmVolatilityCalculator.LookupString(typeof(global::PremiumIntelligenceUi.HeaderResourceAnchor), 4, 518044974));
                                description.Append(strikes[1].ToString(CultureInfo.InvariantCulture));
                                description.Append(ProbabilityMapCalculator.DecodeString(438894924, null, 2, null));
                                description.Append(strikes[4].ToString(CultureInfo.InvariantCulture));
                                description.Append('.');
                            }
                            break;
                        case 3:
                            if (strikes.Count > 4)
                            {
                                lowerTarget = Interpolate(strikes[1], priceCache[strikes[1]], strikes[2], priceCache[strikes[2]]);
                                lowerChange = PercentChange(lowerTarget, filter.Threshold);
                                upperTarget = Interpolate(strikes[3], priceCache[strikes[3]], strikes[4], priceCache[strikes[4]]);
                                upperChange = PercentChange(upperTarget, filter.Threshold);
                                scenario = PremiumIntelligenceData.LookupString(13, 4, 2000924672);
                                signal = ProbabilityMapCalculator.DecodeString(438894928, null, 1, null);
                                description.Append(global::PremiumIntelligenceUi.SymbolGridControl.DecodeString(151282296, 0, 0));
                                description.Append(ctlMontecarlo.GetCachedString(3, 30, 300328557));
                                description.Append(lowerChange.ToString(ProbabilityMapCalculator.DecodeString(438894910, null, 0, null), CultureInfo.InvariantCulture));
                                description.Append(SymbolDefinitionList.DecodeString(1, null, 235149267));
                                description.Append(upperChange.ToString(ProbabilityMapCalculator.DecodeString(438894909, null, 3, null), CultureInfo.InvariantCulture));
                                description.Append(frmVolatilityCalculator.LookupString(typeof(global::PremiumIntelligenceUi.AnalysisGridPanel.DelegateCache), 2, 518044918));
                                description.Append(strikes[2].ToString(CultureInfo.InvariantCulture));
                                description.Append(ProbabilityMapCalculator.DecodeString(438894918, null, 8, null));
                                description.Append(strikes[3].ToString(CultureInfo.InvariantCulture));
                                description.Append(frmVolatilityCalculator.LookupString(typeof(ctlMarketStrategy), 5, 518044975));
                                description.Append(strikes[1].ToString(CultureInfo.InvariantCulture));
                                description.Append(ProbabilityMapCalculator.DecodeString(438894923, null, 5, null));
                                description.Append(strikes[4].ToString(CultureInfo.InvariantCulture));
                                description.Append('.');
                            }
                            break;
                        default:
                            scenario = SymbolDefinitionList.DecodeString(5, null, 235148743);
                            description.Append(SymbolDefinitionList.DecodeString(4, null, 235148742));
                            break;
                    }
                    break;

                case 3:
                    switch (putLevel)
                    {
                        case 0:
                            // Positions 1 and 2 are the call peak and trough. Position 3 is the
                            // call extension, which is not read here.
                            if (strikes.Count > 2)
                            {
                                upperTarget = Interpolate(strikes[1], priceCache[strikes[1]], strikes[2], priceCache[strikes[2]]);
                                upperChange = PercentChange(upperTarget, filter.Threshold);
                                scenario = global::PremiumIntelligenceUi.SymbolGridControl.DecodeString(151282336, 4, 10);
                                signal = ProbabilityMapCalculator.DecodeString(438894928, null, 6, null);
                                description.Append(ProbabilityMapCalculator.DecodeString(438894960, null, 6, null));
                                description.Append(global::PremiumIntelligenceUi.SymbolGridControl.DecodeString(151282653, 8, 7));
                                description.Append(upperChange.ToString(ProbabilityMapCalculator.DecodeString(438894908, null, 2, null), CultureInfo.InvariantCulture));
                                description.Append(SymbolDefinitionList.DecodeString(1, null, 235148876));
                                description.Append(strikes[1].ToString(CultureInfo.InvariantCulture));
                                description.Append(PremiumIntelligenceData.LookupString(23, 3, 2000924749));
                                description.Append(strikes[2].ToString(CultureInfo.InvariantCulture));
                                description.Append('.');
                            }
                            break;
                        case 1:
                            if (strikes.Count > 4)
                            {
                                upperTarget = Interpolate(strikes[3], priceCache[strikes[3]], strikes[4], priceCache[strikes[4]]);
                                upperChange = PercentChange(upperTarget, filter.Threshold);
                                scenario = ctlMontecarlo.GetCachedString(7, 29, 300328499);
                                signal = ProbabilityMapCalculator.DecodeString(438894933, null, 4, null);
                                description.Append(frmVolatilityCalculator.LookupString(typeof(ProbabilityMapCalculator.WeightAdder), 4, 518044937));
                                description.Append(global::PremiumIntelligenceUi.SymbolGridControl.DecodeString(151282642, 7, 0));
                                description.Append(upperChange.ToString(ProbabilityMapCalculator.DecodeString(438894910, null, 0, null), CultureInfo.InvariantCulture));
                                description.Append(SymbolDefinitionList.DecodeString(4, null, 235148873));
                                description.Append(strikes[3].ToString(CultureInfo.InvariantCulture));
                                description.Append(PremiumIntelligenceData.LookupString(5, 0, 2000924750));
                                description.Append(strikes[4].ToString(CultureInfo.InvariantCulture));
                                description.Append('.');
                            }
                            break;
                        case 2:
                            if (strikes.Count > 4)
                            {
                                lowerTarget = Interpolate(strikes[1], priceCache[strikes[1]], strikes[2], priceCache[strikes[2]]);
                                lowerChange = PercentChange(lowerTarget, filter.Threshold);
                                upperTarget = Interpolate(strikes[3], priceCache[strikes[3]], strikes[4], priceCache[strikes[4]]);
                                upperChange = PercentChange(upperTarget, filter.Threshold);
                                scenario = frmVolatilityCalculator.LookupString(typeof(CtlAnalysisChartSettingsAxis), 1, 518044187);
                                signal = PremiumIntelligenceData.LookupString(5, 0, 2000924780);
                                description.Append(SymbolDefinitionList.DecodeString(0, null, 235149278));
                                description.Append(ctlMontecarlo.GetCachedString(7, 3, 300328553));
                                description.Append(lowerChange.ToString(ProbabilityMapCalculator.DecodeString(438894907, null, 5, null), CultureInfo.InvariantCulture));
                                description.Append(SymbolDefinitionList.DecodeString(5, null, 235149271));
                                description.Append(upperChange.ToString(ProbabilityMapCalculator.DecodeString(438894910, null, 0, null), CultureInfo.InvariantCulture));
                                description.Append(frmVolatilityCalculator.LookupString(typeof(DataSelectionItem), 3, 518044919));
                                description.Append(strikes[2].ToString(CultureInfo.InvariantCulture));
                                description.Append(ProbabilityMapCalculator.DecodeString(438894927, null, 1, null));
                                description.Append(strikes[3].ToString(CultureInfo.InvariantCulture));
                                description.Append(frmVolatilityCalculator.LookupString(typeof(global::PremiumIntelligenceUi.AnalysisGridPanel.PointDataHolder), 0, 518044970));
                                description.Append(strikes[1].ToString(CultureInfo.InvariantCulture));
                                description.Append(ProbabilityMapCalculator.DecodeString(438894923, null, 5, null));
                                description.Append(strikes[4].ToString(CultureInfo.InvariantCulture));
                                description.Append('.');
                            }
                            break;
                        case 3:
                            if (strikes.Count > 4)
                            {
                                lowerTarget = Interpolate(strikes[1], priceCache[strikes[1]], strikes[2], priceCache[strikes[2]]);
                                lowerChange = PercentChange(lowerTarget, filter.Threshold);
                                upperTarget = Interpolate(strikes[3], priceCache[strikes[3]], strikes[4], priceCache[strikes[4]]);
                                upperChange = PercentChange(upperTarget, filter.Threshold);
                                scenario = frmVolatilityCalculator.LookupString(typeof(SkewCalculator.OptionMarketPriceClosure), 6, 518044273);
                                signal = SymbolDefinitionList.DecodeString(6, null, 235149294);
                                description.Append(SymbolDefinitionList.DecodeString(6, null, 235147437));
                                description.Append(ctlMontecarlo.GetCachedString(8, 2, 300328550));
                                description.Append(lowerChange.ToString(ProbabilityMapCalculator.DecodeString(438894911, null, 1, null), CultureInfo.InvariantCulture));
                                description.Append(SymbolDefinitionList.DecodeString(1, null, 235149267));
                                description.Append(upperChange.ToString(ProbabilityMapCalculator.DecodeString(438894908, null, 2, null), CultureInfo.InvariantCulture));
                                description.Append(frmVolatilityCalculator.LookupString(typeof(PIEntry), 7, 518044915));
                                description.Append(strikes[2].ToString(CultureInfo.InvariantCulture));
                                description.Append(ProbabilityMapCalculator.DecodeString(438894921, null, 7, null));
                                description.Append(strikes[3].ToString(CultureInfo.InvariantCulture));
                                description.Append(frmVolatilityCalculator.LookupString(typeof(TriggerLevelsCalculator.SkewPairHolder), 0, 518044970));
                                description.Append(strikes[1].ToString(CultureInfo.InvariantCulture));
                                description.Append(ProbabilityMapCalculator.DecodeString(438894918, null, 8, null));
                                description.Append(strikes[4].ToString(CultureInfo.InvariantCulture));
                                description.Append('.');
                            }
                            break;
                        default:
                            scenario = SymbolDefinitionList.DecodeString(0, null, 235148738);
                            description.Append(SymbolDefinitionList.DecodeString(4, null, 235148742));
                            break;
                    }
                    break;

                default:
                    scenario = SymbolDefinitionList.DecodeString(2, null, 235148736);
                    description.Append(SymbolDefinitionList.DecodeString(3, null, 235148737));
                    break;
            }

            var descriptionText = description.ToString();

            // Covers cases that set no scenario, including a failed strike-count check.
            if (string.IsNullOrEmpty(scenario))
                scenario = SymbolDefinitionList.DecodeString(7, null, 235148741);

            if (string.IsNullOrEmpty(descriptionText))
                descriptionText = SymbolDefinitionList.DecodeString(6, null, 235148740);

            // cachedTitle is a template. One placeholder text is replaced by the scenario and
            // another by the description. A marker inside the description is replaced, with a line
            // break added, before the description is inserted into the template.
            var report = cachedTitle;
            report = report.Replace(frmVolatilityCalculator.LookupString(typeof(LongShortPremiumIntelligence.SerializationSupport), 4, 518044238), scenario);
            descriptionText = descriptionText.Replace(SymbolDefinitionList.DecodeString(5, null, 235147668), string.Concat(ProbabilityMapCalculator.DecodeString(438894707, null, 2, null), Environment.NewLine));
            report = report.Replace(global::PremiumIntelligenceUi.SymbolGridControl.DecodeString(151281989, 4, 12), descriptionText);

            // The filled template is assigned as RTF, so the template and the inserted texts must
            // form valid RTF.
            chartView.NotesBox.Rtf = report;
            // Rows are rebuilt in order: the signal, then the lower target and change, then the
            // upper target and change, and last the peak and trough rows collected above.
            // Collected rows run call peak, call trough, put peak, put trough, as far as each was
            // found.
            dataGrid.PrimaryGrid.Rows.Clear();

            if (!string.IsNullOrEmpty(signal))
                dataGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { ctlMontecarlo.GetCachedString(6, 16, 300328467), signal }));

            // Each target adds two rows: the value in a fixed format, and the percent change
            // followed by a suffix text.
            if (!double.IsNaN(lowerTarget))
            {
                dataGrid.PrimaryGrid.Rows.Add(new GridRow(new object[]
                {
                    frmVolatilityCalculator.LookupString(typeof(global::PremiumIntelligenceUi.AnalysisExportControl.CutoffFilter), 4, 518044243),
                    lowerTarget.ToString(SymbolDefinitionList.DecodeString(3, null, 235147674), CultureInfo.InvariantCulture)
                }));
                dataGrid.PrimaryGrid.Rows.Add(new GridRow(new object[]
                {
                    global::PremiumIntelligenceUi.SymbolGridControl.DecodeString(151282362, 1, 4),
                    string.Concat(lowerChange.ToString(ProbabilityMapCalculator.DecodeString(438894908, null, 2, null), CultureInfo.InvariantCulture),
                        frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceSignal), 4, 518044334))
                }));
            }

            if (!double.IsNaN(upperTarget))
            {
                dataGrid.PrimaryGrid.Rows.Add(new GridRow(new object[]
                {
                    SymbolDefinitionList.DecodeString(3, null, 235147679),
                    upperTarget.ToString(SymbolDefinitionList.DecodeString(2, null, 235147675), CultureInfo.InvariantCulture)
                }));
                dataGrid.PrimaryGrid.Rows.Add(new GridRow(new object[]
                {
                    ProbabilityMapCalculator.DecodeString(438894712, null, 0, null),
                    string.Concat(upperChange.ToString(ProbabilityMapCalculator.DecodeString(438894904, null, 6, null), CultureInfo.InvariantCulture),
                        frmVolatilityCalculator.LookupString(typeof(frmVolatilityCalculator), 7, 518044333))
                }));
            }

            foreach (var row in rows)
                dataGrid.PrimaryGrid.Rows.Add(new GridRow(row));

            // Set only at the end of a full run; none of the early returns reach it.
            isBusy = true;
        }
    }
}
