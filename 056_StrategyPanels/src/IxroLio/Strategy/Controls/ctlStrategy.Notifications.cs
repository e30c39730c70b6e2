/*
 * Turns strategy, underlying and trade events into user-facing popups, schedules refreshes and
 * toggles tab state on the owning portfolio form. Each notification method returns early if the
 * control is disposed, and when called off the GUI thread hands a state object to a synchronous
 * Invoke and returns. Refresh requests go through refreshTimer: each request rearms it as a 250 ms
 * one-shot, so a burst of requests collapses into one. When the refresh fires, it disarms the
 * timer and posts a window message to the control's handle.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using beeUI;
using IxroLio.Strategy.Forms.Basket;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.UI;
using StrategyPanels;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy : AbstractPartControl
    {
        private void NotifyUnderlyingAlert(object sender, Underlying underlying, double bidPrice, double askPrice)
        {
            // The state is captured before the try block so the Invoke branch can hand all
            // arguments to the GUI thread in one object.
            var state = new UnderlyingAlertState
            {
                owner = this,
                priceSource = sender,
                underlying = underlying,
                bidPrice = bidPrice,
                askPrice = askPrice
            };

            try
            {
                if (IsDisposed || Disposing)
                    return;

                // Control.Invoke blocks this thread until the delegate finishes on the GUI thread;
                // nothing below runs on the calling thread.
                if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
                {
                    Invoke(new MethodInvoker(state.InvokeRefresh));
                    return;
                }

                if (strategy == null)
                    return;

                string title = StrategySettingsPanel.GetFileNameOnly(strategy.Name, 539, 607);

                // A monetary exchange setting overrides the strategy's own currency symbol; this
                // value is used both for the ask price and for the popup's totals.
                string strategyCurrency = strategy.CurrencySymbol;
                if (strategy.MonetaryExchangeInfo != null)
                    strategyCurrency = strategy.MonetaryExchangeInfo.CurrencySymbol;

                // Ask prices use the underlying's currency when one is given, otherwise the
                // strategy currency.
                string priceCurrency = strategyCurrency;
                var message = new StringBuilder();
                message.Append(PriceFilterDialog.DecodeString(null, 652988066, 7, 3));

                if (underlying != null)
                {
                    message.Append(IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735346, 1L, 11, 5)).Append(underlying.Name);
                    priceCurrency = underlying.CurrencySymbol;
                }

                message.Append(StrategySettingsPanel.DecodeString(1232473331, 0, typeof(StrategyPanel.FutureSelectionState), null))
                       .Append(bidPrice.ToString(PriceFilterDialog.DecodeString(null, 652988080, 0, 1), IxroLio.Strategy.Resources.ctlStrategy.GetCultureFromKey('Ů', 'ě')))
                       .Append(PriceFilterDialog.DecodeString(null, 652988032, 5, 5));
                message.Append(ctlStrategySettingsPriceFilters.FormatCurrency(askPrice, priceCurrency, 1016, 'ϟ'));

                // Finds the first portfolio that holds this exact strategy instance, compared by
                // reference rather than by name; if none matches, the popup gets an empty
                // portfolio name.
                string portfolioName = string.Empty;
                foreach (PortfolioData portfolio in PortfolioData.instances)
                {
                    if (portfolio == null || portfolio.Strategies == null)
                        continue;

                    foreach (KeyValuePair<string, StrategyContext> entry in portfolio.Strategies)
                    {
                        if (entry.Value == null)
                            continue;

                        if (object.ReferenceEquals(entry.Value, strategy))
                        {
                            portfolioName = portfolio.Name;
                            break;
                        }
                    }

                    // Stops the outer loop once a match is found, since the inner break only
                    // leaves the strategy loop.
                    if (!string.IsNullOrEmpty(portfolioName))
                        break;
                }

                IxroLio.Workflow.Core.Forms.frmQuickAlertNotification.ShowNotification(portfolioName, title, message.ToString(), strategy.AtNow, strategy.MaxRisk, strategy.MaxProfit, strategy.AtNowPercent, strategyCurrency, null);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void NotifyTradeOrder(Security security, Trade trade)
        {
            var state = new TradeNotificationState
            {
                owner = this,
                security = security,
                trade = trade
            };

            try
            {
                if (IsDisposed || Disposing)
                    return;

                if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
                {
                    Invoke(new MethodInvoker(state.RemoveTrade));
                    return;
                }

                if (!isInitialized2)
                    return;

                if (trade == null)
                    return;

                // Trades filled in the real market that carry an order id produce no popup.
                if (trade.CompletionReason == OrderCompletionReason.REAL_MARKET && trade.DataFeedOrderID != Guid.Empty)
                    return;

                // A notification form that is already open is reused for each later trade, so at
                // most one exists per portfolio form.
                if (portfolioForm.OrderNotificationForm != null)
                {
                    portfolioForm.OrderNotificationForm.SetNotification(security, trade);
                    return;
                }

                // Only the first trade that opens a new form is filtered by order id; trades sent
                // to an existing form skip this check.
                if (!frmFullAutoOrderNotification.ShouldNotifyOrder(trade.DataFeedOrderID))
                    return;

                portfolioForm.OrderNotificationForm = new frmFullAutoOrderNotification();
                // The closing handler lives on the state object, which keeps it alive with the
                // form.
                portfolioForm.OrderNotificationForm.FormClosing += state.OnFormClosing;
                portfolioForm.OrderNotificationForm.SetNotification(security, trade);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Empty handler that accepts an event and does nothing.
        /// </summary>
        private void IgnoreEvent(object sender, EventArgs e)
        {
        }

        private void OnUnderlyingChanged(object sender, Underlying underlying)
        {
            // An underlying change takes the same debounced refresh path as a poll tick.
            OnPollTimerElapsed(sender, EventArgs.Empty);
        }

        private void OnPollTimerElapsed(object sender, EventArgs e)
        {
            // Copying the field first means a concurrent clear of refreshTimer cannot cause a null
            // dereference between the check and the call.
            System.Threading.Timer timer = refreshTimer;
            if (timer == null)
                return;

            // A due time of 250 ms with an infinite period makes the timer fire once; calling
            // again before it fires pushes the deadline back.
            timer.Change(250, Timeout.Infinite);
        }

        private void PostRefreshMessage(object stateInfo)
        {
            System.Threading.Timer timer = refreshTimer;
            // Disarming the timer first means a new request arriving during the refresh rearms it
            // instead of being lost.
            if (timer != null)
                timer.Change(Timeout.Infinite, Timeout.Infinite);

            // PostMessage queues the message and returns without waiting, so this method never
            // blocks on the GUI thread.
            UIExtensions.PostMessage(HWND, 1034u, IntPtr.Zero, IntPtr.Zero);
        }

        private void UpdateWarningVisibility()
        {
            var underlying = strategy.MainUnderlying;
            if (underlying == null)
                return;

            // The null-conditional keeps an underlying with no data feed from throwing during the
            // comparison.
            bool isMatch = underlying.DataFeed?.DataFeedName == ctlStrategySettingsCurrencySimple.DecodeString(3, 'g', 9664209);
            portfolioForm.SummaryTab.Visible = !isMatch;
        }

        private void SuspendOnStrategyTabSelected(object sender, EventArgs e)
        {
            // Switching to the chain tab leaves the strategy running; any other tab suspends it.
            if (portfolioForm.MainTabControl.SelectedTab == chainTab)
                return;

            // Senders that are not a StrategyContext are ignored.
            if (sender is StrategyContext context)
                context.Suspended = true;
        }

        private void SuspendOnPanelTabSelected(object sender, EventArgs e)
        {
            if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ExtraTab)
                return;

            var context = sender as StrategyContext;
            if (context != null)
                context.Suspended = true;
        }

        private void RaiseChanged(object sender, EventArgs e)
        {
            // Reading the field into a local avoids a race with a concurrent unsubscribe between
            // the null check and the call.
            EventHandler handler = changedHandler;
            if (handler == null)
                return;

            // Subscribers receive this control as sender, not the original sender.
            handler(this, EventArgs.Empty);
        }
    }
}
