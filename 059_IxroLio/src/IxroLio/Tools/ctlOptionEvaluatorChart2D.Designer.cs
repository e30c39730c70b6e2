using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using DevComponents.DotNetBar.Metro.ColorTables;
using galdaLio.Analysis;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using PremiumIntelligenceUi;
namespace IxroLio.Tools
{
	public partial class ctlOptionEvaluatorChart2D : System.Windows.Forms.UserControl
	{
		public ctlOptionEvaluatorChart2D()
		{
			points = new ChartPoint[300];
			chartState.RedrawEnabled = true;
			chartState.SelectedIndex = -1;
			chartState.HoverIndex = -1;
			chartState.PreviousIndex = -1;
			lastIndex = -1;
			accentColor = CtlAnalysisChartSettingsAxis.PickColor('ϑ', 916);
			chartState.GridColor = AddOptionToStrategyEventArgs.ResolveStatusColor(771, 847);
			chartState.MarkerWidth = 6;
			chartState.MarkerHeight = 6;
			InitializeComponent();
			LongShortPremiumIntelligence.SerializationSupport.InitializeControl<Control>(this, 996, 'ϱ');
			if (!PremiumIntelligenceData.FocusIfReady(this, 1019, 'Ϩ')) { this.CreateHandle(); }
			chartState.Handle = new HandleRef(this, base.Handle);
			frmOptionEvaluator.InitializeChart(chart, 761, 718);
			chartState.CrossHair = new beeUI.CrossHairHelper();
			ChartSeries = ((Collection<Series>)PremiumIntelligenceData.GetSeries(chart, 'Ϥ', 'ν'))[6];
			breakevenSeries = ((Collection<Series>)PremiumIntelligenceData.GetSeries(chart, 'Ž', 'Ĥ'))[5];
			chartState.ProfitSeries = ((Collection<Series>)PremiumIntelligenceData.GetSeries(chart, 'ȣ', 'ɺ'))[4];
			thirdSeries = ((Collection<Series>)PremiumIntelligenceData.GetSeries(chart, 'ͯ', '̶'))[3];
			SecondarySeries = ((Collection<Series>)PremiumIntelligenceData.GetSeries(chart, 'ɴ', 'ȭ'))[2];
			chartState.ReferenceSeries = ((Collection<Series>)PremiumIntelligenceData.GetSeries(chart, 'Ƿ', 'Ʈ'))[1];
			chartState.PrimarySeries = ((Collection<Series>)PremiumIntelligenceData.GetSeries(chart, 'Ϡ', 'ι'))[0];
			chartState.MarkerStripLine = ((Collection<StripLine>)PropertyAccessors.GetStripLines(AnalysisGridPanel.ReadAxisX(((Collection<ChartArea>)PIEntry.GetChartAreas(chart, 'ƣ', 386))[0], 442, 496), 683, 730))[0];
			chartState.CursorStripLine = ((Collection<StripLine>)PropertyAccessors.GetStripLines(AnalysisGridPanel.ReadAxisX(((Collection<ChartArea>)PIEntry.GetChartAreas(chart, '˚', 763))[0], 516, 590), 665, 744))[1];
			Resources.ctlMarketStrategy.SetSeriesEnabled(thirdSeries, false, 'Ǎ', 391);
			Resources.ctlMarketStrategy.SetSeriesEnabled(SecondarySeries, false, 'P', 26);
			Resources.ctlMarketStrategy.SetSeriesEnabled(chartState.ReferenceSeries, false, 'ɂ', 520);
			Resources.ctlMarketStrategy.SetSeriesEnabled(chartState.PrimarySeries, false, 'P', 26);
			MetroColorGeneratorParameters colorParameters = PayoffChartPanel.GetMetroColorParameters('ǆ', 434);
			int luminance = PremiumEntryList.GetColorLuminance(ctlOptionEvaluator.GetCanvasColor(ref colorParameters, '˱', 718), 696, 'ʘ');
			accentColor = luminance > 127 ? ctlVolatilityCalculator.BuildColor(570, 584) : CtlAnalysisChartSettingsAxis.PickColor('Ȃ', 583);
			Color gridColor = luminance > 127 ? ctlVolatilityCalculator.BuildColor(186, 207) : AddOptionToStrategyEventArgs.ResolveStatusColor(518, 586);
			chartState.GridColor = gridColor;
			colorParameters = PayoffChartPanel.GetMetroColorParameters('\u0019', 109);
			AnalysisGridPanel.SetBackColor<Control>(chartPanel, ctlOptionEvaluator.GetCanvasColor(ref colorParameters, 'Ä', 251), 465, 461);
			AnalysisGridPanel.SetBackColor<Control>(statusLabel, luminance > 127 ? CtlAnalysisChartSettingsAxis.PickColor('Ä', 130) : frmAnalysisChartSettings.MakeColor(255, 255, 192, 468, 'Ƅ'), 565, 552);
			colorParameters = PayoffChartPanel.GetMetroColorParameters('͓', 807);
			AnalysisGridPanel.SetBackColor<Control>(chart, ctlOptionEvaluator.GetCanvasColor(ref colorParameters, 'Ô', 235), 515, 543);
			colorParameters = PayoffChartPanel.GetMetroColorParameters('Ů', 282);
			ctlOptionEvaluatorChart3D.SetChartColors(chart, ctlOptionEvaluator.GetCanvasColor(ref colorParameters, 'α', 910), '̅', 792);
			ctlOptionEvaluatorChart3D.SetChartColors(chart, accentColor, 'Ğ', 256);
			AnalysisGridPanel.ApplyTitleForeColor(((Collection<Title>)Resources.ctlStrategyEvaluator.GetChartTitles(chart, 340, 284))[0], accentColor, 'İ', 360);
			AnalysisGridPanel.ApplyTitleForeColor(((Collection<Title>)Resources.ctlStrategyEvaluator.GetChartTitles(chart, 271, 327))[1], luminance > 127 ? SerializationSupport.MakeColorFromArgb(64, 0, 0, 0, 42, 'J') : SerializationSupport.MakeColorFromArgb(32, 255, 255, 255, 608, 'Ȁ'), 'ǒ', 394);
			Axis[] axes = (Axis[])SkewCalculator.GetChartAxes(((Collection<ChartArea>)PIEntry.GetChartAreas(chart, 'Ǐ', 494))[0], 887, '̣');
			foreach (Axis axis in axes)
			{
				if (axis != null)
				{
					Properties.Resources.SetAxisLineColor(axis, accentColor, 570, 'Ȋ');
					PayoffChartPanel.SetLabelColor(DpdCalculator.GetLabelStyle(axis, 682, 712), accentColor, 783, 829);
					SerializationSupport.SetTitleForeColor(axis, accentColor, 'ŭ', 274);
					ProbabilityMapCalculator.SetLineColor<Grid>(Resources.ctlMontecarlo.GetMajorTickMark(axis, 580, 626), accentColor, '\u0379', '̳');
					ProbabilityMapCalculator.SetLineColor<Grid>(PIEntry.GetMajorGrid(axis, 'į', 317), chartState.GridColor, 'Ģ', 'Ũ');
				}
			}
			foreach (Legend legend in (Collection<Legend>)DpdChartControl.GetLegends(chart, 292, 336))
			{
				if (legend != null)
				{
					Resources.ctlStrategyEvaluator.SetLegendColors(legend, accentColor, '²', 'Ú');
					Resources.ctlStrategyEvaluator.SetLegendColors(legend, accentColor, 'ŵ', 'Ĝ');
				}
			}
			foreach (DataPointCustomProperties item in (Collection<Series>)PremiumIntelligenceData.GetSeries(chart, '͇', '̞'))
			{
				if (item is Series)
				{
					ctlVolatilityCalculator.SetBorderColorCustom<DataPointCustomProperties>(item as Series, accentColor, 'ƶ', 427);
					Resources.ctlMarketStrategy.SetDataPointColors<DataPointCustomProperties>(item as Series, accentColor, '̡', 797);
				}
			}
			ChartSeries.Color = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
			ChartSeries.BorderColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
			breakevenSeries.Color = Extensions.Inverse(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor);
			breakevenSeries.BorderColor = breakevenSeries.Color;
			chartState.ProfitSeries.Color = luminance > 127 ? Color.Green : Color.PaleGreen;
			chartState.ProfitSeries.BorderColor = chartState.ProfitSeries.Color;
			thirdSeries.Color = luminance > 127 ? Color.FromArgb(103, 4, 4) : Color.FromArgb(251, 152, 152);
			thirdSeries.BorderColor = thirdSeries.Color;
			SecondarySeries.Color = luminance > 127 ? Color.DarkBlue : Color.LightSkyBlue;
			SecondarySeries.BorderColor = SecondarySeries.Color;
			chartState.ReferenceSeries.Color = luminance > 127 ? Color.SlateBlue : Color.FromArgb(152, 152, 251);
			chartState.ReferenceSeries.BorderColor = chartState.ReferenceSeries.Color;
			chartState.PrimarySeries.Color = luminance > 127 ? Color.FromArgb(103, 103, 4) : Color.FromArgb(251, 251, 152);
			chartState.PrimarySeries.BorderColor = chartState.PrimarySeries.Color;
			chartState.MarkerStripLine.BackColor = luminance > 127 ? Color.Navy : Color.Yellow;
			chartState.MarkerStripLine.BorderColor = chartState.MarkerStripLine.BackColor;
			chartState.MarkerStripLine.ForeColor = chartState.MarkerStripLine.BackColor;
			chartState.CursorStripLine.BackColor = accentColor;
			chartState.CursorStripLine.BorderColor = accentColor;
			chartState.CursorStripLine.ForeColor = accentColor;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (chartState.Components != null)
				{
					chartState.Components.Dispose();
					chartState.Components = null;
				}
				chartState.Input = null;
				points = null;
				ChartSeries = null;
				breakevenSeries = null;
				chartState.ProfitSeries = null;
				thirdSeries = null;
				SecondarySeries = null;
				chartState.ReferenceSeries = null;
				chartState.PrimarySeries = null;
				chartState.MarkerStripLine = null;
				chartState.CursorStripLine = null;
				chartState.CrossHair = null;
			}
			base.Dispose(disposing);
		}

