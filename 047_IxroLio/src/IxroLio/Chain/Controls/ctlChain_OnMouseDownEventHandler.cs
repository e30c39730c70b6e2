/*
 * Handles a committed edit in a chain grid cell by turning the typed value into a quantity, a bid
 * or ask price, a volatility, or a theoretical price for the call or put leg of that row. Each
 * row's Tag holds a Tuple of call and put Option, and each column's Tag is a GenericColumnTag
 * whose columnID picks the switch case. Local FireOn handlers get the first chance to apply a
 * price or volatility; the strategy is told only when they return false. Cases that end with break
 * also restart the planner's selection timer.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using elbeRen;
using beeUI;
using galdaLio;
using galdaLio.Options;
using IxroLio.UI;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        private void HandleGridEdit(object sender, GridEditEventArgs e)
        {
            // The edit starts cancelled, so every guard that returns early below leaves it
            // rejected; only accepting paths clear the flag.
            e.Cancel = true;
            if (strategy == null)
                return;
            if (underlying == null)
                return;

            GridCell cell = e.GridCell;
            if (cell == null || cell.GridRow == null || cell.GridColumn == null)
                return;
            if (!(cell.GridColumn.Tag is GenericColumnTag columnTag) || columnTag.columnID == null)
                return;
            // Item1 is the call leg and Item2 the put leg, which is how each case below picks the
            // option from its call or put column.
            if (!(cell.GridRow.Tag is Tuple<Option, Option> legs) || legs.Item1 == null || legs.Item2 == null)
                return;

            // Columns not handled by the switch fall through to the timer restart with the edit
            // still cancelled.
            ChainColumns column = (ChainColumns)columnTag.columnID;
            switch (column)
            {
                case ChainColumns.CALL_QTY:
                case ChainColumns.PUT_QTY:
                {
                    Option option = column == ChainColumns.CALL_QTY ? legs.Item1 : legs.Item2;
                    double quantity = ParseEditorValue(e);
                    // When the symbol has a valid order block size, the quantity is rounded using
                    // that block size; otherwise the generic what-if rounding applies.
                    if (option.Symbol != null && calneVo.Extensions.IsValidPrice(option.Symbol.OrdersQuantityBlockSize))
                        quantity = Forms.frmQuickComparison.RoundToBlockSize(quantity, option.Symbol.OrdersQuantityBlockSize);
                    else
                        quantity = WhatIfSettings.RoundQuantity(quantity);
                    // The result of adding the option to the row is passed on, so the quantity
                    // setter knows which entry to update.
                    var added = FireOnAddOption(cell.GridRow, option);
                    FireOnSetOptionQuantity(cell.GridRow, option, added, quantity);
                    changedHandler?.Invoke(this, EventArgs.Empty);
                    // Message 1028 is sent to the HWND window after the quantity changes, with
                    // both parameters zero.
                    Forms.frmQuickComparison.SendMessage(HWND, 1028u, IntPtr.Zero, IntPtr.Zero);
                    e.Cancel = false;
                    break;
                }
                case ChainColumns.CALL_BID:
                case ChainColumns.CALL_ASK:
                case ChainColumns.PUT_BID:
                case ChainColumns.PUT_ASK:
                {
                    Option option = (column == ChainColumns.CALL_BID || column == ChainColumns.CALL_ASK) ? legs.Item1 : legs.Item2;
                    bool isBid = column == ChainColumns.CALL_BID || column == ChainColumns.PUT_BID;
                    double price = ParseEditorValue(e);
                    // Price edits are accepted before validation, so a NaN or negative value ends
                    // the edit uncancelled but changes nothing and skips the timer restart.
                    e.Cancel = false;
                    if (double.IsNaN(price))
                        return;
                    if (price < 0d)
                        return;
                    if (!FireOnSetOptionPrice(column, option, price))
                    {
                        // A value below double.Epsilon, which is in effect zero, clears the option
                        // through FireOnOptionSetZero; otherwise only the edited side is set, with
                        // the other side and the last argument passed as null.
                        if (price < double.Epsilon)
                            strategy.FireOnOptionSetZero(underlying.Symbol.Identifier, option.Series, option.Strike, option.ExpiryDate, option.Symbol?.TradingClass);
                        else
                            strategy.FireOnOptionSetPrices(underlying.Symbol.Identifier, option.Series, option.Strike, option.ExpiryDate, option.Symbol?.TradingClass,
                                isBid ? new double?(price) : null,
                                isBid ? null : new double?(price),
                                null);
                    }
                    changedHandler?.Invoke(this, EventArgs.Empty);
                    break;
                }
                case ChainColumns.CallVolatilityAdjustment:
                case ChainColumns.PutVolatilityAdjustment:
                {
                    Option option = column == ChainColumns.CallVolatilityAdjustment ? legs.Item1 : legs.Item2;
                    double volatility = ParseEditorValue(e);
                    // An unparsable volatility returns with the edit still cancelled.
                    if (double.IsNaN(volatility))
                        return;
                    if (!FireOnSetOptionVolatility(option, volatility))
                    {
                        // Anything under 0.2 resets the adjustment to zero and is accepted; values
                        // of 1000 or more are rejected.
                        if (volatility < 0.2)
                        {
                            option.TheoreticalVolatilityAdjustment = 0d;
                            FireOnEditOptionVolatilityAdjustment(option);
                            e.Cancel = false;
                            changedHandler?.Invoke(this, EventArgs.Empty);
                            return;
                        }
                        if (volatility >= 1000d)
                            return;
                        // The base is the implied volatility without the current adjustment, and
                        // the new adjustment is the entered value minus that base. For example,
                        // implied 30 with adjustment 5 gives base 25, and entering 28 sets the
                        // adjustment to 3.
                        double baseVolatility = option.TheoreticalQuote.ImplVolatility - option.TheoreticalVolatilityAdjustment;
                        if (baseVolatility > 0.2 && baseVolatility < 1000d)
                        {
                            option.TheoreticalVolatilityAdjustment = volatility - baseVolatility;
                            FireOnEditOptionVolatilityAdjustment(option);
                        }
                        option.Volatility = volatility;
                        // With no last trade price, a message is shown and the edit stays
                        // cancelled, so the strategy is not notified.
                        if (option.Last < double.Epsilon)
                            beeDialogs.ShowTaskMessage(IxroLio.Chain.Resources.ctlChain.GetChainString18(), IxroLio.Chain.Resources.ctlChain.GetChainString17(), false, null);
                        else
                        {
                            e.Cancel = false;
                            strategy.FireOnOptionSetVolatility(underlying.Symbol.Identifier, option.Series, option.Strike, option.ExpiryDate, option.Symbol?.TradingClass, volatility);
                        }
                    }
                    // This runs whether a local handler applied the value or the strategy path
                    // did.
                    changedHandler?.Invoke(this, EventArgs.Empty);
                    break;
                }
                case ChainColumns.CallTheoreticalPrice:
                case ChainColumns.PutTheoreticalPrice:
                {
                    Option option = column == ChainColumns.CallTheoreticalPrice ? legs.Item1 : legs.Item2;
                    double value = ParseEditorValue(e);
                    e.Cancel = false;
                    if (double.IsNaN(value))
                        return;
                    if (value < 0d)
                        return;
                    if (!FireOnSetOptionPrice(column, option, value))
                    {
                        // A zero theoretical price resets the volatility adjustment instead of
                        // solving for a volatility.
                        if (value < double.Epsilon)
                        {
                            option.TheoreticalVolatilityAdjustment = 0d;
                            FireOnEditOptionVolatilityAdjustment(option);
                            e.Cancel = false;
                            changedHandler?.Invoke(this, EventArgs.Empty);
                            return;
                        }

                        double minVolatility = double.NaN;
                        double maxVolatility = double.NaN;
                        double historicalVolatility = double.NaN;
                        // The volatility search range is 0.33 to 3 times the underlying's
                        // historical volatility when that is valid. For example, 0.25 gives 0.0825
                        // to 0.75. Otherwise the range is built from the option's current
                        // volatility and the historical value stays NaN.
                        if (underlying != null && calneVo.Extensions.IsValidPrice(underlying.HistoricalVolatility))
                        {
                            historicalVolatility = underlying.HistoricalVolatility;
                            maxVolatility = historicalVolatility * 3d;
                            minVolatility = historicalVolatility * 0.33;
                        }
                        else
                        {
                            minVolatility = option.Volatility * 0.33;
                            maxVolatility = option.Volatility * 3d;
                        }

                        // The calculator copy is disposed by the using block; if none is
                        // available, value keeps the entered price for the checks below.
                        using (OptionCalc calc = option.GetCalcObjectCopy())
                        {
                            if (calc != null)
                                value = calc.CalculateVolatility(value, false, option.PriceDecimalDigits + 1, minVolatility, maxVolatility, historicalVolatility);
                        }

                        // A solved volatility under 0.2 shows a message, clears the adjustment and
                        // accepts the edit.
                        if (value < 0.2)
                        {
                            beeDialogs.ShowTaskMessage(IxroLio.Chain.Resources.ctlChain.GetChainString16(), IxroLio.Chain.Resources.ctlChain.GetChainString15(), false, null);
                            option.TheoreticalVolatilityAdjustment = 0d;
                            FireOnEditOptionVolatilityAdjustment(option);
                            e.Cancel = false;
                            changedHandler?.Invoke(this, EventArgs.Empty);
                            return;
                        }
                        if (value >= 1000d)
                            return;
                        // The adjustment is recomputed the same way as for a directly typed
                        // volatility, but only when the base lies strictly between 0.2 and 1000.
                        double baseVolatility = option.TheoreticalQuote.ImplVolatility - option.TheoreticalVolatilityAdjustment;
                        if (baseVolatility > 0.2 && baseVolatility < 1000d)
                        {
                            option.TheoreticalVolatilityAdjustment = value - baseVolatility;
                            FireOnEditOptionVolatilityAdjustment(option);
                        }
                        option.Volatility = value;
                        // With no last trade price, the volatility is kept on the option but the
                        // strategy is not notified and the edit stays cancelled.
                        if (option.Last < double.Epsilon)
                            beeDialogs.ShowTaskMessage(IxroLio.Chain.Resources.ctlChain.GetChainString16(), IxroLio.Chain.Resources.ctlChain.GetChainString15(), false, null);
                        else
                        {
                            e.Cancel = false;
                            strategy.FireOnOptionSetVolatility(underlying.Symbol.Identifier, option.Series, option.Strike, option.ExpiryDate, option.Symbol?.TradingClass, value);
                        }
                    }
                    changedHandler?.Invoke(this, EventArgs.Empty);
                    break;
                }
            }

            // The selection timer is restarted with a 250 ms delay and a 250 ms period; this is
            // skipped when the planner has no timer.
            System.Threading.Timer timer = planner.SelectOptionTimer;
            if (timer == null)
                return;
            timer.Change(250, 250);
        }
    }
}
