/*
 * Holds the part of StrategyContext that raises notifications and events, plus its parameterless
 * constructor. For a notification, the message is wrapped in a PriorityNotifier, and its Notify
 * call is deferred through calneVo.DelayedActions. The two event methods pass their sender and
 * arguments to delegates stored in fields. The constructor fills the instance's fields and its
 * settings object with empty collections, NaN values, DateTime.MinValue dates and new thread-safe
 * wrappers. It then builds helpers that take this instance, starts the recalculation timer and
 * registers the instance in ContextRegistry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using DataFeed;
using calneVo;

using veltaNix;

using beeUI;

using galdaLio.Calculators;
using galdaLio.Resources;

using elbeRen;

namespace galdaLio
{
    public partial class StrategyContext
    {
        #region Public
        public void FireOnMessageNotification(String message, NotificationPriority priority)
        {
            // The notifier carries this strategy, the message and the priority, so the deferred
            // call needs nothing more from the caller.
            var notifier = new PriorityNotifier { Strategy = this, Message = message, Priority = priority };
            // Returns without scheduling anything when UnderlyingForward.IsNullOrEmptyCheck
            // reports true for the notifier's message.
            if (UnderlyingForward.IsNullOrEmptyCheck(notifier.Message, 'R', 30)) { return; }
            // Notify does not run here. It is queued with DelayedActions with a delay argument of
            // 2500, so this method returns before the notification is delivered.
            calneVo.DelayedActions.AddAction(2500, notifier.Notify);
        }

        /// <summary>
        /// Fires the account mismatch notification for this strategy
        /// </summary>
        /// <param name="sender">the object firing the event (i.e., the strategy)</param>
        /// <param name="oldAccounts">A set of old account names that need to be updated</param>
        /// <param name="newAccounts">A set of new account names that apply to this strategy; this list 'supercedes' the old list</param>
        internal void OnAccountMismatch(Object sender, HashSet<String> oldAccounts, HashSet<String> newAccounts)
        {
            // The field is read into a local once, so a handler that another thread removes
            // between the null test and the call cannot become a null invocation.
            OnAccountMismatchDelegate accountMismatch = this.accountMismatchDelegate;
            if (accountMismatch != null)
            {
                accountMismatch(sender, oldAccounts, newAccounts);
            }
        }

        public void FireOnOpenStrategySettings()
        {
            var handler = this.openStrategySettingsHandler;
            // Follows the same local-copy pattern as the account mismatch method. The handler
            // receives this instance as sender and EventArgs.Empty, since there is no payload.
            if (handler != null) { handler(this, EventArgs.Empty);
                }
        }
        #endregion

        #region Constructor
        public StrategyContext()
        {
            this.settings.ValueHistory = new List<Double>();
            this.cachedSnapshot = new Object();
            // Date fields in this constructor start at DateTime.MinValue, and readings such as
            // LastValue and ReferenceValue start at double.NaN, rather than at a real time or at
            // zero.
            this.LastCalculatedAt = DateTime.MinValue;
            this.settings.LastOpenDate = DateTime.MinValue;
            this.chartColor = OptionFutureBinomialCall.PickColor('\u00C6', 200);
            this.settings.LastValue = double.NaN;
            this.recordKey = galdaLio.Resources.Security.GetRecordKey(752, '\u029B');
            this.startTime = DateTime.MinValue;
            this.settings.AssemblyVersion = OptionBAWCall.ToText<object>(
                galdaLio.WhatIf.WhatIfPlanElement.GetVersion<System.Reflection.AssemblyName>(
                    galdaLio.Portfolio.PortfolioViewBreakDownSettings.GetAssemblyName<System.Reflection.Assembly>(
                        DailyRealizedItem.GetAssemblyOf<Type>(typeof(StrategyContext), '\u0106', 367), 417, 391),
                    393, 419),
                '\u0386', '\u03C2') as string;
            this.profitLossPrice = ProfitLossPrice.Last;
            this.settings.IsEnabled = true;
            this.profileId = Guid.Empty;
            this.settings.ReferenceValue = double.NaN;
            this.snapshots = new Dictionary<DateTime, StrategyContextSnapshot>();
            this.settings.Periodicities = new HashSet<PeriodicityPair>();
            this.currentDate = DateTime.MinValue;
            this.settings.NextExpiryProcessed = DateTime.MinValue;
            this.lastRecalcTime = DateTime.MinValue;
            // The instance starts dirty, and the next line sets LastRecalcDuration to -1 rather
            // than to a measured duration.
            this.isDirty = true;
            this.settings.LastRecalcDuration = -1;
            this.settings.LastSettleTime = DateTime.MinValue;
            // The timer-running flag starts false, while recalcLock further down starts true.
            // CalculationCount and SafeCounter both start at zero.
            this.settings.RecalcTimerRunning = new ThreadSafeBool(false);
            this.CalculationCount = new ThreadSafeLong(0);
            this.SafeCounter = new ThreadSafeLong(0);
            this.lastErrorMessage = string.Empty;
            this.highlightElements = new ConcurrentDictionary<Guid, PayoffHighlightElement>();
            this.isVerifying = true;
            this.settings.StatusColor = FXOptionTouchPut.GetStatusColor(863, 788);
            this.highlightColor = PayoffChartTemplate.ChooseSeriesColor(171, '\u0088');
            this.SetActiveFlag(false);
            this.priceHistory = new System.Collections.Concurrent.ConcurrentDictionary<DateTime, Double>();
            this.settings.WhatIfPlan = new WhatIf.WhatIfPlan();
            this.whatIfSnapshots = new WhatIf.WhatIfPlanSnapshots();
            this.chainView = new ChainViewSettings();
            this.settings.IrrHistory = new ConcurrentDictionary<DateTime, Double>();
            this.settings.TradeCollectionHistory = new ConcurrentDictionary<DateTime, Double>();

            this.settings.BinaryData = new Dictionary<String, List<Byte>>();
            this.settings.PortfolioHistory = new MultiTimeframeHistory<PortfolioHistoryData>();
            this.settings.HistoryLock = new Object();
            this.settings.RecalcTimer = new ThreadSafeObject<System.Threading.Timer>(null);
            this.Labels = new List<String>();
            this.pendingActions = new List<Action>();
            this.settings.TimerLock = new Object();
            this.recalcLock = new ThreadSafeBool(true);
            this.propertyGetters = new Dictionary<Properties, Func<Object>>();
            this.formattedPropertiesCache = new Dictionary<Properties, Func<String>>();
            // This helper and later ones (StrategySettings, AutoHedgeNormal, GammaScalping)
            // receive this instance while the constructor is still running. Any of them reading
            // fields at that point sees only the fields assigned before it.
            this.settings.MonetaryExchangeInfo = new StrategyMonetaryExchangeInfo(this);
            this.UnderlyingList = new List<Underlying>();
            this.settings.StrategySettings = new StrategySettings { Owner = this };
            this.PlanCache = new App.Trading.MarketState();
            this.settings.PayoffChartTemplate = new PayoffChartTemplate();
            this.chartTemplate = new EquityChartTemplate();
            this.settings.VersionWhenCalculating = String.Empty;
            this.settings.ProcessName = String.Empty;
            this.color = App.Trading.FileUtilities.GetDefaultColor();
            var layout = new StrategyLayout(true, false);
            // The column lists for the legs, trades and strategy views are read from a
            // StrategyLayout built on the line above with the arguments true and false.
            MixedViewColumns = layout is StrategyLayout ? ((StrategyLayout)layout).LegsPropertiesList : Security.GetDefaultLayout();
            TradeViewColumns = layout is StrategyLayout ? ((StrategyLayout)layout).TradesPropertiesList : Trade.GetDefaultLayout(false);
            StrategyViewColumns = layout is StrategyLayout ? ((StrategyLayout)layout).StrategyPropertiesList : GetDefaultLayout(false);

            this.settings.AutoHedger = new AutoHedgeNormal(this);
            // The extensions list is created before InitializeExtensions runs, and the gamma
            // scalping handler is attached before both initializers.
            this.extensions = new List<StrategyExtension>();

            this.scalping = new GammaScalping(this);
            this.scalping.OnTradeSuggested += RaiseGammaScalpingTradeSuggested;
            InitializeExtensions();
            this.InitializeAccessors();

            var recalcTime = beeSettings.Iceberg.Strategy.RecalcTime;
            var minimumRecalcTime = beeSettings.Iceberg.Strategy.MinRecalcTime;
            int n = 1000;
            if (!UnderlyingForward.IsNullOrEmptyCheck(recalcTime, '\u034E', 770) && !FXOptionEuropeanVanillaCall.TryParseInt(recalcTime, ref n, 367, '\u0110')) { n = 1000; }
            int m;
            if (!UnderlyingForward.IsNullOrEmptyCheck(minimumRecalcTime, '\u0158', 276) && !int.TryParse(minimumRecalcTime, out m)) { m = 1000; }

            // The recalculation timer uses RECALC_TIME as both its first delay and its period, and
            // RecalcInterval records the same value.
            this.ScheduleTimer(StrategyContext.RECALC_TIME, StrategyContext.RECALC_TIME);
            this.RecalcInterval = StrategyContext.RECALC_TIME;
            // Adds this instance to ContextRegistry with the value 0. If the key were already
            // present, the update function would also set it to 0.
            StrategyContext.ContextRegistry.AddOrUpdate(this, 0, (context, count) => 0);
        }
        #endregion
    }
}
