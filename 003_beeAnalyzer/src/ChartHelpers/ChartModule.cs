/*
 * Returns the aggregate chart settings held by a given beeAnalyzer.MyChart through one static
 * call.
 */
using System.CodeDom.Compiler;
using System.Windows.Forms;



namespace ChartHelpers
{
    internal sealed partial class ChartModule
    {
        public static fenviLin.Aggregate_Chart_CHARTS_Settings GetAggregateChartSettings(beeAnalyzer.MyChart chart)
        {
            // A null chart makes this property read throw NullReferenceException.
            return chart.My_Aggregate_Chart_CHARTS_Settings;
        }
    }
}
