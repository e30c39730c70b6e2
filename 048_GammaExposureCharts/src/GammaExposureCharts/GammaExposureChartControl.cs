/*
 * Colours a gamma-exposure chart from the control's strategy payoff template and refreshes it from
 * a timer. ApplyChartTheme reads colours from strategy.PayoffTemplate and pushes them onto the
 * chart titles, the four series, the labels and the strip lines. OnTimerTick runs as a
 * System.Threading.Timer callback: it pauses the view's refresh timer and then runs RefreshChart
 * on the UI thread. Per-expiry request states and per-expiry gamma data are kept in concurrent
 * dictionaries keyed by the expiry selection.
 */
using calneVo;
using DevComponents.DotNetBar;
using IxroLio.GammaExposure.Resources;
using IxroLio.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Title = System.Windows.Forms.DataVisualization.Charting.Title;
using IxroLio.GammaExposure.Classes;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl : AbstractPartControl
    {
        private static readonly System.Drawing.Point ChartOrigin;
        private Control hostControl;
        private readonly ThreadSafeObject<System.Drawing.Point> cursorPosition;
        /// <summary>
        /// ConcurrentDictionary lets timer-thread and UI-thread code add or read request states per
        /// expiry selection without an outer lock.
        /// </summary>
        private readonly ConcurrentDictionary<global::DataFeed.OptionChainTradingClassExpirySelection, GammaExposureChartControl.ExpiryRequestState> expiryStates;
        /// <summary>
        /// Gamma results per expiry selection, with the whole dictionary held inside a
        /// ThreadSafeObject so the dictionary instance itself can be swapped as one value.
        /// </summary>
        private readonly ThreadSafeObject<ConcurrentDictionary<global::DataFeed.OptionChainTradingClassExpirySelection, global::IxroLio.GammaExposure.Classes.GammaExposureData>> gammaDataByExpiry;
        private DateTime lastRefreshTime;
        private string statusText;
        private GammaExposureCalculator Mode;
        private string Label;
        private bool isDragging;
        private StripLine ExpiryStrip;
        private int selectedIndex;
        private bool IsRunning;
        private ManualResetEvent ResetSignal;
        private EventHandler refreshHandler;
        private IContainer components;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
        private PanelEx chartPanel;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label PutLabel;
        private ToolStripSeparator menuSeparator;
        private ToolStripMenuItem resetMenuItem;
        private ToolStripSeparator ExportSeparator;
        private System.Windows.Forms.Label StatusLabel;
        private IxroLio.GammaExposure.Views.CtlViewGammaExposure.ViewControls view;
        /// <summary>
        /// Win32 GetFocus returns the handle of the window with keyboard focus on the calling
        /// thread's message queue, or zero if none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();
        public void ApplyChartTheme()
        {
            // Without a strategy there is no template to read, so the chart keeps its current
            // colours.
            if (this.strategy == null)
            {
                return;
            }
            // A null template lookup ends the method before any chart property is touched.
            if (IxroLio.GammaExposure.Classes.GammaExposureData.GetPayoffTemplate(this.strategy, 'ɦ', 'Ȉ') == null)
            {
                return;
            }
            IxroLio.GammaExposure.Classes.GammaExposureData.ApplyPayoffToChart(IxroLio.GammaExposure.Classes.GammaExposureData.GetPayoffTemplate(this.strategy, 'ϋ', 'Υ'), this.chart, 816, 877);
            // Every non-null title is tinted with the value ColorWithAlpha builds from 64 and the
            // foreground colour.
            foreach (Title title in (Collection<Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles(this.chart, 50, 122))
            {
                if (title != null)
                {
                    IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.SetTitleForeColor(title, GammaExposurePanel.ColorWithAlpha(64, this.strategy.PayoffTemplate.ForegroundColor, 293, 326), 950, 902);
                }
            }
            // Runs after the loop, so title 0 ends with the plain foreground colour and the other
            // titles keep the tinted one.
            IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.SetTitleForeColor(((Collection<Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles(this.chart, 517, 589))[0], this.strategy.PayoffTemplate.ForegroundColor, 340, 356);
            // Series indexes map to template colours in a fixed order: 0 call, 1 put, 2 net, 3
            // aggregate; the chart must hold at least four series or the indexers throw.
            IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.SetDataPointColor(((Collection<Series>)IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.GetChartSeries(this.chart, 'Ƞ', 626))[0], this.strategy.PayoffTemplate.GexCallColor, 988, 943);
            // BackSecondaryColor is set alongside the point colour; the labels below read their
            // colour back from it.
            this.chart.Series[0].BackSecondaryColor = this.strategy.PayoffTemplate.GexCallColor;
            IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.SetDataPointColor(((Collection<Series>)IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.GetChartSeries(this.chart, 'ƫ', 505))[1], this.strategy.PayoffTemplate.GexPutColor, 957, 974);
            this.chart.Series[1].BackSecondaryColor = this.strategy.PayoffTemplate.GexPutColor;
            IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.SetDataPointColor(((Collection<Series>)IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.GetChartSeries(this.chart, 'ˏ', 669))[2], this.strategy.PayoffTemplate.GexNetColor, 739, 656);
            this.chart.Series[2].BackSecondaryColor = this.strategy.PayoffTemplate.GexNetColor;
            IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.SetDataPointColor(((Collection<Series>)IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.GetChartSeries(this.chart, 'ʞ', 716))[3], this.strategy.PayoffTemplate.GexAggColor, 372, 263);
            this.chart.Series[3].BackSecondaryColor = this.strategy.PayoffTemplate.GexAggColor;
            ((Collection<Series>)IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.GetChartSeries(this.chart, 'ɻ', 553))[0].BorderColor = this.strategy.PayoffTemplate.GexCallColor;
            this.chart.Series[1].BorderColor = this.strategy.PayoffTemplate.GexPutColor;
            this.chart.Series[2].BorderColor = this.strategy.PayoffTemplate.GexNetColor;
            this.chart.Series[3].BorderColor = this.strategy.PayoffTemplate.GexAggColor;
            // Only the aggregate series gets the vertical-centre gradient between its back
            // colours.
            this.chart.Series[3].BackGradientStyle = GradientStyle.VerticalCenter;
            // Must come after the series colours are set; FromArgb with 255 makes each label fully
            // opaque even when the template colour carries transparency.
            this.titleLabel.ForeColor = Color.FromArgb(255, this.chart.Series[0].BackSecondaryColor);
            this.view.TitleLabel.ForeColor = Color.FromArgb(255, this.chart.Series[1].BackSecondaryColor);
            this.PutLabel.ForeColor = Color.FromArgb(255, this.chart.Series[2].BackSecondaryColor);
            this.view.StatusLabel.ForeColor = Color.FromArgb(255, this.chart.Series[3].BackSecondaryColor);
            // The expiry strip line may not exist yet, so it is only recoloured when present.
            if (this.ExpiryStrip != null)
            {
                // Text uses the foreground at alpha 128 (half opacity) while the border keeps the
                // full colour; the zero line below follows the same rule.
                this.ExpiryStrip.ForeColor = Color.FromArgb(128, this.strategy.PayoffTemplate.ForegroundColor);
                this.ExpiryStrip.BorderColor = this.strategy.PayoffTemplate.ForegroundColor;
            }
            if (this.view.ZeroLine != null)
            {
                this.view.ZeroLine.ForeColor = Color.FromArgb(128, this.strategy.PayoffTemplate.ForegroundColor);
                this.view.ZeroLine.BorderColor = this.strategy.PayoffTemplate.ForegroundColor;
            }
        }
        /// <summary>
        /// Called on a thread-pool thread, so it must not touch controls directly.
        /// </summary>
        private void OnTimerTick(object state)
        {
            // A disposed or disposing control has no usable handle, and Invoke on it would fail.
            if (this.IsDisposed)
            {
                return;
            }
            if (this.Disposing)
            {
                return;
            }
            System.Threading.Timer timer = this.view.RefreshTimer;
            if (timer != null)
            {
                // Change(-1, -1) disables the timer so no further ticks queue up while the refresh
                // runs.
                timer.Change(-1, -1);
            }
            // Invoke blocks this timer thread until RefreshChart finishes on the UI thread.
            base.Invoke(new MethodInvoker(this.RefreshChart));
        }
    }
}
