// More proxy members of StrategySettingsForm that ctlStrategy and its pieces
// call and no file holds. The trade proxy's key 22 and the completion reason follow their plain twin
// PositionImportControl.9 (PlacePaperTrading, then the fill price, then CompletionReason); the comparison proxies are
// the comparison view's plain members of the same name.
using System;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using IxroLio.Chain.Controls;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsForm
    {
        // The key XOR 22 places the trade in paper trading (PositionImportControl.9); other keys are not pinned and
        // answer false.
        internal static bool ExecuteTradeAction<T0>(T0 trade, char key1, int key2) where T0 : Trade
        {
            switch (key1 ^ key2)
            {
                case 22:
                    return trade.PlacePaperTrading();
                default:
                    return false;
            }
        }

        internal static void SetCompletionReason<T0>(T0 trade, OrderCompletionReason reason, int key1, int key2) where T0 : Trade
        {
            trade.CompletionReason = reason;
        }

        internal static int GetCurrentStrategyIndex<T0>(T0 comparison, char key1, int key2) where T0 : ctlComparison
        {
            return comparison.CurrentStrategyIndex;
        }

        internal static void FinalizeSelection<T0>(T0 comparison, int key1, int key2) where T0 : ctlComparison
        {
            comparison.FinalizeSelected();
        }

        internal static StrategySettings GetStrategySettings<T0>(T0 context, int key1, int key2) where T0 : StrategyContext
        {
            return context.Settings;
        }

        internal static string GetStrategyFileName<T0>(T0 strategy, char key1, int key2) where T0 : StrategyContext
        {
            return strategy.FileName;
        }

        // The grid's cell in the column tagged with the given id, read as a number; the default when there is none.
        internal static double GetGridDoubleCell(SuperGridControl grid, GridRow row, object columnId, double defaultValue, char key1, int key2)
        {
            var cell = IxroLio.Strategy.Resources.ctlBasket.FindGridCell(grid, row, columnId, key2, key1) as GridCell;
            if (cell == null || cell.Value == null)
                return defaultValue;
            if (cell.Value is double value)
                return value;
            double parsed;
            return double.TryParse(cell.Value.ToString(), out parsed) ? parsed : defaultValue;
        }

        /// <summary>Resource-name decoder of the designers; its table is not in the source, so it returns no text.</summary>
        internal static string ResourceStringLookup(object context, int length, int offset, int key)
        {
            return string.Empty;
        }

        // The basket grid's edit checks (ctlBasket.CellEditing) call this on the row's trade and refuse the edit when it is true;
        // which of the trade's states it reads (IsComplete, IsClosed, WhatIf, ...) no call, name or twin says, so it
        // answers false and the edit goes on.
        internal static bool ExecuteTradeAction(Trade trade)
        {
            return false;
        }

        // Whether the symbol asks for the Monte Carlo maximum profit and loss by default (its
        // UseMontecarloMaxProfitLossAsDefault), which picks the alternate default columns of a new strategy.
        internal static bool GetUseMontecarloDefault<T0>(T0 symbol, char key1, char key2) where T0 : DataFeed.SymbolSelection
        {
            return symbol.UseMontecarloMaxProfitLossAsDefault;
        }
    }
}
