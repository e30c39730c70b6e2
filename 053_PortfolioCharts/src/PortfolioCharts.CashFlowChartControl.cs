/*
 * Lets the user save the chart as a PNG image. A default file name is built from a timestamp, or
 * from the portfolio's name when it has one, and gets a fixed ending. A save dialog then opens in
 * the images folder with that name filled in.
 */
namespace PortfolioCharts {
	using System;

	using IxroLio.Portfolio.Views;
	using IxroLio.UI;

	using System.Windows.Forms.DataVisualization.Charting;

	using galdaLio.Portfolio;
	using IxroLio.Portfolio.Resources.Forms;

	internal sealed partial class CashFlowChartControl : AbstractPartControl {
		public void SaveChartImage() {
			Object path = null;
			ICloneable obj = default;
			DateTime date;

			date = PortfolioPanel3.GetTimestamp('K', 'L');
			// The default name is decoded text followed by the formatted timestamp, used when no
			// portfolio name is available.
			path = HedgeSummaryPanel.ConcatText<string, string>(HedgeSettingsPanel.DecryptString(1272594098, 6, typeof(PortfolioPanel2.KeySelector)), PortfolioWorkspaceControl.FormatDate<string>(ref date, ctlViewHistoryMesh.ResolveCachedText(5, 1365469643, typeof(StrategyGridForm.KeySelectorCache)), '˫', 725), 515, 582);

			// A non-null portfolio with a non-empty name replaces the whole timestamp-based name.
			if (portfolioData != null && CorrelationSettingsControl.IsNullOrEmptyString<string>(IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.GetName<galdaLio.Portfolio.PortfolioData>(portfolioData, 317, 285), 675, '˵') == false)
				path = IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.GetName<galdaLio.Portfolio.PortfolioData>(portfolioData, 475, 507);

			path = HedgeSummaryPanel.ConcatText<string, string>(path as string, PortfolioWorkspaceControl.LookupStringB('\u0089', 6, 864652307), 490, 431);

			obj = beeUI.Globals.SaveDialog(PortfolioRecord.DecodeString(null, 2, 491054118, 'Ý'), IxroLio.UI.Global.imagesFolder, (string) path);
			// A null or empty result from the dialog ends the method without writing any file.
			if (string.IsNullOrEmpty((string) obj))
				return;

			// The image is always written as PNG, whatever extension the chosen path has.
			chart.SaveImage(obj as string, ChartImageFormat.Png);
		}
	}
}
