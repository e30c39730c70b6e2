// The running-average wrapper ChartPartControl.ChartState's CacheClosure.Normalize calls on ValuePickerForm, which no file holds; as ChartPartControl2.Construction's XAverage(0.0, 50).
using calneVo;

namespace PortfolioCharts
{
    internal static partial class ValuePickerForm
    {
        internal static double ComputeXAverage(double prev, double value, int len, int key1, int key2) => prev.XAverage(value, len);
    }
}
