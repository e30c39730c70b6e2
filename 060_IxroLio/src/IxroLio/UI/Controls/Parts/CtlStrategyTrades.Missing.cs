// CtlStrategyTrades.RemoveSelectedTrades, which 056's ctlTrades calls once its
// question is answered and no built piece holds. Its body stands in the left-out piece CtlStrategyTrades.9 (written against
// another Trade API): here with this build's names for the trade list's removal, RemoveTrade (.9: Remove), and the grid's
// selection, GetSelectedElements (.9: SelectedElements). When .9 comes into the build, this file goes.
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Trades;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyTrades
    {
        public void RemoveSelectedTrades()
        {
            if (strategy == null) return;

            var gridElements = gridHolder.SuperGrid.GetSelectedElements();
            if (gridElements == null || gridElements.Count < 1) return;

            var securities = new List<Security>();
            foreach (GridElement oSelected in gridElements)
            {
                var row = oSelected as GridRow;
                if (!(row is GridRow)) continue;

                var trade = row.Tag as Trade;
                if (!(trade is Trade)) continue;

                if (trade.Security == null) continue;

                if (trade.Security.Trades == null) continue;

                trade.Security.Trades.RemoveTrade(trade, false);

                if (securities.Contains(trade.Security)) continue;

                securities.Add(trade.Security);
            }

            foreach (var sec in securities)
            {
                if (sec == null) continue;
                if (sec.Trades == null) continue;
                sec.Trades.ReCalculate();
            }

            strategy.Changed = true;
        }
    }
}
