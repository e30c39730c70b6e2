/*
 * Shows the price history of an option's underlying as a shaded area series, with two horizontal
 * strip lines for the option's threshold and threshold-off levels and a bottom row of labels for
 * the bar under the mouse. Setting Security, Periodicity or BarsCount marks a full redraw.
 * INT_FullRedraw checks that an option with a usable underlying, data feed and open strategy is
 * selected, skips work when nothing changed since the last fetch, and loads bars on a worker task.
 * The bars are passed back to the UI thread, where ShowHistory fills the series and closePrices
 * and resets the range slider. The slider and mouse wheel choose the visible bar window,
 * OnRangeChanged rescales the price axis to it, and mouse movement reads values back from
 * closePrices by bar index.
 */
#region references

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Hedging.SubViews;
using IxroLio.Hedging.Views;
using IxroLio.Hedging.Resources;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

#endregion

namespace ChartStyling
{
    internal sealed partial class PriceChartControl : AbstractPartControl
    {
        /// <summary>
        /// Control that had keyboard focus before the mouse entered the chart; OnChartMouseLeave
        /// gives focus back to it. It stays null when the hosting form was not active on entry.
        /// </summary>
        private Control focusedControl;

        private PeriodicityPair periodicity;

        private int barsCount;

        /// <summary>
        /// Close price per bar date, rebuilt on each ShowHistory. OnChartMouseMove reads it by
        /// position, so its order must match the order of the series points.
        /// </summary>
        private SortedDictionary<DateTime, double> closePrices;

        /// <summary>
        /// The last* fields record the inputs of the most recent fetch. INT_FullRedraw compares
        /// them with the current inputs to avoid refetching. Clearing lastSecurity forces the next
        /// full redraw to fetch again.
        /// </summary>
        private PeriodicityPair lastPeriodicity;

        private int lastBarsCount;

        private Security security;

        private Security lastSecurity;

        private Color thresholdColor;

        private Color thresholdOffColor;

        /// <summary>
        /// Second strip line on the secondary Y axis, at index 1; it marks the threshold level.
        /// </summary>
        private StripLine thresholdLine;

        /// <summary>
        /// First strip line on the secondary Y axis, at index 0; it marks the threshold-off level.
        /// </summary>
        private StripLine thresholdOffLine;

        private IContainer components;

        /// <summary>
        /// The single area series, plotted against the secondary Y axis, that holds one point per
        /// loaded bar.
        /// </summary>
        private Series series;

        private Chart chart;

        private NHRangeSlider rangeSlider;

        private System.Windows.Forms.Panel bottomPanel;

        private beeUI.beeTableLayoutPanel infoTable;

        private System.Windows.Forms.Label dateCaptionLabel;

        private System.Windows.Forms.Label dateValueLabel;

        private System.Windows.Forms.Label priceCaptionLabel;

        private System.Windows.Forms.Label priceValueLabel;

        private System.Windows.Forms.Label thresholdCaptionLabel;

        private System.Windows.Forms.Label thresholdValueLabel;

        private System.Windows.Forms.Label thresholdOffCaptionLabel;

        private System.Windows.Forms.Label thresholdOffValueLabel;

        private PanelEx mainPanel;

