/*
 * Handles the menus and label colours of the risk/reward history chart control. Menu clicks choose
 * a time frame, a chart mode or one vertical overlay. Each handler updates the shared state (the
 * overlay flags, TimeFrame and seriesState) and the menu check marks together so they stay in
 * agreement. OnMenuOpening re-syncs the marks from the flags each time the menu opens. ResetZoom
 * fits the X axis to the latest bars and redraws.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using Support;
using static galdaLio.Strategies.PayoffChartTemplate;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        private void ApplyLabelColor(Label e)
        {
            if (e == null || e.Tag == null)
                return;
            // Tag must hold a value readable as a double; NaN means there is no value, and the
            // label keeps its current colour.
            var m = InfoBarData.ReadDoubleValue<object>(e.Tag, 566, 544);
            if (double.IsNaN(m))
                return;
            // Values whose magnitude, as GetAbsoluteValue returns it, is below double.Epsilon
            // count as zero and get CallColor. Otherwise 0.5 gets gridColor and -2 gets
            // BorderColor.
            if (InfoBarData.GetAbsoluteValue(m, 355, 289) < double.Epsilon)
            {
                e.ForeColor = chartContext.CallColor;
                return;
            }
            if (m > double.Epsilon)
                e.ForeColor = gridColor;
            else
                e.ForeColor = chartContext.BorderColor;
        }

        private void OnPeriodicityMenuClick(object e, EventArgs m)
        {
            // Menu items carry their PeriodicityPair in Tag; senders that are not menu items, or
            // items with any other Tag, are ignored.
            var x = e as ToolStripMenuItem;
            if (x == null)
                return;
            if (x.Tag is PeriodicityPair z)
                SetTimeFrame(z);
        }

        private void SetTimeFrame(PeriodicityPair e)
        {
            // Two time frames count as equal when GetPeriodSeconds gives the same length, so
            // re-picking the current one leaves the menus and points untouched. When TimeFrame is
            // still null, the check is skipped.
            if (TimeFrame != null
                && ctlPayoffTemplateGammaExposure.GetPeriodSeconds(e, '\u0088', 148) == ctlPayoffTemplateGammaExposure.GetPeriodSeconds(TimeFrame, '\u0104', 280))
                return;

            // The shared ApplyPeriodicityChecked delegate sets each of these ten menu items from
            // the new pair, keeping the menu marks in step with TimeFrame.
            Action<ToolStripMenuItem, PeriodicityPair> apply = DelegateCache.Instance.ApplyPeriodicityChecked;
            apply(chartContext.FirstMenuItem, e);
            apply(menuItemCopy, e);
            apply(chartContext.SeventhMenuItem, e);
            apply(menuItemExport, e);
            apply(contextMenuItem, e);
            apply(hideMenuItem, e);
            apply(chartContext.SecondMenuItem, e);
            apply(chartContext.ThirdMenuItem, e);
            apply(chartContext.FourthMenuItem, e);
            apply(chartContext.FifthMenuItem, e);

            TimeFrame = e;
            // Both series are emptied so no points from the previous time frame stay on the chart.
            seriesState.callSeries.Points.Clear();
            seriesState.putSeries.Points.Clear();

            // Intraday, daily or weekly, and monthly frames each get their own X axis label
            // format; any other periodicity keeps the format already set.
            switch (e.Periodicity)
            {
                case Periodicity.Second:
                case Periodicity.Minutely:
                case Periodicity.Hourly:
                    seriesState.chartArea.AxisX.LabelStyle.Format = frmComparisonPayoffSettings.DecodeString(null, 1854201364, 1);
                    break;
                case Periodicity.Daily:
                case Periodicity.Weekly:
                    seriesState.chartArea.AxisX.LabelStyle.Format = ctlChartsCompound.DecodeStringTable(null, 1, 5L, 925478711);
                    break;
                case Periodicity.Monthly:
                    seriesState.chartArea.AxisX.LabelStyle.Format = frmComparisonPayoffSettings.DecodeString(null, 1854201353, 1);
                    break;
            }

            // GEX history is kept on only with a daily frame, matching OnMenuOpening, which
            // enables its menu item only for Daily.
            if (GexHistoryEnabled && e.Periodicity != Periodicity.Daily)
                GexHistoryEnabled = false;
        }

        private void OnMenuOpening(object e, CancelEventArgs m)
        {
            // Check marks are rebuilt from the flags on every opening. noneMenuItem is checked
            // only when all four overlay flags are off.
            chartContext.NinthMenuItem.Checked = DpdEnabled;
            oiMenuItem.Checked = OIEnabled;
            gexMenuItem.Checked = GexEnabled;
            chartContext.TenthMenuItem.Checked = GexHistoryEnabled;
            noneMenuItem.Checked = !DpdEnabled && !OIEnabled && !GexEnabled && !GexHistoryEnabled;
            // The field periodicity, not TimeFrame, decides this; when it is null the comparison
            // is false and the item is disabled.
            chartContext.TenthMenuItem.Enabled = periodicity?.Periodicity == Periodicity.Daily;
            chartContext.EleventhMenuItem.Checked = seriesState.markerState == ChartMode.Bars;
            chartContext.TwelfthMenuItem.Checked = seriesState.markerState == ChartMode.Candles;
            modeMenuItemTwo.Checked = seriesState.markerState == ChartMode.Line;
            chartContext.ThirteenthMenuItem.Checked = seriesState.markerState == ChartMode.Area;
        }

        private void OnSaveImageClick(object e, EventArgs m)
        {
            SaveAsImage();
        }

        private void OnPrintClick(object e, EventArgs m)
        {
            PrintChart();
        }

        private void ApplyVerticalOverlay(object e, EventArgs m)
        {
            // DPD takes precedence. Otherwise GexEnabled wins over OIEnabled because it is checked
            // last. With no flag set, or only GexHistoryEnabled, the overlay is None.
            VerticalOverlay z = VerticalOverlay.None;
            if (DpdEnabled)
            {
                z = VerticalOverlay.DPD;
            }
            else
            {
                if (OIEnabled)
                    z = VerticalOverlay.OpenInterest;
                if (GexEnabled)
                    z = VerticalOverlay.GammaExposure;
            }
            SetCrossedOverlay(PayoffTemplateControl.GetPayoffTemplate(strategy, 290, 277), z, '\u0289', 718);
            // Listeners on changeHandler are notified after the overlay is set; nothing is raised
            // when no handler is attached.
            changeHandler?.Invoke(this, EventArgs.Empty);
        }

        private void ResetOverlays(object e, EventArgs m)
        {
            // Clears every flag and its check mark and checks noneMenuItem; the overlay on the
            // template is not reapplied here.
            DpdEnabled = false;
            OIEnabled = false;
            GexEnabled = false;
            GexHistoryEnabled = false;
            chartContext.NinthMenuItem.Checked = false;
            oiMenuItem.Checked = false;
            gexMenuItem.Checked = false;
            chartContext.TenthMenuItem.Checked = false;
            noneMenuItem.Checked = true;
        }

        /// <summary>
        /// De option DarkPool
        /// </summary>
        private void OnDpdToggled(object e, EventArgs m)
        {
            // Each of the four toggle handlers flips its own flag and clears the other three, so
            // at most one flag is on afterwards. For example, with DPD on, clicking Open Interest
            // leaves only OI on; clicking DPD twice ends with everything off and noneMenuItem
            // checked.
            DpdEnabled = !DpdEnabled;
            OIEnabled = false;
            GexEnabled = false;
            GexHistoryEnabled = false;
            chartContext.NinthMenuItem.Checked = DpdEnabled;
            oiMenuItem.Checked = OIEnabled;
            gexMenuItem.Checked = GexEnabled;
            chartContext.TenthMenuItem.Checked = GexHistoryEnabled;
            noneMenuItem.Checked = !(DpdEnabled || OIEnabled || GexEnabled || GexHistoryEnabled);
        }

        /// <summary>
        /// De option OpenInterest
        /// </summary>
        private void OnOiToggled(object e, EventArgs m)
        {
            OIEnabled = !OIEnabled;
            DpdEnabled = false;
            GexEnabled = false;
            GexHistoryEnabled = false;
            chartContext.NinthMenuItem.Checked = DpdEnabled;
            oiMenuItem.Checked = OIEnabled;
            gexMenuItem.Checked = GexEnabled;
            chartContext.TenthMenuItem.Checked = GexHistoryEnabled;
            noneMenuItem.Checked = !(DpdEnabled || OIEnabled || GexEnabled || GexHistoryEnabled);
        }

        private void OnGexToggled(object e, EventArgs m)
        {
            GexEnabled = !GexEnabled;
            DpdEnabled = false;
            OIEnabled = false;
            GexHistoryEnabled = false;
            chartContext.NinthMenuItem.Checked = DpdEnabled;
            oiMenuItem.Checked = OIEnabled;
            gexMenuItem.Checked = GexEnabled;
            chartContext.TenthMenuItem.Checked = GexHistoryEnabled;
            noneMenuItem.Checked = !(DpdEnabled || OIEnabled || GexEnabled || GexHistoryEnabled);
        }

        private void OnGexHistoryToggled(object e, EventArgs m)
        {
            // This toggle does not check the time frame; a later SetTimeFrame with a non-daily
            // frame switches it back off.
            GexHistoryEnabled = !GexHistoryEnabled;
            DpdEnabled = false;
            OIEnabled = false;
            GexEnabled = false;
            chartContext.NinthMenuItem.Checked = DpdEnabled;
            oiMenuItem.Checked = OIEnabled;
            gexMenuItem.Checked = GexEnabled;
            chartContext.TenthMenuItem.Checked = GexHistoryEnabled;
            noneMenuItem.Checked = !(DpdEnabled || OIEnabled || GexEnabled || GexHistoryEnabled);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void OnModeSelected(object e, EventArgs m)
        {
            var x = e as ToolStripMenuItem;
            if (x == null)
                return;

            ChartMode z;

            // If Tag does not hold a ChartMode, the cast throws and the current mode is used, so
            // the equality check below returns without changing anything.
            try
            {
                z = (ChartMode)x.Tag;
            }
            catch
            {
                z = seriesState.markerState;
            }

            if (z == seriesState.markerState)
                return;

            seriesState.markerState = z;
            // Only the call series changes chart type; LoadChartData then refills the chart in the
            // new mode.
            Series series = seriesState.callSeries;
            switch (z)
            {
                case ChartMode.Bars:
                    series.ChartType = SeriesChartType.Stock;
                    break;
                case ChartMode.Candles:
                    series.ChartType = SeriesChartType.Candlestick;
                    break;
                case ChartMode.Line:
                    series.ChartType = SeriesChartType.Line;
                    break;
                case ChartMode.Area:
                    series.ChartType = SeriesChartType.Area;
                    break;
            }
            LoadChartData();
        }

        public void ResetZoom()
        {
            BarSerie bars = chartContext.BarSeries;
            // A null BarSeries counts as zero bars, giving an axis from 0 to 0.
            int count = bars == null ? 0 : frmPayoffTemplateSettings.GetBarSerieCount<BarSerieInterface>(bars, 803, 830);
            // The axis shows the last Step bars. With 300 bars and Step 100 it spans 200 to 300;
            // with 50 bars the start of -50 is clamped to 0, giving 0 to 50.
            int start = count - chartContext.Step;
            if (start < 0)
                start = 0;
            seriesState.chartArea.AxisX.Minimum = start;
            seriesState.chartArea.AxisX.Maximum = count;
            UpdatePayoffChart();
        }
    }
}
