/*
 * Saves the chart as a PNG image. It builds a suggested file name from a formatted date, or from
 * text taken from the loaded portfolio data. It then asks for a path in the images folder and
 * writes the image there.
 */
using System;
using galdaLio;
using beeUI;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Import;
using IxroLio.UI;

namespace PortfolioCharts
{
	internal sealed partial class ChartExportControl : AbstractPartControl
	{
		public void SaveChartImage()
		{
			DateTime date = GallalorImport.Ⴀ('ʕ', 726);
			object obj = SecurityImporterBase.ConcatStrings<string, string>(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 7, 375084285, null), OptionBuilders.DateFormatter.ႷႣ<string>(ref date, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 7, 375084177, null), 357, 267), 118, 49);
			// Without portfolio data nothing is saved or shown, even though the date-based name is
			// already built.
			if (this.portfolioData == null)
			{
				return;
			}
			// Portfolio text replaces the date-based name only when it is not blank.
			if (!BloombergStrategyImporter2.IsBlankText<string>(BackgroundHelpers.ႨႰ<PortfolioData>(this.portfolioData, 943, 918), 451, 'ǁ'))
			{
				obj = BackgroundHelpers.ႨႰ<PortfolioData>(this.portfolioData, 272, 297);
			}
			// The suffix is appended to whichever base name was chosen.
			obj = SecurityImporterBase.ConcatStrings<string, string>(obj as string, PortfolioTabView2.LookupString(1879563556, typeof(PortfolioChartControl3), 0, ']'), 99, 36);
			object obj2 = Globals.SaveDialog(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660953, 7, null), IxroLio.UI.Global.imagesFolder, (string)obj);
			// A null or empty result from the dialog skips saving.
			if (!string.IsNullOrEmpty((string)obj2))
			{
				this.chart.SaveImage(obj2 as string, ChartImageFormat.Png);
			}
		}
	}
}
