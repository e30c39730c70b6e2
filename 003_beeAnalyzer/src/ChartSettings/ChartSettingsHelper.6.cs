/*
 * Applies a color and font theme from an Aggregate_Chart_CHARTS_Settings object to a MyChart.
 * ApplyTheme first stores the settings on the chart, then looks up a named series, then sets
 * chart-level background and gradient styling, and then styles the first chart area's axes, grids,
 * cursors and title fonts. It ends by walking every area, axis, legend, series and title to apply
 * the settings' text color. All area-specific work reads index 0 of the ChartAreas collection, so
 * it runs only behind a count check.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic.CompilerServices;
using beeAnalyzer;
using fenviLin;

namespace ChartSettings
{
	internal sealed partial class ChartSettingsHelper
	{
		/// <summary>
		/// Styles chart a from settings b. Each helper call gets the chart, an element of it, or a
		/// color from b, together with the two trailing arguments that every helper in this method
		/// takes.
		/// </summary>
		public static void ApplyTheme(MyChart a, Aggregate_Chart_CHARTS_Settings b)
		{
			// Starts as null so that a failed lookup below leaves a null reference rather than an
			// unassigned one.
			DataPointCustomProperties namedSeries = null;

			// The settings object is kept on the chart before any styling, so it stays attached
			// even if a later step throws.
			a.My_Aggregate_Chart_CHARTS_Settings = b;
			// The named lookup runs only when the chart has at least one series; with none it is
			// skipped entirely.
			if (((Collection<Series>)BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.GetSeriesCollection<Chart>(a, 214, 192)).Count > 0)
			{
				try
				{
					// The series is picked from the named collection by a key string that a
					// resource call returns.
					namedSeries = ((ChartNamedElementCollection<Series>)BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.GetSeriesCollection<Chart>(a, 648, 670))[beeAnalyzer.My.Resources.Resources.Ⴀ('µ', 2, 652510152, typeof(beeAnalyzer.My.MyProject.ႳႳႰႨ))];
				}
				catch (Exception ex)
				{
					// Any exception from the lookup is recorded in, and then cleared from, the
					// Visual Basic runtime error state, and the result falls back to null instead
					// of aborting the theme.
					ProjectData.SetProjectError(ex);
					namedSeries = null;
					ProjectData.ClearProjectError();
				}
				// The as-cast yields null when the lookup failed or found no Series, and that null
				// is passed on unchanged.
				BackTestReport_Summary.IsSeries<object>(namedSeries as Series, '\u02EE', '\u02BD');
			}

			BackTestReport_AGGREGATE_Weekly.SetChartFlag<Chart>(a, 609, '\u025D');
			BackTestresult_Example.ApplyControlStyle<Control>(a, '\u00CD', 194);
			// The top and bottom background colors from b are applied to the chart before the
			// TopBottom gradient style is set below.
			BackTestReport_ChartDotNet.ChartAxisHelper.SetChartBackColor<Chart>(a, b.BackgroundTop_Color, 877, '\u030E');
			SupportoGrafici.SetChartBorderColor<Chart>(a, b.backgroundBottom_Color, '\u01F9', '\u01B6');
			beeAnalyzer.My.Resources.Resources.SetChartGradient<Chart>(a, GradientStyle.TopBottom, 422, 428);

			// Every call in this block indexes ChartAreas[0], so this check keeps an empty chart
			// from throwing an index error here.
			if (((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 742, 683)).Count > 0)
			{
				// Both inner background colors from b go to the same first area, top color first
				// and bottom color second.
				BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.ApplyAreaTextColor<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 761, 692))[0], b.InnerBackgroundTop_color, '\u02AA', 736);
				BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.ApplyAreaTextColor<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 216, 149))[0], b.InnerbackgroundBottom_color, '\u00B4', 255);

				// Four label-style calls follow, one per area accessor (primary, secondary and two
				// through GetChartArea), all using Text_color.
				MyNRichTextLabel.ApplyLabelStyle<LabelStyle>(BackTestresult_Example.GetAxis<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 792, 853))[0], 666, 644), 622, '\u0259'), b.Text_color, '\u00A0', '\u0099');
				MyNRichTextLabel.ApplyLabelStyle<LabelStyle>(BackTestresult_Example.GetAxis<Axis>(Informative.GetSecondaryChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 914, 991))[0], 375, '\u0141'), 247, '\u00C0'), b.Text_color, '\u01DF', '\u01E6');
				MyNRichTextLabel.ApplyLabelStyle<LabelStyle>(BackTestresult_Example.GetAxis<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 207, 130))[0], 558, 562), 692, '\u0283'), b.Text_color, '\u00F1', '\u00C8');
				MyNRichTextLabel.ApplyLabelStyle<LabelStyle>(BackTestresult_Example.GetAxis<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 136, 197))[0], 670, 643), 832, '\u0377'), b.Text_color, '\u00A2', '\u009B');

				// These grid calls use Text_color, while the later group from the GetGridAxis
				// results uses Grid_color.
				beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(BackTestReport_AGGREGATE_Comparision.GetAxisOfArea<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 514, 591))[0], 201, 215), '_', 'R'), b.Text_color, 491, 440);
				beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(BackTestReport_AGGREGATE_Comparision.GetAxisOfArea<Axis>(Informative.GetSecondaryChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 398, 451))[0], 434, '\u0184'), '\u03A0', '\u03AD'), b.Text_color, 975, 924);
				beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(BackTestReport_AGGREGATE_Comparision.GetAxisOfArea<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 629, 568))[0], 454, 474), '\u028D', '\u0280'), b.Text_color, 36, 119);
				beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(BackTestReport_AGGREGATE_Comparision.GetAxisOfArea<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 967, 906))[0], 813, 816), '\u033C', '\u0331'), b.Text_color, 431, 508);

				// Axis text color is applied through the same four accessors, in the same order as
				// the label calls above.
				Tools.SetAxisTextColor<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 619, 550))[0], 496, 494), b.Text_color, 708, 747);
				Tools.SetAxisTextColor<Axis>(Informative.GetSecondaryChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 234, 167))[0], 682, '\u029C'), b.Text_color, 324, 363);
				Tools.SetAxisTextColor<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 960, 909))[0], 226, 254), b.Text_color, 957, 914);
				Tools.SetAxisTextColor<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 238, 163))[0], 580, 601), b.Text_color, 518, 553);

				// Axis line color repeats the four-accessor pattern, again using Text_color.
				Tools.SetAxisLineColor<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 107, 38))[0], 367, 369), b.Text_color, ':', 86);
				Tools.SetAxisLineColor<Axis>(Informative.GetSecondaryChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 112, 61))[0], 695, '\u0281'), b.Text_color, '\u0103', 367);
				Tools.SetAxisLineColor<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 228, 169))[0], 560, 556), b.Text_color, '\u028E', 738);
				Tools.SetAxisLineColor<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 749, 672))[0], 881, 876), b.Text_color, '\u0193', 511);

				// The second grid group reaches its axes through GetGridAxis and takes the
				// separate Grid_color from b.
				beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(MyChart_.GetGridAxis<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 749, 672))[0], 650, 660), '\u020C', 555), b.Grid_color, 460, 415);
				beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(MyChart_.GetGridAxis<Axis>(Informative.GetSecondaryChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 704, 653))[0], 173, '\u009B'), '\u0230', 535), b.Grid_color, 418, 497);
				beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(MyChart_.GetGridAxis<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 765, 688))[0], 212, 200), '\u02A1', 646), b.Grid_color, 664, 715);
				beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(MyChart_.GetGridAxis<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 946, 1023))[0], 652, 657), '\u0222', 517), b.Grid_color, 150, 197);

				// One grid gets the Dot style through a helper, and the next three lines set Dot
				// directly on the major grids of AxisX2, AxisY2 and AxisY.
				BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴅ<Grid>(MyChart_.GetGridAxis<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(((Collection<ChartArea>)MyPropertygridForm.GetChartCollection<Chart>(a, 264, 325))[0], 879, 881), '\u027F', 600), ChartDashStyle.Dot, 159, 156);
				a.ChartAreas[0].AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				a.ChartAreas[0].AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				a.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;

				// The cursor lines take the text color, so they contrast with the themed
				// background in the same way as the labels.
				a.ChartAreas[0].CursorX.LineColor = b.Text_color;
				a.ChartAreas[0].CursorY.LineColor = b.Text_color;

				// Each new Font copies the family and size of the current title font but uses only
				// Bold as its style, so any other style flags on the old font are not kept.
				a.ChartAreas[0].AxisX.TitleFont = new Font(a.ChartAreas[0].AxisX.TitleFont, FontStyle.Bold);
				a.ChartAreas[0].AxisX2.TitleFont = new Font(a.ChartAreas[0].AxisX2.TitleFont, FontStyle.Bold);
				a.ChartAreas[0].AxisY2.TitleFont = new Font(a.ChartAreas[0].AxisY2.TitleFont, FontStyle.Bold);
				a.ChartAreas[0].AxisY.TitleFont = new Font(a.ChartAreas[0].AxisY.TitleFont, FontStyle.Bold);
			}

			// Only the first title is made bold, and the count check avoids an index error when
			// the chart has no titles.
			if (a.Titles.Count > 0)
			{
				a.Titles[0].Font = new Font(a.Titles[0].Font, FontStyle.Bold);
			}

			// Unlike the guarded block, this loop covers every chart area and each axis in it, and
			// it does nothing when there are no areas.
			foreach (ChartArea area in a.ChartAreas)
			{
				foreach (Axis axis in area.Axes)
				{
					axis.TitleForeColor = b.Text_color;
					axis.LabelStyle.ForeColor = b.Text_color;
					// Strip-line text takes the same color as the axis titles and labels.
					foreach (StripLine stripLine in axis.StripLines)
					{
						stripLine.ForeColor = b.Text_color;
					}
				}
			}

			// Item text and title text on every legend get Text_color.
			foreach (Legend legend in a.Legends)
			{
				legend.ForeColor = b.Text_color;
				legend.TitleForeColor = b.Text_color;
			}

			// Header colors are set only on the first legend's cell columns, and the count check
			// keeps the [0] access safe.
			if (a.Legends.Count > 0)
			{
				foreach (LegendCellColumn column in a.Legends[0].CellColumns)
				{
					column.HeaderForeColor = b.Text_color;
				}
			}

			// Data-point label text on every series follows the theme text color.
			foreach (Series series in a.Series)
			{
				series.LabelForeColor = b.Text_color;
			}

			// The color is set on every title, including the one made bold above, and the order of
			// these two steps does not affect the result.
			foreach (Title title in a.Titles)
			{
				title.ForeColor = b.Text_color;
			}
		}
	}
}
