/*
 * Exposes the portfolio's computed figures in two uniform shapes: private Text methods that turn
 * chosen amounts into strings, and private Boxed methods that return each figure as object so one
 * signature fits every column. Every Text method except the two percent ones passes its amount, an
 * empty string and a fixed number and character pair to
 * FXOptionFendetixBlackScholesCall.FormatCurrency; the percent ones call ToString with a format
 * and culture fetched through helper calls. A few Boxed members derive their result instead of
 * reading it: the two TotalAmount sign splits and the AtNow plus UnAccounted sum. The file also
 * attaches the extension objects in state.Portfolios to this portfolio, forwards history changes
 * to StrategyContext, and holds DelegateCache, a store of static delegate slots plus small
 * instance methods whose signatures match them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using Loader;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Value-type bundle of a FileEventKind, a sender and a tooltip payload; because it is a
        /// struct, each copy carries its own values, so setting Kind or Sender on a copy leaves the
        /// original unchanged.
        /// </summary>
        private struct EventRelay
        {
            private FileEventKind _kind;
            private object _sender;
            private TradeTooltip.TooltipPayload _payload;

            public FileEventKind Kind { get => _kind; set => _kind = value; }

            public object Sender { get => _sender; set => _sender = value; }

            /// <summary>
            /// Args has no backing field of its own: it reads and writes the Ⴀ member of _payload,
            /// so the event arguments live inside the held payload.
            /// </summary>
            public EventArgs Args { get => _payload.Ⴀ; set => _payload.Ⴀ = value; }
        }

        #region Text values
        /// <summary>
        /// Passes OptionsMarkToMarket, an empty string and this method's fixed number and character
        /// pair to FormatCurrency, and returns whatever string comes back. The currency Text
        /// methods below repeat this pattern, each with its own pair; no pair is used twice among
        /// them.
        /// </summary>
        private string OptionsMarkToMarketText()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(OptionsMarkToMarket, string.Empty, 466, '\u01E8');
        }

        private string ExpectedProfitText()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(ExpectedProfit, string.Empty, 598, '\u026C');
        }

        private string NotionalDeltaText()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(NotionalDelta, string.Empty, 41, '\u0013');
        }

        private string TotalAmountText()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(TotalAmount, string.Empty, 520, '\u0232');
        }

        private string MontecarloMaxRiskChangeText()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(MontecarloMaxRiskChange, string.Empty, 504, '\u01C2');
        }

        private string MontecarloMaxProfitChangeText()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(MontecarloMaxProfitChange, string.Empty, 964, '\u03FE');
        }

        private string CommitmentLongText()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(CommitmentLong, string.Empty, 673, '\u029B');
        }

        private string CommitmentShortText()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(CommitmentShort, string.Empty, 607, '\u0265');
        }

        private string ValueAtRiskLongText()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(ValueAtRiskLong, string.Empty, 866, '\u0358');
        }

        private string ValueAtRiskShortText()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(ValueAtRiskShort, string.Empty, 882, '\u0348');
        }

        private string ExpectancyText()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(Expectancy, string.Empty, 748, '\u02D6');
        }

        /// <summary>
        /// Unlike the currency methods, formats with ToString, taking the format string from
        /// OptionVolatilitySnapshot.GetCachedString and the culture from
        /// SuspendedStrategyData.GetInvariantCulture; both helpers are called afresh on every call.
        /// </summary>
        private string AtNowPercentText()
        {
            return AtNowPercent.ToString(OptionVolatilitySnapshot.GetCachedString(2, 13, 20, 1108838150), SuspendedStrategyData.GetInvariantCulture(342, '\u0139'));
        }

        /// <summary>
        /// Same approach as AtNowPercentText, but every argument to both helpers differs, so the
        /// two percentages do not share one fetched format or culture call.
        /// </summary>
        private string AtNowPercentOnMaxRiskText()
        {
            return AtNowPercentOnMaxRisk.ToString(OptionVolatilitySnapshot.GetCachedString(7, 4, 12, 1108838147), SuspendedStrategyData.GetInvariantCulture(737, '\u028E'));
        }

        private string OptionsTotalAmountText()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(OptionsTotalAmount, string.Empty, 859, '\u0361');
        }

        private string UnderlyingsTotalAmountText()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(UnderlyingsTotalAmount, string.Empty, 650, '\u02B0');
        }

        private string DailyPLText()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(DailyPL, string.Empty, 284, '\u0126');
        }
        #endregion

        #region Boxed values
        /// <summary>
        /// Each Boxed method returns the current value of the member it is named after as object,
        /// read at the moment of the call; a value-type member is boxed into a new object each
        /// time, a reference-type member is returned as it is.
        /// </summary>
        private object NameBoxed()
        {
            return Name;
        }

        private object NotesBoxed()
        {
            return Notes;
        }

        private object DeltaBoxed()
        {
            return Delta;
        }

        private object GammaBoxed()
        {
            return Gamma;
        }

        private object ThetaBoxed()
        {
            return Theta;
        }

        private object VegaBoxed()
        {
            return Vega;
        }

        private object RhoBoxed()
        {
            return Rho;
        }

        private object DeltaPercentBoxed()
        {
            return DeltaPercent;
        }

        private object GammaPercentBoxed()
        {
            return GammaPercent;
        }

        private object ThetaPercentBoxed()
        {
            return ThetaPercent;
        }

        private object VegaPercentBoxed()
        {
            return VegaPercent;
        }

        private object RhoPercentBoxed()
        {
            return RhoPercent;
        }

        private object ExpiriesBoxed()
        {
            return Expiries;
        }

        private object ProfitProbabilityBoxed()
        {
            return ProfitProbability;
        }

        private object CommitmentBoxed()
        {
            return Commitment;
        }

        private object ValueAtRiskBoxed()
        {
            return ValueAtRisk;
        }

        private object UnRealizedBoxed()
        {
            return UnRealized;
        }

        private object MarkToMarketBoxed()
        {
            return MarkToMarket;
        }

        private object ToCorrectBoxed()
        {
            return ToCorrect;
        }

        /// <summary>
        /// Keeps only the negative side of TotalAmount and flips its sign: a total of -250 stays
        /// -250 and returns 250, while a total of 100 is first cut to 0 and returns -0.0, a
        /// negative zero that compares equal to 0. The test is strict, so a total exactly equal to
        /// double.Epsilon is not cut and returns -double.Epsilon.
        /// </summary>
        private object TotalAmountNegatedBoxed()
        {
            double amount = TotalAmount;
            if (amount > double.Epsilon)
                amount = 0d;
            return -amount;
        }

        /// <summary>
        /// Counterpart of TotalAmountNegatedBoxed that keeps only the positive side: -250 and 0
        /// both return 0, while 100 returns 100. For any total other than double.Epsilon itself, at
        /// most one of the pair is nonzero, so together they split the total into a positive and a
        /// negative column.
        /// </summary>
        private object TotalAmountSignBoxed()
        {
            double amount = TotalAmount;
            if (amount < double.Epsilon)
                amount = 0d;
            return amount;
        }

        private object AtNowBoxed()
        {
            return AtNow;
        }

        private object RealizedBoxed()
        {
            return Realized;
        }

        private object UserDefinedRealizedStrategiesBoxed()
        {
            return UserDefinedRealizedStrategies;
        }

        private object UserDefinedRealizedBoxed()
        {
            return UserDefinedRealized;
        }

        private object BrokerCostsBoxed()
        {
            return BrokerCosts;
        }

        private object UnderlyingsUnRealizedBoxed()
        {
            return UnderlyingsUnRealized;
        }

        private object UnderlyingsRealizedBoxed()
        {
            return UnderlyingsRealized;
        }

        private object UnderlyingsBrokerCostsBoxed()
        {
            return UnderlyingsBrokerCosts;
        }

        private object UnderlyingsDeltaBoxed()
        {
            return UnderlyingsDelta;
        }

        private object OptionsUnRealizedBoxed()
        {
            return OptionsUnRealized;
        }

        private object OptionsRealizedBoxed()
        {
            return OptionsRealized;
        }

        private object OptionsBrokerCostsBoxed()
        {
            return OptionsBrokerCosts;
        }

        private object OptionsDeltaBoxed()
        {
            return OptionsDelta;
        }

        private object RealizedDeltaBoxed()
        {
            return RealizedDelta;
        }

        private object RealizedThetaBoxed()
        {
            return RealizedTheta;
        }

        private object RealizedVegaBoxed()
        {
            return RealizedVega;
        }

        private object RealizedRhoBoxed()
        {
            return RealizedRho;
        }

        private object UnRealizedDeltaBoxed()
        {
            return UnRealizedDelta;
        }

        private object UnRealizedThetaBoxed()
        {
            return UnRealizedTheta;
        }

        private object UnRealizedVegaBoxed()
        {
            return UnRealizedVega;
        }

        private object UnRealizedRhoBoxed()
        {
            return UnRealizedRho;
        }

        private object MarginBaselineBoxed()
        {
            return MarginBaseline;
        }

        private object MarginAdjustedBoxed()
        {
            return MarginAdjusted;
        }

        private object MarginPortfolioAdjustedBoxed()
        {
            return MarginPortfolioAdjusted;
        }

        private object VannaBoxed()
        {
            return Vanna;
        }

        private object VommaBoxed()
        {
            return Vomma;
        }

        private object CharmBoxed()
        {
            return Charm;
        }

        private object VetaBoxed()
        {
            return Veta;
        }

        private object ColorGreekBoxed()
        {
            return ColorGreek;
        }

        private object SpeedBoxed()
        {
            return Speed;
        }

        private object UltimaBoxed()
        {
            return Ultima;
        }

        private object ZommaBoxed()
        {
            return Zomma;
        }

        private object TimeValueBoxed()
        {
            return TimeValue;
        }

        private object MontecarloMaxProfitBoxed()
        {
            return MontecarloMaxProfit;
        }

        private object MontecarloMaxRiskBoxed()
        {
            return MontecarloMaxRisk;
        }

        private object MaxProfitBoxed()
        {
            return MaxProfit;
        }

        private object MaxRiskBoxed()
        {
            return MaxRisk;
        }

        private object ExpectedDividendsBoxed()
        {
            return ExpectedDividends;
        }

        private object RealizedDividendsBoxed()
        {
            return RealizedDividends;
        }

        private object NextDividendsDateBoxed()
        {
            return NextDividendsDate;
        }

        private object LastRealizedDividendsDateBoxed()
        {
            return LastRealizedDividendsDate;
        }

        private object AvgDividendYieldBoxed()
        {
            return AvgDividendYield;
        }

        private object NonHedgeUnRealizedBoxed()
        {
            return NonHedgeUnRealized;
        }

        private object NonHedgeAtNowBoxed()
        {
            return NonHedgeAtNow;
        }

        private object HedgeUnRealizedBoxed()
        {
            return HedgeUnRealized;
        }

        private object HedgeAtNowBoxed()
        {
            return HedgeAtNow;
        }

        private object NonHedgeMarkToMarketBoxed()
        {
            return NonHedgeMarkToMarket;
        }

        private object HedgeMarkToMarketBoxed()
        {
            return HedgeMarkToMarket;
        }

        private object NonHedgeTotalWeightedDeltaPercentBoxed()
        {
            return NonHedgeTotalWeightedDeltaPercent;
        }

        private object HedgeTotalDeltaPercentBoxed()
        {
            return HedgeTotalDeltaPercent;
        }

        private object HedgeDeltaCorrectionBoxed()
        {
            return HedgeDeltaCorrection;
        }

        private object UnAccountedBoxed()
        {
            return UnAccounted;
        }

        /// <summary>
        /// Unlike its neighbours this one computes: it returns the sum of AtNow and UnAccounted as
        /// they stand at the moment of the call, with no stored result, so it always tracks both
        /// members.
        /// </summary>
        private object AtNowPlusUnAccountedBoxed()
        {
            return AtNow + UnAccounted;
        }

        private object UnderlyingsMarkToMarketBoxed()
        {
            return UnderlyingsMarkToMarket;
        }

        private object OptionsMarkToMarketBoxed()
        {
            return OptionsMarkToMarket;
        }

        private object ExpectedProfitBoxed()
        {
            return ExpectedProfit;
        }

        private object NotionalDeltaBoxed()
        {
            return NotionalDelta;
        }

        /// <summary>
        /// Returns TotalAmount with its sign intact, unlike the two split methods above.
        /// </summary>
        private object TotalAmountBoxed()
        {
            return TotalAmount;
        }

        private object MontecarloMaxRiskChangeBoxed()
        {
            return MontecarloMaxRiskChange;
        }

        private object MontecarloMaxProfitChangeBoxed()
        {
            return MontecarloMaxProfitChange;
        }

        private object CommitmentLongBoxed()
        {
            return CommitmentLong;
        }

        private object CommitmentShortBoxed()
        {
            return CommitmentShort;
        }

        private object ValueAtRiskLongBoxed()
        {
            return ValueAtRiskLong;
        }

        private object ValueAtRiskShortBoxed()
        {
            return ValueAtRiskShort;
        }

        private object ExpectancyBoxed()
        {
            return Expectancy;
        }

        private object AtNowPercentBoxed()
        {
            return AtNowPercent;
        }

        private object AtNowPercentOnMaxRiskBoxed()
        {
            return AtNowPercentOnMaxRisk;
        }

        private object OptionsTotalAmountBoxed()
        {
            return OptionsTotalAmount;
        }

        private object UnderlyingsTotalAmountBoxed()
        {
            return UnderlyingsTotalAmount;
        }

        private object DailyPLBoxed()
        {
            return DailyPL;
        }
        #endregion

        /// <summary>
        /// Ignores periodicity and hands the whole history map to
        /// StrategyContext.UpdateRunningAverages with MaxHistoryDepth and a true flag, so every
        /// periodicity is treated the same way here.
        /// </summary>
        private void OnStrategyHistoryChanged(PeriodicityPair periodicity, ConcurrentDictionary<DateTime, PortfolioHistoryData> history)
        {
            StrategyContext.UpdateRunningAverages(history, MaxHistoryDepth, true);
        }

        /// <summary>
        /// Links each PortfolioExtension in state.Portfolios to this portfolio, first giving it any
        /// saved byte payload stored under its type name in state.Payloads.
        /// </summary>
        private void ExtensionsInitialize()
        {
            // Does nothing at all when state.ႤႥ is set, not even the null check below.
            if (state.ႤႥ)
                return;

            // A null list means there is nothing to attach; without this check the foreach would
            // throw a NullReferenceException outside any try.
            if (state.Portfolios == null)
                return;

            foreach (var portfolioExtension in state.Portfolios)
            {
                // Each item runs in its own try, so an exception from one extension is logged and
                // the loop moves on to the next instead of stopping.
                try
                {
                    // Items of any other runtime type are skipped untouched, with no payload and
                    // no Portfolio assignment.
                    if (!(portfolioExtension is PortfolioExtension))
                        continue;

                    // The lookup key comes from the runtime type of the extension, so two
                    // extensions of the same type read the same payload entry.
                    string key = FXOptionEuropeanCallBarrierDoubleOut.GetTypeFullName(portfolioExtension.GetType(), 504, 502);
                    List<byte> result;

                    // A missing key leaves result null, so SetExtensionData is not called and the
                    // extension keeps whatever data it already had.
                    if (!state.Payloads.TryGetValue(key, out result))
                        result = null;

                    if (result != null)
                    {
                        // The list object held in state.Payloads is passed as it is; no copy is
                        // made here.
                        portfolioExtension.SetExtensionData(result);
                    }

                    // Portfolio is set whether or not a payload was found, but only after
                    // SetExtensionData returns, so an extension whose SetExtensionData throws is
                    // left without its Portfolio.
                    portfolioExtension.Portfolio = this;
                }
                catch (Exception exception)
                {
                    // The exception is logged through a logger resolved at the time of the failure
                    // and is not rethrown, so the caller never sees it.
                    UnderlyingBond.LogException(OptionFutureBinomialCall.ResolveLogger('\u0318', 841), exception, '\u024B', 575);
                }
            }
        }

        /// <summary>
        /// Clears state.SyncState.Value to null and returns index unchanged; the clearing is its
        /// only effect.
        /// </summary>
        private int InitializeExtensions(int index)
        {
            state.SyncState.Value = null;
            return index;
        }

        [Serializable]
        internal sealed partial class DelegateCache
        {
            /// <summary>
            /// Single shared instance of DelegateCache; its instance methods below match the
            /// signatures of several static delegate slots, so they can be bound through this one
            /// object.
            /// </summary>
            public static readonly DelegateCache BarDateExtractor = new DelegateCache();
            /// <summary>
            /// These static slots are shared by every PortfolioData and are null until something
            /// assigns them; once set, a caller can reuse the stored delegate instead of building a
            /// new one on each call.
            /// </summary>
            public static Func<KeyValuePair<Properties, string>, string> PropertyTextSelector;
            public static Func<string, string> NameSelector;
            public static Func<KeyValuePair<Properties, string>, string> PropertyTextSelector2;
            public static Func<KeyValuePair<DateTime, PortfolioHistoryData>, PortfolioHistoryData> HistorySelector;
            public static Func<PortfolioHistoryData, bool> HistoryFilter;
            public static Func<string, int, int> WeightSelector;
            public static Func<string, int, int> WeightSelector2;
            public static Func<string, int, int> WeightSelector3;
            public static Func<string, StrategyContext, StrategyContext> CachedUpdater;
            public static Func<KeyValuePair<string, double>, double> ValueSelector;
            public static Func<string, string> NameSelector2;
            public static Func<string, string> NameSelector3;
            public static Func<StrategyContext, int, int> cachedDelegate;
            public static Func<OptionChainTradingClassExpirySelection, DateTime> ExpirySelector;
            public static Func<DateTime, DateTime> DateSelector;
            public static Func<double, double, double> Aggregator;
            public static Func<OptionChainTradingClassExpirySelection, DateTime> ExpirySelector2;
            public static Func<DateTime, DateTime> DateSelector2;
            public static Func<double, double, double> Aggregator2;
            public static Func<int, bool> IntFilter;
            public static Func<double, bool> DoubleFilter;
            public static Func<int, bool> IntFilter2;
            public static Func<int, int> IntSelector;
            public static Func<int, bool> IntFilter3;
            public static Func<int, int> IntSelector2;
            public static Func<int, bool> IntFilter4;
            public static Func<int, int> IntSelector3;
            public static Func<string, StrategyContext, StrategyContext> ContextUpdater;
            public static Func<KeyValuePair<string, StrategyContext>, StrategyContext> ContextSelector;
            public static Func<BarInterface, DateTime> cachedBarDateSelector;
            public static Func<DateTime, DateTime> DateSelector3;

            /// <summary>
            /// Returns the string half of a property pair, matching PropertyTextSelector;
            /// SelectPropertyValue below does exactly the same and matches PropertyTextSelector2.
            /// </summary>
            internal string FormatPropertyValue(KeyValuePair<Properties, string> pair)
            {
                return pair.Value;
            }

            /// <summary>
            /// Identity function whose signature fits the Func&lt;string, string&gt; slots such as
            /// NameSelector.
            /// </summary>
            internal string PassThroughString(string value)
            {
                return value;
            }

            internal string SelectPropertyValue(KeyValuePair<Properties, string> pair)
            {
                return pair.Value;
            }

            /// <summary>
            /// Extracts the history record from a dated pair, matching HistorySelector, so a
            /// history map can be projected to its records alone.
            /// </summary>
            internal PortfolioHistoryData SelectHistoryValue(KeyValuePair<DateTime, PortfolioHistoryData> pair)
            {
                return pair.Value;
            }

            /// <summary>
            /// Filter matching HistoryFilter: a null record is always rejected, and any other
            /// record passes only when FXOptionEuropeanVanillaPut.ToInt64Value returns false for
            /// its AtNowUnAccountedAverage.
            /// </summary>
            internal bool IsNotAccountedHistory(PortfolioHistoryData history)
            {
                if (history == null)
                    return false;

                return !FXOptionEuropeanVanillaPut.ToInt64Value(history.AtNowUnAccountedAverage, '\u02D0', 681);
            }
        }
    }
}
