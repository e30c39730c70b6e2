// Members of ctlXHistoryRiskReward (and the proxy classes its pieces call) that no file holds, written from their callers.
// Proxies do what their names and arguments say; the trailing char/int arguments are obfuscation.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using IxroLio.UI;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward
    {
        // Setter of DpdEnabled (getter: controlsEnabled), as PopulateExpiries is GexEnabled's: keeps the flag and, when it
        // goes off, takes the dark pool series (ClearSeries) off the chart. What else turning it on starts is in no file.
        private void SetEnabledState(bool value)
        {
            if (value == controlsEnabled)
                return;
            controlsEnabled = value;
            if (!value)
                ClearSeries();
        }

        // Setter of OIEnabled (getter: hasPendingUpdate): the same for the open interest series (ClearSeries2).
        private void SetOpenInterestEnabled(bool value)
        {
            if (value == hasPendingUpdate)
                return;
            hasPendingUpdate = value;
            if (!value)
                ClearSeries2();
        }

        // Setter of GexHistoryEnabled (getter: chartContext.IsCalculating): the same for the gamma exposure history series
        // (ClearSeries4).
        private void ApplyVisibility(bool value)
        {
            if (value == chartContext.IsCalculating)
                return;
            chartContext.IsCalculating = value;
            if (!value)
                ClearSeries4();
        }

        // Dispose clears the four overlays' series in turn (ClearSeries, 2, 3, 4); no series list is left for the fourth
        // (gamma exposure history) in the holders, so there is nothing for it to clear: its body is in no file.
        private void ClearSeries4()
        {
        }

        // Mirror of RefreshStripLines (which flips ShowLabels and colours its label ExtraLabelTwo): flips ShowMarkers, which
        // gates the markers the chart paints, colours its label statusLabel (ApplyTemplate colours it by ShowMarkers) and
        // repaints.
        private void ToggleStripLines()
        {
            seriesState.ShowMarkers = !seriesState.ShowMarkers;
            statusLabel.ForeColor = seriesState.ShowMarkers ? chartContext.CallColor : chartContext.PutColor;
            chart.Invalidate();
        }

        // Called after the history chart's axis limits are set (UpdateAxisRange, zoom, RenderPayoffChart). The left-out other
        // version's body (Payoff/ctlXHistoryRiskReward.13.cs) fits the payoff area's primary value axis to the payoff points
        // whose P/L lies within the price range it is handed; which axis and points this version's chart shows that on is not
        // pinned (its price runs on AxisY2), so it does nothing.
        private void ApplyAxisRange(double first, double second)
        {
        }

        // Called where the history is (re)loaded (RefreshChart after the bars arrive, OnModeSelected after the bar style
        // changes); its body is in no file. Written from UpdateRiskRewardSeries, which keeps the last bars of the same series
        // up to date: every bar becomes a high/low/open/close point of the price series at its index, labelled with its date
        // and coloured up or down; the last close, the price range and the axis length follow.
        private void LoadChartData()
        {
            seriesState.callSeries.Points.Clear();
            if (chartContext.BarSeries == null || chartContext.BarSeries.Count < 1)
                return;
            double low = double.PositiveInfinity;
            double high = double.NegativeInfinity;
            for (int i = 0; i < chartContext.BarSeries.Count; i++)
            {
                DataFeed.BarInterface bar = chartContext.BarSeries.GetItem(i);
                if (bar == null)
                    continue;
                DateTime time; double open; double barHigh; double barLow; double close; double volume;
                bar.GetValues(out time, out open, out barHigh, out barLow, out close, out volume);
                int index = seriesState.callSeries.Points.AddXY(i, new object[] { barHigh, barLow, open, close });
                DataPoint point = seriesState.callSeries.Points[index];
                point.AxisLabel = time.ToString(seriesState.chartArea.AxisX.LabelStyle.Format);
                point.Color = close > open ? gridColor : chartContext.DownColor;
                point.BorderColor = point.Color;
                lastValue = close;
                low = Math.Min(low, barLow);
                high = Math.Max(high, barHigh);
            }
            if (low <= high)
                chartContext.PriceRange = new Nevron.GraphicsCore.NRange1DD(low, high);
            seriesState.chartArea.AxisX.Maximum = chartContext.BarSeries.Count;
        }

        // Called by the constructor and RefreshChart before the data is loaded; its body is in no file: it does nothing.
        private void ClearChartState()
        {
        }

        private int timerTicks;

        // The refresh timer's tick, as the left-out other version has it: the timer stays stopped while the work runs and its
        // interval grows to twice the work's time rounded up to 50 ms (it never shrinks).
        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            refreshTimer.Enabled = false;
            try
            {
                var watch = System.Diagnostics.Stopwatch.StartNew();
                DoTimerWork();
                long interval = watch.ElapsedMilliseconds * 2;
                if (interval % 50 != 0)
                    interval = interval - interval % 50 + 50;
                refreshTimer.Interval = Math.Max((int)interval, refreshTimer.Interval);
            }
            finally
            {
                refreshTimer.Enabled = true;
            }
        }

        // The periodic redraw (the timer, or message 1028 from another thread), as the left-out other version has it: skipped
        // while the form is minimized; where the history redraws by the timer (UseTimerToRedrawHistoricalData, which
        // INT_Redraw then leaves alone) every 20th tick applies the queued updates and every 200th tints the payoff area by
        // the strategy's profit or loss; otherwise the chart is repainted when a redraw was asked for.
        private void DoTimerWork()
        {
            if (IsDisposed || Disposing)
                return;
            if (System.Threading.Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                beeUI.UIExtensions.PostMessage(HWND, 1028u, IntPtr.Zero, IntPtr.Zero);
                return;
            }
            try
            {
                Form form = FindForm();
                if (form != null && form.WindowState == FormWindowState.Minimized)
                    return;
                bool applied = false;
                if (UseTimerToRedrawHistoricalData)
                {
                    if (timerTicks % 20 == 0)
                    {
                        PendingUpdate update;
                        while (pendingUpdates.TryDequeue(out update) && update != null)
                        {
                            if (!applied)
                                seriesState.callSeries.Points.SuspendUpdates();
                            UpdateRiskRewardSeries(update.Tick, update.TickIndex);
                            applied = true;
                        }
                    }
                    if (timerTicks % 200 == 0 && strategy != null && strategy.ProfitLoss != 0d)
                    {
                        bool light = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127;
                        Color tint = strategy.ProfitLoss > 0d
                            ? (light ? Color.FromArgb(207, 255, 207) : Color.FromArgb(0, 48, 0))
                            : (light ? Color.FromArgb(255, 207, 207) : Color.FromArgb(48, 0, 0));
                        chart.ChartAreas[1].BackColor = tint;
                        chart.ChartAreas[1].BackSecondaryColor = tint;
                    }
                }
                if (applied)
                    seriesState.callSeries.Points.ResumeUpdates();
                else if (redrawSignal != null && redrawSignal.WaitOne(1))
                {
                    redrawSignal.Reset();
                    chart.Invalidate();
                }
                timerTicks++;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        // SelectedIndexChanged of chartContext.ComboBoxSelector; its body is in no file: it does nothing.
        private void OnSelectorIndexChanged(object sender, EventArgs e)
        {
        }

        internal static void InvokeHandler<T0, T1, T2>(T0 handler, T1 sender, T2 args, int a, int b)
        {
            (handler as EventHandler)?.Invoke(sender, args as EventArgs);
        }

        public partial class InfoBarData
        {
            internal static Color GetStripLineColor(StripLine stripLine, int a, char b) { return stripLine.BorderColor; }

            internal static DataFeed.BarSerie ResolveBarSeries(Guid id, char a, char b) { return DataFeed.HistoryContextManager.GetBarSeries(id); }
        }
    }

    public partial class ctlSimplePayoff
    {
        // The same proxy as Resources.ctlSimplePayoff.GetPayoffChartColor (the one whose keys are pinned).
        internal static Color GetPayoffChartColor(PayoffChartTemplate template, char a, char b)
        {
            return IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor(template, a, b);
        }
    }

    public partial class ctlComparisonPayoff
    {
        // Paired with PayoffTemplateSettings.GetDownsideBreakEven at both its calls: the upside break-even.
        internal static double GetBreakEvenValue(StrategyContext strategy, int a, int b) { return strategy.UpsideBreakEven; }
    }
}

