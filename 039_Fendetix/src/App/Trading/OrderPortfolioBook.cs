/*
 * Shows the selected symbol's order amount, open position and profit/loss in the book's labels,
 * with currency suffixes from the mapped instrument. UpdateOrderAmount multiplies quantity by the
 * effective order price through the symbol selection. UpdatePortfolio reads the open position,
 * picks a valuation price from the current ask, bid and last ticks, and computes profit/loss. The
 * seven-argument UpdateLabel writes a value into a label, colours it or its parent panel by sign,
 * and shrinks the font until long text fits.
 */
using DataFeed;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using DevComponents.DotNetBar;
using Fendetix;

namespace App.Trading
{
    internal sealed class OrderPortfolioBook : beeBookDX.ctlBook
    {
        
        public OrderPortfolioBook()
        {
        }

        protected override void UpdateOrderAmount()
        {
            // Nothing is shown until a symbol is selected, so the label keeps its previous text
            // while the selection is null.
            SymbolSelection symbolSelection = this.SymbolSelection;

            if (symbolSelection == null)
            {
                return;
            }

            double usedOrderPrice = GetEffectiveOrderPrice();

            double orderQuantity = GetOrderQuantity();

            // The symbol selection converts quantity and price into an amount, so any
            // contract-size rules stay with the symbol rather than in this control.
            double orderAmount = symbolSelection.GetOrderAmount(orderQuantity, usedOrderPrice);

            string instrumentName = symbolSelection.Symbol;

            string coinSymbol;

            {
                // The instrument is looked up on each refresh rather than cached, so the suffix
                // follows the current selection.
                object instrument = SymbolMapper.GetInstrument(instrumentName);
                var v = (instrument as FendetixInstrument);

                // Instruments that are not Fendetix instruments show the amount without a currency
                // suffix.
                if (v == null)
                {
                    coinSymbol = "";
                }
                else
                {
                    coinSymbol = v.BaseCurrency; // e.g, "BTC" for "BTC-30SEP22-30000-C"
                }
            }

            // Invariant culture keeps the decimal separator a point whatever the user's locale.
            string orderAmountStr = string.Format("{0} {1}", orderAmount.ToString(m_quantityFormat, CultureInfo.InvariantCulture), coinSymbol);

            lblOrderAmount.Text = orderAmountStr;
        }

        protected override void UpdatePortfolio()
        {
            // Pending quantity is refreshed before the guards, so it still updates when there is
            // no data feed or no selection.
            UpdatePendingQuantity();

            if (this.Datafeed == null)
            {
                return;
            }

            if (SymbolSelection == null)
            {
                return;
            }

            double quantity;

            // Last trade price is the starting value; the switch below replaces it only with a
            // tick above double.Epsilon, so a zero or missing quote never overrides it.
            double price = CurrentTickLast.Value;

            OpenPosition openPosition = m_openPosition.Value;
            if (openPosition != null)
            {
                quantity = openPosition.Quantity;

                // The status comes from the sign of the raw position quantity, before any scaling
                // to an amount, so long and short positions get their highlight even when the
                // amount is shown.
                BookHighlightStatus positionStatus = (BookHighlightStatus)System.Math.Sign(quantity);

                if (SymbolSelection != null && SymbolSelection.UseAmountAsQuantity)
                {
                    // With amounts as quantity, a position of 2 at an average price of 500 is
                    // displayed as 1000.
                    quantity *= openPosition.AveragePrice;
                }

                // Update number of contracts
                UpdateLabel(lblPortfolioQty, quantity, false, positionStatus, false, false);

                UpdateLabel(lblAvgPrice, openPosition.AveragePrice, false, 0, false, true);

                // The Tag carries the displayed quantity, or null when flat, for other code to
                // read without parsing the text.
                lblPortfolioQty.Tag = quantity;
            }
            else
            {

                UpdateLabel(lblPortfolioQty, 0, false, 0, false, false);
                UpdateLabel(lblAvgPrice, 0, false, 0, false, true);

                quantity = 0;

                lblPortfolioQty.Tag = null;
            }

            // Update profit/loss

            switch (ProfitLossPriceType)
            {
                case ProfitLossPrice.ASK:
                    {
                        double tick = CurrentTickAsk.Value;

                        if (tick > double.Epsilon)
                        {
                            price = tick;
                        }
                    }
                    break;
                case ProfitLossPrice.BID:
                    {
                        double tick = CurrentTickBid.Value;

                        if (tick > double.Epsilon)
                        {
                            price = tick;
                        }
                    }
                    break;
                case ProfitLossPrice.MEDIAN:
                    {
                        double askTick = CurrentTickAsk.Value;

                        double bidTick = CurrentTickBid.Value;

                        if (askTick > double.Epsilon && bidTick > double.Epsilon)
                        {
                            // Both sides quoted gives the midpoint, for example ask 101 and bid 99
                            // give 100; otherwise whichever side is present is used.
                            price = (askTick + bidTick) / 2;
                        }
                        else if (askTick > double.Epsilon)
                        {
                            price = askTick;
                        }
                        else if (bidTick > double.Epsilon)
                        {
                            price = bidTick;
                        }
                    }
                    break;

                case ProfitLossPrice.MARKET:
                    {
                        // A flat position keeps the last price, since there is no side to value
                        // against.
                        if (openPosition != null && openPosition.Quantity != 0)
                        {
                            double askTick = CurrentTickAsk.Value;

                            double bidTick = CurrentTickBid.Value;

                            // Longs are valued at the bid and shorts at the ask, the prices at
                            // which each position could be closed.
                            if (openPosition.Quantity > 0)
                            {
                                if (bidTick > double.Epsilon)
                                {
                                    price = bidTick;
                                }
                            }
                            else if (openPosition.Quantity < 0)
                            {
                                if (askTick > double.Epsilon)
                                {
                                    price = askTick;
                                }
                            }
                        }
                    }
                    break;

                default:
                    break;
            }

            // A final fallback chain runs when no usable price was found: last trade, then the
            // bid/ask midpoint, then ask, then bid, even if the bid is itself zero or NaN.
            if (double.IsNaN(price) || price < double.Epsilon)
            {
                double lastTick = CurrentTickLast.Value;

                if (lastTick > double.Epsilon)
                {
                    price = lastTick;
                }
                else
                {
                    double askTick = CurrentTickAsk.Value;

                    double bidTick = CurrentTickBid.Value;

                    if (askTick > double.Epsilon && bidTick > double.Epsilon)
                    {
                        price = (bidTick + askTick) / 2;
                    }
                    else if (askTick > double.Epsilon)
                    {
                        price = askTick;
                    }
                    else
                    {
                        price = bidTick;
                    }
                }
            }

            // A NaN bid from the chain above is turned into zero so profit/loss is computed with a
            // number.
            if (double.IsNaN(price))
            {
                price = 0;
            }

            // Records the price this refresh actually used for profit/loss.
            m_prevPLPrice = price;

            double pl;
            {
                if (openPosition != null)
                {
                    // The multiplier is point value times lot size, for example 1 × 100 gives 100
                    // per price point passed to the position's calculation.
                    pl = openPosition.GetProfitLoss(SymbolSelection.PointValue * SymbolSelection.LotSize, price);
                }
                else
                {
                    pl = 0;
                }
            }

            var status = (BookHighlightStatus)System.Math.Sign(pl);

            string plCurr;
            {
                object instrument = SymbolMapper.GetInstrument(SymbolSelection.Symbol);
                var v = (instrument as FendetixInstrument);
                if (v == null)
                {
                    plCurr = "";
                }
                else
                {
                    plCurr = v.QuoteCurrency; // e.g, "BTC" for "BTC-30SEP22-30000-C"
                }
            }

            // Profit/loss is labelled with the instrument's quote currency, while order amounts
            // use the base currency.
            string qtyStr = string.Format("{0} {1}", pl.ToString(m_valueFormat, CultureInfo.InvariantCulture), plCurr);

            UpdateLabel(lblProfitLoss, pl, qtyStr, true, status, true, false);
        }

