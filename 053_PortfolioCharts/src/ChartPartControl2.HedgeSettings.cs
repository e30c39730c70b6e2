/*
 * Restyles the chart control from the portfolio's hedge-history view settings, when the portfolio
 * has them. ApplyHedgeSettings reads those settings from state.Portfolio and checks that they are
 * PortfolioViewHedgeHistoryDataSettings. It then applies their colors to the panels, the chart
 * background, the legend, the titles, the three axes, each data series and the text labels. It
 * keeps four of the colors on the control and its shared state so that they outlast the call. If
 * the portfolio, its settings or the expected settings type is missing, nothing is changed.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl2 : IxroLio.UI.AbstractPartControl
	{
		#region Methods
		/// <summary>
		/// Copies the hedge-history color scheme onto every visual part of the chart in one pass,
		/// so it can be called again after the settings change. It expects the chart to already
		/// hold at least one legend, title, chart area and Y2 strip line, because those are reached
		/// by index zero and an empty collection would throw.
		/// </summary>
		public void ApplyHedgeSettings()
        {
			// With no portfolio loaded there are no settings to read, so the method leaves every
			// color as it is.
			if (this.state.Portfolio != null)
			{
				// This is a guard only: if the portfolio has no chart view settings, the method
				// returns before anything is restyled, so no half-applied scheme is left behind.
				if (IxroLio.Portfolio.Resources.Controls.Simulation.GetChartsViewSettings<PortfolioData>(this.state.Portfolio, 'Ī', 'ŵ') == null)
					return;
				// The settings are fetched a second time here rather than reusing the guard's
				// result. The value is typed as object because the type test on the next line
				// decides whether any styling happens.
				object extendPortfolioViewSettings = ExposureSettingsView.GetHedgeHistoryChart<PortfolioViewSettings>(IxroLio.Portfolio.Resources.Controls.Simulation.GetChartsViewSettings<PortfolioData>(this.state.Portfolio, 'g', '8'), 238, 222);
				// Any other settings type is skipped without an error, and the chart keeps its
				// current colors.
				if (extendPortfolioViewSettings is PortfolioViewHedgeHistoryDataSettings)
				{
					// These four colors are stored on the control and in the shared state instead
					// of being applied straight away, so that they remain available after this
					// method returns.
					this.enabledColor = HedgeSettingsControl.ႭႳ<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 621, 517);
					this.disabledColor = HedgeSettingsControl.ႭႳ<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 758, 671);
					this.state.HighlightColor = PortfolioTabsControl.GetPositiveColor<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 600, 'ɏ');
					this.accentColor = HistoryChartForm.GetNegativeColor<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 7, 66);
					// Background colors are applied in a fixed order: the chart panel, then the
					// exposition panel, then the chart control, and finally the chart's own back
					// color.
					ctlCashFlowByExpiryHistogram.Ⴓ<Control>(this.chartPanel, TextDecoder.GetBackgroundTopColor<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 441, 'Ʀ'), '¡', 148);
					ctlCashFlowByExpiryHistogram.Ⴓ<Control>(this.expositionPanel, frmHedgeSettings.GetBackgroundBottomColor<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 483, 499), '˓', 742);
					ctlCashFlowByExpiryHistogram.Ⴓ<Control>(this.chart, TextDecoder.GetBackgroundTopColor<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 77, 'R'), '½', 136);
					HedgeChartControl.SetChartBackColor<Chart>(this.chart, frmHedgeSettings.GetBackgroundBottomColor<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 630, 614), 867, '̻');
					// Only the first legend is restyled; any further legends keep their colors.
					SimulationSettingsPanel.SetLegendColors<Legend>(this.chart.Legends[0], HedgeSettingsControl.ႭႳ<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 406, 510), 244, 'í');

					// Every title first gets a derived fore color, which is built from a settings
					// color plus the extra arguments.
					foreach (Title title in this.chart.Titles)
					{
						OptionPanelState.SetTitleForeColor<Title>(title, PortfolioPanel.MakeColor(32, HedgeSettingsControl.ႭႳ<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 81, 57), 862, 811), 830, 804);
					}
					// The first title is set again after the loop, so it ends up with a different
					// color from the other titles. Moving this line before the loop would let the
					// loop overwrite it.
					OptionPanelState.SetTitleForeColor<Title>(this.chart.Titles[0], HedgeSettingsControl.ႭႳ<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 443, 467), 848, 842);

					// X-axis styling covers its line, its label style and its major grid, all on
					// the first chart area only.
					PortfolioColorSettingsControl.SetLineColor<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(this.chart.ChartAreas[0], 'é', '\u009F'), HedgeSettingsControl.ႭႳ<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 587, 547), 678, 748);
					GallalorImportPhysical.Ⴅ<LabelStyle>(PortfolioSettingsPanel2.GetLabelStyle<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(this.chart.ChartAreas[0], 'ʂ', '˴'), 168, 'ô'), HedgeSettingsControl.ႭႳ<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 234, 130), 403, 'Ǐ');
					// Two grid setters run on the X axis one after the other with different
					// colors. If both reach the same grid, the color from the second call is the
					// one that stays.
					PortfolioTabsControl.SetGridLineColor<Grid>(ctlViewHistoryMesh.GetMajorGrid<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(this.chart.ChartAreas[0], 'Ͽ', 'Ή'), 'Ɵ', 396), HedgeSettingsControl.ႭႳ<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 907, 995), 892, '͛');
					PortfolioTabsControl.SetGridLineColor<Grid>(StyleHelper.GetMajorGrid<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(this.chart.ChartAreas[0], 'ˈ', 'ʾ'), 121, 105), ctlStrategiesQuickAlerts.GetBackgroundTopColor<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 452, 493), 267, 'Ĭ');

					// The Y axis gets the same line, label and grid treatment as the X axis, plus
					// a title color.
					PortfolioColorSettingsControl.SetLineColor<Axis>(HedgeSettingsControl.GetAxisY<ChartArea>(this.chart.ChartAreas[0], 'ŕ', 302), HedgeSettingsControl.ႭႳ<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 880, 792), 742, 684);
					GallalorImportPhysical.Ⴅ<LabelStyle>(PortfolioSettingsPanel2.GetLabelStyle<Axis>(HedgeSettingsControl.GetAxisY<ChartArea>(this.chart.ChartAreas[0], '̎', 885), 140, 'Ð'), HedgeSettingsControl.ႭႳ<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 366, 262), 830, '͢');
					PortfolioTabsControl.SetGridLineColor<Grid>(ctlViewHistoryMesh.GetMajorGrid<Axis>(HedgeSettingsControl.GetAxisY<ChartArea>(this.chart.ChartAreas[0], '͡', 794), 'Ⱦ', 557), HedgeSettingsControl.ႭႳ<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 952, 976), 696, 'ʟ');
					PortfolioTabsControl.SetGridLineColor<Grid>(StyleHelper.GetMajorGrid<Axis>(HedgeSettingsControl.GetAxisY<ChartArea>(this.chart.ChartAreas[0], '̼', 839), 922, 906), ctlStrategiesQuickAlerts.GetBackgroundTopColor<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 539, 562), 376, 'ş');
					PortfolioSettingsPanel2.SetAxisTitleColor<Axis>(HedgeSettingsControl.GetAxisY<ChartArea>(this.chart.ChartAreas[0], 'ű', 266), HedgeSettingsControl.ႭႳ<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 730, 690), 'ˆ', 652);

					// The Y2 axis is partly styled through helpers and partly through direct
					// property writes below.
					PortfolioColorSettingsControl.SetLineColor<Axis>(AxisAccess.GetAxisY2<ChartArea>(this.chart.ChartAreas[0], 201, 135), HedgeSettingsControl.ႭႳ<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 776, 864), 374, 316);
					GallalorImportPhysical.Ⴅ<LabelStyle>(PortfolioSettingsPanel2.GetLabelStyle<Axis>(AxisAccess.GetAxisY2<ChartArea>(this.chart.ChartAreas[0], 44, 98), 454, 'ƚ'), HedgeSettingsControl.ႭႳ<PortfolioViewHedgeHistoryDataSettings>(extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings, 724, 700), 458, 'Ɩ');
					// Y2's tick marks, title and first strip line use ForegroundColor, and its
					// major grid uses GridColor. Indexing StripLines[0] throws if the axis has no
					// strip line.
					this.chart.ChartAreas[0].AxisY2.MajorTickMark.LineColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
					this.chart.ChartAreas[0].AxisY2.MajorGrid.LineColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).GridColor;
					this.chart.ChartAreas[0].AxisY2.TitleForeColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
					this.chart.ChartAreas[0].AxisY2.StripLines[0].BackColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
					this.chart.ChartAreas[0].AxisY2.StripLines[0].BorderColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;

					// Each X-axis custom label gets the foreground color. Null entries are skipped
					// so that one missing label does not stop the loop.
					foreach (CustomLabel customLabel in this.chart.ChartAreas[0].AxisX.CustomLabels)
					{
						if (customLabel != null)
							customLabel.ForeColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
					}

					// The series are colored in pairs that share one setting: drawdown and volume
					// take UnRealized, equity and price take MarkToMarket, and the at-now and
					// trend series take AtNow. Setting BorderColor and Color to the same value
					// gives each series a border that matches its fill.
					this.drawdownSeries.BorderColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).UnRealized;
					this.drawdownSeries.Color = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).UnRealized;
					this.state.VolumeSeries.BorderColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).UnRealized;
					this.state.VolumeSeries.Color = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).UnRealized;
					this.equitySeries.BorderColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).MarkToMarket;
					this.equitySeries.Color = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).MarkToMarket;
					this.state.PriceSeries.BorderColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).MarkToMarket;
					this.state.PriceSeries.Color = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).MarkToMarket;
					this.atNowSeries.BorderColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).AtNow;
					this.atNowSeries.Color = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).AtNow;
					this.state.TrendSeries.BorderColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).AtNow;
					this.state.TrendSeries.Color = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).AtNow;
					// The reference line takes CrosshairColor for both its fill and its border.
					this.state.ReferenceLine.BackColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).CrosshairColor;
					this.state.ReferenceLine.BorderColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).CrosshairColor;

					// Every status, cursor, price, header, detail, high and count label takes
					// ForegroundColor, so all text on the control follows the same scheme.
					this.state.StatusLabel.ForeColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
					this.state.CursorLabel.ForeColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
					this.state.PriceLabel.ForeColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
					this.headerLabel1.ForeColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
					this.headerLabel2.ForeColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
					this.headerLabel3.ForeColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
					this.headerLabel4.ForeColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
					this.detailLabel.ForeColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
					this.state.HighLabel.ForeColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
					this.countLabel.ForeColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
					this.detailLabelOne.ForeColor = (extendPortfolioViewSettings as PortfolioViewHedgeHistoryDataSettings).ForegroundColor;
				}
			}
		}
		#endregion
	}
}
