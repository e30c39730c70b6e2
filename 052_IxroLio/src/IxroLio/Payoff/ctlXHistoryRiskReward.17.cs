/*
 * Paints value and date labels on top of ႥႳ and keeps the pixel rectangles those labels use in
 * step with its chart areas. Chart_Resize turns the percentage layout of chart area 0 into Ⴐ.db
 * and of chart area 1 into Ⴍ.dj, then forces an immediate repaint. The Invalidate paint handler
 * draws each label only when its IntervalOffset is set, and it also rebuilds Ⴐ.db before the last
 * label. Invalidate2 stops ႭႤ and stores its elapsed time, and SaveAsImage writes ႥႳ to a PNG
 * chosen in a save dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using DataFeed;
using IxroLio.UI;

namespace IxroLio.Payoff
{
    public partial class ctlXHistoryRiskReward : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Labels painted before the final block use whatever Ⴐ.db was last set to, whether by
        /// Chart_Resize or by the previous paint.
        /// </summary>
        private void Invalidate(object e, System.Windows.Forms.PaintEventArgs m)
        {
            try
            {
                // NaN means the marker is not placed, so that label is skipped.
                if (!double.IsNaN(Ⴐ.Ⴃ.IntervalOffset))
                {
                    string sprediction = string.Empty;
                    // The offset is rounded to pick an entry, so an offset of 12.6 reads index 13.
                    var sBarData = cp.Ⴗ[(int)Math.Round(Ⴐ.Ⴃ.IntervalOffset)] as BarInterface;

                    if (sBarData != null)
                    {
                        // The date uses the X axis label format, so the label matches the axis
                        // text.
                        var dataChart = sBarData.Date.ToString(Ⴐ.ct.AxisX.LabelStyle.Format);
                        if (!string.IsNullOrEmpty(dataChart))
                        {
                            sprediction = dataChart;
                        }
                    }

                    if (!string.IsNullOrEmpty(sprediction))
                        Ⴐ.dd.Paint(m.Graphics, Font, Ⴐ.db, Ⴐ.Ⴃ.IntervalOffset, sprediction, 0d);
                }

                if (!double.IsNaN(Ⴐ.Ⴈ.IntervalOffset))
                    Ⴐ.de.Paint(m.Graphics, Font, Ⴐ.db, 0, AxisType.Primary, Ⴐ.Ⴈ.IntervalOffset, Ⴐ.Ⴈ.BorderColor);

                if (!double.IsNaN(Ⴍ.Ⴓ.IntervalOffset))
                {
                    // An empty format string gives the general numeric format in the user's
                    // culture.
                    string svalue = Ⴍ.Ⴓ.IntervalOffset.ToString("", CultureInfo.CurrentCulture);
                    Ⴍ.dl.Paint(m.Graphics, Font, Ⴍ.dj, Ⴍ.Ⴓ.IntervalOffset, svalue, 0d);
                }

                if (!double.IsNaN(Ⴍ.Ⴈ.IntervalOffset))
                    Ⴍ.dm.Paint(m.Graphics, Font, Ⴍ.dj, 0, AxisType.Secondary, Ⴍ.Ⴈ.IntervalOffset, Ⴍ.Ⴈ.BorderColor);

                if (!double.IsNaN(Ⴓ))
                {
                    // Chart Position values are percentages of the client size. With width 800, X
                    // 5 and Width 90, xStart is 40 and xSize is 720.
                    var px = ႥႳ.ClientSize;
                    var xStart = ႥႳ.ChartAreas[0].Position.X * px.Width / 100;

                    px = ႥႳ.ClientSize;
                    var xSize = ႥႳ.ChartAreas[0].Position.Width * px.Width / 100;

                    px = ႥႳ.ClientSize;
                    var yStart = ႥႳ.ChartAreas[0].Position.Y * px.Height / 100;

                    px = ႥႳ.ClientSize;
                    var ySize = ႥႳ.ChartAreas[0].Position.Height * px.Height / 100;

                    // InnerPlotPosition is a percentage of the area itself. With X 10 and Width 80
                    // in that 720-pixel area, xValue is 40 + 72 = 112 and the width is 576.
                    var xValue = xStart + ႥႳ.ChartAreas[0].InnerPlotPosition.X * xSize / 100;
                    var xSizeToConsider = ႥႳ.ChartAreas[0].InnerPlotPosition.Width * xSize / 100;

                    var yValue = yStart + ႥႳ.ChartAreas[0].InnerPlotPosition.Y * ySize / 100;
                    var ySizeToConsider = ႥႳ.ChartAreas[0].InnerPlotPosition.Height * ySize / 100;

                    // Ⴐ.db is replaced before the df label, so that label follows the current
                    // layout even without a resize.
                    Ⴐ.db = new System.Drawing.Rectangle((int)Math.Round(xValue), (int)Math.Round(yValue), (int)Math.Round(xSizeToConsider), (int)Math.Round(ySizeToConsider));

                    Ⴐ.df.Paint(m.Graphics, Font, Ⴐ.db, 0, AxisType.Primary, Ⴓ, Ⴐ.cu.BorderColor);
                }
            }
            catch (Exception ex)
            {
                // Any failure while painting is logged here and not rethrown.
                Logger.Iceberg.Error(ex);
            }
        }

        private void Invalidate2(object e, ChartPaintEventArgs m)
        {
            ႭႤ.Stop();
            var context = this;
            {
                // Milliseconds measured by ႭႤ up to this paint event are stored in cp.ႳႤ.
                context.cp.ႳႤ = ႭႤ.ElapsedMilliseconds;
            }
        }

        private void saveFileDialog2_FileOk(object sender, System.EventArgs e)
        {
            NativeMethods.SendMessage(HWND,
                0x405, System.IntPtr.Zero, System.IntPtr.Zero);
        }

        public void Chart_Resize(object sender, System.EventArgs e)
        {
            Size px;

            // Only Ⴐ is checked for null here. ႥႳ and ChartAreas[0] must already exist.
            if (Ⴐ != null)
            {
                px = ႥႳ.ClientSize;
                float xStart = ႥႳ.ChartAreas[0].Position.X * px.Width / 100;

                px = ႥႳ.ClientSize;
                float xSize = ႥႳ.ChartAreas[0].Position.Width * px.Width / 100;

                px = ႥႳ.ClientSize;
                float yStart = ႥႳ.ChartAreas[0].Position.Y * px.Height / 100;

                px = ႥႳ.ClientSize;
                float ySize = ႥႳ.ChartAreas[0].Position.Height * px.Height / 100;

                float xValue = xStart + ႥႳ.ChartAreas[0].InnerPlotPosition.X * xSize / 100;
                float xSizeToConsider = ႥႳ.ChartAreas[0].InnerPlotPosition.Width * xSize / 100;
                float yValue = yStart + ႥႳ.ChartAreas[0].InnerPlotPosition.Y * ySize / 100;
                float ySizeToConsider = ႥႳ.ChartAreas[0].InnerPlotPosition.Height * ySize / 100;

                Ⴐ.db = new System.Drawing.Rectangle((int)Math.Round(xValue), (int)Math.Round(yValue), (int)Math.Round(xSizeToConsider), (int)Math.Round(ySizeToConsider));
            }

            if (Ⴍ != null)
            {
                px = ႥႳ.ClientSize;
                // This block uses chart area 1, so it needs at least two chart areas.
                float xStart = ႥႳ.ChartAreas[1].Position.X * px.Width / 100;

                px = ႥႳ.ClientSize;
                float xSize = ႥႳ.ChartAreas[1].Position.Width * px.Width / 100;

                px = ႥႳ.ClientSize;
                float yStart = ႥႳ.ChartAreas[1].Position.Y * px.Height / 100;

                px = ႥႳ.ClientSize;
                float ySize = ႥႳ.ChartAreas[1].Position.Height * px.Height / 100;

                float xValue = xStart + ႥႳ.ChartAreas[1].InnerPlotPosition.X * xSize / 100;
                float xSizeToConsider = ႥႳ.ChartAreas[1].InnerPlotPosition.Width * xSize / 100;
                float yValue = yStart + ႥႳ.ChartAreas[1].InnerPlotPosition.Y * ySize / 100;
                float ySizeToConsider = ႥႳ.ChartAreas[1].InnerPlotPosition.Height * ySize / 100;

                Ⴍ.dj = new System.Drawing.Rectangle((int)Math.Round(xValue), (int)Math.Round(yValue), (int)Math.Round(xSizeToConsider), (int)Math.Round(ySizeToConsider));
            }

            {
                // Invalidate marks ႥႳ for repaint, and Update then paints it at once using the new
                // rectangles.
                ႥႳ.Invalidate();
                ႥႳ.Update();
            }
        }

        public void SaveAsImage()
        {
            // The invariant culture keeps the timestamp digits and separators fixed whatever the
            // user's locale.
            string filename = "pricephyc-" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture);
            if (strategy != null)
            {
                // A non-empty strategy name replaces the timestamp name entirely.
                if (!string.IsNullOrEmpty(strategy.strategyName))
                    filename = strategy.strategyName;
            }

            filename = filename + "";

            ႣႥ.InitialDirectory = IxroLio.UI.Global.imagesFolder;
            ႣႥ.FileName = filename;

            // If the dialog is cancelled or closed, nothing is saved.
            if (ႣႥ.ShowDialog() != DialogResult.OK)
                return;

            // The image is always written as PNG, whatever extension the user typed.
            ႥႳ.SaveImage(ႣႥ.FileName, ImageFormat.Png);
            return;
        }
    }
}
