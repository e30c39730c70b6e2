/*
 * Prints the payoff chart on one landscape page, headed by a title and a timestamp, and sets two
 * chart titles used as a preview caption and an error message. PrintPayoff shows a print dialog
 * and prints only on OK. Pd_PrintPage draws the header text first, then gives the chart the margin
 * area below that header.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using beeHistoricalData;
using zalneBex;
using galdaLio;
using beeUI;
using IxroLio.Payoff.Controls;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.Tools;
using IxroLio.UI;
using DevComponents.DotNetBar;



namespace IxroLio.Payoff
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        #region Print
        public void PrintPayoff()
        {
            using (PrintDocument pd = new PrintDocument())
            {
                // Without a strategy, no page handler is attached and the orientation is left
                // unchanged, so this control draws nothing on the printed page.
                if (strategy != null)
                {
                    pd.DefaultPageSettings.Landscape = true;
                    pd.PrintPage += new PrintPageEventHandler(Pd_PrintPage);
                }

                using (var printDialog = new PrintDialog { Document = pd })
                {
                    if (printDialog.ShowDialog() == DialogResult.OK)
                        printDialog.Document.Print();
                }
            }
        }

        protected void Pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Running height of the header text, which is later removed from the top of the
            // chart's area.
            int y = 0;

            using (var titleFont = new Font("Times New Roman", 12, FontStyle.Bold))
            {
                string title = Properties.Resources.XHistoryPayoff + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt");
                // A strategy name replaces the whole default title, timestamp included.
                if (strategy != null && !String.IsNullOrEmpty(strategy.Name))
                    title = strategy.Name;

                SizeF titleBl = e.Graphics.MeasureString(title, titleFont);
                e.Graphics.DrawString(title, titleFont, Brushes.Black, e.PageBounds.Left + (e.PageBounds.Width - titleBl.Width) / 2
                            , e.PageBounds.Top);

                // Each header line advances by 1.5 times its measured height to leave spacing
                // below it.
                y += (int)(titleBl.Height * 1.5);

                using (var font = new Font("Arial", 9, FontStyle.Regular))
                {
                    string generatedBy = DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt");
                    SizeF generatedBl = e.Graphics.MeasureString(generatedBy, font);
                    e.Graphics.DrawString(generatedBy, font, Brushes.Black, e.PageBounds.Left + (e.PageBounds.Width - generatedBl.Width) / 2
                        , e.PageBounds.Top + y);
                    y += (int)(generatedBl.Height * 1.5);
                }
            }

            // The chart gets the margin area with its top moved down by the header height.
            Rectangle r = e.MarginBounds;
            r.Y = r.Y + y;
            r.Height = r.Height - y;
            // The scaling assumes bounds in hundredths of an inch, so at 600 dpi a width of 850
            // becomes 5100 pixels.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                r.X = (int)(r.X * (e.Graphics.DpiX / 100));
                r.Y = (int)(r.Y * (e.Graphics.DpiY / 100));
                r.Width = (int)(r.Width * (e.Graphics.DpiX / 100));
                r.Height = (int)(r.Height * (e.Graphics.DpiY / 100));
            }

            bc.chartOv.Printing.PrintPaint(e.Graphics, r); 
           
        }
        #endregion

        public void SetPreview(string title, string errorMessage)
        {
            // Titles at index 2 and 3 must already exist on the chart, and each is hidden when its
            // text is null or empty.
            bc.chartOv.Titles[2].Visible = !String.IsNullOrEmpty(title);
            bc.chartOv.Titles[3].Visible = !String.IsNullOrEmpty(errorMessage);
            bc.chartOv.Titles[2].Text = title;
            bc.chartOv.Titles[3].Text = errorMessage;

        }
    }
}
