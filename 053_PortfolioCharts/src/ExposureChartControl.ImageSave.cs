/*
 * Saves the hosted chart as a PNG file after a save dialog proposes a name built from the
 * portfolio name, or from the current time when there is none.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using beeCorrelation;
using renlaVel;
using elbeRen;
using galdaLio;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Forms;
namespace PortfolioCharts
{
  internal sealed partial class ExposureChartControl : AbstractPartControl
  {
        public void SaveChartImage()
        {
            // The fallback name uses local time down to the second, so two saves within one second
            // propose the same name.
            string filename = $"portfolio-{DateTime.Now:yyyyMMdd-HHmmss}";
            // The image is named after the portfolio (as ChartPartControl4.Settings names its saved image).
            if (!string.IsNullOrEmpty(portfolioData?.Name))
                filename = portfolioData.Name;
            // The suffix is added to either name, so a portfolio named Alpha yields
            // Alpha-chart.png.
            filename += "-chart.png";
            object opath = beeUI.Globals.SaveDialog("координаты картинки", IxroLio.UI.Global.imagesFolder, filename);
            // A null, non-string or empty result ends the method without saving.
            if (string.IsNullOrEmpty(opath as string))
                return;
            // PNG format is used whatever extension the chosen path has.
            this.chartHost.chart.SaveImage(opath as string, ChartImageFormat.Png);
        }
    }
}
