/*
 * Rebuilds every series of the payoff comparison chart from the calculator's cached curves, over
 * an X range taken from lastPrice and the exposure cursor value. Guard checks come first, and a
 * set full-recalc flag sends the work to INT_Redraw instead. After that, point updates on all
 * series are suspended and cleared. The four comparison series are reordered so the highlighted
 * one comes last, and each curve whose menu item is checked is plotted. One series per security is
 * kept in step with the calculator's per-security dictionaries, and label formats and strip-line
 * offsets are applied before updates resume. The calculator, the exposure object and the Checked
 * states of the menu items are the shared state read throughout, and the catch block resumes any
 * suspended updates.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;

using System.Windows.Forms.DataVisualization.Charting;

using DevComponents.DotNetBar.Metro.ColorTables;

using galdaLio;
using galdaLio.Strategies;
using beeUI;

using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.UI;

using Support;

using zalneBex;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        /// <summary>
        /// Performs the full rebuild; each early return below leaves the chart and
        /// m_fullRedrawRequired exactly as they were.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            var sw = new Stopwatch();
            sw.Restart();

            if (IsDisposed)
            {
                return;
            }

            if (strategy == null)
            {
                return;
            }

            if (PayoffTemplateControl.GetPayoffTemplate(strategy, 93, 106) == null)
            {
                return;
            }

            // With the full-recalc flag set, INT_Redraw does the drawing and nothing further in
            // this method runs.
            if (OpenInterestPayoffPanel.GetFullRecalcFlag(strategy, 255, 136))
            {
                INT_Redraw();
                return;
            }

            bool pointsSuspended = false;
            try
            {
                string retValFormat = calculator.Notes;
                string yScalesFormat = calculator.Description;

                _ = calculator.Label;

                var priceRange = calculator.PriceRange;
                var returnRange = calculator.ReturnRange;

                // IsWithinBounds may change both ends through ref and returns false to abort
                // before the chart is touched.
                double minX = lastPrice;
                double maxX = exposure.CursorValue;

                if (!IsWithinBounds(ref minX, ref maxX))
                {
                    return;
                }

                if (ColorSettingsPanel.IsInvalidValue(minX, '\u033D', 853))
                {
                    return;
                }

                if (ColorSettingsPanel.IsInvalidValue(maxX, '\u026A', 514))
                {
                    return;
                }

                // Both ends must be positive and the span non-zero; for example minX 100 and maxX
                // 100 give a span of 0, below Epsilon, so the method returns.
                if (minX < double.Epsilon || maxX < double.Epsilon || maxX - minX < double.Epsilon)
                {
                    return;
                }

                // Cleared only once every range check has passed, so a rejected range leaves the
                // full redraw still pending.
                m_fullRedrawRequired = false;

                OpenInterestPayoffPanel.SetAxisRange(payoffChart.ChartAreas[0].AxisX, double.NaN, 1013, 905);
                OpenInterestPayoffPanel.SetAxisRange(payoffChart.ChartAreas[0].AxisX, double.NaN, 309, 334);

                // Updates stay suspended from here until the ResumeUpdates loop near the end. An
                // exception in between is handled by resuming them in the catch block.
                foreach (Series series in payoffChart.Series)
                {
                    // Clearing every series here means a curve whose menu item is unchecked below
                    // ends up empty rather than keeping stale points.
                    series?.Points.SuspendUpdates();
                    series?.Points.Clear();
                }
                // Set only after all series are suspended, so the catch block knows whether
                // ResumeUpdates is owed.
                pointsSuspended = true;

                // The four comparison series are detached here so they can be reinserted in a
                // fixed order from index 1 onward.
                payoffChart.Series.Remove(secondarySeries);

                payoffChart.Series.Remove(exposure.NetSeries);

                payoffChart.Series.Remove(exposure.AggregateSeries);

                payoffChart.Series.Remove(exposure.GammaSeries);

                Series highlighedMC = null;

                // ActiveIndex chooses the highlighted series; any value outside 0 to 3 leaves it
                // null and no series is singled out.
                switch (exposure.ActiveIndex)
                {
                    case 0:
                        highlighedMC = secondarySeries;
                        break;
                    case 1:
                        highlighedMC = exposure.NetSeries;
                        break;
                    case 2:
                        highlighedMC = exposure.AggregateSeries;
                        break;
                    case 3:
                        highlighedMC = exposure.GammaSeries;
                        break;
                }

                // Insertion starts at index 1, leaving whatever sits at index 0 in place. For
                // example ActiveIndex 1 gives secondary at 1, Aggregate at 2, Gamma at 3 and Net
                // at 4, so the highlighted series comes last and is drawn after the other three.
                int indexIncrement = 1;

                if (highlighedMC != secondarySeries)
                {
                    payoffChart.Series.Insert(indexIncrement++, secondarySeries);
                }

                if (highlighedMC != exposure.NetSeries)
                {
                    payoffChart.Series.Insert(indexIncrement++, exposure.NetSeries);
                }

                if (highlighedMC != exposure.AggregateSeries)
                {
                    payoffChart.Series.Insert(indexIncrement++, exposure.AggregateSeries);
                }

                if (highlighedMC != exposure.GammaSeries)
                {
                    payoffChart.Series.Insert(indexIncrement++, exposure.GammaSeries);
                }

                // When nothing is highlighted, all four were already inserted by the checks above,
                // so nothing is added twice.
                if (highlighedMC != null)
                {
                    payoffChart.Series.Insert(indexIncrement++, highlighedMC);
                }

                exposure.PriceSeries.Enabled = PayoffColorSettingsPanel.GetDisplayFlag(PayoffTemplateControl.GetPayoffTemplate(strategy, 605, 618), 'D', '\u0012');

                if (exposure.PriceSeries.Enabled)
                {
                    ctlXHistoryRiskReward.SetDataPointBorderColors(exposure.PriceSeries, ctlSimplePayoff.GetPayoffChartColor(PayoffTemplateControl.GetPayoffTemplate(strategy, 412, 427), '\u01E5', '\u01C3'), 800, 861);
                    // The fill uses a template chart colour with alpha 32 of 255, so the area
                    // stays mostly see-through under its border colour.
                    ctlXHistoryRiskReward.SetDataPointColors(exposure.PriceSeries, Color.FromArgb(32, ctlSimplePayoff.GetPayoffChartColor(PayoffTemplateControl.GetPayoffTemplate(strategy, 736, 727), '\u01DD', '\u01FB')), '\u0010', 16);

                    PlotCurvePoints(exposure.PriceSeries, calculator.priceCache, minX, maxX);

                    StrategyContext.Properties selectedGreek = ColorSettingsPanel.GetSelectedGreek(PayoffTemplateControl.GetPayoffTemplate(strategy, 221, 234), 294, '\u0141');
                    string greekName = selectedGreek.ToString();
                    string currency = ctlXHistoryRiskReward.InfoBarData.GetCurrencySymbol(strategy, 119, 'f');

                    // Without a currency symbol the Y-axis title is the greek name alone;
                    // otherwise the format string combines greek name and currency.
                    payoffChart.ChartAreas[0].AxisY.Title = string.IsNullOrEmpty(currency) ? greekName : string.Format(frmComparisonPayoffSettings.DecodeString(null, 1854201002, 3), greekName, currency);
                }

                if (exposure.ResetMenuItem.Checked)
                {
                    PlotCurvePoints(exposure.CallSeries, calculator.spotPriceCache, minX, maxX);

                    MetroColorGeneratorParameters colorParameters = ctlChartsCompound.GetMetroColorParameters('\u028C', 758);

                    // The default colour depends on whether the metro colour's luminance exceeds
                    // 127; the switch then overrides it for ActiveIndex 0 to 3 so the call series
                    // matches the highlighted series.
                    Color color = ctlSimplePayoff.GetColorLuminance(ctlPayoffTemplateOpenInterest.ResolveMetroColor(ref colorParameters, '\u026E', 514), 781, 863) > 127
                        ? ColorSettingsControl.ResolveColor('\u0309', 834)
                        : ctlChartsCompound.GetLookupColor('\u0264', '\u022A');

                    switch (exposure.ActiveIndex)
                    {
                        case 0:
                            color = secondarySeries.Color;
                            break;
                        case 1:
                            color = exposure.NetSeries.Color;
                            break;
                        case 2:
                            color = exposure.AggregateSeries.Color;
                            break;
                        case 3:
                            color = exposure.GammaSeries.Color;
                            break;
                    }

                    ctlXHistoryRiskReward.SetDataPointColors(exposure.CallSeries, color, '\u00B0', 176);
                    ctlXHistoryRiskReward.SetDataPointBorderColors(exposure.CallSeries, color, 824, 837);
                }

                // Each curve is plotted only when its menu item is checked, each from its own
                // calculator cache and over the same X range.
                if (mainStrategyItem.Checked)
                {
                    PlotCurvePoints(primarySeries, calculator.volatilityCache, minX, maxX);
                }

                if (exposure.CopyMenuItem.Checked)
                {
                    PlotCurvePoints(secondarySeries, calculator.greeksCache, minX, maxX);
                }

                if (copyMenuItem.Checked)
                {
                    PlotCurvePoints(exposure.NetSeries, calculator.impliedVolatilityCache, minX, maxX);
                }

                if (exposure.SaveMenuItem.Checked)
                {
                    PlotCurvePoints(exposure.AggregateSeries, calculator.deltaCache, minX, maxX);
                }

                if (exposure.ZoomMenuItem.Checked)
                {
                    PlotCurvePoints(exposure.GammaSeries, calculator.gammaCache, minX, maxX);
                }

                // A single marker point is added only when the tuple's X lies inside the inclusive
                // range minX to maxX.
                if (priceRange != null && priceRange.Item1 >= minX && priceRange.Item1 <= maxX)
                {
                    exposure.PutSeries.Points.AddXY(priceRange.Item1, priceRange.Item2);
                }

                if (returnRange != null && returnRange.Item1 >= minX && returnRange.Item1 <= maxX)
                {
                    MarkerSeries.Points.AddXY(returnRange.Item1, returnRange.Item2);
                }

                // The securities list gathers the keys of each per-security dictionary whose two
                // menu items are both checked; a security present in several dictionaries appears
                // more than once.
                var seriesToRemove = new List<Series>();
                var securities = new List<Security>();
                var seriesBySecurity = new Dictionary<Security, Series>();

                if (mainStrategyItem.Checked && exposure.ExportMenuItem.Checked)
                {
                    securities.AddRange(calculator.spotPriceCacheBySecurity.Keys);
                }

                if (exposure.CopyMenuItem.Checked && exportMenuItem.Checked)
                {
                    securities.AddRange(calculator.curvesBySecurity.Keys);
                }

                if (copyMenuItem.Checked && exposure.PrintMenuItem.Checked)
                {
                    securities.AddRange(calculator.payoffsBySecurity.Keys);
                }

                if (exposure.SaveMenuItem.Checked && contextMenuItem.Checked)
                {
                    securities.AddRange(calculator.dividendCacheBySecurity.Keys);
                }

                if (exposure.ZoomMenuItem.Checked && resetMenuItem.Checked)
                {
                    securities.AddRange(calculator.scenariosBySecurity.Keys);
                }

                // First pass: series tagged with a security not in the list are marked for
                // removal, and the first series found for each listed security is recorded.
                // Untagged series are never removed. Removal waits until after the loop so the
                // collection is not changed while it is enumerated.
                foreach (Series series in payoffChart.Series)
                {
                    if (series == null)
                    {
                        continue;
                    }

                    var security = series.Tag as Security;
                    if (security == null)
                    {
                        continue;
                    }

                    if (!securities.Contains(security))
                    {
                        seriesToRemove.Add(series);
                    }
                    else if (!seriesBySecurity.ContainsKey(security))
                    {
                        seriesBySecurity.Add(security, series);
                    }
                }

                foreach (Series series in seriesToRemove)
                {
                    payoffChart.Series.Remove(series);
                }

                // Second pass: every listed security gets a series, matched by reference to its
                // Tag. A duplicate entry finds the series already present, and the ContainsKey
                // check stops a second Add.
                foreach (Security security in securities)
                {
                    bool found = false;

                    foreach (Series series in payoffChart.Series)
                    {
                        if (series == null)
                        {
                            continue;
                        }

                        var taggedSecurity = series.Tag as Security;
                        if (taggedSecurity == null || !ReferenceEquals(taggedSecurity, security))
                        {
                            continue;
                        }

                        if (!seriesBySecurity.ContainsKey(security))
                        {
                            seriesBySecurity.Add(security, series);
                        }

                        found = true;
                        break;
                    }

                    if (found)
                    {
                        continue;
                    }

                    // A new series goes on the secondary Y axis with leg colours for border and
                    // fill. It is inserted at index 0, ahead of every other series.
                    var newSeries = new Series();
                    newSeries.Tag = security;
                    newSeries.Name = ctlSimplePayoff.GetSecurityName(security, 440, '\u01C6');
                    newSeries.YAxisType = AxisType.Secondary;
                    PayoffSettingsControl2.ApplyMarkerStyle(newSeries, 2, 218, 208);
                    newSeries.ChartType = SeriesChartType.Line;
                    newSeries.XValueType = ChartValueType.Double;
                    newSeries.YValueType = ChartValueType.Double;
                    ctlXHistoryRiskReward.SetDataPointBorderColors(newSeries, ctlPayoffTemplateOpenInterest.GetLegColor(security, 781, 826), 385, 508);
                    ctlXHistoryRiskReward.SetDataPointColors(newSeries, ctlPayoffTemplateOpenInterest.GetLegColor(security, 434, 389), '\u03DE', 990);

                    payoffChart.Series.Insert(0, newSeries);
                    seriesBySecurity.Add(security, newSeries);
                }

                // The same security-to-series map is passed with each of the five per-security
                // dictionaries in turn.
                PlotSecurityCurves(minX, maxX, calculator.spotPriceCacheBySecurity, seriesBySecurity);
                PlotSecurityCurves(minX, maxX, calculator.curvesBySecurity, seriesBySecurity);
                PlotSecurityCurves(minX, maxX, calculator.payoffsBySecurity, seriesBySecurity);
                PlotSecurityCurves(minX, maxX, calculator.dividendCacheBySecurity, seriesBySecurity);
                PlotSecurityCurves(minX, maxX, calculator.scenariosBySecurity, seriesBySecurity);

                // Each format is assigned only when it differs from the current one.
                if (payoffChart.ChartAreas[0].AxisX.LabelStyle.Format != retValFormat)
                    payoffChart.ChartAreas[0].AxisX.LabelStyle.Format = retValFormat;
                if (exposure.AxisLabelStyle != null && exposure.AxisLabelStyle.Format != retValFormat)
                    exposure.AxisLabelStyle.Format = retValFormat;
                if (priceMarker != null && priceMarker.Format != retValFormat)
                    priceMarker.Format = retValFormat;

                double stdDevLowerLimit = calculator.Margin;
                double stdDevUpperLimit = calculator.Ceiling;

                // A strip line is pushed to negative infinity when its feature is off or its limit
                // is NaN or infinite; the same rule holds for all six lines below.
                if (this.StdDevVisible && !double.IsNaN(stdDevLowerLimit) && !double.IsInfinity(stdDevLowerLimit))
                    expiryStripLine.IntervalOffset = stdDevLowerLimit;
                else
                    expiryStripLine.IntervalOffset = double.NegativeInfinity;

                if (this.StdDevVisible && !double.IsNaN(stdDevUpperLimit) && !double.IsInfinity(stdDevUpperLimit))
                    PriceMarkerLine.IntervalOffset = stdDevUpperLimit;
                else
                    PriceMarkerLine.IntervalOffset = double.NegativeInfinity;

                double monteLowerLimit = calculator.GetEndValue();
                double monteUpperLimit = calculator.GetCachedValue();

                if (this.MontecarloVisible && !double.IsNaN(monteLowerLimit) && !double.IsInfinity(monteLowerLimit))
                    exposure.ZeroStripLine.IntervalOffset = monteLowerLimit;
                else
                    exposure.ZeroStripLine.IntervalOffset = double.NegativeInfinity;

                if (this.MontecarloVisible && !double.IsNaN(monteUpperLimit) && !double.IsInfinity(monteUpperLimit))
                    lowerStripLine.IntervalOffset = monteUpperLimit;
                else
                    lowerStripLine.IntervalOffset = double.NegativeInfinity;

                double excursionLowerLimit = calculator.GetStepValue();
                double excursionUpperLimit = calculator.GetOffsetValue();

                if (this.ExcursionVisible && !double.IsNaN(excursionLowerLimit) && !double.IsInfinity(excursionLowerLimit))
                    exposure.SpotStripLine.IntervalOffset = excursionLowerLimit;
                else
                    exposure.SpotStripLine.IntervalOffset = double.NegativeInfinity;

                if (this.ExcursionVisible && !double.IsNaN(excursionUpperLimit) && !double.IsInfinity(excursionUpperLimit))
                    excursionLine.IntervalOffset = excursionUpperLimit;
                else
                    excursionLine.IntervalOffset = double.NegativeInfinity;

                // Resumes the updates suspended at the start; the flag is then cleared so the
                // catch block does not resume them a second time.
                foreach (Series series in payoffChart.Series)
                {
                    if (series is Series)
                    {
                        series.Points.ResumeUpdates();
                    }
                }
                pointsSuspended = false;

                UIExtensions.SetYScalesFormatString(payoffChart, yScalesFormat);

                // The OR-assignment can only turn excursionEnabled on, once the volatility cache
                // holds 250 or more entries; this method never switches it off.
                excursionEnabled |= (calculator.volatilityCache != null && calculator.volatilityCache.Count >= 250);
            }
            catch (Exception ex)
            {
                // The failure is logged and suspended updates are resumed. The chart keeps
                // whatever state it reached, and m_fullRedrawRequired stays false if it was
                // cleared before the exception.
                Logger.Iceberg.Error(ex);
                if (pointsSuspended)
                {
                    foreach (Series series in payoffChart.Series)
                    {
                        series?.Points.ResumeUpdates();
                    }
                }
            }

            sw.Stop();
        }
    }
}
