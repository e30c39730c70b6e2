/*
 * Restyles a portfolio Greeks chart from the portfolio's saved view settings. ApplySettings checks
 * that a portfolio and its view settings exist, then picks a settings object by the current
 * labelStyles value. If that object is a PortfolioViewGreeksSettings, its colours are copied into
 * this control's colour fields and into the chart held by chartHost. That covers the background,
 * legend, titles, axes, grids, strip lines and custom labels, and then the point colours of eight
 * series. The chart must already have at least two chart areas, a legend and the strip lines this
 * code indexes.
 */
namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl
	{
		#region Methods

		/// <summary>
		/// Takes no arguments and reads the portfolio, labelStyles and chartHost fields. If any
		/// guard or the type test fails, it returns without touching the chart, so an earlier
		/// colour scheme stays on screen. It can be called again at any time to repaint with the
		/// current settings.
		/// </summary>
		public void ApplySettings()
		{
			// With no portfolio there are no view settings to read, so nothing is restyled and the
			// colour fields keep their previous values.
			if (portfolio == null)
				return;

			// This result is used only as a null check. Each switch branch below calls
			// GetViewSettings again and passes that new result on.
			if (PortfolioCharts.StrategyHedgeForm.GetViewSettings<galdaLio.PortfolioData>(portfolio, 400, 416) == null)
				return;

			// Held as object because the three branches go through different helper types. Whether
			// there is anything to apply is decided by the type test below, not by this
			// declaration.
			object m = null;
			// There is no default branch. A labelStyles value outside the three listed cases
			// leaves m null, so the type test fails and the method ends without changes. Example:
			// with Secondary, m comes from ChartTextHelper.GetGreeksSettings. If that returns null
			// or another type, nothing is recoloured.
			switch (labelStyles)
			{
				case ChartPartControl.LabelStyleSet.Primary:
					m = PortfolioChartControl2.GetGreeksSettings<galdaLio.Portfolio.PortfolioViewSettings>(PortfolioCharts.StrategyHedgeForm.GetViewSettings<galdaLio.PortfolioData>(portfolio, 295, 279), 945, 'ϕ');
					break;
				case ChartPartControl.LabelStyleSet.Secondary:
					m = ChartTextHelper.GetGreeksSettings<galdaLio.Portfolio.PortfolioViewSettings>(PortfolioCharts.StrategyHedgeForm.GetViewSettings<galdaLio.PortfolioData>(portfolio, 513, 561), 895, 784);
					break;
				case ChartPartControl.LabelStyleSet.Tertiary:
					m = BloombergRatesRow.GetGreeksSettings<galdaLio.Portfolio.PortfolioViewSettings>(PortfolioCharts.StrategyHedgeForm.GetViewSettings<galdaLio.PortfolioData>(portfolio, 383, 335), 423, 'ƥ');
					break;
			}

			// Every later use of m relies on this test. Because it passed, both the `as` casts and
			// the direct casts of m inside this block get the same non-null
			// PortfolioViewGreeksSettings instance.
			if (m is galdaLio.Portfolio.PortfolioViewGreeksSettings)
			{
				// These three fields are set only here. They keep their old values whenever the
				// method returns early.
				borderColor = IxroLio.Portfolio.Import.GallalorImportPhysical.GetForegroundColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>(m as galdaLio.Portfolio.PortfolioViewGreeksSettings, 'µ', 250);
				baseColor = PortfolioCharts.BackgroundHelpers.GetBaseColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>(m as galdaLio.Portfolio.PortfolioViewGreeksSettings, 113, 42);
				gridLineColor = PortfolioCharts.BackgroundHelpers.GetBaseColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>(m as galdaLio.Portfolio.PortfolioViewGreeksSettings, 850, 782);
				// The negative-values colour goes onto chartHost itself rather than onto a chart
				// element, so chartHost holds it for its own use.
				var bd = HedgeSettingsControl.GetNegativeValuesColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>(m as galdaLio.Portfolio.PortfolioViewGreeksSettings, '̘', '\u0344');
				chartHost.NegativeValuesColor = bd;
				// Back colour of the whole Chart control, taken from the settings through
				// GetBackgroundTopColor.
				CashFlowSettingsControl.SetBackColor<System.Windows.Forms.Control>(chartHost.Chart, OptionPanelState.GetBackgroundTopColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>(m as galdaLio.Portfolio.PortfolioViewGreeksSettings, '\u0018', 33), '\u034F', 'Ϳ');
				BloombergStrategyImporter.SetChartSecondaryColor<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, CurrencyRateEditor.GetGreeksColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>(m as galdaLio.Portfolio.PortfolioViewGreeksSettings, 103, '\u001C'), 387, 504);
				// Only the first legend is recoloured. The chart must have at least one legend, or
				// the index throws.
				IxroLio.Portfolio.Import.GallalorImport.SetLegendForeColor<System.Windows.Forms.DataVisualization.Charting.Legend>(ChartTextHelper.GetLegends<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, 'Ŵ', 'ř')[(0x0)], IxroLio.Portfolio.Import.GallalorImportPhysical.GetForegroundColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>(m as galdaLio.Portfolio.PortfolioViewGreeksSettings, 'έ', 994), 'ͯ', 855);
				// Every title returned by GetTitles is given the same foreground-derived colour,
				// so titles added to the chart later also pick it up on the next call.
				foreach (var res in ChartTextHelper.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, (0x2C4), (0x296)))
				{
					PayoffSettingsPanel.SetTitleForeColor<System.Windows.Forms.DataVisualization.Charting.Title>(res, IxroLio.Portfolio.Import.GallalorImportPhysical.GetForegroundColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>(m as galdaLio.Portfolio.PortfolioViewGreeksSettings, 'ŝ', 274), (0x35C), (0x302));
				}

				// Axis styling runs per chart area: area 0 uses AxisX and AxisY, area 1 uses AxisX
				// and AxisY2. Each axis gets its line colour, label colour and major grid colour
				// in that order. ChartAreas[0] and ChartAreas[1] must both exist, or the indexer
				// throws.
				CashFlowSettingsControl.SetAxisLineColor<System.Windows.Forms.DataVisualization.Charting.Axis>(
					HedgeSettingsForm2.GetAxisX<System.Windows.Forms.DataVisualization.Charting.ChartArea>(QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, (0x161), 'ń')[(0x0)], 806, '̯'), IxroLio.Portfolio.Import.GallalorImportPhysical.GetForegroundColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>((galdaLio.Portfolio.PortfolioViewGreeksSettings)m, 'ε', 1018), (0x1CA), 434);
				IxroLio.Portfolio.Resources.Controls.Simulation.SetLabelForeColor<System.Windows.Forms.DataVisualization.Charting.LabelStyle>(OptionPanelState.GetLabelStyle<System.Windows.Forms.DataVisualization.Charting.Axis>(HedgeSettingsForm2.GetAxisX<System.Windows.Forms.DataVisualization.Charting.ChartArea>(QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, (0x236), 'ȓ')[(0x0)], 703, 'ʶ'), 'ǈ', 'ǯ'), IxroLio.Portfolio.Import.GallalorImportPhysical.GetForegroundColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>((galdaLio.Portfolio.PortfolioViewGreeksSettings)m, 'á', 174), 114, 72);
				IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.SetGridLineColor<System.Windows.Forms.DataVisualization.Charting.Grid>(IxroLio.Portfolio.Resources.Controls.CtlAnalysis.GetMajorGrid<System.Windows.Forms.DataVisualization.Charting.Axis>(HedgeSettingsForm2.GetAxisX<System.Windows.Forms.DataVisualization.Charting.ChartArea>(QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, 853, 'Ͱ')[(0x0)], 635, 'ɲ'), '\u0092', (0x82)), IxroLio.Portfolio.Import.GallalorImportPhysical.GetForegroundColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>((galdaLio.Portfolio.PortfolioViewGreeksSettings)m, 'Ë', (0x84)), 766, '˙');
				// This group repeats the X-axis styling for the second chart area, ChartAreas[1].
				CashFlowSettingsControl.SetAxisLineColor<System.Windows.Forms.DataVisualization.Charting.Axis>(HedgeSettingsForm2.GetAxisX<System.Windows.Forms.DataVisualization.Charting.ChartArea>(QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, 0, '%')[(0x1)], 163, 'ª'), IxroLio.Portfolio.Import.GallalorImportPhysical.GetForegroundColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>((galdaLio.Portfolio.PortfolioViewGreeksSettings)m, 'Ð', 159), 355, 283);
				IxroLio.Portfolio.Resources.Controls.Simulation.SetLabelForeColor<System.Windows.Forms.DataVisualization.Charting.LabelStyle>(OptionPanelState.GetLabelStyle<System.Windows.Forms.DataVisualization.Charting.Axis>(HedgeSettingsForm2.GetAxisX<System.Windows.Forms.DataVisualization.Charting.ChartArea>(QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, (0x26E), 'ɋ')[(0x1)], 811, '̢'), 'ʱ', 'ʖ'), IxroLio.Portfolio.Import.GallalorImportPhysical.GetForegroundColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>(m as galdaLio.Portfolio.PortfolioViewGreeksSettings, 'Ō', 259), 603, 609);
				IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.SetGridLineColor<System.Windows.Forms.DataVisualization.Charting.Grid>(IxroLio.Portfolio.Resources.Controls.CtlAnalysis.GetMajorGrid<System.Windows.Forms.DataVisualization.Charting.Axis>(HedgeSettingsForm2.GetAxisX<System.Windows.Forms.DataVisualization.Charting.ChartArea>(QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, 860, '\u0379')[(0x1)], 525, 'Ȅ'), '˳', 739), IxroLio.Portfolio.Import.GallalorImportPhysical.GetForegroundColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>(m as galdaLio.Portfolio.PortfolioViewGreeksSettings, '˝', (0x292)), 349, 'ź');
				// For area 0 the primary Y axis is styled. The second area is styled on its
				// secondary Y axis below.
				CashFlowSettingsControl.SetAxisLineColor<System.Windows.Forms.DataVisualization.Charting.Axis>(PortfolioLine.GetAxisY<System.Windows.Forms.DataVisualization.Charting.ChartArea>(QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, 161, '\u0084')[(0x0)], 629, 545), IxroLio.Portfolio.Import.GallalorImportPhysical.GetForegroundColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>((galdaLio.Portfolio.PortfolioViewGreeksSettings)m, 'û', 180), 931, 987);
				IxroLio.Portfolio.Resources.Controls.Simulation.SetLabelForeColor<System.Windows.Forms.DataVisualization.Charting.LabelStyle>(OptionPanelState.GetLabelStyle<System.Windows.Forms.DataVisualization.Charting.Axis>(PortfolioLine.GetAxisY<System.Windows.Forms.DataVisualization.Charting.ChartArea>(QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, (0x2CB), 'ˮ')[(0x0)], (0x3BA), 1006), 'Ë', 'ì'), IxroLio.Portfolio.Import.GallalorImportPhysical.GetForegroundColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>(m as galdaLio.Portfolio.PortfolioViewGreeksSettings, 'ò', 189), (0x3F0), 970);
				IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.SetGridLineColor<System.Windows.Forms.DataVisualization.Charting.Grid>(IxroLio.Portfolio.Resources.Controls.CtlAnalysis.GetMajorGrid<System.Windows.Forms.DataVisualization.Charting.Axis>(PortfolioLine.GetAxisY<System.Windows.Forms.DataVisualization.Charting.ChartArea>(QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, 822, '̓')[(0x0)], 801, 885), 'Ĳ', 290), IxroLio.Portfolio.Import.GallalorImportPhysical.GetForegroundColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>((galdaLio.Portfolio.PortfolioViewGreeksSettings)m, 'Ƥ', (0x1EB)), 846, 'ͩ');
				// Area 1 uses AxisY2. Its AxisY is not recoloured by this method.
				CashFlowSettingsControl.SetAxisLineColor<System.Windows.Forms.DataVisualization.Charting.Axis>(RenameDialog.GetAxisY2<System.Windows.Forms.DataVisualization.Charting.ChartArea>(QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, 710, 'ˣ')[(0x1)], 603, 616), IxroLio.Portfolio.Import.GallalorImportPhysical.GetForegroundColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>((galdaLio.Portfolio.PortfolioViewGreeksSettings)m, 'ɻ', 564), 1021, 901);
				IxroLio.Portfolio.Resources.Controls.Simulation.SetLabelForeColor<System.Windows.Forms.DataVisualization.Charting.LabelStyle>(OptionPanelState.GetLabelStyle<System.Windows.Forms.DataVisualization.Charting.Axis>(RenameDialog.GetAxisY2<System.Windows.Forms.DataVisualization.Charting.ChartArea>(QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, 719, '˪')[(0x1)], 361, 346), 'Ƃ', 'ƥ'), IxroLio.Portfolio.Import.GallalorImportPhysical.GetForegroundColor<galdaLio.Portfolio.PortfolioViewGreeksSettings>((galdaLio.Portfolio.PortfolioViewGreeksSettings)m, '®', 225), 742, 732);
				// This sets the major grid of area 1's AxisY2 from ForegroundColor directly rather
				// than through a helper.
				IxroLio.Portfolio.Resources.Controls.CtlAnalysis.GetMajorGrid<System.Windows.Forms.DataVisualization.Charting.Axis>(RenameDialog.GetAxisY2<System.Windows.Forms.DataVisualization.Charting.ChartArea>(QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(chartHost.Chart, 523, 'Ȯ')[(0x1)], 85, 102), 'Ȫ', 570).LineColor = (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ForegroundColor;
				// These direct assignments run after the helper calls above. Wherever both touch
				// the same grid, GridColor is the colour that remains. Area 0's AxisY and area 1's
				// AxisY2 are the two value axes that get it.
				chartHost.Chart.ChartAreas[(0x0)].AxisX.MajorGrid.LineColor = (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).GridColor;
				chartHost.Chart.ChartAreas[(0x1)].AxisX.MajorGrid.LineColor = (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).GridColor;
				chartHost.Chart.ChartAreas[(0x0)].AxisY.MajorGrid.LineColor = (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).GridColor;
				chartHost.Chart.ChartAreas[(0x1)].AxisY2.MajorGrid.LineColor = (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).GridColor;
				// StripLines[0] must exist on area 0's AxisY and on area 1's AxisY2, or the
				// indexer throws. Back and border colour are both set to ForegroundColor, so the
				// strip appears as one solid band.
				chartHost.Chart.ChartAreas[(0x0)].AxisY.StripLines[(0x0)].BackColor = (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ForegroundColor;
				chartHost.Chart.ChartAreas[(0x0)].AxisY.StripLines[(0x0)].BorderColor = (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ForegroundColor;
				chartHost.Chart.ChartAreas[(0x1)].AxisY2.StripLines[(0x0)].BackColor = (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ForegroundColor;
				chartHost.Chart.ChartAreas[(0x1)].AxisY2.StripLines[(0x0)].BorderColor = (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ForegroundColor;
				// Only area 0's X axis has its custom labels recoloured. Labels on area 1's axes
				// keep their own colours.
				foreach (System.Windows.Forms.DataVisualization.Charting.CustomLabel label in chartHost.Chart.ChartAreas[(0x0)].AxisX.CustomLabels)
				{
					// Since the loop variable is already typed as CustomLabel, this test passes
					// for each non-null entry and skips only null ones.
					if (label is System.Windows.Forms.DataVisualization.Charting.CustomLabel)
						(label as System.Windows.Forms.DataVisualization.Charting.CustomLabel).ForeColor = (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ForegroundColor;
				}

				// Each Greek has a colour and a transparency, passed together with
				// ForegroundColor. Delta is used for primarySeries, Theta for secondarySeries,
				// Vega for chartHost.VegaSeries and Rho for tertiarySeries.
				this.ColorDataPoints(primarySeries, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).DeltaColor, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).DeltaTransparency, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ForegroundColor);
				this.ColorDataPoints(secondarySeries, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ThetaColor, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ThetaTransparency, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ForegroundColor);
				this.ColorDataPoints(chartHost.VegaSeries, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).VegaColor, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).VegaTransparency, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ForegroundColor);
				this.ColorDataPoints(tertiarySeries, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).RhoColor, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).RhoTransparency, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ForegroundColor);
				// The same four colour and transparency pairs are applied again to the second set
				// of series. DeltaSeries, ThetaSeries and RhoSeries match their Greek, and
				// TotalSeries shares Vega's colour and transparency.
				this.ColorDataPoints(chartHost.DeltaSeries, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).DeltaColor, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).DeltaTransparency, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ForegroundColor);
				this.ColorDataPoints(chartHost.ThetaSeries, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ThetaColor, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ThetaTransparency, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ForegroundColor);
				this.ColorDataPoints(TotalSeries, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).VegaColor, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).VegaTransparency, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ForegroundColor);
				this.ColorDataPoints(chartHost.RhoSeries, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).RhoColor, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).RhoTransparency, (m as galdaLio.Portfolio.PortfolioViewGreeksSettings).ForegroundColor);
			}
		}

		#endregion
	}
}
