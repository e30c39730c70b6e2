/*
 * Runs the strategy's active extensions and combines the quick-alert flags they report into this
 * context. It also stores a snapshot of the portfolio figures, in asset currency and in base form,
 * into the history store and then refreshes the running averages for every time frame. The
 * highlight colour and the auto-execute flag get simple get/set pairs. Each event stores its
 * handlers in a backing delegate field through a lock-free compare-and-swap loop. Some of those
 * fields sit on simulationParameters, and their names do not match the event names.
 */
using zalneBex;
using galdaLio.Portfolio;
using Loader;
using System;
using System.Collections.Generic;
using System.Drawing;


namespace galdaLio.Strategies
{
    /// <summary>
    /// Represents the trading strategy context that manages underlying assets, historical data, and portfolio simulation.
    /// </summary>
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// We exec the algos
        /// </summary>
        private void ExecuteExtensions( DateTime time )
        {
            try
            {
                // With no extension list there is nothing to run, and HasQuickAlerts and
                // HasSignaledQuickAlerts keep their previous values.
                if ( Extensions == null ) return;

                // The age is measured against local DateTime.Now, so LastPriceUpdate has to be
                // recorded in the same clock for the comparison to hold.
                TimeSpan elapsed = DateTime.Now - LastPriceUpdate;

                // Extensions run only once at least a full minute has passed since the last price
                // update. For example, an update 30 seconds ago gives 0.5 minutes and returns
                // without running anything.
                if ( elapsed.TotalMinutes < 1 ) return;

                bool hasQuickAlerts = false;

                bool hasSignaledQuickAlerts = false;

                // Enumerating a snapshot lets an extension's Exec change Extensions without
                // breaking this loop; entries added during the run wait for the next call.
                List<StrategyExtension> copy = new List<StrategyExtension>( Extensions );
                foreach ( var item in copy )
                {
                    var item2 = item;

                    if ( item2 == null ) continue;

                    // Inactive extensions are skipped and add nothing to the alert flags.
                    if ( !item2.Active ) continue;

                    // Each extension has its own try, so one that throws is logged and the rest
                    // still run. Because the throw happens before GetQuickAlertsStatus, that
                    // extension's flags are left out of this run.
                    try
                    {
                        item2.Exec( time );

                        // An extension's flags count only when GetQuickAlertsStatus returns true.
                        if ( item2.GetQuickAlertsStatus( out var hasQa, out var signaledQuickAlerts ) )
                        {
                            // The flags are OR-combined, so a single extension reporting true
                            // makes the context flag true.
                            hasQuickAlerts |= hasQa;
                            hasSignaledQuickAlerts |= signaledQuickAlerts;
                        }
                    }
                    catch ( Exception e )
                    {
                        Logger.Iceberg.Error( $"OnLastUpdatedFeedLasts: {item2.GetType().Name}" , e );
                    }
                }

                // Both flags are overwritten on every completed pass, so they drop back to false
                // when no extension reports them.
                this.HasQuickAlerts = hasQuickAlerts;
                this.HasSignaledQuickAlerts = hasSignaledQuickAlerts;
            }
            catch ( Exception e )
            {
                // If anything outside the per-extension try fails, it is logged here and the alert
                // flags are not updated.
                Logger.Iceberg.Error( e );
            }
        }

