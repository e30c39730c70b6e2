/*
 * Handles the panel's output actions: a left click on a legend item toggles that series and
 * rescales the axes, and the context menu actions save the chart as a PNG or print it. Printing
 * builds a landscape document whose page handler draws a centred title and the current time, then
 * gives the rest of the margin area to the chart's own print painter. Both the saved file and the
 * printed title use the strategy name when there is one, otherwise a timestamped default. Unless
 * an exception occurs first, every mouse down clears the view's selection and resets selectedIndex
 * to -1, whichever button was pressed.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using IxroLio.UI;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestChartPanel : AbstractPartControl
    {
        #region Chart Events Handling
        private void HandleChartMouseDown(object sender, MouseEventArgs m)
        {
            try
            {
                if (m.Button == MouseButtons.Left)
                {
                    /*
                     * Check if the user clicked a chart legend item so the matching
                     * series can be shown or hidden.
                     */
                    HitTestResult oHitTest = chartView.Chart.HitTest(m.X, m.Y);
                    if (oHitTest != null && oHitTest.ChartElementType == ChartElementType.LegendItem)
                    {
                        LegendItem oLegendItem = oHitTest.Object as LegendItem;
                        if (oLegendItem != null)
                        {
                            Series oSeries = chartView.Chart.Series[oLegendItem.SeriesName];
                            if (oSeries != null)
                            {
                                // Flipping Enabled hides or shows the series, and the following
                                // rescale lets the axes fit only the series still enabled.
                                oSeries.Enabled = !oSeries.Enabled;
                                chartView.Chart.ChartAreas[0].RecalculateAxesScale();
                                chartView.Chart.AutoRecalculateYScale(0, false, AxisType.Secondary, true, 0d, true);
                                // A NaN minimum means the axis is automatic and is left alone; any
                                // fixed minimum is pinned to zero so the secondary axis always
                                // starts from zero.
                                if (!double.IsNaN(chartView.Chart.ChartAreas[0].AxisY2.Minimum))
                                {
                                    chartView.Chart.ChartAreas[0].AxisY2.Minimum = 0.0;
                                }
                            }
                        }
                    }
                }
                chartView.SelectionActive = false;
                /* There is no legend selected. */
                selectedIndex = -1;
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so a failed hit test or rescale never reaches
                // the form's event loop.
                Logger.Iceberg.Error(e);
            }
        }
        #endregion

        #region Context Menu Items
        public void SaveChartImage()
        {
            // The default name is a year-month-day, hour-minute-second stamp, used only when there
            // is no strategy or its name is empty.
            string sFileName = "StrategyOIHistory_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            if (strategy != null && !string.IsNullOrEmpty(strategy.Name))
            {
                sFileName = strategy.Name;
            }
            // The extension is added after the base name is chosen, so a strategy name also gets
            // ".png".
            sFileName = sFileName + ".png";
            object oFileName = Globals.SaveDialog("Open Interest (*.png)|*.png", Global.imagesFolder, sFileName);
            // The dialog returns an object, and a null or empty result is treated as a cancelled
            // save.
            if (!string.IsNullOrEmpty((oFileName as string)))
            {
                chartView.Chart.SaveImage((string)oFileName, System.Drawing.Imaging.ImageFormat.Png);
            }
        }


        public void PrintChart()
        {
            PrintDocument oDocument = new System.Drawing.Printing.PrintDocument();
            // The nested try/finally blocks dispose the dialog and the document even if printing
            // throws; Print runs the page handler while the document is still alive.
            try
            {
                oDocument.DefaultPageSettings.Landscape = true;
                oDocument.PrintPage += PrintChartPage;
                PrintDialog oPrintDialog = new System.Windows.Forms.PrintDialog();
                try
                {
                    oPrintDialog.Document = oDocument;
                    if (oPrintDialog.ShowDialog() == DialogResult.OK)
                    {
                        oPrintDialog.Document.Print();
                    }
                }
                finally
                {
                    if (oPrintDialog != null)
                    {
                        oPrintDialog.Dispose();
                    }
                }
            }
            finally
            {
                if (oDocument != null)
                {
                    oDocument.Dispose();
                }
            }
        }


        protected void PrintChartPage(object sender, PrintPageEventArgs e)
        {
            Rectangle oPrintRectangle;
            int nNextLineHeight = 0;

            /* Print out title */
            using (Font oTitleFont = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold))
            {
                string oTitle = "StrategyOIHistory_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                if (strategy != null && !string.IsNullOrEmpty(strategy.Name))
                {
                    oTitle = strategy.Name;
                }
                SizeF oTitleSize = e.Graphics.MeasureString(oTitle, oTitleFont);
                e.Graphics.DrawString(oTitle, oTitleFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width - oTitleSize.Width) / 2, e.MarginBounds.Top);
                // Each line moves the next one down by one and a half times its measured height,
                // leaving a gap below it.
                nNextLineHeight += (int)(oTitleSize.Height * 1.5);

                /* Print out date */
                using (Font oTextFont = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular))
                {
                    string oText = DateTime.Now.ToString("G");
                    SizeF oTextSize = e.Graphics.MeasureString(oText, oTextFont);
                    e.Graphics.DrawString(oText, oTextFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width - oTextSize.Width) / 2, e.MarginBounds.Top + nNextLineHeight);
                    nNextLineHeight += (int)(oTextSize.Height * 1.5);
                }
            }

            // The chart gets the margin area below the header lines. The header height was
            // measured in the current page units, so it is scaled together with the rest of the
            // rectangle.
            oPrintRectangle = e.MarginBounds;
            oPrintRectangle.Y = oPrintRectangle.Y + nNextLineHeight;
            oPrintRectangle.Height = oPrintRectangle.Height - nNextLineHeight;
            /* Convert the print rectangle from display units to pixels */
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                // Display units are hundredths of an inch, so multiplying by DPI/100 gives device
                // pixels: at 600 DPI, an offset of 100 becomes 600.
                oPrintRectangle.X = (int)(oPrintRectangle.X * (e.Graphics.DpiX / 100));
                oPrintRectangle.Y = (int)(oPrintRectangle.Y * (e.Graphics.DpiY / 100));
                oPrintRectangle.Width = (int)(oPrintRectangle.Width * (e.Graphics.DpiX / 100));
                oPrintRectangle.Height = (int)(oPrintRectangle.Height * (e.Graphics.DpiY / 100));
            }
            chartView.Chart.Printing.PrintPaint(e.Graphics, oPrintRectangle);
        }

        #endregion

    }
}
