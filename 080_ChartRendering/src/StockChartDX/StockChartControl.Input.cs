/*
 * Sets up the chart's default state once and routes mouse, keyboard, font and focus events into
 * chart state and panels. InitializeChart creates 25 ChartObjectStore panels, the cursor
 * controller, fonts, the painters and the per-style parameter tables. Mouse coordinates are
 * multiplied by dpiScale before use. OnMouseMove only stores the newest event under
 * chartState.SyncRoot for later processing. OnMouseDown needs cursorManager, which InitializeChart
 * creates, and key, font and focus handlers reset cached state or delete the selected object.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Charting;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        /// <summary>
        /// Returns 0 on success or when hasMouse is already set, and -1 after passing an exception
        /// to HandleException. The finally block sets hasMouse even on failure, so a failed run is
        /// not retried: later calls return 0 at once.
        /// </summary>
        private int InitializeChart()//Initial setting of series and panel, initial chart settings, default font setting
        {
            try
            {
                if (hasMouse)
                {
                    return 0;
                }
                // Adds panels until the list holds 25, keeping any existing entries, and gives
                // each new panel a reference back to this chart through SetChart.
                while (this.seriesList.Count < 25)
                {
                    ChartObjectStore panel = new ChartObjectStore();
                    this.seriesList.Add(panel);
                    panel.SetChart(this);
                }
                this.cursorManager = new CursorController(this);

                TextFont = new Font(OpenPositionSettingsExtensions.DecodeString(7, 4L, 1323761855), 32F, FontStyle.Bold);

                ChartFont = new Font(OpenPositionSettingsExtensions.DecodeString(6, 0L, 1323761854), 16F, FontStyle.Bold);

                this.chartState.PanelIndex = 0;
                StatusText = String.Empty;
                this.chartState.ZoomStep = 0.25;
                IsCrosshairVisible = false;
                // Turns the crosshair mode off so that it agrees with IsCrosshairVisible being
                // false.
                ApplyToggle(ChartMode.CrossHair, false);
                CandleUpOutlineColor = D2DColor.Transparent;
                CandleDownOutlineColor = D2DColor.Transparent;
                // -1 is used here and below as the "no bar or index yet" marker: SelectedBar,
                // dragEndIndex, HoverBar, dragStartIndex, and (-1, -1) for lastMousePoint.
                this.chartState.SelectedBar = -1;
                hoverIndex = 0;
                dragEndIndex = -1;
                this.chartState.HoverBar = -1;
                this.chartState.PriceOffset = 0d;
                this.chartState.IsMoving = false;
                MinPriceStep = 0.01;
                IsLoaded = false;
                isMouseDown = false;
                this.chartState.IsResizing = false;
                ZoomFactor = 1;
                colorPalette.Clear();
                PanelHeight = 0;
                AutoRange = false;
                ShowVolume = false;
                isCrossHairHidden = false;
                UseVolumeUpDownColors = false;
                this.chartState.ObjectType = ObjectType.otSymbolObject;
                this.chartState.MovingPanel = 0;
                Offset = 0;
                needsRedraw = false;
                chartHeight = 70;
                CandleWidth = 70;
                LineThickness = 2;
                origin = new D2DPoint(0.0f, 0.0f);
                this.chartState.SelectionRect.top = -1f;
                rightPadding = 30;
                yAxisScale = YAxisScaleType.LINEAR;//Default scale setting
                ShowTimeAxis = true;
                ShowAxes = false;
                isDragging = false;
                SelectedLabel = PriceStyleParameters.LookupString(251988851, 'ÿ', 10L, 8);
                this.chartState.LabelFormat = PriceStyleParameters.LookupString(251988858, 'p', 7L, 1);
                Title = PriceStyleParameters.LookupString(251988851, 'Û', 8L, 8);
                this.chartState.IsSelecting = false;
                FirstVisibleIndex = 0;
                LastIndex = 0;
                extraTimePrecisionEnabled = false;
                AxisHelper = new ChartPainter(this);
                Rectangle bounds = ClientRectangle;
                // ChartWidth comes from the client height less the top and bottom margins,
                // rounded: a height of 600 with margins of 20 and 30 gives 550. plotWidth takes
                // the client width as it is.
                ChartWidth = (int)Math.Round(bounds.Height - topMargin - bottomMargin);
                bounds = ClientRectangle;
                plotWidth = bounds.Width;
                this.chartState.IsEnabled = true;
                lastMousePoint = new D2DPoint(-1f, -1f);
                baseIndex = 0;
                IsDragging = false;
                // seriesList[0] exists here because the loop above guarantees at least 25 entries.
                this.chartState.ActivePanel = seriesList[0];
                dragStartIndex = -1;
                this.chartState.IsPanning = false;
                PanelHost = new ChartPainter2(this);
                // One parameter object per price style. If a key is already present and the table
                // rejects duplicates, as Dictionary.Add does, the exception is caught below and
                // the method returns -1.
                priceStyleParameters.Add(PriceStyleEnum.psKagi, new KagiParameters());
                priceStyleParameters.Add(PriceStyleEnum.psLineOnClose, new LineOnCloseParameters());
                priceStyleParameters.Add(PriceStyleEnum.psPointAndFigure, new PointAndFigureParameters());
                priceStyleParameters.Add(PriceStyleEnum.psRenko, new RenkoParameters());
                priceStyleParameters.Add(PriceStyleEnum.psThreeLineBreak, new ThreeLineBreakParameters());
                priceStyleParameters.Add(PriceStyleEnum.psCandleFootprint, new CandlesFootprintParameters());
                priceStyleParameters.Add(PriceStyleEnum.psCandleImbalance, new CandlesImbalanceParameters());
                priceStyleParameters.Add(PriceStyleEnum.psTPO, new TPOParameters());
                priceStyleParameters.Add(PriceStyleEnum.psCandleChart, new CandlesParameters());
                priceStyleParameters.Add(PriceStyleEnum.psOHLCBars, new OHLCParameters());
                priceStyleParameters.Add(PriceStyleEnum.psHeatmap, new HeatmapParameters());
                priceStyleParameters.Add(PriceStyleEnum.psArea, new AreaParameters());
                priceStyleParameters.Add(PriceStyleEnum.psHeikinAshi, new HeikinAshiParameters());
                priceStyleParameters.Add(PriceStyleEnum.psCandleVolume, new CandlesVolumeParameters());
                priceStyleParameters.Add(PriceStyleEnum.psEquiVolume, new EquiVolumeParameters());//Fill dictionary
                priceStyleParameters.Add(PriceStyleEnum.psEquiVolumeShadow, new EquiVolumeShadowParameters());
                // The candle chart is the default style, matching the CandlesRenderer set as
                // ActiveIndicator.
                priceStyle = PriceStyleEnum.psCandleChart;
                ActiveIndicator = new CandlesRenderer();
                VolumeOverlaySettings.Add(StockChartDX.VolumeOverlay.VolumeByPrice, new VolumeByPriceParameters());
                VolumeOverlaySettings.Add(StockChartDX.VolumeOverlay.RealTime, new RealTimeVolumeParameters());
                VolumeOverlaySettings.Add(StockChartDX.VolumeOverlay.TimeRange, new IntrabarsVolumeParameters());//Fill dictionary
                return 0;
            }
            catch (Exception e)
            {
                HandleException(e);
                return -1;
            }
            finally
            {
                hasMouse = true;
            }
        }
        /// <summary>
        /// Does no hit-testing here. It only records the latest arguments, so each move overwrites
        /// the previous one and only the newest is left for whoever reads pendingMouseArgs.
        /// base.OnMouseMove is not called, so the MouseMove event is not raised from here.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            object lockObject = this.chartState.SyncRoot;
            bool lockTaken = false;
            try
            {
                // Passing lockTaken by reference means Exit runs only if the lock was actually
                // acquired, the same pattern the lock statement expands to.
                Monitor.Enter(lockObject, ref lockTaken);
                this.pendingMouseArgs = e;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            D2DPoint point = default;
            try
            {
                // Only left-button double-clicks reach the panels. Any exception a panel throws
                // goes to HandleException instead of leaving the event handler.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }
                // As in OnMouseDown, this point is multiplied by dpiScale.
                point = new D2DPoint(
                    e.X * this.dpiScale, 
                    e.Y * this.dpiScale);
                foreach (ChartObjectStore panel in seriesList)

                {
                    if (!panel.IsCrosshairVisible)
                    {
                        continue;
                    }
                    // A panel takes the point only when y lies strictly between LowerBound and
                    // Height. A point on either bound, or a NaN y, fails the negated tests and is
                    // skipped. Every panel that matches is updated, not only the first.
                    if (!(point.y > panel.LowerBound))
                    {
                        continue;
                    }
                    if (!(point.y < panel.Height))
                    {
                        continue;
                    }
                    panel.UpdateItems(point);
                }
            }
            catch (Exception e2)
            {
                Exception exc = e2;
                HandleException(exc);
            }
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {

            if (e == null)
            {
                return;
            }
            switch (e.KeyCode)
            {
                // Cancel is marked handled and never reaches base.OnKeyDown.
                case Keys.Cancel: { e.Handled = true; break; }
                case Keys.Delete:
                    {
                        // Delete goes to the base handler when the modifier check passes, Control
                        // is held, or no object key is selected.
                        if (OHLCParameters.HasModifierKey(e, 296, 336) || e.Control || string.IsNullOrEmpty(SelectedKey))
                        {
                            base.OnKeyDown(e);
                            break;
                        }
                        // If the deletion succeeds, the key is marked handled. If
                        // DeleteObjectByKey returns false, the method returns without marking it
                        // handled and without calling base.
                        if (DeleteObjectByKey(SelectedKey))
                        {
                            e.Handled = true;
                            break;
                        }
                        return;
                    }


                default: { base.OnKeyDown(e); break; }
            }
        }
        protected override void OnFontChanged(EventArgs e)
        {
            // Marks ChartSize as unknown with NaN and clears the legend and crosshair caches. The
            // indicator is recalculated because text measurements depend on the font. base then
            // raises FontChanged.
            ChartSize = D2DSize.NaN;
            if (this.Legend!=null)
            {
                this.Legend.ClearState();
            }

            if (this.Crosshair!=null)
            {
                this.Crosshair.ClearCache();
            }
            if (this.ActiveIndicator != null)
            {
                this.ActiveIndicator.Recalculate();
            }
            base.OnFontChanged(e);
        }
        protected override void OnGotFocus(EventArgs e)
        {
            // Clears the tooltip text and recalculates the Y scales before base raises GotFocus.
            this.HasFocus = true;
            RaiseTooltipChanged(string.Empty);
            RecalculateYScales();
            base.OnGotFocus(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            D2DPoint point;
            // Every button is recorded with cursorManager before filtering, so middle and extra
            // buttons reach only AddButton. This throws if InitializeChart has not created
            // cursorManager. base.OnMouseDown is not called.
            this.cursorManager.AddButton(e);
            if (e.Button == MouseButtons.Left)
            {
                // At dpiScale 1.5, a click at (100, 40) becomes (150, 60). A left click is handled
                // as a press; a right click is passed to HandleMouseMove instead.
                point = new D2DPoint(e.X * this.dpiScale, e.Y * this.dpiScale);
                this.HandleMouseDown(0U, point);
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                point = new D2DPoint(e.X * this.dpiScale, e.Y * this.dpiScale);
                this.HandleMouseMove(0U, point);
            }
        }
    }
}