        private void UpdateHistoryData( ref PayoffState state, DateTime time )
        {
            try
            {
                // A snapshot needs both a payoff state and a history store.
                bool mActive = state != null && HistoryData != null;

                // In manual-order mode a snapshot is taken only while the simulation parameters
                // are marked dirty; otherwise it needs auto-order execution to be enabled.
                if ( CanExecuteManualOrders )
                {
                    mActive &= simulationParameters.isDirty;
                }
                else
                {
                    mActive &= CanExecAutoOrders;
                }

                if ( !mActive ) return;

                // The UnAccounted fields are filled from the RealizedEquity values, and every
                // other field copies the property of the same name.
                HistoryData.ProcessItem( time , new PortfolioHistoryData
                                              {
                                                  UnRealized_AssetCurrency = UnRealized_AssetCurrency,
                                                  Commitment_AssetCurrency = Commitment_AssetCurrency,
                                                  Delta_AssetCurrency      = Delta_AssetCurrency,
                                                  UnAccounted_AssetCurrency = RealizedEquity_AssetCurrency,
                                                  Gamma_AssetCurrency = Gamma_AssetCurrency,
                                                  MarkToMarket_AssetCurrency = MarkToMarket_AssetCurrency,
                                                  AtNow_AssetCurrency = AtNow_AssetCurrency,
                                                  Realized_AssetCurrency = Realized_AssetCurrency,
                                                  Rho_AssetCurrency = Rho_AssetCurrency,
                                                  Theta_AssetCurrency = Theta_AssetCurrency,
                                                  Vega_AssetCurrency = Vega_AssetCurrency,
                                                  ValueAtRisk_AssetCurrency = ValueAtRisk_AssetCurrency,
                                                  ExchangeRate = state.ExchangeRate != 0
                                                                     ? state.ExchangeRate
                                                                     : 1.0,
                                                  UnRealized = UnRealized,
                                                  Commitment = Commitment,
                                                  Delta = Delta,
                                                  UnAccounted    = RealizedEquity,
                                                  Gamma = Gamma,
                                                  MarkToMarket = MarkToMarket,
                                                  AtNow = AtNow,
                                                  Realized = Realized,
                                                  Rho = Rho,
                                                  Theta = Theta,
                                                  Vega = Vega,
                                                  ValueAtRisk = ValueAtRisk,
                                              } );

                // The moving-average length falls back to 10 periods when no Settings object is
                // present.
                int periods = Settings != null ? Settings.HistoryDataMovingAveragePeriods : 10;
                // The lambda ignores the periodicity and recomputes the averages of each time
                // frame's dictionary with the same period count.
                HistoryData.ExecMethodForEachTimeFrame((periodicity, dictionary) =>
                                                {
                                                    UpdateRunningAverages( dictionary , periods , false );
                                                });
            }
            catch ( Exception e )
            {
                Logger.Iceberg.Error( e );
            }
        }

        private int GetColorIndex()
        {
            // ToArgb packs alpha, red, green and blue into one int. This lets the colour be stored
            // as a plain number, and SetColorIndex reverses it.
            return simulationParameters.highlightColor.ToArgb();
        }

        private void SetColorIndex( int value )
        {
            // Color.FromArgb rebuilds the same ARGB value but not a known-colour identity, so a
            // named colour comes back as an unnamed one with equal channels.
            simulationParameters.highlightColor = Color.FromArgb( value );
        }

        internal bool GetCanAutoExecute()
        {
            return this.canAutoExecute;
        }

        internal void SetCanAutoExecute(bool value)
        {
            this.canAutoExecute = value;
        }

        public event EventHandler<EventArgs> OnTradesColumnsChanged
        {
            add
            {
                // Custom add accessor: read the current handler list, build a combined copy and
                // publish it only if nobody changed the field meanwhile.
                var start = generalChangedHandler;

                EventHandler<EventArgs> left;

                EventHandler<EventArgs> desired;

                do
                {
                    left = start;

                    // Delegates are immutable, so Combine returns a new list and leaves the
                    // existing one untouched. Adding a null handler returns the existing list
                    // unchanged.
                    desired = (EventHandler<EventArgs>) global::System.Delegate.Combine(left, value);

                    // CompareExchange writes desired only if the field still holds left, and it
                    // returns what the field held. A mismatch means another thread won the race,
                    // so the loop retries with that newer value.
                    start = global::System.Threading.Interlocked.CompareExchange(ref generalChangedHandler, desired, left);
                }
                while ( start != left );
            }

            remove
            {
                var start = generalChangedHandler;

                EventHandler<EventArgs> left;

                EventHandler<EventArgs> desired;

                do
                {
                    left = start;

                    // Delegate.Remove takes out the last matching occurrence. Removing a handler
                    // that is not present leaves the list as it was, so the exchange succeeds
                    // without any change.
                    desired = (EventHandler<EventArgs>) global::System.Delegate.Remove(left, value);

                    start = global::System.Threading.Interlocked.CompareExchange(ref generalChangedHandler, desired, left);
                }
                while ( start != left );
            }
        }

        public event EventHandler<EventArgs> OnPropertiesColumnsChanged
        {
            add
            {
                // Handlers for this event are stored in simulationParameters.onChanged, using the
                // same retry loop as above, so they are invoked wherever that field is raised.
                var start = this.simulationParameters.onChanged;

                EventHandler<EventArgs> left;

                EventHandler<EventArgs> desired;

                do
                {
                    left = start;

                    desired = (EventHandler<EventArgs>) global::System.Delegate.Combine(left, value);

                    // Passing the field by ref requires onChanged to be a field, not a property,
                    // on simulationParameters.
                    start = global::System.Threading.Interlocked.CompareExchange(ref this.simulationParameters.onChanged, desired, left);
                }
                while ( start != left );
            }

            remove
            {
                var start = this.simulationParameters.onChanged;

                EventHandler<EventArgs> left;

                EventHandler<EventArgs> desired;

                do
                {
                    left = start;

                    desired = (EventHandler<EventArgs>) global::System.Delegate.Remove(left, value);

                    start = global::System.Threading.Interlocked.CompareExchange(ref this.simulationParameters.onChanged, desired, left);
                }
                while ( start != left );
            }
        }

