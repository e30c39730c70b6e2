/*
 * Draws a strategy's net exposure history as one chart point per history entry at the current
 * periodicity, with points at external trade times drawn filled and all others hollow. INT_Redraw
 * collects trade times on the calling thread, builds a time-sorted exposure map on a background
 * task, then uses BeginInvoke so ApplyHistory fills the series on the UI thread. The range slider
 * sets the visible X window through OnRangeChanged, which also rescales the Y2 axis by calling
 * AdjustYAxis, and the mouse wheel narrows or widens that window. exposureData is shared by
 * ApplyHistory and OnChartMouseMove, and its entry order matches the series point order.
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
using IxroLio.UI;
using DataFeed;
using galdaLio;

namespace App.Charting
{
    /// <summary>
    /// View of the net hedging
    /// </summary>
    internal sealed partial class StrategyChartView : AbstractPartControl
    {
        /// <summary>
        /// Control that had keyboard focus before the pointer entered the chart, given focus back
        /// on leave; null when none was captured or the form was not active.
        /// </summary>
        private Control previousFocus = null;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PeriodicityPair Periodicity
        {
            get
            {
                return this.periodicity;
            }
            // A null value is ignored, and so is a value whose ToString equals the current one, so
            // choosing the same periodicity again triggers no redraw.
            set
            {
                if (value == null)
                    return;

                //Richiama il redisegno del grafico con il tempo ed i dati validi
                if (this.periodicity != null && this.periodicity.ToString() == value.ToString())
                    return;

                this.periodicity = value;
                this.m_fullRedrawRequired = true;
                // Makes the next ApplyHistory show the last 20 points instead of keeping the
                // user's window.
                this.resetRange = true;
            }
        }
        private PeriodicityPair periodicity;
        private Series series;
        /// <summary>
        /// One-shot flag read and cleared in ApplyHistory.
        /// </summary>
        private bool resetRange;
        /// <summary>
        /// Net exposure keyed by time in ascending order; entry i is series point i because
        /// ApplyHistory adds one point per entry in order. Null while a redraw is running or when
        /// no usable history was found.
        /// </summary>
        private SortedDictionary<DateTime, double> exposureData;
        private Color positiveColor;
        private Color accentColor;

        public StrategyChartView()
        {
            // Default periodicity until a caller sets Periodicity.
            this.periodicity = new PeriodicityPair(global::DataFeed.Periodicity.Ticks, 1);
            this.resetRange = true;
            // Placeholder colours, replaced below once the theme is known.
            this.positiveColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.accentColor = System.Drawing.Color.Red;

            this.InitializeComponent();

            // The first series is the only one filled with exposure points.
            this.series = this.chart.Series[0];

            this.chart.MouseEnter += this.OnChartMouseEnter;
            this.chart.MouseLeave += this.OnChartMouseLeave;
            this.chart.MouseMove += this.OnChartMouseMove;
            this.chart.MouseWheel += this.OnChartMouseWheel;

            //Applica il tema del controllo
            var canvasColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // Only the red channel of the canvas colour decides the theme, e.g. R = 240 gives the
            // light palette and R = 40 the dark one.
            var isLightTheme = canvasColor.R > 127;
            var foreColor = isLightTheme ? System.Drawing.Color.DimGray : System.Drawing.Color.DarkGray;
            var gridColor = isLightTheme ? System.Drawing.Color.Gainsboro : System.Drawing.Color.DimGray;
            this.positiveColor = isLightTheme ? System.Drawing.Color.Green : System.Drawing.Color.PaleGreen;
            this.accentColor = isLightTheme ? System.Drawing.Color.Red : System.Drawing.Color.Salmon;

            //Applica il tema del controllo
            this.chart.BackColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            this.chart.BackSecondaryColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            this.panel.BackColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;

            // Image 0 is used on light canvases, image 1 on dark ones.
            this.iconBox.Image = isLightTheme ? this.imageList.Images[0] : this.imageList.Images[1];

            //Formatta il titolo
            foreach (var title in this.chart.Titles)
            {
                if (title != null)
                    title.ForeColor = foreColor;
            }

            foreach (var axis in this.chart.ChartAreas[0].Axes)
            {
                if (axis is Axis)
                {
                    axis.LineColor = foreColor;
                    axis.LabelStyle.ForeColor = foreColor;
                    axis.TitleForeColor = foreColor;
                    axis.MajorTickMark.LineColor = foreColor;
                    axis.MajorGrid.LineColor = gridColor;
                }
            }

            foreach (var legend in this.chart.Legends)
            {
                if (legend != null)
                {
                    legend.ForeColor = foreColor;
                    legend.TitleForeColor = foreColor;
                }
            }

            // Sets border and label colours on every series; the first series then gets its own
            // colours below.
            foreach (var item in this.chart.Series)
            {
                if (item != null)
                {
                    item.BorderColor = foreColor;
                    item.LabelForeColor = foreColor;
                }
            }

            this.chart.Series[0].BorderColor = isLightTheme ? System.Drawing.Color.Green : System.Drawing.Color.PaleGreen;
            // Same hue as the border with alpha 192 of 255, so the fill is slightly see-through.
            this.chart.Series[0].Color = System.Drawing.Color.FromArgb(192, this.chart.Series[0].BorderColor);
            // Assumes the Y2 axis has at least one strip line.
            this.chart.ChartAreas[0].AxisY2.StripLines[0].BorderColor = foreColor;
            this.chart.ChartAreas[0].AxisY2.StripLines[0].BackColor = foreColor;
            this.chart.ChartAreas[0].AxisY2.StripLines[0].ForeColor = foreColor;
        }

        protected override void INT_AutoSize()
        {
            // Turns auto-sizing off for this view.
            m_autoSize = false;
        }

        protected override void INT_FullRedraw()
        {
            // A full redraw rebuilds everything anyway, so it does the same work as a normal
            // redraw.
            INT_Redraw();
        }

        protected override void INT_Redraw()
        {
            // With no strategy or no history the call returns and the chart keeps whatever it
            // already shows.
            if (strategy == null)
                return;

            if (strategy.HistoryData == null)
            {
                //Annulla l'evento
                return;
            }

            // Distinct times of trades with non-zero quantity and External source, in time order;
            // stays empty when GetAllTrades returns anything other than a List<Trade>, so no point
            // is highlighted.
            var tradeDates = new List<DateTime>();

            //Crea la lista dei trades con data
            var allTrades = strategy.GetAllTrades();

            if (allTrades is List<Trade>)
            {
                var trades = ((List<Trade>)allTrades).Where(k => k.Quantity != 0).Where(k => k.Source == OrderSource.External).OrderBy(k => k.Time).ToList();

                foreach (var trade in trades)
                {
                    if (!tradeDates.Contains(trade.Time))
                    {
                        tradeDates.Add(trade.Time);
                    }
                }
            }

            // Cleared before the task starts, so OnChartMouseMove shows nothing until new data is
            // published.
            this.exposureData = null;
            var dateFormat = "dd-MMM-yyyy";

            Task.Factory
                .StartNew(() =>
                {
                    // Only a ConcurrentDictionary result is used; any other result leaves
                    // exposureData null, and ApplyHistory then leaves the chart empty.
                    var historyData = strategy.HistoryData.GetDataFromPeriodicity(this.periodicity) as ConcurrentDictionary<DateTime, PortfolioHistoryData>;

                    if (historyData == null)
                        return;

                    // A SortedDictionary is used because ConcurrentDictionary enumeration has no
                    // defined order, while points must be added by time. Its keys come from a
                    // dictionary, so Add cannot meet a duplicate.
                    var data = new SortedDictionary<DateTime, double>();

                    foreach (var item in historyData)
                    {
                        if (item.Value == null)
                            continue;

                        // Entries with a null value are skipped; NaN exposures are kept and
                        // handled in ApplyHistory.
                        data.Add(item.Key, item.Value.NetExposure);
                    }

                    this.exposureData = data;

                    //Annulla le date eccedenti per questo periodo
                    tradeDates = MapToNearestDates(tradeDates, historyData.Keys.ToList());

                    // Relies on the enum order: every periodicity numerically below Day is
                    // intraday, so its labels show only the time.
                    if ((int)this.periodicity.Periodicity < (int)global::DataFeed.Periodicity.Day)
                        dateFormat = "HH:mm:ss";
                    else
                        dateFormat = "dd-MMM-yyyy";
                })
                .ContinueWith((t) =>
                {
                    // The continuation runs after the task ends whatever its outcome, and the
                    // control may have been closed meanwhile.
                    if (this.IsDisposed)
                        return;

                    // Chart and slider must be touched on the UI thread, so the work is queued
                    // there.
                    this.BeginInvoke((MethodInvoker)(() => this.ApplyHistory(tradeDates, dateFormat)));
                });
        }

        /// <summary>
        /// Rebuilds the series from exposureData, then adjusts the range slider in finally. When
        /// exposureData is null the series is left empty and the slider maximum becomes 0.
        /// </summary>
        private void ApplyHistory(List<DateTime> tradeDates, string dateFormat)
        {
            try
            {
                if (this.IsDisposed)
                    return;

                this.series.Points.SuspendUpdates();
                this.series.Points.Clear();

                if (this.exposureData == null)
                {
                    this.series.Points.ResumeUpdates();
                    return;
                }

                foreach (var item in this.exposureData)
                {
                    var value = item.Value;

                    // NaN is plotted as 0 so the point keeps its place on the X axis, but it is
                    // marked empty below, so AdjustYAxis ignores it.
                    if (double.IsNaN(value))
                        value = 0d;

                    // AddY returns the index of the new point, which here equals the entry's
                    // position in exposureData.
                    var index = this.series.Points.AddY(value);
                    var point = this.series.Points[index];

                    if (point == null)
                        continue;

                    point.AxisLabel = item.Key.ToString(dateFormat);

                    // Tests the original value, since the local copy has already been replaced by
                    // 0.
                    if (double.IsNaN(item.Value))
                    {
                        point.IsEmpty = true;
                    }
                    else if (value < 0d)
                    {
                        // Hollow bar: border only, with a transparent fill.
                        point.BorderColor = this.accentColor;
                        point.Color = System.Drawing.Color.Transparent;
                    }
                    else
                    {
                        point.BorderColor = this.positiveColor;
                        point.Color = System.Drawing.Color.Transparent;
                    }

                    // Points at trade times are filled with alpha 192, e.g. an exposure of -5000
                    // at a trade time gets a filled accent-coloured bar.
                    if (tradeDates.Contains(item.Key))
                    {
                        if (value < 0d)
                            point.Color = System.Drawing.Color.FromArgb(192, this.accentColor);
                        else
                            point.Color = System.Drawing.Color.FromArgb(192, this.positiveColor);
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Platform.Log(ex);
            }
            finally
            {
                this.series.Points.ResumeUpdates();
                this.rangeSlider.Minimum = 0d;

                if (this.resetRange)
                {
                    // For example, 150 points give Maximum 150 and range 130..150; 12 points give
                    // a begin of -8, clamped to 0, so range 0..12.
                    this.rangeSlider.Maximum = (double)this.series.Points.Count;

                    var begin = this.rangeSlider.Maximum - 20d;
                    if (begin < this.rangeSlider.Minimum)
                        begin = this.rangeSlider.Minimum;

                    this.rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(begin, this.rangeSlider.Maximum);
                    this.resetRange = false;
                }
                else
                {
                    // If the window ended at the old maximum it follows the new data: with range
                    // 130..150 and a count growing to 155 it becomes 130..155; any other window is
                    // kept as is.
                    var isAtEnd = Math.Abs(this.rangeSlider.Range.End - this.rangeSlider.Maximum) < double.Epsilon;
                    this.rangeSlider.Maximum = (double)this.series.Points.Count;

                    if (isAtEnd)
                        this.rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(this.rangeSlider.Range.Begin, this.rangeSlider.Maximum);
                }
            }
        }

        /// <summary>
        /// Moves each date onto the key that calneVo.Extensions.FindNearest returns for it and
        /// drops repeats, so two trades landing on the same bar mark it once. Null or empty dates
        /// come back unchanged, null keys give an empty list, and empty keys return the dates
        /// unmapped.
        /// </summary>
        private static List<DateTime> MapToNearestDates(List<DateTime> dates, IList<DateTime> keys)
        {
            if (dates == null || dates.Count < 1)
                return dates;

            var result = new List<DateTime>();

            if (keys == null)
                return result;

            if (keys.Count < 1)
                return dates;

            foreach (var date in dates)
            {
                var nearest = global::calneVo.Extensions.FindNearest((IEnumerable<DateTime>)keys, date);

                if (!result.Contains(nearest))
                    result.Add(nearest);
            }

            return result;
        }

        #region HandlerEventi

        /// <summary>
        /// Takes keyboard focus for the chart so that WinForms, which sends wheel events to the
        /// focused control, delivers wheel events here. Focus is taken only when this control's
        /// form is the active form, so hovering over an inactive window does not pull focus.
        /// </summary>
        private void OnChartMouseEnter(Object sender, EventArgs e)
        {
            this.previousFocus = null;

            if (Form.ActiveForm != this.FindForm())
                return;

            var handle = GetFocus();
            // Control.FromHandle gives null for a handle that is not a WinForms control, in which
            // case nothing is restored on leave.
            if (handle != IntPtr.Zero)
                this.previousFocus = Control.FromHandle(handle);

            this.chart.Focus();
        }

        private void OnChartMouseLeave(Object sender, EventArgs e)
        {
            //Elimina la messaggistica
            this.valueLabel.Text = string.Empty;
            this.noteLabel.Text = string.Empty;
            // A pixel position left of the plot moves the cursor off the visible area, which hides
            // it.
            this.chart.ChartAreas[0].CursorX.SetCursorPixelPosition(new System.Drawing.PointF(-100, 0), true);

            if (this.previousFocus != null)
                this.previousFocus.Focus();
        }

        private void OnChartMouseWheel(Object sender, MouseEventArgs e)
        {
            // One wheel notch is 120 units. Scrolling up narrows the window from both ends and
            // scrolling down widens it: with range 130..150 and Maximum 150, one notch up gives
            // 131..149 and one notch down gives 129..150, the end being clamped.
            var delta = e.Delta / 120;
            var begin = (int)this.rangeSlider.Range.Begin;
            var end = (int)this.rangeSlider.Range.End;

            begin = begin + delta;
            end = end - delta;

            if (end > this.rangeSlider.Maximum)
                end = (int)this.rangeSlider.Maximum;

            if (begin < this.rangeSlider.Minimum)
                begin = (int)this.rangeSlider.Minimum;

            // Refuses a zoom that would collapse or invert the window.
            if (begin >= end)
                return;

            this.rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD((double)begin, (double)end);
        }

        private void OnChartMouseMove(Object sender, MouseEventArgs e)
        {
            //Controllo che ci sia qualcosa nel grafico
            if (this.exposureData == null)
                return;

            //Recupera la pi vicina posizione del cursore
            var p = new PointF();
            p.X = e.X;
            p.Y = e.Y;

            // Snaps the X cursor to the pointer so its Position can be read in axis units.
            this.chart.ChartAreas[0].CursorX.SetCursorPixelPosition(p, true);

            var position = this.chart.ChartAreas[0].CursorX.Position;

            if (double.IsNaN(position))
                return;

            var count = this.exposureData.Count;
            // Cursor position p is treated as point p, hence index p - 1, e.g. position 3.0 gives
            // the third entry.
            var index = (int)Math.Round(position - 1d);

            if (index < 0 || index >= count)
                return;

            //Recupera il tempo di riferimento
            var time = this.exposureData.Keys.ToList()[index];
            //Recupera il nav di riferimento
            var value = this.exposureData.Values.ToList()[index];

            string format;
            // Daily and longer periodicities show only the date; intraday or null periodicity also
            // shows the time.
            if (this.periodicity != null && (int)this.periodicity.Periodicity >= (int)global::DataFeed.Periodicity.Day)
                format = "dd-MMM-yyyy";
            else
                format = "dd-MMM-yyyy HH:mm:ss";

            this.valueLabel.Text = time.ToString(format);
            this.noteLabel.Text = strategy.GetStrategyCurrencyString(value);

            // Zero and negative exposures both use the accent colour.
            if (value > double.Epsilon)
                this.noteLabel.ForeColor = this.positiveColor;
            else
                this.noteLabel.ForeColor = this.accentColor;
        }

        /// <summary>
        /// Converts the slider range to whole point indices, rescales the Y axis for that window,
        /// then queues the X limits onto the UI thread.
        /// </summary>
        private void OnRangeChanged(object sender, Nevron.UI.WinForm.Controls.RangeSliderEventArgs e)
        {
            if (this.series.Points.Count < 1) return;

            var start = (int)e.RangeSlider.Range.Begin;
            var end = (int)e.RangeSlider.Range.End;

            if (start >= end)
                return;

            this.AdjustYAxis(start, end);

            BeginInvoke((MethodInvoker)delegate
            {
                this.chart.ChartAreas[0].AxisX.Minimum = start;
                this.chart.ChartAreas[0].AxisX.Maximum = end;
            });
        }

        /// <summary>
        /// Finds the lowest and highest non-empty Y values over points start..end, with end clamped
        /// to the last point (a 130..150 window over 150 points scans 130..149), and sets the Y2
        /// limits and label format from them.
        /// </summary>
        private void AdjustYAxis(int start, int end)
        {
            if (this.series.Points.Count < 1) return;

            if (start >= end)
                return;

            var last = (end >= this.series.Points.Count - 1) ? this.series.Points.Count - 1 : end;
            var minimum = double.PositiveInfinity;
            var maximum = double.NegativeInfinity;

            //Search y limits 
            for (var i = start; i <= last; i++)
            {
                var point = this.series.Points[i];

                if (point == null || point.YValues == null || point.YValues.Length < 1 || point.IsEmpty)
                    continue;

                var value = point.YValues[0];

                if (value < minimum)
                    minimum = value;
                if (value > maximum)
                    maximum = value;
            }

            // No non-empty point in the window: NaN limits let the chart scale the axis itself.
            if (double.IsInfinity(minimum) || double.IsInfinity(maximum))
            {
                minimum = double.NaN;
                maximum = double.NaN;
            }
            else
            {
                // The larger magnitude sets the scale for both limits.
                var range = Math.Max(Math.Abs(minimum), Math.Abs(maximum));

                // Mixed signs give limits symmetric about zero, e.g. -300 and 800 give
                // -NiceNumber(800) and +NiceNumber(800). A zero minimum has sign 0, so 0 and 500
                // give 0 and NiceNumber(500).
                if (Math.Sign(minimum) != Math.Sign(maximum))
                {
                    minimum = Math.Sign(minimum) * global::calneVo.Extensions.NiceNumber(range);
                    maximum = Math.Sign(maximum) * global::calneVo.Extensions.NiceNumber(range);
                }
                else if (minimum > double.Epsilon)
                {
                    minimum = 0d;
                    maximum = Math.Sign(maximum) * global::calneVo.Extensions.NiceNumber(range);
                }
                else if (maximum < double.Epsilon)
                {
                    minimum = Math.Sign(minimum) * global::calneVo.Extensions.NiceNumber(range);
                    maximum = 0d;
                }
            }

            // The label format is chosen from the largest magnitude of the final limits.
            var format = global::calneVo.Extensions.ScaleString(Math.Max(Math.Abs(minimum), Math.Abs(maximum)), "N0");

            BeginInvoke((MethodInvoker)delegate
            {
                // Equal limits, as when every value is 0, would give an axis with no span, so the
                // chart is left to auto-scale.
                if (Math.Abs(minimum - maximum) < double.Epsilon)
                {
                    minimum = double.NaN;
                    maximum = double.NaN;
                }

                this.chart.ChartAreas[0].AxisY2.Minimum = minimum;
                this.chart.ChartAreas[0].AxisY2.Maximum = maximum;
                this.chart.ChartAreas[0].AxisY2.LabelStyle.Format = format;
            });
        }

        #endregion

        /// <summary>
        /// Win32 GetFocus returns the handle of the window with keyboard focus in the calling
        /// thread's message queue, or zero if there is none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        internal sealed class ControlSet
        {
            internal Color themeColor;
            internal System.Windows.Forms.Label currencyLabel;
            internal System.Windows.Forms.Label valueLabel;
            internal beeUI.beeDoubleInput priceInput;
            internal System.Windows.Forms.Label titleLabel;
        }
    }
}
