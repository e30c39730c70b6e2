/*
 * Reads a chart's Gantt aggregate settings through a static lookup.
 */
namespace ChartSettings
{
    internal sealed partial class ChartSettingsHelper
    {
        public static fenviLin.Aggregate_Chart_GANTT_Settings GetGanttSettings(beeAnalyzer.MyChart chart)
        {
            // A null chart throws NullReferenceException here.
            return chart.My_Aggregate_Chart_GANTT_Settings;
        }
    }
}
