/*
 * Implements the event plumbing of the partial StrategyContext class: custom add and remove
 * accessors that attach handlers to backing delegate fields without locks, and Fire or Notify
 * methods that invoke those fields. Subscription uses a compare-and-swap retry loop, so threads
 * adding or removing handlers at the same time cannot lose each other's changes. Most Fire methods
 * return at once when EventsEnabled is false, so that one flag mutes them together.
 * FireOnCanExecuteManualOrders, FireOnDividendPayment and FireOnMessageNotification skip that
 * check, and the message notification is queued on calneVo.DelayedActions rather than raised
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using calneVo;
using elbeRen;
using galdaLio.Analysis;
using galdaLio.Calculators;
using DataFeed;
using System.Windows.Forms;
using beeSettings;
using renlaVel;
using veltaNix;
using beeUI;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Backed by canExecuteManualOrdersHandler, which FireOnCanExecuteManualOrders reads; the
        /// accessors below replace the field atomically instead of taking a lock.
        /// </summary>
        public event EventHandler OnCanExecuteManualOrdersOverride
        {
            add
            {
                // handler1 is the snapshot this attempt builds on, handler2 the value last seen in
                // the field, and handler3 the proposed new list.
                EventHandler handler1;
                EventHandler handler2 = this.canExecuteManualOrdersHandler;
                do
                {
                    handler1 = handler2;
                    // Delegate.Combine returns a new invocation list and leaves handler1
                    // untouched, so a failed swap discards only handler3. Combining onto a null
                    // field yields just value.
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler1, value);
                    // CompareExchange stores handler3 only if the field still equals handler1, and
                    // always returns what it found. If another thread subscribed between the read
                    // and this call, the returned list differs from handler1, so the loop repeats
                    // with that list and nobody's handler is dropped.
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.canExecuteManualOrdersHandler, handler3, handler1);
                }
                while (handler2 != handler1);
            }

            remove
            {
                EventHandler handler1;
                EventHandler handler2 = this.canExecuteManualOrdersHandler;
                do
                {
                    handler1 = handler2;
                    // Delegate.Remove drops the last occurrence of value; if value is not
                    // subscribed it returns the list unchanged, and removing the only handler
                    // gives null, which later Fire methods treat as no subscribers.
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler1, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.canExecuteManualOrdersHandler, handler3, handler1);
                }
                while (handler2 != handler1);
            }
        }

        /// <summary>
        /// Same retry pattern as above, over dividendPaymentDelegate, which FireOnDividendPayment
        /// invokes.
        /// </summary>
        public event OnDividendPaymentDelegate OnDividendPayment
        {
            add
            {
                OnDividendPaymentDelegate handler1;
                OnDividendPaymentDelegate handler2 = this.dividendPaymentDelegate;
                do
                {
                    handler1 = handler2;
                    OnDividendPaymentDelegate handler3 = (OnDividendPaymentDelegate)Delegate.Combine(handler1, value);
                    handler2 = Interlocked.CompareExchange<OnDividendPaymentDelegate>(ref this.dividendPaymentDelegate, handler3, handler1);
                }
                while (handler2 != handler1);
            }

            remove
            {
                OnDividendPaymentDelegate handler1;
                OnDividendPaymentDelegate handler2 = this.dividendPaymentDelegate;
                do
                {
                    handler1 = handler2;
                    OnDividendPaymentDelegate handler3 = (OnDividendPaymentDelegate)Delegate.Remove(handler1, value);
                    handler2 = Interlocked.CompareExchange<OnDividendPaymentDelegate>(ref this.dividendPaymentDelegate, handler3, handler1);
                }
                while (handler2 != handler1);
            }
        }

        /// <summary>
        /// Static event backed by a static field, so a handler added here is shared by every
        /// StrategyContext instance, not just the one it was added through.
        /// </summary>
        public static event OnMessageNotificationDelegate OnMessageNotification
        {
            add
            {
                OnMessageNotificationDelegate handler1;
                OnMessageNotificationDelegate handler2 = messageNotificationDelegate;
                do
                {
                    handler1 = handler2;
                    OnMessageNotificationDelegate handler3 = (OnMessageNotificationDelegate)Delegate.Combine(handler1, value);
                    handler2 = Interlocked.CompareExchange<OnMessageNotificationDelegate>(ref messageNotificationDelegate, handler3, handler1);
                }
                while (handler2 != handler1);
            }

            remove
            {
                OnMessageNotificationDelegate handler1;
                OnMessageNotificationDelegate handler2 = messageNotificationDelegate;
                do
                {
                    handler1 = handler2;
                    OnMessageNotificationDelegate handler3 = (OnMessageNotificationDelegate)Delegate.Remove(handler1, value);
                    handler2 = Interlocked.CompareExchange<OnMessageNotificationDelegate>(ref messageNotificationDelegate, handler3, handler1);
                }
                while (handler2 != handler1);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern over accountMismatchDelegate; no method below raises it.
        /// </summary>
        public event OnAccountMismatchDelegate OnAccountMismatch
        {
            add
            {
                OnAccountMismatchDelegate handler1;
                OnAccountMismatchDelegate handler2 = this.accountMismatchDelegate;
                do
                {
                    handler1 = handler2;
                    OnAccountMismatchDelegate handler3 = (OnAccountMismatchDelegate)Delegate.Combine(handler1, value);
                    handler2 = Interlocked.CompareExchange<OnAccountMismatchDelegate>(ref this.accountMismatchDelegate, handler3, handler1);
                }
                while (handler2 != handler1);
            }

            remove
            {
                OnAccountMismatchDelegate handler1;
                OnAccountMismatchDelegate handler2 = this.accountMismatchDelegate;
                do
                {
                    handler1 = handler2;
                    OnAccountMismatchDelegate handler3 = (OnAccountMismatchDelegate)Delegate.Remove(handler1, value);
                    handler2 = Interlocked.CompareExchange<OnAccountMismatchDelegate>(ref this.accountMismatchDelegate, handler3, handler1);
                }
                while (handler2 != handler1);
            }
        }

        /// <summary>
        /// Backed by openStrategySettingsHandler; the accessors follow the same retry loop.
        /// </summary>
        public event EventHandler OnOpenStrategySettings
        {
            add
            {
                EventHandler handler1;
                EventHandler handler2 = this.openStrategySettingsHandler;
                do
                {
                    handler1 = handler2;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler1, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.openStrategySettingsHandler, handler3, handler1);
                }
                while (handler2 != handler1);
            }

            remove
            {
                EventHandler handler1;
                EventHandler handler2 = this.openStrategySettingsHandler;
                do
                {
                    handler1 = handler2;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler1, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.openStrategySettingsHandler, handler3, handler1);
                }
                while (handler2 != handler1);
            }
        }

        /// <summary>
        /// The backing field is Changed2; the accessors read and swap that field.
        /// </summary>
        public event EventHandler OnDiscardingOldSnapshots
        {
            add
            {
                EventHandler handler1;
                EventHandler handler2 = this.Changed2;
                do
                {
                    handler1 = handler2;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler1, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.Changed2, handler3, handler1);
                }
                while (handler2 != handler1);
            }

            remove
            {
                EventHandler handler1;
                EventHandler handler2 = this.Changed2;
                do
                {
                    handler1 = handler2;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler1, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.Changed2, handler3, handler1);
                }
                while (handler2 != handler1);
            }
        }

        /// <summary>
        /// Static like OnMessageNotification, so one subscription receives the event from all
        /// instances that raise GammaScalpingTradeSuggested.
        /// </summary>
        public static event EventHandler<OnGammaScalpingSuggestedTradeEventArgs> OnGammaScalpingSuggestedTrade
        {
            add
            {
                EventHandler<OnGammaScalpingSuggestedTradeEventArgs> handler1;
                EventHandler<OnGammaScalpingSuggestedTradeEventArgs> handler2 = GammaScalpingTradeSuggested;
                do
                {
                    handler1 = handler2;
                    EventHandler<OnGammaScalpingSuggestedTradeEventArgs> handler3 = (EventHandler<OnGammaScalpingSuggestedTradeEventArgs>)Delegate.Combine(handler1, value);
                    handler2 = Interlocked.CompareExchange<EventHandler<OnGammaScalpingSuggestedTradeEventArgs>>(ref GammaScalpingTradeSuggested, handler3, handler1);
                }
                while (handler2 != handler1);
            }

            remove
            {
                EventHandler<OnGammaScalpingSuggestedTradeEventArgs> handler1;
                EventHandler<OnGammaScalpingSuggestedTradeEventArgs> handler2 = GammaScalpingTradeSuggested;
                do
                {
                    handler1 = handler2;
                    EventHandler<OnGammaScalpingSuggestedTradeEventArgs> handler3 = (EventHandler<OnGammaScalpingSuggestedTradeEventArgs>)Delegate.Remove(handler1, value);
                    handler2 = Interlocked.CompareExchange<EventHandler<OnGammaScalpingSuggestedTradeEventArgs>>(ref GammaScalpingTradeSuggested, handler3, handler1);
                }
                while (handler2 != handler1);
            }
        }

        /// <summary>
        /// Raises the handler stored in optionSetZeroHandler with the caller's sender and empty
        /// arguments.
        /// </summary>
        public void FireOnTradesColumnsChanged(object sender)
        {
            if (!EventsEnabled)
            {
                return;
            }
            // The null-conditional call reads the field once, so a handler removed by another
            // thread after the check cannot cause a null call.
            optionSetZeroHandler?.Invoke(sender, EventArgs.Empty);
        }

        public void FireOnPropertiesColumnsChanged(object sender)
        {
            if (!EventsEnabled)
            {
                return;
            }
            // This handler lives on the settings object rather than on this class, so it fires for
            // whoever subscribed through settings.ColumnSettingsChanged.
            settings.ColumnSettingsChanged?.Invoke(sender, EventArgs.Empty);
        }

        internal void FireOnSecurityChanged(object sender)
        {
            if (!EventsEnabled)
            {
                return;
            }
            // Invokes optionSetPricesHandler, the field of that name, not optionSetPricesHandler2
            // used by FireOnOptionSetPrices.
            optionSetPricesHandler?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Raises optionSetVolatilityHandler first, then, only when sender is a Security, tells
        /// every extension about the removal.
        /// </summary>
        internal void NotifySecurityRemoved(object sender)
        {
            if (!EventsEnabled)
            {
                return;
            }
            // Handlers run even when sender is not a Security; that type check only gates the
            // extension loop.
            optionSetVolatilityHandler?.Invoke(sender, EventArgs.Empty);
            var s = sender as Security;
            if (s == null)
            {
                return;
            }
            foreach (var h in this.extensions)
            {
                if (h == null) continue;
                // s is passed by ref, so an extension may replace it and each later extension
                // receives the replaced value; null entries in extensions are skipped.
                h.SecurityRemoved(ref s);
            }
        }

        internal void FireOnAddTrade(Security security, Trade trade)
        {
            if (!EventsEnabled)
            {
                return;
            }
            // The Security and Trade are passed straight through, so a null trade reaches
            // subscribers as null.
            addTradeHandler?.Invoke(security, trade);
        }

        public void FireOnRemoveTrade(Security security, Trade trade)
        {
            if (!EventsEnabled)
            {
                return;
            }
            removeTradeHandler?.Invoke(security, trade);
        }

        public void FireOnAddFullAutoTrade(Security security, Trade trade)
        {
            if (!EventsEnabled)
            {
                return;
            }
            addFullAutoTradeHandler?.Invoke(security, trade);
        }

        internal void FireOnMainUnderlyingChanged(Underlying main)
        {
            if (!EventsEnabled)
            {
                return;
            }
            // Passes this context as the sender together with the new main Underlying.
            mainUnderlyingChangedHandler?.Invoke(this, main);
        }

        /// <summary>
        /// Forwards the option series key, made of underlying identifier, series type, strike,
        /// expiry and trading class, to optionSetZeroHandler2.
        /// </summary>
        public void FireOnOptionSetZero(string underlyingIdentifier, DataFeed.OptionSeries type, double strike, DateTime expiry, string tradingClass)
        {
            if (!EventsEnabled)
            {
                return;
            }
            optionSetZeroHandler2?.Invoke(underlyingIdentifier, type, strike, expiry, tradingClass);
        }

        public void FireOnOptionSetPrices(string underlyingIdentifier, DataFeed.OptionSeries type, double strike, DateTime expiry, string tradingClass, double? bid, double? ask, double? last)
        {
            if (!EventsEnabled)
            {
                return;
            }
            // bid, ask and last are nullable, so subscribers must handle a side with no price;
            // nulls pass through unchanged.
            optionSetPricesHandler2?.Invoke(underlyingIdentifier, type, strike, expiry, tradingClass, bid, ask, last);
        }

        public void FireOnOptionSetVolatility(string underlyingIdentifier, DataFeed.OptionSeries type, double strike, DateTime expiry, string tradingClass, double volatility)
        {
            if (!EventsEnabled)
            {
                return;
            }
            // Same series key as FireOnOptionSetZero, plus the volatility value, handed to
            // optionSetVolatilityHandler2.
            optionSetVolatilityHandler2?.Invoke(underlyingIdentifier, type, strike, expiry, tradingClass, volatility);
        }

        internal void FireOnIdentifierChanged(string identifier)
        {
            if (!EventsEnabled)
            {
                return;
            }
            // Invokes fileSavedHandler with this context and the new identifier.
            fileSavedHandler?.Invoke(this, identifier);
        }

        internal void FireOnNameChanged(string name)
        {
            if (!EventsEnabled)
            {
                return;
            }
            // Invokes fileSavingHandler with this context and the new name.
            fileSavingHandler?.Invoke(this, name);
        }

        /// <summary>
        /// Unlike the methods above, this one ignores EventsEnabled, so it still fires while other
        /// events are muted.
        /// </summary>
        internal void FireOnCanExecuteManualOrders()
        {
            // Copying the field into a local before testing it keeps a concurrent removal from
            // turning the checked value null before the call.
            EventHandler handler = canExecuteManualOrdersHandler;
            if (handler == null)
            {
                return;
            }
            handler(this, EventArgs.Empty);
        }

        internal void FireOnDividendPayment(Underlying underlying, double amount, double price)
        {
            // Also ignores EventsEnabled; subscribers get this context, the underlying, the amount
            // and the price in that order.
            dividendPaymentDelegate?.Invoke(this, underlying, amount, price);
        }

        /// <summary>
        /// Also ignores EventsEnabled; the notification is queued rather than raised on the
        /// caller's thread.
        /// </summary>
        public void FireOnMessageNotification(string message)
        {
            // The sender object carries both this context and the text, so the queued callback
            // still has them when it runs later.
            var sender = new NotificationSender();
            sender.Strategy = this;
            sender.Message = message;
            // A null or empty message returns without queuing anything, though the sender object
            // has already been built.
            if (string.IsNullOrEmpty(sender.Message))
            {
                return;
            }
            // Passes 2500 and the sender's SendNotification method to DelayedActions.AddAction,
            // which runs the callback later instead of at once.
            calneVo.DelayedActions.AddAction(2500, sender.SendNotification);
        }
    }
}
