using System.Collections.Generic;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl
    {
        // Types GridPartControl's pieces use and no file holds, written from their uses.

        /// <summary>What a double-click on a strategy row does (ctlPortfolioModel.Strategies.cs).</summary>
        internal enum DisplayMode
        {
            Open,
            Save
        }

        /// <summary>Raised with the titles of the strategies a grid action handled (GridPartControl.StrategyActions.cs).</summary>
        public delegate void CellClickHandler(object sender, List<string> titles);

        /// <summary>Raised with the strategy of the first selected row that has one (GridPartControl.ColumnLayout.cs).</summary>
        public delegate void CellCache(object sender, StrategyContext context);

        // No piece raises this one and nothing pins its parameters: it is written as the least its
        // callers (AddSelectionChanged, RemoveSelectionChanged) need.
        public delegate void ActionHandler();
    }
}
