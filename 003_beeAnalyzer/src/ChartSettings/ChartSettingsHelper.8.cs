/*
 * Styles a Windows Forms chart from a single-signal settings object in one static method. The
 * first series and the first chart area are styled through shared helper methods. Each call
 * re-reads the chart's collections and takes index 0, and count checks guard both paths so a chart
 * with no series or no areas skips that part instead of throwing. Direct property writes then make
 * the first area's major grids dotted, colour its cursors with the text colour and bold its axis
 * titles. Final loops apply the text colour to every area's axes, every legend, every series label
 * and every title.
 */
using System.Collections.ObjectModel;
using System.Drawing;
using fenviLin;
using System.Windows.Forms.DataVisualization.Charting;
using static beeAnalyzer.BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval;
using static beeAnalyzer.BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints;
using static beeAnalyzer.BackTestReport_AGGREGATE_Comparision;
using static beeAnalyzer.BackTestReport_ChartDotNet;
using static beeAnalyzer.BackTestReport_ChartDotNet.ChartAxisHelper;
using static beeAnalyzer.BackTestReport_Summary;
using static beeAnalyzer.BackTestresult_Example;
using static beeAnalyzer.controller.ChartAreaAccess;
using static beeAnalyzer.controller.Graphs;
using static beeAnalyzer.Informative;
using static beeAnalyzer.My.Resources.Resources;
using static beeAnalyzer.MyChart_;
using static beeAnalyzer.MyNRichTextLabel;
using static beeAnalyzer.MyPropertygridForm;
using static beeAnalyzer.MyPropertygridFormAdvanced;
using static beeAnalyzer.Tools;
using static beeAnalyzer.SupportoGrafici;

