/*
 * Colours a chart from the portfolio's chart view settings, and saves that chart as a PNG file.
 * ApplyChartStyling reads PortfolioData and styles the chart only when the settings it gets are
 * margins histogram settings. Otherwise the chart keeps its current colours. It indexes two chart
 * areas, a legend and a title, so these must exist before it runs. SaveChartImage proposes a file
 * name, asks the user where to save, and writes the image there.
 */
using galdaLio.Portfolio;
using DevComponents.DotNetBar;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Simulation.Views;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using static IxroLio.Portfolio.Resources.Controls.Simulation;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl : AbstractPartControl
	{
		#region Methods
		public void ApplyChartStyling()
		{
			if (this.PortfolioData == null)
				return;

			// Exits before any colour is touched when the portfolio has no chart view settings, so
			// a partly styled chart never results from this check.
			if (PortfolioSettingsForm.GetChartsViewSettings(this.PortfolioData, 757, 652) == null)
				return;

			var settings = GallalorImport.GetMarginsHistogramSettings(PortfolioSettingsForm.GetChartsViewSettings(this.PortfolioData, 341, 300), 775, 838);

			// Any other settings type, or a null result, skips all styling without an error.
			if (settings is PortfolioViewMarginsHistogramSettings)
			{
				// Stored first because the label colours further down reuse it after the axes and
				// series are styled.
				this.ႰႨ = OptionLegModel.GetForegroundColor(settings, '_', 72);

				PortfolioSettingsControl2.SetControlBackColor<Control>(this.jx.ChartView, ctlSimulationSummary.GetMarginsColor(settings, 967, 898), 714, 662);
				ChartSettingsHelper.SetChartBackColor(this.jx.ChartView, UnderlyingSecurityFactory.GetSettingsColor(settings, 346, 286), '˄', 687);

				ChartSettingsHelper.SetLegendForeColor(this.jx.ChartView.Legends[0], OptionLegModel.GetForegroundColor(settings, '̩', 830), 66, 3);
				OptionPanelState.SetTitleForeColor(this.jx.ChartView.Titles[0], OptionLegModel.GetForegroundColor(settings, 'Ǫ', 509), 10, 118);

				// Both chart areas get their X axis line, labels and tick marks coloured. Area 0
				// is styled on its primary Y axis and area 1 on its secondary Y axis (AxisY2).
				PortfolioSimulationWizard.SetAxisLineColor(this.jx.ChartView.ChartAreas[0].AxisX, OptionLegModel.GetForegroundColor(settings, '̦', 817), 'ô', 'ó');
				this.jx.ChartView.ChartAreas[0].AxisX.LabelStyle.ForeColor = OptionLegModel.GetForegroundColor(settings, 'ɕ', 578);
				this.jx.ChartView.ChartAreas[0].AxisX.MajorTickMark.LineColor = OptionLegModel.GetForegroundColor(settings, 'Ġ', 311);

				PortfolioSimulationWizard.SetAxisLineColor(this.jx.ChartView.ChartAreas[1].AxisX, OptionLegModel.GetForegroundColor(settings, '˦', 753), 'Ŀ', 'ĸ');
				this.jx.ChartView.ChartAreas[1].AxisX.LabelStyle.ForeColor = OptionLegModel.GetForegroundColor(settings, 'Ə', 408);
				this.jx.ChartView.ChartAreas[1].AxisX.MajorTickMark.LineColor = OptionLegModel.GetForegroundColor(settings, '˹', 750);

				PortfolioSimulationWizard.SetAxisLineColor(this.jx.ChartView.ChartAreas[0].AxisY, OptionLegModel.GetForegroundColor(settings, 'υ', 978), 'ž', 'Ź');
				this.jx.ChartView.ChartAreas[0].AxisY.LabelStyle.ForeColor = OptionLegModel.GetForegroundColor(settings, 'ǔ', 451);
				this.jx.ChartView.ChartAreas[0].AxisY.MajorTickMark.LineColor = OptionLegModel.GetForegroundColor(settings, 'f', 113);
				PortfolioChartControl3.SetAxisTitleColor(this.jx.ChartView.ChartAreas[0].AxisY, OptionLegModel.GetForegroundColor(settings, '\u03A2', 949), 821, 797);

				PortfolioSimulationWizard.SetAxisLineColor(this.jx.ChartView.ChartAreas[1].AxisY2, OptionLegModel.GetForegroundColor(settings, 'ì', 251), 'ʔ', 'ʓ');
				// Unlike the other axes, this axis takes its label and tick colours straight from
				// the ForegroundColor property of the settings.
				this.jx.ChartView.ChartAreas[1].AxisY2.LabelStyle.ForeColor = settings.ForegroundColor;
				this.jx.ChartView.ChartAreas[1].AxisY2.MajorTickMark.LineColor = settings.ForegroundColor;

				this.jx.ChartView.ChartAreas[0].AxisX.MajorGrid.LineColor = settings.GridColor;
				this.jx.ChartView.ChartAreas[0].AxisY.MajorGrid.LineColor = settings.GridColor;

				this.jx.ChartView.ChartAreas[1].AxisX.MajorGrid.LineColor = settings.GridColor;
				this.jx.ChartView.ChartAreas[1].AxisY2.MajorGrid.LineColor = settings.GridColor;

				this.Ⴍ.BorderColor = settings.TheoreticalColor;
				// The transparency value becomes the alpha channel, so it must lie in 0–255 or
				// Color.FromArgb throws. For example, 128 with a red base gives half-opaque red,
				// while the border stays fully opaque.
				this.Ⴍ.Color = Color.FromArgb(settings.TheoreticalTransparency, settings.TheoreticalColor);

				// Copies the colours just set, so these two always show the same fill and border.
				this.Ⴃ.BorderColor = this.Ⴍ.BorderColor;
				this.Ⴃ.Color = this.Ⴍ.Color;

				this.Ⴅ.BorderColor = settings.StrategyAdjustedColor;
				this.Ⴅ.Color = Color.FromArgb(settings.StrategyAdjustedTransparency, settings.StrategyAdjustedColor);

				this.Ⴓ.BorderColor = this.Ⴅ.BorderColor;
				this.Ⴓ.Color = this.Ⴅ.Color;

				this.jx.Series.BorderColor = settings.PortfolioAdjustedColor;
				this.jx.Series.Color = Color.FromArgb(settings.PortfolioAdjustedTransparency, settings.PortfolioAdjustedColor);

				this.Ⴍ.LabelForeColor = this.ႰႨ;
				this.Ⴅ.LabelForeColor = this.ႰႨ;

				this.jx.Series.LabelForeColor = this.ႰႨ;
				this.Ⴃ.LabelForeColor = this.ႰႨ;

				this.Ⴓ.LabelForeColor = this.ႰႨ;

				// Custom labels on area 1's X axis need their own fore colour, because axis
				// LabelStyle does not reach them. The type check also skips null entries.
				foreach (var c in this.jx.ChartView.ChartAreas[1].AxisX.CustomLabels)
					if (c is CustomLabel)
						(c as CustomLabel).ForeColor = this.ႰႨ;
			}
		}

		public void SaveChartImage()
		{
			var now = PortfolioPanel3.GetTimestamp('ˍ', 'ˊ');

			// The default name is a fixed prefix followed by the current timestamp. It is used
			// when no portfolio name is available.
			var name = HedgeSettingsPanel.DecryptString(1272594096, 4, typeof(PortfolioChartPart.StrategyExposureAccumulator)) + PortfolioWorkspaceControl.FormatDate(ref now, ctlViewHistoryMesh.ResolveCachedText(8, 1365469638, typeof(RenameStrategyDialog)), '̠', 798);

			if (this.PortfolioData != null && !string.IsNullOrEmpty(FormRenameStrategy.GetPortfolioName(this.PortfolioData, 411, 443)))
				name = FormRenameStrategy.GetPortfolioName(this.PortfolioData, 227, 195);

			// ChartImageFormat.Png.ToString() yields "Png", so a portfolio named "Growth" gives
			// "Growth.Png".
			name = name + "." + ChartImageFormat.Png.ToString();

			var file = beeUI.Globals.SaveDialog("Imagen en formato PNG|*.png", Global.imagesFolder, name);

			// An empty or null path means the dialog was cancelled, so nothing is written.
			if (string.IsNullOrEmpty(file))
				return;

			this.jx.ChartView.SaveImage(file, ChartImageFormat.Png);
		}
		#endregion
	}//Class
}//Namespace
