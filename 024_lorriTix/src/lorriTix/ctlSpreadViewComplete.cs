/*
 * Builds a composite spread view that owns several chart controls and a statistical panel layout,
 * and starts a background thread running ResetViews while the control is being constructed.
 * Initialize checks the pair and sets titles, colors and axis labels. It then routes the
 * mouse-move, zoom-in and reset-zoom events of each chart to shared handlers, so a gesture in one
 * chart can be passed on to the others, and ends with ApplyTemplate and Redraw. ApplyTemplate and
 * ResetZoom run the same per-chart step over the same nine chart surfaces in the same order.
 * Dispose raises the closing flag, stops the worker and then releases the wait handle and
 * components.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using App.Charting;
using calneVo;
using zalneBex;
using lorriTix.Resources.Classes;
using DataFeed;
using DevComponents.DotNetBar;
using ResourceControls = lorriTix.Resources.Controls;
using ResourceForms = lorriTix.Resources.Forms;

namespace lorriTix
{
    public partial class ctlSpreadViewComplete : ctlSpreadViewControl
    {
        /// <summary>
        /// Background thread whose entry point is ResetViews; it is set to null once Dispose has
        /// stopped it, so a second Dispose skips the stop.
        /// </summary>
        private Thread worker;
        private SpreadChartControl4 mainChart;
        private ChartControl talnotixView;
        private ChartControl overviewChart;
        private SpreadChartView qqPlotView;
        private PanelEx leftPanel;
        private PanelEx rightPanel;
        private ExpandableSplitter leftSplitter;
        private ExpandableSplitter bottomSplitter2;
        /// <summary>
        /// Created by the field initializer so the panel exists before the constructor body sets
        /// its range and event; it holds the sub-charts, the reset event and the Components
        /// container that Dispose releases.
        /// </summary>
        private ResourceControls.ctlSpreadViewStatistical_it.PanelLayout statisticalPanel = new ResourceControls.ctlSpreadViewStatistical_it.PanelLayout();

        public ctlSpreadViewComplete()
        {
            // NaN rather than zero marks that no range is set yet, so no real value is taken for a
            // bound; code reading these must test double.IsNaN, because every ordinary comparison
            // with NaN is false.
            statisticalPanel.MinValue = double.NaN;
            statisticalPanel.MaxValue = double.NaN;
            InitializeLayout();
            SpreadUtilities.EnsureControlCreated(this, 37, 51);
            // Creates the window handle if the check reports it missing; reading Handle on the
            // next line also forces creation, so the handle exists before the worker starts.
            if (!ResourceForms.FrmRealMarketSettingsHeaders_it.IsControlHandleCreated(this, 918, 'ϣ'))
                CreateHandle();
            GC.KeepAlive(Handle);
            try
            {
                // Everything from here on is inside the try, so a failure to create the event or
                // start the thread is logged and the constructor still returns normally.
                m_ViewType = TCointergationView.VIEW_COMPLETE;
                // Starts unsignaled, so anything waiting on it blocks until Set is called; each
                // Set releases one waiter and resets on its own. It is kept on the panel so
                // Dispose can release it.
                AutoResetEvent autoResetEvent = new AutoResetEvent(false);
                statisticalPanel.ResetEvent = autoResetEvent;
                this.worker = new Thread(new ThreadStart(ResetViews));
                ControlPanelForm.StartThread(this.worker, 'ɋ', 'ȼ');
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Order matters here: the closing flag is set first, the worker is stopped next, and the
        /// reset event is disposed only after that. Each field is nulled so a repeated call skips
        /// the work already done.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ResourceControls.ctlCointegrationMonitor_it.SetThreadSafeValue(CLOSING, true, 837, '\u036A');
                if (this.worker != null)
                {
                    MainRibbonForm.StopThread(this.worker, 'Ù', 193);
                    this.worker = null;
                }
                if (statisticalPanel.ResetEvent != null)
                {
                    SpreadUtilities.DisposeWaitHandle(statisticalPanel.ResetEvent, '«', 179);
                    statisticalPanel.ResetEvent = null;
                }
                if (statisticalPanel.Components != null)
                {
                    statisticalPanel.Components.Dispose();
                    statisticalPanel.Components = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Calls the base first, so base state is updated even when a guard below returns early. It
        /// leaves the charts unconfigured when the pair is null, when either selection matches null
        /// by IsSameSelection, when either barSeries is null, or when Results is null.
        /// </summary>
        public override void Initialize(CointegrationPair pair)
        {
            try
            {
                base.Initialize(pair);
                if (pair == null)
                    return;
                if (MainRibbonForm.IsSameSelection<ChartSelection, ChartSelection>(pair.AssetA.selection, null, 981, 1009))
                    return;
                if (MainRibbonForm.IsSameSelection<ChartSelection, ChartSelection>(pair.Actions.selection, null, 879, 843))
                    return;
                if (pair.AssetA.barSeries == null)
                    return;
                if (pair.Actions.barSeries == null)
                    return;
                if (pair.Results == null)
                    return;

                // Hides the title at index 1 of the history chart, so that chart must have at
                // least two titles; otherwise the indexer throws and the catch below logs it.
                ResourceControls.CtlPairsPortfolio.SetTitleVisible(((Collection<Title>) ZScoreBacktestResult.GetTitles(statisticalPanel.historyChart.SpreadChart, 196, 163))[1], false, 134, '×');

                this.overviewChart.SetTitleText(ResourceControls.ctlSpreadViewComplete.GetStringThree());
                this.talnotixView.SetTitleText(ResourceControls.ctlSpreadViewComplete.GetStringOne());
                // Reads the template through the pair field, not the parameter, so it depends on
                // that field already holding the current pair.
                this.talnotixView.SetSeriesColor(this.pair.template.symbol0Color);
                this.overviewChart.SetAxisLabel(ResourceControls.ctlSpreadViewComplete.GetStringFour());
                this.talnotixView.SetAxisLabel(ResourceControls.ctlSpreadViewComplete.GetStringTwo());
                statisticalPanel.pairChart.SetTitleText(ResourceControls.ctlSpreadViewComplete.GetStringFive());
                this.overviewChart.IsAltLayout = true;

                // Every chart's mouse move goes to SaveStateAndWait, its zoom-in to
                // UpdatePanelsForSender and its reset to ResetPanelsForSender. Each call adds a
                // subscription and none is removed here.
                statisticalPanel.historyChart.AddMouseMoveHandler(new TGenericChartOnMouseMove(SaveStateAndWait));
                this.mainChart.AddMouseMoveHandler(new TGenericChartOnMouseMove(SaveStateAndWait));
                statisticalPanel.spreadChart.CursorMoved += new TGenericChartOnMouseMove(SaveStateAndWait);
                sideAxisHelper.AddMouseMoveHandler(new TGenericChartOnMouseMove(SaveStateAndWait));
                statisticalPanel.pairChart.AddMouseMoveHandler(new TGenericChartOnMouseMove(SaveStateAndWait));
                statisticalPanel.priceChart.MouseMoved += new TGenericChartOnMouseMove(SaveStateAndWait);

                statisticalPanel.historyChart.AddZoomInHandler(new TGenericChartZoomIn(UpdatePanelsForSender));
                this.mainChart.AddZoomInHandler(new TGenericChartZoomIn(UpdatePanelsForSender));
                statisticalPanel.spreadChart.ZoomIn += new TGenericChartZoomIn(UpdatePanelsForSender);
                sideAxisHelper.AddZoomInHandler(new TGenericChartZoomIn(UpdatePanelsForSender));
                statisticalPanel.pairChart.AddZoomInHandler(new TGenericChartZoomIn(UpdatePanelsForSender));
                statisticalPanel.priceChart.ZoomIn += new TGenericChartZoomIn(UpdatePanelsForSender);

                statisticalPanel.historyChart.AddResetZoomHandler(new TGenericChartResetZoom(ResetPanelsForSender));
                this.mainChart.AddResetZoomHandler(new TGenericChartResetZoom(ResetPanelsForSender));
                statisticalPanel.spreadChart.ZoomReset += new TGenericChartResetZoom(ResetPanelsForSender);
                sideAxisHelper.AddResetZoomHandler(new TGenericChartResetZoom(ResetPanelsForSender));
                statisticalPanel.pairChart.AddResetZoomHandler(new TGenericChartResetZoom(ResetPanelsForSender));
                statisticalPanel.priceChart.ZoomReset += new TGenericChartResetZoom(ResetPanelsForSender);

                // The overview and talnotix charts use their own correlation handlers for cursor,
                // zoom-in and reset instead of the shared ones above.
                this.overviewChart.SubscribeCursorMoved(new ChartControl.CursorMovedEventHandler(ApplyCorrelationScale));
                this.talnotixView.SubscribeCursorMoved(new ChartControl.CursorMovedEventHandler(ApplyCorrelationScale));
                this.overviewChart.SubscribeZoomIn(new TGenericChartZoomIn(UpdateCorrelationViews));
                this.talnotixView.SubscribeZoomIn(new TGenericChartZoomIn(UpdateCorrelationViews));
                this.overviewChart.SubscribeResetZoom(new TGenericChartResetZoom(ClearCorrelationViews));
                this.talnotixView.SubscribeResetZoom(new TGenericChartResetZoom(ClearCorrelationViews));

                // Colors are applied before Redraw, so the first drawing already uses the
                // template.
                ApplyTemplate();
                Redraw(pair);
            }
            catch (Exception ex)
            {
                // Logged and swallowed; any handlers attached before the failure stay attached.
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Applies the generic per-chart step first, then sets series colors by fixed index, then
        /// passes the template to each chart control if one is present. Any missing series index
        /// throws and is logged by the catch.
        /// </summary>
        public override void ApplyTemplate()
        {
            try
            {
                base.ApplyTemplate();
                this.ApplyTemplateToChart(statisticalPanel.historyChart.SpreadChart);
                this.ApplyTemplateToChart(this.mainChart.PriceChart);
                this.ApplyTemplateToChart(this.overviewChart.PriceChart);
                this.ApplyTemplateToChart(this.talnotixView.PriceChart);
                this.ApplyTemplateToChart(statisticalPanel.spreadChart.MainChart);
                this.ApplyTemplateToChart(this.qqPlotView.PriceChart);
                this.ApplyTemplateToChart(sideAxisHelper.Chart);
                this.ApplyTemplateToChart(statisticalPanel.priceChart.PriceChart);
                this.ApplyTemplateToChart(statisticalPanel.pairChart.PriceChart);

                // The Q-Q plot chart needs at least four series: index 0 takes the critical level
                // color, indexes 1 and 2 the down level color, and index 3 the points color for
                // fill, border and marker border.
                AssetActionsDialog.SetPointColor(((Collection<Series>) ResourceControls.Columns.GetChartSeries(this.qqPlotView.PriceChart, 648, 700))[0], pair.template.criticalLevelColor, 'ϒ', 1015);
                AssetActionsDialog.SetPointColor(((Collection<Series>) ResourceControls.Columns.GetChartSeries(this.qqPlotView.PriceChart, 715, 767))[1], pair.template.downLevelColor, 'Ü', 249);
                AssetActionsDialog.SetPointColor(((Collection<Series>) ResourceControls.Columns.GetChartSeries(this.qqPlotView.PriceChart, 290, 278))[2], pair.template.downLevelColor, 'ŉ', 364);
                AssetActionsDialog.SetPointColor(((Collection<Series>) ResourceControls.Columns.GetChartSeries(this.qqPlotView.PriceChart, 665, 685))[3], pair.template.pointsColor, 'ʲ', 663);
                ResourceControls.ctlCointegrationMonitor.SetBorderColor(((Collection<Series>) ResourceControls.Columns.GetChartSeries(this.qqPlotView.PriceChart, 204, 248))[3], pair.template.pointsColor, 714, 'ʷ');
                ctlSpreadViewStatistical.SetMarkerBorderColor(((Collection<Series>) ResourceControls.Columns.GetChartSeries(this.qqPlotView.PriceChart, 767, 715))[3], pair.template.pointsColor, 'υ', 'Δ');

                // Colors the first strip line on the secondary Y axis of the spread chart's first
                // chart area; it needs at least one chart area and one strip line.
                CointegrationMonitorView.SetStripLineBorderColor(((Collection<StripLine>) ResourceControls.CtlPairsPortfolio.GetStripLines(SpreadUtilities.GetSecondaryAxisY(((Collection<ChartArea>) SpreadUtilities.GetChartAreas(statisticalPanel.spreadChart.MainChart, 649, 652))[0], 'ʁ', 648), 81, 68))[0], pair.template.criticalLevelColor, 195, '²');

                ResourceControls.ctlCointegrationMonitor.SetBorderColor(((Collection<Series>) ResourceControls.Columns.GetChartSeries(this.overviewChart.PriceChart, 296, 284))[0], pair.template.primarySeriesColor, 777, 'ʹ');
                // Alpha 128 out of 255 gives a fill of about 50% opacity in the series color,
                // while the border set just above stays opaque.
                AssetActionsDialog.SetPointColor(((Collection<Series>) ResourceControls.Columns.GetChartSeries(this.overviewChart.PriceChart, 463, 507))[0], AssetInternalPosition.ColorFromArgbWithAlpha(128, pair.template.primarySeriesColor, 'ɒ', 512), 'ņ', 355);
                this.overviewChart.ApplyTemplateColors(pair.template);

                ResourceControls.ctlCointegrationMonitor.SetBorderColor(((Collection<Series>) ResourceControls.Columns.GetChartSeries(this.talnotixView.PriceChart, 112, 68))[0], pair.template.symbol0Color, 677, '˘');
                AssetActionsDialog.SetPointColor(((Collection<Series>) ResourceControls.Columns.GetChartSeries(this.talnotixView.PriceChart, 891, 847))[0], AssetInternalPosition.ColorFromArgbWithAlpha(128, pair.template.symbol0Color, '\\', 14), 'ϭ', 968);
                this.talnotixView.ApplyTemplateColors(pair.template);

                ResourceControls.ctlCointegrationMonitor.SetBorderColor(((Collection<Series>) ResourceControls.Columns.GetChartSeries(statisticalPanel.priceChart.PriceChart, 382, 330))[2], pair.template.primarySeriesColor, 593, 'Ȭ');
                ((DataPointCustomProperties) ((Collection<Series>) ResourceControls.Columns.GetChartSeries(statisticalPanel.priceChart.PriceChart, 670, 682))[2]).Color = Color.FromArgb(128, pair.template.primarySeriesColor);

                // A missing pair or template skips only the per-control template calls below; the
                // color steps above have already run.
                if (pair == null || pair.template == null)
                    return;

                statisticalPanel.historyChart.ApplyTemplate(pair.template);
                this.mainChart.ApplyTemplate(pair.template);
                this.overviewChart.ApplyTemplateColors(pair.template);
                this.talnotixView.ApplyTemplateColors(pair.template);
                statisticalPanel.spreadChart.ApplyTemplate(pair.template);
                this.qqPlotView.ApplyTemplate(pair.template);
                sideAxisHelper.ApplyTemplate(pair.template);
                statisticalPanel.priceChart.ApplyTemplate(pair.template);
                statisticalPanel.pairChart.ApplyTemplate(pair.template);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Resets each of the nine chart surfaces and then hides every reset-zoom button, since
        /// after a full reset no chart is zoomed.
        /// </summary>
        public override void ResetZoom()
        {
            try
            {
                base.ResetZoom();
                this.ResetZoomForChart(statisticalPanel.historyChart.SpreadChart);
                this.ResetZoomForChart(this.mainChart.PriceChart);
                this.ResetZoomForChart(this.overviewChart.PriceChart);
                this.ResetZoomForChart(this.talnotixView.PriceChart);
                this.ResetZoomForChart(statisticalPanel.spreadChart.MainChart);
                this.ResetZoomForChart(this.qqPlotView.PriceChart);
                this.ResetZoomForChart(sideAxisHelper.Chart);
                this.ResetZoomForChart(statisticalPanel.priceChart.PriceChart);
                this.ResetZoomForChart(statisticalPanel.pairChart.PriceChart);

                ResourceForms.FrmRealMarketSettings.SetVisible(statisticalPanel.historyChart.ResetZoomButton, false, 'ũ', 272);
                ResourceForms.FrmRealMarketSettings.SetVisible(this.mainChart.ResetButton, false, 'ʐ', 745);
                ResourceForms.FrmRealMarketSettings.SetVisible(this.overviewChart.ResetZoomButton, false, '\u0322', 859);
                ResourceForms.FrmRealMarketSettings.SetVisible(this.talnotixView.ResetZoomButton, false, 'ʸ', 705);
                ResourceForms.FrmRealMarketSettings.SetVisible(statisticalPanel.spreadChart.ResetZoomButton, false, 'ʺ', 707);
                ResourceForms.FrmRealMarketSettings.SetVisible(this.qqPlotView.ZoomResetButton, false, 'Ϸ', 910);
                ResourceForms.FrmRealMarketSettings.SetVisible(sideAxisHelper.ResetButton, false, 'Ƭ', 469);
                statisticalPanel.priceChart.ResetZoomButton.Visible = false;
                statisticalPanel.pairChart.ResetButton.Visible = false;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Sets symmetric levels at +2.0 and -2.0 on the main chart only, after the base levels are
        /// set; for example, a z-score of 2.5 lies above the upper level and -1.5 lies between the
        /// two.
        /// </summary>
        public override void SetZScoreAutoLevels()
        {
            try
            {
                base.SetZScoreAutoLevels();
                this.SetZScoreForChart(this.mainChart.PriceChart, 2.0, -2.0);
            }
            catch (Exception ex)
            {
                // Same log-and-continue handling as the other methods, but the logger comes from a
                // different accessor.
                CointegrationMonitorForm.GetOverspreadLogger(294, 317).Error(ex);
            }
        }
    }
}
