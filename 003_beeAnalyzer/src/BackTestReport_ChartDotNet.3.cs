/*
 * Draws a trade-by-trade equity curve on the shared chart, plus a shaded series showing how far
 * each point sits below the last peak. It builds four lists that share the same indexes: equity
 * values, labels, point tags and peak flags. Index 0 of each list is the starting capital,
 * followed by one entry per trade. The equity series is bound and its markers are styled from
 * those lists. A second chart area then gets the drawdown series, cursor settings, title,
 * background, a zero line and legend totals. The chart is reset first and redrawn last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using fenviLin;
using beeAnalyzer.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {

        public void AssegnaGrafico_PL_EcquityCurveSubTrade(SeriesChartType ChartType, GraphDimensions GraphDimensions)
        {
            // The loops below read every list at each index of Dati_PL_trades, so the peak flags
            // and tags must be at least as long as the equity list, or indexing throws.
            List<double> Dati_PL_trades = null;
            List<string> TradeLabel = null;
            List<TagPerPoints> TagPoints_entrate = null;

            List<bool> IsPositivePeakArray = null;

            // Clears the chart before anything is added, so the area and series indexes used later
            // count from a fresh state.
            ResetChart();

            // Records which chart is now shown.
            CurrentChartType = beeAnalyzer.ChartType.EQ_SubTrade;

            // popolo array per l'equity
            Dati_PL_trades = new List<double>();
            // Index 0 is the starting capital, the point before any trade, and the + 0d turns it
            // into a double for the list.
            Dati_PL_trades.Add(MyStrategyPerformanceReport.SettingsInitialCapital + 0d);

            // è il profit-loss per trade
            Dati_PL_trades.AddRange(MyStrategyPerformanceReport.BackTestResult._001_2_EquityLine.Select(_ => Conversions.ToDouble(_)).ToList());

            // etichette da mostrare nei grafici
            TradeLabel = new List<string>();
            // The "0" label pairs with the starting capital point, so the labels stay aligned with
            // the equity values.
            TradeLabel.Add("0");
            // Each order adds one label, its ticket number, in the same order as the equity line
            // values.
            TradeLabel.AddRange(MyStrategyPerformanceReport.Orders.Select(_ => _.TicketNumber).ToList());

            // gestisco anche i punti da mostrare in grafico

            TagPoints_entrate = new List<TagPerPoints>();

            // aggiungo l'equity all'entrata e all'uscita di ogni ordine nel grafico
            TagPoints_entrate.Add(new TagPerPoints("Initial Capital: " + Conversions.ToDouble(MyStrategyPerformanceReport.SettingsInitialCapital).ToString(Formatter_Price) + " - " + MyStrategyPerformanceReport.SettingsStartDate.ToString("dd/MM/yyyy")));

            // One tag per order is appended after the initial-capital tag, keeping index i of the
            // tags on point i.
            TagPoints_entrate.AddRange(MyStrategyPerformanceReport.Orders.Select(_ => new TagPerPoints(_.TicketNumber, _.Result.ProfitLoss, _.OpenPosition, _.ClosePosition)).ToList());

            IsPositivePeakArray = new List<bool>();
            // The starting point counts as a peak, so it gets a green marker and seeds the
            // drawdown baseline below.
            IsPositivePeakArray.Add(true);

            // IS PRICE PEAK
            IsPositivePeakArray.AddRange(MyStrategyPerformanceReport.BackTestResult._611_005_PrecedentEquity_ISPositivePeak.ToList());

            //==>  questo codice è per far vedere tutto il grafico senza zoom dopo aveer creato il grafico stesso
            MyUiController.Chart_Immediate.Series["EquityCurve"].Points.DataBindXY(TradeLabel, Dati_PL_trades);

            // solo per VISUALIZZAZIONE: mostro le label (n posizione) e poi le nascondo
            MyUiController.Chart_Immediate.Series["EquityCurve"].Points[0].AxisLabel = "";

            // per visualizzare / nascondere i pallini della serie
            for (int i = 0, loopTo = Dati_PL_trades.Count - 1; i <= loopTo; i++)
            {
                // Peak points get a larger green circle and a "profit" tooltip; all other points
                // get a smaller dark red square and a "loss" tooltip.
                if (IsPositivePeakArray[i])
                {
                    MyUiController.Chart_Immediate.Series["EquityCurve"].Points[i].MarkerColor = System.Drawing.Color.Green;
                    MyUiController.Chart_Immediate.Series["EquityCurve"].Points[i].MarkerStyle = MarkerStyle.Circle;
                    MyUiController.Chart_Immediate.Series["EquityCurve"].Points[i].MarkerSize = 5;
                    MyUiController.Chart_Immediate.Series["EquityCurve"].Points[i].ToolTip = TradeLabel[i] + " : profit " + TagPoints_entrate[i].OpenPrice;
                }
                else
                {
                    MyUiController.Chart_Immediate.Series["EquityCurve"].Points[i].MarkerColor = System.Drawing.Color.DarkRed;
                    MyUiController.Chart_Immediate.Series["EquityCurve"].Points[i].MarkerStyle = MarkerStyle.Square;
                    MyUiController.Chart_Immediate.Series["EquityCurve"].Points[i].MarkerSize = 3;
                    MyUiController.Chart_Immediate.Series["EquityCurve"].Points[i].ToolTip = TradeLabel[i] + " : loss " + TagPoints_entrate[i].OpenPrice;
                }

                // The flag is copied into the tag before the tag is attached, so code that reads
                // Point.Tag sees the peak state.
                TagPoints_entrate[i].IsPositivePeak = IsPositivePeakArray[i];
                MyUiController.Chart_Immediate.Series["EquityCurve"].Points[i].Tag = TagPoints_entrate[i];
            }

            //===================================barre opzionali 3D
            MyUiController.Chart_Immediate.Series["EquityCurve"].ChartType = ChartType;
            var StripSerie = new Series();

            // aggiungo area al grafico

            //'GRAFICO _CHART_SC_ANALYZER_PL_TRADE_SYMBOL  
            var GraphArea = new ChartArea();

            //3D styles
            GraphArea.Area3DStyle.Enable3D = GraphDimensions == GraphDimensions._3D;
            GraphArea.Area3DStyle.LightStyle = LightStyle.Realistic;
            GraphArea.BackColor = Color.FromArgb(131, 131, 131);
            GraphArea.BackImageAlignment = ChartImageAlignmentStyle.BottomLeft;
            GraphArea.BackImageWrapMode = ChartImageWrapMode.Unscaled;
            MyUiController.Chart_Immediate.ChartAreas.Add(GraphArea);
            GraphArea.AxisY.Title = "Σ P&L (cumulated)";
            GraphArea.AxisX.Title = "Trades";
            StripSerie = new Series();
            MyUiController.Chart_Immediate.Series.Add(StripSerie);
            // Binds the shaded series to the area added above, using the name it got when added
            // to the chart areas.
            StripSerie.ChartArea = GraphArea.Name;

            StripSerie.Points.SuspendUpdates();
            StripSerie.ChartType = SeriesChartType.Area;
            StripSerie.Points.ResumeUpdates();
            StripSerie.Name = "profit-loss";
            Color defcolor = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Charts_Settings.LoserSerie_color;
            // The loser colour from the report template is reused with alpha 125 of 255, so the
            // shaded area is half transparent.
            StripSerie.Color = System.Drawing.Color.FromArgb(125, (int)defcolor.R, (int)defcolor.G, (int)defcolor.B);

            int count1 = MyUiController.Chart_Immediate.Series[2].Points.Count;
            int count2 = StripSerie.Points.Count;

            StripSerie.IsValueShownAsLabel = false;

            //creo controvalore specchio dell'equity ma di 0 a dx della x
            var array_reversed_values = new List<double>() { };

            // Starts the drawdown list as zeros, one per equity point, so the loop below can
            // assign by index.
            for (int j = Dati_PL_trades.Count - 1, loopTo1 = 0; j >= loopTo1; --j)
                array_reversed_values.Add(0d);

            double max_pos = 0d;

            // Drawdown from the last peak: at a peak the value is 0 and the baseline moves to that
            // equity. Otherwise the value is baseline minus equity. Example: equity 1000, 1200,
            // 1100, 1300 with flags true, true, false, true gives 0, 0, 100, 0.
            for (int j = 0, loopTo2 = Dati_PL_trades.Count - 1; j <= loopTo2; j++)
            {
                bool test = IsPositivePeakArray[j];
                _ = Dati_PL_trades[j];

                if (test == true)
                {
                    array_reversed_values[j] = 0d;
                    max_pos = Dati_PL_trades[j];
                }
                else
                {
                    double diff = max_pos - Dati_PL_trades[j];

                    // A non-peak point above the last peak would give a negative gap, so it is
                    // held at 0 and the area never drops below the axis.
                    if (diff < 0d)
                        array_reversed_values[j] = 0d;
                    else
                        array_reversed_values[j] = diff;
                }
            }

            //Axis y: mostra 0 se è picco positivo
            StripSerie.Points.DataBindXY(TradeLabel, array_reversed_values);


            // proviamo a mostrare la barra di scroll lungo l'asse delle X

            // 1- seleziona il grafico ampliato
            // 2- seleziona la valorizzazione massima dell'asse delle X
            // 3 - ritorna al grafico originale di due barre

            ChartArea3DStyle Area3D = null;

            // ChartAreas[1] is taken to be the area added above, which holds only if exactly one
            // area comes before it.
            Area3D = MyUiController.Chart_Immediate.ChartAreas[1].Area3DStyle;
            Area3D.Perspective = 0;
            Area3D.LightStyle = LightStyle.Realistic;

            MyUiController.Chart_Immediate.ChartAreas[1].AxisX.Interval = 1;
            MyUiController.Chart_Immediate.ChartAreas[1].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            // Enables cursors on both axes with a step of 1, and lets the user drag a range
            // selection.
            MyUiController.Chart_Immediate.ChartAreas[1].CursorX.IsUserEnabled = true;
            MyUiController.Chart_Immediate.ChartAreas[1].CursorY.IsUserEnabled = true;
            MyUiController.Chart_Immediate.ChartAreas[1].CursorX.IntervalType = DateTimeIntervalType.Auto;
            MyUiController.Chart_Immediate.ChartAreas[1].CursorX.Interval = 1;
            MyUiController.Chart_Immediate.ChartAreas[1].CursorY.IntervalType = DateTimeIntervalType.Number;
            MyUiController.Chart_Immediate.ChartAreas[1].CursorY.Interval = 1;
            MyUiController.Chart_Immediate.ChartAreas[1].CursorX.IsUserSelectionEnabled = true;
            MyUiController.Chart_Immediate.ChartAreas[1].CursorY.IsUserSelectionEnabled = true;

            // An interval of 0 returns the X axis to automatic spacing, replacing the value of 1
            // set above.
            MyUiController.Chart_Immediate.ChartAreas[1].AxisX.Interval = 0;
            MyUiController.Chart_Immediate.ChartAreas[1].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;

            Tools.Chart_Insert_TradeMarkTitle(MyUiController.Chart_Immediate, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);

            Tools.orario_grafico(MyUiController.Chart_Immediate);

            Tools.Colora_Sfondo_GRAFICO_Signal(MyUiController.Chart_Immediate, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings);

            // Draws a reference strip at value 0 in the area named "EquityCurve".
            Tools.AddStripLine(MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, MyUiController.Chart_Immediate.ChartAreas["EquityCurve"], 0.0d);

            Tools.AddLegendLine(MyUiController.Chart_Immediate.Legends[0]);
            decimal TempCapital = new decimal(MyStrategyPerformanceReport.SettingsInitialCapital);
            // The starting capital is shown with two decimals and a euro sign.
            Tools.AddTextLegendItem(MyUiController.Chart_Immediate.Legends[0], "Initial Capital: ", "", "€" + TempCapital.ToString("F2"), false, ContentAlignment.MiddleRight);

            if (Dati_PL_trades.Count > 0)
            {
                // Final equity is the last point. Max and Min also include the starting capital.
                // For example, 1000, 900, 1100 gives final 1100, max 1100 and min 900.
                decimal TempStart = new decimal(Dati_PL_trades.Last());
                Tools.AddTextLegendItem(MyUiController.Chart_Immediate.Legends[0], "Final Equity: ", "", "€" + TempStart.ToString("F2"), false, ContentAlignment.MiddleRight);

                decimal TempMax = new decimal(Dati_PL_trades.Max());
                Tools.AddTextLegendItem(MyUiController.Chart_Immediate.Legends[0], "Max: ", "", "€" + TempMax.ToString("F2"), false, ContentAlignment.MiddleRight);

                decimal TempMin = new decimal(Dati_PL_trades.Min());
                Tools.AddTextLegendItem(MyUiController.Chart_Immediate.Legends[0], "Min: ", "", "€" + TempMin.ToString("F2"), false, ContentAlignment.MiddleRight);
            }


            // After the scale break is applied, the first area's X axis is set back to automatic
            // spacing.
            SupportoGrafici.SetScaleBreak(MyUiController.Chart_Immediate);
            MyUiController.Chart_Immediate.ChartAreas[0].AxisX.Interval = 0;
            MyUiController.Chart_Immediate.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;

            // A NaN bound means the axis picks its own limit, so only bounds that were actually
            // set are rounded to whole numbers.
            if (!double.IsNaN(MyUiController.Chart_Immediate.ChartAreas[0].AxisY.Minimum))
                MyUiController.Chart_Immediate.ChartAreas[0].AxisY.Minimum = (int)Math.Round(MyUiController.Chart_Immediate.ChartAreas[0].AxisY.Minimum);
            if (!double.IsNaN(MyUiController.Chart_Immediate.ChartAreas[0].AxisY.Maximum))
                MyUiController.Chart_Immediate.ChartAreas[0].AxisY.Maximum = (int)Math.Round(MyUiController.Chart_Immediate.ChartAreas[0].AxisY.Maximum);

            // The dimension is applied first, then the switch in the UI is updated to match it.
            SetNumberDimension(GraphDimensions);

            // x cambio chekbox visualizzazione 2D / 3D prima di requestAggregateCHart()
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);


            // Redraws the chart with all the series, areas and legend items added above.
            MyUiController.Chart_Immediate.Update();
        }

    }
}
