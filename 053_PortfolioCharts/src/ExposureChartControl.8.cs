/*
 * Charts the written (short) option positions of a portfolio. For each underlying it shows income,
 * call outcome, put outcome and risk, and a second set of bars shows the totals. INT_FullRedraw
 * has SetDataASync fill an ExposureSnapshot on a worker task. SetChartData stores the snapshot in
 * m_chartInfo and posts UMDone, and WndProc then applies it on the UI thread through SetData,
 * which rebuilds the eight series, the x-axis labels and the range slider. The range slider, the
 * mouse wheel and legend clicks change what is visible, and each ends in UpdateScales, which
 * refits the y axes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using Nevron.UI.WinForm.Controls;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    /// <summary>
    /// Shows the exposure of the written options of a portfolio, grouped by underlying.
    /// </summary>
    internal sealed partial class ExposureChartControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Message id that SetChartData posts to this control's window and that WndProc intercepts
        /// to apply a finished snapshot on the UI thread.
        /// </summary>
        const int UMDone = 0x401;

        /// <summary>
        /// Hand-off slot for a finished snapshot. SetChartData writes it on the continuation's
        /// thread, and WndProc takes and empties it on the UI thread.
        /// </summary>
        readonly ThreadSafeObject<ExposureSnapshot> m_chartInfo = new ThreadSafeObject<ExposureSnapshot>(null);
        /// <summary>
        /// Maps each per-underlying series to its total series, so a legend click in chart_MouseUp
        /// shows or hides both together. Only the four detail series are keys.
        /// </summary>
        readonly Dictionary<Series, Series> m_seriesMap = new Dictionary<Series, Series>();
        /// <summary>
        /// Underlying names in the order of the x-axis points, as left by the last SetData that got
        /// through all its steps. Dispose empties the list.
        /// </summary>
        readonly ThreadSafeObject<List<string>> m_indexStrategies = new ThreadSafeObject<List<string>>(null);
        /// <summary>
        /// True while a load is in progress. It is set in INT_FullRedraw and cleared in the finally
        /// block of SetData.
        /// </summary>
        readonly ThreadSafeBool m_chartBusy = new ThreadSafeBool(false);
        /// <summary>
        /// Static, so every instance reads and writes the same value. INT_Redraw updates it and
        /// CurrentScale exposes it.
        /// </summary>
        static readonly ThreadSafeObject<double> s_currentScale = new ThreadSafeObject<double>(0.0);

        /// <summary>
        /// Per-underlying series, taken from chart.Series slots 0 to 3 in the constructor. Each
        /// gets one point per underlying.
        /// </summary>
        Series m_incomeSeries;
        Series m_outcomeCallSeries;
        Series m_outcomePutSeries;
        Series m_riskSeries;
        /// <summary>
        /// Total series from slots 4 to 7. Each gets a single point holding the sum over all
        /// underlyings.
        /// </summary>
        Series m_incomeTotalSeries;
        Series m_outcomeCallTotalSeries;
        Series m_outcomePutTotalSeries;
        Series m_riskTotalSeries;
        /// <summary>
        /// Text color for axis labels and for the legend entries of enabled series.
        /// ApplyViewSettings replaces this default and the one below from the portfolio settings.
        /// </summary>
        Color m_foregroundColor = Color.Black;
        /// <summary>
        /// Legend text color for series that are switched off.
        /// </summary>
        Color m_disabledColor = Color.Gray;
        /// <summary>
        /// Control that held focus when the pointer entered the chart; it gets focus back when the
        /// pointer leaves. It stays null when the form was not active.
        /// </summary>
        Control m_lastCtrl;

        /// <summary>
        /// Win32 GetFocus returns the handle of the window with keyboard focus for the calling
        /// thread's queue, or zero when there is none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        static extern IntPtr GetFocus();

        /// <summary>
        /// Gets or sets the portfolio.
        /// </summary>
        /// <value>The portfolio.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData Portfolio
        {
            get { return m_portfolio; }
            set
            {
                // Assigning the same reference does nothing. A new portfolio only recolors the
                // chart here and raises m_fullRedrawRequired; the data itself is loaded by
                // INT_FullRedraw.
                if (value == m_portfolio)
                    return;

                m_portfolio = value;
                ApplyViewSettings();
                m_fullRedrawRequired = true;
            }
        }
        PortfolioData m_portfolio;
        /// <summary>
        /// Gets the data sources.
        /// </summary>
        /// <value>The data sources.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext ActiveContext
        {
            // This control takes its data from Portfolio, so the context always reads as null and
            // assignments are ignored.
            get { return null; }
            set { }
        }
        /// <summary>
        /// Gets the current scale shared by all instances.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public static double CurrentScale
        {
            get { return s_currentScale.Value; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExposureChartControl"/> class.
        /// </summary>
        public ExposureChartControl()
        {
            InitializeComponent();

            // Series are bound by position, so the designer order must stay as is. Slots 0 to 3
            // are the income, call outcome, put outcome and risk series per underlying, and slots
            // 4 to 7 hold their totals in the same order.
            m_incomeSeries = chart.Series[0];
            m_outcomeCallSeries = chart.Series[1];
            m_outcomePutSeries = chart.Series[2];
            m_riskSeries = chart.Series[3];
            m_incomeTotalSeries = chart.Series[4];
            m_outcomeCallTotalSeries = chart.Series[5];
            m_outcomePutTotalSeries = chart.Series[6];
            m_riskTotalSeries = chart.Series[7];

            // Only detail series are keys, so clicking a total series in the legend toggles just
            // that one series.
            m_seriesMap.Add(m_incomeSeries, m_incomeTotalSeries);
            m_seriesMap.Add(m_outcomeCallSeries, m_outcomeCallTotalSeries);
            m_seriesMap.Add(m_outcomePutSeries, m_outcomePutTotalSeries);
            m_seriesMap.Add(m_riskSeries, m_riskTotalSeries);

            // The enter, leave and wheel handlers work together. The chart takes focus on enter so
            // it receives wheel events, and it gives focus back on leave.
            Resize += control_Resize;
            chart.MouseWheel += chart_MouseWheel;
            chart.MouseEnter += chart_MouseEnter;
            chart.MouseLeave += chart_MouseLeave;
            chart.MouseUp += chart_MouseUp;
            chart.CustomizeLegend += chart_CustomizeLegend;
            rangeSlider.RangeChanged += rangeSlider_RangeChanged;
        }
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        ///     <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                m_portfolio = null;
                m_incomeSeries = null;
                m_outcomeCallSeries = null;
                m_outcomePutSeries = null;
                m_riskSeries = null;
                m_incomeTotalSeries = null;
                m_outcomeCallTotalSeries = null;
                m_outcomePutTotalSeries = null;
                m_riskTotalSeries = null;

                if (m_indexStrategies.Value != null)
                    m_indexStrategies.Value.Clear();

                m_lastCtrl = null;
                // The predicate accepts any value, so disposing one instance resets the scale that
                // all instances share to 0.0.
                s_currentScale.TestAndSet(value => true, value => 0.0);
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="msg"></param>
        protected override void WndProc(ref Message msg)
        {
            // Only UMDone is handled here; every other message goes to the base window procedure.
            if (msg.Msg != UMDone)
            {
                base.WndProc(ref msg);
                return;
            }

            // Empties the slot with Set(null) and takes the snapshot that call returns. A null
            // result means there is nothing to apply.
            ExposureSnapshot tempChartInfo = m_chartInfo.Set(null);

            if (tempChartInfo == null)
                return;

            SetData(tempChartInfo);
        }
        /// <summary>
        /// 
        /// </summary>
        protected override void INT_AutoSize()
        {
            // control_Resize sets m_autoSize; this override only clears it again and does no
            // layout.
            m_autoSize = false;
        }
        /// <summary>
        /// 
        /// </summary>
        protected override void INT_Redraw()
        {
            // The update runs only while the shared scale is farther from zero than
            // double.Epsilon. It then replaces the scale with calneVo.Extensions.XAverage applied
            // to it with 0.0 and 50.
            s_currentScale.TestAndSet(value => Math.Abs(value) > double.Epsilon, value => calneVo.Extensions.XAverage(value, 0.0, 50));
        }
        /// <summary>
        /// 
        /// </summary>
        protected override void INT_FullRedraw()
        {
            // Without a portfolio or a strategy map there is nothing to load, and the chart keeps
            // its current contents.
            if (Portfolio == null || Portfolio.Strategies == null)
                return;

            // Moves m_chartBusy from false to true. While a load is already running, this request
            // is dropped, not queued.
            if (!m_chartBusy.TestAndSet(false, true))
                return;

            // The worker task fills the snapshot and the continuation hands it over. ContinueWith
            // without options runs whatever the task's outcome, and SetDataASync catches its own
            // exceptions, so a failed load still reaches the UI as an emptied snapshot.
            var _chat = new ExposureSnapshot();
            Task.Factory.StartNew(() => SetDataASync(_chat)).ContinueWith(t => SetChartData(_chat));
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="chartInfo"></param>
        void SetChartData(ExposureSnapshot chartInfo)
        {
            // This runs on the continuation's thread, not the UI thread. It therefore only stores
            // the snapshot and posts a message, and the chart is touched later in WndProc. A
            // disposed control returns here, before anything is posted.
            if (IsDisposed)
                return;

            m_chartInfo.Set(chartInfo);
            beeUI.UIExtensions.PostMessage(HWND, UMDone, IntPtr.Zero, IntPtr.Zero);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="chartInfo"></param>
        void SetData(ExposureSnapshot chartInfo)
        {
            try
            {
                if (IsDisposed)
                    return;

                // Any missing collection aborts the update. The finally block still resumes the
                // series, rescales and clears m_chartBusy.
                if (chartInfo == null
                    || chartInfo.firstByLabel == null
                    || chartInfo.secondByLabel == null
                    || chartInfo.thirdByLabel == null
                    || chartInfo.fourthByLabel == null
                    || chartInfo.excludedLabels == null
                    || chartInfo.orderedLabels == null)
                    return;

                // Counts the x-axis labels placed so far. It is also the 1-based x position of the
                // latest label.
                var _maxOpenPositions = 0;

                // Both sets of axis labels are rebuilt from scratch on each update.
                chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                chart.ChartAreas[1].AxisX.CustomLabels.Clear();

                // Empties every series and suspends its updates. ResetChart in the finally block
                // resumes them, so the chart repaints once, after all points are in.
                ResetSeries();

                // Each map is walked in key order. SetDataASync gave all four maps the same keys,
                // so point n of every detail series belongs to the same underlying.
                foreach (var e in chartInfo.firstByLabel.OrderBy(d => d.Key))
                {
                    CreateIncomeSeriesData(m_incomeSeries, e.Key, e.Value);
                }

                foreach (var e in chartInfo.secondByLabel.OrderBy(d => d.Key))
                {
                    CreateIncomeSeriesData(m_outcomeCallSeries, e.Key, e.Value);
                }

                foreach (var e in chartInfo.thirdByLabel.OrderBy(d => d.Key))
                {
                    CreateIncomeSeriesData(m_outcomePutSeries, e.Key, e.Value);
                }

                foreach (var e in chartInfo.fourthByLabel.OrderBy(d => d.Key))
                {
                    // excludedLabels holds underlyings whose risk figure came from margin instead
                    // of risk. Their bars get a top-to-bottom gradient in the risk color, from
                    // alpha 223 down to alpha 32.
                    var valid = chartInfo.excludedLabels.Contains(e.Key);
                    DataPoint point = CreateIncomeSeriesData(m_riskSeries, e.Key, e.Value);
                    if (point != null && valid)
                    {
                        point.ToolTip = string.Format(string.Empty, e.Key.Trim(), e.Value.ToString(string.Empty));
                        point.BackGradientStyle = GradientStyle.TopBottom;
                        point.Color = Color.FromArgb(223, m_riskSeries.Color);
                        point.BackSecondaryColor = Color.FromArgb(32, m_riskSeries.Color);
                    }
                }

                // Each total series gets one point without a name, filled with the sums computed
                // in SetDataASync.
                CreateIncomeSeriesData(m_incomeTotalSeries, string.Empty, chartInfo.totalFirst);
                CreateIncomeSeriesData(m_outcomeCallTotalSeries, string.Empty, chartInfo.totalSecond);
                CreateIncomeSeriesData(m_outcomePutTotalSeries, string.Empty, chartInfo.totalThird);
                DataPoint totalPoint = CreateIncomeSeriesData(m_riskTotalSeries, string.Empty, chartInfo.totalFourth);

                // The total risk bar gets the same gradient as soon as any underlying used margin.
                if (totalPoint != null && chartInfo.excludedLabels.Count > 0)
                {
                    totalPoint.ToolTip = string.Format(string.Empty, chartInfo.totalFourth.ToString(string.Empty));
                    totalPoint.BackGradientStyle = GradientStyle.TopBottom;
                    totalPoint.Color = Color.FromArgb(223, m_riskTotalSeries.Color);
                    totalPoint.BackSecondaryColor = Color.FromArgb(32, m_riskTotalSeries.Color);
                }

                // Walks firstByLabel in the same key order as the points above, so label n lines
                // up with point n.
                foreach (var e in chartInfo.firstByLabel.OrderBy(d => d.Key))
                {
                    string _text = e.Key.Trim();
                    chartInfo.orderedLabels.Add(_text);

                    // Long names are cut: a name over 12 characters keeps its first 10, trimmed. A
                    // 14-character name is shown with 10 characters, while a 12-character name
                    // stays whole.
                    if (_text.Length > 12)
                    {
                        _text = _text.Substring(0, 10).Trim() + string.Empty;
                    }

                    var _new = new CustomLabel();
                    _new.ForeColor = m_foregroundColor;
                    _new.Text = _text;

                    // Label n spans n-0.5 to n+0.5 and is centered on the nth point, which the
                    // chart places at x = n because the points were added by AddY without x
                    // values. For three underlyings the spans are 0.5-1.5, 1.5-2.5 and 2.5-3.5.
                    _maxOpenPositions++;
                    _new.FromPosition = _maxOpenPositions - 0.5;
                    _new.ToPosition = _maxOpenPositions + 0.5;
                    chart.ChartAreas[0].AxisX.CustomLabels.Add(_new);
                }

                // The totals area holds one point per series at x = 1, so it gets a single label
                // spanning 0.5 to 1.5.
                var _current = new CustomLabel();
                _current.ForeColor = m_foregroundColor;
                _current.FromPosition = 0.5;
                _current.ToPosition = 1.5;
                _current.Text = string.Empty;
                chart.ChartAreas[1].AxisX.CustomLabels.Add(_current);

                // Takes the largest value over the four per-underlying maps. If the maps are
                // empty, or hold only zeros or negatives, 1.0 is used so the format comes from a
                // positive value. UpdateScales in the finally block sets the format again from the
                // visible points.
                double _maximum = 0.0;
                if (chartInfo.firstByLabel.Count > 0)
                {
                    _maximum = chartInfo.firstByLabel.Values.Max();
                }

                if (chartInfo.secondByLabel.Count > 0)
                {
                    _maximum = Math.Max(_maximum, chartInfo.secondByLabel.Values.Max());
                }

                if (chartInfo.thirdByLabel.Count > 0)
                {
                    _maximum = Math.Max(_maximum, chartInfo.thirdByLabel.Values.Max());
                }

                if (chartInfo.fourthByLabel.Count > 0)
                {
                    _maximum = Math.Max(_maximum, chartInfo.fourthByLabel.Values.Max());
                }

                if (_maximum < double.Epsilon)
                {
                    _maximum = 1.0;
                }

                chart.ChartAreas[0].AxisY.LabelStyle.Format = calneVo.Extensions.ScaleString(_maximum, string.Empty);

                // The totals area does the same from the four totals, with no fallback to 1.0.
                _maximum = Math.Max(chartInfo.totalFirst, chartInfo.totalSecond);
                _maximum = Math.Max(_maximum, chartInfo.totalThird);
                _maximum = Math.Max(_maximum, chartInfo.totalFourth);

                chart.ChartAreas[1].AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(_maximum, string.Empty);

                // The slider runs from 0 to count+1, so the half-unit margins of the first and
                // last labels fit. With 5 underlyings it runs 0 to 6, and the whole range is
                // selected again.
                rangeSlider.Minimum = 0.0;
                rangeSlider.Maximum = (double)m_incomeSeries.Points.Count + 1;
                rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);

                // Published only after every step above succeeded; an exception leaves the
                // previous list in place.
                m_indexStrategies.Value = chartInfo.orderedLabels;
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown; the finally block still runs.
                zalneBex.Logger.Iceberg.Error(e);
            }
            finally
            {
                // Order matters here. Updates resume before UpdateScales reads the points, and the
                // busy flag is cleared last, after the new data is fully applied.
                ResetChart();
                UpdateScales();
                m_chartBusy.Value = false;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        void ResetSeries()
        {
            // Every series in the chart is cleared, not only the eight held in fields.
            foreach (var e in chart.Series)
            {
                e.Points.SuspendUpdates();
                e.Points.Clear();
            }
        }
        /// <summary>
        /// 
        /// </summary>
        void ResetChart()
        {
            // Pairs with ResetSeries. SetData calls ResetSeries in its try block and this one in
            // its finally block.
            foreach (var e in chart.Series)
            {
                e.Points.ResumeUpdates();
            }
        }
        /// <summary>
        /// Adds a point to the series and prepares its tooltip and label.
        /// </summary>
        static DataPoint CreateIncomeSeriesData(Series series, string label, double value)
        {
            // Returns null when no point could be added or read back, so callers check the result
            // before styling.
            if (series == null)
                return null;

            int index = series.Points.AddY(value);

            if (index < 0)
                return null;

            if (index >= series.Points.Count)
                return null;

            DataPoint point = series.Points[index];

            if (point == null)
                return null;

            // Total points pass an empty label and get only the value as their tooltip.
            if (string.IsNullOrEmpty(label))
                point.ToolTip = value.ToString(string.Empty);
            else
                point.ToolTip = string.Format(string.Empty, label.Trim(), value.ToString(string.Empty));

            point.IsValueShownAsLabel = false;
            // Tag keeps the raw value next to the Y value.
            point.Tag = value;

            // A zero value shows no text on its bar, so the 0.0 entries added as padding stay
            // unlabeled. Any other value gets a scaled text.
            if (Math.Abs(value) < double.Epsilon)
                point.Label = string.Empty;
            else
                point.Label = calneVo.Extensions.ToScaledString(value);

            return point;
        }
        /// <summary>
        /// 
        /// </summary>
        void control_Resize(object sender, EventArgs e)
        {
            // Records that a size change happened; INT_AutoSize clears the flag.
            m_autoSize = true;
        }
        /// <summary>
        /// 
        /// </summary>
        void chart_MouseEnter(object sender, EventArgs e)
        {
            // Cleared first, so that a stale control is not refocused when the form was not
            // active.
            m_lastCtrl = null;

            // Focus is taken only when this control's form is the active form, so hovering over
            // the chart does not pull focus into an inactive window.
            if (Form.ActiveForm != FindForm())
                return;

            // Remembers the focused control so MouseLeave can hand focus back. A handle that
            // belongs to no managed control yields null.
            IntPtr handle = GetFocus();

            if (handle != IntPtr.Zero)
                m_lastCtrl = Control.FromHandle(handle);

            // Windows Forms sends wheel messages to the focused control, so the chart needs focus
            // for chart_MouseWheel to fire.
            chart.Focus();
        }
        /// <summary>
        /// 
        /// </summary>
        void chart_MouseLeave(object sender, EventArgs e)
        {
            // Gives focus back to the control that had it before the pointer entered.
            if (m_lastCtrl != null)
                m_lastCtrl.Focus();
        }
        /// <summary>
        /// 
        /// </summary>
        void chart_MouseWheel(object sender, MouseEventArgs e)
        {
            // Uses the slider bounds, not the selected range. With one unit of room or less there
            // is nothing to zoom.
            int begin = (int)rangeSlider.Minimum;
            int end = (int)rangeSlider.Maximum;

            if (end - begin <= 1)
                return;

            // One wheel notch is 120 units, so delta counts notches. A positive delta narrows the
            // window and a negative one widens it.
            int delta = e.Delta / 120;
            begin = (int)rangeSlider.Range.Begin;
            end = (int)rangeSlider.Range.End;

            // When the selection reaches the right end, only the left edge moves, by twice the
            // notch count, so the window shrinks by two units per notch as in the symmetric case.
            // On a 0 to 6 slider at full range, one notch forward gives 2 to 6, and from 1 to 5 it
            // gives 2 to 4.
            if (Math.Abs(end - rangeSlider.Maximum) < double.Epsilon)
            {
                begin += 2 * delta;
            }
            else
            {
                begin += delta;
                end -= delta;
            }

            // Both edges are clamped to the slider bounds. A window that would be empty or
            // inverted is ignored, and the current range stays.
            if (end > rangeSlider.Maximum)
                end = (int)rangeSlider.Maximum;

            if (begin < rangeSlider.Minimum)
                begin = (int)rangeSlider.Minimum;

            if (begin >= end)
                return;

            rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(begin, end);
        }
        /// <summary>
        /// Toggles the series whose legend item was clicked, together with its total series.
        /// </summary>
        void chart_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left click on a legend item counts; clicks on bars or elsewhere do nothing.
            if (e.Button != MouseButtons.Left)
                return;

            HitTestResult result = chart.HitTest(e.X, e.Y);

            if (result == null || result.ChartElementType != ChartElementType.LegendItem)
                return;

            var item = result.Object as LegendItem;

            if (item == null)
                return;

            // Legend items carry the SeriesName set in chart_CustomizeLegend, which is how the
            // click finds its series.
            Series series = chart.Series[item.SeriesName];
            series.Enabled = !series.Enabled;

            Series linked;
            // A detail series takes its total series along, so both areas show the same
            // categories.
            if (m_seriesMap.TryGetValue(series, out linked) && linked != null)
                linked.Enabled = series.Enabled;

            // UpdateScales skips disabled series, so the axes refit to the series still shown.
            UpdateScales();
        }
        /// <summary>
        /// 
        /// </summary>
        void chart_CustomizeLegend(object sender, CustomizeLegendEventArgs e)
        {
            // Brightness is the canvas color's lightness (0 to 1) scaled to 0 to 255. Above 127,
            // which means a light canvas, the symbol is drawn twice as tall; a white canvas gives
            // 255.
            var parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            int brightness = (int)(parameters.CanvasColor.GetBrightness() * 255);

            // The default items are replaced, one per series that is visible in the legend.
            e.LegendItems.Clear();

            foreach (Series series in chart.Series)
            {
                if (!series.IsVisibleInLegend)
                    continue;

                // Falls back to the series name when no legend text is set.
                string text = series.LegendText;
                if (string.IsNullOrEmpty(text))
                    text = series.Name;

                var item = new LegendItem();
                item.BorderWidth = series.BorderWidth;
                item.BorderColor = series.Color;
                item.Color = series.Color;
                item.ImageStyle = LegendImageStyle.Rectangle;
                item.SeriesName = series.Name;

                var symbolCell = new LegendCell();
                symbolCell.CellType = LegendCellType.SeriesSymbol;
                symbolCell.Text = string.Empty;
                symbolCell.Alignment = ContentAlignment.MiddleCenter;

                if (brightness > 127)
                {
                    Size size = symbolCell.SeriesSymbolSize;
                    size = new Size(size.Width, size.Height * 2);
                    symbolCell.SeriesSymbolSize = size;
                }

                item.Cells.Add(symbolCell);

                var textCell = new LegendCell() { Alignment = ContentAlignment.MiddleLeft, CellType = LegendCellType.Text };
                // Disabled series keep their entry with text in m_disabledColor, so they stay
                // clickable and can be switched back on.
                textCell.ForeColor = series.Enabled ? m_foregroundColor : m_disabledColor;
                textCell.Text = text;
                item.Cells.Add(textCell);

                e.LegendItems.Add(item);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        void rangeSlider_RangeChanged(object sender, RangeSliderEventArgs e)
        {
            try
            {
                // Slider values are fractional. Rounding snaps them to whole point positions, so
                // 1.6 to 4.4 becomes 2 to 4.
                int begin = (int)Math.Round(rangeSlider.Range.Begin);
                int end = (int)Math.Round(rangeSlider.Range.End);

                if (begin < 0)
                    begin = 0;

                // The upper bound is count+1, matching the slider maximum set in SetData.
                if (end > m_incomeSeries.Points.Count + 1)
                    end = m_incomeSeries.Points.Count + 1;

                // A usable window sets the x axis. An empty one sets both ends to NaN, which lets
                // the chart choose the range itself.
                if (end > begin)
                {
                    chart.ChartAreas[0].AxisX.Minimum = begin;
                    chart.ChartAreas[0].AxisX.Maximum = end;
                }
                else
                {
                    chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                    chart.ChartAreas[0].AxisX.Maximum = double.NaN;
                }
            }
            finally
            {
                // The y axis is refit after every slider change, even one whose axis update
                // throws.
                UpdateScales();
            }
        }
        /// <summary>
        /// Scales the vertical axes to the points currently visible.
        /// </summary>
        void UpdateScales()
        {
            // Lower x bound of the first area, or 0 when that axis is automatic (NaN).
            int first = 0;
            if (!double.IsNaN(chart.ChartAreas[0].AxisX.Minimum))
                first = (int)Math.Round(chart.ChartAreas[0].AxisX.Minimum);

            int last = 0;
            // Without an explicit maximum, the upper bound is the point count of the longest
            // enabled series in the first area. If no such series has points, the method returns
            // without touching either area.
            foreach (Series e in chart.Series)
            {
                if (e == null || !e.Enabled || e.ChartArea != chart.ChartAreas[0].Name)
                    continue;

                last = Math.Max(last, e.Points.Count);
            }

            if (last < 1)
                return;

            // An explicit axis maximum wins over the point count.
            if (!double.IsNaN(chart.ChartAreas[0].AxisX.Maximum))
                last = (int)Math.Round(chart.ChartAreas[0].AxisX.Maximum);

            first = Math.Max(first, 0);
            double _minimum = double.PositiveInfinity;
            double _maximum = double.NegativeInfinity;

            foreach (Series e in chart.Series)
            {
                if (e == null || !e.Enabled || e.ChartArea != chart.ChartAreas[0].Name)
                    continue;

                // Axis positions start at 1 while point indices start at 0, hence the minus one:
                // an x window of 2 to 4 reads points 1 to 3. A window starting at 0 gives -1,
                // which GetVisibleRange clamps to 0.
                GetVisibleRange(e, first - 1, last - 1, ref _minimum, ref _maximum);
            }

            // Infinity left in either bound means no point was read.
            if (!double.IsInfinity(_maximum) && !double.IsInfinity(_minimum))
            {
                // The bound is made symmetric around zero before
                // calneVo.Extensions.CalculateScales runs, so a range of -3 to 8 becomes -8 to 8.
                // Only the resulting maximum is used, and the axis is fixed to start at 0.
                _maximum = Math.Max(Math.Abs(_maximum), Math.Abs(_minimum));
                _minimum = -_maximum;
                calneVo.Extensions.CalculateScales(ref _minimum, ref _maximum);
                chart.ChartAreas[0].AxisY.Minimum = 0.0;
                chart.ChartAreas[0].AxisY.Maximum = _maximum;
                chart.ChartAreas[0].AxisY.LabelStyle.Format = calneVo.Extensions.ScaleString(_maximum, string.Empty);
            }
            else
            {
                // With no visible points the axis returns to automatic bounds and an empty label
                // format.
                chart.ChartAreas[0].AxisY.Minimum = double.NaN;
                chart.ChartAreas[0].AxisY.Maximum = double.NaN;
                chart.ChartAreas[0].AxisY.LabelStyle.Format = string.Empty;
            }

            _minimum = double.PositiveInfinity;
            _maximum = double.NegativeInfinity;

            foreach (Series e in chart.Series)
            {
                if (e == null || !e.Enabled || e.ChartArea != chart.ChartAreas[1].Name)
                    continue;

                // The totals area has no x window, so all of its points count. GetVisibleRange
                // clamps the extreme bounds to the points that exist.
                GetVisibleRange(e, int.MinValue, int.MaxValue, ref _minimum, ref _maximum);
            }

            if (!double.IsInfinity(_maximum) && !double.IsInfinity(_minimum))
            {
                _maximum = Math.Max(Math.Abs(_maximum), Math.Abs(_minimum));
                _minimum = -_maximum;
                calneVo.Extensions.CalculateScales(ref _minimum, ref _maximum);
                // The same symmetric fit as in the first area, applied to the secondary y axis of
                // the totals area.
                chart.ChartAreas[1].AxisY2.Minimum = 0.0;
                chart.ChartAreas[1].AxisY2.Maximum = _maximum;
                chart.ChartAreas[1].AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(_maximum, string.Empty);
                return;
            }

            chart.ChartAreas[1].AxisY2.Minimum = double.NaN;
            chart.ChartAreas[1].AxisY2.Maximum = double.NaN;
            chart.ChartAreas[1].AxisY2.LabelStyle.Format = string.Empty;
        }
        /// <summary>
        /// Extends the range with the values of the series between the given point indexes.
        /// </summary>
        static void GetVisibleRange(Series series, int first, int last, ref double minimum, ref double maximum)
        {
            // Empty or disabled series leave minimum and maximum unchanged, so the caller's
            // infinities remain when nothing is read.
            if (series == null || !series.Enabled || series.Points.Count < 1)
                return;

            // Both indices are clamped into 0..Count-1. If first still exceeds last, the loop does
            // not run.
            first = Math.Max(first, 0);
            first = Math.Min(first, series.Points.Count - 1);
            last = Math.Max(last, 0);
            last = Math.Min(last, series.Points.Count - 1);

            for (int i = first; i <= last; i++)
            {
                // Only the first Y value of each point counts. The bounds are passed by ref, so
                // they accumulate across calls for several series.
                double value = series.Points[i].YValues[0];
                minimum = Math.Min(minimum, value);
                maximum = Math.Max(maximum, value);
            }
        }
        /// <summary>
        /// Applies the exposure view settings of the portfolio to the chart.
        /// </summary>
        public void ApplyViewSettings()
        {
            // A missing portfolio, view settings or exposure settings leaves the current colors
            // unchanged.
            if (m_portfolio == null)
                return;

            var viewSettings = m_portfolio.ViewSettings;
            if (viewSettings == null)
                return;

            galdaLio.Portfolio.PortfolioViewExposureSettings settings = viewSettings.Exposure;
            if (settings == null)
                return;

            // Stored so that labels and legend text created later in SetData and
            // chart_CustomizeLegend use these colors.
            m_foregroundColor = settings.ForegroundColor;
            m_disabledColor = settings.DisabledColor;

            chart.BackColor = settings.BackgroundColor;
            chart.BackSecondaryColor = settings.BackgroundColor;
            chart.Legends[0].ForeColor = m_foregroundColor;
            chart.Titles[0].ForeColor = m_foregroundColor;

            chart.ChartAreas[0].AxisX.LineColor = m_foregroundColor;
            chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = m_foregroundColor;
            chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = m_foregroundColor;
            chart.ChartAreas[1].AxisX.LineColor = m_foregroundColor;
            chart.ChartAreas[1].AxisX.LabelStyle.ForeColor = m_foregroundColor;
            chart.ChartAreas[1].AxisX.MajorTickMark.LineColor = m_foregroundColor;
            chart.ChartAreas[0].AxisY.LineColor = m_foregroundColor;
            chart.ChartAreas[0].AxisY.LabelStyle.ForeColor = m_foregroundColor;
            chart.ChartAreas[0].AxisY.MajorTickMark.LineColor = m_foregroundColor;
            chart.ChartAreas[0].AxisY.TitleForeColor = m_foregroundColor;
            chart.ChartAreas[1].AxisY2.LineColor = m_foregroundColor;
            chart.ChartAreas[1].AxisY2.LabelStyle.ForeColor = m_foregroundColor;
            chart.ChartAreas[1].AxisY2.MajorTickMark.LineColor = m_foregroundColor;

            // Vertical grid lines of the first area take the background color; the other grids
            // take the grid color.
            chart.ChartAreas[0].AxisX.MajorGrid.LineColor = settings.BackgroundColor;
            chart.ChartAreas[0].AxisY.MajorGrid.LineColor = settings.GridColor;
            chart.ChartAreas[1].AxisX.MajorGrid.LineColor = settings.GridColor;
            chart.ChartAreas[1].AxisY2.MajorGrid.LineColor = settings.GridColor;

            // Each total series copies the colors of its detail series, so a pair toggled together
            // in the legend looks alike. The fill is the setting's color with the transparency as
            // alpha, while the border uses the color as given.
            m_incomeSeries.BorderColor = settings.IncomeColor;
            m_incomeSeries.Color = Color.FromArgb(settings.IncomeTransparency, settings.IncomeColor);
            m_incomeTotalSeries.BorderColor = m_incomeSeries.BorderColor;
            m_incomeTotalSeries.Color = m_incomeSeries.Color;

            m_outcomeCallSeries.BorderColor = settings.OutcomeColorCall;
            m_outcomeCallSeries.Color = Color.FromArgb(settings.OutcomeCallTransparency, settings.OutcomeColorCall);
            m_outcomeCallTotalSeries.BorderColor = m_outcomeCallSeries.BorderColor;
            m_outcomeCallTotalSeries.Color = m_outcomeCallSeries.Color;

            m_outcomePutSeries.BorderColor = settings.OutcomeColorPut;
            m_outcomePutSeries.Color = Color.FromArgb(settings.OutcomePutTransparency, settings.OutcomeColorPut);
            m_outcomePutTotalSeries.BorderColor = m_outcomePutSeries.BorderColor;
            m_outcomePutTotalSeries.Color = m_outcomePutSeries.Color;

            m_riskSeries.BorderColor = settings.RiskColor;
            m_riskSeries.Color = Color.FromArgb(settings.RiskTransparency, settings.RiskColor);
            m_riskTotalSeries.BorderColor = m_riskSeries.BorderColor;
            m_riskTotalSeries.Color = m_riskSeries.Color;

            m_incomeSeries.LabelForeColor = m_foregroundColor;
            m_outcomeCallSeries.LabelForeColor = m_foregroundColor;
            m_outcomePutSeries.LabelForeColor = m_foregroundColor;
            m_incomeTotalSeries.LabelForeColor = m_foregroundColor;
            m_outcomeCallTotalSeries.LabelForeColor = m_foregroundColor;
            m_outcomePutTotalSeries.LabelForeColor = m_foregroundColor;
            m_riskSeries.LabelForeColor = m_foregroundColor;
            m_riskTotalSeries.LabelForeColor = m_foregroundColor;

            // Labels already on the axes got their color when SetData created them, so they are
            // recolored here.
            foreach (CustomLabel label in chart.ChartAreas[0].AxisX.CustomLabels)
            {
                if (label != null)
                    label.ForeColor = m_foregroundColor;
            }

            foreach (CustomLabel label in chart.ChartAreas[1].AxisX.CustomLabels)
            {
                if (label != null)
                    label.ForeColor = m_foregroundColor;
            }
        }
        /// <summary>
        /// Asks for a file name and saves the chart as an image.
        /// </summary>
        public void SaveChartImage()
        {
            // The default file name is built from the current time and replaced by the portfolio
            // name when there is one.
            string fileName = string.Empty + DateTime.Now.ToString(string.Empty);

            if (m_portfolio != null && !string.IsNullOrEmpty(m_portfolio.Name))
                fileName = m_portfolio.Name;

            fileName = fileName + string.Empty;

            string path = beeUI.Globals.SaveDialog(string.Empty, IxroLio.UI.Global.imagesFolder, fileName);

            // An empty or null path from the dialog writes nothing.
            if (string.IsNullOrEmpty(path))
                return;

            chart.SaveImage(path, ChartImageFormat.Png);
        }
        /// <summary>
        /// Collects the exposure of the written options of the portfolio.
        /// </summary>
        /// <param name="chartInfo"></param>
        void SetDataASync(ExposureSnapshot chartInfo)
        {
            try
            {
                // One reference time, so every option is compared against the same moment.
                DateTime now = DateTime.Now;

                // Runs on a worker thread and reads Portfolio directly, walking strategies by
                // name. Null, expired and excluded strategies are skipped, as are those without
                // securities.
                foreach (StrategyContext strategy in Portfolio.Strategies.Values.OrderBy(o => o.Name))
                {
                    if (strategy == null)
                        continue;

                    if (strategy.IsExpired)
                        continue;

                    if (strategy.Securities == null)
                        continue;

                    if (Portfolio.IsExcluded(strategy))
                        continue;

                    foreach (Security security in strategy.Securities)
                    {
                        // Only options count, and of those only written ones (negative quantity)
                        // that have an underlying and an expiry still ahead. An expiry of
                        // DateTime.MaxValue is left out.
                        var option = security as Option;
                        if (option == null)
                            continue;

                        if (option.ExpiryDate < now)
                            continue;

                        if (option.ExpiryDate == DateTime.MaxValue)
                            continue;

                        if (option.Quantity >= 0.0)
                            continue;

                        if (option.Underlying == null)
                            continue;

                        // Income is AverageLoadPrice × |Quantity| × exchange rate × contract
                        // multiplier, summed per underlying name. Writing 3 contracts at 2.5 with
                        // rate 1 and multiplier 100 adds 750.
                        double _incomeValue = option.AverageLoadPrice * Math.Abs(security.Quantity) * security.UnderlyingExchangeRate * security.ContractMultiplier;
                        chartInfo.firstByLabel.AddOrUpdate(option.Underlying.Name, _incomeValue, (key, value) => value + _incomeValue);

                        // Outcome uses the strike in place of the price. With strike 50 the same
                        // position adds 15000, to the call map for calls or the put map for puts.
                        double _outcomeValue = option.Strike * Math.Abs(option.Quantity) * option.UnderlyingExchangeRate * option.ContractMultiplier;

                        if (option is OptionCall)
                            chartInfo.secondByLabel.AddOrUpdate(option.Underlying.Name, _outcomeValue, (key, value) => value + _outcomeValue);

                        if (option is OptionPut)
                            chartInfo.thirdByLabel.AddOrUpdate(option.Underlying.Name, _outcomeValue, (key, value) => value + _outcomeValue);
                    }

                    // Risk is keyed by the strategy's main underlying, not by each option's
                    // underlying. A strategy without one adds no risk, though its options were
                    // already counted above.
                    Security mainUnderlying = strategy.MainUnderlying;
                    if (mainUnderlying == null)
                        continue;

                    // A finite RiskValue is added as an absolute amount. Otherwise the absolute
                    // margin is added if finite, and the name goes into excludedLabels so SetData
                    // can mark that bar.
                    if (!double.IsInfinity(strategy.RiskValue))
                    {
                        double _risk = Math.Abs(strategy.RiskValue);
                        chartInfo.fourthByLabel.AddOrUpdate(mainUnderlying.Name, _risk, (key, value) => value + _risk);
                    }
                    else
                    {
                        double _margin = Math.Abs(strategy.Margin);
                        if (double.IsInfinity(_margin))
                            continue;

                        chartInfo.fourthByLabel.AddOrUpdate(mainUnderlying.Name, _margin, (key, value) => value + _margin);
                        chartInfo.excludedLabels.Add(mainUnderlying.Name);
                    }
                }

                // After these four loops, every name found in any map is present in all four, with
                // 0.0 where it had no value; the update lambda keeps existing values. This gives
                // every series the same points in the same order, so an underlying with only a
                // risk figure gets 0.0 income, call and put entries.
                foreach (var e in chartInfo.firstByLabel)
                {
                    chartInfo.secondByLabel.AddOrUpdate(e.Key, 0.0, (key, value) => value);
                    chartInfo.thirdByLabel.AddOrUpdate(e.Key, 0.0, (key, value) => value);
                    chartInfo.fourthByLabel.AddOrUpdate(e.Key, 0.0, (key, value) => value);
                }

                foreach (var e in chartInfo.secondByLabel)
                {
                    chartInfo.firstByLabel.AddOrUpdate(e.Key, 0.0, (key, value) => value);
                    chartInfo.thirdByLabel.AddOrUpdate(e.Key, 0.0, (key, value) => value);
                    chartInfo.fourthByLabel.AddOrUpdate(e.Key, 0.0, (key, value) => value);
                }

                foreach (var e in chartInfo.thirdByLabel)
                {
                    chartInfo.firstByLabel.AddOrUpdate(e.Key, 0.0, (key, value) => value);
                    chartInfo.secondByLabel.AddOrUpdate(e.Key, 0.0, (key, value) => value);
                    chartInfo.fourthByLabel.AddOrUpdate(e.Key, 0.0, (key, value) => value);
                }

                foreach (var e in chartInfo.fourthByLabel)
                {
                    chartInfo.firstByLabel.AddOrUpdate(e.Key, 0.0, (key, value) => value);
                    chartInfo.secondByLabel.AddOrUpdate(e.Key, 0.0, (key, value) => value);
                    chartInfo.thirdByLabel.AddOrUpdate(e.Key, 0.0, (key, value) => value);
                }

                // Totals across underlyings; each stays 0.0 for an empty map.
                if (chartInfo.firstByLabel.Count > 0)
                    chartInfo.totalFirst = chartInfo.firstByLabel.Values.Sum();

                if (chartInfo.secondByLabel.Count > 0)
                    chartInfo.totalSecond = chartInfo.secondByLabel.Values.Sum();

                if (chartInfo.thirdByLabel.Count > 0)
                    chartInfo.totalThird = chartInfo.thirdByLabel.Values.Sum();

                if (chartInfo.fourthByLabel.Count > 0)
                    chartInfo.totalFourth = chartInfo.fourthByLabel.Values.Sum();
            }
            catch (Exception e)
            {
                // A failure is logged and the maps and totals are emptied, so SetData draws an
                // empty chart instead of partial sums.
                zalneBex.Logger.Iceberg.Error(e);
                chartInfo.totalFirst = chartInfo.totalSecond = chartInfo.totalThird = chartInfo.totalFourth = 0.0;
                chartInfo.firstByLabel.Clear();
                chartInfo.secondByLabel.Clear();
                chartInfo.thirdByLabel.Clear();
                chartInfo.fourthByLabel.Clear();
            }
        }
        /// <summary>
        /// Values collected for one redraw of the chart.
        /// </summary>
        private sealed class ExposureSnapshot
        {
            /// <summary>
            /// Totals of the four maps, in the same order as the total series in slots 4 to 7.
            /// </summary>
            public double totalFirst;
            public double totalSecond;
            public double totalThird;
            public double totalFourth;
            /// <summary>
            /// Keyed by underlying name: income, call outcome, put outcome and risk. The snapshot
            /// is filled on a worker thread and read on the UI thread.
            /// </summary>
            public ConcurrentDictionary<string, double> firstByLabel = new ConcurrentDictionary<string, double>();
            public ConcurrentDictionary<string, double> secondByLabel = new ConcurrentDictionary<string, double>();
            public ConcurrentDictionary<string, double> thirdByLabel = new ConcurrentDictionary<string, double>();
            public ConcurrentDictionary<string, double> fourthByLabel = new ConcurrentDictionary<string, double>();
            /// <summary>
            /// Names whose risk entry came from margin.
            /// </summary>
            public HashSet<string> excludedLabels = new HashSet<string>();
            /// <summary>
            /// Filled by SetData with the x-axis names in order, then stored in m_indexStrategies.
            /// </summary>
            public List<string> orderedLabels = new List<string>();
        }
    }
}
