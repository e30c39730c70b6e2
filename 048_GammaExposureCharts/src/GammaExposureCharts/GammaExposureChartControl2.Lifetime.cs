/*
 * Builds and tears down a WinForms chart control for gamma exposure data. The constructor first
 * sets the initial state and runs InitializeComponent. It then takes the chart's markers, titles,
 * series, annotations and strike range slider and wires them to handlers in this class. Dispose
 * stops and releases the timers and the ready signal, detaches from the view and drops the
 * markers. WndProc handles one custom window message by redrawing from the shared
 * SafeExposureByStrike holder, and SaveChartImage writes the chart to a PNG file the user picks.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using beeUI;
using DataFeed;
using IxroLio.GammaExposure.Classes;
using IxroLio.GammaExposure.Resources;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace GammaExposureCharts

{
    internal sealed partial class GammaExposureChartControl2 : AbstractPartControl
    {
        public GammaExposureChartControl2()

        {
            // The view model has to exist first, because most of the assignments below write its
            // fields.
            this.viewModel = new CtlTradingClassExpiry.ChartPanelState();

            // Point holder that can be read across threads, starting at OriginPoint.
            this.SafePoint = new ThreadSafeObject<Point>(OriginPoint);

            // Cache of exposure data keyed by a double, thread-safe so it can be filled off the UI
            // thread.
            this.exposureCache = new ConcurrentDictionary<double, GammaExposureData>();

            this.ExpirySelections = new List<OptionChainTradingClassExpirySelection>();

            // Starts empty (null); WndProc reads and clears this holder when the custom message
            // arrives.
            this.SafeExposureByStrike = new ThreadSafeObject<ConcurrentDictionary<double, GammaExposureData>>(null);

            this.viewModel.ticker = string.Empty;

            // MinValue means no update has happened yet, so any real timestamp compares as later.
            this.lastUpdate = DateTime.MinValue;

            this.SelectedTradingClass = string.Empty;

            // The control starts in a loading, paused state; the paused flag is set a few lines
            // below.
            this.viewModel.IsLoading = true;

            // -1 here and in ColumnCount below means not yet counted, which no real count can
            // equal.
            this.RefreshCounter = -1;

            this.ReferenceStrike = 1d;

            this.ColumnCount = -1;

            this.viewModel.IsPaused = true;

            // Everything after this line uses this.chart, its annotations or the menu items, so
            // the designer components must be built first.
            this.InitializeComponent();

            SyntheticGexEstimator.RefreshChart<Chart>(this.chart, '\u0364', 770);

            this.UpdateLayout();

            // Both horizontal markers attach to the primary axis of the second chart area (index
            // 1), each with its own colour and label.
            this.spotMarker = new HorizontalValueMarker(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetChartAxis<ChartArea>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetChartAreas<Chart>(this.chart, 55, 80)[1], '\u03A6', 954), AxisType.Primary, GammaExposureCalculator.GetNamedColor(843, 885), CtlStrikes.DecodeString(1028762005, null, 0));

            this.NetPriceMarker = new HorizontalValueMarker(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetChartAxis<ChartArea>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetChartAreas<Chart>(this.chart, 139, 236)[1], '\u0371', 877), AxisType.Primary, GammaExposureCalculator.GetNamedColor(272, 302), CtlStrikes.DecodeString(1028762001, null, 4));

            // Runs only after both markers exist.
            this.RefreshAnnotations();

            this.InitializeTimer();

            // Titles 0, 2 and 3 start with empty text and are filled in later.
            GammaExposureData.SetTitleText<string, Title>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<Chart>(this.chart, 907, 963)[0], string.Empty, 238, 228);

            GammaExposureData.SetTitleText<string, Title>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<Chart>(this.chart, 668, 724)[2], string.Empty, 956, 950);

            GammaExposureData.SetTitleText<string, Title>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<Chart>(this.chart, 16, 88)[3], string.Empty, 778, 768);

            // Whether titles 2 and 3 show follows the user settings ShowLast and ShowDateTime,
            // read once here.
            IxroLio.GammaExposure.Resources.CtlViewGammaExposure.SetTitleVisible<Title>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<Chart>(this.chart, 342, 286)[2], beeSettings.Iceberg.Charts.ShowLast, 830, 827);

            IxroLio.GammaExposure.Resources.CtlViewGammaExposure.SetTitleVisible<Title>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<Chart>(this.chart, 994, 938)[3], beeSettings.Iceberg.Charts.ShowDateTime, 726, 723);

            // Input, paint, legend and refresh handlers go on the chart itself, so they fire only
            // for events raised by the chart control.
            GammaExposureCalculator.AttachEventHandler<EventHandler, Control>(this.chart, new EventHandler(this.FocusActiveControl), 55, 82);

            GammaExposureCalculator.AttachEventHandler<EventHandler, Control>(this.chart, new EventHandler(this.ResetControls), 142, 232);

            GammaExposureCalculator.AttachMouseHandler<Control, MouseEventHandler>(this.chart, new MouseEventHandler(this.RecalculateSliderSteps), '\u0332', 868);

            GammaExposureCalculator.AttachMouseHandler<Control, MouseEventHandler>(this.chart, new MouseEventHandler(this.OnChartMouseDown), '\u001A', 66);

            GammaExposureCalculator.AttachMouseHandler<Control, MouseEventHandler>(this.chart, new MouseEventHandler(this.OnChartMouseClick), '\u0224', 637);

            GammaExposureCalculator.AttachMouseHandler<Control, MouseEventHandler>(this.chart, new MouseEventHandler(this.OnChartMouseMove), '\u02C2', 661);

            this.chart.PrePaint += new EventHandler<ChartPaintEventArgs>(this.OnChartPaint);

            CtlStrikes.AddPaintHandler<PaintEventHandler, Control>(this.chart, new PaintEventHandler(this.OnControlPaint), 519, 638);

            this.chart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(this.CustomizeLegend);

            GammaExposureCalculator.AttachEventHandler<EventHandler, Control>(this.chart, new EventHandler(this.OnRefreshRequested), 973, 938);

            // Turns on the first four series (indices 0 to 3); the chart must define at least four
            // or the indexer throws.
            CtlTradingClassExpiry.SetSeriesEnabled<Series>(CtlTradingClassExpiry.GetChartSeries<Chart>(this.chart, '\u034F', 797)[0], true, 958, 915);

            CtlTradingClassExpiry.SetSeriesEnabled<Series>(CtlTradingClassExpiry.GetChartSeries<Chart>(this.chart, '\u01C0', 402)[1], true, 132, 169);

            CtlTradingClassExpiry.SetSeriesEnabled<Series>(CtlTradingClassExpiry.GetChartSeries<Chart>(this.chart, '\u00A0', 242)[2], true, 143, 162);

            CtlTradingClassExpiry.SetSeriesEnabled<Series>(CtlTradingClassExpiry.GetChartSeries<Chart>(this.chart, '\u02A4', 758)[3], true, 297, 260);

            // A Threading.Timer with due time and period of -1 starts disabled; ToggleRefreshTimer
            // runs on a thread-pool thread only after Change starts it.
            this.viewModel.RefreshTimer = new System.Threading.Timer(new System.Threading.TimerCallback(this.ToggleRefreshTimer), null, -1, -1);

            // A change of expiry in the combo box is routed to OnExpiryChanged.
            IxroLio.GammaExposure.Resources.CtlViewGammaExposure.AttachSelectedIndexChanged<EventHandler, ComboBox>(this.viewModel.ExpiryCombo, new EventHandler(this.OnExpiryChanged), '\u00F7', 228);

            GammaExposureCalculator.AttachClickHandler<ToolStripItem, EventHandler>(this.ContextResetItem, new EventHandler(this.RaiseSelectionChanged), '\u02BA', 674);

            // Each context-menu item raises its own event; ContextMenuItem is then given the state
            // value false.
            GammaExposureCalculator.AttachClickHandler<ToolStripItem, EventHandler>(this.viewModel.ContextMenuItem, new EventHandler(this.RaiseExpiryChanged), '\u020F', 535);

            IxroLio.GammaExposure.Views.CtlViewGammaExposure.ApplyToolStripItemState<ToolStripItem>(this.viewModel.ContextMenuItem, false, 728, 694);

            GammaExposureCalculator.AttachClickHandler<ToolStripItem, EventHandler>(this.ContextSaveItem, new EventHandler(this.RaiseRefreshRequested), '\u0162', 378);

            GammaExposureCalculator.AttachClickHandler<ToolStripItem, EventHandler>(this.ExportMenuItem, new EventHandler(this.RaiseDataRefreshed), ' ', 56);

            // The export item's state comes from whether the user holds the ExportData permission,
            // checked once at construction.
            IxroLio.GammaExposure.Views.CtlViewGammaExposure.ApplyToolStripItemState<ToolStripItem>(this.ExportMenuItem, CtlStrikes.CheckUserPermission(UserPermissions.ExportData, 669, 759), 1017, 918);

            CtlTradingClassExpiry.ApplyMetroStyle<NHRangeSlider>(this.viewModel.StrikeSlider, 544, '\u026D');

            // The slider is configured with the values 0 and 100, and then its range is set from
            // the two values it currently reports.
            SyntheticGexEstimator.ConfigureRangeSlider<NRangeSlider>(this.viewModel.StrikeSlider, 0d, 547, '\u0228');

            SyntheticGexEstimator.ConfigureRangeSlider<NRangeSlider>(this.viewModel.StrikeSlider, 100d, 51, '?');

            GammaExposureData.SetSliderRange<NRangeSlider>(this.viewModel.StrikeSlider, new NRange1DD(CtlTradingClassExpiry.GetRangeSliderValue<NRangeSlider>(this.viewModel.StrikeSlider, 173, 219), CtlTradingClassExpiry.GetRangeSliderValue<NRangeSlider>(this.viewModel.StrikeSlider, 247, 128)), '\u00D5', '\u0097');

            // Attached after the range is set, so the setup above does not fire
            // OnRangeSliderChanged.
            IxroLio.GammaExposure.Resources.CtlViewGammaExposure.BindRangeChanged<NRangeSlider, RangeSliderEventHandler>(this.viewModel.StrikeSlider, new RangeSliderEventHandler(this.OnRangeSliderChanged), 232, '\u00BC');

            // The designer must place vertical line annotations at indices 0 to 8 and text
            // annotations at 9 to 15. Otherwise "as" yields null and the property assignments
            // below throw NullReferenceException.
            this.viewModel.CallLine = GammaExposureCalculator.GetChartAnnotations<Chart>(this.chart, 575, '\u026C')[0] as VerticalLineAnnotation;

            this.viewModel.PutLine = GammaExposureCalculator.GetChartAnnotations<Chart>(this.chart, 226, '\u00B1')[1] as VerticalLineAnnotation;

            this.spotLine = GammaExposureCalculator.GetChartAnnotations<Chart>(this.chart, 852, '\u0307')[2] as VerticalLineAnnotation;

            this.flipLine = GammaExposureCalculator.GetChartAnnotations<Chart>(this.chart, 841, '\u031A')[3] as VerticalLineAnnotation;

            this.viewModel.UpperLine = GammaExposureCalculator.GetChartAnnotations<Chart>(this.chart, 453, '\u0196')[4] as VerticalLineAnnotation;

            this.viewModel.LowerLine = GammaExposureCalculator.GetChartAnnotations<Chart>(this.chart, 554, '\u0279')[5] as VerticalLineAnnotation;

            this.viewModel.FlipLine = GammaExposureCalculator.GetChartAnnotations<Chart>(this.chart, 19, '@')[6] as VerticalLineAnnotation;

            this.ForegroundLine = GammaExposureCalculator.GetChartAnnotations<Chart>(this.chart, 172, '\u00FF')[7] as VerticalLineAnnotation;

            this.viewModel.SpotLine = GammaExposureCalculator.GetChartAnnotations<Chart>(this.chart, 261, '\u0156')[8] as VerticalLineAnnotation;

            // Five lines get display text. LowerLine and FlipLine get only tooltips, set directly
            // on the annotation.
            CtlTradingClassExpiry.SetAnnotationText<string, Annotation>(this.viewModel.CallLine, CtlStrikes.GetResourceText06(), 794, '\u030E');

            CtlTradingClassExpiry.SetAnnotationText<string, Annotation>(this.viewModel.PutLine, CtlStrikes.GetResourceText07(), 526, '\u021A');

            CtlTradingClassExpiry.SetAnnotationText<string, Annotation>(this.spotLine, CtlStrikes.GetResourceText06(), 402, '\u0186');

            CtlTradingClassExpiry.SetAnnotationText<string, Annotation>(this.flipLine, CtlStrikes.GetResourceText07(), 1019, '\u03EF');

            CtlTradingClassExpiry.SetAnnotationText<string, Annotation>(this.viewModel.UpperLine, CtlStrikes.GetResourceText03(), 906, '\u039E');

            this.viewModel.LowerLine.ToolTip = CtlStrikes.GetResourceText10();

            this.viewModel.FlipLine.ToolTip = CtlStrikes.GetResourceText04();

            // The upper, lower and flip lines are drawn two pixels wide so they stand out from the
            // other lines.
            this.viewModel.UpperLine.LineWidth = 2;

            this.viewModel.LowerLine.LineWidth = 2;

            this.viewModel.FlipLine.LineWidth = 2;

            // Text labels are read by index straight from the chart's annotation collection, using
            // the same cast rule as the lines above.
            this.viewModel.CallLabel = this.chart.Annotations[9] as TextAnnotation;

            this.NetPriceLabel = this.chart.Annotations[10] as TextAnnotation;

            this.viewModel.PutLabel = this.chart.Annotations[11] as TextAnnotation;

            this.NetPriceTag = this.chart.Annotations[12] as TextAnnotation;

            this.CallWallLabel = this.chart.Annotations[13] as TextAnnotation;

            this.PutWallLabel = this.chart.Annotations[14] as TextAnnotation;

            this.spotLabel = this.chart.Annotations[15] as TextAnnotation;

            // The tooltips repeat the resource texts used on the lines, so each label carries the
            // same hint as the line it sits on.
            this.viewModel.CallLabel.ToolTip = CtlStrikes.GetResourceText06();

            this.NetPriceLabel.ToolTip = CtlStrikes.GetResourceText07();

            this.viewModel.PutLabel.ToolTip = CtlStrikes.GetResourceText06();

            this.NetPriceTag.ToolTip = CtlStrikes.GetResourceText07();

            this.CallWallLabel.ToolTip = CtlStrikes.GetResourceText03();

            this.PutWallLabel.ToolTip = CtlStrikes.GetResourceText10();

            this.spotLabel.ToolTip = CtlStrikes.GetResourceText04();

            // Each label is anchored to the same data point as one line, so it moves with that
            // line. PutLabel uses spotLine's anchor and NetPriceLabel uses PutLine's, so the pairs
            // do not follow the field names.
            this.viewModel.CallLabel.AnchorDataPoint = this.viewModel.CallLine.AnchorDataPoint;

            this.viewModel.PutLabel.AnchorDataPoint = this.spotLine.AnchorDataPoint;

            this.NetPriceLabel.AnchorDataPoint = this.viewModel.PutLine.AnchorDataPoint;

            this.NetPriceTag.AnchorDataPoint = this.flipLine.AnchorDataPoint;

            this.CallWallLabel.AnchorDataPoint = this.viewModel.UpperLine.AnchorDataPoint;

            this.PutWallLabel.AnchorDataPoint = this.viewModel.LowerLine.AnchorDataPoint;

            this.spotLabel.AnchorDataPoint = this.viewModel.FlipLine.AnchorDataPoint;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing)
            {
                if (this.viewModel.RefreshTimer != null)
                {
                    // Change(-1, -1) stops further callbacks before the timer is disposed.
                    this.viewModel.RefreshTimer.Change(-1, -1);

                    this.viewModel.RefreshTimer.Dispose();

                    // Clearing each reference makes a second Dispose call skip work that is
                    // already done.
                    this.viewModel.RefreshTimer = null;
                }
                if (this.viewModel.UpdateTimer != null)
                {
                    this.viewModel.UpdateTimer.Dispose();

                    this.viewModel.UpdateTimer = null;
                }
                if (this.viewModel.ReadySignal != null)
                {
                    // The ready signal is closed, and the reference dropped, so no code waits on a
                    // released handle.
                    this.viewModel.ReadySignal.Close();

                    this.viewModel.ReadySignal = null;
                }
                // Runs after the timers are stopped, so no timer callback can reach the view
                // during the detach.
                this.DetachFromView();

                this.spotMarker = null;

                this.NetPriceMarker = null;

                // The designer's component container is disposed last, after the control's own
                // resources.
                if (this.viewModel.Components != null)
                {
                    this.viewModel.Components.Dispose();

                    this.viewModel.Components = null;
                }
            }
            // The base class always gets its Dispose call, whether or not disposing is true.
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // A message whose id reads as 1025 is handled here and never passed to the base
            // WndProc.
            if (IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadWindowMessage(ref m, 823, 844) == 1025)
            {
                // SafeExposureByStrike is set to null and whatever Set returns goes to
                // UpdateChart, so each posted message redraws once on the UI thread.
                this.UpdateChart(this.SafeExposureByStrike.Set(null));
                return;
            }
            base.WndProc(ref m);
        }

        public void SaveChartImage()
        {
            string fileName;
            string obj;
            DateTime dt;
            // The default name is a folder or prefix string joined with the current time,
            // formatted with a fixed pattern.
            string initialDirectory = CtlStrikes.DecodeString(1028762456, null, 0);
            dt = SyntheticGexEstimator.GetCurrentTime('\u01AE', 399);
            fileName = GammaExposureCalculator.BuildFilePath<string, string>(initialDirectory, GammaExposureCalculator.FormatDate<string>(ref dt, CtlStrikes.DecodeString(1028762438, null, 0), '\u0385', 1002), 873, 873);

            // With a strategy present, its name replaces the time-based name unless that name is
            // empty or refers to a missing file.
            if (this.strategy != null)

            {
                if (!CtlStrikes.IsEmptyOrMissingFile<string>(CtlTradingClassExpiry.GetControlName<galdaLio.Strategies.StrategyContext>(this.strategy, 273, 318), 160, 149))

                {
                    fileName = CtlTradingClassExpiry.GetControlName<galdaLio.Strategies.StrategyContext>(this.strategy, 890, 853);
                }
            }
            // A suffix string is appended to whichever name was chosen.
            fileName = GammaExposureCalculator.BuildFilePath<string, string>(fileName, CtlStrikes.DecodeString(1028762489, null, 8), 854, 854);
            // The save dialog opens in the images folder and suggests the built name; it returns
            // the chosen path.
            obj = beeUI.Globals.SaveDialog(CtlStrikes.DecodeString(1028762491, null, 1), IxroLio.UI.Global.imagesFolder, fileName);
            // A null or empty path ends the method without writing any file.
            if (string.IsNullOrEmpty(obj))
            {
                return;
            }
            // The image is always written as PNG, whatever extension the chosen path has.
            this.chart.SaveImage(obj, ImageFormat.Png);
        }
    }
}
