/*
 * Prints the distribution chart on a landscape page under a title and a timestamp. PrintChart
 * attaches Pd_PrintPage to a PrintDocument, shows the printer dialog and prints only if the user
 * confirms. Pd_PrintPage draws the two centred header lines, keeping a running offset y of the
 * height they use. It then moves the chart area down by that offset and passes it to the chart's
 * print painter. HasMorePages is never set, so the output is a single page.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI.Paint;
using beeUI.UI;
using IxroLio.OpenInterest.Configuration;
using IxroLio.OpenInterest.Configuration.UI;
using IxroLio.OpenInterest.Configuration.UI.Settings;
using IxroLio.OpenInterest.Views;
using IxroLio.UI;
using Nevron.Chart;


namespace IxroLio.OpenInterest.Charts
{
    public partial class CtlDistribution : AbstractPartControl
    {
        #region Event Handlers

        /// <summary>
        /// Prints out the chart.
        /// </summary>
        public void PrintChart()
        {
            using (PrintDocument pd = new PrintDocument())
            {
                pd.DefaultPageSettings.Landscape = true;
                // The handler must be attached before Print is called, because the page content is
                // drawn only inside it.
                pd.PrintPage += Pd_PrintPage;

                using (PrintDialog pdialog = new PrintDialog())
                {
                    pdialog.Document = pd;
                    if (pdialog.ShowDialog() == DialogResult.OK)
                    {
                        pdialog.Document.Print();
                    }
                }
            }
        }

        /// <summary>
        /// Handle the PrintPage event to print out the chart.
        /// </summary>
        protected void Pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            int y = 0;

                using (var font = new Font(Resources.Resources.CtlDistribution_pd_PrintPage_Microsoft_Sans_Serif, 12,
                    FontStyle.Bold))
                {
                    // Fallback title when strategy is null or has an empty name: fixed text
                    // followed by the current time.
                    var strategyText = "strategy-name-not-set" +
                        DateTime.Now.ToString(Resources.Resources.CtlDistribution_pd_PrintPage_TitleDateFormat);
                    if (strategy != null && !string.IsNullOrEmpty(strategy.Name))
                    {
                        strategyText = strategy.Name;
                    }
                    var strategyName = strategyText;
                    // Centring uses x = (page width − text width) / 2; for example, a width of
                    // 1100 and text of 300 gives x = 400. The header starts at PageBounds.Top,
                    // which ignores the margins.
                    var size = e.Graphics.MeasureString(strategyName, font);
                    e.Graphics.DrawString(strategyName, font, Brushes.DarkGreen,
                        (e.PageBounds.Width - size.Width)/2, e.PageBounds.Top);
                    // Advancing by 1.5 line heights leaves a gap below the title, and the cast
                    // truncates the result to whole units.
                    y += (int) (size.Height*1.5);
                }

            using (var font = new Font(Resources.Resources.CtlDistribution_pd_PrintPage_Microsoft_Sans_Serif, 9, FontStyle.Regular))
            {
                var timeStamp = DateTime.Now.ToString(Resources.Resources.CtlDistribution_pd_PrintPage_TimeStampFormat);
                var size = e.Graphics.MeasureString(timeStamp, font);
                e.Graphics.DrawString(timeStamp, font, Brushes.Gray,
                    (e.PageBounds.Width - size.Width)/2, e.PageBounds.Top + y);
                y += (int)(size.Height * 1.5);
            }

            var rectangle = e.MarginBounds;
            // The offset is added to the margin top rather than the page top, so the chart also
            // gets a gap the size of the top margin.
            rectangle.Y = rectangle.Y + y;
            rectangle.Height = rectangle.Height - y;

            // The header has already been drawn in the default unit, hundredths of an inch. Only
            // the chart rectangle is converted to pixels by multiplying by dpi/100, so an X of 100
            // at 600 dpi becomes 600.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                rectangle.X = (int) (rectangle.X*(e.Graphics.DpiX/100));
                rectangle.Y = (int) (rectangle.Y*(e.Graphics.DpiY/100));
                rectangle.Width = (int) (rectangle.Width*(e.Graphics.DpiX/100));
                rectangle.Height = (int) (rectangle.Height*(e.Graphics.DpiY/100));
            }

            chartGex.Printing.PrintPaint(e.Graphics, rectangle);

        }

        #endregion Event Handlers
    }
}
