/*
 * Suggests a file name from the portfolio's full name, or a timestamp if there is none, lets the
 * user pick the save path, and writes the result chart there as PNG.
 */
#region

using System;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using IxroLio.UI;

#endregion

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : AbstractPartControl
    {
        /// <summary>
        /// Saves the result chart as a PNG image.
        /// </summary>
        public void SaveChartImage()
        {
            string imgFile = "Chart_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");

            // A null portfolio or an empty FullName keeps the timestamp name.
            if (this.chartHost.portfolio != null && !string.IsNullOrEmpty(this.chartHost.portfolio.FullName))
            {
                imgFile = this.chartHost.portfolio.FullName;
            }

            // The extension is added after the name is chosen, so both cases end in .png.
            imgFile = imgFile + ".png";

            var strFile = Globals.SaveDialog("salva la maschera", Global.imagesFolder, imgFile);

            // A null or empty path returns without saving anything.
            if (string.IsNullOrEmpty(strFile))
            {
                return;
            }

            this.chartHost.ResultChart.SaveImage(strFile, ChartImageFormat.Png);
        }
    }
}
