namespace PortfolioCharts
{
    // The wrappers ChartDashboardControl.Nested and PortfolioPartControl call on SeriesAccessor and no file
    // holds: the option's trading class its net-price call takes (as Option.TheoreticalQuotation passes TradingClass) and the future's price
    // from its underlying (as PortfolioChartControl's futures read GetNetPrice); PortfolioPartControl's grid switch stands where its
    // twin PortfolioGridControl.2 sets AllowSelection. The trailing keys are obfuscation.
    internal sealed partial class SeriesAccessor
    {
        internal static string GetOptionType<T0>(T0 option, int key1, int key2) where T0 : galdaLio.Options.Option => option.TradingClass;

        internal static void SetAllowSelection<T0>(T0 container, bool value, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer => container.AllowSelection = value;

        internal static double GetFuturePrice<T0>(T0 underlying, System.DateTime date, System.DateTime expiry, double lastPrice, int key1, int key2) where T0 : galdaLio.Underlyings.Underlying => underlying.GetNetPrice(date, expiry, lastPrice);
    }
}
