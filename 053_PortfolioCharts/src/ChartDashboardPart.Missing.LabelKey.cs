namespace PortfolioCharts
{
    internal sealed partial class ChartDashboardPart
    {
        /// <summary>
        /// The key each legend label's Tag holds and the visibility flags are stored under. No file held the enum:
        /// ChartDashboardPart.cs sets the flags and tags the labels with eight members in one order, and
        /// ChartDashboardPart.Labels.cs reads the flags back under eight other names in their own order. The two lists
        /// name the same eight values, joined here by position.
        /// </summary>
        internal enum LabelKey
        {
            Bull = 0,
            Bear = 1,
            Wings = 2,
            LongCurve = 3,
            ShortCurve = 4,
            Min = 5,
            Max = 6,
            Zero = 7,
            Long = Bull,
            Short = Bear,
            Call = Wings,
            Put = LongCurve,
            Underlying = ShortCurve,
            OutOfTheMoney = Min,
            AtTheMoney = Max,
            InTheMoney = Zero
        }
    }
}
