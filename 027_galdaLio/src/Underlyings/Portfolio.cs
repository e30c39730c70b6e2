using System;
using System.ComponentModel.DataAnnotations;

namespace galdaLio.Underlyings
{
    /// <summary>
    /// Members are numbered from zero, so stored settings depend on this order.
    /// </summary>
    public enum FutureMode
    {
        TreatAsFuture,
        TreatAsStock
    }
}

namespace galdaLio.Portfolio
{
    public enum PortfolioGroupByPeriod
    {
        Day,
        Month,
        // Named by 033's ribbon (MainRibbonForm.PortfolioMenus.cs/.RibbonState.cs/.WatchlistReportTabs.cs: the portfolio's grouping buttons) and held by no
        // version of this enum.
        Week,
        ByWeek,
        ByLastDate,
        // Named by 053's charts (PortfolioChartControl2.8) and held by no version of this enum.
        Quarterly
    }

    public enum PortfolioSimulationMode
    {
        /// <summary>
        /// The member name is used as it stands; renaming it changes serialized or displayed text.
        /// </summary>
        Indipendent,
        Correlated,
        // 053's ctlSimulationSummary names it (a run over the underlyings' history); no version of this enum holds it
        historical
    }

    public enum PortfolioSimulationTrendMode
    {
        Automatic,
        Single,
        Individual
    }
}
