namespace IxroLio.Portfolio.Resources.Controls
{
    // Moved from ctlCommitmentPieChart.Designer.cs, which waits on ExposureChartControl (a decoder's typeof argument
    // names its nested ThresholdCalculator): OptionLegModel, a row of the portfolio settings' margin tab, numbers itself
    // through it.
    internal sealed partial class ctlCommitmentPieChart
    {
        [global::System.Security.SecuritySafeCritical]
        internal static int IncrementCounter(ref int counter, int unused1, int unused2) {
            return global::System.Threading.Interlocked.Increment(ref counter);
        }
    }
}
