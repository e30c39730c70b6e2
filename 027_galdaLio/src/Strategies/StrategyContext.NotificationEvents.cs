using System;
using System.Threading;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Shares notificationHandler, so a handler added here is stored in the same delegate field
        /// as anything else registered on that field.
        /// </summary>
        public event EventHandler<string> OnFileSaving
        {
            add { AddEventHandler(ref notificationHandler, value); }
            remove { RemoveEventHandler(ref notificationHandler, value); }
        }

        #region UI EVENTS

        /// <summary>
        /// Fires when trades columns have changed and the grid header needs to be udpated.
        /// </summary>
        public void FireOnTradesColumnsChanged(object sender)
        {
            // While events are disabled, column changes are dropped, not queued. Subscribers get
            // no later catch-up notification.
            if (!EventsEnabled)
                return;

            // Null-conditional invoke copies the delegate once, so an unsubscribe racing with this
            // call cannot cause a null reference.
            generalChangedHandler?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Fires when properties columns have changed and the grid header needs to be udpated.
        /// </summary>
        public void FireOnPropertiesColumnsChanged(object sender)
        {
            if (!EventsEnabled)
                return;

            simulationParameters.onChanged?.Invoke(sender, EventArgs.Empty);
        }


        /// <summary>
        /// Fires when there are no more contract snapshots in the <see cref="StrategyHistoryLogs"/>.
        /// </summary>
        public event EventHandler OnDiscardingOldSnapshots
        {
            // Subscriptions are stored in simulationParameters.onStarted, so they are invoked by
            // whatever raises that field.
            add { AddEventHandler(ref simulationParameters.onStarted, value); }
            remove { RemoveEventHandler(ref simulationParameters.onStarted, value); }
        }

        internal void FireOnSimulationChanged(object sender)
        {
            if (!EventsEnabled)
                return;

            simulationParameters.onRecalculated?.Invoke(sender, EventArgs.Empty);
        }
        #endregion

        #region DIVIDEND PAYMENTS

        public event OnDividendPaymentDelegate OnDividendPayment
        {
            add { AddEventHandler(ref dividendPaidHandler, value); }
            remove { RemoveEventHandler(ref dividendPaidHandler, value); }
        }
        #endregion

        #region MESSAGE NOTIFICATIONS

        /// <summary>
        /// Static event: handlers are shared by all contexts and stay referenced until they are
        /// explicitly removed.
        /// </summary>
        public static event OnMessageNotificationDelegate OnMessageNotification
        {
            add { AddEventHandler(ref messageHandler, value); }
            remove { RemoveEventHandler(ref messageHandler, value); }
        }
        #endregion
        #region ACCOUNT MISMATCH

        public event OnAccountMismatchDelegate OnAccountMismatch
        {
            add { AddEventHandler(ref accountMismatchHandler, value); }
            remove { RemoveEventHandler(ref accountMismatchHandler, value); }
        }
        #endregion

        /// <summary>
        /// Fires when the user wants to open the strategy's settings window.
        /// </summary>
        public event EventHandler OnOpenStrategySettings
        {
            add { AddEventHandler(ref onOpenStrategySettings, value); }
            remove { RemoveEventHandler(ref onOpenStrategySettings, value); }
        }

        /// <summary>
        /// Fires when user tries to execute a manual order override, 
        /// but only when for some reason orders can't be executed, 
        /// such as closed market or faulty connection. Using this event, 
        /// there is an opportunity to override the reason for not being 
        /// able to execute manual orders since user is fully aware of the consequences.
        /// </summary>
        public event EventHandler OnCanExecuteManualOrdersOverride
        {
            // Backed by simulationParameters.onClosed, so handlers run whenever that field is
            // invoked.
            add { AddEventHandler(ref simulationParameters.onClosed, value); }
            remove { RemoveEventHandler(ref simulationParameters.onClosed, value); }
        }

        #region GAMMA SCALPING MESSAGES
        /// <summary>
        /// Notifies when gamma scalping suggested a trade.
        /// </summary>
        public static event EventHandler<OnGammaScalpingSuggestedTradeEventArgs> OnGammaScalpingSuggestedTrade
        {
            add { AddEventHandler(ref gammaSuggestionHandler, value); }
            remove { RemoveEventHandler(ref gammaSuggestionHandler, value); }
        }
        #endregion

        #region UTILITIES
        /// <summary>
        /// Fires when symbols get changed while there are pendings orders. 
        /// At this point, the controling strategy should decide what to do 
        /// with the pending orders since they can't be executed.
        /// </summary>
        public static event EventHandler<SymbolsChangedWithPendingOrdersEventArgs> OnSymbolsChangedWithPendingOrders
        {
            add { AddEventHandler(ref onSymbolsChangedWithPendingOrders, value); }
            remove { RemoveEventHandler(ref onSymbolsChangedWithPendingOrders, value); }
        }

        /// <summary>
        /// Lock-free add: combines the new handler into a snapshot of the field and publishes it
        /// with CompareExchange only if the field still holds that snapshot, otherwise retries with
        /// the newer value. Concurrent subscribers therefore never overwrite each other's handlers.
        /// T must be a delegate type, or the casts throw at run time.
        /// </summary>
        private static void AddEventHandler<T>(ref T field, T value) where T : class
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
                current = Interlocked.CompareExchange(ref field, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Lock-free counterpart of AddEventHandler using the same compare-and-retry loop. Removing
        /// a handler that was never added leaves the delegate unchanged, and removing the last one
        /// sets the field to null.
        /// </summary>
        private static void RemoveEventHandler<T>(ref T field, T value) where T : class
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                T remaining = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
                current = Interlocked.CompareExchange(ref field, remaining, previous);
            }
            while (current != previous);
        }

        #endregion
    }
}
