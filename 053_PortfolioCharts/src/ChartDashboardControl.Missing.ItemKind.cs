namespace PortfolioCharts
{
    internal sealed partial class ChartDashboardControl
    {
        /// <summary>
        /// The key each legend label's Tag holds and the visibility flags are stored under. No file held the enum:
        /// ChartDashboardControl.cs sets the flags and tags the labels with eight members in one order, and
        /// ChartDashboardControl.Labels.cs reads the flags back under eight other names in their own order. The two lists
        /// name the same eight values, joined here by position.
        /// </summary>
        internal enum ItemKind
        {
            Strategies = 0,
            CashFlows = 1,
            Options = 2,
            Spreads = 3,
            Calls = 4,
            Puts = 5,
            Underlyings = 6,
            Hedges = 7,
            Long = Strategies,
            Short = CashFlows,
            Call = Options,
            Put = Spreads,
            Underlying = Calls,
            InTheMoney = Puts,
            OutOfTheMoney = Underlyings,
            AtTheMoney = Hedges
        }
    }
}
