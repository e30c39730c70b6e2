/*
 * Applies edits made in the strategy legs grid to the security behind the edited row, choosing the
 * property from the column tag's id. Each edit starts out cancelled, and only the Enabled and
 * Quantity cases accept it by clearing e.Cancel. The Bid, Ask and Last cases write the validated
 * price to the security and put it in the cell themselves, leaving the edit cancelled. A negative
 * price on an option row switches off its manual prices instead of being stored. A Quantity edit
 * replaces the basket trades with one what-if trade for the difference and notifies
 * OnSecurityQuantityChanged listeners.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using galdaLio;
using DataFeed;
using calneVo;
using galdaLio.Options;
using galdaLio.Trades;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        /// <summary>
        /// Responds to grid cell editing
        /// </summary>
        /// <param name="D"></param>
        /// <param name="e"></param>
        private void HandleGridCellEdit(object D, GridEditEventArgs e)
        {
            // the edit is rejected unless a column accepts it
            e.Cancel = true;

            // Each guard returns with the edit still cancelled, so a cell without a row, a column
            // or a column tag with an id is left unchanged.
            if (e.GridCell == null) return;
            if (e.GridCell.GridRow == null) return;
            if (e.GridCell.GridColumn == null) return;
            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag colTag)) return;
            if (colTag.columnID == null) return;

            // The column id is cast straight to Security.Properties, so a column tag must carry a
            // value of that enum.
            Security.Properties scolID = (Security.Properties)colTag.columnID;

            // gets the security clicked on the grid
            Option option = e.GridCell.GridRow.Tag as Option;
            // udl holds the row's security for every row kind, while option is non-null only when
            // that same tag is an Option.
            Security udl = e.GridCell.GridRow.Tag as Security;

            // Rows whose tag is not a Security are ignored.
            if (!(udl is Security)) return;

            switch (scolID)
            {
                case Security.Properties.Enabled:
                    {
                        // The checkbox editor value is cast to bool, so it must hold a boolean.
                        bool enabled = (bool)e.EditControl.EditorValue;

                        if (udl.Trades != null)
                        {
                            // enables or disables all the trades of this leg
                            if (enabled)
                                udl.Trades.EnableAll();
                            else
                                udl.Trades.DisableAll();

                            // as regularly is required a strategy rebuilding;
                            if (udl.Strategy != null) udl.Strategy.Changed = true;
                        }

                        // The edit is accepted even when the leg has no trades to enable or
                        // disable.
                        e.Cancel = false;
                    }
                    break;

                case Security.Properties.Bid:
                    {
                        double p = 0d;

                        // p receives the validated value, and a failed validation returns with the
                        // edit still cancelled.
                        if (!ValidateEditedPrice(e, EditValueKind.Price, ref p)) return;

                        if (option != null)
                        {
                            // A negative entry on an option row means going back to automatic
                            // prices. For example, entering -1 as the bid sets ManualPrices to
                            // false and shows 0 in the cell.
                            if (p < 0d)
                            {
                                option.ManualPrices = false;
                                e.GridCell.Value = 0d;
                            }
                            else
                            {
                                // an ordinary price change
                                udl.SetPrices(p, null, null);
                                e.GridCell.Value = p;
                            }
                        }
                        else
                        {
                            // Rows that are not options get their bid written directly, without
                            // going through SetPrices.
                            udl.Bid = p;
                            e.GridCell.Value = p;
                        }

                        // Marks the grid for resizing now that a cell value has changed.
                        this.m_autoSize = true;
                    }
                    break;

                case Security.Properties.Ask:
                    {
                        double p = 0d;

                        if (!ValidateEditedPrice(e, EditValueKind.Price, ref p)) return;

                        if (option != null)
                        {
                            if (p < 0d)
                            {
                                option.ManualPrices = false;
                                e.GridCell.Value = 0d;
                            }
                            else
                            {
                                // an ordinary price change
                                udl.SetPrices(null, p, null);
                                e.GridCell.Value = p;
                            }
                        }
                        else
                        {
                            udl.Ask = p;
                            e.GridCell.Value = p;
                        }

                        this.m_autoSize = true;
                    }
                    break;

                case Security.Properties.Last:
                    {
                        double p = 0d;

                        if (!ValidateEditedPrice(e, EditValueKind.Price, ref p)) return;

                        if (option != null)
                        {
                            if (p < 0d)
                            {
                                option.ManualPrices = false;
                                e.GridCell.Value = 0d;
                            }
                            else
                            {
                                // an ordinary price change
                                udl.SetPrices(null, null, p);
                                e.GridCell.Value = p;
                            }
                        }
                        else
                        {
                            // applies a different price for the underlying
                            udl.Last = p;

                            // For an index underlying, bid and ask follow the last price. For
                            // example, entering 4200 sets all three to 4200.
                            if (udl is galdaLio.Underlyings.UnderlyingIndex)
                            {
                                udl.Bid = p;
                                udl.Ask = p;
                            }

                            // the gamma scalping waits a cycle before reacting to the new price
                            if (this.strategy?.GammaScalping != null)
                                this.strategy.GammaScalping.WaitCycle = 1L;

                            e.GridCell.Value = p;
                        }

                        this.m_autoSize = true;
                    }
                    break;

                case Security.Properties.Quantity:
                    {
                        // When grid edits are not allowed, the quantity is left unchanged and the
                        // edit stays cancelled.
                        if (!this.allowGridEdits) return;

                        double quantity = e.EditControl.EditorValue.ConvertToDouble();
                        // NaN means the editor text could not be read as a number.
                        if (double.IsNaN(quantity))
                        {
                            // allows to retry the entry
                            e.Cancel = true;
                            return;
                        }

                        if (udl.Trades == null) return;

                        // The basket trades are removed first, so the difference below is taken
                        // against the quantity that remains.
                        udl.RemoveAllBasketTrades();
                        // For example, a remaining quantity of 10 and an entry of 15 give q = 5 (a
                        // buy), while an entry of 7 gives q = -3 (a sell).
                        double q = quantity - udl.Quantity;

                        // When the entered value equals the current quantity, no trade is added,
                        // but the edit is still accepted.
                        if (Math.Abs(q) > double.Epsilon)
                        {
                            // adds the buy or sell trade; the trade is sent to 'what if ' execution profit and loss
                            List<Trade> trades = udl.AddTrade(q, default(TradeLimitPrice), 0d, default(OrderSource));

                            if (trades != null)
                            {
                                foreach (Trade trade in trades)
                                    trade.WhatIf = true;
                            }
                        }

                        e.Cancel = false;
                        e.GridCell.Value = quantity;
                        this.m_autoSize = true;

                        // Listeners are told after the cell has been updated.
                        this.OnSecurityQuantityChanged?.Invoke(this, udl);
                    }
                    break;

                // Other columns keep the edit cancelled.
                default:
                    break;
            }
        }
    }
}