        public event EventHandler<EventArgs> OnSecurityAdded
        {
            add
            {
                // Handlers for OnSecurityAdded are stored in simulationParameters.onRecalculated,
                // so they fire with that field's invocations.
                var start = this.simulationParameters.onRecalculated;

                EventHandler<EventArgs> left;

                EventHandler<EventArgs> desired;

                do
                {
                    left = start;

                    desired = (EventHandler<EventArgs>) global::System.Delegate.Combine(left, value);

                    start = global::System.Threading.Interlocked.CompareExchange(ref this.simulationParameters.onRecalculated, desired, left);
                }
                while ( start != left );
            }

            remove
            {
                var start = this.simulationParameters.onRecalculated;

                EventHandler<EventArgs> left;

                EventHandler<EventArgs> desired;

                do
                {
                    left = start;

                    desired = (EventHandler<EventArgs>) global::System.Delegate.Remove(left, value);

                    start = global::System.Threading.Interlocked.CompareExchange(ref this.simulationParameters.onRecalculated, desired, left);
                }
                while ( start != left );
            }
        }

        public event EventHandler<EventArgs> OnSecurityRemoved
        {
            add
            {
                // Handlers for OnSecurityRemoved are stored in simulationParameters.onCompleted,
                // so they fire with that field's invocations.
                var start = this.simulationParameters.onCompleted;

                EventHandler<EventArgs> left;

                EventHandler<EventArgs> desired;

                do
                {
                    left = start;

                    desired = (EventHandler<EventArgs>) global::System.Delegate.Combine(left, value);

                    start = global::System.Threading.Interlocked.CompareExchange(ref this.simulationParameters.onCompleted, desired, left);
                }
                while ( start != left );
            }

            remove
            {
                var start = this.simulationParameters.onCompleted;

                EventHandler<EventArgs> left;

                EventHandler<EventArgs> desired;

                do
                {
                    left = start;

                    desired = (EventHandler<EventArgs>) global::System.Delegate.Remove(left, value);

                    start = global::System.Threading.Interlocked.CompareExchange(ref this.simulationParameters.onCompleted, desired, left);
                }
                while ( start != left );
            }
        }

        public event OnOptionSetZeroDelegate OnOptionSetZero
        {
            add
            {
                // This accessor pair uses the same compare-and-swap pattern on
                // optionSetZeroHandler, typed as OnOptionSetZeroDelegate, so the cast after
                // Combine matches the field's type.
                var start = optionSetZeroHandler;

                OnOptionSetZeroDelegate left;

                OnOptionSetZeroDelegate desired;

                do
                {
                    left = start;

                    desired = (OnOptionSetZeroDelegate) global::System.Delegate.Combine(left, value);

                    start = global::System.Threading.Interlocked.CompareExchange(ref optionSetZeroHandler, desired, left);
                }
                while ( start != left );
            }

            remove
            {
                var start = optionSetZeroHandler;

                OnOptionSetZeroDelegate left;

                OnOptionSetZeroDelegate desired;

                do
                {
                    left = start;

                    desired = (OnOptionSetZeroDelegate) global::System.Delegate.Remove(left, value);

                    start = global::System.Threading.Interlocked.CompareExchange(ref optionSetZeroHandler, desired, left);
                }
                while ( start != left );
            }
        }

        public event OnOptionSetPricesDelegate OnOptionSetPrices
        {
            add
            {
                // Subscriptions for option price updates are kept in optionSetPricesHandler, using
                // the same lock-free loop.
                var start = this.optionSetPricesHandler;

                OnOptionSetPricesDelegate left;

                OnOptionSetPricesDelegate desired;

                do
                {
                    left = start;

                    desired = (OnOptionSetPricesDelegate) global::System.Delegate.Combine(left, value);

                    start = global::System.Threading.Interlocked.CompareExchange(ref optionSetPricesHandler, desired, left);
                }
                while ( start != left );
            }

            remove
            {
                var start = this.optionSetPricesHandler;

                OnOptionSetPricesDelegate left;

                OnOptionSetPricesDelegate desired;

                do
                {
                    left = start;

                    // As with the other events, a remove racing with an add retries until its
                    // change is published against the latest list.
                    desired = (OnOptionSetPricesDelegate) global::System.Delegate.Remove(left, value);

                    start = global::System.Threading.Interlocked.CompareExchange(ref optionSetPricesHandler, desired, left);
                }
                while ( start != left );
            }
        }
    }
}
