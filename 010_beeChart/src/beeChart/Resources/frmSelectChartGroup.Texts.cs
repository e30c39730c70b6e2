// The two texts the chart group dialog (frmSelectChartGroup) shows when an empty group is chosen. Its resource
// table (miraFen.Resources.frmSelectChartGroup) is not in the source, so both give no text.
namespace beeChart.Resources
{
    internal static class frmSelectChartGroup
    {
        internal static string GetLocalizedString()
        {
            return string.Empty;
        }

        internal static string GetString()
        {
            return string.Empty;
        }
    }
}
