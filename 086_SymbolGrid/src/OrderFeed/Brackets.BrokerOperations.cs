/*
 * Turns the panel's inputs into a broker order request and keeps the account list and bracket
 * labels in step with the other selections. LoadPositions refills the account combo from the
 * broker for the deposit chosen in TypeCombo. UpdateBracketLabels relabels the two bracket inputs
 * and zeroes them. SubmitOrder reads price, quantity, side and bracket values, and rejects
 * inconsistent bracket prices through ShowBracketsError. It then asks the broker for a default
 * order, attaches the brackets, account, deposit and order type, and passes the request to the
 * base class.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using DataFeed;

namespace OrderFeed
{
    internal sealed partial class OrderEntryPanel
    {
        /// <summary>
        /// Rebuilds the account list for the deposit text currently shown in TypeCombo and selects
        /// the first account, if any. When the broker returns no accounts, the combo stays empty
        /// and unselected.
        /// </summary>
        private void LoadPositions(object sender, EventArgs e)
        {
            var deposit = m_Controls.TypeCombo.Text;

            cbAccount.Items.Clear();

            foreach(var account in m_Broker.GetAccounts(deposit))
                cbAccount.Items.Add(account);

            if(cbAccount.Items.Count > 0)
                cbAccount.SelectedIndex = 0;
        }

        /// <summary>
        /// Bracket mode index 0 is Amount, because the constructor adds Amount before Prices. In
        /// Amount mode the labels take the selection's currency through the format strings, and in
        /// Prices mode they show plain price captions.
        /// </summary>
        private void UpdateBracketLabels(object sender, EventArgs e)
        {
            if(cbBracketMode.SelectedIndex != 0)
            {
                m_Controls.PriceLabel.Text = Obbeno.Resources.Obbeno.StopLossPriceText;
                m_Controls.ValueLabel.Text = Obbeno.Resources.Obbeno.TakeProfitPriceText;
            }
            else
            {
                var currency = "";

                if(m_Selection != null)
                    currency = m_Selection.Currency;

                // Gives the format call a non-null argument when there is no selection or it has
                // no currency.
                if(string.IsNullOrEmpty(currency))
                    currency = "";

                m_Controls.PriceLabel.Text = string.Format(Obbeno.Resources.Obbeno.StopLossAmountFormat, currency);
                m_Controls.ValueLabel.Text = string.Format(Obbeno.Resources.Obbeno.TakeProfitAmountFormat, currency);
            }

            // Values typed for the old mode would mean something else in the new one, so both
            // bracket inputs are cleared on every mode change.
            m_StopPrice.Value = 0d;
            m_TakeProfitPrice.Value = 0d;
        }

        private void SubmitOrder(object sender, EventArgs e)
        {
            // Submission is refused, and the exchange combo focused, unless an OrderType is
            // selected there.
            if(!(m_Controls.ExchangeCombo.SelectedItem is OrderType))
            {
                m_Controls.ExchangeCombo.Focus();
                return;
            }

            m_Price = uDoubleInputPrice.Value;
            m_Quantity = m_Controls.QuantityInput.Value;

            var mode       = BracketMode.None;
            var stopLoss   = 0d;
            var takeProfit = 0d;

            // Brackets are applied only while the templates panel is expanded. Otherwise the mode
            // stays None and both values stay 0.
            if(exbTemplates.Expanded)
            {
                mode       = cbBracketMode.SelectedIndex == 0 ? BracketMode.Amount : BracketMode.Prices;
                stopLoss   = BracketStopLossPriceAmount;
                takeProfit = BracketTakeProfitPriceAmount;
            }

            var side  = m_Controls.Side;
            var isBuy = side == Side.Buy || side == Side.BuyToCover || side == Side.BuyToOpen;

            if(mode == BracketMode.Prices)
            {
                // Equal stop and target are rejected, and this includes both being left at 0,
                // which UpdateBracketLabels sets on every mode change.
                if(Math.Abs(stopLoss - takeProfit) < double.Epsilon)
                {
                    ShowBracketsError(m_StopPrice);
                    return;
                }

                // For a buy, the stop must sit below the order price and the target above it. With
                // a price of 100, a stop of 95 and a target of 110 pass, while a stop of 100
                // fails.
                if(isBuy)
                {
                    if(stopLoss >= m_Price)
                    {
                        ShowBracketsError(m_StopPrice);
                        return;
                    }

                    if(takeProfit <= m_Price)
                    {
                        ShowBracketsError(m_TakeProfitPrice);
                        return;
                    }
                }
                else
                {
                    // For a sell the rule is mirrored: the stop must be above the order price and
                    // the target below it.
                    if(stopLoss <= m_Price)
                    {
                        ShowBracketsError(m_StopPrice);
                        return;
                    }

                    if(takeProfit >= m_Price)
                    {
                        ShowBracketsError(m_TakeProfitPrice);
                        return;
                    }
                }
            }

            // The sign carries the direction, so selling 5 gives -5 to GetDefaultOrder.
            double quantity = isBuy ? m_Controls.QuantityInput.Value : -m_Controls.QuantityInput.Value;
            var orderType = (OrderType)m_Controls.ExchangeCombo.SelectedItem;

            var last = TickCache.TryGetLast(m_Selection);

            var defaultOrder =
                       m_Broker.GetDefaultOrder(m_Selection,
                                                quantity,
                                                uDoubleInputPrice.Value,
                                                last,
                                                orderType);

            // If the broker does not return an OrderRequest, nothing is submitted and the user
            // gets no message.
            if(defaultOrder is not DataFeed.OrderRequest orderRequest)
                return;

            orderRequest.Brackets = new OrderBracketsInfo
                                    {
                                        Mode       = mode,
                                        StopLoss   = stopLoss,
                                        TakeProfit = takeProfit
                                    };

            // The broker-specific fields are copied from the controls after the default order is
            // built, so they override whatever GetDefaultOrder set.
            orderRequest.BrokerParameters.Account                   = cbAccount.Text;
            orderRequest.BrokerParameters.Deposit                   = m_Controls.TypeCombo.Text;
            orderRequest.BrokerParameters.OrderTypeIndex            = cbOrderType.SelectedIndex;

            base.SubmitOrder(orderRequest);
        }

        /// <summary>
        /// Focuses the offending input before the modal error box, so the cursor is in the field to
        /// correct once the box is dismissed.
        /// </summary>
        private void ShowBracketsError(Control input)
        {
            input.Focus();
            MessageBoxEx.Show(Obbeno.Resources.Obbeno.InvalidBracketsMessage,
                              Obbeno.Resources.Obbeno.InvalidBracketsTitle,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Error);
        }

        private void CancelOrder(object sender, EventArgs e) => base.CancelOrder();
    }
}
