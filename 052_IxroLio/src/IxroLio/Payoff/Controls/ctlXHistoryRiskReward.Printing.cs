/*
 * Prints the chart on a landscape page and applies a strategy's payoff template on request.
 * PrintChart wires Pd_PrintPage to a landscape PrintDocument and prints only if the user confirms
 * the dialog. Pd_PrintPage stacks a centered title and date line atop the margin area, then gives
 * the remaining area, in pixels, to the chart's print painting.
 */
using DevComponents.DotNetBar;
using System.Drawing.Printing;
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.UI;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        public void PrintChart()
        {
            using var pd = new PrintDocument();
            pd.DefaultPageSettings.Landscape = true;
            pd.PrintPage += new PrintPageEventHandler(Pd_PrintPage);

            // Print Dialog
            using (var printDialog = new PrintDialog())
            {
                printDialog.Document = pd;

                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    printDialog.Document.Print();
                }
            }
        }

        protected void Pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            int step = 0;
            using var drawFont = new Font("Arial", 12, FontStyle.Bold);
            string s = "<title>" + DateTime.Now.ToString("<date format>");
            // A set strategy with a non-empty name replaces the timestamped default title.
            if (strategy != null && !string.IsNullOrEmpty(strategy.Name))
            {
                s = strategy.Name;
            }

            e.Graphics.DrawString(s, drawFont, Brushes.Black,
                (float)(e.MarginBounds.Left + (e.MarginBounds.Width - e.Graphics.MeasureString(s, drawFont).Width) / 2), e.MarginBounds.Top);
            // Each text line moves the vertical offset down by 1.5 times its height, leaving a gap
            // before the next item.
            step += (int)(e.Graphics.MeasureString(s, drawFont).Height * 1.5);

            using var drawFont1 = new Font("Arial", 9, FontStyle.Regular);
            s = DateTime.Now.ToString("<date format 2>");
            e.Graphics.DrawString(s, drawFont1, Brushes.Black,
                (float)(e.MarginBounds.Left + (e.MarginBounds.Width - e.Graphics.MeasureString(s, drawFont1).Width) / 2), e.MarginBounds.Top + step);
            step += (int)(e.Graphics.MeasureString(s, drawFont1).Height * 1.5);

            Rectangle anfang = e.MarginBounds;
            anfang.Y += step;
            anfang.Height -= step;
            // Margin bounds are in hundredths of an inch, so after switching to pixels the
            // rectangle is scaled by DPI/100, e.g. a left margin of 100 at 600 DPI becomes 600
            // pixels.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                anfang.X = (int)(anfang.X * (e.Graphics.DpiX / 100));
                anfang.Y = (int)(anfang.Y * (e.Graphics.DpiY / 100));
                anfang.Width = (int)(anfang.Width * (e.Graphics.DpiX / 100));
                anfang.Height = (int)(anfang.Height * (e.Graphics.DpiY / 100));
            }

            chart.Printing.PrintPaint(e.Graphics, anfang);
        }


        public void ApplyTemplate()
        {
            // Nothing happens unless a strategy has a template and automatic application is
            // enabled.
            if (strategy != null && strategy.PayoffTemplate != null)
            {
                if (AutoApplyStrategyTemplate)
                {
                    ApplyTemplate(strategy.PayoffTemplate);
                }
            }
        }
    }
}
