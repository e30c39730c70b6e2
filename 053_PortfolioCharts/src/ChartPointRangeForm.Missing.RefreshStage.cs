namespace PortfolioCharts
{
    // The nested type GallalorImport.RunImport's decoder call takes as its key (typeof),
    // which no file holds; the stages the form's refreshes (.2/.3/.4, each with its own names) pick.
    internal sealed partial class ChartPointRangeForm
    {
        internal enum ChartRefreshStage
        {
            KeepRange, ShowAll, FollowEnd, ShowLast,
            None = KeepRange, ResetRange = ShowAll, Initial = ShowAll
        }
    }
}
