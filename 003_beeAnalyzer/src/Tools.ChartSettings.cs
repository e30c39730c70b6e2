/*
 * Applies color settings to a chart and its parts. ApplyAggregateGanttSettings styles the whole
 * chart: its background, every chart area's four axes, cursors and grids, the legends, the series
 * labels and one series found by name. It then optionally calls Update. ApplySingleSignalSettings
 * uses the same axis styling but applies it only to the second chart area, and it never refreshes
 * the chart itself.
 */
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;
using beeUI;
using Microsoft.VisualBasic;

namespace beeAnalyzer
{
	public partial class Tools
	{
		/// <summary>
		/// Passing refresh as false skips the final Update, so a caller can make further changes
		/// before the chart is redrawn.
		/// </summary>
		internal static void ApplyAggregateGanttSettings(MyChart chart, Aggregate_Chart_GANTT_Settings settings, bool refresh = true)
		{
			// A null argument is replaced by a newly constructed settings object, and that object
			// is the one stored on the chart. This method therefore never leaves the chart holding
			// null settings.
			if (settings == null)
			{
				settings = new Aggregate_Chart_GANTT_Settings();
			}
			chart.My_Aggregate_Chart_GANTT_Settings = settings;
			chart.BackColor = settings.BackgroundTop_Color;
			chart.BackSecondaryColor = settings.backgroundBottom_Color;
			// The outer background fades from BackColor at the top to BackSecondaryColor at the
			// bottom; the inner area gradient below works the same way.
			chart.BackGradientStyle = GradientStyle.TopBottom;
			// Every axis element gets Text_color except the major grid lines, which use Grid_color
			// and a dotted dash style.
			foreach (ChartArea item in chart.ChartAreas)
			{
				item.BackGradientStyle = GradientStyle.TopBottom;
				item.BackColor = settings.InnerBackgroundTop_color;
				item.BackSecondaryColor = settings.InnerbackgroundBottom_color;
				item.AxisX.LabelStyle.ForeColor = settings.Text_color;
				item.AxisX2.LabelStyle.ForeColor = settings.Text_color;
				item.AxisY.LabelStyle.ForeColor = settings.Text_color;
				item.AxisY2.LabelStyle.ForeColor = settings.Text_color;
				item.AxisX.MajorTickMark.LineColor = settings.Text_color;
				item.AxisX2.MajorTickMark.LineColor = settings.Text_color;
				item.AxisY.MajorTickMark.LineColor = settings.Text_color;
				item.AxisY2.MajorTickMark.LineColor = settings.Text_color;
				item.AxisX.LineColor = settings.Text_color;
				item.AxisX2.LineColor = settings.Text_color;
				item.AxisY.LineColor = settings.Text_color;
				item.AxisY2.LineColor = settings.Text_color;
				item.AxisX.TitleForeColor = settings.Text_color;
				item.AxisX2.TitleForeColor = settings.Text_color;
				item.AxisY.TitleForeColor = settings.Text_color;
				item.AxisY2.TitleForeColor = settings.Text_color;
				item.AxisX.MajorGrid.LineColor = settings.Grid_color;
				item.AxisX2.MajorGrid.LineColor = settings.Grid_color;
				item.AxisY.MajorGrid.LineColor = settings.Grid_color;
				item.AxisY2.MajorGrid.LineColor = settings.Grid_color;
				item.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				item.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				item.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				item.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				item.CursorX.LineColor = settings.Text_color;
				item.CursorY.LineColor = settings.Text_color;
				// Ⴐ receives the same grid and text colors for all four axes of the area.
				Ⴐ(item.AxisX, settings.Grid_color, settings.Text_color);
				Ⴐ(item.AxisY, settings.Grid_color, settings.Text_color);
				Ⴐ(item.AxisX2, settings.Grid_color, settings.Text_color);
				Ⴐ(item.AxisY2, settings.Grid_color, settings.Text_color);
			}
			foreach (Legend legend in chart.Legends)
			{
				legend.ForeColor = settings.Text_color;
				legend.TitleForeColor = settings.Text_color;
				// Any existing legend title is cleared, not recolored.
				legend.Title = string.Empty;
			}
			foreach (Series item in chart.Series)
			{
				item.LabelForeColor = settings.Text_color;
			}
			Ⴜ(chart, settings.Text_color);
			// The name lookup runs only when at least one series exists. If no series matches the
			// name, the as-cast yields null, the IsNothing check fails, and no series is
			// recolored.
			if (chart.Series.Count > 0)
			{
				object obj = chart.Series.FindByName(ႷႷ.ႼႠ.Ⴀ(1376381073, 5, typeof(controller.Graphs)));
				if (!Information.IsNothing(obj as Series))
				{
					(obj as Series).Color = settings.AggregateSerie_color;
				}
			}
			// This is the library call that resolves palette colors onto the series, and it runs
			// after the explicit AggregateSerie_color assignment.
			chart.ApplyPaletteColors();
			if (refresh)
			{
				chart.Update();
			}
		}

