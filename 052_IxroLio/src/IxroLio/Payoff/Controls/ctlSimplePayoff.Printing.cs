/*
 * Prints the payoff chart on a landscape page. PrintPayoff builds a PrintDocument, shows the print
 * dialog, prints only when the user confirms, and disposes the document in every case. Each page
 * is drawn by Pd_PrintPage: a centred header with the strategy name (or the current time), a
 * centred time line, and then the chart's own print painter in the margin area that remains.
 * SetPreview separately shows, hides and sets two of the chart's titles.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using IxroLio.UI;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        /// <summary>
        /// Cancelling the dialog returns without printing, and the finally block still disposes the
        /// document.
        /// </summary>
        public void PrintPayoff()
        {
            var pd = new PrintDocument();
            try
            {
                // This is set before the dialog opens, so it becomes the default page setting the
                // user sees.
                pd.DefaultPageSettings.Landscape = true;
                pd.PrintPage += Pd_PrintPage;
                using (var dialog = new PrintDialog
                {
                    Document = pd
                })
                {
                    var action = dialog.ShowDialog();
                    if (action != DialogResult.OK)
                        return;

                    dialog.Document.Print();
                }
            }
            finally
            {
                if (pd != null)
                    pd.Dispose();
            }
        }

        /// <summary>
        /// The header and then the time line each add 1.5 times their measured height to
        /// topPadding, so the chart starts below both.
        /// </summary>
        protected void Pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            var topPadding = 0;
            using (var font = new Font("Segoe UI", 12, FontStyle.Bold))
            {
                var header = "" + DateTime.Now.ToString("");
                if (strategy != null && !string.IsNullOrEmpty(strategy.Name))
                {
                    header = strategy.Name;
                }

                var headerSize = e.Graphics.MeasureString(header, font);
                e.Graphics.DrawString(header, font, Brushes.Black,
                    e.MarginBounds.Left + (e.MarginBounds.Width - headerSize.Width) / 2,
                    e.MarginBounds.Left);

                // For example, a measured height of 20 adds 30 to topPadding.
                topPadding += (int)(headerSize.Height * 1.5);
            }

            using (var subIntestation = new Font("Segoe UI", 9, FontStyle.Regular))
            {
                var subFooter = DateTime.Now.ToString("");
                var subFooterSize = e.Graphics.MeasureString(subFooter, subIntestation);
                e.Graphics.DrawString(subFooter, subIntestation, Brushes.Black,
                    e.MarginBounds.Left + (e.MarginBounds.Width - subFooterSize.Width) / 2,
                    e.MarginBounds.Left + topPadding);

                topPadding += (int)(subFooterSize.Height * 1.5);
            }

            // Rectangle is a struct, so shrinking this copy leaves e.MarginBounds unchanged.
            var layout = e.MarginBounds;
            layout.Y = layout.Y + topPadding;
            layout.Height = layout.Height - topPadding;
            // Margin bounds are in hundredths of an inch, so switching to pixels scales them by
            // DPI/100. For example, X = 100 at 600 DPI becomes 600.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                layout.X = (int) (layout.X*(e.Graphics.DpiX/100f));
                layout.Y = (int) (layout.Y*(e.Graphics.DpiY/100f));
                layout.Width =  (int) (layout.Width * (e.Graphics.DpiX / 100f));
                layout.Height = (int) (layout.Height*(e.Graphics.DpiY/100f));
            }
            
            chartView.Chart.Printing.PrintPaint(e.Graphics, layout);
        }

        public void SetPreview(string title, string errorMessage)
        {
            // A null or empty string hides its title, and any other text shows it.
            chartView.Chart.Titles[2].Visible = !string.IsNullOrEmpty(title);
            chartView.Chart.Titles[3].Visible = !string.IsNullOrEmpty(errorMessage);
            chartView.Chart.Titles[2].Text = title;
            chartView.Chart.Titles[3].Text = errorMessage;
        }
    }
}
