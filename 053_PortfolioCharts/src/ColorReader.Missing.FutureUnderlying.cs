namespace PortfolioCharts
{
    // A future's underlying ChartDashboardControl.Nested prices (as 047's and 062's
    // GetFutureUnderlying), which no file holds.
    internal static partial class ColorReader
    {
        internal static galdaLio.Underlyings.Underlying GetFutureUnderlying<T0>(T0 future, int key1, int key2) where T0 : galdaLio.Underlyings.UnderlyingFuture => future.Underlying;
    }
}
