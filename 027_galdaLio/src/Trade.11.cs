/*
 * Trade methods for placing orders and cancelling pending orders through the security's data feed,
 * converting and formatting money amounts, and raising a change event. PlaceOrder2 and
 * CancelPendingOrders both reach the feed through SecurityRef.DataFeed and report failures in a
 * task-error dialog. GetExchangeFactor picks the rate that ConvertToBaseCurrency multiplies by.
 * The OnChanged accessors and RaiseChanged share the changeHandlers field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using calneVo;
using zalneBex;
using DataFeed;

namespace galdaLio
{
    public partial class Trade : IDisposable
    {
        private bool PlaceOrder2(object sender, OrderRequest request, double addTotalCommission = 0.0)
        {
            // Both a null SecurityRef and a feed that does not implement IDataFeed leave dataFeed
            // null, so no order is sent and the method returns false.
            IDataFeed dataFeed = (IDataFeed)SecurityRef?.DataFeed;

            if (dataFeed == null)
                return false;

            string error = String.Empty;

            // The request carries the security in its Tag so the feed can link the order back to
            // it.
            if (SecurityRef != null)
                request.Tag = SecurityRef;

            // On success the feed writes the order's id into the CorrelationId field. On failure
            // its error text is logged and also shown to the user, and the method returns false.
            if (dataFeed.PlaceOrder(request, out CorrelationId, out error) == false)
            {
                FXOptionEuropeanCallBarrierDoubleOut.LogError<Logger, string, object>(OptionBinomialAmericanCall.GetIcebergLogger('ĭ', 'ē'),
                             galdaLio.Resources.TradeTooltip.DecodeString(null, 1573706561, 4), error, 'ê', 199);
                beeDialogs.ShowTaskError(galdaLio.Resources.Trade.PlaceOrderErrorTitle(), String.Format(galdaLio.Resources.Trade.PlaceOrderErrorFormat(), error), true, null);
                return false;
            }

            return true;
        }

        //cancella tutti gli ordini
        private void CancelPendingOrders(object sender, bool byUser)
        {
            // Each missing piece (security, its trades, its DOM form or its feed) ends the method
            // quietly before any dialog is shown or any order is touched.
            if (this.SecurityRef == null)
                return;

            if (this.SecurityRef.Trades == null)
                return;

            if (this.SecurityRef.DomForm == null)
                return;

            IDataFeed dataFeed = (IDataFeed)this.SecurityRef.DataFeed;

            if (dataFeed == null)
                return;

            string name = this.SecurityRef.Name;

            // The confirmation dialog appears only for user-triggered cancels, and any result
            // other than 100 aborts. Calls with byUser false cancel without asking.
            if (byUser == true &&
                WarrantPut.ShowDialog<string, string, string, string, string, IWin32Window>(
                    galdaLio.Resources.Trade.CancelOrdersTitle(),
                    String.Format(galdaLio.Resources.Trade.CancelOrdersQuestionFormat(), name),
                    new string[] { String.Format(galdaLio.Resources.Trade.CancelOrdersConfirmFormat(), name), galdaLio.Resources.Trade.CancelOrdersKeepText() },
                    galdaLio.Resources.Trade.DecodeString('ϋ', 'Θ'),
                    EquityChartTemplate.ResolveText(0, null, 129501549, 13),
                    EquityChartTemplate.ResolveText(8, null, 129501541, 3),
                    false,
                    EquityChartTemplate.ResolveText(0, null, 129501549, 2),
                    561, 543) != 100)
                return;

            var localPending = DataFeed.DataManager.GetPendingOrders(SecurityRef.Symbol);
            var result = new List<string>();

            // A failed cancel does not stop the loop. Each failure adds one message with the order
            // id, plus the feed's error text when it has one.
            foreach (var orderID in localPending)
            {
                string error = String.Empty;

                if (dataFeed.CancelOrder(orderID, out error) == true)
                    continue;

                var cancelled = String.Format(galdaLio.Resources.Trade.OrderNotCancelledFormat(), orderID);

                if (!String.IsNullOrEmpty(error))
                    cancelled = String.Concat(cancelled, WarrantCall.DecodeString(638905308, 0, null), error);

                result.Add(cancelled);
            }

            // Local cleanup, trade recalculation and the DOM quantity update run even when some
            // cancels failed, so the DOM shows the quantity recomputed after Cancel.
            Cancel();
            this.SecurityRef.Trades.ReCalculate();
            App.Trading.RateParameters.UpdateDomQuantity<FrmBaseDOM>(this.SecurityRef.DomForm, this.SecurityRef.Trades.Quantity, 702, 652);

            string resultText = string.Empty;

            // The failure messages are joined into one dialog, and no dialog appears when every
            // cancel succeeded or there were no pending orders.
            if (result.Count > 0)
            {
                resultText = result.StringListJoin(SerializationSupport.DecodeString('0', 0, 809582003));
                resultText = String.Format(galdaLio.Resources.Trade.CancelOrdersFailedFormat(), name, resultText);

                beeDialogs.ShowTaskError(galdaLio.Resources.Trade.CancelOrdersFailedTitle(), resultText, true, null);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void DOMClosing(FrmBaseDOM dom)
        {
            // The flag is set before HandleFormClosing runs, so that code already sees the DOM as
            // closed.
            this.DomClosed = true;
            HandleFormClosing(dom, null);
        }

        private double GetExchangeFactor()
        {
            // The filled rate wins when it passes IsValidPriceRange. Otherwise the strategy's
            // current rate is used if an exchange mode is set. If neither rate passes, the factor
            // is 1.
            double rate = FilledExchangeRate;

            if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(rate, 97, 71))
                return rate;

            if ((Strategy != null) && (Strategy.MonetaryExchangeInfo != null) && (Strategy.MonetaryExchangeInfo.ExchangeMode != default))
                rate = Strategy.MonetaryExchangeInfo.CurrentExchangeRate;

            return FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(rate, 699, 669) ? rate : 1d;
        }

        /// <summary>
        /// For example, with no valid filled rate and no strategy, the factor is 1, so 250 converts
        /// to 250.
        /// </summary>
        internal double ConvertToBaseCurrency(double input) =>
            input * GetExchangeFactor();

        /// <summary>
        /// Uses the strategy's exchange-info currency formatting when it is available, and
        /// otherwise the generic formatter with this trade's CurrencySymbol.
        /// </summary>
        private string FormatAmount(double a_value) =>
            (((SecurityRef == null) || SecurityRef.Strategy == null || SecurityRef.Strategy.MonetaryExchangeInfo == null) ? PortfolioSimulationParameters.FormatAmount<string>(a_value, CurrencySymbol, 'ǐ', 490) : SecurityRef.Strategy.MonetaryExchangeInfo.GetCurrencyString(a_value, CurrencySymbol));

        /// <summary>
        /// The listed money properties report the strategy's exchange currency symbol when exchange
        /// info exists. Every other property keeps the trade's own CurrencySymbol.
        /// </summary>
        public string GetPropertyCurrencySymbol(Properties property) =>
            property switch
            {
                Properties.FilledPremium or Properties.FilledUnderlyingPrice or Properties.Realized or Properties.Unrealized or Properties.TotalPerformance or Properties.RealizedFees or Properties.FilledCommission or Properties.FilledRebate or Properties.NotionalExposure or Properties.BondAccruedRateo => ((SecurityRef == null || SecurityRef.Strategy == null || SecurityRef.Strategy.MonetaryExchangeInfo == null) ? CurrencySymbol : SecurityRef.Strategy.MonetaryExchangeInfo.CurrencySymbol),
                _ => CurrencySymbol,
            };

        /// <summary>
        /// Raises the OnChanged event.
        /// </summary>
        internal void RaiseChanged()
        {
            // Handlers run only when IsClosed is true and the strategy exists with events enabled.
            if (IsClosed == false)
                return;

            if (Strategy == null || Strategy.EventsEnabled == false)
                return;

            // Copying the field to a local means a concurrent unsubscribe cannot null it between
            // the check and the call.
            EventHandler<EventArgs> handler = changeHandlers;

            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs> OnChanged
        {
            add
            {
                EventHandler<EventArgs> handler;
                EventHandler<EventArgs> originalValue;
                EventHandler<EventArgs> oldValue;

                // Lock-free subscribe: build the combined delegate and publish it with
                // CompareExchange. The loop retries whenever another thread changed changeHandlers
                // in between, so no subscription is lost.
                do
                {
                    oldValue = changeHandlers;
                    handler = oldValue as EventHandler<EventArgs>;
                    EventHandler<EventArgs> newValue = (EventHandler<EventArgs>)Delegate.Combine(handler, value);
                    originalValue = Interlocked.CompareExchange(ref changeHandlers, newValue as EventHandler<EventArgs>, oldValue as EventHandler<EventArgs>);
                } while (originalValue as EventHandler<EventArgs> != handler as EventHandler<EventArgs>);
            }

            remove
            {
                EventHandler<EventArgs> handler;
                EventHandler<EventArgs> originalValue;
                EventHandler<EventArgs> oldValue;

                // Same retry loop for unsubscribing. Delegate.Remove yields null once the last
                // handler is gone.
                do
                {
                    oldValue = changeHandlers;
                    handler = oldValue as EventHandler<EventArgs>;
                    EventHandler<EventArgs> newValue = (EventHandler<EventArgs>)Delegate.Remove(handler as EventHandler<EventArgs>, value as EventHandler<EventArgs>);
                    originalValue = Interlocked.CompareExchange(ref changeHandlers, newValue as EventHandler<EventArgs>, handler as EventHandler<EventArgs>);
                } while (originalValue as EventHandler<EventArgs> != handler as EventHandler<EventArgs>);
            }
        }
    }
}
