/*
 * Draws a per-trade chart from the strategy report's trades, titled as Maximum Favourable
 * Excursion. Closed winners and closed losers each become a series whose points carry two Y
 * values, the trade's relative percentage and its TimeProfit, with the tick-complete value as X.
 * Two overlay point series mark the trades whose percentage equals TimeProfit, and a fifth series
 * marks trades that are still open. The method depends on Series[0] existing after ResetChart. It
 * also depends on the order in which series are added, because the final colours are applied by
 * index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using fenviLin;
using beeAnalyzer.My;
using fenviLin.TradingObjects;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
	public partial class BackTestReport_ChartDotNet
	{
		public void AssegnaGrafico_DrawDownPL(SeriesChartType ChartType, GraphDimensions GraphDimensions)
		{
			// The cast throws at runtime if _Trades is not actually a List<Trade>.
			var oTrades = (List<Trade>) MyStrategyPerformanceReport._Trades;

            // The chart is reset first so that the series added below start from a known
            // collection, with Series[0] reused as the winner series.
            ResetChart();

            CurrentChartType = beeAnalyzer.ChartType.DrawDown_PL;
			Color ColoreTradeWin = MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.WinnerSerie_color;
			Color ColoreTradeLoss = MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.LoserSerie_color;

			// Serie vincenti : vado ad inserire le serie di punti da riportare nel grafico
			List<double> oTradesListPercProfit = new List<double>();
			// Each winner list below uses the same filter on the same source, so index i refers to
			// the same trade in all four lists. The point loops rely on this alignment.
			oTradesListPercProfit.AddRange(oTrades.Where(t => t._IsClosedOrder && t.IsWinner).Select(t => t._Profit_Relative_Perc).ToList());
			List<double> oTradesListPercProfitTimeProfit = new List<double>();
			oTradesListPercProfitTimeProfit.AddRange(oTrades.Where(t => t._IsClosedOrder && t.IsWinner).Select(t => t.TimeProfit).ToList());
			List<int> oTradesListPercProfitTickComplete = new List<int>();
			oTradesListPercProfitTickComplete.AddRange(oTrades.Where(t => t._IsClosedOrder && t.IsWinner).Select(t => t._Profit_Relative_TickComplete).ToList());
			List<TagPerPoints> oTradesListPercProfitPointsComplete = new List<TagPerPoints>();
			oTradesListPercProfitPointsComplete.AddRange(oTrades.Where(t => t._IsClosedOrder && t.IsWinner).Select(t => new TagPerPoints(t)).ToList());

			// Serie perdenti : vado ad inserire le serie di punti da riportare nel grafico
			List<double> oTradesListPercLoss = new List<double>();
			// Same alignment rule for losers: the four lists share one filter, so index i is the
			// same closed losing trade in each.
			oTradesListPercLoss.AddRange(oTrades.Where(t => t._IsClosedOrder && t.IsLoser).Select(t => t._Profit_Relative_Perc).ToList());
			List<double> oTradesListPercLossTimeLoss = new List<double>();
			oTradesListPercLossTimeLoss.AddRange(oTrades.Where(t => t._IsClosedOrder && t.IsLoser).Select(t => t.TimeProfit).ToList());
			List<int> oTradesListPercLossTickComplete = new List<int>();
			oTradesListPercLossTickComplete.AddRange(oTrades.Where(t => t._IsClosedOrder && t.IsLoser).Select(t => t._Profit_Relative_TickComplete).ToList());
			List<TagPerPoints> oTradesListPercLossPointsComplete = new List<TagPerPoints>();
			oTradesListPercLossPointsComplete.AddRange(oTrades.Where(t => t._IsClosedOrder && t.IsLoser).Select(t => new TagPerPoints(t)).ToList());

			//Variabili per controllare se ci sono 15 o meno ordini
			int int_Min_EdgeCase = 15;
			// The total counts only closed trades. For example, 9 winners plus 6 losers gives 15,
			// so labels are shown; 16 or more hides them.
			bool EdgeCase = oTradesListPercProfit.Count + oTradesListPercLoss.Count <= int_Min_EdgeCase;

			//************************************
			//****** AGGIUNGO LE SERIE ***********
			//************************************

			//*** Winner Trades **

			var chSerie = Chart1.Series[0];
			// Suspending updates avoids a redraw for every point added; it is paired with the
			// ResumeUpdates call after the loop.
			chSerie.Points.SuspendUpdates();
			chSerie.CustomProperties = "DrawSideBySide=true";
			chSerie.ChartType = ChartType;
			chSerie.BorderWidth = 3;

			//**Riporto come punti le percentuali dei trade in funzione del numero del trade

			chSerie.Points.DataBindY(oTradesListPercProfit, oTradesListPercProfitTimeProfit);

			// Value labels are drawn only for small trade sets, because with many trades they
			// would overlap.
			chSerie.IsValueShownAsLabel = EdgeCase;
			chSerie.MarkerStyle = MarkerStyle.None;
			chSerie.MarkerSize = 8;
			chSerie.MarkerBorderWidth = 1;
			chSerie.Name = "TradesWinner";

            // Equals -1 when there are no winners, so the loop below does not run.
            int intLastIndex_Winner = chSerie.Points.Count - 1;

			//Assegno il punto per poter accedere alle informazioni da display esterno
			for (int i = 0; i <= intLastIndex_Winner; i++)
			{
				chSerie.Points[i].Tag = oTradesListPercProfitPointsComplete[i];
				// DataBindY numbers the points by index. This line swaps X for the trade's
				// tick-complete and re-passes both Y values (percentage, then TimeProfit) so
				// neither is lost.
				chSerie.Points[i].SetValueXY(oTradesListPercProfitTickComplete[i], chSerie.Points[i].YValues[0], chSerie.Points[i].YValues[1]);
			}

			chSerie.Points.ResumeUpdates();

            //*** Loser Trades ***
            var chSerie1 = Chart1.Series.Add("TradesLoser");

			// The loser series is set up exactly like the winner series, and it becomes Series[1]
			// because it is the first series added after the reset.
			chSerie1.Points.SuspendUpdates();
			chSerie1.CustomProperties = "DrawSideBySide=true";
			chSerie1.ChartType = ChartType;
			chSerie1.BorderWidth = 3;

			//**Riporto come punti le percentuali dei trade in funzione del numero del trade**

            chSerie1.Points.DataBindY(oTradesListPercLoss, oTradesListPercLossTimeLoss);

			chSerie1.IsValueShownAsLabel = EdgeCase;
			chSerie1.MarkerStyle = MarkerStyle.None;
			chSerie1.MarkerSize = 8;
			chSerie1.MarkerBorderWidth = 1;

            int intLastIndex_Loser = chSerie1.Points.Count - 1;

            for (int i = 0; i <= intLastIndex_Loser; i++)
			{
				chSerie1.Points[i].Tag = oTradesListPercLossPointsComplete[i];
				// As for winners, X becomes tick-complete while both Y values are kept.
				chSerie1.Points[i].SetValueXY(oTradesListPercLossTickComplete[i], chSerie1.Points[i].YValues[0], chSerie1.Points[i].YValues[1]);
			}

            chSerie1.Points.ResumeUpdates();

			//Individuo i trade vincenti chiusi al loro massimo
			List<bool> oWinnersTradesChiusiAlMassimo = new List<bool>();
			// This builds one flag per winner, index-aligned with the winner lists.
			for (int i = 0; i <= oTradesListPercProfit.Count - 1; i++)
			{
				// The difference is tested against double.Epsilon, the smallest positive double,
				// so only an exact match counts. For example, 2.5 against 2.5 gives true, while
				// 2.5 against 2.4 gives false.
				double dbl_Differenza = Math.Abs(oTradesListPercProfitTimeProfit[i] - oTradesListPercProfit[i]);
				oWinnersTradesChiusiAlMassimo.Add(dbl_Differenza < double.Epsilon);
			}

            //*** Trades vincenti chiusi al massimo ***
            var chSerie_WinnerSecondLevel = Chart1.Series.Add("TradesProfitWinner");

			chSerie_WinnerSecondLevel.Points.SuspendUpdates();
			// This series has one point per winner, at the same X and first Y as the winner
			// series, so its markers sit on top of those points.
			chSerie_WinnerSecondLevel.Points.DataBindXY(oTradesListPercProfitTickComplete, oTradesListPercProfit);

			for (int i = 0; i <= oTradesListPercProfitTickComplete.Count - 1; i++)
			{
				// Points whose flag is false are marked empty so they draw nothing. Keeping them,
				// instead of removing them, preserves the index alignment with the tag list.
				chSerie_WinnerSecondLevel.Points[i].IsEmpty = !oWinnersTradesChiusiAlMassimo[i];
				chSerie_WinnerSecondLevel.Points[i].Tag = oTradesListPercProfitPointsComplete[i];
			}

			chSerie_WinnerSecondLevel.ChartType = SeriesChartType.Point;
			chSerie_WinnerSecondLevel.MarkerStyle = MarkerStyle.Circle;
			chSerie_WinnerSecondLevel.MarkerSize = 8;
			chSerie_WinnerSecondLevel.MarkerBorderWidth = 1;
			// Alpha 200 makes the overlay slightly see-through over the settings colour.
			chSerie_WinnerSecondLevel.Color = Color.FromArgb(200, ColoreTradeWin.R, ColoreTradeWin.G, ColoreTradeWin.B);
			chSerie_WinnerSecondLevel.IsVisibleInLegend = false;

			chSerie_WinnerSecondLevel.Points.ResumeUpdates();

			//Individuo i trade perdenti chiusi al loro massimo
			List<bool> oLosersTradesChiusiAlMassimo = new List<bool>();
			for (int i = 0; i <= oTradesListPercLoss.Count - 1; i++)
			{
				// This is the same exact-equality test as for winners, applied to closed losers.
				double dbl_Differenza = Math.Abs(oTradesListPercLossTimeLoss[i] - oTradesListPercLoss[i]);
				oLosersTradesChiusiAlMassimo.Add(dbl_Differenza < double.Epsilon);
			}

			//*** Trades perdenti chiusi al massimo ***
			var chSerie_LoserSecondLevel = Chart1.Series.Add("TradesProfitLoser");
			chSerie_LoserSecondLevel.Points.SuspendUpdates();
			chSerie_LoserSecondLevel.Points.DataBindXY(oTradesListPercLossTickComplete, oTradesListPercLoss);

			for (int i = 0; i <= oTradesListPercLossTickComplete.Count - 1; i++)
			{
				// Losers whose percentage differs from TimeProfit are hidden the same way, as
				// empty points.
				chSerie_LoserSecondLevel.Points[i].IsEmpty = !oLosersTradesChiusiAlMassimo[i];
				chSerie_LoserSecondLevel.Points[i].Tag = oTradesListPercLossPointsComplete[i];
			}

			chSerie_LoserSecondLevel.ChartType = SeriesChartType.Point;
			chSerie_LoserSecondLevel.MarkerStyle = MarkerStyle.Circle;
			chSerie_LoserSecondLevel.MarkerSize = 8;
			chSerie_LoserSecondLevel.MarkerBorderWidth = 1;
			chSerie_LoserSecondLevel.Color = Color.FromArgb(200, ColoreTradeLoss.R, ColoreTradeLoss.G, ColoreTradeLoss.B);
			chSerie_LoserSecondLevel.IsVisibleInLegend = false;

			chSerie_LoserSecondLevel.Points.ResumeUpdates();

			//*** Tutti i trade: evidenzio quelli ancora aperti ***
			List<double> oTradesListPercAll = new List<double>();
			// This list covers every trade, including open ones, and uses PercProfitTrade rather
			// than the relative percentage used for closed trades.
			oTradesListPercAll.AddRange(oTrades.Select(t => t.PercProfitTrade).ToList());
			List<int> oTradesListTickCompleteAll = new List<int>();
			oTradesListTickCompleteAll.AddRange(oTrades.Select(t => t._Profit_Relative_TickComplete).ToList());
			List<TagPerPoints> oTradesListPointsCompleteAll = new List<TagPerPoints>();
			oTradesListPointsCompleteAll.AddRange(oTrades.Select(t => new TagPerPoints(t)).ToList());
			List<bool> oTradesListIsOpen = new List<bool>();
			oTradesListIsOpen.AddRange(oTrades.Select(t => !t._IsClosedOrder).ToList());

			var chSerie_OpenTrades = Chart1.Series.Add("TradesOpen");
			chSerie_OpenTrades.Points.SuspendUpdates();
			chSerie_OpenTrades.Points.DataBindXY(oTradesListTickCompleteAll, oTradesListPercAll);

			for (int i = 0; i <= oTradesListTickCompleteAll.Count - 1; i++)
			{
				// Closed trades become empty points, so only open trades show a marker.
				chSerie_OpenTrades.Points[i].IsEmpty = !oTradesListIsOpen[i];
				oTradesListPointsCompleteAll[i].IsOpenTrade = oTradesListIsOpen[i];
			}

			chSerie_OpenTrades.ChartType = SeriesChartType.Point;
			chSerie_OpenTrades.MarkerStyle = MarkerStyle.Circle;
			// Open trades use fixed blue markers instead of the settings colours, so they stand
			// out from both winners and losers.
			chSerie_OpenTrades.MarkerColor = Color.Blue;
			chSerie_OpenTrades.MarkerBorderColor = Color.AliceBlue;
			chSerie_OpenTrades.MarkerBorderWidth = 2;
			chSerie_OpenTrades.MarkerSize = 10;

			chSerie_OpenTrades.Points.ResumeUpdates();

			Chart1.Titles.Add("MainTitle");
			// The main title combines the symbol name from the report with the chart description.
			Chart1.Titles[0].Text = MyStrategyPerformanceReport.SettingsSymbolName + ", Maximum Favourable Excursion (%)";
			Chart1.Titles[0].Font = new Font("Trebuchet MS", 12.75f, FontStyle.Bold);
			Chart1.Titles.Add("Ticks-Complete (Both Profit & Loss Value Counted)");
			Chart1.Titles[1].Text = "10 - Tick-Complete";

			//CHART LEGEND
			Chart1.Legends[0].Title = "Trades";
			// The semi-transparent palette applies only to series without an explicit colour; the
			// five series here either get colours set below or get marker colours.
			Chart1.Palette = ChartColorPalette.SemiTransparent;
			var MyChart3dstyle = Chart1.ChartAreas[0].Area3DStyle;

			MyChart3dstyle.Perspective = 0;
			MyChart3dstyle.LightStyle = LightStyle.Realistic;

			// The cursor and selection settings below let the user zoom with a step of one unit on
			// both axes.
			Chart1.ChartAreas[0].AxisX.Interval = 1;
			Chart1.ChartAreas[0].AxisX.Title = "Number of Trade";
			Chart1.ChartAreas[0].AxisY.Title = "Profit relative to Signal Play (%)";

			Chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
			Chart1.ChartAreas[0].CursorY.IsUserEnabled = true;
			Chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
			Chart1.ChartAreas[0].CursorX.Interval = 1;
			Chart1.ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
			Chart1.ChartAreas[0].CursorY.Interval = 1;
			Chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
			Chart1.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
			// Setting the interval to 0 together with VariableCount hands X label spacing back to
			// the chart's automatic mode, replacing the 1 set earlier.
			Chart1.ChartAreas[0].AxisX.Interval = 0;
			Chart1.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
			// Setting both Y limits to NaN lets the axis scale itself to the plotted data.
			Chart1.ChartAreas[0].AxisY.Minimum = double.NaN;
			Chart1.ChartAreas[0].AxisY.Maximum = double.NaN;

            SetNumberDimension(GraphDimensions);
            // The UI switch is updated with the same dimensions applied to the chart, so the two
            // stay in step.
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);

            Tools.Chart_Insert_TradeMarkTitle(this.Chart1, MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);

            Tools.Allinea_Titolo_Grafico(Chart1);
			Tools.Grafico_ColoraTitoli_In_SplitContainer_BackColor_FromSettings(Chart1, MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);

			// The winner and loser colours are set last, after the title and background helpers
			// have run. This relies on the earlier add order: winners at index 0 and losers at
			// index 1.
			Chart1.Series[0].Color = ColoreTradeWin;
			Chart1.Series[1].Color = ColoreTradeLoss;

			// Update forces a redraw now that every series has resumed updates.
			Chart1.Update();
		}
	}
}
