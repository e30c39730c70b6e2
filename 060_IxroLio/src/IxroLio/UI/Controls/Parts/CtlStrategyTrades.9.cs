/*
 * Two actions on the strategy's trade grid, each reading the Trade stored in a row's Tag and doing
 * nothing when no strategy is set. One removes the trades in the selected rows, recalculates each
 * affected security once and marks the strategy changed. The other finds open trades older than
 * the pricing settings' expiration minutes and places them as paper trades.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using beeUI;
using DevComponents.DotNetBar;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyTrades : AbstractPartControl
    {
        #region Trade Grid Buttons

        public void RemoveSelectedTrades()
        {
            if (strategy == null) return;

            var gridElements = gridHolder.SuperGrid.SelectedElements;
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

                // Recalculation is left to the second loop, so a security holding several selected
                // trades is recalculated once, not once per trade.
                trade.Security.Trades.Remove(trade, false);

                if (securities.Contains(trade.Security)) continue;

                securities.Add(trade.Security);
            }

            foreach (var sec in securities)
            {
                if (sec == null) continue;
                if (sec.Trades == null) continue;
                sec.Trades.ReCalculate();
            }

            // The strategy is flagged as changed even when no selected row held a removable trade.
            strategy.Changed = true;
        }

        #endregion

        #region Trade Grid Buttons

        public void AutoFinalize()
        {
            if (strategy == null) return;

            if (strategy.GetPricingSettings() == null) return;
            if (!strategy.GetPricingSettings().AutoFinalizePaperTrading) return;
            int minutes = strategy.GetPricingSettings().ExpirationMinutes();

            // The time is read once, so every row is measured against the same instant.
            DateTime now = DateTime.Now;
            List<Trade> securities = new List<Trade>();
            foreach (GridElement oSelected in gridHolder.SuperGrid.PrimaryGrid.Rows)
            {
                var row = oSelected as GridRow;
                if (!(row is GridRow)) continue;

                var trade = row.Tag as Trade;
                if (!(trade is Trade)) continue;

                if (trade.CompletionReason != OrderCompletionReason.Open) continue;

                TimeSpan elapsed = now - trade.Time;
                // The test is strictly greater: with 30 minutes, a trade exactly 30 minutes old is
                // skipped, and one 30.5 minutes old is collected.
                if (!(elapsed.TotalMinutes > minutes)) continue;

                securities.Add(trade);
            }

            foreach (var trade in securities)
            {
                if (trade == null) continue;
                trade.PlacePaperTrading();
            }
        }

        #endregion
    }
}
