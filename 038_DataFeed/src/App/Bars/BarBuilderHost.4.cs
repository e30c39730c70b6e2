/*
 * Static helpers of BarBuilderHost look up a subscription id across the shared Sessions dictionary
 * and act only on the first session whose subscriptions contain it: storing a history message,
 * reading its last update time, or pushing a new bars count. Each helper catches and logs its
 * exceptions instead of throwing them. The static constructor creates Sessions before any helper
 * can enumerate it. The nested ChartSubscription keeps per-subscription settings and exposes them
 * through getters.
 */
namespace App.Bars
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using calneVo;
    using DataFeed;
    using DataFeed.Resources.Forms;

    internal sealed partial class BarBuilderHost
    {
        /// <summary>
        /// Stores message as the historyMessage of the first session holding subscriptionId; when
        /// no session holds it, nothing changes.
        /// </summary>
        public static void SetLabel(Guid subscriptionId, string message)
        {
            try
            {
                // When this check on subscriptionId returns true, the method returns before any
                // session is touched.
                if (frmSelectChart.Ⴅ(subscriptionId, Guid.Empty, 929, 'ϒ'))
                {
                    return;
                }
                foreach (KeyValuePair<string, BarBuilderHost> item in Sessions)
                {
                    if (item.Value != null && item.Value.subscriptions.ContainsKey(subscriptionId))
                    {
                        item.Value.historyMessage = message;
                        // Stops after one session, so only one session gets the message even if
                        // several hold the same id.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Exception exception = ex;
                RealMarketOrderEvents.Ⴗ(520, 578).Error(exception as Exception);
            }
        }

        /// <summary>
        /// Yields the matching session's LastUpdated(), or DateTime.MinValue after the early check,
        /// when no session matches, or after an exception, so callers cannot tell these cases
        /// apart.
        /// </summary>
        public static DateTime GetStartTime(Guid subscriptionId)
        {
            try
            {
                // The first session holding subscriptionId decides the result.
                if (frmSelectChart.Ⴅ(subscriptionId, Guid.Empty, 368, 'ă'))
                {
                    return DateTime.MinValue;
                }
                foreach (KeyValuePair<string, BarBuilderHost> session in Sessions)
                {
                    if (session.Value != null && session.Value.subscriptions.ContainsKey(subscriptionId))
                    {
                        // Returns as soon as a session holding the subscription is found.
                        return session.Value.LastUpdated();
                    }
                }
                return DateTime.MinValue;
            }
            catch (Exception ex)
            {
                Exception exception = ex;
                RealMarketOrderEvents.Ⴗ(972, 902).Error((object)exception as Exception);
            }
            // Reached only after the catch block has logged an exception.
            return DateTime.MinValue;
        }

        /// <summary>
        /// Sends barsCount to the first session holding subscriptionId, updating its chart context
        /// and its bar series; each target is skipped when it is null.
        /// </summary>
        public static void UpdateBarsCount(Guid subscriptionId, int barsCount)
        {
            try
            {
                if (frmSelectChart.Ⴅ(subscriptionId, Guid.Empty, 85, '&'))
                {
                    return;
                }
                foreach (KeyValuePair<string, BarBuilderHost> item in Sessions)
                {
                    if (item.Value == null || !item.Value.subscriptions.ContainsKey(subscriptionId))
                    {
                        continue;
                    }
                    if (item.Value.chartContext.Ⴅ != null)
                    {
                        // The new BarsCount is computed by Ⴍ from both the passed count and the
                        // current one, not copied directly from barsCount.
                        item.Value.chartContext.Ⴅ.BarsCount = ExchangeSessionsCollection.Ⴍ(barsCount, item.Value.chartContext.Ⴅ.BarsCount, 161, 'Ö');
                    }
                    if (item.Value.barSerie != null)
                    {
                        IChartSource.ႠႳ<BarSerieInterface>(item.Value.barSerie, barsCount, 290, 346);
                    }
                    // Leaves after the first matching session even when both targets were null.
                    break;
                }
            }
            catch (Exception ex)
            {
                Exception exception = ex;
                global::zalneBex.Logger.Main.Error((object)exception as Exception);
            }
        }

        [global::System.Security.SecuritySafeCritical]
        static BarBuilderHost()
        {
            // Runs before Sessions is created, because the static constructor executes these
            // statements in order.
            FrmSelectChart.Ⴅ();
            // ConcurrentDictionary lets sessions be added or removed while the helpers above
            // enumerate it, without throwing; the enumeration is not a snapshot.
            Sessions = new ConcurrentDictionary<string, BarBuilderHost>();
        }

        internal sealed partial class ChartSubscription
        {
            private bool hasPriceOverride;
            private int lastIndex;
            /// <summary>
            /// Starts as NaN in the constructor.
            /// </summary>
            private readonly ThreadSafeDouble latestPrice;
            internal int Revision;
            private HistoryContextEvents historyEvents;
            private DataFeed.BookSettingsControl.SubscriptionSettings settings;

            /// <summary>
            /// These getters read the settings fields that the constructor writes.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            public Guid GetSubscriptionId()
            {
                return this.settings.Ⴀ;
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            public ProfitLossPrice GetPriceType()
            {
                return this.settings.Ⴍ;
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            public ChartSelection GetChartSelection()
            {
                return this.settings.Ⴐ;
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            public BarSerie GetBarSerie()
            {
                return this.settings.Ⴅ;
            }

            /// <summary>
            /// Writes defaults first and then overwrites them inside the try block. If an exception
            /// occurs partway through, the values assigned before it stay, the defaults fill the
            /// rest, and the exception is only logged, so the object can be partly initialized.
            /// </summary>
            public ChartSubscription(Guid subscriptionId, ChartSelection selection, BarSerie barSerie, HistoryContextEvents events, DateTime startTime)
            {
                this.settings.Ⴀ = Guid.Empty;
                this.settings.Ⴗ = DateTime.MinValue;
                this.settings.Ⴍ = ProfitLossPrice.LAST;
                this.lastIndex = 3;
                this.settings.Ⴈ = new ThreadSafeDouble(double.NaN);
                this.latestPrice = new ThreadSafeDouble(double.NaN);
                try
                {
                    this.settings.Ⴀ = subscriptionId;
                    this.settings.Ⴐ = selection;
                    this.settings.Ⴅ = barSerie;
                    this.settings.Ⴗ = startTime;
                    if (selection != null && selection.SymbolSelection != null)
                    {
                        // With a null selection or a null SymbolSelection, the price type stays
                        // LAST.
                        this.settings.Ⴍ = selection.SymbolSelection.UseBidAskForRealtime ? ProfitLossPrice.BID_ASK : ProfitLossPrice.LAST;
                    }
                    if (this.settings.Ⴍ != ProfitLossPrice.LAST)
                    {
                        // Ⴃ is set to 1 only for a non-LAST price type, such as BID_ASK; for LAST
                        // it keeps its prior value.
                        this.settings.Ⴃ = 1;
                    }
                    this.historyEvents = events;
                }
                catch (Exception ex)
                {
                    Exception exception = ex;
                    RealMarketOrderEvents.Ⴗ(589, 519).Error(exception as Exception);
                }
            }
        }
    }
}