        /// <summary>
        /// Win32 call that returns the handle of the window with keyboard focus on the calling
        /// thread, or zero if there is none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        [Browsable(false)]
        [DesignerSerializationVisibility(
            DesignerSerializationVisibility.Hidden)]
        public Security Security
        {
            get
            {
                return security;
            }

            set
            {
                // The flag is raised even when the same security is set again. INT_FullRedraw's
                // change check then decides whether to fetch.
                security = value;

                m_fullRedrawRequired = true;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(
            DesignerSerializationVisibility.Hidden)]
        public PeriodicityPair Periodicity
        {
            get
            {
                return periodicity;
            }
            
            set
            {
                // Null is ignored, so the control always keeps a periodicity.
                if (value == null)
                {
                    return;
                }
                
                // Only the Periodicity member is compared. A new pair with the same periodicity
                // but a different interval is ignored and does not trigger a redraw.
                if (periodicity != null && 
                    periodicity.Periodicity == value.Periodicity)
                {
                    return;
                }
                
                periodicity = value;
                
                m_fullRedrawRequired = true;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(
            DesignerSerializationVisibility.Hidden)]
        public int BarsCount
        {
            get
            {
                return barsCount;
            }
            
            set
            {
                // Values below 50 are ignored and the previous count stays; for example, setting
                // 20 leaves the default 500 in place.
                if (value < 50)
                {
                    return;
                }
                
                if (value == barsCount)
                {
                    return;
                }
                
                barsCount = value;
                
                m_fullRedrawRequired = true;
            }
        }

        public PriceChartControl() : base()
        {
            periodicity = new PeriodicityPair(DataFeed.Periodicity.Day, 1);
            
            barsCount = 500;

            // The light or dark check further down overwrites both threshold colors.
            thresholdColor = SecuritiesPanel.GetStatusColor('!', 67);

            thresholdOffColor = ChartStyleHelper.GetColor('ˬ', 649);

            InitializeComponent();

            ctlSubviewSettings.ApplyChartStyle(chart, 393, 490);

            ctlSubviewSettings.ApplySliderStyle(rangeSlider, 'μ', '\u0380');

            // These indexes follow the order in which InitializeComponent adds the objects: the
            // threshold-off strip line goes in first and the threshold line second. Changing that
            // order swaps the two lines.
            series = chart.Series[0];

            thresholdOffLine = chart.ChartAreas[0].AxisY2.StripLines[0];

            thresholdLine = chart.ChartAreas[0].AxisY2.StripLines[1];

            chart.MouseEnter += OnChartMouseEnter;

            chart.MouseLeave += OnChartMouseLeave;

            chart.MouseWheel += OnChartMouseWheel;

            chart.MouseMove += OnChartMouseMove;

            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters metroParameters =
                ctlViewHedging.GetMetroParameters(999, 'Ϛ');

            Color canvasColor = ProfitChartPanel.GetCanvasColor(ref metroParameters, 505, 442);

            // A brightness above 127 on the 0-255 scale counts as a light canvas, and every color
            // below is picked from the light or the dark palette.
            bool light = ctlSubviewSettings.GetBrightness(canvasColor, 553, 512) > 127;

            Color foreColor = light
                ? SecuritiesPanel.GetStatusColor('̕', 881)
                : SecuritiesPanel.GetStatusColor('̠', 835);

            Color gridColor = light
                ? ChartStyleHelper.GetColor('ϩ', 910)
                : ChartStyleHelper.GetColor(',', 74);

            thresholdColor = light
                ? SecuritiesPanel.GetStatusColor('Ƿ', 402)
                : SecuritiesPanel.GetStatusColor('×', 181);

            thresholdOffColor = light
                ? SecuritiesPanel.GetStatusColor('\u0093', 245)
                : ChartStyleHelper.GetColor('Ͳ', 791);

            chart.BackColor = canvasColor;

            chart.BackSecondaryColor = canvasColor;

            bottomPanel.BackColor = canvasColor;

            foreach (Title title in chart.Titles)
            {
                title.ForeColor = foreColor;
            }

            // Titles[1] is the second title added, the large watermark. It gets a mostly
            // transparent text color, alpha 64 on light canvases and 32 on dark ones.
            chart.Titles[1].ForeColor = Color.FromArgb(light ? 64 : 32, foreColor);

            foreach (Axis axis in chart.ChartAreas[0].Axes)
            {
                axis.LineColor = foreColor;

                axis.LabelStyle.ForeColor = foreColor;

                axis.TitleForeColor = foreColor;

                axis.MajorTickMark.LineColor = foreColor;

                axis.MajorGrid.LineColor = gridColor;
            }

            foreach (Legend legend in chart.Legends)
            {
                legend.ForeColor = foreColor;

                legend.TitleForeColor = foreColor;
            }

            foreach (Series item in chart.Series)
            {
                item.BorderColor = foreColor;

                item.LabelForeColor = foreColor;
            }

            thresholdLine.BorderColor = thresholdColor;

            thresholdLine.BackColor = thresholdColor;

            thresholdLine.ForeColor = thresholdColor;

            thresholdOffLine.BorderColor = thresholdOffColor;

            thresholdOffLine.BackColor = thresholdOffColor;

            thresholdOffLine.ForeColor = thresholdOffColor;

            thresholdValueLabel.ForeColor = thresholdColor;

            thresholdOffValueLabel.ForeColor = thresholdOffColor;

            series.BorderColor = Color.FromArgb(128, foreColor);

            // Fill colors are almost fully transparent (alpha 32) so grid lines and strip lines
            // stay visible through the area.
            series.Color = light
                ? Color.FromArgb(32, 0, 96, 128)
                : Color.FromArgb(32, 0, 192, 255);

            series.BackSecondaryColor = light
                ? Color.FromArgb(32, 0, 0, 64)
                : Color.FromArgb(32, 0, 0, 128);

            chart.ChartAreas[0].CursorX.LineColor = foreColor;
        }

        protected override void INT_AutoSize()
        {
            // Turns auto-sizing off instead of measuring, so the control keeps the size its
            // container gives it.
            m_autoSize = false;
        }

        protected override void INT_Redraw()
        {
        }
        
        protected override void INT_FullRedraw()
        {
            // Each guard below clears the display and lastSecurity. That way, once the inputs
            // become valid again, the change check always sees a change and fetches.
            if (security == null || periodicity == null)
            {
                ResetDisplay();

                lastSecurity = null;

                chart.Titles[1].Text = RangeSliderBinder.GetText(680421270, null, 7);

                return;
            }

            Option option = security as Option;

            if (option == null)
            {
                ResetDisplay();

                lastSecurity = null;

                chart.Titles[1].Text = RangeSliderBinder.GetText(680421266, null, 3);

                return;
            }

            Underlying underlying = GridControlLocator.GetUnderlying(option, 360, 'ħ');

            if (underlying == null ||
                ProfitChartPanel.GetSymbolSelection(underlying, 711, 'ʪ') == null ||
                RangeSliderBinder.GetDataFeed(underlying, 'Ƶ', 494) == null)
            {
                ResetDisplay();

                lastSecurity = null;

                chart.Titles[1].Text = RangeSliderBinder.GetText(680421271, null, 6);

                return;
            }

            StrategyContext strategy = StrategySettingsView.GetSecurityStrategy(option, 466, 'Ǟ');

            if (strategy == null ||
                GridControlLocator.IsStrategyClosed(strategy, 'Q', 101) ||
                StrategySettingsView.GetStrategySettings(strategy, 'ȷ', 562) == null)
            {
                ResetDisplay();

                lastSecurity = null;

                chart.Titles[1].Text = RangeSliderBinder.GetText(680421270, null, 7);

                return;
            }

            // A fetch is needed if any input differs from the last fetch. Security is compared by
            // reference, periodicity by its Periodicity member only.
            bool changed =
                lastPeriodicity == null ||
                lastPeriodicity.Periodicity != periodicity.Periodicity ||
                lastSecurity == null ||
                lastSecurity != security ||
                barsCount != lastBarsCount;

            if (!changed)
            {
                return;
            }

            // The last* values are stored before the fetch starts, so a redraw with the same
            // inputs that arrives while the fetch is in flight does not start a second fetch.
            lastPeriodicity = periodicity;

            lastSecurity = security;

            lastBarsCount = barsCount;

            ChartSelection selection = new ChartSelection
            {
                BarsCount = barsCount,
                Interval = TradeChartPanel.GetPeriodicityInterval(periodicity, 879, '̌'),
                Periodicity = periodicity.Periodicity,
                SymbolSelection = underlying.Symbol
            };

            // Daily and longer periodicities use one date format and intraday periodicities
            // another. The choice is captured here so the worker continuation can use it.
            string dateFormat = periodicity.Periodicity >= DataFeed.Periodicity.Day
                ? RangeSliderBinder.GetText(680421311, null, 8)
                : RangeSliderBinder.GetText(680421254, null, 2);

            ResetDisplay();

            chart.Titles[1].Text = HedgeModePanel.LookupText(null, typeof(RangeSliderBinder), 7, 313717267);

            List<DataFeed.Bar> bars = null;

            // The history call runs on a thread-pool task so the UI thread is not blocked. The
            // bars variable is written by the task and read only in the continuation, which runs
            // after the task completes.
            Task.Run(() =>
            {
                string error;

                bars = RangeSliderBinder.GetDataFeed(underlying, '̕', 846).GetHistory(selection, out error, Guid.Empty);
            }).ContinueWith(task =>
            {
                // The continuation does not run on the UI thread, so every control update is
                // posted with BeginInvoke. Fewer than 3 bars counts as no usable data and only a
                // message is shown.
                if (bars == null || bars.Count < 3)
                {
                    if (!IsDisposed)
                    {
                        BeginInvoke(new MethodInvoker(() => chart.Titles[1].Text = HedgeModePanel.LookupText(null, typeof(ControlHelper.ColumnResourceKey), 7, 313717254)));
                    }

                    return;
                }

                if (IsDisposed)
                {
                    return;
                }

                // ShowHistory checks IsDisposed again because the control may be disposed between
                // this check and the moment the posted delegate runs.
                BeginInvoke(new MethodInvoker(() => ShowHistory(bars, underlying, option, dateFormat)));
            });
        }

        private void ShowHistory(List<DataFeed.Bar> bars, Underlying underlying, Option option, string dateFormat)
        {
            if (IsDisposed)
            {
                return;
            }

            // If the control is not ready yet, it is flagged for another redraw rather than drawn
            // now. lastSecurity is cleared so the retry's full redraw fetches again.
            if (!ControlValidator.IsReady(this, 438, 412))
            {
                lastSecurity = null;

                ChartStyleHelper.SetRedrawRequired(this, true, 'ȱ', 614);

                return;
            }

            try
            {
                // closePrices and the series are rebuilt together in the same loop, so an index
                // into one refers to the same bar in the other.
                closePrices = new SortedDictionary<DateTime, double>();

                chart.Titles[1].Text = StrategySettingsView.ReadSecurityText(underlying, 348, 279);

                // Point updates are suspended while points are added one by one. The finally block
                // always resumes them, even if the loop throws.
                series.Points.SuspendUpdates();

                series.Points.Clear();

                series.Enabled = true;

                // The strategy and its settings are looked up again from the option instead of
                // being passed in from INT_FullRedraw.
                HedgeMode mode = PortfolioChartControl.GetHedgeMode(
                    StrategySettingsView.GetStrategySettings(
                        StrategySettingsView.GetSecurityStrategy(option, 383, 'ų'), 'ğ', 282),
                    'ů', 282);

                // If no hedge mode is set, or the mode is periodic, both strip lines are moved to
                // negative infinity so they fall off the axis, and the value labels get fixed
                // texts.
                if (mode == default(HedgeMode) || mode == HedgeMode.Periodic)
                {
                    thresholdLine.IntervalOffset = double.NegativeInfinity;

                    thresholdOffLine.IntervalOffset = double.NegativeInfinity;

                    thresholdValueLabel.Text = RangeSliderBinder.GetText(680421264, null, 6);

                    thresholdOffValueLabel.Text = RangeSliderBinder.GetText(680421270, null, 0);
                }
                else
                {
                    thresholdLine.IntervalOffset = ProfitChartPanel.GetThreshold(option, 415, 405);

                    thresholdOffLine.IntervalOffset = GetThresholdOff(option, 'g', 48);

                    thresholdValueLabel.Text = ProfitChartPanel.GetThreshold(option, 139, 129).ToString(
                        HedgeModePanel.LookupText(null, typeof(OrdersSettingsControl), 1, 313717258),
                        TradeChartPanel.AsCultureInfo(975, 1002));

                    thresholdOffValueLabel.Text = GetThresholdOff(option, 'ϵ', 930).ToString(
                        HedgeModePanel.LookupText(null, typeof(ctlSubviewSettings), 2, 313717257),
                        TradeChartPanel.AsCultureInfo(867, 838));
                }

                foreach (BarInterface bar in bars)
                {
                    // AddY returns the index of the new point. Points added without X values are
                    // plotted at X positions 1, 2, 3 and so on, which OnChartMouseMove relies on.
                    int index = series.Points.AddY(bar.Close);

                    DataPoint point = series.Points[index];

                    if (point != null)
                    {
                        point.AxisLabel = bar.Date.ToString(dateFormat);
                    }

                    // Add throws if two bars share a date. The catch below logs the exception, and
                    // the points added up to that bar stay on the chart.
                    closePrices.Add(bar.Date, bar.Close);
                }

                chart.ChartAreas[0].AxisX.LabelStyle.Format = dateFormat;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // This check also covers a failed load. If fewer than 3 points were added, for
                // example when an exception stopped the loop early, the title shows a message
                // instead of the symbol text.
                if (series.Points.Count < 3)
                {
                    chart.Titles[1].Text = HedgeModePanel.LookupText(null, typeof(StrategyGridView.SecurityFilters), 3, 313717250);
                }

                series.Points.ResumeUpdates();

                // The slider is reset to span every loaded point; for 500 bars the range becomes 0
                // to 500. Any earlier zoom is lost.
                rangeSlider.Minimum = 0d;

                rangeSlider.Maximum = series.Points.Count;

                rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
            }
        }

        private void ResetDisplay()
        {
            series.Enabled = false;

            dateValueLabel.Text = string.Empty;

            priceValueLabel.Text = string.Empty;

            thresholdValueLabel.Text = string.Empty;

            thresholdOffValueLabel.Text = string.Empty;
            
            // Moving the cursor to pixel -100 places it outside the plot area, which hides the
            // vertical cursor line.
            chart.ChartAreas[0].CursorX.SetCursorPixelPosition(new PointF(-100f, 0f), true);
        }

        private void OnRangeChanged(object sender, RangeSliderEventArgs e)
        {
            if (series.Points.Count < 1)
            {
                return;
            }

            // Slider positions are doubles and are truncated to whole bar indexes here.
            int begin = (int)rangeSlider.Range.Begin;

            int end = (int)rangeSlider.Range.End;

            if (begin >= end)
            {
                return;
            }

            // The end can equal Points.Count, one past the last valid index, so it is clamped.
            // With 500 points and a range of 0 to 500, the scan covers indexes 0 to 499.
            int last = end >= series.Points.Count - 1
                ? series.Points.Count - 1
                : end;

            double minPrice = double.PositiveInfinity;

            double maxPrice = double.NegativeInfinity;

            for (int i = begin; i <= last; i++)
            {
                DataPoint point = series.Points[i];

                if (point == null || point.YValues == null || point.YValues.Length < 1 || point.IsEmpty)
                {
                    continue;
                }

                double value = point.YValues[0];

                if (value < minPrice)
                {
                    minPrice = value;
                }

                if (value > maxPrice)
                {
                    maxPrice = value;
                }
            }

            // If no non-empty point was found, the limits stay infinite. They are turned into NaN,
            // which makes the chart choose the axis limits itself.
            if (double.IsInfinity(minPrice) || double.IsInfinity(maxPrice))
            {
                minPrice = double.NaN;

                maxPrice = double.NaN;
            }

            // The label format is chosen from the largest absolute price in the window, so for
            // example prices near 0.5 and prices near 5000 get different formats.
            string format = calneVo.Extensions.ScaleString(
                Math.Max(Math.Abs(minPrice), Math.Abs(maxPrice)),
                HedgeModePanel.LookupText(null, typeof(SecuritiesGridPanel), 7, 313717293),
                1);

            BeginInvoke(new MethodInvoker(() =>
            {
                ChartArea area = chart.ChartAreas[0];

                area.AxisX.Minimum = begin;

                area.AxisX.Maximum = end;

                double axisMinimum = minPrice;

                double axisMaximum = maxPrice;

                // A flat window, where min equals max, would give a zero-height axis. It also
                // falls back to NaN so the chart picks its own limits.
                if (AbsoluteValue(axisMinimum - axisMaximum, 101, 'i') < double.Epsilon)
                {
                    axisMinimum = double.NaN;

                    axisMaximum = double.NaN;
                }

                area.AxisY2.Minimum = axisMinimum;

                area.AxisY2.Maximum = axisMaximum;

                area.AxisY2.LabelStyle.Format = format;
            }));
        }

        private void OnChartMouseEnter(object sender, EventArgs e)
        {
            focusedControl = null;

            // Focus is taken only while this control's top-level form is the active form.
            // Otherwise the chart would pull focus away from another window.
            Form activeForm = SecuritiesPanel.GetActiveForm('\f', 108);

            if (activeForm != (Form)ctlSubviewCharts.GetTopLevelControl(this, 840, 830))
            {
                return;
            }

            IntPtr handle = GetFocus();

            if (handle != IntPtr.Zero)
            {
                focusedControl = Control.FromHandle(handle);
            }

            // The chart gets focus so that it receives the MouseWheel events that
            // OnChartMouseWheel uses for zooming.
            chart.Focus();
        }

        private void OnChartMouseLeave(object sender, EventArgs e)
        {
            dateValueLabel.Text = string.Empty;

            priceValueLabel.Text = string.Empty;
            
            chart.ChartAreas[0].CursorX.SetCursorPixelPosition(new PointF(-100f, 0f), true);

            if (focusedControl != null)
            {
                focusedControl.Focus();
            }
        }

        private void OnChartMouseWheel(object sender, MouseEventArgs e)
        {
            // One wheel notch is 120, so each notch moves both ends by one bar. Example: range 10
            // to 90 with delta 240 gives step 2 and a new range of 12 to 88. A negative delta
            // widens the range. Deltas below 120 in size give a step of 0.
            int step = e.Delta / 120;
            
            int begin = (int)rangeSlider.Range.Begin;
            
            int end = (int)rangeSlider.Range.End;
            
            begin += step;

            end -= step;

            // Widening is clamped to the slider bounds. If zooming in would make begin reach or
            // pass end, the range is left unchanged.
            if (end > rangeSlider.Maximum)
            {
                end = (int)rangeSlider.Maximum;
            }

            if (begin < rangeSlider.Minimum)
            {
                begin = (int)rangeSlider.Minimum;
            }

            if (begin < end)
            {
                rangeSlider.Range = new NRange1DD(begin, end);
            }
        }

        private void OnChartMouseMove(object sender, MouseEventArgs e)
        {
            PointF pixel = new PointF(e.X, e.Y);

            // Placing the cursor at the mouse pixel turns the pixel into an X axis position. The
            // position is NaN when the mouse is outside the plot area.
            chart.ChartAreas[0].CursorX.SetCursorPixelPosition(pixel, true);

            double position = chart.ChartAreas[0].CursorX.Position;

            if (double.IsNaN(position))
            {
                return;
            }

            int count = series.Points.Count;

            // Points sit at X positions starting from 1, so one is subtracted and the result
            // rounded. Example: a cursor position of 3.4 gives 2.4, which rounds to index 2, the
            // third bar.
            int index = (int)GridPanelSettings.RoundValue(position - 1d, 924, 'ς');

            if (index < 0 || index >= count)
            {
                return;
            }

            // Keys.ToList and Values.ToList copy the whole dictionary on every mouse move. The
            // index lines up with the series only when the bars were added in ascending date
            // order.
            DateTime date = closePrices.Keys.ToList()[index];

            double price = closePrices.Values.ToList()[index];

            string format = periodicity != null && periodicity.Periodicity >= DataFeed.Periodicity.Day
                ? RangeSliderBinder.GetText(680421299, null, 4)
                : RangeSliderBinder.GetText(680421250, null, 6);

            dateValueLabel.Text = date.ToString(format);

            priceValueLabel.Text = price.ToString(
                HedgeModePanel.LookupText(null, typeof(TradeChartPanel), 4, 313717263),
                CultureInfo.InvariantCulture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            ChartArea chartArea = new ChartArea();

            StripLine axisYStripLine1 = new StripLine();

            StripLine axisYStripLine2 = new StripLine();

            StripLine thresholdOffStripLine = new StripLine();

            StripLine thresholdStripLine = new StripLine();

            Series chartSeries = new Series();

            Title footerTitle = new Title();

            Title watermarkTitle = new Title();

            Title headerTitle = new Title();

            ComponentResourceManager resources = new ComponentResourceManager(typeof(PriceChartControl));

            chart = new Chart();

            bottomPanel = new System.Windows.Forms.Panel();

            infoTable = new beeUI.beeTableLayoutPanel();

            dateCaptionLabel = new System.Windows.Forms.Label();

            dateValueLabel = new System.Windows.Forms.Label();

            priceCaptionLabel = new System.Windows.Forms.Label();

            priceValueLabel = new System.Windows.Forms.Label();

            thresholdCaptionLabel = new System.Windows.Forms.Label();

            thresholdValueLabel = new System.Windows.Forms.Label();

            thresholdOffCaptionLabel = new System.Windows.Forms.Label();

            thresholdOffValueLabel = new System.Windows.Forms.Label();

            rangeSlider = new NHRangeSlider();

            mainPanel = new PanelEx();

            ((ISupportInitialize)chart).BeginInit();

            bottomPanel.SuspendLayout();

            infoTable.SuspendLayout();

            mainPanel.SuspendLayout();

            SuspendLayout();

            // chart
            chart.BackColor = Color.FromArgb(40, 40, 40);

            chart.BackGradientStyle = GradientStyle.TopBottom;

            chart.BackSecondaryColor = Color.FromArgb(26, 26, 26);

            chartArea.AxisX.IsLabelAutoFit = false;

            chartArea.AxisX.IsMarginVisible = false;

            chartArea.AxisX.LabelStyle.Font = new Font(HedgeModePanel.LookupText(null, typeof(PortfolioChartControl), 4, 313717290), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);

            chartArea.AxisX.LabelStyle.ForeColor = SecuritiesPanel.GetStatusColor('λ', 984);

            chartArea.AxisX.LineColor = SecuritiesPanel.GetStatusColor('Ȝ', 639);

            chartArea.AxisX.MajorGrid.LineColor = Color.FromArgb(60, 60, 60);

            chartArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;

            chartArea.AxisX.MajorTickMark.LineColor = SecuritiesPanel.GetStatusColor('ă', 352);

            chartArea.AxisY.IsLabelAutoFit = false;

            chartArea.AxisY.IsMarginVisible = false;

            chartArea.AxisY.LabelStyle.Font = new Font(HedgeModePanel.LookupText(null, typeof(ctlSettingsWizardOrders), 5, 313717291), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);

            chartArea.AxisY.LabelStyle.ForeColor = SecuritiesPanel.GetStatusColor('\u001A', 121);

            chartArea.AxisY.LineColor = SecuritiesPanel.GetStatusColor('ÿ', 156);

            chartArea.AxisY.MajorGrid.LineColor = ChartStyleHelper.GetColor('ʌ', 746);

            chartArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;

            chartArea.AxisY.MajorTickMark.LineColor = SecuritiesPanel.GetStatusColor('ũ', 266);

            axisYStripLine1.BackColor = SecuritiesPanel.GetStatusColor('\u034F', 809);

            axisYStripLine1.BorderColor = SecuritiesPanel.GetStatusColor('é', 143);

            axisYStripLine1.Font = new Font(HedgeModePanel.LookupText(null, typeof(SecuritiesGridPanel.PredicateCache), 2, 313717292), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);

            axisYStripLine1.ForeColor = SecuritiesPanel.GetStatusColor('˸', 670);

            axisYStripLine1.IntervalOffset = 55D;

            axisYStripLine1.Text = HedgeModePanel.LookupText(null, typeof(PortfolioChartControl), 0, 313717305);

            axisYStripLine2.BackColor = SecuritiesPanel.GetStatusColor('\u0015', 114);

            axisYStripLine2.BorderColor = SecuritiesPanel.GetStatusColor('ş', 312);

            axisYStripLine2.Font = new Font(HedgeModePanel.LookupText(null, typeof(ctlSubviewCharts), 1, 313717295), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);

            axisYStripLine2.ForeColor = SecuritiesPanel.GetStatusColor('ı', 342);

            axisYStripLine2.IntervalOffset = 45D;

            axisYStripLine2.Text = RangeSliderBinder.GetText(680421304, null, 0);

            chartArea.AxisY.StripLines.Add(axisYStripLine1);

            chartArea.AxisY.StripLines.Add(axisYStripLine2);

            chartArea.AxisY.Title = HedgeModePanel.LookupText(null, typeof(PortfolioChartControl.ChartLoadContext), 1, 313717310);

            SetAxisTitleFont(chartArea.AxisY, new Font(HedgeModePanel.LookupText(null, typeof(DoubleComparer), 3, 313717293), 9F, FontStyle.Bold, GraphicsUnit.Point, 0), 702, 647);

            chartArea.AxisY.TitleForeColor = SecuritiesPanel.GetStatusColor('ͳ', 784);

            chartArea.AxisY2.IsLabelAutoFit = false;

            chartArea.AxisY2.IsMarginVisible = false;

            chartArea.AxisY2.LabelStyle.Font = new Font(HedgeModePanel.LookupText(null, typeof(MenuResources), 4, 313717290), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);

            chartArea.AxisY2.LabelStyle.ForeColor = SecuritiesPanel.GetStatusColor('ʦ', 709);

            chartArea.AxisY2.LineColor = SecuritiesPanel.GetStatusColor('ē', 368);

            chartArea.AxisY2.MajorGrid.LineColor = Color.FromArgb(60, 60, 60);

            chartArea.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;

            chartArea.AxisY2.MajorTickMark.LineColor = SecuritiesPanel.GetStatusColor('ȹ', 602);

            thresholdOffStripLine.BackColor = SecuritiesPanel.GetStatusColor('9', 95);

            thresholdOffStripLine.BorderColor = SecuritiesPanel.GetStatusColor('Ė', 368);

            thresholdOffStripLine.Font = new Font(HedgeModePanel.LookupText(null, typeof(SecuritiesPanel.FuturesSelectionState), 5, 313717291), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);

            thresholdOffStripLine.ForeColor = SecuritiesPanel.GetStatusColor('ʝ', 763);

            thresholdOffStripLine.IntervalOffset = 45D;

            thresholdOffStripLine.Text = HedgeModePanel.LookupText(null, typeof(PortfolioChartControl.AxisScaleState), 8, 313717297);

            thresholdStripLine.BackColor = SecuritiesPanel.GetStatusColor('˄', 675);

            thresholdStripLine.BorderColor = SecuritiesPanel.GetStatusColor('Ϯ', 905);

            thresholdStripLine.Font = new Font(HedgeModePanel.LookupText(null, typeof(SecuritiesGridPanel), 0, 313717294), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);

            thresholdStripLine.ForeColor = SecuritiesPanel.GetStatusColor('ɨ', 527);

            thresholdStripLine.IntervalOffset = 55D;

            thresholdStripLine.Text = RangeSliderBinder.GetText(680421308, null, 4);

            chartArea.AxisY2.StripLines.Add(thresholdOffStripLine);

            chartArea.AxisY2.StripLines.Add(thresholdStripLine);

            chartArea.AxisY2.TextOrientation = TextOrientation.Rotated270;

            chartArea.AxisY2.Title = HedgeModePanel.LookupText(null, typeof(ChartAccessHelper), 6, 313717305);

            SetAxisTitleFont(chartArea.AxisY2, new Font(HedgeModePanel.LookupText(null, typeof(SecuritiesPanel.SecurityFilter), 7, 313717289), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0), 919, 942);

            chartArea.AxisY2.TitleForeColor = SecuritiesPanel.GetStatusColor('Ɇ', 549);

            chartArea.BackColor = SecuritiesPanel.GetStatusColor('ɚ', 562);

            chartArea.BackGradientStyle = GradientStyle.TopBottom;

            chartArea.BackSecondaryColor = SecuritiesPanel.GetStatusColor('\u034F', 807);

            chartArea.CursorX.LineColor = SecuritiesPanel.GetStatusColor('G', 36);

            chartArea.Name = HedgeModePanel.LookupText(null, typeof(ChartAccessHelper.ControlTextResources), 5, 313717320);

            chart.ChartAreas.Add(chartArea);

            chart.Dock = DockStyle.Fill;

            chart.Location = new Point(0, 0);

            chart.Name = HedgeModePanel.LookupText(null, typeof(ctlSubviewCharts), 1, 313717337);

            chartSeries.BackGradientStyle = GradientStyle.TopBottom;

            chartSeries.BackSecondaryColor = Color.FromArgb(32, 0, 0, 128);

            chartSeries.BorderColor = Color.FromArgb(128, 255, 255, 255);

            chartSeries.BorderWidth = 2;

            chartSeries.ChartArea = HedgeModePanel.LookupText(null, typeof(DoubleComparer), 1, 313717324);

            chartSeries.ChartType = SeriesChartType.Area;

            chartSeries.Color = Color.FromArgb(32, 0, 192, 255);

            chartSeries.Name = HedgeModePanel.LookupText(null, typeof(PortfolioChartControl.ChartLoadContext), 3, 313717340);

            chartSeries.YAxisType = AxisType.Secondary;

            chart.Series.Add(chartSeries);

            chart.Size = new Size(916, 475);

            chart.TabIndex = 1;

            chart.Text = HedgeModePanel.LookupText(null, typeof(TradeChartPanel), 4, 313717357);

            footerTitle.Alignment = ContentAlignment.BottomLeft;

            footerTitle.DockedToChartArea = HedgeModePanel.LookupText(null, typeof(TradeChartPanel), 5, 313717320);

            footerTitle.Docking = Docking.Bottom;

            footerTitle.Font = new Font(HedgeModePanel.LookupText(null, typeof(IxroLio.Hedging.Properties.Resources), 5, 313717291), 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);

            footerTitle.ForeColor = SecuritiesPanel.GetStatusColor('\u008B', 232);

            footerTitle.Name = RangeSliderBinder.GetText(680421287, null, 2);

            footerTitle.Text = RangeSliderBinder.GetText(680421292, null, 6);

            watermarkTitle.Alignment = ContentAlignment.MiddleLeft;

            watermarkTitle.DockedToChartArea = HedgeModePanel.LookupText(null, typeof(ctlSubviewSettings.DisplayState), 7, 313717322);

            watermarkTitle.Font = new Font(HedgeModePanel.LookupText(null, typeof(GridControlLocator), 1, 313717295), 36F, FontStyle.Bold, GraphicsUnit.Point, 0);

            watermarkTitle.ForeColor = Color.FromArgb(32, 255, 255, 255);

            watermarkTitle.Name = HedgeModePanel.LookupText(null, typeof(ControlHelper.ColumnResourceKey), 8, 313717368);

            watermarkTitle.Text = HedgeModePanel.LookupText(null, typeof(ctlViewHedging), 6, 313717373);

            headerTitle.Font = new Font(HedgeModePanel.LookupText(null, typeof(SecuritiesPanel), 8, 313717286), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);

            headerTitle.ForeColor = SecuritiesPanel.GetStatusColor('ʸ', 731);

            headerTitle.Name = RangeSliderBinder.GetText(680421340, null, 0);

            headerTitle.Text = RangeSliderBinder.GetText(680421313, null, 4);

            chart.Titles.Add(footerTitle);

            chart.Titles.Add(watermarkTitle);

            chart.Titles.Add(headerTitle);

            // bottomPanel
            bottomPanel.BackColor = Color.FromArgb(26, 26, 26);

            bottomPanel.Controls.Add(infoTable);

            bottomPanel.Dock = DockStyle.Bottom;

            bottomPanel.Location = new Point(0, 475);

            bottomPanel.Name = RangeSliderBinder.GetText(680421375, null, 0);

            bottomPanel.Size = new Size(916, 28);

            bottomPanel.TabIndex = 2;

            // infoTable
            infoTable.BackColor = SecuritiesPanel.GetStatusColor('ɯ', 519);

            infoTable.ColumnCount = 10;

            infoTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));

            infoTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));

            infoTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));

            infoTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));

            infoTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));

            infoTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));

            infoTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));

            infoTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));

            infoTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));

            infoTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));

            infoTable.Controls.Add(dateCaptionLabel, 1, 0);

            infoTable.Controls.Add(dateValueLabel, 2, 0);

            infoTable.Controls.Add(priceCaptionLabel, 3, 0);

            infoTable.Controls.Add(priceValueLabel, 4, 0);

            infoTable.Controls.Add(thresholdCaptionLabel, 5, 0);

            infoTable.Controls.Add(thresholdValueLabel, 6, 0);

            infoTable.Controls.Add(thresholdOffCaptionLabel, 7, 0);

            infoTable.Controls.Add(thresholdOffValueLabel, 8, 0);

            infoTable.Dock = DockStyle.Fill;

            infoTable.Location = new Point(0, 0);

            infoTable.Name = HedgeModePanel.LookupText(null, typeof(DoubleComparer), 1, 313717383);

            infoTable.RowCount = 1;

            infoTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            infoTable.Size = new Size(916, 28);

            infoTable.TabIndex = 0;

            // dateCaptionLabel
            dateCaptionLabel.AutoSize = true;

            dateCaptionLabel.Dock = DockStyle.Fill;

            dateCaptionLabel.Location = new Point(23, 0);

            dateCaptionLabel.Name = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel.TradeQueries), 8, 313717381);

            dateCaptionLabel.Size = new Size(103, 28);

            dateCaptionLabel.TabIndex = 0;

            dateCaptionLabel.Text = RangeSliderBinder.GetText(680421371, null, 3);

            dateCaptionLabel.TextAlign = ContentAlignment.MiddleRight;

            // dateValueLabel
            dateValueLabel.AutoSize = true;

            dateValueLabel.Dock = DockStyle.Fill;

            dateValueLabel.Location = new Point(132, 0);

            dateValueLabel.Name = HedgeModePanel.LookupText(null, typeof(TradeChartPanel), 0, 313717392);

            dateValueLabel.Size = new Size(103, 28);

            dateValueLabel.TabIndex = 1;

            dateValueLabel.TextAlign = ContentAlignment.MiddleLeft;

            // priceCaptionLabel
            priceCaptionLabel.AutoSize = true;

            priceCaptionLabel.Dock = DockStyle.Fill;

            priceCaptionLabel.Location = new Point(241, 0);

            priceCaptionLabel.Name = RangeSliderBinder.GetText(680421348, null, 8);

            priceCaptionLabel.Size = new Size(103, 28);

            priceCaptionLabel.TabIndex = 2;

            priceCaptionLabel.Text = HedgeModePanel.LookupText(null, typeof(ctlViewHedging), 0, 313717399);

            priceCaptionLabel.TextAlign = ContentAlignment.MiddleRight;

            // priceValueLabel
            priceValueLabel.AutoSize = true;

            priceValueLabel.Dock = DockStyle.Fill;

            priceValueLabel.Location = new Point(350, 0);

            priceValueLabel.Name = RangeSliderBinder.GetText(680421354, null, 3);

            priceValueLabel.Size = new Size(103, 28);

            priceValueLabel.TabIndex = 3;

            priceValueLabel.TextAlign = ContentAlignment.MiddleLeft;

            // thresholdCaptionLabel
            thresholdCaptionLabel.AutoSize = true;

            thresholdCaptionLabel.Dock = DockStyle.Fill;

            thresholdCaptionLabel.Location = new Point(459, 0);

            thresholdCaptionLabel.Name = HedgeModePanel.LookupText(null, typeof(SecuritiesPanel.FuturesSelectionState), 8, 313717399);

            thresholdCaptionLabel.Size = new Size(103, 28);

            thresholdCaptionLabel.TabIndex = 4;

            thresholdCaptionLabel.Text = RangeSliderBinder.GetText(680421146, null, 8);

            thresholdCaptionLabel.TextAlign = ContentAlignment.MiddleRight;

            // thresholdValueLabel
            thresholdValueLabel.AutoSize = true;

            thresholdValueLabel.Dock = DockStyle.Fill;

            thresholdValueLabel.ForeColor = Color.Lime;

            thresholdValueLabel.Location = new Point(568, 0);

            thresholdValueLabel.Name = RangeSliderBinder.GetText(680421124, null, 1);

            thresholdValueLabel.Size = new Size(103, 28);

            thresholdValueLabel.TabIndex = 5;

            thresholdValueLabel.TextAlign = ContentAlignment.MiddleLeft;

            // thresholdOffCaptionLabel
            thresholdOffCaptionLabel.AutoSize = true;

            thresholdOffCaptionLabel.Dock = DockStyle.Fill;

            thresholdOffCaptionLabel.Location = new Point(677, 0);

            thresholdOffCaptionLabel.Name = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel.TradeQueries), 0, 313717410);

            thresholdOffCaptionLabel.Size = new Size(103, 28);

            thresholdOffCaptionLabel.TabIndex = 6;

            thresholdOffCaptionLabel.Text = RangeSliderBinder.GetText(680421132, null, 2);

            thresholdOffCaptionLabel.TextAlign = ContentAlignment.MiddleRight;

            // thresholdOffValueLabel
            thresholdOffValueLabel.AutoSize = true;

            thresholdOffValueLabel.Dock = DockStyle.Fill;

            thresholdOffValueLabel.ForeColor = Color.Red;

            thresholdOffValueLabel.Location = new Point(786, 0);

            thresholdOffValueLabel.Name = RangeSliderBinder.GetText(680421179, null, 5);

            thresholdOffValueLabel.Size = new Size(103, 28);

            thresholdOffValueLabel.TabIndex = 7;

            thresholdOffValueLabel.TextAlign = ContentAlignment.MiddleLeft;

            // rangeSlider
            rangeSlider.Dock = DockStyle.Bottom;

            rangeSlider.LargeChange = 10D;

            rangeSlider.Location = new Point(0, 503);

            rangeSlider.Maximum = 100D;

            rangeSlider.Minimum = 0D;

            rangeSlider.MinimumSize = new Size(34, 17);

            rangeSlider.Name = RangeSliderBinder.GetText(680421181, null, 6);

            rangeSlider.Range = (NRange1DD)resources.GetObject(HedgeModePanel.LookupText(null, typeof(PortfolioChartControl.TradeSelectors), 8, 313717409));

            rangeSlider.Size = new Size(916, 17);

            rangeSlider.SmallChange = 1D;

            rangeSlider.TabIndex = 0;

            rangeSlider.Text = HedgeModePanel.LookupText(null, typeof(ctlSettingsWizardOrders), 6, 313717428);

            rangeSlider.Value = 0D;

            rangeSlider.RangeChanged += new RangeSliderEventHandler(OnRangeChanged);

            // mainPanel
            mainPanel.CanvasColor = Color.Empty;

            mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;

            mainPanel.Controls.Add(chart);

            mainPanel.Controls.Add(bottomPanel);

            mainPanel.Controls.Add(rangeSlider);

            mainPanel.DisabledBackColor = Color.Empty;

            mainPanel.Dock = DockStyle.Fill;

            mainPanel.Location = new Point(0, 0);

            mainPanel.Name = HedgeModePanel.LookupText(null, typeof(PortfolioChartControl.TradeSelectors), 3, 313717446);

            mainPanel.Size = new Size(916, 520);

            mainPanel.Style.Alignment = StringAlignment.Center;

            mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;

            mainPanel.Style.Border = eBorderType.SingleLine;

            mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;

            mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;

            mainPanel.Style.GradientAngle = 90;

            mainPanel.TabIndex = 3;

            // PriceChartControl
            AutoScaleDimensions = new SizeF(7F, 14F);

            AutoScaleMode = AutoScaleMode.Font;

            Controls.Add(mainPanel);

            Font = new Font(HedgeModePanel.LookupText(null, typeof(SecuritiesGridPanel.PredicateCache), 2, 313717292), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);

            Name = RangeSliderBinder.GetText(680421157, null, 1);

            Size = new Size(916, 520);

            ((ISupportInitialize)chart).EndInit();

            bottomPanel.ResumeLayout(false);

            infoTable.ResumeLayout(false);

            infoTable.PerformLayout();

            mainPanel.ResumeLayout(false);

            ResumeLayout(false);
        }

        /// <summary>
        /// Returns the option's ThresholdOFF value. The two key parameters take no part in the
        /// result, and the same holds for every helper below.
        /// </summary>
        internal static double GetThresholdOff<T0>(T0 option, char key1, short key2) where T0 : Option
        {
            return option.ThresholdOFF;
        }

        /// <summary>
        /// Returns the magnitude of value. OnRangeChanged uses it to detect a flat price window.
        /// </summary>
        internal static double AbsoluteValue(double value, short key1, char key2)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Builds a fully opaque color. Color.FromArgb throws ArgumentException for any component
        /// outside 0-255.
        /// </summary>
        internal static Color MakeColor(int red, int green, int blue, char key1, int key2)
        {
            return Color.FromArgb(red, green, blue);
        }

        internal static void SetAxisTitle<T0, T1>(T0 axis, T1 title, int key1, short key2)
            where T0 : Axis
            where T1 : class
        {
            // The title goes through object to string, so any T1 other than string throws
            // InvalidCastException, while null passes through.
            axis.Title = (string)(object)title;
        }

        internal static DateTime GetFilledDateTime<T0>(T0 trade, char key1, int key2) where T0 : Trade
        {
            return trade.FilledDateTime;
        }

        /// <summary>
        /// Returns null when the security's Trades is not a TradeList.
        /// </summary>
        internal static TradeList GetTrades<T0>(T0 security, char key1, short key2) where T0 : Security
        {
            return security.Trades as TradeList;
        }

        internal static string FormatText<T0, T1, T2, T3>(T2 format, T3 arg0, T0 arg1, T1 arg2, int key1, short key2)
            where T2 : class
        {
            // The placeholders {0}, {1} and {2} receive arg0, arg1 and arg2 in that order,
            // whatever the order of the type parameters.
            return string.Format((string)(object)format, arg0, arg1, arg2);
        }

        internal static double GetFilledQuantity<T0>(T0 trade, char key1, short key2) where T0 : Trade
        {
            return trade.FilledQuantity;
        }

        internal static bool IsVisible<T0>(T0 element, int key1, short key2) where T0 : GridElement
        {
            return element.Visible;
        }

        internal static GridColumnHeader GetColumnHeader<T0>(T0 panel, int key1, char key2) where T0 : GridPanel
        {
            // Returns null when the panel's ColumnHeader is not a GridColumnHeader.
            return panel.ColumnHeader as GridColumnHeader;
        }

        internal static void SetWatermark<T0, T1>(T0 row, T1 text, char key1, int key2)
            where T0 : GridGroupByRow
            where T1 : class
        {
            row.WatermarkText = (string)(object)text;
        }

        internal static UnderlyingFuture CreateUnderlyingFuture<T0>(T0 symbol, char key1, int key2) where T0 : SymbolSelection
        {
            // The created future is cast with as, so any other result comes back as null.
            return UnderlyingFuture.CreateFuture(symbol) as UnderlyingFuture;
        }

        internal static void SetSelectedIndex<T0>(T0 list, int index, short key1, short key2) where T0 : ListControl
        {
            // Setting SelectedIndex to -1 clears the selection. Other indexes outside the item
            // range throw.
            list.SelectedIndex = index;
        }

        internal static void SetChecked<T0>(T0 item, bool value, int key1, int key2) where T0 : ToolStripMenuItem
        {
            item.Checked = value;
        }

        internal static void SetColorScheme<T0>(T0 panel, eDotNetBarStyle style, char key1, short key2) where T0 : PanelEx
        {
            panel.ColorSchemeStyle = style;
        }

        internal static int GetWidth<T0>(T0 control, short key1, int key2) where T0 : Control
        {
            return control.Width;
        }

        internal static Color GetSelectionColor<T0>(T0 box, char key1, int key2) where T0 : RichTextBox
        {
            return box.SelectionBackColor;
        }

        internal static void SetScrollBars<T0>(T0 box, RichTextBoxScrollBars scrollBars, short key1, int key2) where T0 : RichTextBox
        {
            box.ScrollBars = scrollBars;
        }

        internal static string FormatPair<T0, T1, T2>(T1 format, T0 arg0, T2 arg1, short key1, short key2)
            where T1 : class
        {
            // The format is cast to string the same way as in FormatText, with {0} taking arg0 and
            // {1} taking arg1.
            return string.Format((string)(object)format, arg0, arg1);
        }

        internal static bool DatesDiffer(DateTime first, DateTime second, char key1, char key2)
        {
            // DateTime inequality compares ticks only, so two values with the same ticks but a
            // different Kind count as equal.
            return first != second;
        }
    }
}
