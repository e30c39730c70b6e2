/*
 * Reads a chart's aggregate Gantt settings through one static accessor.
 */
using fenviLin;

namespace ChartHelpers
{
    internal sealed partial class ChartSettingsModule
    {
        /// <summary>
        /// A null chart throws NullReferenceException.
        /// </summary>
        public static Aggregate_Chart_GANTT_Settings GetAggregateGanttSettings(beeAnalyzer.MyChart chart) => 
            chart.My_Aggregate_Chart_GANTT_Settings;
    }
}
