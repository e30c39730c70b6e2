/*
 * Links a chart series to its legend item, legend cells, legend, action type, check state and
 * chart through a tag object, and handles zoom on the equity chart. Selecting a range on the chart
 * shows a second button. Resetting the zoom clears the cursor selection and hides that button
 * again. RefreshChart recomputes the first chart area's axis scales, then repaints. The static
 * helpers at the end each forward one property read or call.
 */
using System;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
	public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity : BackTestReportBase_Aggregate
	{
		public partial class TagPerLegendAggregateChart
		{
			/// <summary>
			/// Like the other instance fields, this is set only by the constructor here.
			/// </summary>
			public Series _serie = null;

			public LegendItem _LegendItem = null;

			public LegendCell _cella_Visualizza = null;

			public LegendCell _cella_solo = null;

			public Legend _legend = null;

			public TipoDiAzione _TipoDiAzione;

			public bool _Cheked = false;

			public Chart _chart = null;

			/// <summary>
			/// Static, so it is shared by every tag; nothing here assigns it.
			/// </summary>
			public static string _file_Checked;

			public static string _file_UnChecked;

			/// <summary>
			/// Shared by every tag and null until assigned elsewhere.
			/// </summary>
			public static LegendCell _Last_cella_solo_cheked = default;

			/// <summary>
			/// Copies each argument into its field as given, with no null checks.
			/// </summary>
			public TagPerLegendAggregateChart(Series serie, LegendItem LegendItem, LegendCell cella_Visualizza, LegendCell cella_solo, Legend legend, TipoDiAzione TipoDiAzione, bool @checked, Chart chart)
			{
				_serie = serie;
				_LegendItem = LegendItem;
				_cella_Visualizza = cella_Visualizza;
				_cella_solo = cella_solo;
				_legend = legend;
				_TipoDiAzione = TipoDiAzione;
				_Cheked = @checked;
				_chart = chart;
			}
		}

		static BackTestReport_AGGREGATE_ChartDotNet_Equity()
		{
			BackTestReport_Annual.Ⴀ();
		}

		private void ResetZoom()
		{
			// Both calls act on scale views taken from the first chart area, so the chart must
			// have at least one area or the index throws.
			TagPerPoints.ZoomReset<AxisScaleView>(My.MyComputer.GetScaleView<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(FORM_AggregateChart_SettingsForm.GetChartAreas<Chart>(GetEquityChart(), 697, 709)[0], 306, 315), 'ɤ', 533), 100, 554, 608);
			TagPerPoints.ZoomReset<AxisScaleView>(My.MyComputer.GetScaleView<Axis>(BackTestReport_Analysis.GetAxisY<ChartArea>(FORM_AggregateChart_SettingsForm.GetChartAreas<Chart>(GetEquityChart(), 905, 1013)[0], 279, 'Ś'), '\n', 123), 100, 766, 692);
			// NaN start and end clear the cursor's selection, so no old range stays drawn after
			// the reset.
			GetEquityChart().ChartAreas[0].CursorX.SelectionStart = double.NaN;
			GetEquityChart().ChartAreas[0].CursorX.SelectionEnd = double.NaN;
			// Hides the button that Chart_SelectionRangeChanged shows.
			GetButtonX2().Visible = false;
		}

		/// <summary>
		/// Repeats the ResetZoom steps for use as a click handler.
		/// </summary>
		private void ResetZoom_Click(object sender, EventArgs e)
		{
			TagPerPoints.ZoomReset<AxisScaleView>(My.MyComputer.GetScaleView<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(FORM_AggregateChart_SettingsForm.GetChartAreas<Chart>(GetEquityChart(), 1007, 915)[0], 771, 778), 'Ñ', 160), 100, 501, 447);
			TagPerPoints.ZoomReset<AxisScaleView>(My.MyComputer.GetScaleView<Axis>(BackTestReport_Analysis.GetAxisY<ChartArea>(FORM_AggregateChart_SettingsForm.GetChartAreas<Chart>(GetEquityChart(), 446, 450)[0], 189, 'ð'), 'ȁ', 624), 100, 158, 212);
			GetEquityChart().ChartAreas[0].CursorX.SelectionStart = double.NaN;
			GetEquityChart().ChartAreas[0].CursorX.SelectionEnd = double.NaN;
			GetButtonX2().Visible = false;
		}

		private void Chart_SelectionRangeChanged(object sender, CursorEventArgs e)
		{
			// If the two values read from the event are equal, the button is left as it is.
			if (TagPerLegendAggregateChart.GetNewSelectionStart<CursorEventArgs>(e, 741, 'ʢ') == BackTestReport_Time.ႭႣ<CursorEventArgs>(e, 'ϫ', 'ϻ'))
			{
				return;
			}
			GetButtonX2().Visible = true;
		}

		private void RefreshChart(object sender, EventArgs e)
		{
			BackTestReport_ChartDotNet_SingleNewMeasure.RecalculateAxesScale<ChartArea>(FORM_AggregateChart_SettingsForm.GetChartAreas<Chart>(GetEquityChart(), 441, 453)[0], 'ɺ', 556);
			// Invalidate only marks the chart for repainting; Update then paints it at once.
			GetEquityChart().Invalidate();
			GetEquityChart().Update();
		}

		internal static CultureInfo GetCurrentCulture()
		{
			return CultureInfo.CurrentCulture;
		}

		internal static void SetMicroChartType(DevComponents.DotNetBar.MicroChart chart, DevComponents.DotNetBar.eMicroChartType chartType)
		{
			chart.ChartType = chartType;
		}

		internal static string GetBackTesterVersion(fenviLin.BackTester backTester)
		{
			return backTester.Version;
		}

		internal static double GetPercGain(fenviLin.TradingObjects.Monthly_AverageAnalysis_MarketToMarket analysis)
		{
			return analysis.PercGain;
		}

		internal static AppDomain GetCurrentDomain()
		{
			return AppDomain.CurrentDomain;
		}

		internal static void SuspendItemsControl(Nevron.UI.WinForm.Controls.NItemsControl control)
		{
			control.Suspend();
		}
	}
}
