/*
 * Applies the current metro colour scheme to the Monte Carlo control's panels, its price chart and
 * its distribution chart. It first derives one luminance value, a text colour and a grid colour,
 * and every later step depends on them. Each `luminance > 127` test then picks between two colour
 * variants. Both charts get the same treatment for backgrounds, titles, every axis of chart area
 * 0, every legend, the first series and indexed strip lines, in that order. The distribution chart
 * then colours series 1 to 7 and its X and Y2 strip lines directly through the chart API.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using PremiumIntelligenceUi;

namespace IxroLio.Tools
{
	public partial class ctlMontecarlo : System.Windows.Forms.UserControl
	{
		private void InitializeChartSeries()
		{
			// Three surrounding controls get fixed backgrounds that do not depend on the luminance
			// test below.
			AnalysisGridPanel.SetBackColor<Control>(simulationState.QuotationPanel, ctlVolatilityCalculator.BuildColor(279, 356), 888, 868);
			AnalysisGridPanel.SetBackColor<Control>(OptionsGroup, ctlVolatilityCalculator.BuildColor(356, 279), 152, 132);
			AnalysisGridPanel.SetBackColor<Control>(simulationState.FormulaList, ctlVolatilityCalculator.BuildColor(571, 584), 60, 32);

			// `parameters` is reassigned before each `GetMetroColor` call in this method, so
			// whatever a call changes through `ref` never carries over to the next call.
			MetroColorGeneratorParameters parameters = PayoffChartPanel.GetMetroColorParameters('ν', 969);
			// Each ternary below branches on this one value with a strict greater-than: a
			// luminance of 128 takes the first operand, 127 takes the second.
			int luminance = PremiumEntryList.GetColorLuminance(ctlOptionEvaluator.GetMetroColor(ref parameters, '̖', 809), 508, 'ǜ');
			Color foreColor = luminance > 127 ? ctlVolatilityCalculator.BuildColor(9, 123) : CtlAnalysisChartSettingsAxis.PickColor('K', 14);
			Color gridColor = luminance > 127 ? ctlVolatilityCalculator.BuildColor(612, 529) : AddOptionToStrategyEventArgs.ResolveStatusColor(555, 615);
			// Both colours are stored on `simulationState` as well as kept in locals, so they
			// outlive this method.
			simulationState.TextColor = foreColor;
			simulationState.GridColor = gridColor;

			// Price chart
			parameters = PayoffChartPanel.GetMetroColorParameters('U', 33);
			AnalysisGridPanel.SetBackColor<Control>(priceChart, ctlOptionEvaluator.GetMetroColor(ref parameters, ')', 22), 660, 648);
			parameters = PayoffChartPanel.GetMetroColorParameters('Ú', 174);
			ctlOptionEvaluatorChart3D.SetChartColors<Chart>(priceChart, ctlOptionEvaluator.GetMetroColor(ref parameters, 'Τ', 923), 'ɂ', 607);
			ctlOptionEvaluatorChart3D.SetChartColors<Chart>(priceChart, foreColor, 'k', 117);
			// Titles 0, 1 and 2 are reached by index, so the price chart must already hold at
			// least three titles or the indexer throws. Title 0 gets `foreColor`; titles 1 and 2
			// share one luminance-dependent colour.
			AnalysisGridPanel.ApplyTitleForeColor<Title>(IxroLio.Tools.Resources.ctlStrategyEvaluator.GetChartTitles<Chart>(priceChart, 878, 806)[0], foreColor, '͂', 794);
			AnalysisGridPanel.ApplyTitleForeColor<Title>(IxroLio.Tools.Resources.ctlStrategyEvaluator.GetChartTitles<Chart>(priceChart, 426, 482)[1], luminance > 127 ? SerializationSupport.MakeColorFromArgb(64, 0, 0, 0, 418, 'ǂ') : SerializationSupport.MakeColorFromArgb(32, 255, 255, 255, 323, 'ģ'), 'ï', 183);
			AnalysisGridPanel.ApplyTitleForeColor<Title>(IxroLio.Tools.Resources.ctlStrategyEvaluator.GetChartTitles<Chart>(priceChart, 906, 962)[2], luminance > 127 ? SerializationSupport.MakeColorFromArgb(64, 0, 0, 0, 678, 'ˆ') : SerializationSupport.MakeColorFromArgb(32, 255, 255, 255, 182, 'Ö'), '˝', 645);

			// Every axis of the first chart area gets `foreColor` for its line, labels, title and
			// tick marks. Only the major grid gets `gridColor`.
			foreach (Axis axis in SkewCalculator.GetChartAxes<ChartArea>(PIEntry.GetChartAreas<Chart>(priceChart, 'Ǘ', 502)[0], 536, 'Ɍ'))
			{
				IxroLio.Tools.Properties.Resources.SetAxisLineColor<Axis>(axis, foreColor, 874, '͚');
				PayoffChartPanel.SetLabelColor<LabelStyle>(DpdCalculator.GetLabelStyle<Axis>(axis, 563, 593), foreColor, 210, 224);
				SerializationSupport.SetTitleForeColor<Axis>(axis, foreColor, 'Ʒ', 456);
				ProbabilityMapCalculator.SetLineColor<Grid>(IxroLio.Tools.Resources.ctlMontecarlo.GetMajorTickMark<Axis>(axis, 15, 57), foreColor, 'Ν', 'ϗ');
				ProbabilityMapCalculator.SetLineColor<Grid>(PIEntry.GetMajorGrid<Axis>(axis, 'ͩ', 891), gridColor, '\u0099', 'Ó');
			}

			// Each legend goes through `SetLegendColors` twice with the same colour; only the
			// trailing arguments differ.
			foreach (Legend legend in DpdChartControl.GetLegends<Chart>(priceChart, 581, 561))
			{
				IxroLio.Tools.Resources.ctlStrategyEvaluator.SetLegendColors<Legend>(legend, foreColor, 'ʓ', '˻');
				IxroLio.Tools.Resources.ctlStrategyEvaluator.SetLegendColors<Legend>(legend, foreColor, '̬', 'ͅ');
			}

			parameters = PayoffChartPanel.GetMetroColorParameters('ͣ', 791);
			frmOptionEvaluator.SetPointColor<DataPointCustomProperties>(PremiumIntelligenceData.GetSeries<Chart>(priceChart, 'ÿ', '¦')[0], ctlOptionEvaluatorChart3D.MakeColor(64, ctlOptionEvaluator.GetMetroColor(ref parameters, 'Ǳ', 433), 'Ǝ', 'ƕ'), 'ϴ', '\u038D');
			// The border reads back the colour that series 0 received on the previous line, so
			// these two lines must stay in this order.
			ctlVolatilityCalculator.SetBorderColorCustom<DataPointCustomProperties>(PremiumIntelligenceData.GetSeries<Chart>(priceChart, 'ʏ', '˖')[0], PIEntry.GetPointColor<DataPointCustomProperties>(PremiumIntelligenceData.GetSeries<Chart>(priceChart, 'Ā', 'ř')[0], 899, 911), 'ɓ', 590);

			StripLinesCollection priceStripLines = PropertyAccessors.GetStripLines<Axis>(ctlMarketStrategy.GetChartAxis<ChartArea>(PIEntry.GetChartAreas<Chart>(priceChart, 'ɺ', 603)[0], 612, 'ɜ'), 85, 36);
			SymbolGridControl.SetStripLineColors<StripLine>(priceStripLines[0], foreColor, 'Ɛ', 488);
			AddOptionToStrategyEventArgs.SetStripLineBorderColor<StripLine>(priceStripLines[0], foreColor, 1003, 'ϐ');
			SymbolGridControl.SetStripLineColors<StripLine>(priceStripLines[0], foreColor, '<', 69);
			SymbolGridControl.SetStripLineColors<StripLine>(priceStripLines[1], luminance > 127 ? AddOptionToStrategyEventArgs.ResolveStatusColor(654, 707) : ctlVolatilityCalculator.BuildColor(583, 560), 'Ÿ', 256);
			AddOptionToStrategyEventArgs.SetStripLineBorderColor<StripLine>(priceStripLines[1], frmOptionEvaluator.GetBackColor<StripLine>(priceStripLines[1], 561, 539), 549, 'Ȟ');
			SymbolGridControl.SetStripLineColors<StripLine>(priceStripLines[1], frmOptionEvaluator.GetBackColor<StripLine>(priceStripLines[1], 286, 308), 'ª', 211);
			SymbolGridControl.SetStripLineColors<StripLine>(priceStripLines[2], luminance > 127 ? IxroLio.Tools.Resources.ctlMarketStrategy.ChooseColorByCode(644, 761) : ctlVolatilityCalculator.BuildColor(395, 509), 'Ț', 610);
			AddOptionToStrategyEventArgs.SetStripLineBorderColor<StripLine>(priceStripLines[2], frmOptionEvaluator.GetBackColor<StripLine>(priceStripLines[2], 490, 448), 862, 'ͥ');
			SymbolGridControl.SetStripLineColors<StripLine>(priceStripLines[2], frmOptionEvaluator.GetBackColor<StripLine>(priceStripLines[2], 1021, 983), 'ɨ', 529);

			// Distribution chart
			Chart distributionChart = simulationState.DistributionChart;
			parameters = PayoffChartPanel.GetMetroColorParameters('ˇ', 691);
			AnalysisGridPanel.SetBackColor<Control>(distributionChart, ctlOptionEvaluator.GetMetroColor(ref parameters, '9', 6), 513, 541);
			parameters = PayoffChartPanel.GetMetroColorParameters('\u0087', 243);
			ctlOptionEvaluatorChart3D.SetChartColors<Chart>(distributionChart, ctlOptionEvaluator.GetMetroColor(ref parameters, 'Ί', 949), 'ˇ', 730);
			ctlOptionEvaluatorChart3D.SetChartColors<Chart>(distributionChart, foreColor, 'ƛ', 389);

			// Null entries in the title collection are skipped. This loop gives every title the
			// muted luminance colour.
			foreach (Title title in IxroLio.Tools.Resources.ctlStrategyEvaluator.GetChartTitles<Chart>(distributionChart, 882, 826))
			{
				if (title != null)
				{
					AnalysisGridPanel.ApplyTitleForeColor<Title>(title, luminance > 127 ? SerializationSupport.MakeColorFromArgb(64, 0, 0, 0, 255, '\u009F') : SerializationSupport.MakeColorFromArgb(32, 255, 255, 255, 859, '̻'), 'Ď', 342);
				}
			}
			// Runs after the loop, so title 0 ends up with `foreColor` while the other titles keep
			// the muted colour.
			AnalysisGridPanel.ApplyTitleForeColor<Title>(IxroLio.Tools.Resources.ctlStrategyEvaluator.GetChartTitles<Chart>(distributionChart, 0, 72)[0], foreColor, 'l', 52);

			foreach (Axis axis in SkewCalculator.GetChartAxes<ChartArea>(PIEntry.GetChartAreas<Chart>(distributionChart, '͞', 895)[0], 715, 'ʟ'))
			{
				IxroLio.Tools.Properties.Resources.SetAxisLineColor<Axis>(axis, foreColor, 526, 'Ⱦ');
				PayoffChartPanel.SetLabelColor<LabelStyle>(DpdCalculator.GetLabelStyle<Axis>(axis, 605, 575), foreColor, 149, 167);
				SerializationSupport.SetTitleForeColor<Axis>(axis, foreColor, 'ɝ', 546);
				ProbabilityMapCalculator.SetLineColor<Grid>(IxroLio.Tools.Resources.ctlMontecarlo.GetMajorTickMark<Axis>(axis, 411, 429), foreColor, 'Ŵ', 'ľ');
				ProbabilityMapCalculator.SetLineColor<Grid>(PIEntry.GetMajorGrid<Axis>(axis, '\u0344', 854), gridColor, '²', 'ø');
			}

			foreach (Legend legend in DpdChartControl.GetLegends<Chart>(distributionChart, 471, 419))
			{
				IxroLio.Tools.Resources.ctlStrategyEvaluator.SetLegendColors<Legend>(legend, foreColor, 'ă', 'ū');
				IxroLio.Tools.Resources.ctlStrategyEvaluator.SetLegendColors<Legend>(legend, foreColor, '̕', 'ͼ');
			}

			parameters = PayoffChartPanel.GetMetroColorParameters('Ã', 183);
			// Unlike the price chart, series 0 here takes its border from a separately generated
			// metro colour instead of copying its own fill.
			frmOptionEvaluator.SetPointColor<DataPointCustomProperties>(PremiumIntelligenceData.GetSeries<Chart>(distributionChart, 'ς', 'Λ')[0], ctlOptionEvaluatorChart3D.MakeColor(64, ctlOptionEvaluator.GetMetroColor(ref parameters, '\u009C', 220), 'l', 'w'), 'ƃ', 'Ǻ');
			parameters = PayoffChartPanel.GetMetroColorParameters('Ʉ', 560);
			ctlVolatilityCalculator.SetBorderColorCustom<DataPointCustomProperties>(PremiumIntelligenceData.GetSeries<Chart>(distributionChart, 'w', '.')[0], ctlOptionEvaluator.GetMetroColor(ref parameters, 'E', 5), 'ư', 429);

			// `parameters` is overwritten with the style manager's current generator parameters,
			// and `BaseColor` is read from them directly rather than through `GetMetroColor`.
			parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
			// Series 1 uses the `Inverse` of the base colour. Every series from here down gets a
			// border equal to its fill, and indexing up to `Series[7]` requires at least eight
			// series.
			distributionChart.Series[1].Color = calneVo.Extensions.Inverse(parameters.BaseColor);
			distributionChart.Series[1].BorderColor = distributionChart.Series[1].Color;
			// Series 2 and 3, 4 and 5, and 6 and 7 form pairs sharing one colour. The odd member
			// copies from its even partner, so the even one must be set first. The high-luminance
			// branch picks the darker named colour, for example `RoyalBlue` rather than
			// `LightSkyBlue`.
			distributionChart.Series[2].Color = luminance > 127 ? Color.RoyalBlue : Color.LightSkyBlue;
			distributionChart.Series[2].BorderColor = distributionChart.Series[2].Color;
			distributionChart.Series[3].Color = distributionChart.Series[2].Color;
			distributionChart.Series[3].BorderColor = distributionChart.Series[2].Color;
			distributionChart.Series[4].Color = luminance > 127 ? Color.DarkOrange : Color.FromArgb(251, 251, 152);
			distributionChart.Series[4].BorderColor = distributionChart.Series[4].Color;
			distributionChart.Series[5].Color = distributionChart.Series[4].Color;
			distributionChart.Series[5].BorderColor = distributionChart.Series[4].Color;
			distributionChart.Series[6].Color = luminance > 127 ? Color.Magenta : Color.FromArgb(251, 152, 251);
			distributionChart.Series[6].BorderColor = distributionChart.Series[6].Color;
			distributionChart.Series[7].Color = distributionChart.Series[6].Color;
			distributionChart.Series[7].BorderColor = distributionChart.Series[6].Color;

			StripLinesCollection xStripLines = distributionChart.ChartAreas[0].AxisX.StripLines;
			xStripLines[0].BackColor = foreColor;
			xStripLines[0].BorderColor = foreColor;

			StripLinesCollection y2StripLines = distributionChart.ChartAreas[0].AxisY2.StripLines;
			y2StripLines[0].BackColor = foreColor;
			y2StripLines[0].BorderColor = foreColor;
			y2StripLines[0].ForeColor = foreColor;
			y2StripLines[1].BackColor = luminance > 127 ? Color.Green : Color.Lime;
			y2StripLines[1].BorderColor = y2StripLines[1].BackColor;
			y2StripLines[1].ForeColor = y2StripLines[1].BackColor;
			y2StripLines[2].BackColor = luminance > 127 ? Color.Maroon : Color.Red;
			y2StripLines[2].BorderColor = y2StripLines[2].BackColor;
			y2StripLines[2].ForeColor = y2StripLines[2].BackColor;

			parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
			// The layout panel takes the canvas colour from freshly read style-manager parameters,
			// not from any value computed earlier in this method.
			layoutPanel.BackColor = parameters.CanvasColor;
		}
	}
}