namespace IxroLio.Payoff.Forms
{
    public partial class ctlPortfolioHistoryDataColors
    {
        internal static double ReadSeriesLastPrice(Series series, int a, int b)
        {
            if (series.Points.Count == 0)
                return 0;
            double[] values = series.Points[series.Points.Count - 1].YValues;
            return values[values.Length - 1];
        }

        internal static Montecarlo.Montecarlo GetMontecarloSimulation(StrategyContext strategy, int a, int b) { return strategy.MontecarloSimulation; }
    }

    public partial class frmPayoffTemplateSettings
    {
        internal static bool AreChartSelectionsDifferent<T0, T1>(T0 first, T1 second, int a, char b) where T0 : class where T1 : class { return first != second; }
    }
}

namespace Support
{
    internal sealed partial class ColorSettingsControl
    {
        internal static bool CompareSymbolSelections<T0, T1>(T0 first, T1 second, int a, char b) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection { return first == second; }
    }

    sealed partial class PayoffTemplateControl
    {
        internal static int CompareSymbols<T0, T1>(T0 first, T1 second, int a, char b) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection { return first.CompareForRealtime(second); }
    }

    internal sealed partial class ColorSettingsPanel
    {
        internal static void RefreshPartControl<T0>(T0 control, int a, int b) where T0 : AbstractPartControl { control.Refresh(); }
    }

    internal sealed partial class PayoffColorSettingsPanel
    {
        internal static void AddOpeningHandler(ContextMenuStrip menu, CancelEventHandler handler, char a, int b) { menu.Opening += handler; }
    }
}
