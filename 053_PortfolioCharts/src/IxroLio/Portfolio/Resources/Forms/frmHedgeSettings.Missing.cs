namespace IxroLio.Portfolio.Resources.Forms
{
    // The context check BloombergUnderlyingFactory.SecurityCreation runs before it builds
    // (IsDisposed, as SecurityFactory.Stocks's twin CreateStock checks), the focus PayoffRiskRewardForm's RestoreWindow gives (its
    // twin RiskRewardForm calls Focus), the three-part join of PortfolioPartControl's error message and the busy flag
    // SeriesPartControl takes before a redraw; no file holds them.
    internal partial class frmHedgeSettings
    {
        internal static bool IsLocked<T0>(T0 context, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => context.IsDisposed;
        internal static bool Focus<T0>(T0 control, int key1, char key2) where T0 : System.Windows.Forms.Control => control.Focus();
        internal static string ႨႠ<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2) => string.Concat(first, second, third);
        internal static bool TryAcquire(calneVo.ThreadSafeBool flag, bool expected, bool value, int key1, int key2) => flag.TestAndSet(expected, value);
    }
}
