/*
 * Builds a maximum adverse excursion chart from the trade list of MyStrategyPerformanceReport.
 * Trades are split by IsWin into a winners series and a losers series, each plotted as trade Id
 * against MaximumAdverseExcursion. Each point is tagged with its TagPerPoints and tinted with the
 * matching colour from the single-signal chart settings. A third series plots TradeNum against
 * DrawDown for every trade but blanks all except open trades. Titles, cursors, axes, dimension and
 * the shared style helpers follow, then the series colours are set again and the chart redrawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;
using fenviLin.TradingObjects;
using beeUI;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
	{
		/// <summary>
		/// ChartType applies only to the winners and losers series; the open-trades series is
		/// always drawn as points. Series[0] is reused after ResetChart, while the other two series
		/// are added by name.
		/// </summary>
		public void AssegnaGrafico_MaximumAdverseExcursion(SeriesChartType ChartType, GraphDimensions GraphDimensions)
		{
			ResetChart();
			var Trades = MyStrategyPerformanceReport._Trades;
			CurrentChartType = beeAnalyzer.ChartType.Maximum_Adverse_Excursion;
			Color WinnerSerieColor = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.WinnerSerie_color;
			Color LoserSerieColor = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.LoserSerie_color;

			// Each of the three winner lists runs the same IsWin filter over the same Trades
			// order, so index i in the values, Ids and tags refers to the same trade. The loser
			// lists likewise share the !IsWin filter.
			dynamic Winners = new List<double>();
			((List<double>) Winners).AddRange(((List<Trade>) Trades).Where(t => t.IsWin).Select(t => t.MaximumAdverseExcursion).ToList());

			dynamic WinnersTradeNumbers = new List<double>();
			((List<double>) WinnersTradeNumbers).AddRange(((List<Trade>) Trades).Where(t => t.IsWin).Select(t => (double) t.Id).ToList());

			dynamic TagPoints_Winners = new List<TagPerPoints>();
			((List<TagPerPoints>) TagPoints_Winners).AddRange(((List<Trade>) Trades).Where(t => t.IsWin).Select(t => t.GetTagPerPoints).ToList());

			dynamic Losers = new List<double>();
			((List<double>) Losers).AddRange(((List<Trade>) Trades).Where(t => !t.IsWin).Select(t => t.MaximumAdverseExcursion).ToList());

			dynamic LosersTradeNumbers = new List<double>();
			((List<double>) LosersTradeNumbers).AddRange(((List<Trade>) Trades).Where(t => !t.IsWin).Select(t => (double) t.Id).ToList());

			dynamic TagPoints_Losers = new List<TagPerPoints>();
			((List<TagPerPoints>) TagPoints_Losers).AddRange(((List<Trade>) Trades).Where(t => !t.IsWin).Select(t => t.GetTagPerPoints).ToList());

			// Point labels are shown only for very small result sets. For example, 10 winners and
			// 5 losers total 15 and show labels, while 10 and 6 total 16 and hide them.
			const int VerySmallQuantityTreshold = 15;
			bool ShowPointTitles = ((List<double>) Winners).Count + ((List<double>) Losers).Count <= VerySmallQuantityTreshold;

			//Serie Winners
			GetChart().Series[0].Points.SuspendUpdates();
			GetChart().Series[0].ChartType = ChartType;
			GetChart().Series[0].BorderWidth = 3;
			GetChart().Series[0].SetCustomProperty("CustomPropertyName", "CustomPropertyValue");
			// X is the trade Id and Y is the MAE, so Points[i] lines up with TagPoints_Winners[i]
			// in the loop below.
			GetChart().Series[0].Points.DataBindXY((List<double>) WinnersTradeNumbers, (List<double>) Winners);
			GetChart().Series[0].IsValueShownAsLabel = ShowPointTitles;

			int comp = GetChart().Series[0].Points.Count - 1;
			for (int i = 0, loopTo = comp; i <= loopTo; i++)
			{
				GetChart().Series[0].Points[i].Tag = ((List<TagPerPoints>) TagPoints_Winners)[i];
				// Alpha 200 out of 255 leaves each marker slightly transparent.
				GetChart().Series[0].Points[i].Color = Color.FromArgb(200, WinnerSerieColor.R, WinnerSerieColor.G, WinnerSerieColor.B);
			}

			GetChart().Series[0].Name = "Winners";
			GetChart().Series[0].MarkerStyle = MarkerStyle.Circle;
			GetChart().Series[0].MarkerSize = 8;
			GetChart().Series[0].ToolTip = "#VALX - #VALY";
			GetChart().Series[0].MarkerBorderWidth = 1;
			GetChart().Series[0].Points.ResumeUpdates();

			//Serie Losers
			var LosersSerie = GetChart().Series.Add("Losers");
			LosersSerie.Points.SuspendUpdates();
			LosersSerie.ChartType = ChartType;
			LosersSerie.BorderWidth = 3;
			LosersSerie.SetCustomProperty("CustomPropertyName", "CustomPropertyValue");
			// X is the trade Id and Y is the MAE, so Points[i] lines up with TagPoints_Losers[i]
			// in the loop below.
			LosersSerie.Points.DataBindXY((List<double>) LosersTradeNumbers, (List<double>) Losers);
			LosersSerie.IsValueShownAsLabel = ShowPointTitles;

			int comp1 = LosersSerie.Points.Count - 1;
			for (int i = 0, loopTo1 = comp1; i <= loopTo1; i++)
			{
				LosersSerie.Points[i].Tag = ((List<TagPerPoints>) TagPoints_Losers)[i];
				LosersSerie.Points[i].Color = Color.FromArgb(200, LoserSerieColor.R, LoserSerieColor.G, LoserSerieColor.B);
			}

			LosersSerie.MarkerStyle = MarkerStyle.Circle;
			LosersSerie.MarkerSize = 8;
			LosersSerie.ToolTip = "#VALX - #VALY";
			LosersSerie.MarkerBorderWidth = 1;
			LosersSerie.Points.ResumeUpdates();

			//Serie Open Trades
			dynamic AllTrades = new List<double>();
			((List<double>) AllTrades).AddRange(((List<Trade>) Trades).Select(t => t.DrawDown).ToList());

			// This series uses TradeNum for X and DrawDown for Y, unlike the Id and MAE used by
			// the winners and losers series.
			dynamic AllTradeNumbers = new List<double>();
			((List<double>) AllTradeNumbers).AddRange(((List<Trade>) Trades).Select(t => (double) t.TradeNum).ToList());

			dynamic TagPoints_AllTrades = new List<TagPerPoints>();
			((List<TagPerPoints>) TagPoints_AllTrades).AddRange(((List<Trade>) Trades).Select(t => t.GetTagPerPoints).ToList());

			dynamic OpenTrades = new List<bool>();
			((List<bool>) OpenTrades).AddRange(((List<Trade>) Trades).Select(t => t.IsOpenTrade).ToList());

			var OpenTradesSerie = GetChart().Series.Add("Open Trades");
			OpenTradesSerie.Points.SuspendUpdates();
			OpenTradesSerie.Points.DataBindXY((List<double>) AllTradeNumbers, (List<double>) AllTrades);

			// The loop bound comes from AllTradeNumbers, which has one entry per trade, as do the
			// bound points, tags and OpenTrades.
			int comp2 = ((List<double>) AllTradeNumbers).Count - 1;
			for (int i = 0, loopTo2 = comp2; i <= loopTo2; i++)
			{
				OpenTradesSerie.Points[i].Tag = ((List<TagPerPoints>) TagPoints_AllTrades)[i];
				// An empty point is not drawn, so closed trades vanish and only open trades get
				// the gold-ringed marker. The tag also records whether the trade is open.
				OpenTradesSerie.Points[i].IsEmpty = !((List<bool>) OpenTrades)[i];
				((List<TagPerPoints>) TagPoints_AllTrades)[i].IsOpenTrade = ((List<bool>) OpenTrades)[i];
			}

			OpenTradesSerie.ChartType = SeriesChartType.Point;
			OpenTradesSerie.MarkerStyle = MarkerStyle.Circle;
			OpenTradesSerie.MarkerBorderColor = Color.Gold;
			OpenTradesSerie.ToolTip = "#VALX - #VALY";
			OpenTradesSerie.MarkerBorderWidth = 2;
			OpenTradesSerie.MarkerSize = 10;
			OpenTradesSerie.Points.ResumeUpdates();

			//Titoli
			GetChart().Titles.Add("Maximum Adverse Excursion");
			// The first title's text is replaced with the symbol name appended. The second title
			// is added blank.
			GetChart().Titles[0].Text = "Maximum Adverse Excursion - " + MyStrategyPerformanceReport.SettingsSymbolName + "";
			GetChart().Titles[0].Font = new Font("Microsoft Sans Serif", 12.75f, FontStyle.Bold);
			GetChart().Titles.Add("");
			GetChart().Titles[1].Text = "";
			GetChart().Legends[0].Title = "";

			//Aspetto
			GetChart().Palette = ChartColorPalette.SemiTransparent;
			var Area3DStyle = GetChart().ChartAreas[0].Area3DStyle;
			Area3DStyle.Perspective = 0;
			Area3DStyle.LightStyle = LightStyle.Realistic;

			// This interval of 1 is later overwritten by the value 0 and VariableCount, which
			// leave the X spacing to the chart.
			GetChart().ChartAreas[0].AxisX.Interval = 1d;
			GetChart().ChartAreas[0].AxisX.Title = "Trade";
			GetChart().ChartAreas[0].AxisY.Title = "MAE";

			// Cursors move in steps of 1 and allow range selection on both axes.
			GetChart().ChartAreas[0].CursorX.IsUserEnabled = true;
			GetChart().ChartAreas[0].CursorY.IsUserEnabled = true;
			GetChart().ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
			GetChart().ChartAreas[0].CursorX.Interval = 1d;
			GetChart().ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
			GetChart().ChartAreas[0].CursorY.Interval = 1d;
			GetChart().ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
			GetChart().ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

			GetChart().ChartAreas[0].AxisX.Interval = 0d;
			GetChart().ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
			GetChart().ChartAreas[0].AxisX.Minimum = 0d;
			// NaN limits let the Y axis scale to the data, whether MAE values are negative or
			// positive.
			GetChart().ChartAreas[0].AxisY.Minimum = double.NaN;
			GetChart().ChartAreas[0].AxisY.Maximum = double.NaN;

			// The switch state is updated to match the chosen dimension.
			SetNumberDimension(GraphDimensions);
			MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);
			Tools.Chart_Insert_TradeMarkTitle(GetChart(), MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);

			Tools.ApplyChartStyle(GetChart());
			Tools.ApplyChartSettings(GetChart(), MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);

			// These colours are set after the palette and the style and settings helpers have run,
			// so the series follow the settings colours. Points keep the alpha-200 colours
			// assigned in the loops.
			GetChart().Series[0].Color = WinnerSerieColor;
			GetChart().Series[1].Color = LoserSerieColor;

			// The chart is redrawn once all series and settings are in place.
			GetChart().Update();
		}
	}
}
