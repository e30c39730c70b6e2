using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl
    {
        // Types StrategyPartControl.Fields.cs uses and no file holds, written from their uses.

        /// <summary>Raised with the strategy of the row whose close cell was clicked (StrategyPartControl.Fields.cs).</summary>
        public delegate void CellCloseHandler(object sender, StrategyContext context);

        // What a double-click on a strategy row does (StrategyPartControl.cs reads it through
        // SelectionMode: open it, save a copy, or nothing).
        internal enum LayoutState
        {
            None,
            OpenStrategy,
            SaveCopy
        }
    }
}
