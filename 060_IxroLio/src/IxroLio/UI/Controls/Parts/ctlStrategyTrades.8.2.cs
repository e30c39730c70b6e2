/*
 * Commits in-place edits from a SuperGrid of trades back to the Trade objects behind its rows. The
 * handler reads the property id from the edited column's tag and the Trade from the row's tag. It
 * re-enables the edit only after the value has been applied. Notes, dates and completion reason
 * are taken straight from the editor, while numeric columns first pass through ValidateEditValue.
 * After writing the trade, most numeric cases recalculate the security's trades and refresh either
 * the cell or the whole row. A zero quantity instead queues the trade in tradesPendingRemoval and
 * posts a window message to the control's own handle, so the removal is handled later from the
 * message queue rather than inside the edit event.
 */
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using galdaLio.Trades;

namespace IxroLio.UI.Controls.Parts
{
    public partial class ctlStrategyTrades : AbstractPartControl
    {
        /// <summary>
        /// Custom message id just above the WM_USER base (0x0400); it is posted to HWND after
        /// tradesPendingRemoval has been filled.
        /// </summary>
        private const uint WM_REMOVE_TRADES = 0x0400 + 1;

        /// <summary>
        /// PostMessage only queues the message and returns without waiting for it to be processed.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        private void ApplyGridCellEdit(object sender, GridEditEventArgs e)
        {
            // Cancel starts as true, so every early return and any column not handled below leaves
            // the grid edit rejected; each handled case clears it explicitly.
            e.Cancel = true;

            if (e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
                return;

            if (e.EditControl == null || e.EditControl.EditorValue == null)
                return;

            var tag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;

            if (tag == null)
                return;

            // columnID is cast directly to Trade.Properties, so column tags must carry values of
            // that enum.
            var prop = (Trade.Properties)tag.columnID;

            var trade = e.GridCell.GridRow.Tag as Trade;

            if (trade == null)
                return;

            switch (prop)
            {
                case Trade.Properties.NOTES:
                    // Notes take no numeric validation; the editor value is stored as text in both
                    // the trade and the cell.
                    string text = Convert.ToString(e.EditControl.EditorValue);
                    e.Cancel = false;
                    trade.Notes = text;
                    e.GridCell.Value = text;
                    return;

                case Trade.Properties.ENTRYDATE:
                    // The direct cast expects the editor to supply a DateTime; any other type
                    // throws InvalidCastException.
                    DateTime entryDate = (DateTime)e.EditControl.EditorValue;
                    trade.EntryDate = entryDate;
                    if (trade.Security != null && trade.Security.Trades != null)
                        trade.Security.Trades.ReCalculate();
                    // Unlike the VOLATILITY case, -1 is passed here instead of an entered
                    // volatility.
                    CalculateOptionGreeks(trade, -1);
                    if (this.strategy != null)
                        this.strategy.Changed = true;
                    e.Cancel = false;
                    return;

                case Trade.Properties.EXPIRY:
                    DateTime s = (DateTime)e.EditControl.EditorValue;
                    // Expiry only updates the trade: no recalculation, greeks or strategy flag
                    // follow.
                    trade.Expiry = s;
                    e.Cancel = false;
                    return;

                case Trade.Properties.COMPLETION_REASON:
                    var combo = e.EditControl as GridComboBoxExEditControl;
                    if (combo != null && combo.SelectedItem is beeUI.ComboItem)
                        trade.CompletionReason = (OrderCompletionReason)(combo.SelectedItem as beeUI.ComboItem).Value;
                    // This is a break, not a return, so the code falls through to numeric
                    // validation. No later case clears Cancel for this column, so the grid edit
                    // itself stays cancelled even though the trade field was set.
                    break;
            }

            double dValue = 0;
            // Passed to ValidateEditValue; it is cleared for the columns listed in the next
            // switch.
            bool nonNegativeDouble = true;

            switch (prop)
            {
                case Trade.Properties.QUANTITY:
                case Trade.Properties.MULTIPLIER:
                case Trade.Properties.DELTA:
                case Trade.Properties.THETA:
                case Trade.Properties.VEGA:
                case Trade.Properties.RHO:
                    nonNegativeDouble = false;
                    break;
            }

            // ValidateEditValue fills dValue through ref; on failure the method returns with
            // Cancel still true.
            if (!ValidateEditValue(e, nonNegativeDouble, ref dValue))
                return;

            switch (prop)
            {
                case Trade.Properties.QUANTITY:
                    // Any nonzero magnitude is applied (e.g. 0.5 or -2), while exactly 0 takes the
                    // removal branch.
                    if (Math.Abs(dValue) > double.Epsilon)
                    {
                        e.Cancel = false;
                        trade.Quantity = dValue;

                        if (trade.Security != null)
                            trade.Security.Trades.ReCalculate();

                        if (this.strategy != null)
                            this.strategy.Changed = true;

                        e.GridCell.Value = dValue;
                    }
                    else
                    {
                        e.Cancel = false;
                        // A one-item list replaces any pending removal; the posted message defers
                        // the work until after the edit event completes.
                        tradesPendingRemoval.Value = new List<Trade>() { trade };
                        PostMessage(HWND, WM_REMOVE_TRADES, IntPtr.Zero, IntPtr.Zero);
                    }
                    break;

                case Trade.Properties.MULTIPLIER:
                    // A zero multiplier is ignored, and Cancel stays true, so the cell keeps its
                    // old value.
                    if (Math.Abs(dValue) > double.Epsilon)
                    {
                        e.Cancel = false;
                        trade.Multiplier = dValue;
                        e.GridCell.Value = dValue;
                    }
                    break;

                case Trade.Properties.CONTRACTS:
                    // Zero and negative contracts clamp to 0 (e.g. -3 becomes 0). This writes the
                    // same Quantity field as QUANTITY but never triggers removal.
                    if (dValue < double.Epsilon)
                        dValue = 0;

                    e.Cancel = false;
                    trade.Quantity = dValue;

                    if (trade.Security != null)
                        trade.Security.Trades.ReCalculate();

                    if (this.strategy != null)
                        this.strategy.Changed = true;

                    e.GridCell.Value = dValue;
                    break;

                case Trade.Properties.OPENING_PRICE:
                    // The opening price is floored at double.Epsilon, so 0 or -2 is stored as the
                    // smallest positive double and the price is always positive.
                    if (dValue < double.Epsilon)
                        dValue = double.Epsilon;

                    e.Cancel = false;
                    trade.SetRequestPrice(dValue);
                    e.GridCell.Value = dValue;
                    break;

                case Trade.Properties.FILLED_PRICE:
                    if (dValue < double.Epsilon)
                        dValue = double.Epsilon;

                    e.Cancel = false;
                    trade.SetFilledPrice(dValue, null);
                    // Greeks are recalculated before the security's trades, the same order as the
                    // ENTRYDATE case.
                    CalculateOptionGreeks(trade, -1);

                    if (trade.Security != null)
                        trade.Security.Trades.ReCalculate();

                    if (this.strategy != null)
                        this.strategy.Changed = true;

                    e.GridCell.Value = dValue;
                    break;

                case Trade.Properties.UNDERLYING_NET_PRICE:
                    e.Cancel = false;
                    trade.UnderlyingNetPrice = dValue;
                    CalculateOptionGreeks(trade, -1);

                    if (trade.Security != null)
                        trade.Security.Trades.ReCalculate();

                    // The whole row is repopulated rather than a single cell, since the greeks
                    // were recomputed.
                    this.PopulateTradeRow(e.GridCell.GridRow);
                    break;

                case Trade.Properties.UNDERLYING_LAST_PRICE:
                    e.Cancel = false;
                    // The raw underlying price only refreshes the row; no greeks or trade
                    // recalculation follow.
                    trade.UnderlyingRawPrice = dValue;
                    this.PopulateTradeRow(e.GridCell.GridRow);
                    break;

                case Trade.Properties.DELTA:
                    e.Cancel = false;
                    trade.OptionGreeks.Delta = dValue;

                    if (trade.Security != null)
                        trade.Security.Trades.ReCalculate();

                    // The cell shows the trade's formatted string from FormattedPropertiesMap
                    // rather than the raw double.
                    e.GridCell.Value = trade.FormattedPropertiesMap[prop]();

                    break;

                case Trade.Properties.GAMMA:
                    e.Cancel = false;
                    trade.OptionGreeks.Gamma = dValue;

                    var sec = trade.Security;

                    if (sec != null)
                        sec.Trades.ReCalculate();

                    e.GridCell.Value = trade.FormattedPropertiesMap[prop]();

                    break;

                case Trade.Properties.THETA:
                    e.Cancel = false;
                    trade.OptionGreeks.Theta = dValue;

                    if (trade.Security != null)
                        trade.Security.Trades.ReCalculate();

                    e.GridCell.Value = trade.FormattedPropertiesMap[prop]();

                    break;

                case Trade.Properties.VEGA:
                    e.Cancel = false;
                    trade.OptionGreeks.Vega = dValue;

                    if (trade.Security != null)
                        trade.Security.Trades.ReCalculate();

                    e.GridCell.Value = trade.FormattedPropertiesMap[prop]();

                    break;

                case Trade.Properties.RHO:
                    e.Cancel = false;
                    trade.OptionGreeks.Rho = dValue;

                    if (trade.Security != null)
                        trade.Security.Trades.ReCalculate();

                    e.GridCell.Value = trade.FormattedPropertiesMap[prop]();

                    break;

                case Trade.Properties.VOLATILITY:
                    e.Cancel = false;
                    trade.OptionGreeks.ImplVolatility = dValue;

                    // The entered value is passed to CalculateOptionGreeks here, whereas other
                    // cases pass -1.
                    CalculateOptionGreeks(trade, dValue);

                    if (trade.Security != null)
                        trade.Security.Trades.ReCalculate();

                    this.PopulateTradeRow(e.GridCell.GridRow);
                    break;

                case Trade.Properties.FX_RATE:
                    e.Cancel = false;
                    trade.FilledExchangeRate = dValue;

                    if (trade.Security != null)
                        trade.Security.Trades.ReCalculate();

                    this.PopulateTradeRow(e.GridCell.GridRow);

                    if (this.strategy != null)
                    {
                        this.strategy.Changed = true;
                        // FX rate is the only case that sets ImmediateRecalc in addition to
                        // Changed.
                        this.strategy.ImmediateRecalc = true;
                    }
                    break;
            }
        }
    }
}
