/*
 * Draws an entry-efficiency scatter of a backtest's trades on the shared ChartDotNet control. Long
 * trades go on the first series, with trade index on X and MFE pips on Y. Short trades go on a new
 * series with MAE pips on Y. A third series plots every trade's MFE by trade number but hides each
 * point whose trade is not open. Every point carries a TagPerPoints built from its trade and the
 * chosen dimension. When trades exist, an average max-drawdown strip line and legend texts are
 * added, and the chart is then sized, titled, styled, recoloured and redrawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using fenviLin;
using fenviLin.TradingObjects;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer {

    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal {

        /// <summary>
        /// ChartType styles the long and short series, and GraphDimensions.number goes into every
        /// point tag and into SetNumberDimension.
        /// </summary>
        public void AssegnaGrafico_Efficiency_Entry(SeriesChartType ChartType, GraphDimensions GraphDimensions) {
            // ResetChart runs before the two named series are added, because the chart's series
            // collection rejects a duplicate name.
            ResetChart();
            var _trades = MyStrategyPerformanceReport._Trades;

            CurrentChartType = beeAnalyzer.ChartType.Efficiency_Entry;

            Color WinnerSerie_color;
            Color LoserSerie_color;
            WinnerSerie_color = MyUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.WinnerSerie_color;
            LoserSerie_color = MyUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.LoserSerie_color;

            // These three queries filter and order trades the same way, so element i of each list
            // describes the same long trade; the tag loop below depends on that alignment.
            var LongMFE = new List<double>(_trades.Where(t => t.Side == MarketSideEnum.Long).Select(t => t.MFEpips).ToList());
            var LongGain_N_Index = new List<int>(_trades.Where(t => t.Side == MarketSideEnum.Long).Select(t => t.TradeIndex).ToList());
            var LongGain_N_Index_Tag_PerPoint = new List<TagPerPoints>(_trades.Where(t => t.Side == MarketSideEnum.Long).Select(t => new TagPerPoints(t.IsOpenTrade, GraphDimensions.number, t.TradeIndex, t.MaePips)).ToList());
            // The short lists follow the same alignment rule as the long ones, so ShortMAE,
            // Gain_N_Index and the short tags line up index by index.
            var ShortMAE = new List<double>(_trades.Where(t => t.Side == MarketSideEnum.Short).Select(t => t.MAEpips).ToList());
            var Gain_N_Index = new List<int>(_trades.Where(t => t.Side == MarketSideEnum.Short).Select(t => t.TradeIndex).ToList());
            var ShortGain_N_Index_Tag_PerPoint = new List<TagPerPoints>(_trades.Where(t => t.Side == MarketSideEnum.Short).Select(t => new TagPerPoints(t.IsOpenTrade, GraphDimensions.number, t.TradeIndex, t.MfePips)).ToList());


            int max = 15;
            // Labels appear only for small charts; for example, 10 longs and 6 shorts make 16,
            // which is above 15, so values are hidden on both side series.
            var ShowValues = LongMFE.Count + ShortMAE.Count <= max;

            // SuspendUpdates is paired with ResumeUpdates at the end of each block, so the control
            // does not redraw after every point change.
            MyUiController.ChartDotnet.Series[0].Points.SuspendUpdates();
            MyUiController.ChartDotnet.Series[0].ChartType = ChartType;
            MyUiController.ChartDotnet.Series[0].BorderWidth = 3;

            // DataBindXY replaces the points with one per list element, so the point count equals
            // the tag list's length and indexing it by i stays in range.
            MyUiController.ChartDotnet.Series[0].Points.DataBindXY(LongGain_N_Index, LongMFE);
            MyUiController.ChartDotnet.Series[0].IsValueShownAsLabel = ShowValues;

            var MyLastIndex = MyUiController.ChartDotnet.Series[0].Points.Count - 1;
            for(int i = 0; i <= MyLastIndex; i++) {
                MyUiController.ChartDotnet.Series[0].Points[i].Tag = LongGain_N_Index_Tag_PerPoint[i];
                // Alpha 200 keeps the configured RGB but makes overlapping markers partly
                // see-through.
                MyUiController.ChartDotnet.Series[0].Points[i].Color = Color.FromArgb(200, WinnerSerie_color.R, WinnerSerie_color.G, WinnerSerie_color.B);
            }

            MyUiController.ChartDotnet.Series[0].MarkerStyle = MarkerStyle.Circle;
            MyUiController.ChartDotnet.Series[0].MarkerSize = 8;
            MyUiController.ChartDotnet.Series[0].MarkerBorderWidth = 1;
            MyUiController.ChartDotnet.Series[0].Points.ResumeUpdates();

            MyUiController.ChartDotnet.Series.Add(Status.ANOMALIA);
            // The short series is looked up by the name just added and kept in a local for the
            // settings below.
            Series SeriesShort = MyUiController.ChartDotnet.Series[Status.ANOMALIA];
            SeriesShort.Points.SuspendUpdates();
            SeriesShort.ChartType = ChartType;
            SeriesShort.BorderWidth = 3;

            SeriesShort.Points.DataBindXY(Gain_N_Index, ShortMAE);
            SeriesShort.IsValueShownAsLabel = ShowValues;

            for (int i = 0; i <= SeriesShort.Points.Count - 1; i++) {
                SeriesShort.Points[i].Tag = ShortGain_N_Index_Tag_PerPoint[i];
                SeriesShort.Points[i].Color = Color.FromArgb(200, LoserSerie_color.R, LoserSerie_color.G, LoserSerie_color.B);
            }

            SeriesShort.MarkerStyle = MarkerStyle.Circle;
            SeriesShort.MarkerSize = 8;
            SeriesShort.MarkerBorderWidth = 1;
            SeriesShort.Points.ResumeUpdates();

            // This set covers all trades in one list and uses TradeNum, not TradeIndex, for X.
            var AllMFE = new List<double>(_trades.Select(t => t.MFEpips).ToList());
            var All_N_Index = new List<int>(_trades.Select(t => t.TradeNum).ToList());
            var All_Tag_PerPoint = new List<TagPerPoints>(_trades.Select(t => new TagPerPoints(t.IsOpenTrade, GraphDimensions.number, t.TradeNum, t.MaePips)).ToList());
            var AllIsOpenTrade = new List<bool>(_trades.Select(t => t.IsOpenTrade).ToList());

            MyUiController.ChartDotnet.Series.Add(Status.I_FILTRATI);
            MyUiController.ChartDotnet.Series[Status.I_FILTRATI].Points.SuspendUpdates();
            MyUiController.ChartDotnet.Series[Status.I_FILTRATI].Points.DataBindXY(All_N_Index, AllMFE);

            for(int i = 0; i <= All_N_Index.Count - 1; i++) {
                MyUiController.ChartDotnet.Series[Status.I_FILTRATI].Points[i].Tag = All_Tag_PerPoint[i];
                // An empty point is not drawn, so this series only shows open trades, as larger
                // markers with thicker borders over the side series.
                MyUiController.ChartDotnet.Series[Status.I_FILTRATI].Points[i].IsEmpty = !AllIsOpenTrade[i];
                All_Tag_PerPoint[i].IsOpenTrade = AllIsOpenTrade[i];
            }

            // Point type is fixed here instead of using the ChartType argument, so the open-trade
            // markers never turn into lines or columns.
            MyUiController.ChartDotnet.Series[Status.I_FILTRATI].ChartType = SeriesChartType.Point;
            MyUiController.ChartDotnet.Series[Status.I_FILTRATI].MarkerStyle = MarkerStyle.Circle;
            MyUiController.ChartDotnet.Series[Status.I_FILTRATI].MarkerBorderWidth = 2;
            MyUiController.ChartDotnet.Series[Status.I_FILTRATI].MarkerSize = 10;
            MyUiController.ChartDotnet.Series[Status.I_FILTRATI].Points.ResumeUpdates();

            // CHARTAREA

            MyUiController.ChartDotnet.Palette = ChartColorPalette.SemiTransparent;
            MyUiController.ChartDotnet.ChartAreas[0].Area3DStyle.Enable3D = false;
            MyUiController.ChartDotnet.ChartAreas[0].Area3DStyle.LightStyle = LightStyle.Realistic;

            MyUiController.ChartDotnet.ChartAreas[0].CursorX.IsUserEnabled = true;
            MyUiController.ChartDotnet.ChartAreas[0].CursorY.IsUserEnabled = true;
            MyUiController.ChartDotnet.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
            MyUiController.ChartDotnet.ChartAreas[0].CursorX.Interval = 1;
            MyUiController.ChartDotnet.ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
            MyUiController.ChartDotnet.ChartAreas[0].CursorY.Interval = 1;
            MyUiController.ChartDotnet.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            MyUiController.ChartDotnet.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

            // Average, Max and Min throw on an empty sequence, so with no trades the strip line
            // and the three legend texts are skipped.
            if(_trades.Count > 0) {
                // The value is cast to decimal so it can feed AddStripLine and be formatted with
                // SPR_NumberFormat.
                decimal Average = (decimal)_trades.Average(t => t.MaxDrowDownPips);
                string AverageText = "Max Drow Down " + Average.ToString(MyStrategyPerformanceReport.SPR_NumberFormat);

                Tools.AddStripLine(MyUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, MyUiController.ChartDotnet.ChartAreas[0].AxisY, Average, AverageText);

                // The legend line is added first so it sits before the text items appended after
                // it in CustomItems.
                Tools.AddLegendLine(MyUiController.ChartDotnet.Legends[0].CustomItems);
                Tools.AddTextLegendItem(MyUiController.ChartDotnet.Legends[0].CustomItems, nameof(TagPerChartAnnotation), "Max Drow Down", AverageText, true, ContentAlignment.MiddleRight);

                decimal PointMax = (decimal)_trades.Max(t => t.MaxDrowDownPips);
                Tools.AddTextLegendItem(MyUiController.ChartDotnet.Legends[0].CustomItems, "MaximumDrowDown (PIP)", "Maximum", "Maximum Drow Down " + PointMax.ToString(MyStrategyPerformanceReport.SPR_NumberFormat), true, ContentAlignment.MiddleRight);
                // This is the smallest MaxRunUpPips across trades, even though the legend text
                // reads "Max Run Up".
                decimal PointMinimum = (decimal)_trades.Min(t => t.MaxRunUpPips);
                Tools.AddTextLegendItem(MyUiController.ChartDotnet.Legends[0].CustomItems, "MaximumRunUp (PIP)", "Minimum", "Max Run Up " + PointMinimum.ToString(MyStrategyPerformanceReport.SPR_NumberFormat), true, ContentAlignment.MiddleRight);
            }

            // An interval of 0 together with VariableCount lets the X axis choose its own label
            // spacing from the point range.
            MyUiController.ChartDotnet.ChartAreas[0].AxisX.Interval = 0;
            MyUiController.ChartDotnet.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;

            // NaN limits make the Y axis scale to the bound data, which clears any fixed range
            // left on the axis.
            MyUiController.ChartDotnet.ChartAreas[0].AxisY.Minimum = double.NaN;
            MyUiController.ChartDotnet.ChartAreas[0].AxisY.Maximum = double.NaN;

            // FINE CHART

            SetNumberDimension(GraphDimensions);
            // The UI switch is set to the same dimension so the control state matches what was
            // drawn.
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);

            Tools.Chart_Insert_TradeMarkTitle(MyUiController.ChartDotnet, MyUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);
            Tools.CambiaStileSimbolo(MyUiController.ChartDotnet);

            Tools.PostConfigura(MyUiController.ChartDotnet, MyUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);
            // Colours are assigned after PostConfigura, so the first two series end with the
            // configured winner and loser colours; the points keep their alpha-200 colours set
            // earlier.
            MyUiController.ChartDotnet.Series[0].Color = WinnerSerie_color;
            MyUiController.ChartDotnet.Series[1].Color = LoserSerie_color;


            // Update redraws the chart once, after all series, axes and legend changes are in
            // place.
            MyUiController.ChartDotnet.Update();
        }
    }
}
