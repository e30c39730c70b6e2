/*
 * Restyles a two-area chart from the portfolio's margins-histogram view settings and exports the
 * chart as a PNG. ApplyHistogramSettings reads one settings object and pushes its colors onto the
 * chart surface, axes, grids and five series. It stores the foreground color in the shared
 * backColor field and then reuses that field for series and custom-label text. SaveChartImage
 * builds a default file name, asks for a path and writes the image there.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using galdaLio.Portfolio;
using beeUI;

namespace PortfolioCharts
{
	sealed partial class ChartPartControl4 : AbstractPartControl
	{
		public void ApplyHistogramSettings()
		{
			// Each guard returns before any color is touched; the type test below also fails when
			// MarginsHistogram is null.
			if (chartState.Portfolio == null) return;
			if (chartState.Portfolio.ChartsViewSettings == null) return;
			if (!(chartState.Portfolio.ChartsViewSettings.MarginsHistogram is PortfolioViewMarginsHistogramSettings)) return;
			PortfolioViewMarginsHistogramSettings viewSettings = chartState.Portfolio.ChartsViewSettings.MarginsHistogram;

			backColor = viewSettings.ForegroundColor;
			chart.BackColor = viewSettings.BackgroundColor;
			chart.BackSecondaryColor = viewSettings.NodeBackgroundColor;
			chart.Legends[0].ForeColor = viewSettings.ForegroundColor;
			chart.Titles[0].ForeColor = viewSettings.ForegroundColor;

			// Area 0 is styled on its X and primary Y axes, while area 1 is styled on X and the
			// secondary Y axis.
			chart.ChartAreas[0].AxisX.LineColor = viewSettings.ForegroundColor;
			chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = viewSettings.ForegroundColor;
			chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = viewSettings.ForegroundColor;
			chart.ChartAreas[1].AxisX.LineColor = viewSettings.ForegroundColor;
			chart.ChartAreas[1].AxisX.LabelStyle.ForeColor = viewSettings.ForegroundColor;
			chart.ChartAreas[1].AxisX.MajorTickMark.LineColor = viewSettings.ForegroundColor;
			chart.ChartAreas[0].AxisY.LineColor = viewSettings.ForegroundColor;
			chart.ChartAreas[0].AxisY.LabelStyle.ForeColor = viewSettings.ForegroundColor;
			chart.ChartAreas[0].AxisY.MajorTickMark.LineColor = viewSettings.ForegroundColor;
			chart.ChartAreas[0].AxisY.TitleForeColor = viewSettings.ForegroundColor;
			chart.ChartAreas[1].AxisY2.LineColor = viewSettings.ForegroundColor;
			chart.ChartAreas[1].AxisY2.LabelStyle.ForeColor = viewSettings.ForegroundColor;
			chart.ChartAreas[1].AxisY2.MajorTickMark.LineColor = viewSettings.ForegroundColor;

			chart.ChartAreas[0].AxisX.MajorGrid.LineColor = viewSettings.GridColor;
			chart.ChartAreas[0].AxisY.MajorGrid.LineColor = viewSettings.GridColor;
			chart.ChartAreas[1].AxisX.MajorGrid.LineColor = viewSettings.GridColor;
			chart.ChartAreas[1].AxisY2.MajorGrid.LineColor = viewSettings.GridColor;

			chartState.SeriesAtExpiry.BorderColor = viewSettings.TheoreticalColor;
			// The transparency value becomes the alpha channel, so the fill is see-through while
			// the border keeps the base color; for example, alpha 128 gives a roughly
			// half-transparent fill.
			chartState.SeriesAtExpiry.Color = System.Drawing.Color.FromArgb(viewSettings.TheoreticalTransparency, viewSettings.TheoreticalColor);

			// The at-now series has no setting of its own and copies the at-expiry colors, so it
			// must come after them; the center line likewise copies the primary series below.
			chartState.SeriesAtNow.BorderColor = chartState.SeriesAtExpiry.BorderColor;
			chartState.SeriesAtNow.Color = chartState.SeriesAtExpiry.Color;

			PrimarySeries.BorderColor = viewSettings.StrategyAdjustedColor;
			PrimarySeries.Color = System.Drawing.Color.FromArgb(viewSettings.StrategyAdjustedTransparency, viewSettings.StrategyAdjustedColor);

			chartState.SeriesCenterLine.BorderColor = PrimarySeries.BorderColor;
			chartState.SeriesCenterLine.Color = PrimarySeries.Color;

			SecondarySeries.BorderColor = viewSettings.PortfolioAdjustedColor;
			SecondarySeries.Color = System.Drawing.Color.FromArgb(viewSettings.PortfolioAdjustedTransparency, viewSettings.PortfolioAdjustedColor);

			// Series labels and area 1 custom labels are drawn in the foreground color held in
			// backColor.
			chartState.SeriesAtExpiry.LabelForeColor = backColor;
			PrimarySeries.LabelForeColor = backColor;
			SecondarySeries.LabelForeColor = backColor;
			chartState.SeriesAtNow.LabelForeColor = backColor;
			chartState.SeriesCenterLine.LabelForeColor = backColor;

			foreach (CustomLabel item in chart.ChartAreas[1].AxisX.CustomLabels)
			{
				if (item is CustomLabel)
					item.ForeColor = backColor;
			}
		}

		public void SaveChartImage()
		{
			// The looked-up prefix plus the current time is used only when there is no portfolio
			// or its name is empty.
			string fileName = TextDecoder.LookupString(1020528788, 3, 8) + DateTime.Now.ToString(TextDecoder.LookupString(1020528882, 4, 7));
			if (chartState.Portfolio != null && !string.IsNullOrEmpty(chartState.Portfolio.Name))
				fileName = chartState.Portfolio.Name + "_CashflowMap.png";
			var s = Globals.SaveDialog(global::IxroLio.Portfolio.Properties.Resources.PNGEXTENSION, Global.imagesFolder, fileName);
			// Nothing is written when the dialog yields a null or empty path.
			if (!string.IsNullOrEmpty(s))
				chart.SaveImage(s, ChartImageFormat.Png);
		}
	}
}
