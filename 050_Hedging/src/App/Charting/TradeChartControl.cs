/*
 * Plots one data point per trade of the active security, leaving out manual trades and
 * zero-quantity trades, in timestamp order, with the Y value from each trade's LegDelta and a
 * tooltip carrying the running total. INT_FullRedraw rebuilds the series and then resizes the
 * range slider. The slider's RangeChanged handler narrows the X axis to the chosen points and
 * calls ResetRange to fit the secondary Y axis to them. The mouse wheel shrinks or widens the
 * slider range, and mouse enter and leave lend keyboard focus to the chart so wheel events reach
 * it. m_PartControlSettings holds the security, series, colours and rescale flag that all of these
 * share.
 */
using galdaLio;
using IxroLio.UI;
using DevComponents.DotNetBar;
using calneVo;
using zalneBex;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;


namespace App.Charting
{
    internal sealed partial class TradeChartControl : AbstractPartControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Control that had keyboard focus when the mouse entered the chart; chart1_MouseLeave
        /// gives focus back to it.
        /// </summary>
        private Control m_targetControl;
        private EventBinder.ChartState m_PartControlSettings;

        /// <summary>
        /// Win32 call returning the handle of the window that has keyboard focus on the calling
        /// thread, or zero if none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        #region Paramètres
        [ System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [ System.ComponentModel.Browsable(false)]
        public Security ActiveSecurity
        {
            get { return m_PartControlSettings.Security;  }
            set
            {
                m_PartControlSettings.Security = value;
                // The setter does not draw; it only marks that the next refresh must rebuild the
                // whole series.
                m_fullRedrawRequired = true;
            }
        }
        #endregion

        public TradeChartControl()
        {
            // Set so that the first full redraw moves the slider window to the newest points;
            // INT_FullRedraw clears it afterwards.
            m_PartControlSettings.RescaleAbsoluteAxis = true;

            m_PartControlSettings.ColorPositive = Color.FromArgb(0x45, 0xDE, 0x45);
            m_PartControlSettings.ColorNegative = Color.FromArgb(0xDE, 0x45, 0x45);

            InitializeComponent();

            ChartHelpers.PrepareChart(chart1);
            // The slider spans 0..1 until INT_FullRedraw resizes it to the number of points.
            IxroLio.Hedging.Properties.Resources.PrepareSlider(sliderRange);

            // This is the designer's single series, which is bound to the secondary Y axis that
            // ResetRange scales.
            m_PartControlSettings.Series = chart1.Series[0];

            sliderRange.Minimum = 0;
            sliderRange.Maximum = 1;
            sliderRange.Range = new NRange1DD(0, 1);

            chart1.MouseEnter        += new EventHandler(chart1_MouseEnter);
            chart1.MouseLeave        += new EventHandler(chart1_MouseLeave);
            chart1.MouseWheel        += new MouseEventHandler(chart1_MouseWheel);

            // A canvas red channel above 127 counts as a light theme and gets darker text and bar
            // colours, so a canvas of R=240 gives grey (64,64,64) text and dark green (10,128,10)
            // for positive bars.
            int canvasLevel = StyleManager.MetroColorGeneratorParameters.CanvasColor.R;
            var col = canvasLevel > 127 ? Color.FromArgb(64, 64, 64) : Color.FromArgb(196, 196, 196);
            var bg  = canvasLevel > 127 ? Color.FromArgb(64, 64, 64) : Color.FromArgb(255, 255, 255);
            m_PartControlSettings.ColorPositive = canvasLevel > 127 ? Color.FromArgb(10, 128, 10) : Color.FromArgb(0x45, 0xDE, 0x45);
            m_PartControlSettings.ColorNegative = canvasLevel > 127 ? Color.FromArgb(128, 10, 10) : Color.FromArgb(0xDE, 0x45, 0x45);

            chart1.BackColor          = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            chart1.BackSecondaryColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;

            foreach( var x in chart1.Titles)           if ( x != null)   (x as Title)                    .ForeColor = col;
            (chart1.Titles[1] as Title)                                  .ForeColor = Color.FromArgb(canvasLevel > 127 ? 64 : 32, col);
            foreach( var x in chart1.ChartAreas[0].Axes)
            {
                if ( x == null) continue;
                x.LineColor               = col;
                x.LabelStyle.ForeColor    = col;
                x.TitleForeColor          = col;
                x.MajorTickMark.LineColor = col;
                x.MajorGrid.LineColor     = bg;
            }
            foreach( var x in chart1.Legends)              if ( x != null) (x as Legend)                   .ForeColor = col;
            foreach( var x in chart1.Legends)              if ( x != null) (x as Legend)                   .TitleForeColor = col;
            foreach( var x in chart1.Series)               if ( x != null) (x as Series)                   .BorderColor = col;
            foreach( var x in chart1.Series)               if ( x != null) (x as Series)                   .LabelForeColor = col;
            chart1.ChartAreas[0].AxisY2.StripLines[0].BorderColor = col;
            chart1.ChartAreas[0].AxisY2.StripLines[0].BackColor   = col;
            chart1.ChartAreas[0].AxisY2.StripLines[0].ForeColor   = col;

        }

        #region Functions

        protected override void INT_AutoSize()
        {
            // Auto-sizing is switched off each time the base class asks for it.
            m_autoSize = false;
        }
        protected override void INT_Redraw()
        {
        }

        protected override void INT_FullRedraw()
        {
            // With no security the watermark symbol is cleared and the existing points stay.
            if (ActiveSecurity == null)
            {
                chart1.Titles[1].Text = string.Empty;
                return;
            }

            if (ActiveSecurity.Context == null || ActiveSecurity.Context.Trades == null)
                return;

            // Sorting by timestamp makes the point index follow time order, and the slider and
            // axis ranges work on that index.
            var trades = ActiveSecurity.Context.Trades.Where(trade => { return (trade.OrderSource != OrderSource.MANUAL) && (trade.Quantity != 0); }).OrderBy(t => t.Timestamp).ToList();

            Series s = m_PartControlSettings.Series;
            try
            {
                // Points.ResumeUpdates is in the finally block, so the early returns below still
                // resume updates and still resize the slider.
                s.Points.SuspendUpdates();
                s.Points.Clear();

                s.LegendText = ActiveSecurity.Symbol;

                { var t = chart1.Titles[1]; t.Text = ActiveSecurity.Symbol; }

                if (trades == null)
                    return;

                if (trades.Count < 1)
                    return;

                double price = 0;

                foreach (Trade t in trades)
                {
                    if (t == null)
                        continue;

                    Double delta = t.LegDelta();

                    // Trades whose delta is zero add no point, so point indexes can differ from
                    // trade positions.
                    if (Math.Abs(delta) < Double.Epsilon)
                        continue;

                    // Running sum of deltas shown in brackets in the tooltip: deltas 5 then -2
                    // give "…: 5 (5)" then "…: -2 (3)".
                    price += delta;

                    // AddY gives the point its index as X; the timestamp shows only as the axis
                    // label.
                    int idx = s.Points.AddY(delta);
                    var dp = s.Points[idx] as DataPoint;
                    if (dp == null)
                        continue;

                    dp.AxisLabel = t.Timestamp.ToString("g");

                    if (delta > 0)
                    {
                        dp.BorderColor = m_PartControlSettings.ColorPositive;
                        // The fill is the same colour at alpha 192, drawn under an opaque border.
                        dp.Color       = Color.FromArgb(192, m_PartControlSettings.ColorPositive);
                    }
                    else
                    {
                        dp.BorderColor = m_PartControlSettings.ColorNegative;
                        dp.Color       = Color.FromArgb(192, m_PartControlSettings.ColorNegative);
                    }

                    // chart1_MouseMove reads this Tag as the tooltip text.
                    dp.Tag = string.Format("{0}: {1} ({2})", dp.AxisLabel, delta, price);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Exception(ex);
            }
            finally
            {
                s.Points.ResumeUpdates();

                if (s.Points.Count < 1)
                    chart1.Titles[1].Text = string.Empty;

                // Read before Maximum changes, so a window that touched the right edge stays
                // pinned there as points are added.
                bool atEnd = Math.Abs(sliderRange.Range.End - sliderRange.Maximum) < Double.Epsilon;

                sliderRange.Minimum = -1;
                // With 30 points the slider spans -1..31, and the first rescale below picks the
                // window 11..31.
                sliderRange.Maximum = s.Points.Count + 1;

                if (m_PartControlSettings.RescaleAbsoluteAxis)
                {
                    double start = sliderRange.Maximum - 20;
                    if (start < sliderRange.Minimum)
                        start = sliderRange.Minimum;
                    sliderRange.Range = new NRange1DD(start, sliderRange.Maximum);
                }
                else if (atEnd)
                {
                    sliderRange.Range = new NRange1DD(sliderRange.Range.Begin, sliderRange.Maximum);
                }

                // Set true only in the constructor, so only the first full redraw moves the window
                // to the newest points.
                m_PartControlSettings.RescaleAbsoluteAxis = false;
            }
        }

        private void sliderRange_RangeChanged(object sender, RangeSliderEventArgs e)
        {
            Series s = m_PartControlSettings.Series;

            if (s.Points.Count < 1)
                return;

            // The casts truncate, and start is clamped to zero: a range of -1..31 becomes points
            // 0..31.
            int start = (int)sliderRange.Range.Begin;
            int end   = (int)sliderRange.Range.End;

            if (start < 0)
                start = 0;
            if (start >= end)
                return;

            ResetRange(start, end);

            // The axis change goes through BeginInvoke, so it runs from the message queue after
            // this handler returns.
            BeginInvoke(new MethodInvoker(() =>
            {
                chart1.ChartAreas[0].AxisX.Minimum = start;
                chart1.ChartAreas[0].AxisX.Maximum = end;
            }));
        }

        private void ResetRange(int pos, int end)
        {
            Series s = m_PartControlSettings.Series;

            if (s.Points.Count < 1)
                return;

            if (pos >= end)
                return;

            // end is clamped to the last point: with 30 points, an end of 31 gives 29.
            int last  = end >= s.Points.Count - 1 ? s.Points.Count - 1 : end;
            int first = pos < 0 ? 0 : pos;

            double min = double.PositiveInfinity;
            double max = double.NegativeInfinity;

            for (int i = first; i <= last; i++)
            {
                var dp = s.Points[i];
                if (dp == null || dp.YValues == null || dp.YValues.Length < 1 || dp.IsEmpty)
                    continue;

                double y = dp.YValues[0];
                if (y < min)
                    min = y;
                if (y > max)
                    max = y;
            }

            // NaN lets the chart scale the axis automatically; this is used when no point has a
            // value or every value is the same.
            if (double.IsInfinity(min) || double.IsInfinity(max) || !(Math.Abs(max - min) > double.Epsilon))
            {
                min = double.NaN;
                max = double.NaN;
            }
            else
            {
                double extent = Math.Max(Math.Abs(min), Math.Abs(max));

                // Mixed signs give an axis balanced around zero. When one bound is exactly zero,
                // Math.Sign gives 0, so min -0 and max 7 become 0 and NiceNumber(7).
                if (Math.Sign(min) != Math.Sign(max))
                {
                    min = Math.Sign(min) * calneVo.Extensions.NiceNumber(extent);
                    max = Math.Sign(max) * calneVo.Extensions.NiceNumber(extent);
                }
                else
                {
                    // All-positive values start the axis at zero, and all-negative values end it
                    // at zero.
                    if (min > double.Epsilon)
                    {
                        min = 0;
                        max = Math.Sign(max) * calneVo.Extensions.NiceNumber(extent);
                    }
                    if (max < double.Epsilon)
                    {
                        min = Math.Sign(min) * calneVo.Extensions.NiceNumber(extent);
                        max = 0;
                    }
                }
            }

            // The label format follows the larger magnitude of the two bounds.
            string format = calneVo.Extensions.ScaleString(Math.Max(Math.Abs(min), Math.Abs(max)), "N2");

            BeginInvoke(new MethodInvoker(() =>
            {
                if (Math.Abs(min - max) < double.Epsilon)
                {
                    min = double.NaN;
                    max = double.NaN;
                }
                chart1.ChartAreas[0].AxisY2.Minimum = min;
                chart1.ChartAreas[0].AxisY2.Maximum = max;
                chart1.ChartAreas[0].AxisY2.LabelStyle.Format = format;
            }));
        }

        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            // Any exception from hit testing or point lookup is swallowed, so moving the mouse
            // never raises one.
            try
            {
                var chart = sender as Chart;
                var htr = chart.HitTest(e.X, e.Y);

                if (htr == null || htr.ChartElementType != ChartElementType.DataPoint)
                {
                    toolTip.SetToolTip(chart, string.Empty);
                    toolTip.Active = false;
                    return;
                }

                var dp = htr.Series.Points[htr.PointIndex] as DataPoint;

                if (dp == null || dp.Tag == null)
                {
                    toolTip.SetToolTip(chart, string.Empty);
                    toolTip.Active = false;
                    return;
                }

                string toolTipT = dp.Tag.ToString();

                // SetToolTip is called only when the text changes, not on every mouse move over
                // the same point.
                if (toolTipT != toolTip.GetToolTip(chart))
                {
                    toolTip.SetToolTip(chart, toolTipT);
                    toolTip.Active = true;
                }
            }
            catch { }
        }

        private void chart1_MouseEnter(object sender, EventArgs e)
        {
            m_targetControl = null;

            // Focus is taken only when this control's form is the active form, so moving the mouse
            // over an inactive window takes no focus.
            if (Form.ActiveForm != FindForm())
                return;

            IntPtr focused = GetFocus();

            if (focused != IntPtr.Zero)
                m_targetControl = Control.FromHandle(focused);

            // Windows Forms sends wheel events to the focused control, so the chart must hold
            // focus for chart1_MouseWheel to run.
            chart1.Focus();
        }

        private void chart1_MouseLeave(object sender, EventArgs e)
        {
            if (m_targetControl != null)
                m_targetControl.Focus();
        }

        private void chart1_MouseWheel(object sender, MouseEventArgs e)
        {
            // 120 is one wheel notch. Two notches up (Delta 240) turn the range 10..30 into
            // 12..28; scrolling down widens it, within the slider's bounds.
            int x = e.Delta / 120;
            int start = (int)sliderRange.Range.Begin;
            int end   = (int)sliderRange.Range.End;

            end -= x;
            start += x;

            if (end > sliderRange.Maximum)
                end = (int)sliderRange.Maximum;

            if (start < sliderRange.Minimum)
                start = (int)sliderRange.Minimum;

            // A change that would make the range empty or reversed is ignored, so zooming in stops
            // at a one-point window.
            if (start >= end)
                return;

            sliderRange.Range = new NRange1DD(start, end);
        }
        #endregion
    }
}
