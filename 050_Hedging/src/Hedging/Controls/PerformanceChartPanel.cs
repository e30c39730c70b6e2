/*
 * Draws a strategy's performance history as a single chart series and lets the user browse it with
 * a range slider, a mouse-wheel zoom and a hover cursor that shows the date and value under the
 * pointer. A redraw collects the fill dates of manual trades on the UI thread, then a
 * HistoryLoader builds a date-sorted value table on a background task and posts UpdateChartSeries
 * back to the UI thread to rebuild the points. Dates that match a trade are drawn with a
 * translucent color. m_currencyReference is the table shared by the loader, the point rebuild and
 * the hover handler, and it is null whenever no loaded data is available. Moving the slider
 * recomputes the Y range for the visible points and posts the X and Y axis changes to the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Trades;
using DataFeed;
using IxroLio.UI;
using IxroLio.Hedging.Properties;
using IxroLio.Hedging.Resources;
using IxroLio.Hedging.SubViews;
using IxroLio.Hedging.Views;

namespace Hedging.Controls
{
    internal sealed partial class PerformanceChartPanel : AbstractPartControl
    {
        #region Variables

        /// <summary>
        /// Control that had keyboard focus when the mouse entered the chart, so it can get focus
        /// back when the mouse leaves; null when nothing is to be restored.
        /// </summary>
        private Control m_lastFocus;

        /// <summary>
        /// Periodicity used to load the history; the constructor sets it, so it is non-null unless
        /// assigned otherwise, and the setter ignores null.
        /// </summary>
        private PeriodicityPair m_periodicity;

        /// <summary>
        /// Color for points with negative values and for a zero or negative hover value; chosen
        /// again after the theme luminance is known.
        /// </summary>
        private Color m_lineColor;

        #endregion
        
        #region Series

        /// <summary>
        /// First series of the chart, which holds one point per entry of m_currencyReference in
        /// date order.
        /// </summary>
        private Series profitSeries;

        #endregion

        /// <summary>
        /// When true, the next point rebuild resets the slider to the newest 20 points; the rebuild
        /// then clears it, so later loads keep the user's window.
        /// </summary>
        private bool autoUpdate = true;

        /// <summary>
        /// Date-sorted values from the last history load; filled on the background task, read by
        /// the point rebuild and the hover handler, and cleared at the start of each redraw so the
        /// hover ignores stale data.
        /// </summary>
        private SortedDictionary<DateTime, double> m_currencyReference;

        /// <summary>
        /// Color for non-negative points and for a positive hover value.
        /// </summary>
        private Color m_smanageSmallColor;

        #region API

        /// <summary>
        /// Get handle of the window with the keyboard focus
        /// </summary>
        /// <returns>Handle of the window which has the keyboard focus</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        static extern IntPtr GetFocus();

        #endregion

        #region Properties

        /// <summary>
        /// Hidden from the designer and property grid, because the value is set only at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PeriodicityPair Periodicity
        {
            get
            {
                return m_periodicity;
            }
            set
            {
                if (value == null)
                    return;

                // A value that compares equal to the current one through GetSeconds is ignored, so
                // setting the same periodicity again causes no full redraw and no slider reset.
                if (m_periodicity != null
                    && HedgeSettingsPanel2.GetSeconds(m_periodicity, 481, 454) == HedgeSettingsPanel2.GetSeconds(value, 861, 890))
                    return;

                m_periodicity = value;
                // A new periodicity forces a full redraw and makes the next load show the newest
                // points again.
                m_fullRedrawRequired = true;
                autoUpdate = true;
            }
        }

        #endregion

        #region Constructor

        public PerformanceChartPanel()
        {
            m_periodicity = new PeriodicityPair(DataFeed.Periodicity.Minutely, 1);
            autoUpdate = true;
            // These two colors are assigned before InitializeComponent and overwritten below once
            // the luminance of the theme canvas is known.
            m_smanageSmallColor = HedgingOptionsView.ChooseColor('ư', 'Ʀ');
            m_lineColor = HedgeFrequencyPanel.GetColorForIndex(965, 981);
            InitializeComponent();
            HedgingOptionsView.InitializeChart(chartHedging, '͛', 797);
            ctlSubviewCharts.ApplyMetroStyle(sltTimeView, 485, 'ƶ');
            // The first series of the designed chart becomes the profit series, so the designer
            // must create at least one series.
            profitSeries = ctlSettingsWizardSecurities.GetSeries(chartHedging, 177, 219)[0];
            ctlSubviewCharts.AttachEventHandler(chartHedging, new EventHandler(OnChartMouseEnter), 234, 135);
            ctlSubviewCharts.AttachEventHandler(chartHedging, new EventHandler(OnChartMouseLeave), 430, 448);
            // The wheel handler is attached to the chart, which is why OnChartMouseEnter gives the
            // chart keyboard focus.
            Resources.AttachMouseHandlers(chartHedging, new MouseEventHandler(OnChartMouseMove), 'ƕ', 'ƍ');
            Resources.AttachMouseHandlers(chartHedging, new MouseEventHandler(OnSilderMouseWheel), '\u0083', '\u0094');

            var parameters = ctlSubviewCharts.GetMetroColorParameters('\0', 106);
            // A luminance above 127 counts as a light canvas, and every two-way color choice below
            // picks its first option for a light canvas and its second for a dark one.
            int luminance = SecurityChartView.GetLuminanceLevel(HedgingSettingsPanel2.GetCanvasColor(ref parameters, 719, 759), 933, 1015);
            Color foreColor = luminance > 127 ? HedgingOptionsView.ChooseColor('<', '$') : HedgingOptionsView.ChooseColor('˩', '˾');
            Color gridColor = luminance > 127 ? HedgingOptionsView.ChooseColor('ɕ', 'ɏ') : HedgingOptionsView.ChooseColor('ć', 'Ğ');
            m_smanageSmallColor = luminance > 127 ? HedgeFrequencyPanel.GetColorForIndex(319, 302) : HedgingOptionsView.ChooseColor('̻', '̭');
            m_lineColor = luminance > 127 ? HedgingOptionsView.ChooseColor('ǖ', 'Ǎ') : HedgeFrequencyPanel.GetColorForIndex(406, 390);

            parameters = ctlSubviewCharts.GetMetroColorParameters('Ǒ', 443);
            HedgeSettingsControl.SetControlColors(chartHedging, HedgingSettingsPanel2.GetCanvasColor(ref parameters, 74, 114), 'ȼ', 'ȫ');
            parameters = ctlSubviewCharts.GetMetroColorParameters('͘', 818);
            ctlSubviewCharts.SetChartBackColor(chartHedging, HedgingSettingsPanel2.GetCanvasColor(ref parameters, 287, 295), '˫', 660);
            parameters = ctlSubviewCharts.GetMetroColorParameters('\u0097', 253);
            HedgeSettingsControl.SetControlColors(pnlSlider, HedgingSettingsPanel2.GetCanvasColor(ref parameters, 153, 161), '¦', '±');

            HedgeFrequencyPanel2.SetPictureImage(picSlider,
                luminance > 127
                    ? SecurityChartControl.GetImageCollection(sliderImages, 134, '\u0094')[0]
                    : SecurityChartControl.GetImageCollection(sliderImages, 280, 'Ċ')[1],
                '¦', 245);

            foreach (Title title in HedgingSettingsPanel2.GetChartTitles(chartHedging, 292, 300))
            {
                if (title != null)
                    ctlSubviewSettings.SetTitleForeColor(title, foreColor, 'Ć', 343);
            }

            Axis[] axes = TradeStatisticsPanel.GetAxes(StrategySettingsPanel.GetChartAreas(chartHedging, 'ɠ', 'ɱ')[0], 'ř', 356);
            for (int index = 0; index < axes.Length; ++index)
            {
                Axis axis = axes[index];
                if (axis != null)
                {
                    ctlSettingsWizardOrders.SetAxisLineColor(axis, foreColor, 78, 20);
                    HedgeSettingsPanel.SetLabelForeColor(ctlViewHedging.GetAxisLabelStyle(axis, 395, 437), foreColor, 347, 379);
                    HedgeSettingsPanel2.SetAxisTitleColor(axis, foreColor, 390, 408);
                    ctlViewHedging.SetGridLineColor(StrategyReportPanel.GetMajorTickMark(axis, 965, 964), foreColor, 241, 'Æ');
                    ctlViewHedging.SetGridLineColor(HedgeFrequencyPanel2.GetMajorGrid(axis, 'ǘ', 'ǰ'), gridColor, 984, 'ϯ');
                }
            }

            foreach (Legend legend in chartHedging.Legends)
            {
                if (legend != null)
                {
                    legend.ForeColor = foreColor;
                    legend.TitleForeColor = foreColor;
                }
            }

            foreach (Series series in chartHedging.Series)
            {
                if (series != null)
                {
                    series.BorderColor = foreColor;
                    series.LabelForeColor = foreColor;
                }
            }

            // On a light canvas the profit series border is Color.Green and on a dark one
            // Color.PaleGreen; the fill uses the same color at alpha 192.
            chartHedging.Series[0].BorderColor = luminance > 127 ? Color.Green : Color.PaleGreen;
            chartHedging.Series[0].Color = Color.FromArgb(192, chartHedging.Series[0].BorderColor);
            // The first strip line of the secondary Y axis gets the foreground color; the designed
            // chart must already define that strip line, or indexing it throws.
            chartHedging.ChartAreas[0].AxisY2.StripLines[0].BorderColor = foreColor;
            chartHedging.ChartAreas[0].AxisY2.StripLines[0].BackColor = foreColor;
            chartHedging.ChartAreas[0].AxisY2.StripLines[0].ForeColor = foreColor;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Turns automatic sizing off every time the base class asks for it.
        /// </summary>
        protected override void INT_AutoSize()
        {
            m_autoSize = false;
        }

        /// <summary>
        /// A full redraw does the same work as a normal redraw, because each redraw reloads all
        /// history.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            INT_Redraw();
        }

        /// <summary>
        /// The loader is created before the strategy checks, so a missing strategy or history
        /// leaves the chart and m_currencyReference unchanged.
        /// </summary>
        protected override void INT_Redraw()
        {
            var loader = new HistoryLoader { owner = this };

            if (strategy == null)
                return;

            if (strategy.HistoryData == null)
                return;

            loader.dates = new List<DateTime>();
            var trades = strategy.GetAllTrades();

            if (trades != null)
            {
                // Only trades that pass both TradeQueries filters are kept, sorted by fill date,
                // so the date list below is in ascending order.
                trades = trades
                            .Where(TradeQueries.IsNonZeroTrade)
                            .Where(TradeQueries.IsManualOrder)
                            .OrderBy(TradeQueries.GetTradeDate)
                            .ToList();

                foreach (var trade in trades)
                {
                    // Each fill date is stored once; three trades filled at the same moment add a
                    // single entry.
                    if (loader.dates.Contains(HedgeSettingsPanel.GetFilledDateTime(trade, 355, 295)))
                        continue;

                    loader.dates.Add(HedgeSettingsPanel.GetFilledDateTime(trade, 170, 238));
                }
            }

            // Clearing the table here means the hover handler shows nothing until the background
            // load publishes new data.
            m_currencyReference = null;
            loader.caption = HedgeSettingsPanel3.LookupResourceText(5, 543690642, null, null);

            // LoadHistoryData runs as the started task and ScheduleUiUpdate runs after it ends,
            // whether it finished or threw, so the chart update is always attempted.
            ctlSubviewCharts.StartTask(new Action(loader.LoadHistoryData), 533, 594)
                .ContinueWith(new Action<Task>(loader.ScheduleUiUpdate));
        }

        /// <summary>
        /// Snaps each trade date to the value FindNearest returns for it from the history dates,
        /// keeping each result once in the order first met. Null or empty data is returned as it
        /// is, a null reference list gives an empty list, and an empty reference list returns the
        /// data unchanged. If trade dates A and B both map to history date H, the result holds H
        /// once.
        /// </summary>
        private static List<DateTime> MergeDateTimes(List<DateTime> data, IList<DateTime> referenceData)
        {
            if (data == null || data.Count < 1)
                return data;

            var ret = new List<DateTime>();

            if (referenceData == null)
                return ret;

            if (referenceData.Count < 1)
                return data;

            foreach (var dataPoint in data)
            {
                var closestDate = calneVo.Extensions.FindNearest(referenceData, dataPoint);

                if (ret.Contains(closestDate))
                    continue;

                ret.Add(closestDate);
            }

            return ret;
        }

        /// <summary>
        /// Takes focus only when the form containing this panel is the active form, so hovering
        /// over the chart in an inactive window does not steal focus.
        /// </summary>
        private void OnChartMouseEnter(object sender, EventArgs e)
        {
            m_lastFocus = null;

            if (TradeStatisticsPanel.GetActiveForm(167, 158) != SecurityChartControl.FindFormOf(this, 527, 596))
                return;

            // GetFocus reports the focused window of the calling thread; Control.FromHandle gives
            // null for a handle that is not a WinForms control, in which case no focus is restored
            // later.
            IntPtr focused = GetFocus();

            if (ctlViewHedging.HandlesDiffer(focused, IntPtr.Zero, 801, 865))
                m_lastFocus = Control.FromHandle(focused);

            // The chart needs keyboard focus to receive the mouse-wheel events handled by
            // OnSilderMouseWheel.
            chartHedging.Focus();
        }

        private void OnChartMouseLeave(object sender, EventArgs e)
        {
            TradeStatisticsPanel.SetTextAndName(lblDate, string.Empty, '̹', 'ͭ');
            TradeStatisticsPanel.SetTextAndName(lblValue, string.Empty, 'ϡ', 'ε');
            // Placing the cursor at -100 pixels puts it outside the plot area, which hides the
            // hover line when the mouse leaves.
            SecurityChartView.GetCursorX(StrategySettingsPanel.GetChartAreas(chartHedging, 'τ', 'ϕ')[0], 315, 309)
                .SetCursorPixelPosition(new PointF(-100f, 0f), true);

            if (m_lastFocus == null)
                return;

            m_lastFocus.Focus();
        }

        /// <summary>
        /// Moves the chart cursor to the mouse and shows the date and value of the table entry
        /// under it in the two labels; nothing happens until a load has published
        /// m_currencyReference.
        /// </summary>
        private void OnChartMouseMove(object sender, MouseEventArgs e)
        {
            if (m_currencyReference == null)
                return;

            var position = default(PointF);
            HedgeFrequencyPanel2.SetPointX(ref position, SecurityChartView.GetMouseValue(e, 351, 'Ň'), 895, '̹');
            HedgingSettingsPanel.SetPointY(ref position, SecurityChartControl.GetMouseY(e, 'Ō', 347), 'Ϋ', 'Ί');
            HedgeSettingsPanel2.SetCursorPosition(
                SecurityChartView.GetCursorX(StrategySettingsPanel.GetChartAreas(chartHedging, '¢', '³')[0], 241, 255),
                position, true, 540, 539);

            double xValue = TradeStatisticsPanel.GetCursorPosition(
                SecurityChartView.GetCursorX(StrategySettingsPanel.GetChartAreas(chartHedging, 'C', 'R')[0], 661, 667),
                912, 902);

            if (FlickerFreeRichTextBox.IsNotANumber(xValue, 324, 345))
                return;

            int count = m_currencyReference.Count;
            // Cursor positions start at 1 for the first point, so the rounded position minus one
            // gives the table index: a cursor at 3.0 selects index 2, the third date.
            int index = (int)ctlSettingsWizardSecurities.RoundToWhole(xValue - 1d, 'Ʃ', 441);

            // Positions left of the first point or right of the last one show nothing and leave
            // the labels as they were.
            if (index < 0 || index >= count)
                return;

            // Both lists come from the same sorted dictionary, so the key and value at one index
            // belong to the same entry.
            DateTime date = m_currencyReference.Keys.ToList()[index];
            double value = m_currencyReference.Values.ToList()[index];

            // The date format depends on whether the periodicity value is at least 3; with no
            // periodicity the second format is used.
            string format = m_periodicity != null && (int)HedgeFrequencyPanel.GetPeriodicity(m_periodicity, 1008, 956) >= 3
                ? HedgeSettingsPanel3.LookupResourceText(8, 543690655, null, null)
                : HedgeSettingsPanel3.LookupResourceText(5, 543690657, null, null);

            lblDate.Text = date.ToString(format);
            lblValue.Text = strategy.GetStrategyCurrencyString(value);
            // Only a value above double.Epsilon gets the non-negative color, so a hover value of
            // exactly zero is shown in m_lineColor.
            lblValue.ForeColor = value > double.Epsilon ? m_smanageSmallColor : m_lineColor;
        }

        /// <summary>
        /// Handles slider movement: the Y range is computed and posted first, then the X bounds are
        /// posted, so both run later on the UI thread in that order.
        /// </summary>
        private void OnSilderRangeChanged(object sender, Nevron.UI.WinForm.Controls.RangeSliderEventArgs e)
        {
            var updater = new XAxisUpdater { owner = this };

            if (HedgeSettingsView.GetDataPoints(profitSeries, 543, 556).Count < 1)
                return;

            updater.startIndex = (int)StrategyHedgePanel.GetRange(HedgeSettingsPanel3.GetRangeSliderFromArgs(e, 946, 993), 'ʄ', '˼').Begin;
            updater.endIndex = (int)StrategyHedgePanel.GetRange(HedgeSettingsPanel3.GetRangeSliderFromArgs(e, 52, 103), 'Ϭ', 'Δ').End;

            // An empty or inverted selection, such as 10 to 10, is ignored and the axes keep their
            // bounds.
            if (updater.startIndex >= updater.endIndex)
                return;

            SilderRangeChanged(updater.startIndex, updater.endIndex);
            BeginInvoke(new MethodInvoker(updater.ApplyAxisSelection));
        }

        /// <summary>
        /// Scans the Y values of the points from begin to end and posts Y axis bounds that always
        /// include zero, rounded through the nice-number helpers, together with a matching label
        /// format.
        /// </summary>
        private void SilderRangeChanged(int begin, int end)
        {
            var updater = new AxisScaleUpdater { owner = this };

            if (HedgeSettingsView.GetDataPoints(profitSeries, 609, 594).Count < 1)
                return;

            if (begin >= end)
                return;

            // The end index is clamped to the last point; with 50 points and an end of 50 the scan
            // stops at index 49.
            int last = end >= HedgeSettingsView.GetDataPoints(profitSeries, 190, 141).Count - 1
                ? HedgeSettingsView.GetDataPoints(profitSeries, 834, 881).Count - 1
                : end;

            // Starting at the infinities lets the first valid Y value become both minimum and
            // maximum.
            updater.minValue = double.PositiveInfinity;
            updater.maxValue = double.NegativeInfinity;

            for (int i = begin; i <= last; i++)
            {
                var point = HedgeSettingsView.GetDataPoints(profitSeries, 457, 506)[i];

                // Null points, points without Y values and points marked empty are left out, so
                // empty entries do not drag the range toward zero.
                if (point == null)
                    continue;

                if (HedgingSettingsPanel2.GetDataPointYValues(point, '͉', '͔') == null)
                    continue;

                if (HedgingSettingsPanel2.GetDataPointYValues(point, '²', '¯').Length < 1)
                    continue;

                if (ctlViewHedging.IsPointEmpty(point, 594, 567))
                    continue;

                double yValue = HedgingSettingsPanel2.GetDataPointYValues(point, 'ź', 'ŧ')[0];

                if (yValue < updater.minValue)
                    updater.minValue = yValue;

                if (yValue > updater.maxValue)
                    updater.maxValue = yValue;
            }

            // When the check reports true for either bound, both become NaN and the axis receives
            // NaN for its bounds.
            if (StrategyHedgePanel.IsValidHedgeValue(updater.minValue, 451, 'ƚ')
                || StrategyHedgePanel.IsValidHedgeValue(updater.maxValue, 650, '˓'))
            {
                updater.minValue = double.NaN;
                updater.maxValue = double.NaN;
            }
            else
            {
                double range = ControlHelpers.ComputeMaxValue(
                    HedgeFrequencyPanel2.GetAbsoluteValue(updater.minValue, '\u0083', 'Á'),
                    HedgeFrequencyPanel2.GetAbsoluteValue(updater.maxValue, 'đ', 'œ'),
                    345, 'Ő');

                // When the bounds have different signs, both get the same magnitude from
                // NiceNumber(range) with their own sign, so zero sits in the middle of the axis.
                if (HedgeFrequencyPanel.GetSign(updater.minValue, 386, 'Ǽ') != HedgeFrequencyPanel.GetSign(updater.maxValue, 372, 'Ċ'))
                {
                    updater.minValue = Math.Sign(updater.minValue) * calneVo.Extensions.NiceNumber(range, true);
                    updater.maxValue = Math.Sign(updater.maxValue) * calneVo.Extensions.NiceNumber(range, true);
                }
                else
                {
                    // With both bounds on one side of zero, the axis runs from 0 to a rounded
                    // maximum for positive data, or from a rounded minimum to 0 otherwise.
                    bool belowZero = !(updater.minValue > double.Epsilon);

                    if (!belowZero)
                    {
                        updater.minValue = 0d;
                        updater.maxValue = HedgeFrequencyPanel.GetSign(updater.maxValue, 558, 'ɐ') * StrategyReportPanel.RoundToNiceNumber(range, true, '̗', 768);
                        // If the rounded maximum is not positive, the code falls through to the
                        // negative case and the axis ends at 0 instead.
                        belowZero = updater.maxValue < double.Epsilon;
                    }

                    if (belowZero)
                    {
                        updater.minValue = HedgeFrequencyPanel.GetSign(updater.minValue, 770, 'ͼ') * StrategyReportPanel.RoundToNiceNumber(range, true, 'ŝ', 330);
                        updater.maxValue = 0d;
                    }
                }
            }

            // The label format is scaled from the larger absolute bound, so labels fit the size of
            // the visible values.
            updater.labelFormat = calneVo.Extensions.ScaleString(
                Math.Max(Math.Abs(updater.minValue), Math.Abs(updater.maxValue)),
                Resources.LookupString(1417207995, end, 2, typeof(TradeStatisticsPanel.Selectors)),
                1);

            // Posting the axis change to the message queue lets the slider event finish before the
            // chart is rescaled.
            BeginInvoke(new MethodInvoker(updater.ApplyAxisRange));
        }

        /// <summary>
        /// Zooms the slider window from both sides: the integer read from the event is divided by
        /// 120, so a result of 1 moves begin up by one and end down by one, narrowing the window by
        /// two points, while -1 widens it by two.
        /// </summary>
        private void OnSilderMouseWheel(object sender, MouseEventArgs e)
        {
            int delta = SecurityChartView.GetMouseValue(e, 19, '\u0004') / 120;
            int begin = (int)StrategyHedgePanel.GetRange(sltTimeView, '\u009C', 'ä').Begin;
            int end = (int)StrategyHedgePanel.GetRange(sltTimeView, 'ʖ', 'ˮ').End;

            begin += delta;
            end -= delta;

            // The window is clamped to the slider's limits before use, and a window that would
            // collapse, such as 10 to 10, is ignored.
            if (end > ctlSubviewSettings.GetSliderMaximum(sltTimeView, 932, 987))
                end = (int)ctlSubviewSettings.GetSliderMaximum(sltTimeView, 890, 773);

            if (begin < HedgingSettingsPanel.GetSliderMinimum(sltTimeView, 597, 'ɾ'))
                begin = (int)sltTimeView.Minimum;

            if (begin >= end)
                return;

            // Assigning the range triggers the slider's range-changed handling, which rescales
            // both axes.
            sltTimeView.Range = new Nevron.GraphicsCore.NRange1DD(begin, end);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Nested types

        /// <summary>
        /// Filters and sort key used to pick the trades whose fill dates are highlighted on the
        /// chart.
        /// </summary>
        internal sealed class TradeQueries
        {
            internal static bool IsNonZeroTrade(Trade trade)
            {
                // Keeps only trades whose completion reason value is not zero.
                return HedgingSettingsPanel2.GetTradeCompletionReason(trade, 90, 117) != 0;
            }

            internal static bool IsManualOrder(Trade trade)
            {
                return FlickerFreeRichTextBox.GetTradeOrderSource(trade, '\u0003', 31) == OrderSource.MANUAL;
            }

            internal static DateTime GetTradeDate(Trade trade)
            {
                return HedgeSettingsPanel.GetFilledDateTime(trade, 645, 705);
            }
        }

        /// <summary>
        /// Carries the state of one redraw from the UI thread to the background task and back: the
        /// trade dates, the label caption and the cached UI callback.
        /// </summary>
        internal sealed class HistoryLoader
        {
            public PerformanceChartPanel owner;
            public List<DateTime> dates;
            public string caption;
            public MethodInvoker invoker;

            internal void LoadHistoryData()
            {
                // Reads the owner's periodicity while the task runs, so a periodicity changed
                // during a load is already used by this load.
                var history = owner.strategy.HistoryData.GetDataFromPeriodicity(owner.m_periodicity);

                // With no history the table stays null, and the later rebuild clears the series
                // and shows no points.
                if (history == null)
                    return;

                // This runs on the worker thread, and the dictionary is filled before it is
                // published to the owner. Keys come from the history data, so they are sorted by
                // date, which is the order the chart plots them in.
                var reference = new SortedDictionary<DateTime, double>();

                foreach (var pair in history)
                {
                    if (pair.Value == null)
                        continue;

                    reference.Add(pair.Key, SecurityChartView.GetPortfolioDelta(pair.Value, 66, 26));
                }

                owner.m_currencyReference = reference;

                // Trade dates are replaced by their snapped history dates here, so the later
                // Contains checks match the keys of the table.
                dates = MergeDateTimes(dates, history.Keys.ToList());

                // The caption used to label points depends on whether the periodicity value is
                // below 3, and it replaces the caption set in INT_Redraw.
                caption = (int)HedgeFrequencyPanel.GetPeriodicity(owner.m_periodicity, 368, 316) < 3
                    ? HedgeSettingsPanel3.LookupResourceText(3, 543690663, null, null)
                    : HedgeSettingsPanel3.LookupResourceText(4, 543690643, null, null);
            }

            /// <summary>
            /// Runs after the background task; when the check on the owner reports true nothing is
            /// posted, otherwise the rebuild goes to the UI thread through BeginInvoke, and the
            /// invoker is created once and reused.
            /// </summary>
            internal void ScheduleUiUpdate(Task task)
            {
                if (StrategySettingsPanel.IsControlReady(owner, 'ɐ', 608))
                    return;

                if (invoker == null)
                    invoker = new MethodInvoker(UpdateChartSeries);

                owner.BeginInvoke(invoker);
            }

            /// <summary>
            /// Rebuilds every point of the profit series from the table on the UI thread, colors
            /// each point by sign and highlights trade dates, then updates the slider limits.
            /// </summary>
            internal void UpdateChartSeries()
            {
                try
                {
                    if (StrategySettingsPanel.IsControlReady(owner, 'α', 897))
                        return;

                    // When this check reports true, the owner's redraw flags are set and the
                    // rebuild is skipped; the finally block still runs and updates the slider.
                    if (StrategySettingsPanel.IsControlReady(owner, 'ʠ', 657))
                    {
                        HedgeFrequencyPanel.ApplyRedrawFlags(owner, true, 'ϣ', 'Ϝ');
                        return;
                    }

                    // Point updates are suspended while all points are cleared and added again,
                    // and the finally block resumes them even when an exception is thrown.
                    HedgeSettingsView.GetDataPoints(owner.profitSeries, 915, 928).SuspendUpdates();
                    HedgeSettingsView.GetDataPoints(owner.profitSeries, 950, 901).Clear();

                    if (owner.m_currencyReference == null)
                    {
                        HedgeSettingsView.GetDataPoints(owner.profitSeries, 263, 308).ResumeUpdates();
                        return;
                    }

                    foreach (var pair in owner.m_currencyReference)
                    {
                        double value = pair.Value;

                        // A NaN value is added as 0 so the point keeps its slot, and it is then
                        // marked empty so it is not drawn.
                        if (FlickerFreeRichTextBox.IsNotANumber(value, 298, 311))
                            value = 0d;

                        // The index returned by the add is used to fetch the new point for
                        // labeling and coloring.
                        int index = HedgingOptionsView.AddDataPointValue(HedgeSettingsView.GetDataPoints(owner.profitSeries, 218, 233), value, 586, 'Ȇ');
                        var point = HedgeSettingsView.GetDataPoints(owner.profitSeries, 748, 735)[index];

                        if (point == null)
                            continue;

                        DateTime date = pair.Key;
                        HedgeSettingsPanel.SetDataPointLabel(point, HedgeFrequencyControl.FormatDate(ref date, caption, 'ǘ', 415), 836, '̞');

                        if (FlickerFreeRichTextBox.IsNotANumber(pair.Value, 994, 1023))
                        {
                            HedgeSettingsPanel.SetDataPointEmpty(point, true, 263, 262);
                        }
                        else if (value < 0d)
                        {
                            HedgeFrequencyPanel2.ApplyPointColor(point, owner.m_lineColor, '\u0088', '½');
                            HedgeFrequencyPanel2.ApplyPointColor(point, HedgingOptionsView.ChooseColor('ļ', 'Ġ'), 'ˊ', '˼');
                        }
                        else
                        {
                            HedgeFrequencyPanel2.ApplyPointColor(point, owner.m_smanageSmallColor, 'ĝ', 'Ĩ');
                            HedgeFrequencyPanel2.ApplyPointColor(point, HedgingOptionsView.ChooseColor('6', '*'), 'ŕ', 'ţ');
                        }

                        // Only points whose date equals a snapped trade date get the translucent
                        // color at alpha 192 below.
                        if (!dates.Contains(pair.Key))
                            continue;

                        if (value < 0d)
                            HedgeFrequencyPanel2.ApplyPointColor(point, HedgeFrequencyControl.ColorWithAlpha(192, owner.m_lineColor, '̀', '̮'), '\u008B', '½');
                        else
                            HedgeFrequencyPanel2.ApplyPointColor(point, HedgeFrequencyControl.ColorWithAlpha(192, owner.m_smanageSmallColor, 'Ą', 'Ī'), 'ƺ', 'ƌ');
                    }
                }
                catch (Exception ex)
                {
                    // Any error during the rebuild is logged and not rethrown, so a failed load
                    // leaves a partial or empty series.
                    HedgeFrequencyPanel.LogError(ControlHelpers.GetDefaultLogger(836, '̕'), ex, 117, 39);
                }
                finally
                {
                    HedgeSettingsView.GetDataPoints(owner.profitSeries, 436, 391).ResumeUpdates();
                    // The slider always starts at 0, and its maximum follows the number of points.
                    SecurityChartControl.SetSliderMinimum(owner.sltTimeView, 0d, 848, '̷');

                    if (owner.autoUpdate)
                    {
                        owner.sltTimeView.Maximum = owner.profitSeries.Points.Count;
                        // First load after a periodicity change: the window shows the newest 20
                        // points, so with 50 points it runs from 30 to 50 and with 12 points from
                        // 0 to 12.
                        double begin = owner.sltTimeView.Maximum - 20d;

                        if (begin < owner.sltTimeView.Minimum)
                            begin = owner.sltTimeView.Minimum;

                        owner.sltTimeView.Range = new Nevron.GraphicsCore.NRange1DD(begin, owner.sltTimeView.Maximum);
                        owner.autoUpdate = false;
                    }
                    else
                    {
                        // On later loads the start of the window is kept, and the end moves to the
                        // new maximum only if it was at the old maximum, so a user who was viewing
                        // the newest point keeps following new data.
                        bool atEnd = Math.Abs(owner.sltTimeView.Range.End - owner.sltTimeView.Maximum) < double.Epsilon;
                        owner.sltTimeView.Maximum = owner.profitSeries.Points.Count;

                        if (atEnd)
                            owner.sltTimeView.Range = new Nevron.GraphicsCore.NRange1DD(owner.sltTimeView.Range.Begin, owner.sltTimeView.Maximum);
                    }
                }
            }
        }

        /// <summary>
        /// Holds the slider indices between the range event and the posted X axis update.
        /// </summary>
        internal sealed class XAxisUpdater
        {
            public PerformanceChartPanel owner;
            public int startIndex;
            public int endIndex;

            /// <summary>
            /// Sets the X axis start through SetAxisBound and the X axis maximum to endIndex, so
            /// the chart shows the slider's window.
            /// </summary>
            internal void ApplyAxisSelection()
            {
                StrategyHedgePanel.SetAxisBound(
                    ctlSubviewSettings.GetChartAxisX(StrategySettingsPanel.GetChartAreas(owner.chartHedging, 'ƺ', 'ƫ')[0], 127, 55),
                    startIndex, 879, 838);
                owner.chartHedging.ChartAreas[0].AxisX.Maximum = endIndex;
            }
        }

        /// <summary>
        /// Holds the computed Y bounds and label format between SilderRangeChanged and the posted
        /// update of the secondary Y axis.
        /// </summary>
        internal sealed class AxisScaleUpdater
        {
            public double minValue;
            public double maxValue;
            public PerformanceChartPanel owner;
            public string labelFormat;

            internal void ApplyAxisRange()
            {
                // Equal bounds, for example a flat series where both are 0, would give a
                // zero-height axis, so both become NaN, which the chart axis treats as automatic
                // scaling.
                if (HedgeFrequencyPanel2.GetAbsoluteValue(minValue - maxValue, 'ĉ', 'ŋ') < double.Epsilon)
                {
                    minValue = double.NaN;
                    maxValue = double.NaN;
                }

                StrategyHedgePanel.SetAxisBound(
                    HedgeFrequencyPanel.SelectAxis(StrategySettingsPanel.GetChartAreas(owner.chartHedging, 'ʙ', 'ʈ')[0], 406, 'ƹ'),
                    minValue, 651, 674);
                HedgeFrequencyPanel.SelectAxis(StrategySettingsPanel.GetChartAreas(owner.chartHedging, 'Ř', 'ŉ')[0], 653, 'ʢ').Maximum = maxValue;
                // The label format is applied to AxisY2 together with the new bounds, so labels
                // match the scale shown.
                owner.chartHedging.ChartAreas[0].AxisY2.LabelStyle.Format = labelFormat;
            }
        }

        #endregion
    }
}
