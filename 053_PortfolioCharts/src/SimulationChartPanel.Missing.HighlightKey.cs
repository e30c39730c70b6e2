namespace PortfolioCharts
{
    internal sealed partial class SimulationChartPanel
    {
        /// <summary>
        /// The key each legend label's Tag holds and the visibility flags are stored under. No file held the enum:
        /// SimulationChartPanel.cs sets the flags and tags the labels with eight members in one order, and
        /// SimulationChartPanel.LabelColors.cs reads the flags back under eight other names in their own order. The two lists
        /// name the same eight values, joined here by position.
        /// </summary>
        internal enum HighlightKey
        {
            Primary = 0,
            Secondary = 1,
            Tertiary = 2,
            Quaternary = 3,
            Quinary = 4,
            Senary = 5,
            Septenary = 6,
            Octonary = 7,
            Long = Primary,
            Short = Secondary,
            Calls = Tertiary,
            Puts = Quaternary,
            Others = Quinary,
            OutOfTheMoney = Senary,
            AtTheMoney = Septenary,
            InTheMoney = Octonary
        }
    }
}
