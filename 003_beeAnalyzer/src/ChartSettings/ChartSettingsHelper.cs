/*
 * Copies a chart's current colors into settings objects for aggregate and single-signal charts.
 * The two Read methods build a new settings object and fill it from the chart itself. They take
 * the first series color, the outer and inner background colors, the grid color and the X-axis
 * label color. The two Get methods do not inspect the chart; they return the settings object
 * already held by a MyChart.
 */
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;
using beeAnalyzer;

using TS=beeAnalyzer.BackTestReport_ChartDotNet;
using FRM = beeAnalyzer.FORM_AggregateChart_GANTT_Settings;
using TRP= beeAnalyzer.BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari;
using King = beeAnalyzer.BackTestReport_Summary;
using ChD = beeAnalyzer.ChartDataTableHelper;
using mQ=beeAnalyzer.MyChart_;
using k=beeAnalyzer.controller;
using pp=beeAnalyzer.MyPropertygridForm;

namespace ChartSettings
{
    internal static partial class ChartSettingsHelper
    {

        /// <summary>
        /// Returns a new Aggregate_Chart_Settings filled from the chart's current appearance. The
        /// inner background and text colors come straight from chart.ChartAreas[0], so a chart with
        /// no chart area makes that indexing throw.
        /// </summary>
        public static Aggregate_Chart_Settings ReadAggregateChartSettings(Chart chart)
        {
            int[] signalIndexTable = MyNTreeNode_RootSignal.SignalIndexTable;

            Aggregate_Chart_Settings settings = new Aggregate_Chart_Settings();
            
            object settingsObject = settings;

            // The count check guards the lookup below, so a chart without series does not fail. In
            // that case AggregateSerie_color keeps the value the new settings object starts with.
            if (TRP.TagPerInterval.GetSeriesCollection<Chart>(chart, 687, 697).Count > 0)
            {
                // The series is looked up by the key returned from the resource call, not by
                // position as in ReadSingleSignalChartSettings.
                DataPointCustomProperties Series0 = TRP.TagPerInterval.GetSeriesCollection<Chart>(chart, 602, 588)[beeAnalyzer.My.Resources.Resources.Ⴀ('\u0016', 4, 652510158, typeof(BackTestReport_Monthly.n))];
                // The series color is copied only when this check returns false; otherwise the
                // field keeps its initial value.
                if (!King.IsSeries<object>(Series0, '÷', '¤'))
                {
                    (settings as Aggregate_Chart_Settings).AggregateSerie_color = FRM.ႷႷ<DataPointCustomProperties>(Series0, '©', 'ô');
                }
            }

            (settings as Aggregate_Chart_Settings).backgroundBottom_Color = TS.ChartAxisHelper.Ⴍ<Chart>(chart, 'Ƙ', 'Ɲ');

            (settings as Aggregate_Chart_Settings).BackgroundTop_Color = ChD.Ⴓ<Chart>(chart, 'ω', 900);

            (settings as Aggregate_Chart_Settings).Grid_color = mQ.Ⴈ<Grid>(mQ.GetGridAxis<Axis>(k.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(pp.GetChartCollection<Chart>(chart, 20, 89)[0], 599, 585), 'ŉ', 366), 247, '\u0090');
            
            (settings as Aggregate_Chart_Settings).InnerbackgroundBottom_color = chart.ChartAreas[0].BackSecondaryColor;
            
            (settings as Aggregate_Chart_Settings).InnerBackgroundTop_color = chart.ChartAreas[0].BackColor;
            
            (settings as Aggregate_Chart_Settings).Text_color = chart.ChartAreas[0].AxisX.LabelStyle.ForeColor;

            settingsObject = null;

            return settings;
        }

        /// <summary>
        /// Does not read any colors from the chart; it returns whatever My_Aggregate_Chart_Settings
        /// currently holds.
        /// </summary>
        public static Aggregate_Chart_Settings GetAggregateChartSettings2(MyChart chart)
        {
            return chart.My_Aggregate_Chart_Settings;
        }

        /// <summary>
        /// Follows the same steps as ReadAggregateChartSettings but fills
        /// SingleSignal_Chart_Settings and always takes the series at index 0.
        /// </summary>
        public static SingleSignal_Chart_Settings ReadSingleSignalChartSettings(Chart chart)
        {

            SingleSignal_Chart_Settings settings = new SingleSignal_Chart_Settings();

            object settingsObject = settings;

            // Without this check, the index 0 lookup on the next line would fail for a chart with
            // no series; SignalSerie_color then stays at its initial value.
            if (TRP.TagPerInterval.GetSeriesCollection<Chart>(chart, 539, 525).Count > 0)
            {
                DataPointCustomProperties Series0 = TRP.TagPerInterval.GetSeriesCollection<Chart>(chart, 838, 848)[0];
                if (!King.IsSeries<object>(Series0, 'p', '#'))
                {
                    (settings as SingleSignal_Chart_Settings).SignalSerie_color = FRM.ႷႷ<DataPointCustomProperties>(Series0, 'ƀ', 'ǝ');
                }
            }

            (settings as SingleSignal_Chart_Settings).backgroundBottom_Color = TS.ChartAxisHelper.Ⴍ<Chart>(chart, '=', '8');

            (settings as SingleSignal_Chart_Settings).BackgroundTop_Color = ChD.Ⴓ<Chart>(chart, 'ɱ', 572);

            (settings as SingleSignal_Chart_Settings).Grid_color = mQ.Ⴈ<Grid>(mQ.GetGridAxis<Axis>(k.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(pp.GetChartCollection<Chart>(chart, 966, 907)[0], 680, 694), '2', 21), 657, '˶');

            (settings as SingleSignal_Chart_Settings).InnerbackgroundBottom_color = chart.ChartAreas[0].BackSecondaryColor;

            (settings as SingleSignal_Chart_Settings).InnerBackgroundTop_color = chart.ChartAreas[0].BackColor;

            (settings as SingleSignal_Chart_Settings).Text_color = chart.ChartAreas[0].AxisX.LabelStyle.ForeColor;

            settingsObject = null;

            return settings;
        }

        /// <summary>
        /// Returns the stored My_SingleSignal_Chart_Settings value rather than rebuilding it from
        /// the chart's colors.
        /// </summary>
        public static SingleSignal_Chart_Settings GetSingleSignalChartSettings(MyChart chart)
        {
            int[] signalIndexTable = MyNTreeNode_RootSignal.SignalIndexTable;
            return chart.My_SingleSignal_Chart_Settings;
        }


    }
}
