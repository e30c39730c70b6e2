/*
 * Saves the chart as a PNG file, proposing a name in a save dialog.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using beeUI;
using IxroLio.UI;

namespace PortfolioCharts
{
	internal sealed partial class CashFlowChartPart : AbstractPartControl
	{
		public void SaveChartImage()
		{
			string filename = "ScenarioSummaryBySchemes_" + DateTime.Now.ToString("yyyyMMdd-hhmmss") + ".png";
			PortfolioData portfolio = chartModel.Portfolio;
			// A named portfolio replaces the timestamped default with its own name.
			if (portfolio != null && !String.IsNullOrEmpty(portfolio.Name))
				filename = portfolio.Name + ".png";
			string str = Globals.SaveDialog("Seleziona nome del grafico", Global.imagesFolder, filename);
			// The image is written only when the dialog returns a non-empty path.
			if (!String.IsNullOrEmpty(str))
				chart.SaveImage(str, ChartImageFormat.Png);
		}
	}
}