namespace ChartSettings {
    internal sealed partial class ChartSettingsHelper {
        /// <summary>
        /// Applies the colours, fonts and grid styles of the settings to the chart
        /// </summary>
        /// <param name="chart">The chart to style</param>
        /// <param name="settings">The colours to apply</param>
        public static void ApplyChartStyle(Chart chart, SingleSignal_Chart_Settings settings) {
            // The count check protects the index 0 read on the next line, which would throw on an
            // empty series collection.
            if (((Collection<Series>)GetSeriesCollection<Chart>(chart, 832, 854)).Count > 0) {
                Series firstSeries = ((Collection<Series>)GetSeriesCollection<Chart>(chart, 387, 405))[0];
                // The signal colour goes only to a first series for which the IsSeries helper
                // returns false; otherwise the series keeps its colours.
                if (IsSeries<object>(firstSeries, 'ͤ', '̷') == false)
                    SetSeriesColor<DataPointCustomProperties>(firstSeries, settings.SignalSerie_color, 261, 312);
            }
            // These three helper calls run whether or not the chart has series or areas, and pass
            // the outer background pair and a top-to-bottom gradient.
            SetChartBackColor<Chart>(chart, settings.BackgroundTop_Color, 495, 'ƌ');
            SetChartBorderColor<Chart>(chart, settings.backgroundBottom_Color, 'Ȑ', 'ɟ');
            SetChartGradient<Chart>(chart, GradientStyle.TopBottom, 418, 424);
            // Everything up to the end of this block works on the first chart area, and the guard
            // keeps the many index 0 reads below from throwing when the chart has no areas.
            if (((Collection<ChartArea>)GetChartCollection<Chart>(chart, 707, 654)).Count > 0) {
                // The two inner background colours are passed to the same helper in turn, both on
                // the first area.
                ApplyAreaTextColor<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 584, 517))[0], settings.InnerBackgroundTop_color, 'ŋ', 257);
                ApplyAreaTextColor<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 801, 876))[0], settings.InnerbackgroundBottom_color, '̶', 893);

                // Four label-style calls, each on an axis reached through a different area
                // accessor, all with the text colour.
                ApplyLabelStyle<LabelStyle>(GetAxis<Axis>(GetPrimaryChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 639, 562))[0], 343, 329), 459, 'Ǽ'), settings.Text_color, '\u0012', '+');
                ApplyLabelStyle<LabelStyle>(GetAxis<Axis>(GetSecondaryChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 831, 882))[0], 450, 'Ǵ'), 534, 'ȡ'), settings.Text_color, '˶', 'ˏ');
                ApplyLabelStyle<LabelStyle>(GetAxis<Axis>(GetChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 726, 667))[0], 162, 190), 796, '̫'), settings.Text_color, 'Ζ', 'ί');
                ApplyLabelStyle<LabelStyle>(GetAxis<Axis>(GetChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 745, 676))[0], 418, 447), 138, '½'), settings.Text_color, 'ϴ', 'ύ');

                // These four SetGridStyle calls take axes through GetAxisOfArea and use the text
                // colour; the four calls after the line-colour block reach axes through
                // GetGridAxis and use the grid colour.
                SetGridStyle<Grid>(GetAxisOfArea<Axis>(GetPrimaryChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 765, 688))[0], 77, 83), 'Ī', 'ħ'), settings.Text_color, 798, 845);
                SetGridStyle<Grid>(GetAxisOfArea<Axis>(GetSecondaryChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 148, 217))[0], 743, 'ˑ'), 'ɞ', 'ɓ'), settings.Text_color, 362, 313);
                SetGridStyle<Grid>(GetAxisOfArea<Axis>(GetChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 805, 872))[0], 294, 314), '2', '?'), settings.Text_color, 176, 227);
                SetGridStyle<Grid>(GetAxisOfArea<Axis>(GetChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 761, 692))[0], 852, 841), '͔', '͙'), settings.Text_color, 507, 424);

                // Axis text colour for the same four accessors as above.
                SetAxisTextColor<Axis>(GetPrimaryChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 435, 510))[0], 777, 791), settings.Text_color, 54, 25);
                SetAxisTextColor<Axis>(GetSecondaryChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 603, 534))[0], 166, '\u0090'), settings.Text_color, 476, 499);
                SetAxisTextColor<Axis>(GetChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 343, 282))[0], 787, 783), settings.Text_color, 354, 333);
                SetAxisTextColor<Axis>(GetChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 865, 812))[0], 456, 469), settings.Text_color, 689, 670);

                // Axis line colour, again for the four accessors and with the text colour.
                SetAxisLineColor<Axis>(GetPrimaryChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 600, 533))[0], 973, 979), settings.Text_color, 'Ȝ', 624);
                SetAxisLineColor<Axis>(GetSecondaryChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 1002, 935))[0], 356, 'Œ'), settings.Text_color, 'Ʈ', 450);
                SetAxisLineColor<Axis>(GetChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 965, 904))[0], 506, 486), settings.Text_color, 'ϙ', 949);
                SetAxisLineColor<Axis>(GetChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 2, 79))[0], 744, 757), settings.Text_color, 'έ', 961);

                SetGridStyle<Grid>(GetGridAxis<Axis>(GetPrimaryChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 772, 841))[0], 146, 140), 'Ë', 236), settings.Grid_color, 537, 586);
                SetGridStyle<Grid>(GetGridAxis<Axis>(GetSecondaryChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 437, 504))[0], 327, 'ű'), 'Ϛ', 1021), settings.Grid_color, 898, 977);
                SetGridStyle<Grid>(GetGridAxis<Axis>(GetChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 328, 261))[0], 303, 307), 'Ǆ', 483), settings.Grid_color, 991, 908);
                SetGridStyle<Grid>(GetGridAxis<Axis>(GetChartArea<ChartArea>(((Collection<ChartArea>)GetChartCollection<Chart>(chart, 393, 452))[0], 610, 639), '̓', 868), settings.Grid_color, 266, 345);

                // All four axes of the first area get dotted major grid lines.
                chart.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;

                // The cursor lines take the text colour so they stay visible against the inner
                // background.
                chart.ChartAreas[0].CursorX.LineColor = settings.Text_color;
                chart.ChartAreas[0].CursorY.LineColor = settings.Text_color;

                // The Font(Font, FontStyle) constructor keeps the family and size but sets the
                // style to exactly Bold, so any italic or underline on the old title font is
                // dropped.
                chart.ChartAreas[0].AxisX.TitleFont = new Font(chart.ChartAreas[0].AxisX.TitleFont, FontStyle.Bold);
                chart.ChartAreas[0].AxisX2.TitleFont = new Font(chart.ChartAreas[0].AxisX2.TitleFont, FontStyle.Bold);
                chart.ChartAreas[0].AxisY2.TitleFont = new Font(chart.ChartAreas[0].AxisY2.TitleFont, FontStyle.Bold);
                chart.ChartAreas[0].AxisY.TitleFont = new Font(chart.ChartAreas[0].AxisY.TitleFont, FontStyle.Bold);
            }
            // Only the first title is bolded, and only when one exists.
            if (chart.Titles.Count > 0)
                chart.Titles[0].Font = new Font(chart.Titles[0].Font, FontStyle.Bold);

            // Unlike the block above, this loop covers every chart area, so the axes of any extra
            // areas also get the text colour; with no areas it does nothing.
            foreach (ChartArea area in chart.ChartAreas) {
                foreach (Axis axis in area.Axes) {
                    axis.TitleForeColor = settings.Text_color;
                    axis.LabelStyle.ForeColor = settings.Text_color;
                    // Strip line text is recoloured too, so strip labels match the axis labels.
                    foreach (StripLine stripLine in axis.StripLines)
                        stripLine.ForeColor = settings.Text_color;
                }
            }
            // Each legend's item text and title take the text colour.
            foreach (Legend legend in chart.Legends) {
                legend.ForeColor = settings.Text_color;
                legend.TitleForeColor = settings.Text_color;
            }
            // Series data-point labels take the text colour, so on a chart with several series
            // every series is covered, not only the first.
            foreach (Series series in chart.Series)
                series.LabelForeColor = settings.Text_color;
            // Each title's colour is set here, including the first title bolded above.
            foreach (Title title in chart.Titles)
                title.ForeColor = settings.Text_color;
        }
    }
}
