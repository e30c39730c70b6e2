/*
 * Ribbon command handlers for the chart control, each public method turning one ribbon action into
 * calls on StockChartX1, the control's state fields or the ChartDisposing event. The drawing
 * commands only arm a pending activeDrawingObject and switch the pointer to the crosshair; the
 * shape is not created here. The horizontal zoom-in, zoom-out and reset commands change the
 * visible record range, then copy the first visible record and ScrollLastVisibleRecord into the
 * current ChartTemplate when one is held. RibbonChangeTimeframe checks loading state, datafeed
 * presence, price style and feed features before applying a new periodicity.
 */
using App.Charting;
using calneVo;
using renlaVel;
using beeUI;
using DataFeed;
using MetaStockDataFeed;
using StockChartDX;
using StockChartDX.Headers;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;

namespace miraFen
{
    public partial class ctlChart : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Arms a rectangle as the pending drawing: the new ObjectSettings replaces whatever
        /// activeDrawingObject held, is created locked and dirty, and the pointer is switched to
        /// the crosshair. The other RibbonDraw methods below follow the same two steps and differ
        /// only in objectType and the constant arguments.
        /// </summary>
        public void RibbonDrawRectangle()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otRectangle, isDirty = true };
            Resources.CtlPriceStyleCandlesFootprint.SetMousePointer(StockChartX1, StockChartDX.MouseCursorEnum.MOUSE_CROSSHAIR, 859, '\u0301');
        }

        public void RibbonDrawFreeHand()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otFreehand, isDirty = true };
            Resources.CtlPriceStyleCandlesFootprint.SetMousePointer(StockChartX1, StockChartDX.MouseCursorEnum.MOUSE_CROSSHAIR, 223, 'Å');
        }

        public void RibbonDrawSpeedLines()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otSpeedLines, isDirty = true };
            Resources.CtlPriceStyleCandlesFootprint.SetMousePointer(StockChartX1, StockChartDX.MouseCursorEnum.MOUSE_CROSSHAIR, 241, 'ë');
        }

        public void RibbonDrawGannFan()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otGannFan, isDirty = true };
            Resources.CtlPriceStyleCandlesFootprint.SetMousePointer(StockChartX1, StockChartDX.MouseCursorEnum.MOUSE_CROSSHAIR, 113, 'k');
        }

        public void RibbonDrawTironeLevels()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otTironeLevels, isDirty = true };
            Resources.CtlPriceStyleCandlesFootprint.SetMousePointer(StockChartX1, StockChartDX.MouseCursorEnum.MOUSE_CROSSHAIR, 809, '\u0333');
        }

        public void RibbonDrawQuadrantLines()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otQuadrantLines, isDirty = true };
            Resources.CtlPriceStyleCandlesFootprint.SetMousePointer(StockChartX1, StockChartDX.MouseCursorEnum.MOUSE_CROSSHAIR, 836, '\u035E');
        }

        public void RibbonDrawRaffRegression()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otRaffRegression, isDirty = true };
            Resources.CtlPriceStyleCandlesFootprint.SetMousePointer(StockChartX1, StockChartDX.MouseCursorEnum.MOUSE_CROSSHAIR, 682, 'ʰ');
        }

        public void RibbonDrawErrorChannels()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otErrorChannel, isDirty = true };
            Resources.CtlPriceStyleCandlesFootprint.SetMousePointer(StockChartX1, StockChartDX.MouseCursorEnum.MOUSE_CROSSHAIR, 211, 'É');
        }

        public void RibbonDrawFibonacciArcs()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otFibonacciArcs, isDirty = true };
            Resources.CtlPriceStyleCandlesFootprint.SetMousePointer(StockChartX1, StockChartDX.MouseCursorEnum.MOUSE_CROSSHAIR, 162, '¸');
        }

        public void RibbonDrawFibonacciFan()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otFibonacciFan, isDirty = true };
            Resources.CtlPriceStyleCandlesFootprint.SetMousePointer(StockChartX1, StockChartDX.MouseCursorEnum.MOUSE_CROSSHAIR, 369, 'ū');
        }

        public void RibbonDrawFibonacciTimeZones()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otFibonacciTimeZones, isDirty = true };
            Resources.CtlPriceStyleCandlesFootprint.SetMousePointer(StockChartX1, StockChartDX.MouseCursorEnum.MOUSE_CROSSHAIR, 793, '\u0303');
        }

        public void RibbonDrawFibonacciRetracements()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otFibonacciRetracements, isDirty = true };
            Resources.CtlPriceStyleCandlesFootprint.SetMousePointer(StockChartX1, StockChartDX.MouseCursorEnum.MOUSE_CROSSHAIR, 763, 'ˡ');
        }

        /// <summary>
        /// Static, so it needs no chart instance; the enable flag is passed unchanged to
        /// Resources.ctlSidebarExpert.SetCrossHairsEnabled.
        /// </summary>
        public static void RibbonSetCrosshairStatus(bool enable)
        {
            Resources.ctlSidebarExpert.SetCrossHairsEnabled(enable, 620, 622);
        }

        /// <summary>
        /// SetTweetTrades receives this control first, and ChartDisposing is raised only after it
        /// returns.
        /// </summary>
        public void RibbonTweetTrades()
        {
            SetTweetTrades(this);
            // The handler is copied into a local before the null test, so an unsubscribe on
            // another thread between the test and the call cannot make the invocation hit null.
            EventHandler QueueMGR = ChartDisposing;
            if (QueueMGR != null)
                QueueMGR(this, EventArgs.Empty);
        }

        /// <summary>
        /// Toggles FollowMe first, then raises ChartDisposing so subscribers see the new value.
        /// </summary>
        public void RibbonFollowMe()
        {
            FollowMe = !FollowMe;
            EventHandler QueueMGR = ChartDisposing;
            if (QueueMGR != null)
                QueueMGR(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns false without changing anything while data is loading, when no datafeed is set,
        /// or when the current price style fails IsPriceStyleValid; returns true once the new
        /// periodicity has been applied.
        /// </summary>
        public bool RibbonChangeTimeframe(Periodicity p, int interval)
        {
            if (LoadingData.Value)
                return false;
            if (Datafeed == null)
                return false;
            if (!ChartSettingsPanel2.IsPriceStyleValid(StockChartX1.PriceStyle, '\u0373', '\u0330'))
                return false;

            DatafeedFeatures features = Datafeed.CONFIG.Features;
            // Tick history is needed for Ticks and also for a switch to Minutely from a current
            // Second periodicity; Second to Minutely on a feed lacking TickHistoricalData is
            // refused, while Minutely from any other current periodicity passes this test.
            if ((p == Periodicity.Ticks || (p == Periodicity.Minutely && Periodicity == Periodicity.Second))
                && !features.HasFlag(DatafeedFeatures.TickHistoricalData)) // TickData: another version's name
            {
                ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(Resources.ctlChartRibbon.LocalizedTextSeven(), Resources.ctlChartRibbon.LocalizedTextSix(), true, null, '\u008D', 209);
                // The refusal re-applies the control's current Periodicity and Interval, not the
                // requested p and interval, to the series header.
                OrderSettings.ApplyTimeFrame(objectProperties.SeriesHeader, Periodicity, Interval, true, 245, 137);
                return false;
            }
            if (p == Periodicity.Range && !features.HasFlag(App.Charting.DatafeedFeaturesOff.RangeBars)) // no bit of DatafeedFeatures holds it: reported off
            {
                ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(Resources.ctlChartRibbon.LocalizedTextSeven(), Resources.ctlChartRibbon.LocalizedTextSix(), true, null, '5', 105);
                OrderSettings.ApplyTimeFrame(objectProperties.SeriesHeader, Periodicity, Interval, true, 503, 395);
                return false;
            }

            // A new ChartSelection is built from the current one; ChangeChartSelection is called
            // only when p or interval differ from it, but ApplyPeriodicityAndInterval runs in both
            // cases.
            ChartSelection selection = new ChartSelection(ChartSelection);
            if (selection.Periodicity != p || selection.Interval != interval)
            {
                selection.Periodicity = p;
                selection.Interval = interval;
                ChangeChartSelection(selection, false);
            }
            ApplyPeriodicityAndInterval(p, interval);
            return true;
        }

        /// <summary>
        /// Narrows the view by 10 records while keeping its right edge: firstRecord grows by the
        /// number of records dropped, so firstRecord plus the count stays the same. Example: first
        /// 200 with 30 visible gives 20 visible from 210; with 12 visible the count is clamped to 5
        /// and first becomes 207.
        /// </summary>
        public void RibbonHZoomIn()
        {
            int firstRecord = Resources.CtlPriceStyleCandlesFootprint.GetFirstVisibleRecord(StockChartX1, 175, 'Ø');
            int visibleCount = CandlesStyleEditor.GetChartMetric(StockChartX1, 858, 826);
            int newCount = visibleCount - 10;
            // When fewer than 5 records are visible the clamp raises the count instead, so
            // firstRecord moves left by the difference.
            if (newCount < 5)
                newCount = 5;
            firstRecord += visibleCount - newCount;
            Resources.frmEditData.ApplyFirstLastVisibleRecord(StockChartX1, firstRecord, newCount, true, 753, 686);
            LineOnCloseSettingsForm.UpdateChart(StockChartX1, '\u0082', 129);
            // The template is updated after the chart, so it stores the position just applied;
            // when TemplateHolder holds null only the chart changes.
            ChartTemplate template = objectProperties.TemplateHolder.Value;
            if (template != null)
            {
                template.FirstVisibleRecord = firstRecord;
                template.ScrollLastVisibleRecord = StockChartX1.ScrollLastVisibleRecord;
            }
        }

        /// <summary>
        /// Unlike zoom in, the first visible record is read back from the chart after the change,
        /// because this method does not compute the new position itself.
        /// </summary>
        public void RibbonHZoomOut()
        {
            Resources.FrmColoredAreas.ApplyStockChartViewSettings(StockChartX1, 10, '\u031D', 857);
            ChartTemplate template = objectProperties.TemplateHolder.Value;
            if (template != null)
            {
                template.FirstVisibleRecord = Resources.CtlPriceStyleCandlesFootprint.GetFirstVisibleRecord(StockChartX1, 837, '\u0332');
                template.ScrollLastVisibleRecord = StockChartX1.ScrollLastVisibleRecord;
            }
        }

        /// <summary>
        /// Both vertical zoom commands pass 0 after the chart argument and leave the template
        /// untouched.
        /// </summary>
        public void RibbonVZoomIn()
        {
            HeikinAshiStyleEditor.ZoomYAxis(StockChartX1, 0, 28, '<');
        }

        public void RibbonVZoomOut()
        {
            SelectChartGroupForm.ZoomOutStockChart(StockChartX1, 0, 154, 254);
        }

        /// <summary>
        /// Shows the last 100 records, or all of them when there are fewer: 250 records give first
        /// record 150, and 60 records give 0. Returns at once while UserEditing is set.
        /// </summary>
        public void RibbonZoomReset()
        {
            if (UserEditing)
                return;
            int recordCount = BarGridForm.GetRecordCount(StockChartX1, 11, 114);
            int firstRecord = recordCount - 100;
            if (firstRecord < 0)
                firstRecord = 0;
            // UserEditing stays true across the chart updates, so a reset invoked during them
            // returns early; it is cleared before the template is written.
            UserEditing = true;
            Resources.beeOptimizationDialogManager.ApplyYAxisAction(StockChartX1, 0, 9, 79);
            BacktestController.SetVisibleRecordRange(StockChartX1, firstRecord, 670, 'ʒ');
            Resources.FrmColoredAreas.ResetStockChartScroll(StockChartX1, recordCount, 346, 352);
            LineOnCloseSettingsForm.UpdateChart(StockChartX1, 'ή', 941);
            UserEditing = false;
            ChartTemplate template = objectProperties.TemplateHolder.Value;
            if (template != null)
            {
                template.FirstVisibleRecord = firstRecord;
                // ScrollLastVisibleRecord is stored as recordCount here rather than read back from
                // the chart as the zoom commands do.
                template.ScrollLastVisibleRecord = recordCount;
            }
        }

        public void RibbonScrollLeft()
        {
            // Scrolls by one less than the metric RibbonHZoomIn treats as its visible count, so
            // with 50 visible the move is 49 records.
            StockChartX1.ScrollLeft(CandlesStyleEditor.GetChartMetric(StockChartX1, 615, 519) - 1);
        }

        public void RibbonScrollRight()
        {
            StockChartX1.ScrollRight(CandlesStyleEditor.GetChartMetric(StockChartX1, 453, 421) - 1);
        }

        public void RibbonScrollTop()
        {
            Resources.FrmColoredAreas.ApplyStockChartViewSettings(StockChartX1, 0, 'â', 167);
        }

        public void RibbonScrollBottom()
        {
            Resources.beeOptimizationDialogManager.ApplyYAxisAction(StockChartX1, 0, 496, 439);
        }

        /// <summary>
        /// Same steps and 100-record window as RibbonZoomReset, including the UserEditing guard;
        /// only the constant arguments differ.
        /// </summary>
        public void RibbonScrollReset()
        {
            if (UserEditing)
                return;
            int recordCount = BarGridForm.GetRecordCount(StockChartX1, 17, 104);
            int firstRecord = recordCount - 100;
            if (firstRecord < 0)
                firstRecord = 0;
            UserEditing = true;
            Resources.beeOptimizationDialogManager.ApplyYAxisAction(StockChartX1, 0, 267, 333);
            BacktestController.SetVisibleRecordRange(StockChartX1, firstRecord, 670, 'ʒ');
            Resources.FrmColoredAreas.ResetStockChartScroll(StockChartX1, recordCount, 1016, 962);
            LineOnCloseSettingsForm.UpdateChart(StockChartX1, '˻', 760);
            UserEditing = false;
            ChartTemplate template = objectProperties.TemplateHolder.Value;
            if (template != null)
            {
                template.FirstVisibleRecord = firstRecord;
                template.ScrollLastVisibleRecord = recordCount;
            }
        }

        public void RibbonManualZoom()
        {
            // IsManualZoom is set before ChartDisposing is raised and before ZoomUserDefined
            // starts, so subscribers and the zoom both see it as true.
            IsManualZoom = true;
            EventHandler QueueMGR = ChartDisposing;
            if (QueueMGR != null)
                QueueMGR(this, EventArgs.Empty);
            StockChartX1.ZoomUserDefined();
        }
    }
}
