/*
 * Builds a spread view control that hosts six chart controls and keeps them in step. Construction
 * forces a window handle and then starts a background thread on RunRenderLoop. Initialize wires
 * every chart's mouse-move, zoom-in and reset-zoom events to shared handlers, then applies the
 * template and redraws. Template, zoom, crosshair, z-score and layout calls first run the base
 * implementation and then fan out to the charts, logging any exception to Logger.Overspread
 * instead of throwing. Dispose raises CLOSING and joins the worker thread before closing the
 * AutoResetEvent held in cacheEntry.
 */
using System;
using System.Drawing;
using System.Threading;
using calneVo;
using zalneBex;
using DataFeed;
using System.Windows.Forms.DataVisualization.Charting;
using App.Charting;


namespace lorriTix
{
    public partial class ctlSpreadViewTechnical : ctlSpreadViewControl, IDisposable
    {
        /// <summary>
        /// Designer container, disposed and cleared in Dispose(true) after the worker thread has
        /// been joined.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private SpreadChartControl3 chartHost;

        private SpreadChartControl4 configTable;

        private SpreadChartControl forecastChart;

        /// <summary>
        /// Holds the panels and splitters that RestoreLayout sizes, plus the AutoResetEvent created
        /// in the constructor, which Dispose closes only after the worker is joined.
        /// </summary>
        private SpreadUtilities.SplitLayoutState cacheEntry;

