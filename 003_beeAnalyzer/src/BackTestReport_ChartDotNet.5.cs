/*
 * Draws a chart of a backtest's net profit grouped by calendar month. Months with zero or positive
 * profit go into a winning series and the rest into a losing series. The method reads the monthly
 * analysis from MyStrategyPerformanceReport and sorts it by month number. It then splits the rows
 * by sign into three parallel lists each (values, dates, tags), so every list index matches the
 * point index after binding. Next it styles the axes, cursors and titles. It builds a custom
 * legend with best, worst, mean and standard deviation, then hands the chart to the Tools helpers
 * for final styling.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;
using fenviLin.TradingObjects;
using beeAnalyzer.My;
using System.Runtime.CompilerServices;

namespace beeAnalyzer
{
	public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
	{
		/// <summary>
		/// Fills _SingleMeasure_Chart with the monthly aggregate view. ChartType is applied to both
		/// series, and GraphDimensions is passed to SetNumberDimension and to the UI switch.
		/// </summary>
		public void AssegnaGrafico_Monthly_NetProfitAggregate(SeriesChartType ChartType, GraphDimensions GraphDimensions)
		{
			// This runs first because the code below addresses Titles[0], Titles[1] and Series[1]
			// by index. Those indexes only hit the titles and series added here if the chart holds
			// just one series and no titles at that point.
			ResetChart();
			CurrentChartType = global::beeAnalyzer.ChartType.Monthly_Average;

			// SEL, LDTId and ETAGS hold the winning months' rounded profit, plotted date and
			// tooltip tag. Entry i of each list describes the same month.
			var SEL = new List<double>();
			var LDTId = new List<DateTime>();
			var ETAGS = new List<TagPerPoints>();
			// SGL, LDTGL and SGTAGS are the losing-month counterparts of the three lists above,
			// and keep the same index alignment.
			var SGL = new List<double>();
			var LDTGL = new List<DateTime>();

			var SGTAGS = new List<TagPerPoints>();

			var arrayReportStat_MonthlyNetProfit = MyStrategyPerformanceReport._Monthly_Lazy_MonthlyAverageAnalysisMarketToMarket.Value;
			// Sorting by month number makes the bound points, and therefore the tags assigned by
			// index later, run from the lowest month number upward.
			foreach (Monthly_AverageAnalysis_MarketToMarket current in arrayReportStat_MonthlyNetProfit.OrderBy(ss => ss.NumberMonthOfTheYear))
			{
				// Zero profit counts as a winning month, so a flat month lands in the winning
				// series.
				if (current.NetProfit >= 0d)
				{
					// Values are rounded to numdig digits before plotting. The tag text below
					// formats the unrounded NetProfit with two decimals.
					SEL.Add(Math.Round(current.NetProfit, numdig));
					// Every month is placed in the fixed year 2000 so all months share one date
					// axis. For example, month 3 builds "2000/3/01", which parses as 1 March 2000.
					LDTId.Add(DateTime.Parse("2000/" + current.NumberMonthOfTheYear.ToString() + "/01"));

					// The tag keeps the full month name for the tooltip text and the month number,
					// which is later used as the point label.
					ETAGS.Add(new TagPerPoints("Month: " + DateAndTime.MonthName(current.NumberMonthOfTheYear, false) + " - Net profit: " + current.NetProfit.ToString("#,##0.00"), current.NumberMonthOfTheYear));
				}
				else
				{
					SGL.Add(Math.Round(current.NetProfit, numdig));
					LDTGL.Add(DateTime.Parse("2000/" + current.NumberMonthOfTheYear.ToString() + "/01"));

					SGTAGS.Add(new TagPerPoints("Month: " + DateAndTime.MonthName(current.NumberMonthOfTheYear, false) + " - Net profit: " + current.NetProfit.ToString("#,##0.00"), current.NumberMonthOfTheYear));
				}
			}

			// Both titles are added and then reached by position, with 0 as the main title and 1
			// as the subtitle.
			this._SingleMeasure_Chart.Titles.Add("Title_Main");
			this._SingleMeasure_Chart.Titles[0].Text = " Aggregate monthly analysis " + MyStrategyPerformanceReport.SettingsSymbolName;
			this._SingleMeasure_Chart.Titles[0].Font = new Font("Arial", 12.75f, FontStyle.Bold);
			this._SingleMeasure_Chart.Titles.Add("Title_Sub");
			this._SingleMeasure_Chart.Titles[1].Text = "Net profit for each month";

			#region "AddSeries"
			#region "Wins"
			// The existing first series becomes the winners. SuspendUpdates and ResumeUpdates
			// bracket the binding so the points are added without a redraw after each one.
			var WinnerSerie_ChartSeries = this._SingleMeasure_Chart.Series[0];
			WinnerSerie_ChartSeries.Points.SuspendUpdates();
			WinnerSerie_ChartSeries.SetCustomProperty("LabelStyle", "Top");
			WinnerSerie_ChartSeries.ChartType = ChartType;
			WinnerSerie_ChartSeries.BorderWidth = 3;
			WinnerSerie_ChartSeries.SetCustomProperty("DrawSideBySide", true.ToString());
			WinnerSerie_ChartSeries.XValueType = ChartValueType.Date;
			// Binding creates one point per list entry, dates on X and rounded profit on Y. This
			// is what lets point i be paired with ETAGS[i] below.
			WinnerSerie_ChartSeries.Points.DataBindXY(LDTId, SEL);
			WinnerSerie_ChartSeries.Points.ResumeUpdates();
			WinnerSerie_ChartSeries.LegendText = "Winning months";
			#endregion

			#region "Gestione Colori x Valore"
			// The winner colour comes from the report template's chart settings. It is reused for
			// the points, the legend marker and the final recolour.
			var WinnerSerie_color = MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.WinnerSerie_color;
			WinnerSerie_ChartSeries.Color = WinnerSerie_color;
			// Grafico WIN
			int LastIndex = WinnerSerie_ChartSeries.Points.Count - 1;
			int numcounter = 0;
			// Gives each winning point its tag. Because SEL holds only values of zero or more, the
			// sign check passes for every point here. Each point gets the series colour at alpha
			// 200 and its month number as label.
			for (numcounter = 0; numcounter <= LastIndex; numcounter += 1)
			{
				WinnerSerie_ChartSeries.Points[numcounter].Tag = ETAGS[numcounter];

				if (WinnerSerie_ChartSeries.Points[numcounter].YValues[0] >= 0d)
				{
					WinnerSerie_ChartSeries.Points[numcounter].Color = Color.FromArgb(200, WinnerSerie_color.R, WinnerSerie_color.G, WinnerSerie_color.B);
					WinnerSerie_ChartSeries.Points[numcounter].Label = ETAGS[numcounter].MonthNumber.ToString();
				}
			}
			#endregion

			#region "Loss"
			// The losing series is created here and added after the existing one, so it is the one
			// reached as Series[1] at the end of the method.
			var LoserSerie_ChartSeries = new Series();
			this._SingleMeasure_Chart.Series.Add(LoserSerie_ChartSeries);
			LoserSerie_ChartSeries.XValueType = ChartValueType.Date;
			LoserSerie_ChartSeries.Points.SuspendUpdates();
			LoserSerie_ChartSeries.SetCustomProperty("LabelStyle", "Bottom");
			LoserSerie_ChartSeries.ChartType = ChartType;
			LoserSerie_ChartSeries.BorderWidth = 3;
			LoserSerie_ChartSeries.SetCustomProperty("DrawSideBySide", true.ToString());
			LoserSerie_ChartSeries.Points.DataBindXY(LDTGL, SGL);
			LoserSerie_ChartSeries.Points.ResumeUpdates();
			LoserSerie_ChartSeries.LegendText = "Losing months";

			var LoserSerie_color = MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.LoserSerie_color;
			LoserSerie_ChartSeries.Color = LoserSerie_color;
			// Grafico LOSS
			LastIndex = LoserSerie_ChartSeries.Points.Count - 1;
			// This mirrors the winner loop. SGL holds only negative values, so every losing point
			// gets the semi-transparent loser colour and its month number as label.
			for (numcounter = 0; numcounter <= LastIndex; numcounter += 1)
			{
				LoserSerie_ChartSeries.Points[numcounter].Tag = SGTAGS[numcounter];

				if (LoserSerie_ChartSeries.Points[numcounter].YValues[0] < 0d)
				{
					LoserSerie_ChartSeries.Points[numcounter].Color = Color.FromArgb(200, LoserSerie_color.R, LoserSerie_color.G, LoserSerie_color.B);
					LoserSerie_ChartSeries.Points[numcounter].Label = SGTAGS[numcounter].MonthNumber.ToString();
				}
			}
			#endregion
			#endregion

			// Value labels are shown only when both series together have 15 points or fewer. For
			// example, 7 winning and 5 losing months make 12, so labels appear; 16 points would
			// hide them.
			int iLimit = WinnerSerie_ChartSeries.Points.Count + LoserSerie_ChartSeries.Points.Count;
			WinnerSerie_ChartSeries.IsValueShownAsLabel = iLimit > 15 ? false : true;
			LoserSerie_ChartSeries.IsValueShownAsLabel = iLimit > 15 ? false : true;

			// Circle markers with a black border are set on the winning series only. The losing
			// series keeps the default marker settings.
			WinnerSerie_ChartSeries.MarkerStyle = MarkerStyle.Circle;
			WinnerSerie_ChartSeries.MarkerSize = 8;
			WinnerSerie_ChartSeries.MarkerBorderColor = Color.Black;
			WinnerSerie_ChartSeries.MarkerBorderWidth = 1;

			this._SingleMeasure_Chart.Legends[0].Title = "Monthly net profit";
			this._SingleMeasure_Chart.Palette = ChartColorPalette.SemiTransparent;
			this._SingleMeasure_Chart.ChartAreas[0].Area3DStyle.WallWidth = 0;
			this._SingleMeasure_Chart.ChartAreas[0].Area3DStyle.LightStyle = LightStyle.Realistic;

			// This interval of 1 is later replaced by an interval of 0 in automatic mode, so the
			// final X spacing is chosen by the chart.
			this._SingleMeasure_Chart.ChartAreas[0].AxisX.Interval = 1d;
			this._SingleMeasure_Chart.ChartAreas[0].AxisX.Title = "Month";
			this._SingleMeasure_Chart.ChartAreas[0].AxisY.Title = "Net profit";

			// Cursors and range selection are enabled on both axes, with a step of 1 on each, so
			// the user can select and zoom.
			this._SingleMeasure_Chart.ChartAreas[0].CursorX.IsUserEnabled = true;
			this._SingleMeasure_Chart.ChartAreas[0].CursorY.IsUserEnabled = true;
			this._SingleMeasure_Chart.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
			this._SingleMeasure_Chart.ChartAreas[0].CursorX.Interval = 1d;
			this._SingleMeasure_Chart.ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
			this._SingleMeasure_Chart.ChartAreas[0].CursorY.Interval = 1d;
			this._SingleMeasure_Chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
			this._SingleMeasure_Chart.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

			// An interval of 0 with VariableCount lets the chart pick the label spacing. The NaN
			// minimum and maximum leave all four axis bounds automatic.
			this._SingleMeasure_Chart.ChartAreas[0].AxisX.Interval = 0d;
			this._SingleMeasure_Chart.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
			this._SingleMeasure_Chart.ChartAreas[0].AxisX.Minimum = double.NaN;
			this._SingleMeasure_Chart.ChartAreas[0].AxisX.Maximum = double.NaN;
			this._SingleMeasure_Chart.ChartAreas[0].AxisY.Minimum = double.NaN;
			this._SingleMeasure_Chart.ChartAreas[0].AxisY.Maximum = double.NaN;

			// The dimension is applied to the chart and mirrored on the UI switch. The legend's
			// custom items are then cleared so the five items added below are the only ones.
			SetNumberDimension(GraphDimensions);
			MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);
			this._SingleMeasure_Chart.Legends[0].CustomItems.Clear();

			#region "Last Graphics SET"
			// min_dollar is a running sum of every month's profit, later divided into the mean.
			// min_day and max_dollar start at the extreme double values so the first month
			// replaces both. If there are no months, they keep those extremes and posminz and
			// posmaxz stay 0.
			double min_dollar = 0;
			double y_series_count = 0;
			double min_day = double.MaxValue;
			int posminz = 0;
			double max_dollar = double.MinValue;
			int posmaxz = 0;

			double MeanPnlMonthly = 0d;
			// The standard deviation is computed by Tools.StDev over every month's unrounded
			// NetProfit, taken in source order.
			double StDevPnlMonthly = Tools.StDev(arrayReportStat_MonthlyNetProfit.Select(ss => ss.NetProfit).ToList());

			// This pass walks the unsorted source. Because the comparisons are strict, a tie for
			// best or worst keeps the month that comes first in that order.
			foreach (Monthly_AverageAnalysis_MarketToMarket current in arrayReportStat_MonthlyNetProfit)
			{
				min_dollar += current.NetProfit;
				if (current.NetProfit < min_day)
				{
					min_day = current.NetProfit;
					posminz = current.NumberMonthOfTheYear;
				}
				if (current.NetProfit > max_dollar)
				{
					max_dollar = current.NetProfit;
					posmaxz = current.NumberMonthOfTheYear;
				}

				y_series_count += 1d;
			}

			// The zero check avoids dividing by zero when there are no months. For example,
			// profits of 100, -50 and 250 sum to 300, and 300 / 3 gives a mean of 100.
			if (y_series_count == 0d)
			{
				MeanPnlMonthly = 0;
			}
			else
			{
				MeanPnlMonthly = min_dollar / y_series_count;
			}

			// This item gets no cells and only a line image with a gradient separator. It acts as
			// a divider placed before the statistic entries in the legend.
			System.Windows.Forms.DataVisualization.Charting.LegendItem LegendCustom_Max;
			LegendCustom_Max = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			(LegendCustom_Max as System.Windows.Forms.DataVisualization.Charting.LegendItem).ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Line;
			(LegendCustom_Max as System.Windows.Forms.DataVisualization.Charting.LegendItem).MarkerColor = System.Drawing.Color.Black;

			LegendCustom_Max.SeparatorType = System.Windows.Forms.DataVisualization.Charting.LegendSeparatorStyle.GradientLine;
			(LegendCustom_Max as System.Windows.Forms.DataVisualization.Charting.LegendItem).BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
			this._SingleMeasure_Chart.Legends[0].CustomItems.Add(LegendCustom_Max as System.Windows.Forms.DataVisualization.Charting.LegendItem);

			// The legend items and cells are declared as object, so each use casts them back with
			// as before setting properties.
			object LegendCustom_Win;

			LegendCustom_Win = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			(LegendCustom_Win as System.Windows.Forms.DataVisualization.Charting.LegendItem).ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Marker;
			(LegendCustom_Win as System.Windows.Forms.DataVisualization.Charting.LegendItem).MarkerColor = WinnerSerie_color;
			(LegendCustom_Win as System.Windows.Forms.DataVisualization.Charting.LegendItem).MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Triangle;
			(LegendCustom_Win as System.Windows.Forms.DataVisualization.Charting.LegendItem).MarkerSize = 15;

			object legendCell1_Win;
			object legendCell2_Win;

			legendCell1_Win = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			(legendCell1_Win as System.Windows.Forms.DataVisualization.Charting.LegendCell).CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.SeriesSymbol;

			legendCell2_Win = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			(legendCell2_Win as System.Windows.Forms.DataVisualization.Charting.LegendCell).CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.Text;
			(legendCell2_Win as System.Windows.Forms.DataVisualization.Charting.LegendCell).ToolTip = "Best month";
			(legendCell2_Win as System.Windows.Forms.DataVisualization.Charting.LegendCell).Name = "Legend_MaxDayLoss";
			(legendCell2_Win as System.Windows.Forms.DataVisualization.Charting.LegendCell).Text = " Best: " + Math.Round(max_dollar, numdig).ToString() + " on " + posmaxz.ToString();
			(legendCell2_Win as System.Windows.Forms.DataVisualization.Charting.LegendCell).Alignment = System.Drawing.ContentAlignment.MiddleLeft;

			(LegendCustom_Win as System.Windows.Forms.DataVisualization.Charting.LegendItem).Cells.Add(legendCell1_Win as System.Windows.Forms.DataVisualization.Charting.LegendCell);
			(LegendCustom_Win as System.Windows.Forms.DataVisualization.Charting.LegendItem).Cells.Add(legendCell2_Win as System.Windows.Forms.DataVisualization.Charting.LegendCell);
			this._SingleMeasure_Chart.Legends[0].CustomItems.Add(LegendCustom_Win as System.Windows.Forms.DataVisualization.Charting.LegendItem);

			object LegendCustom_Loss;
			object legendCell1_Loss;
			object legendCell2_Loss;

			LegendCustom_Loss = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			(LegendCustom_Loss as System.Windows.Forms.DataVisualization.Charting.LegendItem).ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Marker;
			(LegendCustom_Loss as System.Windows.Forms.DataVisualization.Charting.LegendItem).MarkerColor = LoserSerie_color;
			(LegendCustom_Loss as System.Windows.Forms.DataVisualization.Charting.LegendItem).MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Triangle;
			(LegendCustom_Loss as System.Windows.Forms.DataVisualization.Charting.LegendItem).MarkerSize = 15;

			legendCell1_Loss = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			(legendCell1_Loss as System.Windows.Forms.DataVisualization.Charting.LegendCell).CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.SeriesSymbol;

			legendCell2_Loss = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			(legendCell2_Loss as System.Windows.Forms.DataVisualization.Charting.LegendCell).CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.Text;
			(legendCell2_Loss as System.Windows.Forms.DataVisualization.Charting.LegendCell).ToolTip = "Worst month";
			(legendCell2_Loss as System.Windows.Forms.DataVisualization.Charting.LegendCell).Name = "Legend_MaxDayLoss";
			(legendCell2_Loss as System.Windows.Forms.DataVisualization.Charting.LegendCell).Text = " Worst: " + Math.Round(min_day, numdig).ToString() + " on " + posminz.ToString();
			(legendCell2_Loss as System.Windows.Forms.DataVisualization.Charting.LegendCell).Alignment = System.Drawing.ContentAlignment.MiddleLeft;

			(LegendCustom_Loss as System.Windows.Forms.DataVisualization.Charting.LegendItem).Cells.Add(legendCell1_Loss as System.Windows.Forms.DataVisualization.Charting.LegendCell);
			(LegendCustom_Loss as System.Windows.Forms.DataVisualization.Charting.LegendItem).Cells.Add(legendCell2_Loss as System.Windows.Forms.DataVisualization.Charting.LegendCell);
			this._SingleMeasure_Chart.Legends[0].CustomItems.Add(LegendCustom_Loss as System.Windows.Forms.DataVisualization.Charting.LegendItem);

			object LegendCustom_Con;
			object legendCell1_Con;
			object legendCell2_Con;

			// The mean entry uses a white circle marker. Its text is MeanPnlMonthly rounded to
			// numdig digits.
			LegendCustom_Con = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			(LegendCustom_Con as System.Windows.Forms.DataVisualization.Charting.LegendItem).ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Marker;
			(LegendCustom_Con as System.Windows.Forms.DataVisualization.Charting.LegendItem).MarkerColor = System.Drawing.Color.White;
			(LegendCustom_Con as System.Windows.Forms.DataVisualization.Charting.LegendItem).MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
			(LegendCustom_Con as System.Windows.Forms.DataVisualization.Charting.LegendItem).MarkerSize = 15;
			legendCell1_Con = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			(legendCell1_Con as System.Windows.Forms.DataVisualization.Charting.LegendCell).CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.SeriesSymbol;
			legendCell2_Con = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			(legendCell2_Con as System.Windows.Forms.DataVisualization.Charting.LegendCell).CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.Text;
			(legendCell2_Con as System.Windows.Forms.DataVisualization.Charting.LegendCell).ToolTip = "Mean";
			(legendCell2_Con as System.Windows.Forms.DataVisualization.Charting.LegendCell).Name = "Legend_Mean";
			(legendCell2_Con as System.Windows.Forms.DataVisualization.Charting.LegendCell).Text = "  Mean: " + Math.Round(MeanPnlMonthly, numdig).ToString();
			(legendCell2_Con as System.Windows.Forms.DataVisualization.Charting.LegendCell).Alignment = System.Drawing.ContentAlignment.MiddleLeft;

			(LegendCustom_Con as System.Windows.Forms.DataVisualization.Charting.LegendItem).Cells.Add(legendCell1_Con as System.Windows.Forms.DataVisualization.Charting.LegendCell);
			(LegendCustom_Con as System.Windows.Forms.DataVisualization.Charting.LegendItem).Cells.Add(legendCell2_Con as System.Windows.Forms.DataVisualization.Charting.LegendCell);
			this._SingleMeasure_Chart.Legends[0].CustomItems.Add(LegendCustom_Con as System.Windows.Forms.DataVisualization.Charting.LegendItem);

			object LegendCustom_StDev;
			object legendCell1_StDev;
			object legendCell2_StDev;

			// The standard deviation entry is built like the mean entry. Its text comes from
			// StDevPnlMonthly.
			LegendCustom_StDev = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			(LegendCustom_StDev as System.Windows.Forms.DataVisualization.Charting.LegendItem).ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Marker;
			(LegendCustom_StDev as System.Windows.Forms.DataVisualization.Charting.LegendItem).MarkerColor = System.Drawing.Color.White;
			(LegendCustom_StDev as System.Windows.Forms.DataVisualization.Charting.LegendItem).MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
			(LegendCustom_StDev as System.Windows.Forms.DataVisualization.Charting.LegendItem).MarkerSize = 15;
			legendCell1_StDev = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			(legendCell1_StDev as System.Windows.Forms.DataVisualization.Charting.LegendCell).CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.SeriesSymbol;
			legendCell2_StDev = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			(legendCell2_StDev as System.Windows.Forms.DataVisualization.Charting.LegendCell).CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.Text;
			(legendCell2_StDev as System.Windows.Forms.DataVisualization.Charting.LegendCell).ToolTip = "Standard deviation";
			(legendCell2_StDev as System.Windows.Forms.DataVisualization.Charting.LegendCell).Name = "Legend_StDev";
			(legendCell2_StDev as System.Windows.Forms.DataVisualization.Charting.LegendCell).Text = "  StDev: " + Math.Round(StDevPnlMonthly, numdig).ToString();
			(legendCell2_StDev as System.Windows.Forms.DataVisualization.Charting.LegendCell).Alignment = System.Drawing.ContentAlignment.MiddleLeft;

			(LegendCustom_StDev as System.Windows.Forms.DataVisualization.Charting.LegendItem).Cells.Add(legendCell1_StDev as System.Windows.Forms.DataVisualization.Charting.LegendCell);
			(LegendCustom_StDev as System.Windows.Forms.DataVisualization.Charting.LegendItem).Cells.Add(legendCell2_StDev as System.Windows.Forms.DataVisualization.Charting.LegendCell);
			this._SingleMeasure_Chart.Legends[0].CustomItems.Add(LegendCustom_StDev as System.Windows.Forms.DataVisualization.Charting.LegendItem);

			// Both date lists are passed so the axis helper sees the X positions of winning and
			// losing months alike.
			Tools.Create_Axis_QuarterAndYears(LDTId, LDTGL, this._SingleMeasure_Chart.ChartAreas[0].AxisX, false);
			// A title carrying the symbol name is drawn in the template text colour, with 32
			// passed as the final numeric argument.
			Tools.Chart_Insert_TradeMarkTitle(this._SingleMeasure_Chart, MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);

			// The default style is applied first and the template settings second, so the
			// template's values win where both set the same property.
			Tools.Chart_ApplyDefaultStyle(this._SingleMeasure_Chart);
			Tools.Chart_ApplySettings(this._SingleMeasure_Chart, MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);

			// The series colours are applied again after the styling helpers, so the final series
			// colours match the template colours used for the points and legend markers.
			this._SingleMeasure_Chart.Series[0].Color = WinnerSerie_color;
			this._SingleMeasure_Chart.Series[1].Color = LoserSerie_color;

			// Update asks the chart to redraw with everything set above.
			this._SingleMeasure_Chart.Update();
			#endregion
		}
	}
}