        /// <summary>
        /// Label sizing and colouring are done inside SuspendLayout with ResumeLayout in finally,
        /// so layout resumes on every exit, including the early return for a label without a Panel
        /// parent.
        /// </summary>
        private void UpdateLabel(Label valueLabel, double profitLoss, string label, bool animate, BookHighlightStatus status, bool formatFont, bool hideGroup)
        {
            if (valueLabel == null)
            {
                return;
            }

            valueLabel.SuspendLayout();

            try
            {
                // The raw numeric value is stored in Tag before any display checks, so it is set
                // even when the label has no Panel parent.
                valueLabel.Tag = profitLoss;

                var group = valueLabel.Parent as Panel;

                if (group == null)
                {
                    return;
                }

                // With formatFont the parent panel shows green or red while the label takes the
                // panelEx1 background; otherwise the label itself is coloured and the panel is
                // left as it is.
                if (formatFont == true)
                {
                    switch (status)
                    {
                        case BookHighlightStatus.Positive:
                            group.BackColor = Color.FromArgb(0, 192, 0);
                            break;
                        case BookHighlightStatus.Negative:
                            group.BackColor = Color.FromArgb(192, 0, 0);
                            break;
                        default:
                            group.BackColor = Color.Transparent;
                            break;
                    }

                    valueLabel.BackColor = panelEx1.Style.BackColor1.Color;
                }
                else
                {
                    switch (status)
                    {
                        case BookHighlightStatus.Positive:
                            valueLabel.BackColor = Color.FromArgb(0, 192, 0);
                            break;
                        case BookHighlightStatus.Negative:
                            valueLabel.BackColor = Color.FromArgb(192, 0, 0);
                            break;
                        default:
                            valueLabel.BackColor = panelEx1.Style.BackColor1.Color;
                            break;
                    }
                }

                valueLabel.Text = label;

                //
                // Adjust font
                //

                if (label.Length <= 10)
                {
                    valueLabel.Font = CtlBaseBook.m_defaultLabelFont;
                }
                else
                {
                    float fontSize = CtlBaseBook.m_defaultLabelFont.Size;

                    // The font shrinks in half-point steps until the measured width is under the
                    // label's client width or the size drops below 5; starting from 5.0 with no
                    // fit, the loop stops at 4.5 and that size is used.
                    while (true)
                    {
                        Font font = new Font(label, fontSize, FontStyle.Regular);

                        try
                        {
                            var size = TextRenderer.MeasureText(label, font);

                            if (size.Width < valueLabel.ClientSize.Width)
                            {
                                break;
                            }
                            else
                            {
                                // Shrink font
                                fontSize -= 0.5f;

                                if (fontSize < 5)
                                {
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            if (font != null)
                            {
                                // Each trial font is disposed in finally because a new one is
                                // created on every pass.
                                font.Dispose();
                            }
                        }
                    }

                    // If the text fit at the default size, the shared default font is reused
                    // instead of allocating a new Font.
                    if (System.Math.Abs(fontSize - CtlBaseBook.m_defaultLabelFont.Size) < float.Epsilon)
                    {
                        valueLabel.Font = CtlBaseBook.m_defaultLabelFont;
                    }
                    else
                    {
                        valueLabel.Font = new Font("Verdana", fontSize, FontStyle.Regular);
                    }
                }
            }
            finally
            {
                valueLabel.ResumeLayout();
            }
        }
    }
}
