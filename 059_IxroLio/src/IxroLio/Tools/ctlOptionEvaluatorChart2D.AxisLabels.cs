/*
 * Sets how many decimals the chart's X and Y axis labels show. Each method first records the
 * decimal count in the shared chartState, then builds a format string from a looked-up prefix
 * followed by one '0' per decimal, or uses a cached string when the count is zero or less.
 */
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluatorChart2D : System.Windows.Forms.UserControl
    {
        private void UpdateAxisXLabelFormat(int d)
        {
            int b = d;
            // Stored before the early return below, so chartState keeps the count even when the X
            // label format is left unchanged.
            this.chartState.UnderlyingDecimals = b;
            if (this.chartState.Input != null)
            {
                // When the input's parameter type is OptionPriceQuote, the X axis keeps its
                // current format.
                if (IxroLio.Tools.Resources.ctlStrategyEvaluator.GetInputParameterType<galdaLio.Analysis.OptionEvaluatorInput>(this.chartState.Input, 419, 'Ɔ') == galdaLio.Analysis.InputParameterType.OptionPriceQuote)
                {
                    return;
                }
            }
            string format;
            // For example, d = 3 appends "000" to the looked-up prefix.
            if (d > 0)
            {
                format = SerializationSupport.JoinStrings<string, string>(frmVolatilityCalculator.LookupString(typeof(DpdCalculator.OnErrorDelegate), 8, 518045603), new string('0', d), 345, 333);
            }
            else
            {
                format = ctlMontecarlo.GetCachedString(6, 18, 300327535);
            }
            this.chart.ChartAreas[0].AxisX.LabelStyle.Format = format;
        }

        private void UpdateAxisYLabelFormat(int d)
        {
            this.chartState.OptionDecimals = d;
            // Builds the Y format the same way as the X axis, but through the label-format helper
            // on the first chart area's axis.
            frmAnalysisChartSettings.SetLabelFormat<string, LabelStyle>(DpdCalculator.GetLabelStyle<Axis>(ctlMarketStrategy.GetChartAxis<ChartArea>(this.chart.ChartAreas[0], 273, 'ĩ'), 743, 645), d > 0 ? SerializationSupport.JoinStrings<string, string>(frmVolatilityCalculator.LookupString(typeof(CtlPremiumIntelligence.CachedEntryKind), 3, 518045608), new string('0', d), 766, 746) : ctlMontecarlo.GetCachedString(8, 25, 300327521), 820, 841);
            // Runs after the helper call, so this looked-up string is the Y format the chart ends
            // with.
            this.chart.ChartAreas[0].AxisY.LabelStyle.Format = frmVolatilityCalculator.LookupString(typeof(CtlPremiumIntelligence.CalculationState), 7, 518044007);
        }
    }
}
