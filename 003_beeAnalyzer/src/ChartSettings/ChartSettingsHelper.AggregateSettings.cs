/*
 * Static accessor that returns the aggregate settings held by a given chart.
 */
using System.Windows.Forms;
using fenviLin;

namespace ChartSettings
{
    internal sealed partial class ChartSettingsHelper
    {
        public static Aggregate_Chart_CHARTS_Settings GetAggregateChartSettings(beeAnalyzer.MyChart chart)
        {
            // A null chart throws NullReferenceException here.
            return chart.My_Aggregate_Chart_CHARTS_Settings;
        }
    }
}
