using galdaLio.Portfolio;
using Nevron.Chart;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The wrappers callers name on this class and no file holds: the hedge
    // history's third label (ChartPartControl2.Redraw; reading: HedgeAtNow, third of its series' mark-to-market, unrealized and
    // at-now); the settled strategies' result booked into the portfolio (GridPartControl.StrategyActions; reading: CashAmount, as settling
    // closes their trades); the report's main-symbol value (ixrolio.portfolio_decompiled; reading: HedgeTargetDelta, as
    // StrategyGridForm.GetPortfolioValue reads it); the scale's major grid style (SimulationAnalysisView.Designer, as
    // FormRenameStrategy.ResolveScaleGrid); the padded text (as StyleHelper.PadRightText); the row's cells refreshed by
    // StrategyPartControl.RowCells (reading: the row's own cell refresh, InvalidateRender); the resource texts (the margin
    // multiplier column's header, ctlCommitmentHistogram's title): their table is not in the source, so they are empty.
    internal sealed partial class ctlCommitmentPieChart
    {
        internal static string strMarginMultiplier => string.Empty;

        internal static string GetTitle() => string.Empty;

        internal static double GetFooterValue(PortfolioData portfolio, char key1, int key2) => portfolio.HedgeAtNow;

        internal static void SetPortfolioValue<T0>(T0 portfolio, double value, char key1, int key2) where T0 : PortfolioData => portfolio.CashAmount = value;

        internal static double GetPortfolioValue<T0>(T0 portfolio, char key1, int key2) where T0 : PortfolioData => portfolio.HedgeTargetDelta;

        internal static NScaleGridStyle GetGridStyle(NScaleConfigurator configurator, char key1, int key2) => configurator.MajorGridStyle;

        internal static string PadRightText<T0>(T0 text, int width, int key1, int key2) where T0 : class => (text as string).PadRight(width);

        internal static void PrepareRow(DevComponents.DotNetBar.SuperGrid.GridRow row, char key1, int key2) => row.InvalidateRender();
    }
}
