/*
 * Two grid actions for the strategy's trades, each reading the Trade stored in the Tag of the
 * primary grid's rows and doing nothing while strategy is null. One removes the selected trades
 * from their securities, recalculates those securities and marks the strategy changed. The other
 * paper-trades unfinished trades older than the strategy's auto-finalize limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxroLio.UI.Resources;
using galdaLio;
using IxroLio.UI.Forms.Securities;
using IxroLio.UI.Forms.Chain;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using beeBook;
using beeUI;
using galdaLio.Analysis;
using DevComponents.AdvTree;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Controls;

namespace IxroLio.UI.Controls.Parts
{
    public partial class ctlStrategyTrades : AbstractPartControl
    {
        /// <summary>
        /// Rows that are not GridRow, have no Trade tag, or whose trade has no security or trade
        /// collection are skipped silently.
        /// </summary>
        public void RemoveSelectedTrades()
        {
            if (strategy == null) return;
            SelectedElementCollection selectedElementCollection = base.GridControl.PrimaryGrid.GetSelectedRows();
            if (selectedElementCollection == null)
                return;
            if (selectedElementCollection.Count < 1)
                return;
            List<Security> securityList = new List<Security>();
            foreach (GridElement gridElement in selectedElementCollection)
            {
                GridRow gridRow = gridElement as GridRow;
                if (gridRow == null)
                    continue;
                Trade trade = gridRow.Tag as Trade;
                if (trade == null)
                    continue;
                Security security = trade.Security;
                if (security == null)
                    continue;
                if (security.Trades == null)
                    continue;
                // Each trade is removed one by one, while recalculation is put off until the loop
                // ends.
                security.Trades.Remove(trade, false);
                // The list keeps each security once, so several removed trades on one security
                // cause a single ReCalculate.
                if (securityList.Contains(security))
                    continue;
                securityList.Add(security);
            }
            foreach (object obj in securityList)
            {
                if (obj is Security && ((Security) obj).Trades != null)
                    ((Security) obj).Trades.ReCalculate();
            }
            // Set even when every selected row was skipped and nothing was removed.
            strategy.Changed = true;
        }

        /// <summary>
        /// Runs only when the strategy's settings exist and have AutoFinalize switched on; the
        /// strategy is not marked changed here.
        /// </summary>
        public void AutoFinalize()
        {
            if (strategy == null)
                return;
            if (strategy.StrategySettings == null)
                return;
            if (!strategy.StrategySettings.AutoFinalize)
                return;
            int num = strategy.StrategySettings.AutoFinalizeMinutes;
            DateTime now = DateTime.Now;
            List<Trade> list = new List<Trade>();
            foreach (GridElement gridElement in base.GridControl.PrimaryGrid.Rows)
            {
                GridRow gridRow = gridElement as GridRow;
                if (gridRow == null)
                    continue;
                Trade trade = gridRow.Tag as Trade;
                if (trade is Trade)
                {
                    // Only trades whose completion reason is still Undefined count as unfinished.
                    if (trade.CompletionReason != OrderCompletionReason.Undefined)
                        continue;
                    // Strictly greater: with a limit of 15, a trade requested at 10:00 is picked
                    // at 10:16 but not at exactly 10:15.
                    TimeSpan timeSpan = now - trade.RequestDateTime;
                    if (timeSpan.TotalMinutes > num)
                        list.Add(trade);
                }
            }
            // Paper trading starts only after the whole grid has been scanned.
            foreach (Trade trade in list)
            {
                if (trade != null)
                    trade.PlacePaperTrading();
            }
        }
    }
}
