/*
 * Prints the control's chart on one landscape page. A print dialog lets the user pick a printer,
 * then the page handler draws a centered title and timestamp and renders the chart into the margin
 * area that is left.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl
    {
        public void PrintGammaExposure()
        {
            using (var document = new PrintDocument())
            {
                document.DefaultPageSettings.Landscape = true;
                // Print raises PrintPage for each page, and DrawPrintPage never sets HasMorePages,
                // so only one page is printed.
                document.PrintPage += DrawPrintPage;

                using (var dialog = new PrintDialog())
                {
                    dialog.Document = document;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        dialog.Document.Print();
                    }
                }
            }
        }

        protected void DrawPrintPage(object sender, PrintPageEventArgs e)
        {
            int currentYPos = 0;

            using (var titleFont = new Font("Arial", 12, FontStyle.Bold))
            {
                // This title is used when no strategy is set or the strategy's name is empty.
                var textToDraw = IxroLio.GammaExposure.Resources.CtlViewGammaExposure.ActiveDateTime + ": " + DateTime.Now.ToString();

                if (strategy != null && !string.IsNullOrEmpty(strategy.Name))
                {
                    textToDraw = strategy.Name;
                }

                var headerSize = e.Graphics.MeasureString(textToDraw, titleFont);
                e.Graphics.DrawString(textToDraw,
                    titleFont,
                    Brushes.Black,
                    e.MarginBounds.Left + (e.MarginBounds.Width - headerSize.Width) / 2,
                    e.MarginBounds.Top);

                // Reserves one and a half title heights; for example, a 20-unit title moves the
                // offset down by 30.
                currentYPos += (int)(headerSize.Height * 1.5);

                using (var dateTimeFont = new Font("Arial", 9, FontStyle.Regular))
                {
                    var dateText = DateTime.Now.ToString();
                    var dateSize = e.Graphics.MeasureString(dateText, dateTimeFont);

                    e.Graphics.DrawString(dateText,
                        dateTimeFont,
                        Brushes.Black,
                        e.MarginBounds.Left + (e.MarginBounds.Width - dateSize.Width) / 2,
                        e.MarginBounds.Top + currentYPos);

                    currentYPos += (int)(dateSize.Height * 1.5);
                }
            }

            // The chart gets the margin area minus the header band, so it starts below the date
            // line.
            var bounds = e.MarginBounds;
            bounds.Y = bounds.Y + currentYPos;
            bounds.Height = bounds.Height - currentYPos;

            // Margin bounds are in hundredths of an inch, so switching to pixels rescales them by
            // DPI/100; for example, an X of 100 at 600 DPI becomes 600.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                bounds.X = (int)(bounds.X * (e.Graphics.DpiX / 100.0f));
                bounds.Y = (int)(bounds.Y * (e.Graphics.DpiY / 100.0f));
                bounds.Width = (int)(bounds.Width * (e.Graphics.DpiX / 100.0f));
                bounds.Height = (int)(bounds.Height * (e.Graphics.DpiY / 100.0f));
            }

            // The bounds now use the same unit the graphics object paints in.
            chart.Printing.PrintPaint(e.Graphics, bounds);
        }
    }
}
