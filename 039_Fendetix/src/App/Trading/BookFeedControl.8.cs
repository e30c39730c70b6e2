/*
 * Refreshes the trading book's position, profit-and-loss, order-preview and pending-amount labels,
 * and picks buy and sell button styles. RefreshPositionLabels calls RefreshPriceLabel first, so
 * the amount label is updated even when no data feed is attached. It then chooses a valuation
 * price from the configured ProfitLossPrice mode, with fallbacks, before asking the shared
 * position for its profit or loss. UpdateOrderPreview builds a default order from the selected
 * order type to show its amount. UpdateButtonStyles compares the position quantity with LastPrice3
 * to decide which side's button is enabled.
 */
using System;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace App.Trading
{
    internal sealed partial class BookFeedControl : CtlBaseBook
    {
        private void RefreshPositionLabels()
        {
            RefreshPriceLabel();
            // Everything after this needs quotes, so without a feed only the amount label has been
            // refreshed.
            if (Datafeed == null)
                return;

            // The last price is the default valuation price; each mode below replaces it only with
            // a quote above double.Epsilon.
            double price = LastPrice.Value;
            double profitLoss = double.NaN;
            // This shared snapshot is reused by the Close mode and the profit-and-loss call
            // further down.
            OpenPosition position = SharedPosition.Value;

            if (position != null)
            {
                double value = position.Quantity;
                // Math.Sign yields -1, 0 or 1, so a short of -5 maps to status -1 and a flat
                // position to 0.
                BookHighlightStatus status = (BookHighlightStatus)Math.Sign(value);
                if (SymbolSelection != null && SymbolSelection.UseAmountAsQuantity)
                    value *= position.AveragePrice;
                ApplyLabelStyle(CellFormatter, value, false, status, false, false);
                StyleLevelLabel(TitleLabel, position.AveragePrice, false, BookHighlightStatus.None, false, true);
                // Tag keeps the displayed value, or null when there is no position.
                CellFormatter.Tag = value;
            }
            else
            {
                ApplyLabelStyle(CellFormatter, 0d, false, BookHighlightStatus.None, false, false);
                StyleLevelLabel(TitleLabel, 0d, false, BookHighlightStatus.None, false, true);
                // With no position the profit or loss is zero, so it is never left as NaN.
                profitLoss = 0d;
                CellFormatter.Tag = null;
            }

            switch (ProfitLossPrice)
            {
                case ProfitLossPrice.Ask:
                {
                    double ask = AskPrice.Value;
                    if (ask > double.Epsilon)
                        price = ask;
                    break;
                }
                case ProfitLossPrice.Bid:
                {
                    double bid = BestBid.Value;
                    if (bid > double.Epsilon)
                        price = bid;
                    break;
                }
                case ProfitLossPrice.Mid:
                {
                    double ask = AskPrice.Value;
                    double bid = BestBid.Value;
                    // With bid 99 and ask 101 the mid is 100; if one side is missing, the other
                    // side is used alone.
                    if (ask > double.Epsilon && bid > double.Epsilon)
                        price = (ask + bid) / 2d;
                    else if (ask > double.Epsilon)
                        price = ask;
                    else if (bid > double.Epsilon)
                        price = bid;
                    break;
                }
                case ProfitLossPrice.Last:
                    // Last keeps the initial last-price value.
                    break;
                case ProfitLossPrice.Close:
                {
                    // A long position is valued at the bid and a short one at the ask, and only
                    // when that side has a quote. A flat or missing position keeps the last price.
                    if (position != null && position.Quantity != 0d)
                    {
                        double ask = AskPrice.Value;
                        double bid = BestBid.Value;
                        if (position.Quantity > 0d && bid > double.Epsilon)
                            price = bid;
                        if (position.Quantity < 0d && ask > double.Epsilon)
                            price = ask;
                    }
                    break;
                }
            }

            // If the chosen price is NaN, zero or negative, the fallback order is last, then mid,
            // then ask, then bid. In the final branch the bid is taken unchecked, so it can still
            // be zero or NaN.
            if (double.IsNaN(price) || price < double.Epsilon)
            {
                double last = LastPrice.Value;
                if (last > double.Epsilon)
                {
                    price = last;
                }
                else
                {
                    double ask = AskPrice.Value;
                    double bid = BestBid.Value;
                    if (ask > double.Epsilon && bid > double.Epsilon)
                        price = (bid + ask) / 2d;
                    else if (ask > double.Epsilon)
                        price = ask;
                    else
                        price = bid;
                }
            }

            // NaN is reduced to zero before it reaches GetProfitLoss.
            if (double.IsNaN(price))
                price = 0d;

            if (position != null)
                profitLoss = position.GetProfitLoss(SymbolSelection, price);

            // The status comes from the unconverted profit or loss, so the colour keeps its sign
            // even after ConvertDisplayValue.
            BookHighlightStatus profitStatus = (BookHighlightStatus)Math.Sign(profitLoss);
            // When the options checkbox is checked, the value is converted and styled by
            // StyleLabel instead of ApplyLabelStyle.
            if (OptionsPanel.enableCheckBox.Checked)
            {
                profitLoss = ConvertDisplayValue(profitLoss);
                StyleLabel(TimeLabel, profitLoss, profitStatus, true);
                return;
            }

            ApplyLabelStyle(TimeLabel, profitLoss, true, profitStatus, true, false);
        }

        private void UpdateOrderPreview()
        {
            IDataFeed dataFeed = Datafeed as IDataFeed;
            if (dataFeed == null)
                return;
            if (OrderTypeCombo.SelectedItem == null)
                return;

            double amount = 0d;
            double quantity = GetOrderQuantity();
            OrderType orderType = (OrderType)OrderTypeCombo.SelectedItem;

            // A market order needs no reference price, so its amount comes directly from the
            // feed's default market order.
            if (orderType == OrderType.Market)
            {
                OrderRequest marketOrder = dataFeed.GetDefaultMarketOrder(SymbolSelection, quantity) as OrderRequest;
                if (marketOrder == null)
                    return;
                amount = marketOrder.GetDisplayOrderAmount(0d, 0d);
            }
            else
            {
                double stopPrice = GetStopPrice();
                double bid = BestBid.Value;
                double ask = AskPrice.Value;
                double last = LastPrice.Value;
                double price;

                // The reference price is the mid when bid and ask are both valid, else the bid,
                // else the last price, else the ask.
                if (EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(bid, 681, 681)
                    && EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(ask, 633, 633))
                    price = (bid + ask) * 0.5;
                else if (EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(bid, 369, 369))
                    price = bid;
                else if (EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(last, 499, 499))
                    price = last;
                else
                    price = ask;

                // If even the chosen price fails the check, the preview label is left as it was.
                if (!EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(price, 485, 485))
                    return;

                OrderRequest order = dataFeed.GetDefaultOrder(SymbolSelection, quantity, stopPrice, price, orderType) as OrderRequest;
                if (order == null)
                    return;
                amount = order.GetDisplayOrderAmount(0d, 0d);
            }

            // The same display conversion switch as the profit-and-loss label applies here.
            if (OptionsPanel.enableCheckBox.Checked)
            {
                amount = ConvertDisplayValue(amount);
                StyleLabel(HintLabel, amount, BookHighlightStatus.None, false);
                return;
            }

            ApplyLabelStyle(HintLabel, amount, true, BookHighlightStatus.None, false, false);
        }

        private void UpdateButtonStyles()
        {
            if (IsDisposed || Disposing)
                return;

            // Off the UI thread, only a message is posted to the window handle and no style is
            // changed here.
            if (InvokeRequired)
            {
                Converter.PostMessage(WindowHandle, 1035u, IntPtr.Zero, IntPtr.Zero, 576, 626);
                return;
            }

            // Without a LastPrice3 value, both buttons go back to their reset styles.
            if (!LastPrice3.HasValue)
            {
                ResetButtonStyles();
                return;
            }

            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            // A luminance code above 127 selects the Light style variants and anything else the
            // Dark ones.
            int luminance = FendetixOrderRequest.GetLuminanceCode(parameters.CanvasColor, 653, 659);

            OpenPosition position = SharedPosition.Value;
            double quantity = position != null ? position.Quantity : 0d;
            double target = LastPrice3.GetValueOrDefault();

            // Equal quantity and target disable both buttons. With quantity 3 and target 5, the
            // target is higher, so only Sell is enabled.
            if (Math.Abs(quantity - target) < double.Epsilon)
            {
                BuyButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled : beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled;
                SellButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightDisabled : beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled;
            }
            else if (target > quantity)
            {
                BuyButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled : beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled;
                SellButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightNormal : beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkNormal;
            }
            else if (target < quantity)
            {
                BuyButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightNormal : beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal;
                SellButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightDisabled : beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled;
            }
            else
            {
                // Reached only when a NaN makes every comparison false; both buttons are then
                // disabled.
                BuyButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled : beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled;
                SellButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightDisabled : beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled;
            }

            // Styles are only assigned above and are applied to the buttons in this single call.
            ApplyButtonStyles();
        }

        protected void RefreshPriceLabel()
        {
            double amount = EmbeddedAssemblyResolver.ResourceAssemblyLoader.GetPendingQuantity(SymbolSelection, 946, 'Ι');
            // The sign of the pending amount gives the highlight status: negative, zero or
            // positive.
            BookHighlightStatus status = (BookHighlightStatus)Math.Sign(amount);
            ApplyLabelStyle(AmountLabel, amount, false, status, false, false);
        }
    }
}
