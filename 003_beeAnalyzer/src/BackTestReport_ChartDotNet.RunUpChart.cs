/*
 * Draws a run-up chart of a back test's trades: each trade becomes a point with its lot size on
 * the X axis and its percentage profit on the Y axis. The single method takes the trade list from
 * the performance report and splits it by sign of profit into a winners series and a losers
 * series. It adds a third point series over all trades in which only trades with non-negative
 * profit are visible. It then sets titles, cursors, an average strip line and legend entries for
 * average, maximum and minimum before applying the shared chart settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using beeAnalyzer.My;
using beeAnalyzer.My.Resources;
using fenviLin;
using fenviLin.TradingObjects;
using System.Drawing.Imaging;

using beeHistoricalData;
using beeUI;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
	/// <summary>
	/// STANDARD CHARTING
	/// </summary>
	public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
	{
        #region "Aggregate"
		
		/// <summary>
		/// Rebuilds Chart1 from scratch on each call. It uses the given series type for the winners
		/// and losers series. It relies on ResetChart leaving Series[0] in place and on "Losers"
		/// then becoming Series[1], which the colour lines at the end depend on.
		/// </summary>
		public void AssegnaGrafico_RunUp(SeriesChartType ChartType, GraphDimensions GraphDimensions)
		{

            Object EquityLine = null;
            Color coloreProfit, coloreLoss;
            List<double> trades_List_vinti, trade_List_tagname_winner, trades_List_tutti;
            List<int> trade_List_vinti_lotSizeNumber, trade_List_tagname_winner_lotSizeNumber, trades_List_tutti_lotSizeNumber;
            List<TagPerPoints> trade_List_tagname, trade_List_tagname_loser, trades_List_tutti_tagname;
            List<bool> runupValue;
            bool largabilitaColonne;
            Series series_linea;
            Series Serie;
            ChartArea3DStyle area3D;
            int i, stop;
            int MaxNumber;
            decimal YLine, YLine_max, YLine_min;
            String YLine_STRING;

            ResetChart();
            // The report's trade collection is cast to List<Trade> at every use, so any other
            // runtime type throws InvalidCastException here rather than drawing a partial chart.
            EquityLine = MyStrategyPerformanceReport._Trades;
            this.CurrentChartType = beeAnalyzer.ChartType.RunUp;
            coloreProfit = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.WinnerSerie_color;
            coloreLoss = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.LoserSerie_color;

            // Winners are trades with Profit >= 0, so a break-even trade counts as a winner. The
            // three lists built from it use the same filter over the same order, so index i in
            // each refers to the same trade.
            trades_List_vinti = ((List<Trade>) EquityLine).Where(x => x.Profit >= 0).Select(x => x.PercProfitTrade).ToList();
            trade_List_vinti_lotSizeNumber = ((List<Trade>) EquityLine).Where(x => x.Profit >= 0).Select(x => x.LotSizeNumber).ToList();
            trade_List_tagname = ((List<Trade>) EquityLine).Where(x => x.Profit >= 0).Select(x => new TagPerPoints(x.Profit, x.PercProfitTrade, x.tags, x.LotSizeNumber)).ToList();

            // Despite the variable names, these three lists hold the trades with Profit < 0 and
            // feed the "Losers" series.
            trade_List_tagname_winner = ((List<Trade>) EquityLine).Where(x => x.Profit < 0).Select(x => x.PercProfitTrade).ToList();
            trade_List_tagname_winner_lotSizeNumber = ((List<Trade>) EquityLine).Where(x => x.Profit < 0).Select(x => x.LotSizeNumber).ToList();
            trade_List_tagname_loser = ((List<Trade>) EquityLine).Where(x => x.Profit < 0).Select(x => new TagPerPoints(x.Profit, x.PercProfitTrade, x.tags, x.LotSizeNumber)).ToList();
            MaxNumber = 15;
            // Value labels are shown only when both series together hold at most 15 points. For
            // example, 10 winners and 6 losers give 16, so no labels are shown.
            if (trades_List_vinti.Count + trade_List_tagname_winner.Count <= MaxNumber)
				largabilitaColonne = true;
			else
				largabilitaColonne = false;

            //Winners
            this.Chart1.Series[0].Points.SuspendUpdates();
            this.Chart1.Series[0].ChartType = ChartType;
            this.Chart1.Series[0].BorderWidth = 3;
            this.Chart1.Series[0].SetCustomProperty("PointWidth", "0.6");
            // DataBindXY makes one point per list element, with lot size as X and percentage
            // profit as Y. This is why the point count below equals the length of
            // trade_List_tagname.
            this.Chart1.Series[0].Points.DataBindXY(trade_List_vinti_lotSizeNumber, trades_List_vinti);
            this.Chart1.Series[0].IsValueShownAsLabel = largabilitaColonne;

			//Apply tag On chart
            stop = this.Chart1.Series[0].Points.Count - 1;
                for (i = 0; i <= stop; i++)
                {
                    // Each point carries its TagPerPoints object, which holds profit, percentage,
                    // tags and lot size. Alpha 200 of 255 keeps overlapping points partly
                    // see-through.
                    this.Chart1.Series[0].Points[i].Tag = trade_List_tagname[i];
                    this.Chart1.Series[0].Points[i].Color = Color.FromArgb(200, coloreProfit.R, coloreProfit.G, coloreProfit.B);
                }

            this.Chart1.Series[0].Name = "Winners";
            this.Chart1.Series[0].Points.ResumeUpdates();
            this.Chart1.Series[0].MarkerStyle = MarkerStyle.Circle;
            this.Chart1.Series[0].MarkerSize = 8;
            this.Chart1.Series[0].ToolTip = "#VALX";
            this.Chart1.Series[0].MarkerBorderWidth = 1;

            //Losers
            series_linea = this.Chart1.Series.Add("Losers");
            series_linea.Points.SuspendUpdates();
            series_linea.ChartType = ChartType;
            series_linea.BorderWidth = 3;
            series_linea.SetCustomProperty("PointWidth", "0.6");
            series_linea.Points.DataBindXY(trade_List_tagname_winner_lotSizeNumber, trade_List_tagname_winner);
            series_linea.IsValueShownAsLabel = largabilitaColonne;

				//Apply tag On chart
            stop = series_linea.Points.Count - 1;
                for (i = 0; i <= stop; i++)
                {
                    // This index lines up because trade_List_tagname_loser and the bound lists
                    // come from the same Profit < 0 filter.
                    series_linea.Points[i].Tag = trade_List_tagname_loser[i];
                    series_linea.Points[i].Color = Color.FromArgb(200, coloreLoss.R, coloreLoss.G, coloreLoss.B);
                }

            series_linea.Points.ResumeUpdates();
            series_linea.MarkerStyle = MarkerStyle.Circle;
            series_linea.MarkerSize = 8;
            series_linea.ToolTip = "#VALX";
            series_linea.MarkerBorderWidth = 1;

            //All trades
            trades_List_tutti = ((List<Trade>) EquityLine).Select(x => x.PercProfitTrade).ToList();
            trades_List_tutti_lotSizeNumber = ((List<Trade>) EquityLine).Select(x => x.LotSizeNumber).ToList();
            trades_List_tutti_tagname = ((List<Trade>) EquityLine).Select(x => new TagPerPoints(x.Profit, x.PercProfitTrade, x.tags, x.LotSizeNumber)).ToList();

            // One flag per trade in original order, true when Profit >= 0. It is used to hide
            // losing trades in the combined series.
            runupValue = ((List<Trade>) EquityLine).Select(x => (bool) (x.Profit >= 0)).ToList();
            Serie = this.Chart1.Series.Add("All trades");
            Serie.Points.SuspendUpdates();
            Serie.Points.DataBindXY(trades_List_tutti_lotSizeNumber, trades_List_tutti);

            stop = trades_List_tutti_lotSizeNumber.Count - 1;
                for (i = 0; i <= stop; i++)
                {
                    // Marking a point empty keeps its slot but hides it. For example, with profits
                    // 5, -2 and 3, points 0 and 2 are drawn and point 1 is not.
                    Serie.Points[i].IsEmpty = !runupValue[i];
                    trades_List_tutti_tagname[i].IsOpenTrade = runupValue[i];
                }

            // The combined series is always drawn as plain points with larger markers, whatever
            // ChartType was passed in.
            Serie.ChartType = SeriesChartType.Point;
            Serie.MarkerStyle = MarkerStyle.Circle;
            Serie.LegendText = "All trades";
            Serie.ToolTip = "#VALX";
            Serie.MarkerBorderWidth = 2;
            Serie.MarkerSize = 10;
            Serie.Points.ResumeUpdates();

            //CHART_HEADER_TITLE
            this.Chart1.Titles.Add("RunUp");
            // Titles[0] exists because it was added on the line above. The second title is added
            // and filled the same way.
            this.Chart1.Titles[0].Text = "RunUp (" + MyStrategyPerformanceReport.SettingsSymbolName + ")";
            this.Chart1.Titles[0].Font = new Font("Tahoma", 12.75f, FontStyle.Bold);
            this.Chart1.Titles.Add("Trades");
            this.Chart1.Titles[1].Text = "RunUp per lot size";
            this.Chart1.Legends[0].Title = "Legend";

            this.Chart1.Palette = ChartColorPalette.SemiTransparent;
            area3D = this.Chart1.ChartAreas[0].Area3DStyle;
            area3D.Inclination = 0;
            area3D.LightStyle = LightStyle.Realistic;

            // A fixed X interval of 1 applies while the strip line and legend are built. It is
            // replaced by automatic intervals further down.
            this.Chart1.ChartAreas[0].AxisX.Interval = 1.0d;
            this.Chart1.ChartAreas[0].AxisX.Title = "Lot size";
            this.Chart1.ChartAreas[0].AxisY.Title = "RunUp %";

            // Enables the crosshair cursor and drag selection on both axes, stepping by 1 unit.
            this.Chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
            this.Chart1.ChartAreas[0].CursorY.IsUserEnabled = true;
            this.Chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
            this.Chart1.ChartAreas[0].CursorX.Interval = 1.0d;
            this.Chart1.ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
            this.Chart1.ChartAreas[0].CursorY.Interval = 1.0d;
            this.Chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            this.Chart1.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

            // Average, Max and Min throw on an empty sequence, so the strip line and the legend
            // statistics are added only when at least one trade exists.
            if (((List<Trade>) EquityLine).Count > 0)
            {
				// The double average is converted to decimal for the strip line. "N" formats it
				// with group separators and two decimals under the current culture.
				YLine = new decimal(((List<Trade>) EquityLine).Average(x => x.PercProfitTrade));
                YLine_STRING = "AVERAGE: " + YLine.ToString("N");

                Tools.AddStripLine(MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, this.Chart1.ChartAreas[0].AxisY, YLine, YLine_STRING, 10.0f, "Tahoma");
                Tools.AddLegendLine(this.Chart1.Legends[0].CustomItems);
                Tools.AddTextLegendItem(this.Chart1.Legends[0].CustomItems, "Average RunUp", "", YLine_STRING, true, ContentAlignment.MiddleRight);

                YLine_max = new decimal(((List<Trade>) EquityLine).Max(x => x.PercProfitTrade));
				Tools.AddTextLegendItem(this.Chart1.Legends[0].CustomItems, "Max RunUp", "", ("Max:" + YLine_max.ToString("N")), true, ContentAlignment.MiddleRight);

                YLine_min = new decimal(((List<Trade>) EquityLine).Min(x => x.PercProfitTrade));
				Tools.AddTextLegendItem(this.Chart1.Legends[0].CustomItems, "Min RunUp", "", ("Min:" + YLine_min.ToString("N")), true, ContentAlignment.MiddleRight);
            }

            // An interval of 0 with VariableCount lets the chart choose X-axis label spacing from
            // the data range.
            this.Chart1.ChartAreas[0].AxisX.Interval = 0.0d;
            this.Chart1.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;

			// NaN minimum and maximum let the Y axis scale automatically to the plotted values.
			this.Chart1.ChartAreas[0].AxisY.Minimum = double.NaN;
            this.Chart1.ChartAreas[0].AxisY.Maximum = double.NaN;
            SetNumberDimension(GraphDimensions);
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);

            //CHART_HEADER_TITLE
            Tools.Chart_Insert_TradeMarkTitle(this.Chart1, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);

            Tools.Chart_Prepare(this.Chart1);
            Tools.Chart_Insert_Global(this.Chart1, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);

            // Series colours are assigned after Chart_Insert_Global, so these two values are the
            // last colours set on the winners and losers series.
            this.Chart1.Series[0].Color = coloreProfit;
            this.Chart1.Series[1].Color = coloreLoss;

            // Forces a redraw so the rebuilt series, titles and legend appear at once.
            this.Chart1.Update();

        }
        #endregion
    }
}