		internal static void ApplySingleSignalSettings(MyChart chart, SingleSignal_Chart_Settings settings)
		{
			// Index 1 exists only when there are at least two areas. For example, with a single
			// chart area this block is skipped and the first area is left untouched.
			if (chart.ChartAreas.Count > 1)
			{
				ChartArea chartArea = chart.ChartAreas[1];
				chartArea.BackColor = settings.InnerBackgroundTop_color;
				chartArea.BackGradientStyle = GradientStyle.TopBottom;
				chartArea.BackSecondaryColor = settings.InnerbackgroundBottom_color;
				chartArea.AxisX.LabelStyle.ForeColor = settings.Text_color;
				chartArea.AxisX2.LabelStyle.ForeColor = settings.Text_color;
				chartArea.AxisY.LabelStyle.ForeColor = settings.Text_color;
				chartArea.AxisY2.LabelStyle.ForeColor = settings.Text_color;
				chartArea.AxisX.MajorTickMark.LineColor = settings.Text_color;
				chartArea.AxisX2.MajorTickMark.LineColor = settings.Text_color;
				chartArea.AxisY.MajorTickMark.LineColor = settings.Text_color;
				chartArea.AxisY2.MajorTickMark.LineColor = settings.Text_color;
				chartArea.AxisX.LineColor = settings.Text_color;
				chartArea.AxisX2.LineColor = settings.Text_color;
				chartArea.AxisY.LineColor = settings.Text_color;
				chartArea.AxisY2.LineColor = settings.Text_color;
				chartArea.AxisX.TitleForeColor = settings.Text_color;
				chartArea.AxisX2.TitleForeColor = settings.Text_color;
				chartArea.AxisY.TitleForeColor = settings.Text_color;
				chartArea.AxisY2.TitleForeColor = settings.Text_color;
				chartArea.AxisX.MajorGrid.LineColor = settings.Grid_color;
				chartArea.AxisX2.MajorGrid.LineColor = settings.Grid_color;
				chartArea.AxisY.MajorGrid.LineColor = settings.Grid_color;
				chartArea.AxisY2.MajorGrid.LineColor = settings.Grid_color;
				chartArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				chartArea.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				chartArea.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				chartArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				chartArea.CursorX.LineColor = settings.Text_color;
				chartArea.CursorY.LineColor = settings.Text_color;
				Ⴐ(chartArea.AxisX, settings.Grid_color, settings.Text_color);
				Ⴐ(chartArea.AxisY, settings.Grid_color, settings.Text_color);
				Ⴐ(chartArea.AxisX2, settings.Grid_color, settings.Text_color);
				Ⴐ(chartArea.AxisY2, settings.Grid_color, settings.Text_color);
			}
			// This call runs whatever the area count is. Unlike the Gantt method, this one does
			// not call ApplyPaletteColors or Update afterwards.
			Ⴜ(chart, settings.Text_color);
		}
	}
}
