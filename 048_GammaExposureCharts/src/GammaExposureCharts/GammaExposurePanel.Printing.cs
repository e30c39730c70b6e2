/*
 * Prints the exposure chart and handles panning of the strike range and chart focus for the panel.
 * ShowPrintDialog prepares a landscape document whose PrintPage handler draws a centered title and
 * timestamp, then gives the rest of the margin area to the chart's own print painter. While
 * dragging, mouse movement over the inner plot area becomes a shift of the strike range slider
 * through ApplyRangeSelection; otherwise the handler only records the cursor and signals the ready
 * event. RestoreFocusOnLoad records the previously focused control and moves focus to the chart.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using zalneBex;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposurePanel : AbstractPartControl
    {
        #region Methods
        public void ShowPrintDialog()
        {
            using (PrintDocument document = new PrintDocument())
            {
                document.DefaultPageSettings.Landscape = true;

                document.PrintPage += new PrintPageEventHandler(PrintPage);

                using (PrintDialog dialog = new PrintDialog())
                {
                    dialog.Document = document;

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        dialog.Document.Print();
                    }
                }
            }
        }

        void PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle pageBounds = e.MarginBounds;
            int top = 0;

            using (Font font = new Font("Calibri", 12, FontStyle.Bold))
            {
                // The title defaults to a literal plus the short date and is replaced by the
                // strategy's expiry when one is set.
                string symbol = "Lol " + DateTime.Now.ToString("d");
                if (strategy != null && !string.IsNullOrEmpty(strategy.TradingClassExpiry))
                    symbol = strategy.TradingClassExpiry;

                SizeF stringSize = e.Graphics.MeasureString(symbol, font);

                e.Graphics.DrawString(symbol, font, Brushes.Black,
                    e.MarginBounds.Left + (e.MarginBounds.Width - stringSize.Width) / 2,
                    e.MarginBounds.Top);

                // Each header line advances by one and a half times its measured height, leaving a
                // gap below it.
                top += (int)(stringSize.Height * 1.5);
            }

            using (Font font = new Font("Calibri", 9))
            {
                // An empty format string gives the general date and time pattern.
                string text = DateTime.Now.ToString("");

                SizeF stringSize = e.Graphics.MeasureString(text, font);

                e.Graphics.DrawString(text, font, Brushes.Black,
                    e.MarginBounds.Left + (e.MarginBounds.Width - stringSize.Width) / 2,
                    e.MarginBounds.Top + top);

                top += (int)(stringSize.Height * 1.5);
            }

            // The chart area starts below the header, so the header height is taken from the top
            // of the bounds.
            pageBounds.Y += top;
            pageBounds.Height -= top;

            // Margin bounds are in hundredths of an inch, so switching to pixels scales them by
            // dpi/100; for example, 100 units at 600 dpi become 600 pixels.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;

                pageBounds.X = (int)(pageBounds.X * (e.Graphics.DpiX / 100));
                pageBounds.Y = (int)(pageBounds.Y * (e.Graphics.DpiY / 100));
                pageBounds.Width = (int)(pageBounds.Width * (e.Graphics.DpiX / 100));
                pageBounds.Height = (int)(pageBounds.Height * (e.Graphics.DpiY / 100));
            }

            data.ExposureChart.Printing.PrintPaint(e.Graphics, pageBounds);
        }

        private void ApplyRangeSelection(int begin, int end, bool isStep = true)
        {
            // A pan moves both ends together, so its shift is limited to keep the span intact.
            if (begin == end)
                begin = end = (int)Math.Round(Math.Max(Math.Min(begin, ((NRangeSlider)data.StrikeSlider).Maximum - ((NRangeSlider)data.StrikeSlider).Range.End), ((NRangeSlider)data.StrikeSlider).Minimum - ((NRangeSlider)data.StrikeSlider).Range.Begin));

            // Each end is clamped to the slider limits on its own, which can narrow the span when
            // begin and end differ.
            var beginOld = (int)Math.Round(Math.Max(
                ((NRangeSlider)data.StrikeSlider).Range.Begin + begin,
                ((NRangeSlider)data.StrikeSlider).Minimum));
            var endOld = (int)Math.Round(Math.Min(
                ((NRangeSlider)data.StrikeSlider).Range.End + end,
                ((NRangeSlider)data.StrikeSlider).Maximum));

            // An empty or inverted result is ignored.
            if (endOld <= beginOld)
                return;

            // An unchanged range is not reassigned, which avoids needless slider updates.
            if (Math.Abs(((NRangeSlider)data.StrikeSlider).Range.Begin - beginOld) < double.Epsilon &&
                Math.Abs(((NRangeSlider)data.StrikeSlider).Range.End - endOld) < double.Epsilon)
                return;

            ((NRangeSlider)data.StrikeSlider).Range = new NRange1DD(beginOld, endOld);

            // Step updates leave redrawing to the caller; drag updates refresh the chart at once.
            if (!isStep)
                data.ExposureChart.Refresh();
        }

        private void OnChartMouseMove(object sender, MouseEventArgs e)
        {
            // While the user is not dragging, only the cursor position is tracked and the ready
            // event is set.
            if (!isDragging)
            {
                cursorIndex = e.X;

                if (data.ReadyEvent == null)
                    return;

                data.ReadyEvent.Set();

                return;
            }

            Axis axis = data.ExposureChart.ChartAreas[0].AxisX;

            // If neither axis limit is set yet, there is no scale to pan against.
            if (double.IsNaN(axis.Minimum) && double.IsNaN(axis.Maximum))
                return;

            int xPos = e.X;

            ChartArea area = data.ExposureChart.ChartAreas[0];
            // Chart positions are percentages: the area is a share of the client width and the
            // inner plot a share of the area. With an 800 px client, a 100% area, and an inner
            // plot at 10% with 80% width, the plot runs from 80 to 720 px.
            float areaWidth = area.Position.Width * data.ExposureChart.ClientSize.Width / 100f;
            float x1 = area.InnerPlotPosition.X * areaWidth / 100f;
            float plotWidth = area.InnerPlotPosition.Width * areaWidth / 100f;
            float x2 = x1 + plotWidth;

            if ((data.SelectedIndex < x1) || (data.SelectedIndex > x2))
                return;

            if ((xPos < x1) || (xPos > x2))
                return;

            // Dragging 64 px right on a 640 px plot gives 0.1, so a span of 20 yields b = 2 and
            // the range moves 2 down.
            double ratio = Math.Min((double)(xPos - data.SelectedIndex) / plotWidth, 1d);

            int b = (int)Math.Round((((NRangeSlider)data.StrikeSlider).Range.End -
                ((NRangeSlider)data.StrikeSlider).Range.Begin) * ratio);

            if (b == 0)
                return;

            ApplyRangeSelection(-b, -b, false);

            // Moving the anchor to the current position makes the next move apply only the new
            // travel.
            data.SelectedIndex = xPos;
        }

        private void RestoreFocusOnLoad(object sender, EventArgs e)
        {
            IntPtr handle = IntPtr.Zero;
            
            try
            {
                // The stored host is cleared first, so it stays null when the form is inactive or
                // an error occurs.
                data.HostControl = null;

                if (Form.ActiveForm != this.FindForm())
                    return;

                // GetFocus returns the native handle of the focused window, which is mapped back
                // to a control when it has one.
                handle = GetFocus();

                if (handle != IntPtr.Zero)
                    data.HostControl = Control.FromHandle(handle);

                data.ExposureChart.Focus();
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so loading continues.
                Logger.Iceberg.Error(ex);
            }
        }
        #endregion
    }
}
