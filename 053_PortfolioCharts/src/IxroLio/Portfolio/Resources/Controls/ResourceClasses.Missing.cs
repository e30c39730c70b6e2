namespace IxroLio.Portfolio.Resources.Controls
{
    // Classes the files name (a using alias in AlertsPartControl.17.cs and
    // StrategyPartControl.StrategyOpening.cs, and many wrapper calls) and no file holds; they hold no members here.
    internal static partial class ctlPortfolio
    {
    }

    internal static partial class ctlStrategiesGrid
    {
    }
}

namespace IxroLio.Portfolio.Resources.Simulations
{
    /// <summary>
    /// The legend texts StrategyChartPart.Axes.cs matches a clicked legend item against. The resource
    /// table these texts come from is not in the source, so each gives no text.
    /// </summary>
    internal static class Legend
    {
        public static string Inf => string.Empty;
        public static string Mean => string.Empty;
        public static string Sur => string.Empty;
        public static string Cst => string.Empty;
    }
}
