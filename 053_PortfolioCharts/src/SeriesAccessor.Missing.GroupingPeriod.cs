using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The portfolio's grouping period ChartPartControl.GreeksLoading tests (SeriesAccessor)
    // and SeriesPartControl.Recalculation tests (ValuePickerForm), as PortfolioRecord.GetGroupingPeriod reads it; no file holds them there.
    internal sealed partial class SeriesAccessor
    {
        internal static PortfolioGroupByPeriod GetGroupByPeriod<T0>(T0 portfolio, int key1, char key2) where T0 : PortfolioData => portfolio.GroupingPeriod;
    }

    internal static partial class ValuePickerForm
    {
        internal static PortfolioGroupByPeriod GetGroupingPeriod<T0>(T0 portfolio, int key1, char key2) where T0 : PortfolioData => portfolio.GroupingPeriod;
    }
}
