/*
 * Exposes six events whose subscriber lists are kept in delegate fields (two of them inside the
 * settings object), each updated by a lock-free compare-and-swap loop so that threads can
 * subscribe and unsubscribe at the same time without losing handlers. It also runs the strategy
 * extensions at most once per second and merges their quick-alert flags into context and settings
 * state. After each market update it appends a snapshot of the cached portfolio figures to the
 * history store and prunes every time frame. Small accessors round-trip the display color through
 * an ARGB integer and read or write the active flag kept in settings.
 */
using App.Trading;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>Subscribe to this event to be notified about potential changes in the columns in the trades grid.</summary>
        public event EventHandler<EventArgs> OnTradesColumnsChanged
        {
            // Subscribers are kept in optionSetZeroHandler. The loop takes a snapshot of the
            // field, builds a new combined delegate from it, and publishes that delegate only if
            // the field still holds the snapshot. Delegates are immutable, so a thread that loses
            // the race throws its combined copy away and retries with a fresh read. Combining with
            // a null snapshot just returns value.
            add
            {
                object arg;
                object comparand;

                for (; ; )
                {
                    arg = this.optionSetZeroHandler;
                    comparand = (EventHandler<EventArgs>)arg;
                    object obj = (EventHandler<EventArgs>)Delegate.Combine((EventHandler<EventArgs>)comparand, value);
                    // CompareExchange returns whatever the field held before the call, and it
                    // writes obj only when that value is the same reference as comparand.
                    arg = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.optionSetZeroHandler, (EventHandler<EventArgs>)obj, (EventHandler<EventArgs>)comparand);
                    EventHandler<EventArgs> element = (EventHandler<EventArgs>)arg;
                    EventHandler<EventArgs> eventHandler = (EventHandler<EventArgs>)comparand;
                    // A match means no other thread changed the field between the read and the
                    // swap, so this thread's write took effect. Any other result sends the loop
                    // back for another attempt. There is no bound on retries, but each one is
                    // short.
                    if ((object)element == eventHandler)
                    {
                        break;
                    }
                }
            }
            // Same swap loop as add, but using Delegate.Remove. That removes the last occurrence
            // of value's invocation list. If value is not subscribed, the same instance comes back
            // and the swap succeeds at once. Removing the only handler stores null.
            remove
            {
                object arg;
                object comparand;

                for (; ; )
                {
                    arg = this.optionSetZeroHandler;
                    comparand = (EventHandler<EventArgs>)arg;
                    object obj = (EventHandler<EventArgs>)Delegate.Remove((EventHandler<EventArgs>)comparand, value);
                    arg = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.optionSetZeroHandler, (EventHandler<EventArgs>)obj, (EventHandler<EventArgs>)comparand);
                    EventHandler<EventArgs> eventHandler = (EventHandler<EventArgs>)arg;
                    EventHandler<EventArgs> eventHandler2 = (EventHandler<EventArgs>)comparand;
                    if ((object)eventHandler == eventHandler2)
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>Subscribe to this event to be notified about potential changes in the columns in the properties grid.</summary>
        public event EventHandler<EventArgs> OnPropertiesColumnsChanged
        {
            // Uses the same swap loop, but the subscriber list sits in settings.ႠႳႳ rather than in
            // a field of this context, so these handlers stay with that settings object.
            add
            {
                object arg;
                object comparand;

                for (; ; )
                {
                    arg = this.settings.ႠႳႳ;
                    comparand = (EventHandler<EventArgs>)arg;
                    object obj = (EventHandler<EventArgs>)Delegate.Combine((EventHandler<EventArgs>)comparand, value);
                    arg = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.settings.ႠႳႳ, (EventHandler<EventArgs>)obj, (EventHandler<EventArgs>)comparand);

                    // A match means the swap against settings.ႠႳႳ went through. Otherwise another
                    // thread changed it, and the loop reads it again.
                    if ((object)(EventHandler<EventArgs>)arg == (object)(comparand as EventHandler<EventArgs>))
                    {
                        break;
                    }
                }
            }
            remove
            {
                object arg;
                object comparand;

                for (; ; )
                {
                    arg = this.settings.ႠႳႳ;
                    comparand = (EventHandler<EventArgs>)arg;
                    object obj = (EventHandler<EventArgs>)Delegate.Remove((EventHandler<EventArgs>)comparand, value);
                    arg = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.settings.ႠႳႳ, (EventHandler<EventArgs>)obj, (EventHandler<EventArgs>)comparand);

                    if ((object)(EventHandler<EventArgs>)arg == (object)(comparand as EventHandler<EventArgs>))
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Subscribe to this event to be notified about addition of a security into the portfolio.
        /// </summary>
        public event EventHandler<EventArgs> OnSecurityAdded
        {
            // Handlers are stored in optionSetPricesHandler, not in a field named after this
            // event. Anyone tracing which handlers fire must follow that field.
            add
            {
                object arg;
                object comparand;

                for (; ; )
                {
                    arg = this.optionSetPricesHandler;
                    comparand = (EventHandler<EventArgs>)arg;
                    object obj = (EventHandler<EventArgs>)Delegate.Combine(comparand as EventHandler<EventArgs>, value);
                    arg = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.optionSetPricesHandler, obj as EventHandler<EventArgs>, comparand as EventHandler<EventArgs>);

                    if ((object)(EventHandler<EventArgs>)arg == (object)(EventHandler<EventArgs>)comparand)
                    {
                        break;
                    }
                }
            }
            // Removal from optionSetPricesHandler uses the same retry rule. Unsubscribing a
            // handler that was never added leaves the field as it is.
            remove
            {
                object arg;
                object comparand;

                for (; ; )
                {
                    arg = this.optionSetPricesHandler;
                    comparand = (EventHandler<EventArgs>)arg;
                    object obj = (EventHandler<EventArgs>)Delegate.Remove(comparand as EventHandler<EventArgs>, value);
                    arg = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.optionSetPricesHandler, obj as EventHandler<EventArgs>, (EventHandler<EventArgs>)comparand);

                    if ((object)(EventHandler<EventArgs>)arg == (object)(comparand as EventHandler<EventArgs>))
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Subscribe to this event to be notified about removal of a security from the portfolio.
        /// </summary>
        public event EventHandler<EventArgs> OnSecurityRemoved
        {
            // Handlers are stored in optionSetVolatilityHandler, and the add and remove loops
            // below follow the same compare-and-swap pattern.
            add
            {
                object arg;
                object comparand;

                for (; ; )
                {
                    arg = this.optionSetVolatilityHandler;
                    comparand = (EventHandler<EventArgs>)arg;
                    object obj = (EventHandler<EventArgs>)Delegate.Combine(comparand as EventHandler<EventArgs>, value);
                    arg = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.optionSetVolatilityHandler, (EventHandler<EventArgs>)obj, comparand as EventHandler<EventArgs>);

                    if ((object)(EventHandler<EventArgs>)arg == (object)(EventHandler<EventArgs>)comparand)
                    {
                        break;
                    }
                }
            }
            remove
            {
                object arg;
                object comparand;

                for (; ; )
                {
                    arg = this.optionSetVolatilityHandler;
                    comparand = (EventHandler<EventArgs>)arg;
                    object obj = (EventHandler<EventArgs>)Delegate.Remove(comparand as EventHandler<EventArgs>, value);
                    arg = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.optionSetVolatilityHandler, (EventHandler<EventArgs>)obj, (EventHandler<EventArgs>)comparand);

                    if ((object)(EventHandler<EventArgs>)arg == (object)(comparand as EventHandler<EventArgs>))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Backed by optionSetZeroHandler2, which is a different field from the
        /// optionSetZeroHandler used by OnTradesColumnsChanged. The two lists never share handlers.
        /// The delegate type here is OnOptionSetZeroDelegate, so Combine and Remove results are
        /// cast to it.
        /// </summary>
        public event OnOptionSetZeroDelegate OnOptionSetZero
        {
            add
            {
                object arg;
                object obj;

                for (; ; )
                {
                    arg = this.optionSetZeroHandler2;
                    obj = arg as OnOptionSetZeroDelegate;
                    OnOptionSetZeroDelegate obj1 = (OnOptionSetZeroDelegate)Delegate.Combine(obj as OnOptionSetZeroDelegate, value);
                    arg = Interlocked.CompareExchange<OnOptionSetZeroDelegate>(ref this.optionSetZeroHandler2, obj1, obj as OnOptionSetZeroDelegate);

                    if ((object)(arg as OnOptionSetZeroDelegate) == (object)(obj as OnOptionSetZeroDelegate))
                    {
                        break;
                    }
                }
            }
            remove
            {
                object arg;
                object obj;

                for (; ; )
                {
                    arg = this.optionSetZeroHandler2;
                    obj = arg as OnOptionSetZeroDelegate;
                    OnOptionSetZeroDelegate obj1 = (OnOptionSetZeroDelegate)Delegate.Remove(obj as OnOptionSetZeroDelegate, value);
                    arg = Interlocked.CompareExchange<OnOptionSetZeroDelegate>(ref this.optionSetZeroHandler2, obj1, obj as OnOptionSetZeroDelegate);

                    // obj is the snapshot taken at the start of this pass, and reference equality
                    // with the returned value confirms the swap landed.
                    if ((object)(arg as OnOptionSetZeroDelegate) == obj)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Backed by optionSetPricesHandler2, which is separate from the optionSetPricesHandler
        /// behind OnSecurityAdded. The loops have the same shape as the others.
        /// </summary>
        public event OnOptionSetPricesDelegate OnOptionSetPrices
        {
            add
            {
                object arg;
                object obj;
                for (; ; )
                {
                    arg = this.optionSetPricesHandler2;
                    obj = arg as OnOptionSetPricesDelegate;
                    OnOptionSetPricesDelegate optionSetPricesDelegate = (OnOptionSetPricesDelegate)Delegate.Combine(obj as OnOptionSetPricesDelegate, value);
                    arg = Interlocked.CompareExchange<OnOptionSetPricesDelegate>(ref this.optionSetPricesHandler2, optionSetPricesDelegate, obj as OnOptionSetPricesDelegate);

                    if ((object)(OnOptionSetPricesDelegate)arg == (object)(obj as OnOptionSetPricesDelegate))
                    {
                        break;
                    }
                }
            }
            remove
            {
                // Here the snapshot is typed as the delegate directly. The swap and retry logic is
                // unchanged.
                OnOptionSetPricesDelegate arg;
                object obj;

                for (; ; )
                {
                    arg = this.optionSetPricesHandler2;
                    obj = arg as OnOptionSetPricesDelegate;
                    OnOptionSetPricesDelegate optionSetPricesDelegate = (OnOptionSetPricesDelegate)Delegate.Remove(obj as OnOptionSetPricesDelegate, value);
                    arg = Interlocked.CompareExchange<OnOptionSetPricesDelegate>(ref this.optionSetPricesHandler2, optionSetPricesDelegate, obj as OnOptionSetPricesDelegate);

                    if ((object)arg == (object)(obj as OnOptionSetPricesDelegate))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs each active extension for timestamp a, then rebuilds two alert flags from the
        /// extensions' quick-alert reports. A failing extension is logged and skipped, so the rest
        /// still run.
        /// </summary>
        private void ExecuteExtensions(DateTime a)
        {
            try
            {
                if (this.extensions != null)
                {
                    // Throttles on wall-clock time, not on a, and this method only reads
                    // lastRecalcTime. For example, with lastRecalcTime at 10:00:00.4 and the clock
                    // at 10:00:01.2, only 0.8 s has passed and nothing runs.
                    if (DateTime.Now - this.lastRecalcTime >= TimeSpan.FromSeconds(1.0))
                    {
                        bool b = false;
                        bool d = false;
                        // Iterates a copy. If an extension adds to or removes from this.extensions
                        // during Exec, the loop's enumerator is not invalidated, because modifying
                        // a List while it is being enumerated throws.
                        List<StrategyExtension> sc = new List<StrategyExtension>(this.extensions);
                        using (List<StrategyExtension>.Enumerator enumerator = sc.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                StrategyExtension item = enumerator.Current;

                                if (item != null && item.Active)
                                {
                                    try
                                    {
                                        item.Exec(a);
                                        // Flags are merged only when the call returns true.
                                        // Because of the OR, one extension reporting true keeps
                                        // the result true, whatever the others report.
                                        if (item.GetQuickAlertsStatus(out bool flag, out bool flag2))
                                        {
                                            b |= flag;
                                            d |= flag2;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // The log entry carries the extension's runtime type name,
                                        // which shows which extension failed. An exception from
                                        // either Exec or GetQuickAlertsStatus lands here.
                                        Logger.Iceberg.Error(string.Format("e({0})", item.GetType().Name), ex);
                                    }
                                }
                            }
                        }
                        // Both results are written even when no extension is active or none
                        // reports, which clears alerts raised by an earlier pass. If the outer
                        // catch fires first, the previous values stay.
                        this.hasAlerts = b;
                        this.settings.ႠႠႭ = d;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Appends a PortfolioHistoryData snapshot at time b, then prunes every time frame of the
        /// history store. The market state a supplies only the exchange rate here. Any exception is
        /// logged and the update is skipped.
        /// </summary>
        private void UpdateHistory(ref MarketState a, DateTime b)
        {
            bool flag;
            PeriodicityRemover remover = new PeriodicityRemover();
            remover.Owner = this;
            try
            {
                // History is recorded only when a store exists in settings.ႠႥႳ and a market state
                // was passed.
                flag = this.settings.ႠႥႳ != null && a != null;
                // When manual orders are allowed, two more conditions must also hold: settings.ႣႷ
                // and CanExecAutoOrders. If manual orders are not allowed, these are not checked.
                if (this.CanExecuteManualOrders)
                {
                    flag &= this.settings.ႣႷ;
                    flag &= this.CanExecAutoOrders;
                }
                if (flag)
                {
                    // Values are read from the current caches at call time, in two parallel sets:
                    // the _AssetCurrency members and the plain members. ExchangeRate takes a.Ⴍ
                    // only when IsValidPriceRange accepts it, and otherwise falls back to 1.0.
                    PortfolioHistoryData portfolioHistoryData = new PortfolioHistoryData()
                    {
                        UnRealized_AssetCurrency = this.UnRealizedCache,
                        Commitment_AssetCurrency = this.settings.ႤႷ,
                        Delta_AssetCurrency = this.DeltaCache,
                        UnAccounted_AssetCurrency = this.RealizedEquity_AssetCurrency,
                        Gamma_AssetCurrency = this.GammaCache,
                        MarkToMarket_AssetCurrency = this.MarkToMarketCache,
                        AtNow_AssetCurrency = this.AtNowValue,
                        Realized_AssetCurrency = this.settings.ႨႳ,
                        Rho_AssetCurrency = this.RhoCache,
                        Theta_AssetCurrency = this.ThetaCache,
                        Vega_AssetCurrency = this.settings.ain,
                        ValueAtRisk_AssetCurrency = this.ValueAtRiskCache,
                        ExchangeRate = FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(a.Ⴍ, 739, 709) ? a.Ⴍ : 1.0,
                        UnRealized = this.UnRealizedValue,
                        Commitment = this.CommitmentValue,
                        Delta = this.settings.Ⴐ,
                        UnAccounted = this.RealizedEquity,
                        Gamma = this.settings.Ⴜ,
                        MarkToMarket = this.MarkToMarketValue,
                        AtNow = this.LastAtNow,
                        Realized = this.settings.ႨႤ,
                        Rho = this.cachedRealized,
                        Theta = this.ThetaValue,
                        Vega = this.settings.ႠႥ,
                        ValueAtRisk = this.settings.ႤႰ
                    };
                    // The snapshot is stored under time b before pruning, so the removal pass
                    // below already sees the new entry.
                    this.settings.ႠႥႳ.ProcessItem(b, portfolioHistoryData);
                    // Worked example: with RealizedEquity at 1000 and LastAtNow at 250, the
                    // threshold is 1250.
                    remover.Threshold = this.RealizedEquity + this.LastAtNow;
                    // If settings.ႼႳ is null, the window defaults to 10 periods.
                    remover.Count = this.settings.ႼႳ != null ? this.settings.ႼႳ.HistoryDataMovingAveragePeriods : 10;

                    Action<PeriodicityPair, ConcurrentDictionary<DateTime, PortfolioHistoryData>> action = new Action<PeriodicityPair, ConcurrentDictionary<DateTime, PortfolioHistoryData>>(remover.RemovePeriodicity);
                    // The store calls RemovePeriodicity once per time frame, passing that frame's
                    // pair and its time-keyed dictionary. The shared remover carries the
                    // threshold, the count and the owning context.
                    this.settings.ႠႥႳ.ExecMethodForEachTimeFrame(action);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed snapshot or prune does not
                // interrupt the caller.
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Packs alpha, red, green and blue into one int, in that order from the high byte down.
        /// </summary>
        private int GetColorArgb()
        {
            return this.color.ToArgb();
        }
        /// <summary>
        /// Color.FromArgb gives an unnamed color. A named color that is saved and restored
        /// therefore compares unequal to the original under Color equality, even though its ARGB
        /// value is the same.
        /// </summary>
        private void SetColorArgb(int a)
        {
            this.color = Color.FromArgb(a);
        }

        /// <summary>
        /// The active state lives in settings.ႠႳႠ rather than in this context.
        /// </summary>
        internal bool GetActiveFlag()
        {
            bool active = this.settings.ႠႳႠ;
            return active;
        }
        /// <summary>
        /// Writes straight through to settings.ႠႳႠ. No event is raised, and no other state is
        /// changed.
        /// </summary>
        internal void SetActiveFlag(bool a)
        {
            StrategyContext strategyContext = this;
            bool flag = a;
            strategyContext.settings.ႠႳႠ = flag;
        }
    }
}
