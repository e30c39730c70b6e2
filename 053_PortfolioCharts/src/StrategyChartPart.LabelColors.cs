/*
 * Colours each label in a chart series by the sign of the number stored in its point's Tag, and
 * exports the hosted chart as a PNG file. The export's default file name comes from the portfolio
 * title, or from a translated label plus today's date.
 */
using System;
using System.Windows;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using System.Windows.Forms.DataVisualization.Charting;

using IxroLio.UI;
using beeUI;

using galdaLio;

using calneVo;

namespace PortfolioCharts
{
	internal sealed partial class StrategyChartPart : AbstractPartControl
	{
		private void ApplySeriesLabelColors(System.Windows.Forms.DataVisualization.Charting.Series series, Color colorLong, int alpha, Color colorShort)
		{
			// A null series is ignored instead of throwing.
			if (series == null)
				return;
            series.BorderColor = colorLong;
            series.Color = Color.FromArgb(alpha, colorLong);
            series.Color = colorShort;
            foreach (DataPointCustomProperties dp in series.Points)
            {
                if (dp is System.Windows.Forms.DataVisualization.Charting.DataPoint)
                    if ((dp as System.Windows.Forms.DataVisualization.Charting.DataPoint).Tag != null)
                    {
                        double y = double.NaN;
                        try
                        {
                            // The unboxing cast throws for any Tag that is not a boxed double,
                            // even a boxed int; the catch turns that into NaN, so the point is
                            // skipped and its label colour stays unchanged.
                            y = (double)(dp as System.Windows.Forms.DataVisualization.Charting.DataPoint).Tag;
                        }
                        catch { y = double.NaN; }
                        if (!double.IsNaN(y))
                        {
                            // Zero counts as non-negative, so a Tag of 0.0 gets secondaryColor,
                            // while -0.5 gets the chart host's fore colour.
                            if (y >= 0)
                            {
                                (dp as System.Windows.Forms.DataVisualization.Charting.DataPoint).LabelForeColor = secondaryColor;
                            }
                            else
                            {
                                (dp as System.Windows.Forms.DataVisualization.Charting.DataPoint).LabelForeColor = this.chartHost.ForeColor;
                            }
                        }
                    }
            }
        }

		public void SaveChartImage()
		{
            // The default is the translated label followed by the long date with invalid path
            // characters removed; a non-empty portfolio title replaces it entirely.
            string fileName = Localization.Translate("Greeks") + DateTime.Now.ToLongDateString().RemoveInvalidFilePathCharacters();
            if (portfolio != null && !String.IsNullOrEmpty(portfolio.Title))
                fileName = portfolio.Title;
            fileName = fileName + ".png";
            IEnumerable<char> exportFileName = Globals.SaveDialog(Localization.Translate("Greeks"), IxroLio.UI.Global.imagesFolder, fileName);

            // A null or empty result ends the method without saving, and so does a non-string
            // sequence, which the as cast turns into null.
            if (String.IsNullOrEmpty(exportFileName as string))
				return;
			this.chartHost.Chart.SaveImage(exportFileName as string, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
		}
	}
}
