namespace PortfolioCharts
{
    internal sealed partial class StrategyGridForm
    {
        /// <summary>
        /// The ids of the form's three columns (SetColumns tags them; Reload and OnOkClick find their cells by them).
        /// No file held the enum; its members are the ones the form names.
        /// </summary>
        internal enum GridColumnId
        {
            StratName,
            Hedge,
            Quotes
        }
    }
}
