/*
 * Draws the losing-trades chart of a backtest report. It filters the report's trades down to those
 * marked as losses and binds their percentage results against trade numbers into two series on the
 * shared chart. Series 0 plots every losing trade in the caller's chart type, and series 1
 * overlays orange markers only where the trade is still open. Titles, cursor options and legend
 * entries for the average, maximum and minimum follow. The shared layout and settings helpers run
 * near the end, before the final series colour and redraw.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGeneratedAttribute()]
	public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
	{
		/// <summary>
		/// Starts by resetting the chart, so each call rebuilds it from scratch; ChartType styles
		/// only the main series, and GraphDimensions goes to the number-dimension setting and the
		/// matching UI switch.
		/// </summary>
		public void AssegnaGrafico_Trades_LoosingTrades(SeriesChartType ChartType, GraphDimensions GraphDimensions)
		{
			ResetChart();

			// The four parallel lists below are all projected from this list in the same order, so
			// index i in each of them refers to the same trade.
			var losingTrades = MyStrategyPerformanceReport._Trades.Where(q => q.Profit == TradeResult.Loss).ToList();

			CurrentChartType = global::beeAnalyzer.ChartType.TRADE_Loosing;

			// create and format serie list numbers
			var values = new List<double>();
			values.AddRange(losingTrades.Select(q => q.TradeResultInPercentage).ToList());

			var xValues = new List<int>();
			xValues.AddRange(losingTrades.Select(q => q.TradeNumber).ToList());

			var tags = new List<TagPerPoints>();
			tags.AddRange(losingTrades.Select(q => new TagPerPoints(q)).ToList());

			var openFlags = new List<bool>();
			openFlags.AddRange(losingTrades.Select(q => q.IsOpen).ToList());

			Chart chart = GetChart();

			// open trades series
			chart.Series.Add("Open trades");
			// The code addresses the newly added series as index 1, which relies on the chart
			// holding exactly one series before the Add. Suspending updates avoids redraws while
			// points are bound and edited.
			chart.Series[1].Points.SuspendUpdates();
			chart.Series[1].Points.DataBindXY(xValues, values);

			int lastIndex = xValues.Count - 1;
			for (int i = 0; i <= lastIndex; i++)
			{
				chart.Series[1].Points[i].Tag = tags[i];
				// Closed trades become empty points, so only open trades show a marker; flags
				// [true, false] leave only the first point visible. The same tag object is also
				// marked IsOpenTrade, and series 0 reuses these tags later.
				chart.Series[1].Points[i].IsEmpty = !openFlags[i];
				tags[i].IsOpenTrade = openFlags[i];
			}

			chart.Series[1].ChartType = SeriesChartType.Point;
			chart.Series[1].MarkerStyle = MarkerStyle.Circle;
			chart.Series[1].MarkerColor = Color.Orange;
			chart.Series[1].MarkerBorderColor = Color.Black;
			chart.Series[1].MarkerBorderWidth = 2;
			chart.Series[1].MarkerSize = 10;
			chart.Series[1].Points.ResumeUpdates();

			// titles
			chart.Titles.Add("Title");
			chart.Titles[0].Text = string.Concat("Losing trades (", MyStrategyPerformanceReport.SettingsSymbolName, ")");
			chart.Titles[0].Font = new Font("Microsoft Sans Serif", 12.75f, FontStyle.Bold);
			chart.Titles.Add("Subtitle");
			chart.Titles[1].Text = "Result of each losing trade";

			// losing trades series
			chart.Series[0].Points.SuspendUpdates();
			chart.Series[0].ChartType = ChartType;
			chart.Series[0].BorderWidth = 3;
			chart.Series[0].SetCustomProperty("IsXAxisQuantitative", true.ToString());
			chart.Series[0].Points.DataBindXY(xValues, values);
			// Value labels appear only for up to 15 points; with 16 or more losing trades they are
			// hidden to avoid clutter.
			chart.Series[0].IsValueShownAsLabel = chart.Series[0].Points.Count > 15 ? false : true;
			chart.Series[0].Points.ResumeUpdates();
			chart.Series[0].ChartArea = "ChartArea1";
			chart.Series[0].Color = Color.FromArgb(200, Color.Red);

			// This colour is read here but applied only at the very end, after ApplyChartSettings,
			// so it replaces the red and firebrick set in between.
			Color loserColor = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.LoserSerie_color;

			int lastPoint = chart.Series[0].Points.Count - 1;
			for (int j = 0; j <= lastPoint; j++)
			{
				chart.Series[0].Points[j].Tag = tags[j];
				// Any point whose result is above zero is coloured green; every other point keeps
				// the series colour.
				if (chart.Series[0].Points[j].YValues[0] > 0d)
				{
					chart.Series[0].Points[j].Color = Color.FromArgb(200, Color.Green);
				}
			}

			chart.Series[0].MarkerStyle = MarkerStyle.Circle;
			chart.Series[0].MarkerSize = 8;
			chart.Series[0].MarkerBorderColor = Color.Black;
			chart.Series[0].MarkerBorderWidth = 1;
			chart.Series[0].Color = Color.FromArgb(200, Color.Firebrick);

			chart.Legends[0].Title = "Legend";

			// chart area
			chart.Palette = ChartColorPalette.SemiTransparent;
			ChartArea3DStyle area3DStyle = chart.ChartAreas[0].Area3DStyle;
			area3DStyle.WallWidth = 0;
			area3DStyle.LightStyle = LightStyle.Realistic;

			chart.ChartAreas[0].AxisX.Title = "Trade";
			chart.ChartAreas[0].AxisY.Title = "Result";

			chart.ChartAreas[0].CursorX.IsUserEnabled = true;
			chart.ChartAreas[0].CursorY.IsUserEnabled = true;
			// Cursor intervals of 1 make selections snap to whole trade numbers and whole result
			// units.
			chart.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
			chart.ChartAreas[0].CursorX.Interval = 1d;
			chart.ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
			chart.ChartAreas[0].CursorY.Interval = 1d;
			chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
			chart.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

			// statistics
			if (losingTrades.Count > 0)
			{
				decimal average = new decimal(losingTrades.Average(q => q.TradeResultInPercentage));
				string averageText = string.Concat("Average: ", average.ToString("N2"));
				Tools.AddStripLine(MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, chart.ChartAreas[0].AxisY, average, averageText, 8.75f, "Average");

				Tools.AddLegendLine(chart.Legends[0].CustomItems);
				Tools.AddTextLegendItem(chart.Legends[0].CustomItems, "Average", "Average", averageText, true, ContentAlignment.MiddleRight);

				decimal maximum = new decimal(losingTrades.Max(q => q.TradeResultInPercentage));
				Tools.AddTextLegendItem(chart.Legends[0].CustomItems, "Maximum", "Maximum", string.Concat("Maximum: ", maximum.ToString("N2")), true, ContentAlignment.MiddleRight);

				decimal minimum = new decimal(losingTrades.Min(q => q.TradeResultInPercentage));
				Tools.AddTextLegendItem(chart.Legends[0].CustomItems, "Minimum", "Minimum", string.Concat("Minimum: ", minimum.ToString("N2")), true, ContentAlignment.MiddleRight);
			}

			// An interval of 0 and NaN bounds return both axes to automatic scaling, so no fixed
			// limits or steps from an earlier chart remain.
			chart.ChartAreas[0].AxisX.Interval = 0d;
			chart.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
			chart.ChartAreas[0].AxisY.Minimum = double.NaN;
			chart.ChartAreas[0].AxisY.Maximum = double.NaN;

			SetNumberDimension(GraphDimensions);
			MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);
			Tools.Chart_Insert_TradeMarkTitle(chart, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);

			Tools.ApplyChartLayout(chart);
			Tools.ApplyChartSettings(chart, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);

			chart.Series[0].Color = loserColor;
			// Forces a redraw so the final series colour and every setting above show at once.
			chart.Update();
		}
	}
}
