/*
 * Refreshes the trading form's labels and buttons from the open position, the current quotes and
 * the order entry fields. RefreshPositionDisplay first refreshes the pending-quantity label
 * through UpdateReferencePrice. If a data feed is present, it then shows the position quantity and
 * average price, picks a valuation price by the configured profit-loss price type and shows the
 * resulting profit or loss. RefreshOrderEntry asks the feed for a default order built from the
 * entered quantity and price and shows that order's display amount. Both methods show amounts
 * through currency conversion when the AmountOptions right check box is checked, and
 * UpdateButtonStyles enables the buy or sell style by comparing LastPrice2 with the position
 * quantity.
 */
using System;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace App.Trading
{
    sealed partial class ApiExplorerForm : CtlBaseBook
    {
        void RefreshPositionDisplay()
        {
            // The pending-quantity label is refreshed before the feed check, so it still updates
            // when no data feed is available.
            this.UpdateReferencePrice();
            if (ControlHelper.GetDataFeed<CtlBaseBook>(this, 'Ë', 154) == null)
                return;

            // DisplayedQuantity seeds the price; the switch below replaces it only when the chosen
            // quote is above double.Epsilon, so a missing quote keeps this seed.
            double price = this.DisplayedQuantity.Value;
            double profitLoss = double.NaN;

            OpenPosition position = this.OpenPosition.Value;
            if (position != null)
            {
                double quantity = position.Quantity;
                // The status is taken from the raw position quantity, before any scaling by
                // average price.
                BookHighlightStatus quantityStatus = (BookHighlightStatus)OrderAmountRequest.GetDecimalPrecision(quantity, 554, 591);
                if (SymbolSelection != null && SymbolSelection.UseAmountAsQuantity)
                {
                    // With amounts shown as quantity, the label shows quantity times average
                    // price, e.g. 3 at 50 shows 150, and that scaled value is also what goes into
                    // the Tag.
                    quantity *= position.AveragePrice;
                }
                this.ApplyLabelStyle(this.BidLabel, quantity, false, quantityStatus, false, false);
                this.ApplyStatusStyle(this.HeaderLabel, position.AveragePrice, false, default(BookHighlightStatus), false, true);
                this.BidLabel.Tag = quantity;
            }
            else
            {
                this.ApplyLabelStyle(this.BidLabel, 0d, false, default(BookHighlightStatus), false, false);
                this.ApplyStatusStyle(this.HeaderLabel, 0d, false, default(BookHighlightStatus), false, true);
                // With no position there is nothing to value, so profit or loss is forced to 0 and
                // its status below is 0 as well.
                profitLoss = 0d;
                this.BidLabel.Tag = null;
            }

            switch (StringResolver.GetProfitLossPriceType<CtlBaseBook>(this, 'ʆ', 674))
            {
                case ProfitLossPrice.BID:
                    {
                        double bid = this.BidPrice.Value;
                        if (bid > double.Epsilon)
                        {
                            price = bid;
                        }
                    }
                    break;
                case ProfitLossPrice.ASK:
                    {
                        double ask = this.AskPrice.Value;
                        if (ask > double.Epsilon)
                        {
                            price = ask;
                        }
                    }
                    break;
                // Uses the midpoint when both sides are quoted, e.g. ask 101 and bid 99 give 100;
                // otherwise it uses whichever single side is above epsilon.
                case ProfitLossPrice.MEDIAN:
                    {
                        double ask = this.AskPrice.Value;
                        double bid = this.BidPrice.Value;
                        if (ask > double.Epsilon)
                        {
                            if (bid > double.Epsilon)
                            {
                                price = (ask + bid) / 2d;
                            }
                            else
                            {
                                price = ask;
                            }
                        }
                        else if (bid > double.Epsilon)
                        {
                            price = bid;
                        }
                    }
                    break;
                // Values a long position at the bid and a short position at the ask, the side it
                // would close against; a flat or absent position leaves the seeded price
                // unchanged.
                case ProfitLossPrice.MARKET:
                    {
                        if (position != null && position.Quantity != 0d)
                        {
                            double ask = this.AskPrice.Value;
                            double bid = this.BidPrice.Value;
                            if (position.Quantity > 0d)
                            {
                                if (bid > double.Epsilon)
                                {
                                    price = bid;
                                }
                            }
                            else if (position.Quantity < 0d && ask > double.Epsilon)
                            {
                                price = ask;
                            }
                        }
                    }
                    break;
            }

            // Fallback for a price that is zero or negative: DisplayedQuantity, then the bid/ask
            // midpoint, then the ask, and finally the bid even if it is also empty. A NaN price
            // skips this chain entirely.
            if (!double.IsNaN(price) && price < double.Epsilon)
            {
                double last = this.DisplayedQuantity.Value;
                if (last > double.Epsilon)
                {
                    price = last;
                }
                else
                {
                    double ask = this.AskPrice.Value;
                    double bid = this.BidPrice.Value;
                    if (ask > double.Epsilon && bid > double.Epsilon)
                    {
                        price = (bid + ask) / 2d;
                    }
                    else if (ask > double.Epsilon)
                    {
                        price = ask;
                    }
                    else
                    {
                        price = bid;
                    }
                }
            }

            // A NaN that survived the switch and fallback becomes 0, so GetProfitLoss always
            // receives a number.
            if (double.IsNaN(price))
            {
                price = 0d;
            }

            if (position != null)
            {
                // The multiplier passed is point value times lot size, e.g. 10 × 100 gives 1000
                // per unit of price.
                profitLoss = position.GetProfitLoss(SymbolSelection.PointValue * SymbolSelection.LotSize, price);
            }

            // The highlight status is the sign of the profit or loss taken before currency
            // conversion, e.g. -12.7 gives Negative.
            BookHighlightStatus profitLossStatus = (BookHighlightStatus)Math.Sign(profitLoss);
            // Only one of the two paths formats ProfitLabel: either the converted value through
            // FormatLabel or the raw value through ApplyLabelStyle.
            if (this.AmountOptions.rightCheck.Checked)
            {
                profitLoss = this.ConvertToCurrency(profitLoss);
                this.FormatLabel(this.ProfitLabel, profitLoss, profitLossStatus, true);
                return;
            }
            this.ApplyLabelStyle(this.ProfitLabel, profitLoss, true, profitLossStatus, true, false);
        }


        void RefreshOrderEntry()
        {
            IDataFeed feed = ControlHelper.GetDataFeed<CtlBaseBook>(this, 'Ⱦ', 623);
            if (feed == null)
            {
                return;
            }
            // Without a selected order type there is nothing to cast to OrderType, so the amount
            // label is left as it was.
            if (this.OrderTypeCombo.SelectedItem == null)
            {
                return;
            }

            double amount = 0d;
            double quantity = this.GetEnteredQuantity();
            OrderType type = (OrderType)this.OrderTypeCombo.SelectedItem;

            // Market orders need no reference price; the feed builds them from symbol and quantity
            // alone.
            if (type == OrderType.MARKET)
            {
                OrderRequest marketOrder = feed.GetDefaultMarketOrder(SymbolSelection, quantity);
                if (marketOrder == null)
                {
                    return;
                }
                amount = marketOrder.GetDisplayOrderAmount(0d, 0d);
            }
            else
            {
                double orderPrice = this.GetEnteredPrice();
                double bid = this.BidPrice.Value;
                double ask = this.AskPrice.Value;
                double last = this.DisplayedQuantity.Value;
                double referencePrice = 0d;

                // Reference price order: bid/ask midpoint when both are valid, then the bid alone,
                // then DisplayedQuantity, and last the ask. For example, bid 10 and ask 12 give
                // 11, and bid 10 with an invalid ask gives 10.
                if (PortfolioBook.IsValidPriceValue(bid, 828, 864))
                {
                    if (PortfolioBook.IsValidPriceValue(ask, 257, 349))
                    {
                        referencePrice = (bid + ask) * 0.5;
                    }
                    else
                    {
                        referencePrice = bid;
                    }
                }
                else if (PortfolioBook.IsValidPriceValue(last, 779, 855))
                {
                    referencePrice = last;
                }
                else
                {
                    referencePrice = ask;
                }

                // If even the ask is invalid, the method returns without building an order, so
                // StatusLabel keeps its previous amount.
                if (!PortfolioBook.IsValidPriceValue(referencePrice, 929, 1021))
                {
                    return;
                }

                OrderRequest request = feed.GetDefaultOrder(SymbolSelection, quantity, orderPrice, referencePrice, type);
                if (request == null)
                {
                    return;
                }
                amount = request.GetDisplayOrderAmount(0d, 0d);
            }

            if (this.AmountOptions.rightCheck.Checked)
            {
                amount = this.ConvertToCurrency(amount);
                // The amount has no profit or loss sign, so both paths use the default highlight
                // status.
                this.FormatLabel(this.StatusLabel, amount, default(BookHighlightStatus), false);
                return;
            }
            this.ApplyLabelStyle(this.StatusLabel, amount, true, default(BookHighlightStatus), false, false);
        }

        void UpdateButtonStyles()
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (ControlHelper.CheckControlState<Control>(this, 655, '˽'))
            {
                return;
            }
            // WinForms controls must be touched on their own thread, so a call from another thread
            // only posts a window message to this form's handle and returns without changing any
            // style.
            if (this.InvokeRequired)
            {
                KeyValueGridControl.PostWindowMessage(this.WindowHandle, 1035u, IntPtr.Zero, IntPtr.Zero, 'ȏ', 'ȗ');
                return;
            }
            // Without a LastPrice2 value there is nothing to compare against, so the buttons are
            // reset instead of styled.
            if (!this.LastPrice2.HasValue)
            {
                this.ResetButtons();
                return;
            }

            MetroColorGeneratorParameters metroColorGeneratorParameters = ChartOrderPanel.GetMetroColorParameters(396, 427);
            // A canvas luminance above 127 selects the Light button variants and anything lower
            // selects the Dark ones.
            int luminance = Fendetix.Resources.Fendetix.GetLuminance(Fendetix.Resources.Fendetix.GetCanvasColor(ref metroColorGeneratorParameters, 'ō', 313), 614, 520);

            OpenPosition position = this.OpenPosition.Value;
            double quantity = position != null ? position.Quantity : 0d;
            double target = this.LastPrice2.GetValueOrDefault();
            // Differences smaller than double.Epsilon count as equal, which disables both buttons
            // in the final branch.
            bool unchanged = Math.Abs(quantity - target) < double.Epsilon;

            // A target above the position quantity enables buy and disables sell, e.g. quantity 2
            // and target 5; a target below it does the reverse.
            if (!unchanged && target > quantity)
            {
                this.ActionButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightNormal : beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal;
                this.ButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightDisabled : beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled;
            }
            else if (!unchanged && target < quantity)
            {
                this.ActionButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled : beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled;
                this.ButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightNormal : beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkNormal;
            }
            else
            {
                this.ActionButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled : beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled;
                this.ButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightDisabled : beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled;
            }

            // Both style properties are set before this call, so buy and sell are applied
            // together.
            this.ApplyButtonStyles();
        }


        protected void UpdateReferencePrice()
        {
            // The pending quantity is shown in AmountLabel, and the same value also supplies its
            // highlight status.
            double pendingQuantity = SymbolMapper2.GetPendingQuantity<SymbolSelection>(SymbolSelection, 846, 887);

            BookHighlightStatus status = (BookHighlightStatus)OrderAmountRequest.GetDecimalPrecision(pendingQuantity, 1017, 924);

            this.ApplyLabelStyle(this.AmountLabel, pendingQuantity, false, status, false, false);
        }
    }
}
