/*
 * Draws a Gantt-style chart where row 1 spans the aggregate backtest and each later row spans one
 * strategy's analysis range, with narrower overlay bars for the periods spent at market. Two
 * series share the rows: series 0 holds one span bar per row and series 1 holds the at-market bars
 * at the same X value. Every bar gets a tag carrying its tooltip text, and span bars also carry
 * the merged at-market periods. Point updates are resumed on every series once all points exist,
 * before titles, cursors and axis limits are set.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using beeAnalyzer.My.Resources;
using beeAnalyzer.My;
using Itenso.TimePeriod;
using System.Collections.Generic;
using System.Linq;
using fenviLin;
using System.Drawing;
using beeScripts;
using zalneBex;

namespace beeAnalyzer {
    public partial class BackTestReport_AGGREGATE_GANTT {
        /// <summary>
        /// Rebuilds the chart from scratch. The strategy loop indexes Series[0] and Series[1] and
        /// expects them to be the Aggregate and AtMarket series added here, so the chart must hold
        /// no other series after ResetChart.
        /// </summary>
        public void AssegnaGrafico_GANTT(SeriesChartType ChartType,
                                         GraphDimensions GraphDimensions)
        {
            ResetChart(); Formatters.Clear();
            _Graficochart.Palette = ChartColorPalette.SemiTransparent;
            ChartArea3DStyle Area3DStyle = _Graficochart.ChartAreas[0].Area3DStyle;
            Area3DStyle.Inclination = 0;
            Area3DStyle.LightStyle = LightStyle.Realistic;
            Chart_DatePeriod_Selector = beeAnalyzer.ChartType.Aggregate_GANTT;

            /***************** AXIS ******************/
            _Graficochart.ChartAreas[0].AxisY.LabelStyle.Format = "dd/MM/yyyy";

            /***************** AGGREGATE SERIES ******************/
            _Graficochart.Series.Add("Aggregate");
            _Graficochart.Series["Aggregate"].Points.SuspendUpdates();
            Series SerieAggregate = _Graficochart.Series["Aggregate"];
            SerieAggregate.ChartType = ChartType;
            SerieAggregate.BorderWidth = 1;

            // Min and Max throw InvalidOperationException on an empty sequence, so the aggregate
            // results must contain at least one date.
            DateTime AggregateStart = MyAggregateBackTest.MyBackTestResults.AGG_Vettore_Date.Min();
            DateTime AggregateEnd = MyAggregateBackTest.MyBackTestResults.AGG_Vettore_Date.Max();

            // X is the row number and the two Y values are the bar's start and end dates, so the
            // aggregate bar always sits on row 1 as point 0.
            SerieAggregate.Points.AddXY(1, AggregateStart, AggregateEnd);
            SerieAggregate.Points[0].AxisLabel = "Aggregate";

            var AtMarket = MyAggregateBackTest.MyBackTestResults.GetAtMarketIntervals();
            var AggregatePeriods = global::ChartSettings.TimePeriodHelpers.CombineIntervals(AtMarket);

            TagPerPoints TagAggregate = new TagPerPoints(String.Concat("Start: ", AggregateStart.ToString(), " End: ", AggregateEnd.ToString()));
            // The direct cast throws if CombineIntervals returns any other type, whereas the
            // strategy loop uses as and stores null instead.
            TagAggregate.MyTimePeriodCollection = (TimePeriodCollection)AggregatePeriods;
            SerieAggregate.Points[0].Tag = TagAggregate;

            /***************** AT MARKET SERIES ******************/
            _Graficochart.Series.Add("AtMarket");
            Series SerieAtMarket = _Graficochart.Series["AtMarket"];
            SerieAtMarket.ChartType = ChartType;
            SerieAtMarket["PointWidth"] = "0.3";

            // When the flag is off, series 1 stays empty and only the span bars are drawn.
            if (MyUiController._mybaktestReportUI.MyReportCompleto._GANTT_MyGanttFunctions.ShowAtMarket)
                foreach (TimeInterval_Jalvizo timePeriod in AtMarket)
                {
                    int newPointIndex = SerieAtMarket.Points.AddXY(1, timePeriod.Interval_start, timePeriod.Interval_end);

                    string tooltip = String.Concat(new string[] { "At market from ", timePeriod.Interval_start.ToString(), " to ", timePeriod.Interval_end.ToString(), "" });

                    DataPoint DataPoint_AtMarket = SerieAtMarket.Points[newPointIndex];
                    Color SerieColor = SerieAtMarket.Color;
                    // Rebuilds the series colour with alpha 255, so the overlay bar is opaque
                    // whatever alpha the colour carried.
                    DataPoint_AtMarket.Color = Color.FromArgb(SerieColor.R, SerieColor.G, SerieColor.B);

                    TagPerInterval tagPerInterval = new TagPerInterval(tooltip,
                                                                      timePeriod);
                    SerieAtMarket.Points[newPointIndex].Tag = tagPerInterval;
                }

            /***************** STRATEGIES ******************/
            for (int i = 0; i <= MyBackTestResultsCollection.Count - 1; i++)
            {
                // Strategy i is drawn on row i + 2 and is point i + 1 of series 0, because point 0
                // is the aggregate bar; for i = 0 that is X = 2 and point index 1.
                BackTestResults MyBackTestResult_i = MyBackTestResultsCollection[i];

                DateTime Start_i = MyBackTestResult_i._Range_AnalysisStart;
                DateTime End_i = MyBackTestResult_i._Range_AnalysisEnd;

                string AxisLabel_i = String.Concat(new string[] { i.ToString(), " - ", MyBackTestResult_i._SerieDati.Name, " ", MyBackTestResult_i._TimeFrame_min.ToString(), " " });
                string TS_ID_i = MyBackTestResult_i._TS_ID;
                // IDs longer than 14 characters keep their first 12 plus "..", so a 20-character
                // ID becomes 14 characters, while IDs of 13 or 14 characters pass unchanged.
                if (TS_ID_i.Length > 14)
                    TS_ID_i = TS_ID_i.Substring(0, 12) + "..";
                string TS_ID_Label_i = String.Concat("(", TS_ID_i, ")");
                AxisLabel_i = AxisLabel_i + TS_ID_Label_i;

                // Unlike the axis label, the tooltip keeps the full, untruncated ID.
                string ToolTip_i = String.Concat(new string[] { i.ToString(), " - ", MyBackTestResult_i._SerieDati.Name, " ", MyBackTestResult_i._TS_ID, " ", MyBackTestResult_i._TimeFrame_min.ToString(), " " });

                Series SerieStrategies = _Graficochart.Series[0];
                SerieStrategies.Points.AddXY(i + 2, Start_i, End_i);
                // Indexing by i + 1 holds only while series 0 gains exactly one point per
                // iteration after the single aggregate point.
                SerieStrategies.Points[i + 1].AxisLabel = AxisLabel_i;

                // The same colour is reused for this strategy's at-market bars, so each overlay
                // matches its span bar.
                Color Color_i = GetSeriesColor(i + 1);
                SerieStrategies.Points[i + 1].Color = Color_i;

                var AtMarket_i = MyBackTestResult_i.GetAtMarketIntervals();
                var Periods_i = global::ChartSettings.TimePeriodHelpers.CombineIntervals(AtMarket_i);
                TagPerPoints TagStrategy_i = new TagPerPoints(String.Concat(new string[] { ToolTip_i, "Start: ", Start_i.ToString(), " End: ", End_i.ToString() }));
                TagStrategy_i.MyTimePeriodCollection = Periods_i as TimePeriodCollection;
                SerieStrategies.Points[i + 1].Tag = TagStrategy_i;

                if (MyUiController._mybaktestReportUI.MyReportCompleto._GANTT_MyGanttFunctions.ShowAtMarket)
                {
                    Series SerieAtMarket_i = _Graficochart.Series[1];
                    foreach (TimeInterval_Jalvizo timePeriod in AtMarket_i)
                    {
                        // Overlay bars share the strategy's X value, so they land on the same row
                        // as its span bar.
                        int newPointIndex = SerieAtMarket_i.Points.AddXY(i + 2, timePeriod.Interval_start, timePeriod.Interval_end);

                        string tooltip = String.Concat(new string[] { "At market from ", timePeriod.Interval_start.ToString(), " to ", timePeriod.Interval_end.ToString(), " - ",
                                                                      MyBackTestResult_i._SerieDati.Name, " ", MyBackTestResult_i._TS_ID, " ",
                                                                      MyBackTestResult_i._TimeFrame_min.ToString(), " " });

                        // Same opaque conversion as for the aggregate overlays, applied to the
                        // strategy colour.
                        SerieAtMarket_i.Points[newPointIndex].Color = Color.FromArgb(Color_i.R, Color_i.G, Color_i.B);

                        TagPerInterval tagPerInterval = new TagPerInterval(tooltip,
                                                                          timePeriod);
                        SerieAtMarket_i.Points[newPointIndex].Tag = tagPerInterval;
                    }
                }
            }

            Series seriedati = _Graficochart.Series[0];
            // Span bars are 0.6 wide and overlays 0.3, so each at-market bar shows inside its span
            // bar.
            seriedati["PointWidth"] = "0.6";
            seriedati["BarLabelStyle"] = "Center";
            // With side-by-side drawing off, the two series overlap at each X instead of splitting
            // the row into two thinner bars.
            _Graficochart.Series[0]["DrawSideBySide"] = false.ToString();
            _Graficochart.Series[1]["DrawSideBySide"] = false.ToString();

            // Updates are resumed on every series, including those whose updates were never
            // suspended here.
            foreach (Series mySeries in _Graficochart.Series)
            {
                mySeries.Points.ResumeUpdates();
            }

            /*********************
              * 
              * LABELS 
              * 
              * ********************/

            _Graficochart.Titles.Add("Aggregate GANTT");
            _Graficochart.Titles[0].Text = "Aggregate GANTT";
            _Graficochart.Titles.Add("Start/end date:");
            _Graficochart.Titles[1].Text = "Start/end date:";
            _Graficochart.Legends.Clear();
            // An interval of 1 gives every row its own label.
            _Graficochart.ChartAreas[0].AxisX.Interval = 1;
            _Graficochart.ChartAreas[0].AxisX.Title = "Strategy";
            _Graficochart.ChartAreas[0].AxisY.Title = "Start/end date";

            // Selection and cursors are enabled on both axes so the user can pick a region of the
            // chart.
            _Graficochart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            _Graficochart.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
            _Graficochart.ChartAreas[0].CursorX.IsUserEnabled = true;
            _Graficochart.ChartAreas[0].CursorY.IsUserEnabled = true;
            _Graficochart.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
            _Graficochart.ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
            _Graficochart.ChartAreas[0].CursorX.Interval = 0;
            _Graficochart.ChartAreas[0].CursorY.Interval = 0;

            var TimeSpanPeriod = AggregateEnd.Subtract(AggregateStart);
            // The date axis is padded by the aggregate span. Days is the whole-day component, so 3
            // days 5 hours or 4 days 23 hours gets one hour of margin, a span of 4 hours or less
            // gets 10 minutes, and only spans of 5 days or more get a full day.
            if (TimeSpanPeriod.TotalHours > 4 && TimeSpanPeriod.Days <= 4)
            {
                // ToOADate turns the dates into the double values the axis limits use.
                _Graficochart.ChartAreas[0].AxisY.Minimum = AggregateStart.AddHours(-1).ToOADate();
                _Graficochart.ChartAreas[0].AxisY.Maximum = AggregateEnd.AddHours(1).ToOADate();
            }
            else
                if (TimeSpanPeriod.TotalHours <= 4)
                {
                    _Graficochart.ChartAreas[0].AxisY.Minimum = AggregateStart.AddMinutes(-10).ToOADate();
                    _Graficochart.ChartAreas[0].AxisY.Maximum = AggregateEnd.AddMinutes(10).ToOADate();
                }
                else
                    if (TimeSpanPeriod.Days > 4)
                    {
                        _Graficochart.ChartAreas[0].AxisY.Minimum = AggregateStart.AddDays(-1).ToOADate();
                        _Graficochart.ChartAreas[0].AxisY.Maximum = AggregateEnd.AddDays(1).ToOADate();
                    }

            // The chart itself is always set to 2D, while the controller switch is updated from
            // the requested dimensions.
            SetNumberDimension(GraphDimensions._2D);
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);

            // Settings are applied after all points and titles exist, so they act on the finished
            // chart.
            Tools.ProvaStampaEValore(_Graficochart, Controlli_Agg_.MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_GANTT_Settings, false);

            Tools.Chart_Insert_TradeMarkTitle(_Graficochart,
                    Controlli_Agg_.MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_GANTT_Settings.Text_color, true,
                    "Aggregate GANTT",
                    20);
            // Repaints the chart now that every series, title and axis limit is in place.
            _Graficochart.Update();
        }
    }
}