        public ctlSpreadViewTechnical()
        {
            cacheEntry = new SpreadUtilities.SplitLayoutState();
            spreadLevel = double.NaN;
            // Both values start as NaN rather than zero, so any comparison with a number is false
            // until a real value is assigned.
            cacheEntry.SplitRatio = double.NaN;

            InitializeComponent();
            CreateControl();
            // CreateControl does not create a handle for a control that is not visible, so the
            // handle is created explicitly, and reading Handle also forces it; all of this happens
            // before the worker thread starts.
            if (!IsHandleCreated) CreateHandle();
            _ = Handle;
            try
            {
                m_ViewType = TCointergationView.VIEW_TECHNICAL;
                // The event starts unsignaled; an AutoResetEvent releases one waiter per Set and
                // then resets itself.
                cacheEntry.CompletionSignal = new AutoResetEvent(false);
                workerThread = new Thread(new ThreadStart(RunRenderLoop));
                // The thread starts last, so the handle, view type and event already exist when
                // RunRenderLoop begins; a failure here is only logged, and workerThread may stay
                // null, which Dispose allows for.
                workerThread.Start();
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        #region Переопределяет родительский класс
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CLOSING.Value = true; // Чтобы дать сигнал для workerThread на выход

                if (workerThread != null)
                {
                    // Join has no timeout, so Dispose blocks the calling thread until
                    // RunRenderLoop returns.
                    workerThread.Join();
                    workerThread = null;
                }

                // The event is closed only after the join, so the finished worker can no longer
                // touch the closed handle.
                if (cacheEntry.CompletionSignal != null)
                {
                    cacheEntry.CompletionSignal.Close();
                    cacheEntry.CompletionSignal = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            // Base disposal runs both when disposing and when called from the finalizer path.
            base.Dispose(disposing);
        }

        public override void OnGetCalculationType(ref CointegrationCalculation calcType)
        {
            // Bitwise OR adds the TECHNICAL flag and keeps any flags that other views already set
            // in calcType.
            calcType |= CointegrationCalculation.TECHNICAL;
        }

        public override void Initialize(CointegrationPair pair)
        {
            try
            {
                // The base runs before the null checks, so it sees the pair even when this method
                // returns early.
                base.Initialize(pair);

                if (pair != null)
                {
                    // Without selections or bar series on both legs, the method returns with no
                    // handlers wired and nothing drawn.
                    if (pair.AssetA.selection == null || pair.Actions.selection == null)
                        return;
                    if (pair.AssetA.barSeries == null || pair.Actions.barSeries == null)
                        return;

                    if (pair.Results != null)
                    {
                        // When results are present, the spread chart's second title (index 1) is
                        // hidden.
                        chartHost.SpreadChart.Titles[1].Visible = false;
                    }

                    rsiChart.SetTitleText(lorriTix.Resources.Controls.ctlSpreadViewTechnical.LookupText());

                    // events

                    chartHost.AddMouseMoveHandler(new ctlSpreadViewComplete.TGenericChartOnMouseMove(SyncPosition));
                    // Each chart sends cursor movement to SyncPosition, zoom-in to DrawAllCharts
                    // and zoom reset to ResetCharts, so an action on one chart reaches all six;
                    // forecastChart and macdChart expose plain events, while the others use
                    // registration methods.
                    configTable.AddMouseMoveHandler(new ctlSpreadViewComplete.TGenericChartOnMouseMove(SyncPosition));
                    forecastChart.CursorMoved += new ctlSpreadViewComplete.TGenericChartOnMouseMove(SyncPosition);
                    sineWaveChart.AddMouseMoveHandler(new ctlSpreadViewComplete.TGenericChartOnMouseMove(SyncPosition));
                    rsiChart.AddMouseMoveHandler(new ctlSpreadViewComplete.TGenericChartOnMouseMove(SyncPosition));
                    macdChart.MouseMoved += new ctlSpreadViewComplete.TGenericChartOnMouseMove(SyncPosition);

                    chartHost.AddZoomInHandler(new ctlSpreadViewComplete.TGenericChartZoomIn(DrawAllCharts));
                    configTable.AddZoomInHandler(new ctlSpreadViewComplete.TGenericChartZoomIn(DrawAllCharts));
                    forecastChart.ZoomIn += new ctlSpreadViewComplete.TGenericChartZoomIn(DrawAllCharts);
                    sineWaveChart.AddZoomInHandler(new ctlSpreadViewComplete.TGenericChartZoomIn(DrawAllCharts));
                    rsiChart.AddZoomInHandler(new ctlSpreadViewComplete.TGenericChartZoomIn(DrawAllCharts));
                    macdChart.ZoomIn += new ctlSpreadViewComplete.TGenericChartZoomIn(DrawAllCharts);

                    chartHost.AddResetZoomHandler(new ctlSpreadViewComplete.TGenericChartResetZoom(ResetCharts));
                    configTable.AddResetZoomHandler(new ctlSpreadViewComplete.TGenericChartResetZoom(ResetCharts));
                    forecastChart.ZoomReset += new ctlSpreadViewComplete.TGenericChartResetZoom(ResetCharts);
                    sineWaveChart.AddResetZoomHandler(new ctlSpreadViewComplete.TGenericChartResetZoom(ResetCharts));
                    rsiChart.AddResetZoomHandler(new ctlSpreadViewComplete.TGenericChartResetZoom(ResetCharts));
                    macdChart.ZoomReset += new ctlSpreadViewComplete.TGenericChartResetZoom(ResetCharts);

                    // Styling is applied before the first Redraw of the pair.
                    ApplyTemplate();
                    Redraw(pair);
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        public override void ApplyTemplate()
        {
            try
            {
                base.ApplyTemplate();

                // Generic base styling goes onto each control's underlying Chart before the
                // chart-specific colors below.
                ApplyTemplateToChart(chartHost.SpreadChart);
                ApplyTemplateToChart(configTable.PriceChart);
                ApplyTemplateToChart(forecastChart.MainChart);
                ApplyTemplateToChart(sineWaveChart.Chart);
                ApplyTemplateToChart(macdChart.PriceChart);
                ApplyTemplateToChart(rsiChart.PriceChart);

                forecastChart.MainChart.ChartAreas[0].AxisY2.StripLines[0].BorderColor = pair.template.criticalLevelColor;
                macdChart.PriceChart.Series[2].BorderColor = pair.template.primarySeriesColor;
                // The fill uses the primary series color at alpha 128 of 255, about half
                // transparent, while the border keeps it opaque.
                macdChart.PriceChart.Series[2].Color = Color.FromArgb(128, pair.template.primarySeriesColor);

                if (pair != null)
                {
                    if (pair.template != null)
                    {
                        // Each control then applies the template through its own method.
                        chartHost.ApplyTemplate(pair.template);
                        configTable.ApplyTemplate(pair.template);

                        forecastChart.ApplyTemplate(pair.template);
                        sineWaveChart.ApplyTemplate(pair.template);

                        macdChart.ApplyTemplate(pair.template);
                        rsiChart.ApplyTemplate(pair.template);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        public override void ResetZoom()
        {
            try
            {
                base.ResetZoom();

                ResetZoomForChart(chartHost.SpreadChart);
                ResetZoomForChart(configTable.PriceChart);
                ResetZoomForChart(forecastChart.MainChart);
                ResetZoomForChart(sineWaveChart.Chart);
                ResetZoomForChart(macdChart.PriceChart);
                ResetZoomForChart(rsiChart.PriceChart);

                // After the axes are reset, each control's reset button is hidden.
                chartHost.ResetZoomButton.Visible = false;
                configTable.ResetButton.Visible = false;
                forecastChart.ResetZoomButton.Visible = false;
                sineWaveChart.ResetButton.Visible = false;
                macdChart.ResetZoomButton.Visible = false;
                rsiChart.ResetButton.Visible = false;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        public override void SetZScoreAutoLevels()
        {
            try
            {
                base.SetZScoreAutoLevels();
                // Auto levels are fixed at +2 and -2; all three z-score methods draw only on the
                // configTable price chart.
                SetZScoreForChart(configTable.PriceChart, 2d, -2d);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        public override void SetZScoreOptimizedLevels()
        {
            try
            {
                base.SetZScoreOptimizedLevels();

                if (pair != null)
                {
                    // Optimized levels come from the pair's measures; with no pair, only the base
                    // method runs.
                    double downLevel = (double)pair.GetMeasureValue(TGridColumns.OPTIMIZED_DOWN_LEVEL);
                    double upLevel = (double)pair.GetMeasureValue(TGridColumns.OPTIMIZED_UP_LEVEL);
                    // The upper level is passed before the lower one, the same order as in the
                    // manual overload.
                    SetZScoreForChart(configTable.PriceChart, upLevel, downLevel);
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        public override void SetZScoreManualLevels(double upLevel, double downLevel)
        {
            try
            {
                base.SetZScoreManualLevels(upLevel, downLevel);
                SetZScoreForChart(configTable.PriceChart, upLevel, downLevel);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        public override void SetCrosshair(bool v)
        {
            try
            {
                base.SetCrosshair(v);

                // One flag is mapped onto each control's own crosshair property, whose name
                // differs by control type.
                chartHost.ShowCrosshair = v;
                configTable.IsCursorEnabled = v;
                forecastChart.IsMarkerVisible = v;
                sineWaveChart.IsLive = v;
                macdChart.IsActive = v;
                rsiChart.IsCrossHairActive = v;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        public override void RestoreLayout()
        {
            try
            {
                base.RestoreLayout();

                // Layout is suspended so that the five size changes produce one layout pass at
                // ResumeLayout.
                pnlBackground.SuspendLayout();

                Size size = ClientSize;
                // Integer division halves the width left after the lower splitter; for example,
                // 801 wide with a 5-pixel splitter gives (801-5)/2 = 398 for the bottom panel.
                int width = (size.Width - lowerSplitter.Width) / 2;
                cacheEntry.BottomPanel.Width = width;

                size = ClientSize;
                // The height minus both splitters is split in three, and that same value goes to
                // four panels; for example, 600 with two 4-pixel splitters gives 592/3 = 197, with
                // the remainder dropped.
                int height = (size.Height - cacheEntry.RightSplitter.Height - cacheEntry.LeftSplitter.Height) / 3;
                cacheEntry.RightPanel.Height = height;
                cacheEntry.LeftPanel.Height = height;
                middlePanel.Height = height;
                cacheEntry.TopPanel.Height = height;

                pnlBackground.ResumeLayout();
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
        #endregion Переопределяет родительский класс
    }
}
