/*
 * Redraws a volatility cone chart for the strategy's main underlying from two merged surfaces, a
 * cone surface and a historical volatility surface. The method first needs a strategy, an
 * underlying, an options chain, a context check that reports false and all six chart series. If
 * either surface is flat, it sets fallback titles and, on the first such redraw, may show a dialog
 * and open a surfaces form. Otherwise it fills the titles, gathers the qualifying expiries from
 * both surfaces and sizes a daily history request from the furthest one. The bars reach LoadCone
 * either at once from cached bars or later through the history context's data event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using beeTheoreticals;
using beeTheoreticalsUI.Forms;
using DataFeed;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Forms;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlVolatilityCone : AbstractPartControl
    {
        protected override void INT_FullRedraw()
        {
            if (strategy == null)
                return;
            var underlying = IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 888, 880);
            if (underlying == null)
                return;
            if (ImpliedVolatilityChart2.GetOptionsChain(underlying, '̪', 775) == null)
                return;
            // Drawing stops when this check is true, so the redraw goes on only while
            // IsContextReady reports false.
            if (ChartPartControl.IsContextReady(strategy, 16, 28))
                return;
            // All six series must already exist, so a redraw that runs before they are created
            // does nothing.
            if (chartHost.PrimarySeries == null || medianSeries == null || upperSeries == null || lowerSeries == null || chartHost.SecondarySeries == null || chartHost.TertiarySeries == null)
                return;

            // Both lookups use "as", so a surface of another type becomes null and is handled by
            // the branches below.
            TheoreticalSurface coneSurface = ctlVolatility.GetMergedSurface(underlying, OptionSeries.HistoricalVolatilityCone, 732, 743) as TheoreticalSurface;
            TheoreticalSurface historicalSurface = ctlVolatility.GetMergedSurface(underlying, OptionSeries.HistoricalVolatility, 330, 369) as TheoreticalSurface;

            // This branch runs only when both surfaces exist and at least one of them is flat.
            if (coneSurface != null && historicalSurface != null
                && (CtlSkewnessSimplifiedView.IsSurfaceFlat(coneSurface, 'ȗ', 'Ȝ') || CtlSkewnessSimplifiedView.IsSurfaceFlat(historicalSurface, 'Ľ', 'Ķ')))
            {
                // IsLoaded works as a one-time latch. Only the first redraw that reaches this
                // state sets the titles and shows the dialog, and later ones return here.
                if (chartHost.IsLoaded)
                    return;
                // The latch is set before the dialog, so later redraws skip this block even if the
                // dialog result is not 100.
                chartHost.IsLoaded = true;
                IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetTitleText(IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(chartHost.Chart, 322, 'ŗ')[1], IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceStringAndMask2(), '̞', 877);
                IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetTitleText(IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(chartHost.Chart, 504, 'ǭ')[2], IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceString5(), 'Ƭ', 479);
                IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetTitleText(IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(chartHost.Chart, 946, 'Χ')[3], string.Empty, 'Ϻ', 905);
                // Any dialog result other than 100 leaves only the fallback titles in place.
                if (ImpliedVolatilityChart.ShowDialog(
                        IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceString7(),
                        IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceStringAndMask(),
                        new string[]
                        {
                            IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceStringAndMask3(),
                            IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceString6()
                        },
                        (IWin32Window)null,
                        IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604673245),
                        IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673235),
                        false,
                        IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673244),
                        659, 752) != 100)
                    return;
                // If FireOpenVolatilitySurfaces does not return a frmVolatilitySurface, nothing
                // more happens.
                frmVolatilitySurface frmVolatilitySurface = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.FireOpenVolatilitySurfaces(this, strategy, 207, 223) as frmVolatilitySurface;
                if (frmVolatilitySurface == null)
                    return;
                SerializationExtensions.AcquireParametricSurface(frmVolatilitySurface, 645, 670);
                return;
            }

            // Control reaches this check when a surface is null or when neither surface is flat.
            // If one surface is still flat here, the fallback titles are set with no dialog and no
            // history request.
            if (CtlSkewnessSimplifiedView.IsSurfaceFlat(coneSurface, 'ŭ', 'Ŧ') || CtlSkewnessSimplifiedView.IsSurfaceFlat(historicalSurface, 'ʇ', 'ʌ'))
            {
                IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetTitleText(IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(chartHost.Chart, 598, 'Ƀ')[1], IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceStringAndMask2(), 'ͬ', 799);
                IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetTitleText(IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(chartHost.Chart, 837, '͐')[2], IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceString5(), '͓', 800);
                IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetTitleText(IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(chartHost.Chart, 93, 'H')[3], string.Empty, 'Ξ', 1005);
                return;
            }

            // From this point both surfaces are usable, so title 1 shows the underlying's security
            // name.
            IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetTitleText(IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(chartHost.Chart, 245, 'à')[1], VolatilityViewSettings.GetSecurityName(underlying, 'ȋ', 'Ȑ'), 'Ϲ', 906);
            // Title 2 shows this value, read from the cone surface, in the format built below.
            double atmVolatility = ImpliedVolatilityChart.GetSurfaceValue(coneSurface, 65, '\u0005');
            string format = StringTable.LookupString(2L, 7, 1668618962, null);
            // When the underlying has price decimals, the format is rebuilt as a decoded prefix
            // followed by one '#' for each decimal. For example, 2 decimals give the prefix plus
            // "##".
            if (ctlImpliedCompare.GetPriceDecimals(underlying, 'ŧ', 354) > 0)
                format = VolatilityViewSettings.ConcatStrings(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604673243), new string('#', ctlImpliedCompare.GetPriceDecimals(underlying, 'Ζ', 915)), 545, 'Ɉ');
            IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetTitleText(IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(chartHost.Chart, 675, 'ʶ')[2], VolatilityViewSettings.ConcatStrings(IxroLio.Volatility.Properties.Resources.LookupString(3, null, 684263571, typeof(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility)), atmVolatility.ToString(format, SnapshotCache.GetCulture('γ', 931)), 339, 'ĺ'), 'ˏ', 700);
            // Title 3 shows the cone surface's acquired date, formatted with a looked-up pattern.
            DateTime acquired = IxroLio.Volatility.Properties.Resources.GetAcquiredDateTime(coneSurface, 490, 492);
            IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetTitleText(IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(chartHost.Chart, 225, 'ô')[3], ChartPartControl.FormatDate(ref acquired, IxroLio.Volatility.Properties.Resources.LookupString(8, null, 684263569, typeof(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility)), 1004, 936), 'ǈ', 443);

            DateTime today = UiPropertyHelpers.GetTimestamp(577, 541);
            List<DateTime> expiries = new List<DateTime>();
            // Collects expiries from the cone curves. A curve is skipped when it is null, when
            // CompareDates with today is true, when fewer than 2 days remain after RoundOrCeil, or
            // when DateStamps is non-empty and lacks its expiry.
            foreach (KeyValuePair<double, TheoreticalCurve> entry in coneSurface.Curves)
            {
                if (entry.Value == null)
                    continue;
                DateTime expiry = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetEffectiveExpiryDate(entry.Value, 'Ţ', 256);
                if (IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.CompareDates(expiry, today, 816, 844))
                    continue;
                TimeSpan remaining = FrmTriggerLevels.GetTimeDifference(expiry, today, '̖', 861);
                if ((int)ColorPickerForm.RoundOrCeil(ColorPickerForm.TimeSpanToDays(ref remaining, '§', 'é'), 'Ź', 'ĺ') < 2)
                    continue;
                if (chartHost.DateStamps != null && chartHost.DateStamps.Count > 0 && !chartHost.DateStamps.Contains(expiry))
                    continue;
                // A date already in the list is not added again, so each expiry appears once
                // across both loops.
                if (!expiries.Contains(expiry))
                    expiries.Add(expiry);
            }
            // This loop applies the same filter to the historical curves, so the list ends up as
            // the union of both surfaces' expiries.
            foreach (KeyValuePair<double, TheoreticalCurve> entry in historicalSurface.Curves)
            {
                if (entry.Value == null)
                    continue;
                DateTime expiry = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetEffectiveExpiryDate(entry.Value, '̢', 832);
                if (IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.CompareDates(expiry, today, 749, 657))
                    continue;
                TimeSpan remaining = FrmTriggerLevels.GetTimeDifference(expiry, today, 'Ɉ', 515);
                if ((int)ColorPickerForm.RoundOrCeil(ColorPickerForm.TimeSpanToDays(ref remaining, '̒', '͜'), 'ö', 'µ') < 2)
                    continue;
                if (chartHost.DateStamps != null && chartHost.DateStamps.Count > 0 && !chartHost.DateStamps.Contains(expiry))
                    continue;
                if (!expiries.Contains(expiry))
                    expiries.Add(expiry);
            }

            // With no qualifying expiry, the titles are written straight into the chart's Titles
            // collection, and no history is requested.
            if (expiries.Count < 1)
            {
                chartHost.Chart.Titles[1].Text = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceStringAndMask2();
                chartHost.Chart.Titles[2].Text = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceString5();
                chartHost.Chart.Titles[3].Text = string.Empty;
                return;
            }

            // Sorting puts the furthest expiry last, and the span below is measured to that date.
            expiries.Sort();
            chartHost.Expiries = expiries;
            TimeSpan span = expiries[expiries.Count - 1] - today;
            // Worked example: a furthest expiry 30.4 days away rounds to 30, plus 1 gives 31 days.
            // Then 31*5/7 is 22.14, which rounds to 22, plus 30 is 52, doubled is 104, and plus
            // 260 gives 364 bars.
            int days = (int)Math.Round(span.TotalDays) + 1;
            int barsCount = (int)(Math.Round(days * 5d / 7d) + 30d) * 2 + 260;
            // MaxWindow holds the calendar-day count, while SimulationDays holds the bar count
            // requested below.
            chartHost.MaxWindow = days;
            chartHost.SimulationDays = barsCount;
            // The selection asks for that many daily bars at interval 1 for the historical symbol
            // of the strategy's user-defined main underlying. It is used only when a new history
            // context is started.
            ChartSelection selection = new ChartSelection
            {
                BarsCount = barsCount,
                Interval = 1,
                Periodicity = Periodicity.Daily,
                SymbolSelection = strategy.UserDefinedMainUnderlying.HistoricalDataSymbol
            };
            // Any running history context for this chart host is stopped and its identifier
            // cleared, so each chart host has at most one active request.
            if (chartHost.Identifier != Guid.Empty)
            {
                HistoryContextManager.Stop(chartHost.Identifier);
                chartHost.Identifier = Guid.Empty;
            }
            // When bars are already held, LoadCone runs at once with the identifier, which is
            // Guid.Empty at this point, and no request is started.
            if (chartHost.BarSeries != null)
            {
                LoadCone(chartHost.Identifier, chartHost.BarSeries);
                return;
            }
            // A fresh identifier is created for the new request.
            chartHost.Identifier = Guid.NewGuid();
            HistoryContextEvents events = new HistoryContextEvents();
            // LoadCone is subscribed before Start, so data made available by the new context has a
            // handler from the outset.
            events.OnDataAvailable += new HistoryContextEvents.OnDataAvailableDelegate(LoadCone);
            HistoryContextManager.Start(chartHost.Identifier, selection, events);
        }
    }
}
