/*
 * Declares the owner form and chart selection list held by the chart selection state.
 */
namespace App.Ribbon
{
    using DataFeed;

    internal sealed partial class MainRibbonForm
    {
        private sealed partial class ChartSelectionState
        {
            public MainRibbonForm Owner;
            public ChartSelectionList Selection;
        }
    }
}
