/*
 * Prints the chart as one landscape page chosen through a print dialog. PrintReport sets up a
 * PrintDocument and, if the user confirms, calls Print, which raises PrintPage. PrintPage draws a
 * centered title and a time line at the top of the margin area, then hands the rest of the area to
 * the chart's own printing routine. The offset num1 carries the height used by the text lines over
 * to the chart rectangle.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using IxroLio.UI;
using IxroLio.GammaExposure.Resources;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl2 : AbstractPartControl
    {
        public void PrintReport()
        {
            using (PrintDocument pd = new PrintDocument())
            {
                pd.DefaultPageSettings.Landscape = true;
                pd.PrintPage += new PrintPageEventHandler(PrintPage);
                using (PrintDialog printDialog = new PrintDialog())
                {
                    printDialog.Document = pd;
                    // Printing happens only on OK; on cancel nothing prints and the using block
                    // disposes the document.
                    if (printDialog.ShowDialog() == DialogResult.OK)
                    {
                        printDialog.Document.Print();
                    }
                }
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // Running height, in page units, taken by the header lines; it is later cut from the
            // chart area.
            int num1 = 0;
            using (Font font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold))
            {
                string title = CtlStrikes.DecodeString(1028762448, null, 8) + Common.SCurrentTime.ToString(CtlStrikes.DecodeString(1028762435, null, 5));
                // A non-empty strategy name replaces the time-based default caption.
                if (strategy != null && !string.IsNullOrEmpty(strategy.Name))
                    title = strategy.Name;
                SizeF sizeF = e.Graphics.MeasureString(title, font);
                e.Graphics.DrawString(title, font, Brushes.Black, e.MarginBounds.X + (e.MarginBounds.Width - sizeF.Width) / 2f, e.MarginBounds.Y);
                // Advancing by 1.5 times the text height leaves half a line of gap before the next
                // line.
                num1 += (int)(sizeF.Height * 1.5);

                using (Font dateFont = new Font(CtlStrikes.DecodeString(1028762478, null, 5), 9f, FontStyle.Regular))
                {
                    string dateText = Common.SCurrentTime.ToString(CtlStrikes.DecodeString(1028762518, null, 4));
                    sizeF = e.Graphics.MeasureString(dateText, dateFont);
                    e.Graphics.DrawString(dateText, dateFont, Brushes.Black, e.MarginBounds.X + (e.MarginBounds.Width - sizeF.Width) / 2f, e.MarginBounds.Y + num1);
                    num1 += (int)(sizeF.Height * 1.5);
                }
            }
            Rectangle marginBounds = e.MarginBounds;
            marginBounds.Y += num1;
            marginBounds.Height -= num1;
            // MarginBounds is in hundredths of an inch, so switching to pixels scales each value
            // by DPI/100; at 600 DPI an X of 100 becomes 600.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                marginBounds.X = (int)(marginBounds.X * (e.Graphics.DpiX / 100f));
                marginBounds.Y = (int)(marginBounds.Y * (e.Graphics.DpiY / 100f));
                marginBounds.Width = (int)(marginBounds.Width * (e.Graphics.DpiX / 100f));
                marginBounds.Height = (int)(marginBounds.Height * (e.Graphics.DpiY / 100f));
            }
            chart.Printing.PrintPaint(e.Graphics, marginBounds);
        }
    }
}
