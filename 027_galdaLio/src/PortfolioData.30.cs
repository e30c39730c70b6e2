/*
 * Exposes the portfolio's figures as parameterless methods that return object, so each value comes
 * back boxed. Two of them clamp TotalAmount to one sign, and one adds two figures at call time. It
 * also holds private helpers that forward history to StrategyContext, restore stored blobs into
 * extensions and clear a shared link. Nested types carry state for lambdas: an event record, a
 * lazily filled delegate cache with its shared target instance, a history-presence flag, a
 * strategy disposer and a strategy-loading scope.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using App.Trading;
using calneVo;
using galdaLio.Resources;
using DataFeed;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        #region Accessors

        /// <summary>
        /// Returns the size of a negative TotalAmount as a positive number. Anything above
        /// double.Epsilon is first clamped to zero. For example, -250 gives 250, while 100 becomes
        /// 0 and is negated to -0.0, which compares equal to 0.
        /// </summary>
        private object GetNegatedTotalAmount()
        {
            // Reads TotalAmount once, so the test and the returned value see the same number even
            // if the property is recomputed between reads.
            double amount = TotalAmount;
            if (amount > double.Epsilon)
            {
                amount = 0d;
            }
            return -amount;
        }

        /// <summary>
        /// Keeps only the positive part of TotalAmount. Values below double.Epsilon, which covers
        /// zero and every negative, become 0. For example, 100 gives 100 and -250 gives 0.
        /// </summary>
        private object GetNegativeTotalAmount()
        {
            double amount = TotalAmount;
            if (amount < double.Epsilon)
            {
                amount = 0d;
            }
            return amount;
        }

        /// <summary>
        /// This method and the plain getters below return their property unchanged, typed as
        /// object. Value-type figures are therefore boxed on every call, and two calls yield
        /// separate boxes.
        /// </summary>
        private object GetAtNow()
        {
            return AtNow;
        }

        private object GetRealized()
        {
            return Realized;
        }

        private object GetUserDefinedRealizedStrategies()
        {
            return UserDefinedRealizedStrategies;
        }

        private object GetUserDefinedRealized()
        {
            return UserDefinedRealized;
        }

        private object GetBrokerCosts()
        {
            return BrokerCosts;
        }

        private object GetUnderlyingsUnRealized()
        {
            return UnderlyingsUnRealized;
        }

        private object GetUnderlyingsRealized()
        {
            return UnderlyingsRealized;
        }

        private object GetUnderlyingsBrokerCosts()
        {
            return UnderlyingsBrokerCosts;
        }

        private object GetUnderlyingsDelta()
        {
            return UnderlyingsDelta;
        }

        private object GetOptionsUnRealized()
        {
            return OptionsUnRealized;
        }

        private object GetOptionsRealized()
        {
            return OptionsRealized;
        }

        private object GetOptionsBrokerCosts()
        {
            return OptionsBrokerCosts;
        }

        private object GetOptionsDelta()
        {
            return OptionsDelta;
        }

        private object GetRealizedDelta()
        {
            return RealizedDelta;
        }

        private object GetRealizedTheta()
        {
            return RealizedTheta;
        }

        private object GetRealizedVega()
        {
            return RealizedVega;
        }

        private object GetRealizedRho()
        {
            return RealizedRho;
        }

        private object GetUnRealizedDelta()
        {
            return UnRealizedDelta;
        }

        private object GetUnRealizedTheta()
        {
            return UnRealizedTheta;
        }

        private object GetUnRealizedVega()
        {
            return UnRealizedVega;
        }

        private object GetUnRealizedRho()
        {
            return UnRealizedRho;
        }

        private object GetMarginBaseline()
        {
            return MarginBaseline;
        }

        private object GetMarginAdjusted()
        {
            return MarginAdjusted;
        }

        private object GetMarginPortfolioAdjusted()
        {
            return MarginPortfolioAdjusted;
        }

        private object GetVanna()
        {
            return Vanna;
        }

        private object GetVomma()
        {
            return Vomma;
        }

        private object GetCharm()
        {
            return Charm;
        }

        private object GetVeta()
        {
            return Veta;
        }

        private object GetColorGreek()
        {
            return ColorGreek;
        }

        private object GetSpeed()
        {
            return Speed;
        }

        private object GetUltima()
        {
            return Ultima;
        }

        private object GetZomma()
        {
            return Zomma;
        }

        private object GetTimeValue()
        {
            return TimeValue;
        }

        private object GetMontecarloMaxProfit()
        {
            return MontecarloMaxProfit;
        }

        private object GetMontecarloMaxRisk()
        {
            return MontecarloMaxRisk;
        }

        private object GetMaxProfit()
        {
            return MaxProfit;
        }

        private object GetMaxRisk()
        {
            return MaxRisk;
        }

        private object GetExpectedDividends()
        {
            return ExpectedDividends;
        }

        private object GetRealizedDividends()
        {
            return RealizedDividends;
        }

        private object GetNextDividendsDate()
        {
            return NextDividendsDate;
        }

        private object GetLastRealizedDividendsDate()
        {
            return LastRealizedDividendsDate;
        }

        private object GetAvgDividendYield()
        {
            return AvgDividendYield;
        }

        private object GetNonHedgeUnRealized()
        {
            return NonHedgeUnRealized;
        }

        private object GetNonHedgeAtNow()
        {
            return NonHedgeAtNow;
        }

        private object GetHedgeUnRealized()
        {
            return HedgeUnRealized;
        }

        private object GetHedgeAtNow()
        {
            return HedgeAtNow;
        }

        private object GetNonHedgeMarkToMarket()
        {
            return NonHedgeMarkToMarket;
        }

        private object GetHedgeMarkToMarket()
        {
            return HedgeMarkToMarket;
        }

        private object GetNonHedgeTotalWeightedDeltaPercent()
        {
            return NonHedgeTotalWeightedDeltaPercent;
        }

        private object GetHedgeTotalDeltaPercent()
        {
            return HedgeTotalDeltaPercent;
        }

        private object GetHedgeDeltaCorrection()
        {
            return HedgeDeltaCorrection;
        }

        private object GetUnAccounted()
        {
            return UnAccounted;
        }

        /// <summary>
        /// The sum is computed on each call from the two current properties and is not stored
        /// anywhere.
        /// </summary>
        private object GetAtNowPlusUnAccounted()
        {
            return AtNow + UnAccounted;
        }

        private object GetUnderlyingsMarkToMarket()
        {
            return UnderlyingsMarkToMarket;
        }

        private object GetOptionsMarkToMarket()
        {
            return OptionsMarkToMarket;
        }

        private object GetExpectedProfit()
        {
            return ExpectedProfit;
        }

        private object GetNotionalDelta()
        {
            return NotionalDelta;
        }

        private object GetTotalAmount()
        {
            return TotalAmount;
        }

        private object GetMontecarloMaxRiskChange()
        {
            return MontecarloMaxRiskChange;
        }

        private object GetMontecarloMaxProfitChange()
        {
            return MontecarloMaxProfitChange;
        }

        private object GetCommitmentLong()
        {
            return CommitmentLong;
        }

        private object GetCommitmentShort()
        {
            return CommitmentShort;
        }

        private object GetValueAtRiskLong()
        {
            return ValueAtRiskLong;
        }

        private object GetValueAtRiskShort()
        {
            return ValueAtRiskShort;
        }

        private object GetExpectancy()
        {
            return Expectancy;
        }

        private object GetAtNowPercent()
        {
            return AtNowPercent;
        }

        private object GetAtNowPercentOnMaxRisk()
        {
            return AtNowPercentOnMaxRisk;
        }

        private object GetOptionsTotalAmount()
        {
            return OptionsTotalAmount;
        }

        private object GetUnderlyingsTotalAmount()
        {
            return UnderlyingsTotalAmount;
        }

        private object GetDailyPL()
        {
            return DailyPL;
        }

        #endregion Accessors

        #region Private Methods

        /// <summary>
        /// Shares the (periodicity, history) shape of HistoryFilterClosure.ApplyHistoryFilter, but
        /// only the history dictionary is forwarded. The periodicity argument plays no part in the
        /// result.
        /// </summary>
        private void ApplyPeriodicHistory(PeriodicityPair periodicity, ConcurrentDictionary<DateTime, PortfolioHistoryData> history)
        {
            // Passes the whole dictionary together with CurrencyState.ahx and a true flag. The
            // averaging itself happens inside StrategyContext.UpdateAverageHistory.
            StrategyContext.UpdateAverageHistory(history, CurrencyState.ahx, true);
        }

        /// <summary>
        /// Pushes saved byte blobs back into the extensions and attaches each extension to this
        /// portfolio. The lookup key is the extension's runtime type full name, so two extensions
        /// of the same type receive the same blob.
        /// </summary>
        private void RestoreExtensionData()
        {
            // When this flag is set, nothing is restored and no extension gets its Portfolio
            // assigned.
            if (CurrencyState.ႤႤ)
            {
                return;
            }

            if (extensions == null)
            {
                return;
            }

            // Each extension has its own try block, so a failure is logged and the loop moves on
            // to the next extension.
            foreach (PortfolioExtension extension in extensions)
            {
                try
                {
                    if (extension == null)
                    {
                        continue;
                    }

                    string key = extension.GetType().FullName;
                    List<byte> data;
                    // Data is applied only when the key exists and the stored list is non-null. A
                    // missing blob leaves the extension's current state as it is.
                    if (blobsByName.TryGetValue(key, out data) && data != null)
                    {
                        extension.SetExtensionData(data);
                    }

                    // Runs even when no blob was found. If SetExtensionData throws, this line is
                    // skipped, and that extension keeps its previous Portfolio.
                    extension.Portfolio = this;
                }
                catch (Exception ex)
                {
                    GammaScalping.LogException(OptionBinomialAmericanCall.GetIcebergLogger('͐', 'ͮ'), ex, 277, 'ş');
                }
            }
        }

        /// <summary>
        /// Clears CurrencyState.Ⴗ.Value and hands back its argument unchanged. This lets the reset
        /// sit inside an expression that must still yield the int.
        /// </summary>
        private int ClearStrategyLink(int value)
        {
            CurrencyState.Ⴗ.Value = null;
            return value;
        }

        #endregion Private Methods

        /// <summary>
        /// Pairs an event kind with an AutoHedgeBase.EventPayload whose Sender and Args are reached
        /// through the getters and setters. Because this is a struct, the setters change only the
        /// instance they run on. A copy taken out of a collection must be written back for changes
        /// to stick.
        /// </summary>
        private struct PendingAction
        {
            private PortfolioData.PortfolioEventKind owner;

            private AutoHedgeBase.EventPayload holder;

            public PortfolioData.PortfolioEventKind GetOwner()
            {
                return owner;
            }

            public void SetOwner(PortfolioData.PortfolioEventKind value)
            {
                owner = value;
            }

            public object GetValue()
            {
                return holder.Sender;
            }

            public void SetValue(object value)
            {
                holder.Sender = value;
            }

            public EventArgs GetArgs()
            {
                return holder.Args;
            }

            public void SetArgs(EventArgs args)
            {
                holder.Args = args;
            }
        }

        /// <summary>
        /// DelegateTargets is the one shared instance whose methods back the static Func fields. A
        /// field is filled with ?? on first use, as ApplyHistoryFilter does for hu and hv, and
        /// later calls reuse the same delegate.
        /// </summary>
        [Serializable]
        internal sealed class DelegateCache
        {
            public static readonly PortfolioData.DelegateCache DelegateTargets = new PortfolioData.DelegateCache();

            public static Func<KeyValuePair<PortfolioData.Properties, string>, string> hr;

            public static Func<string, string> hs;

            public static Func<KeyValuePair<PortfolioData.Properties, string>, string> ht;

            /// <summary>
            /// ApplyHistoryFilter sets this field to SelectHistoryValue, which projects each
            /// dictionary entry to its PortfolioHistoryData.
            /// </summary>
            public static Func<KeyValuePair<DateTime, PortfolioHistoryData>, PortfolioHistoryData> hu;

            /// <summary>
            /// ApplyHistoryFilter sets this field to HasHistoryValue, the test for whether an entry
            /// holds usable data.
            /// </summary>
            public static Func<PortfolioHistoryData, bool> hv;

            public static Func<string, int, int> hw;

            public static Func<string, int, int> hx;

            public static Func<string, int, int> hy;

            public static Func<string, StrategyContext, StrategyContext> hz;

            public static Func<KeyValuePair<string, double>, double> ia;

            public static Func<string, string> ib;

            public static Func<string, string> ic;

            public static Func<StrategyContext, int, int> ie;

            public static Func<OptionChainTradingClassExpirySelection, DateTime> ig;

            public static Func<DateTime, DateTime> ih;

            public static Func<double, double, double> ii;

            public static Func<OptionChainTradingClassExpirySelection, DateTime> expirySelector;

            public static Func<DateTime, DateTime> expiryDateSelector;

            public static Func<double, double, double> zipSelector;

            public static Func<int, bool> im;

            public static Func<double, bool> io;

            public static Func<int, bool> ip;

            public static Func<int, int> iq;

            public static Func<int, bool> ir;

            public static Func<int, int> it;

            public static Func<int, bool> iu;

            public static Func<int, int> iv;

            public static Func<string, StrategyContext, StrategyContext> iw;

            public static Func<KeyValuePair<string, StrategyContext>, StrategyContext> ix;

            public static Func<BarInterface, DateTime> iy;

            public static Func<DateTime, DateTime> iz;

            internal string SelectPropertyValue(KeyValuePair<PortfolioData.Properties, string> d)
            {
                return d.Value;
            }

            internal string PassThroughString(string text)
            {
                return text;
            }

            internal string SelectPropertyLabel(KeyValuePair<PortfolioData.Properties, string> d)
            {
                return d.Value;
            }

            internal PortfolioHistoryData SelectHistoryValue(KeyValuePair<DateTime, PortfolioHistoryData> d)
            {
                return d.Value;
            }

            /// <summary>
            /// An entry counts only if it is non-null and Underlying.IsInvalidNumber rejects its
            /// AtNowUnAccountedAverage. A null entry short-circuits before the property is read.
            /// </summary>
            internal bool HasHistoryValue(PortfolioHistoryData d)
            {
                return d != null && !Underlying.IsInvalidNumber(d.AtNowUnAccountedAverage, 509, 489);
            }

            /// <summary>
            /// This method, MapKeyToOne and MapKeyToOneSecond fit the Func&lt;string, int, int&gt;
            /// fields. All three ignore both the key and the incoming value and yield 1.
            /// </summary>
            internal int MapKeyToPropagated(string key, int value)
            {
                return 1;
            }

            internal int MapKeyToOne(string key, int value)
            {
                return 1;
            }

            internal int MapKeyToOneSecond(string key, int value)
            {
                return 1;
            }

            internal StrategyContext PassThroughStrategy(string key, StrategyContext context)
            {
                return context;
            }

            internal double SelectDoubleValue(KeyValuePair<string, double> kv)
            {
                return kv.Value;
            }

            internal string PassThroughLabel(string t)
            {
                return t;
            }

            internal string PassThroughText(string t)
            {
                return t;
            }

            /// <summary>
            /// Ignores both the context and the count and yields 1, whatever is passed in.
            /// </summary>
            internal int ReturnOneForStrategy(StrategyContext context, int value)
            {
                return 1;
            }

            /// <summary>
            /// Both expiry selectors read the date through StrategyContextTooltip_it.GetExpiry and
            /// differ only in the constant arguments they pass.
            /// </summary>
            internal DateTime SelectExpiryDate(OptionChainTradingClassExpirySelection e)
            {
                return StrategyContextTooltip_it.GetExpiry(e, '̑', 866);
            }

            internal DateTime CopyDate(DateTime v)
            {
                return v;
            }

            /// <summary>
            /// AddDoubles and SumDoubles fit the Func&lt;double, double, double&gt; shape. IEEE
            /// rules apply, so a NaN operand makes the sum NaN.
            /// </summary>
            internal double AddDoubles(double d1, double d2)
            {
                return d1 + d2;
            }

            internal DateTime SelectExpiryDateAlt(OptionChainTradingClassExpirySelection e)
            {
                return StrategyContextTooltip_it.GetExpiry(e, 'ʓ', 736);
            }

            internal DateTime PassThroughDate(DateTime v)
            {
                return v;
            }

            internal double SumDoubles(double d1, double d2)
            {
                return d1 + d2;
            }

            /// <summary>
            /// True for zero and all negatives: 0 gives true and 1 gives false.
            /// </summary>
            internal bool IsNonPositive(int i)
            {
                return i < 1;
            }

            /// <summary>
            /// This method and the next one ignore their argument and accept every value, so a
            /// filter built on them keeps all elements.
            /// </summary>
            internal bool AlwaysTrueDouble(double v)
            {
                return true;
            }

            internal bool AlwaysTrueInt(int value)
            {
                return true;
            }

            /// <summary>
            /// In the default unchecked context, int.MaxValue + 1 wraps to int.MinValue. The
            /// decrement methods below wrap the other way.
            /// </summary>
            internal int IncrementInt(int x)
            {
                return x + 1;
            }

            internal bool SetTrueInt(int value)
            {
                return true;
            }

            internal int DecrementInt(int x)
            {
                return x - 1;
            }

            internal bool SetTrueIntSecond(int value)
            {
                return true;
            }

            internal int DecrementIntSecond(int x)
            {
                return x - 1;
            }

            /// <summary>
            /// Ignores the key and returns the context unchanged, matching the Func&lt;string,
            /// StrategyContext, StrategyContext&gt; shape.
            /// </summary>
            internal StrategyContext PassThroughStrategyWithKey(string key, StrategyContext context)
            {
                return context;
            }

            internal StrategyContext SelectStrategyValue(KeyValuePair<string, StrategyContext> kv)
            {
                return kv.Value;
            }

            /// <summary>
            /// The bar's date is read through PayoffChartTemplate.ReadBarDate instead of directly
            /// from the bar.
            /// </summary>
            internal DateTime SelectBarDate(BarInterface each)
            {
                return PayoffChartTemplate.ReadBarDate(each, 609, 541);
            }

            internal DateTime PassThroughDateAlt(DateTime i)
            {
                return i;
            }
        }

        /// <summary>
        /// Holds a flag that ApplyHistoryFilter can only raise. After it runs over several
        /// dictionaries, hasHistory is true if any of them had a usable entry.
        /// </summary>
        private sealed class HistoryFilterClosure
        {
            /// <summary>
            /// Starts false as a bool default and is never reset here.
            /// </summary>
            public bool hasHistory;

            internal void ApplyHistoryFilter(PeriodicityPair dp, ConcurrentDictionary<DateTime, PortfolioHistoryData> dictionary)
            {
                // A null dictionary leaves the flag as it was instead of throwing.
                if (dictionary == null)
                {
                    return;
                }
                // FirstOrDefault stops at the first entry that passes HasHistoryValue. Enumerating
                // a ConcurrentDictionary while other threads write does not throw, but the scan
                // may or may not see those writes.
                if (dictionary.Select(PortfolioData.DelegateCache.hu ?? (PortfolioData.DelegateCache.hu = new Func<KeyValuePair<DateTime, PortfolioHistoryData>, PortfolioHistoryData>(PortfolioData.DelegateCache.DelegateTargets.SelectHistoryValue))).FirstOrDefault(PortfolioData.DelegateCache.hv ?? (PortfolioData.DelegateCache.hv = new Func<PortfolioHistoryData, bool>(PortfolioData.DelegateCache.DelegateTargets.HasHistoryValue))) != null)
                {
                    this.hasHistory = true;
                }
            }
        }

        /// <summary>
        /// Holds a strategy and a file watcher for callbacks keyed by symbol. The callbacks return
        /// these stored objects rather than the arguments they receive.
        /// </summary>
        private sealed class StrategyDisposer2
        {
            public StrategyContext strategy;

            public FileSystemWatcher watcher;

            /// <summary>
            /// Stops real-time processing before disposing. The value returned is always the
            /// strategy field, not the context that was just disposed.
            /// </summary>
            internal StrategyContext DisposeStrategy(string symbol, StrategyContext context)
            {
                try
                {
                    // A null context is skipped, and the stored strategy is still returned.
                    if (context != null)
                    {
                        // If StopRealTime throws, control jumps to the catch and Dispose is not
                        // called for that context.
                        context.StopRealTime();
                        context.Dispose();
                    }
                }
                catch
                {
                }
                return this.strategy;
            }

            /// <summary>
            /// Returns the watcher field whatever symbol or watcher is passed in.
            /// </summary>
            internal FileSystemWatcher GetWatcher(string symbol, FileSystemWatcher fileWatcher)
            {
                return this.watcher;
            }
        }

        private sealed partial class StrategyLoadScope
        {
            /// <summary>
            /// These four fields sit in one object, so every method or lambda given the scope sees
            /// the same flag, lock and set.
            /// </summary>
            public ThreadSafeBool FailureFlag;

            public object LockObject;

            /// <summary>
            /// Owner is the PortfolioData this load belongs to.
            /// </summary>
            public PortfolioData Owner;

            /// <summary>
            /// HashSet keeps names unique. Adding a name already present returns false rather than
            /// throwing.
            /// </summary>
            public HashSet<string> LoadedStrategyNames;
        }
    }
}
