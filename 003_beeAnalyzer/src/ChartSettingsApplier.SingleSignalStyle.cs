/*
 * Restyles a Windows Forms chart from a SingleSignal_Chart_Settings object in one static pass.
 * Colors from the settings are handed, with the chart, its first series or its first chart area,
 * to helper calls; then the first area's four major grids are made dotted, its cursors are colored
 * and its axis title fonts are made bold. The first title is made bold, and finally every axis,
 * strip line, legend, series label and title across the chart gets the settings' text color. Each
 * index 0 access is guarded by a count check, so charts with no series, areas or titles skip those
 * steps instead of throwing.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using beeAnalyzer;
using fenviLin;

namespace ႷႷ
{
	internal sealed partial class ChartSettingsApplier
	{
		/// <summary>
		/// A null chart throws at the first Series access, and a null settings object throws when
		/// its first color is read.
		/// </summary>
		public static void ApplySingleSignalStyle(Chart FinalChart, SingleSignal_Chart_Settings _Style)
		{
			// Indexing Series[0] on an empty collection would throw ArgumentOutOfRangeException,
			// so the signal color step is skipped when the chart has no series.
			if (FinalChart.Series.Count > 0)
			{
				Series firstSeries = FinalChart.Series[0];
				// The signal series color is passed on only when this call returns false.
				if (!BackTestReport_Weekly.ႨႳ<object>(firstSeries, 954, 'ϲ'))
				{
					BackTestReport_Analysis.ႣႰ<DataPointCustomProperties>(firstSeries, _Style.SignalSerie_color, 271, 'Ś');
				}
			}
			// These three calls receive the whole chart with the two background colors and
			// GradientStyle.TopBottom, and they run whether or not any series exists.
			global::ႷႷ.ႼႥ.Ⴐ<Chart>(FinalChart, _Style.BackgroundTop_Color, 887, 860);
			BackTestReport_Trades.ႠႼ<Chart>(FinalChart, _Style.backgroundBottom_Color, 861, '̃');
			MyNRichTextLabel.ႷႣ<Chart>(FinalChart, GradientStyle.TopBottom, 'ȅ', 598);
			// Everything in this block works on the first chart area only; any further areas get
			// just the text colors from the loops at the end.
			if (FinalChart.ChartAreas.Count > 0)
			{
				ChartDataTableHelper.Ⴗ<ChartArea>(FinalChart.ChartAreas[0], _Style.InnerBackgroundTop_color, 'Ȣ', 'ɵ');
				BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴄ<ChartArea>(FinalChart.ChartAreas[0], _Style.InnerbackgroundBottom_color, 619, 'ɵ');
				// Each group of four lines hands the same settings color to four call chains that
				// start from ChartAreas[0]; lines up to 43 use Text_color and the group after them
				// uses Grid_color.
				beeAnalyzer.controller.Graphs.Ⴗ<LabelStyle>(MyNTreeNode_AGGREGATE.Ⴃ<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(FinalChart.ChartAreas[0], 121, 112), 100, 108), _Style.Text_color, 'ǂ', 455);
				beeAnalyzer.controller.Graphs.Ⴗ<LabelStyle>(MyNTreeNode_AGGREGATE.Ⴃ<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(FinalChart.ChartAreas[0], 537, 531), 286, 278), _Style.Text_color, '³', 182);
				beeAnalyzer.controller.Graphs.Ⴗ<LabelStyle>(MyNTreeNode_AGGREGATE.Ⴃ<Axis>(BackTestReport_Analysis.ႣႣ<ChartArea>(FinalChart.ChartAreas[0], 774, '͋'), 11, 3), _Style.Text_color, 'ϝ', 984);
				beeAnalyzer.controller.Graphs.Ⴗ<LabelStyle>(MyNTreeNode_AGGREGATE.Ⴃ<Axis>(FORM_AggregateChart_CHARTS_Settings.ႭႰ<ChartArea>(FinalChart.ChartAreas[0], 'ϻ', 898), 608, 616), _Style.Text_color, 'ǽ', 504);
				BackTestReport_Weekly.ႤႥ<Grid>(BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.Ⴓ<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(FinalChart.ChartAreas[0], 78, 71), 413, 424), _Style.Text_color, 'Ȟ', 'ɢ');
				BackTestReport_Weekly.ႤႥ<Grid>(BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.Ⴓ<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(FinalChart.ChartAreas[0], 281, 275), 222, 235), _Style.Text_color, 'ò', '\u008E');
				BackTestReport_Weekly.ႤႥ<Grid>(BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.Ⴓ<Axis>(BackTestReport_Analysis.ႣႣ<ChartArea>(FinalChart.ChartAreas[0], 880, '̽'), 745, 732), _Style.Text_color, 'ɛ', 'ȧ');
				BackTestReport_Weekly.ႤႥ<Grid>(BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.Ⴓ<Axis>(FORM_AggregateChart_CHARTS_Settings.ႭႰ<ChartArea>(FinalChart.ChartAreas[0], 'ê', 147), 651, 702), _Style.Text_color, '/', 'S');
				BackTestReport_AGGREGATE_GANTT.TagPerInterval.Ⴓ<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(FinalChart.ChartAreas[0], 51, 58), _Style.Text_color, '\u0005', 1);
				BackTestReport_AGGREGATE_GANTT.TagPerInterval.Ⴓ<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(FinalChart.ChartAreas[0], 361, 355), _Style.Text_color, 'γ', 951);
				BackTestReport_AGGREGATE_GANTT.TagPerInterval.Ⴓ<Axis>(BackTestReport_Analysis.ႣႣ<ChartArea>(FinalChart.ChartAreas[0], 946, 'Ͽ'), _Style.Text_color, 'l', 104);
				BackTestReport_AGGREGATE_GANTT.TagPerInterval.Ⴓ<Axis>(FORM_AggregateChart_CHARTS_Settings.ႭႰ<ChartArea>(FinalChart.ChartAreas[0], 'ʌ', 757), _Style.Text_color, '̦', 802);
				BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴗ<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(FinalChart.ChartAreas[0], 993, 1000), _Style.Text_color, '̃', 771);
				BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴗ<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(FinalChart.ChartAreas[0], 253, 247), _Style.Text_color, ']', 93);
				BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴗ<Axis>(BackTestReport_Analysis.ႣႣ<ChartArea>(FinalChart.ChartAreas[0], 308, 'Ź'), _Style.Text_color, '\u0084', 132);
				BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴗ<Axis>(FORM_AggregateChart_CHARTS_Settings.ႭႰ<ChartArea>(FinalChart.ChartAreas[0], '\u009A', 227), _Style.Text_color, 'k', 107);
				BackTestReport_Weekly.ႤႥ<Grid>(BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(FinalChart.ChartAreas[0], 882, 891), 514, 550), _Style.Grid_color, 'ƾ', 'ǂ');
				BackTestReport_Weekly.ႤႥ<Grid>(BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(FinalChart.ChartAreas[0], 706, 712), 765, 729), _Style.Grid_color, 'ī', 'ŗ');
				BackTestReport_Weekly.ႤႥ<Grid>(BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(BackTestReport_Analysis.ႣႣ<ChartArea>(FinalChart.ChartAreas[0], 987, 'Ζ'), 368, 340), _Style.Grid_color, 'ǘ', 'Ƥ');
				BackTestReport_Weekly.ႤႥ<Grid>(BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(FORM_AggregateChart_CHARTS_Settings.ႭႰ<ChartArea>(FinalChart.ChartAreas[0], '̧', 862), 142, 170), _Style.Grid_color, 'ʱ', 'ˍ');
				// The dotted dash style is set directly on the major grids of all four axes, after
				// the grid color calls.
				FinalChart.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				FinalChart.ChartAreas[0].AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				FinalChart.ChartAreas[0].AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				FinalChart.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				// The cursor lines take the text color so they match the axis labels.
				FinalChart.ChartAreas[0].CursorX.LineColor = _Style.Text_color;
				FinalChart.ChartAreas[0].CursorY.LineColor = _Style.Text_color;
				// new Font(prototype, FontStyle.Bold) keeps the family and size but replaces the
				// whole style, so an italic or underlined title becomes bold only; each line
				// creates a new Font object.
				FinalChart.ChartAreas[0].AxisX.TitleFont = new Font(FinalChart.ChartAreas[0].AxisX.TitleFont, FontStyle.Bold);
				FinalChart.ChartAreas[0].AxisX2.TitleFont = new Font(FinalChart.ChartAreas[0].AxisX2.TitleFont, FontStyle.Bold);
				FinalChart.ChartAreas[0].AxisY2.TitleFont = new Font(FinalChart.ChartAreas[0].AxisY2.TitleFont, FontStyle.Bold);
				FinalChart.ChartAreas[0].AxisY.TitleFont = new Font(FinalChart.ChartAreas[0].AxisY.TitleFont, FontStyle.Bold);
			}
			// Only the first title is made bold here, while the loop at the end colors all titles.
			if (FinalChart.Titles.Count > 0)
			{
				FinalChart.Titles[0].Font = new Font(FinalChart.Titles[0].Font, FontStyle.Bold);
			}
			// These loops walk every chart area, not just the first, so the text color reaches all
			// axes; empty collections simply do nothing.
			foreach (ChartArea chartArea in FinalChart.ChartAreas)
			{
				foreach (Axis axis in chartArea.Axes)
				{
					axis.TitleForeColor = _Style.Text_color;
					axis.LabelStyle.ForeColor = _Style.Text_color;
					// Strip line text uses the same color as the axis labels.
					foreach (StripLine stripLine in axis.StripLines)
					{
						stripLine.ForeColor = _Style.Text_color;
					}
				}
			}
			// Both the legend items and the legend title are colored.
			foreach (Legend legend in FinalChart.Legends)
			{
				legend.ForeColor = _Style.Text_color;
				legend.TitleForeColor = _Style.Text_color;
			}
			// LabelForeColor colors the data point labels of each series, not the series lines
			// themselves.
			foreach (Series series in FinalChart.Series)
			{
				series.LabelForeColor = _Style.Text_color;
			}
			// Titles get their color here, including the first one made bold above.
			foreach (Title title in FinalChart.Titles)
			{
				title.ForeColor = _Style.Text_color;
			}
		}
	}
}
