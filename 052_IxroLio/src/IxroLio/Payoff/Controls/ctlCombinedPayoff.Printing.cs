/*
 * Prints the risk chart and relays chart events. The print handler builds a landscape document,
 * shows a print dialog, and prints only on OK; its page handler converts the margin area to pixels
 * and paints the chart there. The other handlers forward a change notification and copy the
 * hide-menu check into the chart view.
 */
namespace IxroLio.Payoff.Controls
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using IxroLio.GammaExposure;
    using IxroLio.OpenInterest;
    using IxroLio.Payoff.Forms;
    using IxroLio.Tools;
    using IxroLio.UI;
    using calneVo;

    public partial class ctlCombinedPayoff : AbstractPartControl
    {
        private void PrintPayoffDocument(object sender, EventArgs e)
        {
            using (PrintDocument printDocument = new PrintDocument())
            {
                printDocument.DefaultPageSettings.Landscape = true;
                printDocument.PrintPage += new PrintPageEventHandler(DrawPrintPage);

                using (PrintDialog printDialog = new PrintDialog())
                {
                    printDialog.Document = printDocument;
                    // On cancel nothing prints; the using blocks dispose the dialog and document
                    // either way.
                    if (printDialog.ShowDialog() == DialogResult.OK)
                    {
                        printDialog.Document.Print();
                    }
                }
            }
        }

        private void NotifyRiskRewardChanged(object sender, EventArgs e)
        {
            // Copying the handler once makes the null test and the call use the same delegate.
            EventHandler handler = chartView.ChangeHandler;
            if (handler == null)
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        private void DrawPrintPage(object sender, PrintPageEventArgs e)
        {
            // With zero padding the two adjustments below leave the margin rectangle unchanged.
            int padding = 0;
            Rectangle rectTag = e.MarginBounds;

            rectTag.Y = rectTag.Y + padding;
            rectTag.Height = rectTag.Height - padding;

            // Margin bounds are in hundredths of an inch, so each is scaled by DPI/100; at 600 DPI
            // an X of 100 becomes 600.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                rectTag.X = (int)(rectTag.X * (e.Graphics.DpiX / 100f));
                rectTag.Y = (int)(rectTag.Y * (e.Graphics.DpiY / 100f));
                rectTag.Width = (int)(rectTag.Width * (e.Graphics.DpiX / 100f));
                rectTag.Height = (int)(rectTag.Height * (e.Graphics.DpiY / 100f));
            }

            chartView.RiskChart.Printing.PrintPaint(e.Graphics, rectTag);
        }

        private void UpdateMenuChecked(object sender, EventArgs e)
        {
            chartView.IsLoaded = chartView.HideMenuItem.Checked;
            // Flags a full redraw after the new IsLoaded value is set.
            FullRedrawRequired = true;
        }
    }
}
