/*
 * Applies the color scheme from the portfolio's chart view settings to the hedge history panel's
 * chart, axes, series, crosshair and labels. The method stops without changing anything when there
 * is no portfolio data or no settings. Most text and lines take the foreground color, and grids
 * take the grid color. Three series colors each go to a pair of series.
 */
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;

namespace PortfolioCharts {
	internal sealed partial class HedgeHistoryPanel : IxroLio.UI.AbstractPartControl
	{
		public void ApplyHedgeHistorySettings()
		{
			// Returning early leaves every control with the colors it already had.
			if (portfolioData == null)
				return;
			// This first lookup is only a presence check; the settings actually used come from a
			// second lookup, which can also yield null.
			if (PortfolioSettingsForm.GetChartsViewSettings(portfolioData, 172, 213) == null)
				return;

			var settings = RenameOptions.GetHedgeHistorySettings<PortfolioViewSettings>(PortfolioSettingsForm.GetChartsViewSettings(portfolioData, 967, 958), 'ÿ', 172);
			if (settings == null)
				return;

			quickAlerts.ForegroundColor = settings.ForegroundColor;
			accentColor = ItemPickerForm.GetDisabledColor(settings, 'R', 27);
			defaultForeColor = PortfolioSettingsPanel.GetPositiveColor(settings, 'Μ', 'ϓ');
			quickAlerts.AlternateColor = PortfolioRecord.GetNegativeColor(settings, 788, 891);
			PortfolioSettingsControl2.SetControlBackColor(quickAlerts.PrimaryPanel, PortfolioSettingsPanel.GetPositiveColor(settings, 'ǫ', 'ƻ'), 475, 391);
			PortfolioSettingsControl2.SetControlBackColor(quickAlerts.SecondaryPanel, CorrelationPartControl.GetBackgroundColor(settings, 'ť', 319), 624, 556);
			PortfolioSettingsControl2.SetControlBackColor(chart, PortfolioSettingsPanel.GetPositiveColor(settings, 'ǝ', 'ƍ'), 954, 998);
			ChartSettingsHelper.SetChartBackColor(chart, CorrelationPartControl.GetBackgroundColor(settings, '#', 121), 'ɨ', 515);
			ChartSettingsHelper.SetLegendForeColor(chart.Legends[0], settings.ForegroundColor, 946, 1011);

			// Every title first gets a color derived from the foreground through MakeColor. The
			// first title is then reset to the plain foreground, so only the remaining titles keep
			// the derived color. Swapping these two steps would give the first title the derived
			// color too.
			foreach (Title title in chart.Titles)
				OptionPanelState.SetTitleForeColor(title, PortfolioPanel.MakeColor(32, settings.ForegroundColor, 442, 462), 749, 657);
			OptionPanelState.SetTitleForeColor(chart.Titles[0], settings.ForegroundColor, 690, 718);

			// The first chart area, the first legend, the first title and the first Y2 strip line
			// are all indexed directly, so the chart needs at least one of each.
			ChartArea chartArea = chart.ChartAreas[0];

			// The X axis gets no title color, unlike both Y axes below.
			PortfolioSimulationWizard.SetAxisLineColor(chartArea.AxisX, settings.ForegroundColor, 'ɂ', 'Ʌ');
			chartArea.AxisX.LabelStyle.ForeColor = settings.ForegroundColor;
			chartArea.AxisX.MajorTickMark.LineColor = settings.ForegroundColor;
			chartArea.AxisX.MajorGrid.LineColor = settings.GridColor;

			PortfolioSimulationWizard.SetAxisLineColor(chartArea.AxisY, settings.ForegroundColor, 'ń', 'Ń');
			chartArea.AxisY.LabelStyle.ForeColor = settings.ForegroundColor;
			chartArea.AxisY.MajorTickMark.LineColor = settings.ForegroundColor;
			chartArea.AxisY.MajorGrid.LineColor = settings.GridColor;
			chartArea.AxisY.TitleForeColor = settings.ForegroundColor;

			PortfolioSimulationWizard.SetAxisLineColor(chartArea.AxisY2, settings.ForegroundColor, '͢', 'ͥ');
			chartArea.AxisY2.LabelStyle.ForeColor = settings.ForegroundColor;
			chartArea.AxisY2.MajorTickMark.LineColor = settings.ForegroundColor;
			chartArea.AxisY2.MajorGrid.LineColor = settings.GridColor;
			chartArea.AxisY2.TitleForeColor = settings.ForegroundColor;
			chartArea.AxisY2.StripLines[0].BackColor = settings.ForegroundColor;
			chartArea.AxisY2.StripLines[0].BorderColor = settings.ForegroundColor;

			foreach (CustomLabel customLabel in chartArea.AxisX.CustomLabels)
				customLabel.ForeColor = settings.ForegroundColor;

			// Border and fill share one color on each series. Unrealized, mark-to-market and
			// at-now colors each go to two series objects, so every pair renders identically.
			PointsHelper.BorderColor = settings.UnRealized;
			PointsHelper.Color = settings.UnRealized;
			secondarySeries.BorderColor = settings.UnRealized;
			secondarySeries.Color = settings.UnRealized;
			PriceSeriesHelper.BorderColor = settings.MarkToMarket;
			PriceSeriesHelper.Color = settings.MarkToMarket;
			primarySeries.BorderColor = settings.MarkToMarket;
			primarySeries.Color = settings.MarkToMarket;
			atNowBarSeries.BorderColor = settings.AtNow;
			atNowBarSeries.Color = settings.AtNow;
			tertiarySeries.BorderColor = settings.AtNow;
			tertiarySeries.Color = settings.AtNow;

			// The crosshair takes its own color rather than the foreground color.
			crosshairStripLine.BackColor = settings.CrosshairColor;
			crosshairStripLine.BorderColor = settings.CrosshairColor;

			// Caption, value and detail labels on the quick-alerts control are colored along with
			// the panel's own labels.
			quickAlerts.CaptionLabel.ForeColor = settings.ForegroundColor;
			titleLabel.ForeColor = settings.ForegroundColor;
			atNowLabel.ForeColor = settings.ForegroundColor;
			dateLabel.ForeColor = settings.ForegroundColor;
			rangeLabel.ForeColor = settings.ForegroundColor;
			exposureLabel.ForeColor = settings.ForegroundColor;
			quickAlerts.ValueLabel.ForeColor = settings.ForegroundColor;
			quickAlerts.DetailLabel.ForeColor = settings.ForegroundColor;
			hedgeLabel.ForeColor = settings.ForegroundColor;
			averageLabel.ForeColor = settings.ForegroundColor;
			priceLabel.ForeColor = settings.ForegroundColor;
		}
	}
}
