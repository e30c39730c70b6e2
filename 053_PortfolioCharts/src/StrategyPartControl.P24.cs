using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl
    {
        // Types StrategyPartControl.4.cs uses and no file holds, written from their uses.

        /// <summary>Raised with the strategy of the row whose close cell was clicked (StrategyPartControl.4.cs).</summary>
        public delegate void CellCloseHandler(object sender, StrategyContext context);

        // StrategyPartControl.4.cs declares a field of this type and reads nothing from it:
        // written as the least that declaration needs.
        internal sealed class LayoutState
        {
        }
    }
}
