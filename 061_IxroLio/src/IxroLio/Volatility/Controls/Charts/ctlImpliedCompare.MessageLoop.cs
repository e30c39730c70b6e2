/*
 * Routes custom window messages 1025–1028 into chart work on the UI thread, so callers can post a
 * message instead of calling the control directly. DrawChartAsync posts 1025, whose handler
 * InitializeCompareLayout posts 1026 to refresh the status subtitle, checks for both symbols and
 * at least 30 bars on each side, then clears the series and builds entries on the thread pool.
 * Messages 1027 and 1028 pass whatever SafeItems or the value cache returns from Set(null) to
 * RefreshComparison or UpdateStatistics. RunCompareRefresh is a separate path that shows a status
 * subtitle, repaints and runs a ChartUpdateContext in the background.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlImpliedCompare : UserControl
    {
        [DllImport("user32.dll")]
        private static extern bool PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Handled messages return without calling base.WndProc, and every other message falls
        /// through to default processing.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 1025:
                    InitializeCompareLayout();
                    return;

                case 1026:
                    // Subtitle 1 is hidden first, so it stays hidden when all four checks pass,
                    // and only the first failing check sets its text.
                    chart.Titles[1].Visible = false;

                    if (chartState.SymbolPicker == null)
                    {
                        chart.Titles[1].Text = Properties.Resources.LookupString(6, null, 684264103, typeof(RealTimeVolatilityPanel.CurveTransforms));
                        chart.Titles[1].Visible = true;
                        return;
                    }

                    if (symbolSelection == null)
                    {
                        chart.Titles[1].Text = global::StringTable.LookupString(4L, 2, 1668618495, null);
                        chart.Titles[1].Visible = true;
                        return;
                    }

                    // Thirty bars is the same minimum InitializeCompareLayout requires before
                    // building, so 29 bars shows this message followed by the picker's name.
                    if (barSeries == null || barSeries.Count < 30)
                    {
                        chart.Titles[1].Text = Properties.Resources.LookupString(1, null, 684264146, typeof(Resources.CtlHistoricalImpliedComparison)) + chartState.SymbolPicker.Name;
                        chart.Titles[1].Visible = true;
                        return;
                    }

                    if (chartState.BarData == null || chartState.BarData.Count < 30)
                    {
                        chart.Titles[1].Text = Properties.Resources.LookupString(5, null, 684264150, typeof(Views.CtlSkewnessSimplifiedView)) + symbolSelection.Name;
                        chart.Titles[1].Visible = true;
                    }
                    return;

                case 1027:
                    var items = SafeItems.Set(null);

                    // Nothing is refreshed when Set(null) returns null.
                    if (items != null)
                    {
                        RefreshComparison(items);
                    }
                    return;

                case 1028:
                    UpdateStatistics(chartState.ValueCache.Set(null));
                    return;
            }
            base.WndProc(ref m);
        }

        private void RunCompareRefresh(ChartMode mode)
        {
            var context = new ChartUpdateContext { mode = mode, owner = this };
            chart.Titles[1].Text = Properties.Resources.LookupString(0, null, 684263449, typeof(Resources.ctlStockVolatility2));
            chart.Titles[1].Visible = true;
            ClearAllSeries();
            ResumeSeriesUpdates();
            // Invalidate followed by Update paints the status text at once, before the background
            // update starts.
            Invalidate();
            Update();
            // The update runs on the thread pool, and DrawChartCompleted is chained to run after
            // it whether it succeeds or faults.
            Task.Run(new Action(context.RunChartUpdate)).ContinueWith(new Action<Task>(context.DrawChartCompleted));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void DrawChartAsync()
        {
            beeUI.UIExtensions.PostMessage(windowHandle, 1025u, IntPtr.Zero, IntPtr.Zero);
        }

        private void InitializeCompareLayout()
        {
            var builder = new ImpliedDataBuilder { Owner = this };

            // A queued 1025 message can still arrive while the control is being torn down, so
            // either disposal state stops the work here.
            if (IsDisposed)
            {
                return;
            }

            if (Disposing)
            {
                return;
            }

            builder.Entries = new List<ImpliedPoint>();
            // The subtitle refresh is posted rather than called, so it runs after this handler
            // returns, and its checks mirror the guards below.
            beeUI.UIExtensions.PostMessage(windowHandle, 1026u, IntPtr.Zero, IntPtr.Zero);

            if (chartState.SymbolPicker == null)
            {
                return;
            }

            if (symbolSelection == null)
            {
                return;
            }

            if (barSeries == null)
            {
                return;
            }

            if (barSeries.Count < 30)
            {
                return;
            }

            if (chartState.BarData == null)
            {
                return;
            }

            if (chartState.BarData.Count < 30)
            {
                return;
            }
            // Old series are cleared on the UI thread before BuildEntries starts, and
            // OnTaskCompleted runs after it finishes, whatever the outcome.
            ClearAllSeries();
            Task.Run(new Action(builder.BuildEntries)).ContinueWith(new Action<Task>(builder.OnTaskCompleted));
        }
    }
}
