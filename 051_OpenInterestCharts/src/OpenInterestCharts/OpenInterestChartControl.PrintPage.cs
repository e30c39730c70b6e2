/*
 * Prints the chart with a centred title and a centred date line at the top of the margin area. A
 * running offset tracks the vertical space the text uses, so the chart area starts below it. The
 * chart is then drawn into that area in pixels.
 */
using IxroLio.OpenInterest.Resources;
using IxroLio.UI;
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestChartControl : AbstractPartControl
    {
        protected void PrintPage(object sender, PrintPageEventArgs e)
        {
            int offset = 0;
            using (Font titleFont = new Font(CtlTradingClassExpiry.DecodeResourceString(1116787342, null, 3), 12f, FontStyle.Bold))
            {
                string title = CtlTradingClassExpiry.DecodeResourceString(1116787410, null, 0)
                    + DateTime.Now.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787360, null, 8));
                // A non-empty strategy name replaces the default title built from the current
                // time.
                if (strategy != null && !string.IsNullOrEmpty(strategy.Name))
                {
                    title = strategy.Name;
                }

                SizeF size = e.Graphics.MeasureString(title, titleFont);
                Rectangle bounds = e.MarginBounds;
                // Centres horizontally: with X 100, width 650 and text width 250, drawing starts
                // at 300.
                e.Graphics.DrawString(title, titleFont, Brushes.Black, bounds.X + (bounds.Width - size.Width) / 2f, bounds.Y);
                // Adds half a line of gap, so a 20-unit-high title advances offset by 30.
                offset += (int)(size.Height * 1.5);

                using (Font dateFont = new Font(CtlTradingClassExpiry.DecodeResourceString(1116787341, null, 0), 9f, FontStyle.Regular))
                {
                    string date = DateTime.Now.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787330, null, 6));
                    size = e.Graphics.MeasureString(date, dateFont);
                    bounds = e.MarginBounds;
                    e.Graphics.DrawString(date, dateFont, Brushes.Black, bounds.X + (bounds.Width - size.Width) / 2f, bounds.Y + offset);
                    offset += (int)(size.Height * 1.5);
                }
            }

            Rectangle area = e.MarginBounds;
            area.Y += offset;
            area.Height -= offset;
            // MarginBounds are in hundredths of an inch, so if the page is not already in pixels
            // the area is scaled by DPI/100. At 600 DPI, an X of 100 becomes 600 pixels.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                area.X = (int)(area.X * (e.Graphics.DpiX / 100f));
                area.Y = (int)(area.Y * (e.Graphics.DpiY / 100f));
                area.Width = (int)(area.Width * (e.Graphics.DpiX / 100f));
                area.Height = (int)(area.Height * (e.Graphics.DpiY / 100f));
            }

            chartView.ChartView.Printing.PrintPaint(e.Graphics, area);
        }
    }
}
