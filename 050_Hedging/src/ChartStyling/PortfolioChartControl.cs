/*
 * Draws a strategy's historical portfolio P&L as an area chart, with a range slider that picks the
 * window of points shown. A redraw first collects the fill times of hedge trades. It then builds
 * the date-to-P&L map on a worker task and rebuilds the series on the UI thread. The slider's
 * range drives the X axis and a refit of the secondary Y axis. The mouse wheel narrows or widens
 * that range, and mouse movement reports the date and value under the cursor in the footer.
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

using IxroLio.Hedging.Resources;
using IxroLio.Hedging.SubViews;
using IxroLio.UI;

namespace ChartStyling {
    /// <summary>
    /// Chart of the strategy's historical portfolio P&amp;L with a range slider.
    /// </summary>
    /// <seealso cref="IxroLio.UI.AbstractPartControl"/>
    internal sealed class PortfolioChartControl : AbstractPartControl {
        /// <summary>
        /// The chart's only series. The constructor takes it from Series[0], and RebuildSeries
        /// refills it.
        /// </summary>
        private Series m_charPortfolioCurvePNLSeries;
        /// <summary>
        /// P&amp;L per bar time, sorted by time. Its enumeration order matches the order points are
        /// added, which lets MouseMove map a cursor position back to a key. It is null while a load
        /// is pending or when no history exists.
        /// </summary>
        private SortedDictionary<DateTime, double> m_historicalPortfolioPNL;
        private Color colorActivePositive;
        private Color colorActiveNegative;
        private IContainer components;
        private Chart m_charPortfolioCurve;
        private Panel m_panelFooter;
        private Label m_labelValueCaption;
        private Label m_labelValue;
        private DevComponents.DotNetBar.PanelEx m_panelMain;
        private PictureBox m_pictureIcon;
        private beeUI.beeTableLayoutPanel m_tableFooter;
        private Label m_labelDateCaption;
        private Label m_labelDate;
        private Label m_labelTitle;
        private Nevron.UI.WinForm.Controls.NHRangeSlider m_sliderRange;
        private ImageList m_imageList;
        private DataFeed.PeriodicityPair m_periodicityPair;
        /// <summary>
        /// When true, the next rebuild puts the slider on the last 20 points instead of keeping the
        /// user's window. The constructor and a change of periodicity set it.
        /// </summary>
        private bool m_resetRange;
        /// <summary>
        /// Control that had focus before the chart took it on mouse enter. Mouse leave gives focus
        /// back to it.
        /// </summary>
        private Control m_previousFocus;

        /// <summary>
        /// Win32 focus query. It also finds the focused control when that control belongs to the
        /// same form but is not a child of this control.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        /// <summary>
        /// Gets / sets the strategy monitor periodicity.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataFeed.PeriodicityPair Periodicity {
            get {
                return m_periodicityPair;
            }
            set {
                // A null value is ignored. A periodicity with the same key as the current one is
                // also ignored, which avoids a needless full redraw and a slider reset.
                if (value == null) return;
                if (m_periodicityPair != null &&
                    ControlHelper.GetPeriodicityKey(m_periodicityPair, 370, 344) == ControlHelper.GetPeriodicityKey(value, 531, 569)) return;
                m_periodicityPair = value;
                // The new periodicity changes the bar spacing, so the whole chart is rebuilt and
                // the slider window starts again at the latest points.
                m_fullRedrawRequired = true;
                m_resetRange = true;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PortfolioChartControl() {
            m_periodicityPair = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 1);
            m_resetRange = true;
            // These colors apply only until the brightness branch below overwrites both.
            colorActivePositive = SecuritiesPanel.GetStatusColor('O', 45);
            colorActiveNegative = ViewBase.GetColor('\u02E7', 642);

            InitializeComponent();

            ctlSubviewSettings.ChangeChart(m_charPortfolioCurve, 322, 289);
            ctlSubviewSettings.ChangeRangeSlider(m_sliderRange, '\u028F', '\u02B3');

            // Cached for the redraw and the slider handlers. It relies on the designer adding
            // exactly one series.
            m_charPortfolioCurvePNLSeries = m_charPortfolioCurve.Series[0];

            // The chart takes focus on mouse enter, so WinForms routes mouse wheel events to it
            // and the wheel zoom works.
            m_charPortfolioCurve.MouseEnter += m_charPortfolioCurve_MouseEnter;
            m_charPortfolioCurve.MouseLeave += m_charPortfolioCurve_MouseLeave;
            m_charPortfolioCurve.MouseMove += m_charPortfolioCurve_MouseMove;
            m_charPortfolioCurve.MouseWheel += m_charPortfolioCurve_MouseWheel;

            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            int brightness = ctlSubviewSettings.GetBrightness(parameters.CanvasColor, 695, 670);

            // A brightness above 127 counts as a light canvas, and each color pair picks its light
            // or dark variant. Icon 0 of the image list is used for light canvases and icon 1 for
            // dark ones.
            Color textColor = brightness > 127 ? SecuritiesPanel.GetStatusColor('\u0228', 588) : SecuritiesPanel.GetStatusColor('\u0191', 498);
            Color gridColor = brightness > 127 ? ViewBase.GetColor('j', 13) : ViewBase.GetColor('\u0302', 868);
            colorActivePositive = brightness > 127 ? SecuritiesPanel.GetStatusColor('r', 23) : SecuritiesPanel.GetStatusColor('\u022A', 584);
            colorActiveNegative = brightness > 127 ? SecuritiesPanel.GetStatusColor('\u00DE', 184) : ViewBase.GetColor('\u03F5', 912);

            parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            m_charPortfolioCurve.BackColor = parameters.CanvasColor;
            parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            m_charPortfolioCurve.BackSecondaryColor = parameters.CanvasColor;
            parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            m_panelFooter.BackColor = parameters.CanvasColor;

            m_pictureIcon.Image = brightness > 127 ? m_imageList.Images[0] : m_imageList.Images[1];

            foreach (Title title in m_charPortfolioCurve.Titles) {
                if (title is Title) {
                    title.ForeColor = textColor;
                }
            }

            Axis[] axes = m_charPortfolioCurve.ChartAreas[0].Axes;
            for (int i = 0; i < axes.Length; i++) {
                Axis axis = axes[i];
                if (axis is Axis) {
                    axis.LineColor = textColor;
                    axis.LabelStyle.ForeColor = textColor;
                    axis.TitleForeColor = textColor;
                    axis.MajorTickMark.LineColor = textColor;
                    axis.MajorGrid.LineColor = gridColor;
                }
            }

            foreach (Legend legend in m_charPortfolioCurve.Legends) {
                if (legend is Legend) {
                    legend.ForeColor = textColor;
                    legend.TitleForeColor = textColor;
                }
            }

            foreach (Series series in m_charPortfolioCurve.Series) {
                if (series != null) {
                    series.BorderColor = textColor;
                    series.LabelForeColor = textColor;
                }
            }
            // Dark green on light canvases and pale green on dark ones. The fill is the same color
            // at alpha 192, so the area stays slightly see-through.
            m_charPortfolioCurve.Series[0].BorderColor = brightness > 127 ? Color.Green : Color.PaleGreen;
            m_charPortfolioCurve.Series[0].Color = Color.FromArgb(192, m_charPortfolioCurve.Series[0].BorderColor);
            m_charPortfolioCurve.ChartAreas[0].AxisY2.StripLines[0].BorderColor = textColor;
            m_charPortfolioCurve.ChartAreas[0].AxisY2.StripLines[0].BackColor = textColor;
            m_charPortfolioCurve.ChartAreas[0].AxisY2.StripLines[0].ForeColor = textColor;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void INT_AutoSize() {
            // The control keeps its designer size and never sizes itself to content.
            m_autoSize = false;
        }

        protected override void INT_FullRedraw() {
            INT_Redraw();
        }

        /// <summary>
        /// Nothing is drawn until both a strategy and its history data exist.
        /// </summary>
        protected override void INT_Redraw() {
            if (strategy == null)
                return;

            if (strategy.HistoryData == null)
                return;

            List<DateTime> tradeDates = new List<DateTime>();
            var trades = strategy.GetAllTrades();
            if (trades != null) {
                // Only completed hedge trades are kept, meaning those with a non-zero
                // CompletionReason and a Hedge order source. Ordering by fill time and skipping
                // repeats gives a sorted list of distinct trade times.
                trades = trades
                    .Where(trade => trade.CompletionReason != 0)
                    .Where(trade => trade.OrderSource == galdaLio.OrderSource.Hedge)
                    .OrderBy(trade => trade.FilledDateTime)
                    .ToList();
                foreach (var trade in trades) {
                    if (!tradeDates.Contains(trade.FilledDateTime)) {
                        tradeDates.Add(trade.FilledDateTime);
                    }
                }
            }

            // Clearing the map first makes MouseMove ignore the cursor until the new data arrives.
            m_historicalPortfolioPNL = null;
            string dateFormat = ResourceStrings.GetString(680421300, null, 3);

            // The lambdas capture tradeDates and dateFormat, so the values LoadPortfolioHistory
            // assigns through ref reach RebuildSeries. The continuation stops when the control
            // check returns true. Otherwise it marshals the rebuild onto the UI thread.
            Task.Run(() => LoadPortfolioHistory(ref tradeDates, ref dateFormat))
                .ContinueWith(task => {
                    if (ComponentChecker.CheckControl(this, '\u0271', 678))
                        return;
                    BeginInvoke(new MethodInvoker(() => RebuildSeries(tradeDates, dateFormat)));
                });
        }

        /// <summary>
        /// Runs on a worker thread. If the history for the current periodicity is null, it returns
        /// early: the map stays null and the trade dates and format stay unchanged, so
        /// RebuildSeries only clears the series.
        /// </summary>
        private void LoadPortfolioHistory(ref List<DateTime> tradeDates, ref string dateFormat) {
            var history = strategy.HistoryData.GetDataFromPeriodicity(m_periodicityPair);

            if (history == null)
                return;

            var historicalPortfolioPNL = new SortedDictionary<DateTime, double>();
            foreach (var data in history) {
                if (data.Value != null) {
                    // Bars with a null value are skipped, so the map can hold fewer entries than
                    // the history.
                    historicalPortfolioPNL.Add(data.Key, GridPanelConfigurator.GetPortfolioPnl(data.Value, '\u0399', '\u03DC'));
                }
            }
            m_historicalPortfolioPNL = historicalPortfolioPNL;

            // Trade fill times rarely match bar times exactly. Snapping them to history keys makes
            // the exact lookup in RebuildSeries succeed.
            tradeDates = SnapToNearestDates(tradeDates, history.Keys.ToList());

            // Daily or coarser bars get one label format and intraday bars another, chosen by the
            // same threshold MouseMove uses.
            if (m_periodicityPair.Periodicity >= DataFeed.Periodicity.Day) {
                dateFormat = ResourceStrings.GetString(680421299, null, 4);
                return;
            }
            dateFormat = ResourceStrings.GetString(680421252, null, 0);
        }

        /// <summary>
        /// UI-thread half of a redraw. If the state check fails, it marks the control for a later
        /// redraw instead of drawing. The finally block always updates the slider, even when the
        /// map is null or an exception is logged.
        /// </summary>
        private void RebuildSeries(List<DateTime> tradeDates, string dateFormat) {
            try {
                if (ComponentChecker.CheckControl(this, '\u01E7', 496))
                    return;

                if (!ComponentChecker.CheckState(this, 909, 935)) {
                    ViewBase.SetRedrawRequired(this, true, '\u0150', 263);
                    return;
                }

                // Suspending updates keeps the chart from repainting once per added point.
                m_charPortfolioCurvePNLSeries.Points.SuspendUpdates();
                m_charPortfolioCurvePNLSeries.Points.Clear();

                if (m_historicalPortfolioPNL == null) {
                    m_charPortfolioCurvePNLSeries.Points.ResumeUpdates();
                    return;
                }

                foreach (KeyValuePair<DateTime, double> dataKeyValuePair in m_historicalPortfolioPNL) {
                    double value = dataKeyValuePair.Value;
                    // A NaN P&L is plotted as 0 so the point keeps its position on the axis. The
                    // check below then marks it empty, so it is not drawn and ComputeAxisScale
                    // ignores it.
                    if (double.IsNaN(value)) {
                        value = 0d;
                    }

                    int index = m_charPortfolioCurvePNLSeries.Points.AddY(value);
                    DataPoint dataPoint = m_charPortfolioCurvePNLSeries.Points[index];

                    if (dataPoint == null)
                        continue;

                    DateTime date = dataKeyValuePair.Key;
                    ctlSettingsWizardOrders.SetPointLabel(dataPoint, date.ToString(dateFormat), 1007, 922);

                    // This tests the original dictionary value, because the local was already
                    // replaced by 0.
                    if (double.IsNaN(dataKeyValuePair.Value)) {
                        dataPoint.IsEmpty = true;
                    } else if (value < 0d) {
                        dataPoint.BorderColor = colorActiveNegative;
                        dataPoint.Color = SecuritiesPanel.GetStatusColor('\u03AD', 965);
                    } else {
                        dataPoint.BorderColor = colorActivePositive;
                        dataPoint.Color = SecuritiesPanel.GetStatusColor('\u00B4', 220);
                    }

                    // Days with trades are filled.
                    if (tradeDates.Contains(dataKeyValuePair.Key)) {
                        if (value < 0d) {
                            dataPoint.Color = Color.FromArgb(192, colorActiveNegative);
                        } else {
                            dataPoint.Color = Color.FromArgb(192, colorActivePositive);
                        }
                    }
                }
            } catch (Exception ex) {
                LogFactory.GetLogger('\u03BF', 1022).Error(ex);
            } finally {
                m_charPortfolioCurvePNLSeries.Points.ResumeUpdates();
                ResourceStrings.SetSliderValue(m_sliderRange, 0d, 363, 280);

                // The slider maximum equals the point count. For example, with 150 points the
                // window becomes 130 to 150, and with 12 points the start clamps to the minimum,
                // giving the full 0 to 12.
                if (m_resetRange) {
                    m_sliderRange.Maximum = m_charPortfolioCurvePNLSeries.Points.Count;
                    double start = m_sliderRange.Maximum - 20d;
                    if (start < m_sliderRange.Minimum) {
                        start = m_sliderRange.Minimum;
                    }
                    m_sliderRange.Range = new Nevron.GraphicsCore.NRange1DD(start, m_sliderRange.Maximum);
                    m_resetRange = false;
                } else {
                    // When data is refreshed keep looking at the last data.
                    bool found = Math.Abs(m_sliderRange.Range.End - m_sliderRange.Maximum) < double.Epsilon;
                    m_sliderRange.Maximum = m_charPortfolioCurvePNLSeries.Points.Count;
                    if (found) {
                        m_sliderRange.Range = new Nevron.GraphicsCore.NRange1DD(m_sliderRange.Range.Begin, m_sliderRange.Maximum);
                    }
                }
            }
        }

        /// <summary>
        /// Maps each date to its nearest history date and drops repeats. A null or empty date list
        /// is returned as is. A null history gives an empty list, and an empty history returns the
        /// dates unchanged.
        /// </summary>
        private static List<DateTime> SnapToNearestDates(List<DateTime> dates, IList<DateTime> historyDates) {
            if (dates == null || dates.Count < 1) {
                return dates;
            }

            List<DateTime> snapped = new List<DateTime>();
            if (historyDates == null) {
                return snapped;
            }
            if (historyDates.Count < 1) {
                return dates;
            }

            foreach (DateTime date in dates) {
                DateTime nearest = calneVo.Extensions.FindNearest(historyDates, date);
                if (!snapped.Contains(nearest)) {
                    snapped.Add(nearest);
                }
            }
            return snapped;
        }

        private void m_charPortfolioCurve_MouseEnter(object sender, EventArgs e) {
            // Focus is taken only when this control's form is the active form. The previously
            // focused control is remembered only in that case, so focus is not pulled from another
            // window.
            m_previousFocus = null;

            if (Form.ActiveForm != FindForm())
                return;

            IntPtr focusHandle = GetFocus();
            if (focusHandle != IntPtr.Zero) {
                m_previousFocus = Control.FromHandle(focusHandle);
            }
            m_charPortfolioCurve.Focus();
        }

        private void m_charPortfolioCurve_MouseLeave(object sender, EventArgs e) {
            m_labelDate.Text = string.Empty;
            m_labelValue.Text = string.Empty;
            // Moving the cursor to a pixel far left of the chart takes the cursor line out of
            // view. The footer labels are cleared at the same time.
            m_charPortfolioCurve.ChartAreas[0].CursorX.SetCursorPixelPosition(new PointF(-100f, 0f), true);

            if (m_previousFocus != null) {
                m_previousFocus.Focus();
            }
        }

        private void m_charPortfolioCurve_MouseWheel(object sender, MouseEventArgs e) {
            // WinForms reports one wheel notch as a delta of 120. For example, a delta of 240
            // gives 2 steps and changes a window of 10 to 50 into 12 to 48, which zooms in. A
            // delta of -120 widens the window by one point on each side.
            int steps = e.Delta / 120;

            int currentBegin = (int)m_sliderRange.Range.Begin;
            int currentEnd = (int)m_sliderRange.Range.End;

            currentBegin += steps;
            currentEnd -= steps;

            if (currentEnd > m_sliderRange.Maximum) {
                currentEnd = (int)m_sliderRange.Maximum;
            }
            if (currentBegin < m_sliderRange.Minimum) {
                currentBegin = (int)m_sliderRange.Minimum;
            }

            // The new window is applied only while it stays non-empty, so zooming in stops at a
            // narrow window instead of inverting it.
            if (currentBegin < currentEnd) {
                m_sliderRange.Range = new Nevron.GraphicsCore.NRange1DD(currentBegin, currentEnd);
            }
        }

        private void m_charPortfolioCurve_MouseMove(object sender, MouseEventArgs e) {
            if (m_historicalPortfolioPNL == null)
                return;

            PointF cursorPoint = new PointF(e.X, e.Y);
            m_charPortfolioCurve.ChartAreas[0].CursorX.SetCursorPixelPosition(cursorPoint, true);

            // The cursor's X position is NaN when the pointer is outside the plot area.
            double position = m_charPortfolioCurve.ChartAreas[0].CursorX.Position;
            if (double.IsNaN(position))
                return;

            int count = m_historicalPortfolioPNL.Count;
            // The cursor position counts points from 1, so subtracting 1 gives a zero-based index
            // into the sorted map.
            int index = (int)GridPanelConfigurator.RoundValue(position - 1d, 446, '\u01E0');
            if (index < 0 || index >= count)
                return;

            // The keys and values are copied to lists on every mouse move to get positional access
            // to the sorted dictionary.
            DateTime date = m_historicalPortfolioPNL.Keys.ToList()[index];
            double value = m_historicalPortfolioPNL.Values.ToList()[index];

            string format;
            if (m_periodicityPair != null && m_periodicityPair.Periodicity >= DataFeed.Periodicity.Day) {
                format = ResourceStrings.GetString(680421296, null, 7);
            } else {
                format = ResourceStrings.GetString(680421252, null, 0);
            }
            m_labelDate.Text = date.ToString(format);

            m_labelValue.Text = strategy.GetStrategyCurrencyString(value);
            // Only values above double.Epsilon use the positive color, so an exact zero shows in
            // the negative color.
            if (value > double.Epsilon) {
                m_labelValue.ForeColor = colorActivePositive;
            } else {
                m_labelValue.ForeColor = colorActiveNegative;
            }
        }

        /// <summary>
        /// Shows the slider window on the X axis and refits the Y axis to the points in it. Empty
        /// series and empty or inverted windows are ignored.
        /// </summary>
        private void m_sliderRange_RangeChanged(object sender, Nevron.UI.WinForm.Controls.RangeSliderEventArgs e) {
            if (m_charPortfolioCurvePNLSeries.Points.Count < 1)
                return;

            int begin = (int)m_sliderRange.Range.Begin;
            int end = (int)m_sliderRange.Range.End;

            if (begin >= end)
                return;

            ComputeAxisScale(begin, end);
            // The axis change is queued with BeginInvoke, so it runs after the slider event
            // returns and after the Y-axis update ComputeAxisScale has already queued.
            BeginInvoke(new MethodInvoker(() => {
                m_charPortfolioCurve.ChartAreas[0].AxisX.Minimum = begin;
                m_charPortfolioCurve.ChartAreas[0].AxisX.Maximum = end;
            }));
        }

        /// <summary>
        /// Computes Y2 limits from the non-empty points in the index range first to last.
        /// </summary>
        private void ComputeAxisScale(int first, int last) {
            if (m_charPortfolioCurvePNLSeries.Points.Count < 1)
                return;

            if (first >= last)
                return;

            // The slider maximum is the point count, one past the last index. For example, with 50
            // points a window of 30 to 50 scans indices 30 through 49.
            int end = last >= m_charPortfolioCurvePNLSeries.Points.Count - 1
                ? m_charPortfolioCurvePNLSeries.Points.Count - 1
                : last;

            double minValue = double.PositiveInfinity;
            double maxValue = double.NegativeInfinity;

            for (int i = first; i <= end; i++) {
                DataPoint dataPoint = m_charPortfolioCurvePNLSeries.Points[i];
                if (!(dataPoint is DataPoint))
                    continue;
                if (dataPoint.YValues == null || dataPoint.YValues.Length < 1)
                    continue;
                if (dataPoint.IsEmpty)
                    continue;

                double value = dataPoint.YValues[0];
                if (value < minValue) {
                    minValue = value;
                }
                if (value > maxValue) {
                    maxValue = value;
                }
            }

            // Infinite bounds mean no usable point was found. NaN limits let the chart choose the
            // Y axis range itself.
            if (double.IsInfinity(minValue) || double.IsInfinity(maxValue)) {
                minValue = double.NaN;
                maxValue = double.NaN;
            } else {
                double range = Math.Max(Math.Abs(minValue), Math.Abs(maxValue));
                // When the values straddle zero, the axis is made symmetric around zero. For
                // example, -30 to 80 gives limits of minus and plus the rounded value of 80.
                // Math.Sign(0) is 0, so a minimum of exactly 0 also takes this branch and stays at
                // 0.
                if (Math.Sign(minValue) != Math.Sign(maxValue)) {
                    minValue = Math.Sign(minValue) * calneVo.Extensions.NiceNumber(range, true);
                    maxValue = Math.Sign(maxValue) * calneVo.Extensions.NiceNumber(range, true);
                } else if (minValue > double.Epsilon) {
                    minValue = 0d;
                    maxValue = Math.Sign(maxValue) * calneVo.Extensions.NiceNumber(range, true);
                } else if (maxValue < double.Epsilon) {
                    minValue = Math.Sign(minValue) * calneVo.Extensions.NiceNumber(range, true);
                    maxValue = 0d;
                }
            }

            string labelFormat = calneVo.Extensions.ScaleString(
                Math.Max(Math.Abs(minValue), Math.Abs(maxValue)),
                HedgeModePanel.LookupText(null, typeof(PortfolioChartControl), 4, 313717294),
                1);

            BeginInvoke(new MethodInvoker(() => {
                if (Math.Abs(minValue - maxValue) < double.Epsilon) {
                    minValue = double.NaN;
                    maxValue = double.NaN;
                }
                m_charPortfolioCurve.ChartAreas[0].AxisY2.Minimum = minValue;
                m_charPortfolioCurve.ChartAreas[0].AxisY2.Maximum = maxValue;
                m_charPortfolioCurve.ChartAreas[0].AxisY2.LabelStyle.Format = labelFormat;
            }));
        }

        /// <summary>
        /// Creates the chart, the footer and the slider. The footer table puts the title, icon,
        /// date caption, date, value caption and value in columns 1 to 6, between two fixed-width
        /// edge columns. It also connects the slider's RangeChanged event to its handler.
        /// </summary>
        private void InitializeComponent() {
            ChartArea chartArea1 = new ChartArea();
            StripLine stripLine1 = new StripLine();
            Series series1 = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioChartControl));
            m_charPortfolioCurve = new Chart();
            m_panelFooter = new Panel();
            m_tableFooter = new beeUI.beeTableLayoutPanel();
            m_labelDateCaption = new Label();
            m_labelDate = new Label();
            m_labelValueCaption = new Label();
            m_labelValue = new Label();
            m_labelTitle = new Label();
            m_pictureIcon = new PictureBox();
            m_sliderRange = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            m_panelMain = new DevComponents.DotNetBar.PanelEx();
            m_imageList = new ImageList();
            ((ISupportInitialize)m_charPortfolioCurve).BeginInit();
            m_panelFooter.SuspendLayout();
            m_tableFooter.SuspendLayout();
            ((ISupportInitialize)m_pictureIcon).BeginInit();
            m_panelMain.SuspendLayout();
            SuspendLayout();
            // 
            // m_charPortfolioCurve
            // 
            m_charPortfolioCurve.BackColor = Color.FromArgb(40, 40, 40);
            m_charPortfolioCurve.BackGradientStyle = GradientStyle.TopBottom;
            m_charPortfolioCurve.BackSecondaryColor = Color.FromArgb(26, 26, 26);
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.IsMarginVisible = false;
            chartArea1.AxisX.LabelStyle.Font = new Font(HedgeModePanel.LookupText(null, typeof(ControlHelper), 7, 313717289), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = SecuritiesPanel.GetStatusColor('\u00AE', 205);
            chartArea1.AxisX.LineColor = SecuritiesPanel.GetStatusColor('\u03A5', 966);
            chartArea1.AxisX.MajorGrid.LineColor = Color.FromArgb(60, 60, 60);
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = SecuritiesPanel.GetStatusColor('\u0252', 561);
            chartArea1.AxisX.TitleFont = new Font(HedgeModePanel.LookupText(null, typeof(StrategySettingsView), 3, 313717293), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.TitleForeColor = SecuritiesPanel.GetStatusColor('\u0371', 786);
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Font = new Font(HedgeModePanel.LookupText(null, typeof(PortfolioChartControl), 4, 313717290), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.LabelStyle.ForeColor = SecuritiesPanel.GetStatusColor('\u01EE', 397);
            chartArea1.AxisY2.LineColor = SecuritiesPanel.GetStatusColor('\u01A4', 455);
            chartArea1.AxisY2.MajorGrid.LineColor = Color.FromArgb(60, 60, 60);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = SecuritiesPanel.GetStatusColor('\u01A4', 455);
            stripLine1.BackColor = SecuritiesPanel.GetStatusColor('\u01E5', 390);
            stripLine1.BorderColor = SecuritiesPanel.GetStatusColor('\u0123', 320);
            chartArea1.AxisY2.StripLines.Add(stripLine1);
            chartArea1.AxisY2.TextOrientation = TextOrientation.Rotated270;
            chartArea1.AxisY2.Title = HedgeModePanel.LookupText(null, typeof(HedgeFrequencyControl), 4, 313717667);
            chartArea1.AxisY2.TitleFont = new Font(HedgeModePanel.LookupText(null, typeof(PortfolioChartControl), 5, 313717291), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.TitleForeColor = SecuritiesPanel.GetStatusColor('\u039B', 1016);
            chartArea1.BackColor = SecuritiesPanel.GetStatusColor('\u0344', 812);
            chartArea1.BackGradientStyle = GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = SecuritiesPanel.GetStatusColor('\u026C', 516);
            chartArea1.CursorX.LineColor = SecuritiesPanel.GetStatusColor('\u0287', 740);
            chartArea1.Name = HedgeModePanel.LookupText(null, typeof(ControlHelper), 2, 313717327);
            m_charPortfolioCurve.ChartAreas.Add(chartArea1);
            m_charPortfolioCurve.Dock = DockStyle.Fill;
            m_charPortfolioCurve.Location = new Point(0, 0);
            m_charPortfolioCurve.Name = ResourceStrings.GetString(680421196, null, 2);
            series1.BorderColor = SecuritiesPanel.GetStatusColor('\u00F7', 149);
            series1.BorderWidth = 2;
            series1.ChartArea = HedgeModePanel.LookupText(null, typeof(StrategySettingsView), 7, 313717322);
            series1.ChartType = SeriesChartType.Area;
            series1.Color = Color.FromArgb(196, 152, 251, 152);
            series1.Name = HedgeModePanel.LookupText(null, typeof(ctlSubviewSettings), 0, 313717343);
            series1.YAxisType = AxisType.Secondary;
            m_charPortfolioCurve.Series.Add(series1);
            m_charPortfolioCurve.Size = new Size(1104, 472);
            m_charPortfolioCurve.TabIndex = 1;
            m_charPortfolioCurve.Text = HedgeModePanel.LookupText(null, typeof(DoubleComparer), 4, 313717357);
            title1.Alignment = ContentAlignment.BottomLeft;
            title1.DockedToChartArea = HedgeModePanel.LookupText(null, typeof(DoubleComparer), 7, 313717322);
            title1.Docking = Docking.Bottom;
            title1.Font = new Font(HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 5, 313717291), 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = SecuritiesPanel.GetStatusColor('\u019F', 508);
            title1.Name = ResourceStrings.GetString(680421286, null, 3);
            title1.Text = ResourceStrings.GetString(680421292, null, 6);
            title2.Font = new Font(HedgeModePanel.LookupText(null, typeof(HedgeFrequencyControl2), 6, 313717288), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = SecuritiesPanel.GetStatusColor('K', 40);
            title2.Name = HedgeModePanel.LookupText(null, typeof(ctlSettingsWizardOrders), 4, 313717364);
            title2.Text = HedgeModePanel.LookupText(null, typeof(StrategySettingsView), 0, 313717685);
            m_charPortfolioCurve.Titles.Add(title1);
            m_charPortfolioCurve.Titles.Add(title2);
            // 
            // m_panelFooter
            // 
            m_panelFooter.BackColor = Color.FromArgb(26, 26, 26);
            m_panelFooter.Controls.Add(m_tableFooter);
            m_panelFooter.Dock = DockStyle.Bottom;
            m_panelFooter.Location = new Point(0, 472);
            m_panelFooter.Name = ResourceStrings.GetString(680421227, null, 5);
            m_panelFooter.Size = new Size(1104, 28);
            m_panelFooter.TabIndex = 2;
            // 
            // m_tableFooter
            // 
            m_tableFooter.BackColor = SecuritiesPanel.GetStatusColor('\u02C4', 684);
            m_tableFooter.ColumnCount = 8;
            m_tableFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 17F));
            m_tableFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 17F));
            m_tableFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16F));
            m_tableFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16F));
            m_tableFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 17F));
            m_tableFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 17F));
            m_tableFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));
            m_tableFooter.Controls.Add(m_labelDateCaption, 3, 0);
            m_tableFooter.Controls.Add(m_labelDate, 4, 0);
            m_tableFooter.Controls.Add(m_labelValueCaption, 5, 0);
            m_tableFooter.Controls.Add(m_labelValue, 6, 0);
            m_tableFooter.Controls.Add(m_labelTitle, 1, 0);
            m_tableFooter.Controls.Add(m_pictureIcon, 2, 0);
            m_tableFooter.Dock = DockStyle.Fill;
            m_tableFooter.Location = new Point(0, 0);
            m_tableFooter.Name = HedgeModePanel.LookupText(null, typeof(PortfolioChartControl), 0, 313717700);
            m_tableFooter.RowCount = 1;
            m_tableFooter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableFooter.Size = new Size(1104, 28);
            m_tableFooter.TabIndex = 0;
            // 
            // m_labelDateCaption
            // 
            m_labelDateCaption.AutoSize = true;
            m_labelDateCaption.Dock = DockStyle.Fill;
            m_labelDateCaption.Location = new Point(383, 0);
            m_labelDateCaption.Name = HedgeModePanel.LookupText(null, typeof(HedgeModePanel), 7, 313717708);
            m_labelDateCaption.Size = new Size(163, 28);
            m_labelDateCaption.TabIndex = 0;
            m_labelDateCaption.Text = ResourceStrings.GetString(680421372, null, 4);
            m_labelDateCaption.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_labelDate
            // 
            m_labelDate.AutoSize = true;
            m_labelDate.Dock = DockStyle.Fill;
            m_labelDate.Location = new Point(552, 0);
            m_labelDate.Name = HedgeModePanel.LookupText(null, typeof(GridPanelConfigurator), 6, 313717704);
            m_labelDate.Size = new Size(163, 28);
            m_labelDate.TabIndex = 1;
            m_labelDate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_labelValueCaption
            // 
            m_labelValueCaption.AutoSize = true;
            m_labelValueCaption.Dock = DockStyle.Fill;
            m_labelValueCaption.Location = new Point(721, 0);
            m_labelValueCaption.Name = ResourceStrings.GetString(680421228, null, 7);
            m_labelValueCaption.Size = new Size(174, 28);
            m_labelValueCaption.TabIndex = 2;
            m_labelValueCaption.Text = HedgeModePanel.LookupText(null, typeof(PortfolioChartControl), 8, 313717693);
            m_labelValueCaption.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_labelValue
            // 
            m_labelValue.AutoSize = true;
            m_labelValue.Dock = DockStyle.Fill;
            m_labelValue.Location = new Point(901, 0);
            m_labelValue.Name = ResourceStrings.GetString(680421013, null, 1);
            m_labelValue.Size = new Size(174, 28);
            m_labelValue.TabIndex = 3;
            m_labelValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_labelTitle
            // 
            m_labelTitle.AutoSize = true;
            m_labelTitle.Dock = DockStyle.Fill;
            m_labelTitle.Location = new Point(23, 0);
            m_labelTitle.Name = HedgeModePanel.LookupText(null, typeof(SecuritiesPanel), 2, 313717719);
            m_labelTitle.Size = new Size(174, 28);
            m_labelTitle.TabIndex = 4;
            m_labelTitle.Text = ResourceStrings.GetString(680421015, null, 6);
            m_labelTitle.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_pictureIcon
            // 
            m_pictureIcon.Dock = DockStyle.Fill;
            m_pictureIcon.Location = new Point(203, 3);
            m_pictureIcon.Name = ResourceStrings.GetString(680421006, null, 1);
            m_pictureIcon.Size = new Size(174, 22);
            m_pictureIcon.TabIndex = 5;
            m_pictureIcon.TabStop = false;
            // 
            // m_sliderRange
            // 
            m_sliderRange.Dock = DockStyle.Bottom;
            m_sliderRange.LargeChange = 10D;
            m_sliderRange.Location = new Point(0, 500);
            m_sliderRange.Maximum = 100D;
            m_sliderRange.Minimum = 0D;
            m_sliderRange.MinimumSize = new Size(34, 17);
            m_sliderRange.Name = ResourceStrings.GetString(680421003, null, 3);
            m_sliderRange.Range = (Nevron.GraphicsCore.NRange1DD)resources.GetObject(HedgeModePanel.LookupText(null, typeof(PortfolioChartControl), 4, 313717724));
            m_sliderRange.Size = new Size(1104, 17);
            m_sliderRange.SmallChange = 1D;
            m_sliderRange.TabIndex = 0;
            m_sliderRange.Text = HedgeModePanel.LookupText(null, typeof(StrategySettingsView), 2, 313717424);
            m_sliderRange.Value = 0D;
            m_sliderRange.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(m_sliderRange_RangeChanged);
            // 
            // m_panelMain
            // 
            m_panelMain.CanvasColor = Color.Empty;
            m_panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            m_panelMain.Controls.Add(m_charPortfolioCurve);
            m_panelMain.Controls.Add(m_panelFooter);
            m_panelMain.Controls.Add(m_sliderRange);
            m_panelMain.DisabledBackColor = Color.Empty;
            m_panelMain.Dock = DockStyle.Fill;
            m_panelMain.Location = new Point(0, 0);
            m_panelMain.Name = HedgeModePanel.LookupText(null, typeof(PortfolioChartControl), 4, 313717729);
            m_panelMain.Size = new Size(1104, 517);
            m_panelMain.Style.Alignment = StringAlignment.Center;
            m_panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            m_panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            m_panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            m_panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            m_panelMain.Style.GradientAngle = 90;
            m_panelMain.TabIndex = 3;
            // 
            // m_imageList
            // 
            m_imageList.ImageStream = (ImageListStreamer)resources.GetObject(HedgeModePanel.LookupText(null, typeof(ctlSettingsWizardSecurities), 4, 313717740));
            m_imageList.TransparentColor = Color.Transparent;
            m_imageList.Images.SetKeyName(0, HedgeModePanel.LookupText(null, typeof(ctlSubviewSettings), 4, 313717759));
            m_imageList.Images.SetKeyName(1, ResourceStrings.GetString(680421042, null, 7));
            // 
            // PortfolioChartControl
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_panelMain);
            Font = new Font(HedgeModePanel.LookupText(null, typeof(PortfolioChartControl), 6, 313717288), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Name = ResourceStrings.GetString(680421048, null, 0);
            Size = new Size(1104, 517);
            ((ISupportInitialize)m_charPortfolioCurve).EndInit();
            m_panelFooter.ResumeLayout(false);
            m_tableFooter.ResumeLayout(false);
            m_tableFooter.PerformLayout();
            ((ISupportInitialize)m_pictureIcon).EndInit();
            m_panelMain.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
