/*
 * Builds and themes an implied volatility chart control, and routes updates to it through window
 * messages. The constructor sets the shared view state, picks a light or dark colour palette from
 * the measured background luminance, colours axes, titles, legends, series and labels, and wires
 * chart and menu events. WndProc handles four custom message codes: rebuild the chart, reset
 * labels, drain the queue of pending underlying updates, or apply the latest stored price. The
 * window handle is forced to exist before any of this runs. ApplyStrategy switches the strategy
 * context and loads option chains on a task, then updates the chart format. Dispose releases the
 * strategy, wait handle and components.
 */
using calneVo;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.UI;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Forms;
using IxroLio.Volatility.Resources;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ComparisonControl = IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison;
using ComparisonResources = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison;
using PropertiesResources = IxroLio.Volatility.Properties.Resources;
using RealTimeControl = IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility;
using RealTimeResources = IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart2 : AbstractPartControl
    {
        #region constructor

        public ImpliedVolatilityChart2()
        {
            viewState = new SerializationExtensions.ChartLoadState();
            // Producers may enqueue from other threads; the queue is only drained inside WndProc
            // on message 1027, so updates reach UpdateDisplay on the UI thread.
            pendingUpdates = new ConcurrentQueue<Tuple<Underlying, double, double>>();
            // NaN marks "no pending price": message 1028 stores NaN back and forwards only finite
            // values.
            viewState.SpotPrice = new ThreadSafeDouble(double.NaN);
            // Minus one serves as the "nothing selected" sentinel for the retry count and both
            // indexes until handlers assign real positions.
            RetryCount = -1;
            selectedIndex = -1;
            axisIndex = -1;
            StrikeCount = 17;
            viewState.CurrentPrice = double.NegativeInfinity;
            // Created signalled, so code that waits on it does not block before any data load has
            // reset it.
            viewState.DataReadyEvent = new ManualResetEvent(true);
            expiryIndex = new Dictionary<double, int>();
            viewState.StrikeIndexes = new Dictionary<double, int>();
            viewState.Strikes = new List<double>();
            viewState.MinValue = double.NaN;
            viewState.MaxValue = double.NaN;
            viewState.ExpiryDate = DateTime.MinValue;
            viewState.PendingActions = new List<Action>();
            // These first colours are provisional; the luminance test further down reassigns every
            // one of them.
            viewState.LineColor = ComparisonResources.GetNamedColor('\u0261', 577);
            accentColor = ImpliedVolatilityChart.ColorForCode('\u031B', 838);
            upColor = ImpliedVolatilityChart.ColorForCode('\u016F', 271);
            downColor = ColorPickerForm.GetDefaultColor(409, 419);
            gridColor = ctlImpliedRealTime.MakeColor(64, ImpliedVolatilityChart.ColorForCode('\u02ED', 653), 614, '\u021B');
            defaultColor = ctlImpliedRealTime.MakeColor(64, ComparisonResources.GetNamedColor('\u00AB', 139), 670, '\u02E3');
            isActive = true;
            // InitializeComponent must run before any use of chart, contextMenu or the labels
            // below, since they are created there.
            InitializeComponent();
            ctlImpliedCompare.InitializeControl<Control>(this, 68, '\u0015');
            if (!ctlImpliedRealTime.IsControlReady<Control>(this, '\u0188', 397))
            {
                CreateHandle();
            }
            // Reading Handle forces creation of the window handle, so messages sent to this
            // control reach WndProc even before it is shown.
            var __ = Handle;
            var crossHair = new CrossHairHelper();
            IxroLio.Volatility.Resources.CtlSkewness.SetBackgroundColor<CrossHairHelper>(crossHair, FrmTriggerLevels.MakeColor(127, 127, 127, 127, 464, 449), 685, 720);
            viewState.CrossHair = crossHair;
            // Index 1 of the first chart area's X-axis strip lines becomes the upper line and
            // index 0 the lower one, so the designer must define at least two.
            viewState.UpperStripLine = ComparisonControl.GetStripLines<Axis>(UiPropertyHelpers.GetChartAxisX<ChartArea>(ctlVolatilityCone.GetChartAreas<Chart>(chart, 'w', 'q')[0], 678, 745), 549, 549)[1];
            viewState.LowerStripLine = ComparisonControl.GetStripLines<Axis>(UiPropertyHelpers.GetChartAxisX<ChartArea>(ctlVolatilityCone.GetChartAreas<Chart>(chart, '\u0002', '\u0004')[0], 195, 140), 937, 937)[0];
            // Only the lower strip line is null-checked before its interval is changed.
            if (viewState.LowerStripLine != null)
            {
                RealTimeControl.SetStripLineInterval<StripLine>(viewState.LowerStripLine, double.NegativeInfinity, '\u0166', '\u0170');
            }
            // Chart events are wired after the strip lines and cross-hair exist, so handlers never
            // see them unset.
            FrmTriggerLevels.AttachHandler<EventHandler, Control>(chart, new EventHandler(ResetIndices), 682, '\u02C9');
            RealTimeControl.AddMouseMoveHandler<Control, MouseEventHandler>(chart, new MouseEventHandler(OnChartMouseMove), '.', 45);
            IxroLio.Volatility.Resources.CtlSkewness.AddMouseUpHandler<MouseEventHandler, Control>(chart, new MouseEventHandler(HandleChartClick), 'P', 89);
            chart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(CustomizeLegend);
            chart.PrePaint += new EventHandler<ChartPaintEventArgs>(OnChartPaint);
            SerializationExtensions.AttachPaintHandler<PaintEventHandler, Control>(chart, new PaintEventHandler(PaintOverlay), 347, '\u012C');
            UiPropertyHelpers.AddOpeningHandler<CancelEventHandler, ToolStripDropDown>(contextMenu, new CancelEventHandler(OnMenuOpening), 785, 852);
            ComparisonControl.AddClickHandler<EventHandler, ToolStripItem>(viewState.ContextMenuItem, new EventHandler(OnRefreshRequested), 485, 448);
            ComparisonControl.AddClickHandler<EventHandler, ToolStripItem>(contextMenuItem, new EventHandler(OnLoadRequested), 351, 378);
            var parameters = ImpliedVolatilityChart.GetMetroParameters(254, 161);
            // The canvas colour's luminance decides the palette; parameters is passed by ref, so
            // it is fetched again before each later GetCanvasColor call.
            var luminance = ctlImpliedCompare.GetLuminance(RealTimeResources.GetCanvasColor(ref parameters, 722, 714), 245, 142);
            // 127 splits the range in half: a luminance of 200 counts as light, giving darker
            // lines, while 40 counts as dark.
            var isBackColorLight = luminance > 127;
            // main primary colors according to background
            viewState.LineColor = isBackColorLight ? ComparisonResources.GetNamedColor('\u010F', 302) : ComparisonResources.GetNamedColor('\u0196', 438);
            accentColor = isBackColorLight ? ImpliedVolatilityChart.PickNamedColor('\u0237', 608) : ImpliedVolatilityChart.ColorForCode('\u0314', 841);
            upColor = isBackColorLight ? ComparisonResources.GetNamedColor('\u0287', 674) : ImpliedVolatilityChart.ColorForCode('\u00F7', 151);
            downColor = isBackColorLight ? ComparisonResources.GetNamedColor('\u033F', 795) : ColorPickerForm.GetDefaultColor(614, 604);
            gridColor = isBackColorLight ? ctlImpliedRealTime.MakeColor(128, ComparisonResources.GetNamedColor('\u01F0', 469), 143, '\u00F2') : ctlImpliedRealTime.MakeColor(64, ImpliedVolatilityChart.ColorForCode('\u0123', 323), 995, '\u039E');
            defaultColor = isBackColorLight ? ctlImpliedRealTime.MakeColor(64, ComparisonResources.GetNamedColor('\u02E9', 712), 297, '\u0154') : ctlImpliedRealTime.MakeColor(32, ComparisonResources.GetNamedColor('|', 92), 140, '\u00F1');
            // Strip line colors
            ctlImpliedRealTime.SetForeColor<StripLine>(viewState.LowerStripLine, viewState.LineColor, '0', '\u007F');
            StringTable.SetStripLineColors<StripLine>(viewState.LowerStripLine, viewState.LineColor, '\u0186', 430);
            UiPropertyHelpers.SetStripLineColor<StripLine>(viewState.LowerStripLine, viewState.LineColor, 517, 609);
            parameters = ImpliedVolatilityChart.GetMetroParameters(741, 698);
            ComparisonControl.ApplyBackColor<Control>(chart, RealTimeResources.GetCanvasColor(ref parameters, 545, 569), 226, 232);
            parameters = ImpliedVolatilityChart.GetMetroParameters(751, 688);
            StringTable.SetBackSecondaryColor<Chart>(chart, RealTimeResources.GetCanvasColor(ref parameters, 76, 84), '\u0260', 587);
            parameters = ImpliedVolatilityChart.GetMetroParameters(497, 430);
            // The chart, its secondary back colour and the chart panel each get their own canvas
            // colour lookup.
            ComparisonControl.ApplyBackColor<Control>(viewState.ChartPanel, RealTimeResources.GetCanvasColor(ref parameters, 937, 945), 12, 6);
            // Update title colors
            foreach (Title ttlItem in ctlImpliedRealTime.GetChartTitles<Chart>(chart, 1018, '\u03EF'))
            {
                if (ttlItem != null)
                {
                    ctlImpliedVolatilityStandard.SetTitleForeColor<Title>(ttlItem, viewState.LineColor, 959, 959);
                }
            }
            // After every title gets the line colour, title index 2 is overridden with the dimmer
            // default colour, so at least three titles must exist.
            ctlImpliedVolatilityStandard.SetTitleForeColor<Title>(ctlImpliedRealTime.GetChartTitles<Chart>(chart, 295, '\u0132')[2], defaultColor, 396, 396);
            // Update chart axis colors
            foreach (Axis axis in ImpliedVolatilityChart.GetAxes<ChartArea>(ctlVolatilityCone.GetChartAreas<Chart>(chart, '\u00C8', '\u00CE')[0], 703, 750))
            {
                if (axis != null)
                {
                    IxroLio.Volatility.Resources.CtlSkewness.SetAxisLineColor<Axis>(axis, viewState.LineColor, 702, 731);
                    ctlImpliedCompare.SetForeColor<LabelStyle>(RealTimeControl.GetAxisLabelStyle<Axis>(axis, '\u02D2', 748), viewState.LineColor, 910, 962);
                    IxroLio.Volatility.Resources.CtlSkewness.SetAxisTitleColor<Axis>(axis, viewState.LineColor, '\u0095', '\u00FC');
                    // Tick marks use the line colour while the major grid uses the accent colour,
                    // keeping the grid visually distinct from the axis itself.
                    RealTimeResources.SetGridLineColor<Grid>(IxroLio.Volatility.Resources.CtlSkewness.GetMajorTickMark<Axis>(axis, 701, 725), viewState.LineColor, '\u03A0', '\u03A7');
                    RealTimeResources.SetGridLineColor<Grid>(IxroLio.Volatility.Resources.CtlSkewness.GetMajorGrid<Axis>(axis, '\u0005', 'I'), accentColor, '\u0208', '\u020F');
                }
            }
            foreach (Legend legend in chart.Legends)
            {
                if (legend != null)
                {
                    legend.ForeColor = viewState.LineColor;
                    legend.TitleForeColor = viewState.LineColor;
                }
            }

            // Series are coloured by position, so the chart needs at least four series in this
            // order.
            chart.Series[0].Color = isBackColorLight ? Color.FromArgb(72, 0, 255) : Color.White;
            chart.Series[1].Color = isBackColorLight ? Color.FromArgb(255, 106, 0) : Color.FromArgb(255, 165, 0);
            chart.Series[2].Color = isBackColorLight ? Color.FromArgb(255, 0, 255) : Color.FromArgb(125, 251, 251);
            chart.Series[3].Color = isBackColorLight ? Color.FromArgb(79, 79, 40) : Color.Crimson;
            // configure series matching theme views
            foreach (Series ser in chart.Series)
            {
                if (ser != null)
                {
                    // Border and marker border copy each series' colour, so this loop must come
                    // after the per-index assignments above.
                    ser.BorderColor = ser.Color;
                    ser.MarkerBorderColor = ser.Color;
                }
            }
            differenceLabel.Text = ctlImpliedRealTime.BuildText(289762096, 3, 15);
            viewState.SpotLabel.Text = ctlImpliedRealTime.BuildText(289762096, 3, 1);
            viewState.VolatilityLabel.Text = ctlImpliedRealTime.BuildText(289762101, 6, 11);
            // The three labels share the line colour used for axes and legends.
            differenceLabel.ForeColor = viewState.LineColor;
            viewState.SpotLabel.ForeColor = viewState.LineColor;
            viewState.VolatilityLabel.ForeColor = viewState.LineColor;
            // The price marker is drawn on the primary X axis in the line colour.
            viewState.PriceMarker = new HorizontalValueMarker(chart.ChartAreas[0].AxisX, AxisType.Primary, viewState.LineColor, ComparisonResources.DecodeString(null, 1, 1604673236));
        }

        #endregion constructor

        #region interface

        /// <summary>
        /// Free underlying UI resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // UpdateChartTitle runs before teardown, while the strategy is still attached.
                UpdateChartTitle();
                if (viewState.Strategy != null)
                {
                    // Settings are read again for the call below; the what-if flag is set only
                    // when settings exist.
                    if (ColorPickerForm.GetStrategySettings<StrategyContext>(viewState.Strategy, 608, '\u0246') != null)
                    {
                        ctlImpliedRealTime.SetWhatIf<galdaLio.Strategies.StrategySettings>(ColorPickerForm.GetStrategySettings<StrategyContext>(viewState.Strategy, 87, 'q'), true, 674, 690);
                    }
                    // The strategy is stopped and disposed, then cleared so a second Dispose call
                    // skips this block.
                    ctlVolatility.StopAndDisposeStrategy<StrategyContext>(viewState.Strategy, '\u010E', '\u0163');
                    viewState.Strategy = null;
                }
                if (viewState.DataReadyEvent != null)
                {
                    // The wait handle is disposed and nulled for the same reason, so repeated
                    // disposal does not touch it again.
                    RealTimeResources.DisposeHandle<WaitHandle>(viewState.DataReadyEvent, 124, 'K');
                    viewState.DataReadyEvent = null;
                }
                if (viewState.Components != null)
                {
                    viewState.Components.Dispose();
                    viewState.Components = null;
                }
            }
            // The base class disposes in both the disposing and finalizer paths.
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // Codes 1025 to 1028 lie just above WM_USER (1024), the range Windows reserves for
            // application-defined messages; anything else goes to the base handler.
            switch (SerializationExtensions.GetMessageCode(ref m, 487, 446))
            {
                case 1025:
                    IxroLio.Volatility.Resources.CtlSkewness.InitializeChart<Chart>(chart, 385, 409);
                    break;

                case 1026:
                    // Resets the spot and volatility labels to their default text and colour and
                    // clears the status label.
                    ctlVolatilityCone.SetControlText<string, Control>(viewState.SpotLabel, ctlImpliedRealTime.BuildText(289762099, 0, 2), 38, 11);
                    PropertiesResources.SetControlForeColor<Control>(viewState.SpotLabel, viewState.LineColor, 353, 358);
                    ctlVolatilityCone.SetControlText<string, Control>(statusLabel, string.Empty, 1012, 985);
                    ctlVolatilityCone.SetControlText<string, Control>(viewState.VolatilityLabel, ctlImpliedRealTime.BuildText(289762098, 1, 6), 694, 667);
                    PropertiesResources.SetControlForeColor<Control>(viewState.VolatilityLabel, viewState.LineColor, 16, 23);
                    break;

                case 1027:
                    Tuple<Underlying, double, double> update;
                    // The whole queue is drained in one message, so many enqueued updates cost a
                    // single post; null entries are skipped.
                    while (pendingUpdates.TryDequeue(out update))
                    {
                        if (update != null)
                        {
                            UpdateDisplay(update.Item1, update.Item2, update.Item3);
                        }
                    }
                    break;

                case 1028:
                    // Update entered value; ignore NaN values
                    double price = viewState.SpotPrice.Set(double.NaN);
                    // Infinity is rejected as well as NaN, so only a real finite price reaches
                    // OnPriceChanged.
                    if (!double.IsInfinity(price) && !double.IsNaN(price))
                    {
                        OnPriceChanged(price);
                    }
                    break;

                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        #endregion interface

        private void ApplyStrategy(StrategyContext context, bool force)
        {
            // The filter carries the owner and context into the background load and its
            // continuation.
            var filter = new FilterContext();
            filter.Owner = this;
            filter.Context = context;
            // Nothing happens when the same context is applied again, unless force requests a
            // reload.
            if (strategy != filter.Context || force)
            {
                // The field is updated before the task starts, so a repeat call with the same
                // context while loading is ignored.
                strategy = filter.Context;
                // The control is deactivated before loading starts.
                SetActive(false);
                // ContinueWith with no options runs UpdateChartFormat whether LoadOptionChains
                // completes, faults or is cancelled.
                RealTimeResources.RunTask<Action>(new Action(filter.LoadOptionChains), 800, '\u036F').ContinueWith(new Action<Task>(filter.UpdateChartFormat));
            }
        }
    }
}