		protected override void WndProc(ref Message m)
		{
			if (DpdChartControl.GetMessageId(ref m, 'Ĳ', 333) == 1025)
			{
				ProcessInputParameters();
				return;
			}
			base.WndProc(ref m);
		}

		public void DrawChart()
		{
			if (Resources.ctlStrategyEvaluator.IsControlActive<Control>(this, 'ϝ', 'χ'))
			{
				return;
			}
			if (chartState.RedrawEnabled)
			{
				beeUI.UIExtensions.PostMessage(chartState.Handle, 1025u, IntPtr.Zero, IntPtr.Zero);
			}
		}

		private void ProcessInputParameters()
		{
			OptionEvaluatorInput input = this.chartState.Input;
			if (input == null)
			{
				return;
			}
			switch (Resources.ctlStrategyEvaluator.GetInputParameterType(this.chartState.Input, 564, 'ȑ'))
			{
				case InputParameterType.UnderlyingPrice:
					this.BuildPayoffRows();
					break;
				case InputParameterType.Volatility:
					this.BuildGreekRows();
					break;
				case InputParameterType.DaysToExpiration:
					this.PopulateGreekCharts();
					break;
				case InputParameterType.Strike:
					this.PopulateSkewCharts();
					break;
			}
			this.UpdateAxisRanges();
		}
	}
}
