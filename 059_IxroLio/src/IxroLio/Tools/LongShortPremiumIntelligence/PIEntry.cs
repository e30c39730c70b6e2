/*
 * Holds one option's quotes, greeks and derived Premium Intelligence metrics, and computes those
 * metrics from the stored inputs using lognormal probability helpers and 0-100 scaling. Some
 * values live in private fields and others forward to the shared state object. The Update methods
 * feed each other. Option price and IV rank feed the raw long and short scores. Those become
 * percentiles against caller-supplied lists, the percentiles choose the Signal, and the Signal
 * decides which probabilities, risks and final scores get filled. WriteTo and ReadEntry round-trip
 * an entry through a magic-tagged, versioned block whose field order must match on both sides.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using galdaLio.Options;
using DataFeed;
using PremiumIntelligenceUi;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    /// <summary>
    /// Entry Premium Intelligence per una singola opzione.
    /// </summary>
    /// <remarks>
    /// Include dati opzione, metriche di probabilità, score direzionali e greche.
    /// </remarks>
    public partial class PIEntry
    {
        /// <summary>
        /// Kept in memory only: reached through GetDefinition and SetDefinition, and WriteTo does
        /// not serialize it.
        /// </summary>
        private SymbolDefinition definition;

        /// <summary>
        /// Backing store for each property whose accessors forward to it; the other properties use
        /// the private fields declared next to them. A value set through a forwarding property is
        /// read back from this object, so code that reads the state object directly sees the same
        /// value.
        /// </summary>
        private SerializationSupport.PremiumIntelligenceState state;

        /// <summary>
        /// Symbol definition
        /// </summary>
        internal SymbolDefinition GetDefinition()
        {
            return definition;
        }

        internal void SetDefinition(SymbolDefinition value)
        {
            definition = value;
        }

        /// <summary>
        /// Underlying symbol
        /// </summary>
        public SymbolSelection Underlying
        {
            get
            {
                return state.UnderlyingSelection;
            }
            set
            {
                state.UnderlyingSelection = value;
            }
        }

        public SymbolSelection OptionSymbol
        {
            get
            {
                // Multiplier reads PointValue and LotSize from this selection, so while it is null
                // every contract-level figure uses a multiplier of 1. ReadEntry only restores it
                // for blocks with version above 1.
                return state.CallSelection;
            }
            set
            {
                state.CallSelection = value;
            }
        }

        private OptionChainElement chainElement;

        /// <summary>
        /// Element
        /// </summary>
        public OptionChainElement ChainElement
        {
            get
            {
                return chainElement;
            }
            set
            {
                chainElement = value;
            }
        }

        /// <summary>
        /// Trading Class
        /// </summary>
        public string TradingClass
        {
            get
            {
                // WriteTo replaces a value flagged by ProbabilityMapCalculator.IsEmptyValue with
                // string.Empty before writing, and that replacement stays on this entry
                // afterwards.
                return state.SymbolName;
            }
            set
            {
                state.SymbolName = value;
            }
        }

        private DateTime expiration;

        /// <summary>
        /// Expiration
        /// </summary>
        public DateTime Expiration
        {
            get
            {
                // Serialized with ToBinary and restored with FromBinary, so the DateTimeKind
                // survives the round trip.
                return expiration;
            }
            set
            {
                expiration = value;
            }
        }

        public OptionSeries Series
        {
            get
            {
                // Most branches test only for CALL, so any other value, PUT included, takes the
                // put path in Moneyness, ComputeBreakEven, ComputeProfitProbability,
                // ComputeTouchProbability and UpdateScores. MaxRisk alone checks PUT explicitly
                // and returns null for anything else.
                return state.SelectedSeries;
            }
            set
            {
                state.SelectedSeries = value;
            }
        }

        private double strike;

        /// <summary>
        /// Strike
        /// </summary>
        public double Strike
        {
            get
            {
                return strike;
            }
            set
            {
                strike = value;
            }
        }


        /// <summary>
        /// Compares Strike with UnderlyingPrice: a call is ITM when its strike is below spot, a put
        /// when its strike is above spot. Equality falls to OTM for both, so with spot 100 a strike
        /// of 100 is OTM either way, while a strike of 95 is ITM as a call and OTM as a put. No ATM
        /// value is produced here.
        /// </summary>
        public OptionMoneyness Moneyness
        {
            get
            {
                if (Series == OptionSeries.CALL)
                {
                    if (Strike < UnderlyingPrice)
                    {
                        return OptionMoneyness.ITM;
                    }
                    return OptionMoneyness.OTM;
                }
                if (Strike > UnderlyingPrice)
                {
                    return OptionMoneyness.ITM;
                }
                return OptionMoneyness.OTM;
            }
        }

        private TimeSpan timeToExpiry;

        /// <summary>
        /// Time To Expiry
        /// </summary>
        public TimeSpan TimeToExpiry
        {
            get
            {
                return timeToExpiry;
            }
            set
            {
                timeToExpiry = value;
            }
        }

        public int DaysToExpiry
        {
            get
            {
                // The cast truncates toward zero, so 2 days 23 hours gives 2 and anything under
                // one day gives 0. Both raw-score functions return 0 for a count of 0, and also
                // for the negative count a past expiry produces.
                return (int)TimeToExpiry.TotalDays;
            }
        }

        private double bid;

        /// <summary>
        /// Bid
        /// </summary>
        public double Bid
        {
            get
            {
                return bid;
            }
            set
            {
                bid = value;
            }
        }

        /// <summary>
        /// Ask
        /// </summary>
        public double Ask
        {
            get
            {
                // Read together with Bid by ContractAmount and UpdateOptionPrice to form the mid
                // price.
                return state.Strike;
            }
            set
            {
                state.Strike = value;
            }
        }

        private double last;

        /// <summary>
        /// Last
        /// </summary>
        public double Last
        {
            get
            {
                return last;
            }
            set
            {
                last = value;
            }
        }

        private double optionPrice;

        /// <summary>
        /// Option Price
        /// </summary>
        public double OptionPrice
        {
            get
            {
                return optionPrice;
            }
            set
            {
                optionPrice = value;
            }
        }

        private double underlyingPrice;

        /// <summary>
        /// Underlying Price
        /// </summary>
        public double UnderlyingPrice
        {
            get
            {
                return underlyingPrice;
            }
            set
            {
                underlyingPrice = value;
            }
        }

        /// <summary>
        /// Implied Volatility in % form (e.g. 27.1)
        /// </summary>
        public double ImpliedVolatility
        {
            get
            {
                // Every model call divides this by 100 first, so 27.1 becomes a sigma of 0.271.
                // UpdateIvRank instead ranks the undivided percent value against the history list.
                return state.Volatility;
            }
            set
            {
                state.Volatility = value;
            }
        }

        private double ivRank;

        /// <summary>
        /// IV Percentile or Rank
        /// </summary>
        public double IVRank
        {
            get
            {
                // Set by UpdateIvRank as a 0-100 percentile. ComputeShortPremiumRaw divides it by
                // 100 and ComputeVolatilityScore clamps it to 0-100 before using it.
                return ivRank;
            }
            set
            {
                ivRank = value;
            }
        }

        private double delta;

        /// <summary>
        /// Option Delta
        /// </summary>
        public double Delta
        {
            get
            {
                return delta;
            }
            set
            {
                delta = value;
            }
        }

        private double gamma;

        /// <summary>
        /// Option Gamma
        /// </summary>
        public double Gamma
        {
            get
            {
                return gamma;
            }
            set
            {
                gamma = value;
            }
        }


        public double Theta
        {
            get
            {
                // ComputeLongPremiumRaw takes the absolute value of this input. The short raw
                // score and ComputeThetaRisk pass it through PayoffChartPanel.ApplyMathFunction
                // instead.
                return state.Bid;
            }
            set
            {
                state.Bid = value;
            }
        }

        private double vega;

        /// <summary>
        /// Option Vega
        /// </summary>
        public double Vega
        {
            get
            {
                return vega;
            }
            set
            {
                vega = value;
            }
        }

        private double rho;

        /// <summary>
        /// Option Rho
        /// </summary>
        public double Rho
        {
            get
            {
                return rho;
            }
            set
            {
                rho = value;
            }
        }

        private double longPremiumIntelligenceRaw;

        /// <summary>
        /// Long option candidate raw score without normalization
        /// </summary>
        public double LongPremiumIntelligenceRaw
        {
            get
            {
                // Written by UpdateLongPremiumRaw. It is an unbounded score, meaningful only after
                // UpdatePremiumIntelligence100 ranks it against the other raw long scores.
                return longPremiumIntelligenceRaw;
            }
            set
            {
                longPremiumIntelligenceRaw = value;
            }
        }

        private double shortPremiumIntelligenceRaw;

        /// <summary>
        /// Short option candidate raw score without normalization
        /// </summary>
        public double ShortPremiumIntelligenceRaw
        {
            get
            {
                return shortPremiumIntelligenceRaw;
            }
            set
            {
                shortPremiumIntelligenceRaw = value;
            }
        }

        private double longPremiumIntelligence100;

        /// <summary>
        /// LongPremiumIntelligenceRaw 0-100 normalized
        /// </summary>
        public double LongPremiumIntelligence100
        {
            get
            {
                // Percentile of the raw long score within the list given to
                // UpdatePremiumIntelligence100, or 0 when the raw score fails
                // calneVo.Extensions.IsValidPrice.
                return longPremiumIntelligence100;
            }
            set
            {
                longPremiumIntelligence100 = value;
            }
        }


        public double ShortPremiumIntelligence100
        {
            get
            {
                // Percentile of the raw short score within its comparison list, or 0 when that raw
                // score fails IsValidPrice. ResolveSignal, both final scores and WriteTo read it
                // from the state object.
                return state.Premium;
            }
            set
            {
                state.Premium = value;
            }
        }

        public PremiumIntelligenceSignal Signal
        {
            get
            {
                // Chosen by ResolveSignal. LongCandidate and ShortCandidate enable the probability
                // and score updates, and MaxRisk branches on it.
                return state.Signal;
            }
            set
            {
                state.Signal = value;
            }
        }

        private double? bep;
        /// <summary>
        /// Break even price
        /// </summary>
        public double? BEP
        {
            get
            {
                // Filled by UpdateBreakEven for every signal, so it is present even for Neutral or
                // Avoid entries.
                return bep;
            }
            set
            {
                bep = value;
            }
        }

        /// <summary>
        /// Probability of a positive outcome at expiry
        /// </summary>
        public double? ProfitProbabilityAtExpiry
        {
            get
            {
                // Percent from 0 to 100, filled by UpdateProbabilities only for long or short
                // candidates. UpdateShortScore reads it with .Value, so a null here makes that
                // call throw InvalidOperationException.
                return state.LowerBound;
            }
            set
            {
                state.LowerBound = value;
            }
        }

        private double? breakEvenTouchProbability;
        /// <summary>
        /// Probability to touch break even value before expiry
        /// </summary>
        public double? BreakEvenTouchProbability
        {
            get
            {
                // Filled alongside ProfitProbabilityAtExpiry, under the same signal rule and with
                // the same .Value dependency in UpdateShortScore.
                return breakEvenTouchProbability;
            }
            set
            {
                breakEvenTouchProbability = value;
            }
        }

        private double? profitTargetTouchProbability;
        /// <summary>
        /// Probability to touch profit target value before expiry
        /// </summary>
        public double? ProfitTargetTouchProbability
        {
            get
            {
                // Only UpdateScores writes this, and only for a LongCandidate. It is a percent
                // built from the target move, not from break even.
                return profitTargetTouchProbability;
            }
            set
            {
                profitTargetTouchProbability = value;
            }
        }

        /// <summary>
        /// Gamma risk
        /// </summary>
        public double? GammaRisk
        {
            get
            {
                // Percent of option price lost to a two-daily-move shock through gamma. Only
                // UpdateShortScore sets it.
                return state.UpperBound;
            }
            set
            {
                state.UpperBound = value;
            }
        }

        private double? vegaRisk;
        /// <summary>
        /// Vega risk
        /// </summary>
        public double? VegaRisk
        {
            get
            {
                // Written by UpdateScores for long candidates and by UpdateShortScore for short
                // candidates, whichever matches the current Signal.
                return vegaRisk;
            }
            set
            {
                vegaRisk = value;
            }
        }

        private double? moveRatio;
        /// <summary>
        /// Ratio between the move required to reach the profit target and the expected move
        /// </summary>
        public double? MoveRatio
        {
            get
            {
                // A value of 1 means the move needed to reach the profit target equals one
                // expected move over the remaining time.
                return moveRatio;
            }
            set
            {
                moveRatio = value;
            }
        }

        private double? longScore;
        /// <summary>
        /// Long Premium Intelligence Score
        /// </summary>
        public double? LongScore
        {
            get
            {
                // The Update methods return early without clearing anything, so a score from an
                // earlier signal stays here until it is overwritten.
                return longScore;
            }
            set
            {
                longScore = value;
            }
        }

        private double? shortScore;
        /// <summary>
        /// Short Premium Intelligence Score
        /// </summary>
        public double? ShortScore
        {
            get
            {
                // Like LongScore, this keeps its last value when UpdateShortScore returns early
                // for a signal other than ShortCandidate.
                return shortScore;
            }
            set
            {
                shortScore = value;
            }
        }

        public double Multiplier
        {
            get
            {
                // Each factor falls back to 1 when OptionSymbol is null or its value fails
                // IsValidPrice. A point value of 100 with an invalid lot size gives 100; a missing
                // symbol gives 1.
                double pointValue = 1.0;
                double lotSize = 1.0;
                if (OptionSymbol != null)
                {
                    if (calneVo.Extensions.IsValidPrice(OptionSymbol.PointValue))
                    {
                        pointValue = OptionSymbol.PointValue;
                    }
                    if (calneVo.Extensions.IsValidPrice(OptionSymbol.LotSize))
                    {
                        lotSize = OptionSymbol.LotSize;
                    }
                }
                return pointValue * lotSize;
            }
        }

        public double ContractAmount
        {
            get
            {
                // Uses the bid/ask mid when both pass IsValidPrice, otherwise whichever one
                // passes, otherwise Last with no check. Bid 1.00 and ask 1.20 with multiplier 100
                // give 110. Unlike UpdateOptionPrice, a single valid quote is preferred over Last.
                double bidPrice = Bid;
                double askPrice = Ask;
                double lastPrice = Last;
                double result;
                if (calneVo.Extensions.IsValidPrice(bidPrice))
                {
                    if (calneVo.Extensions.IsValidPrice(askPrice))
                    {
                        result = (bidPrice + askPrice) * 0.5;
                    }
                    else
                    {
                        result = bidPrice;
                    }
                }
                else if (calneVo.Extensions.IsValidPrice(askPrice))
                {
                    result = askPrice;
                }
                else
                {
                    result = lastPrice;
                }
                return result * Multiplier;
            }
        }
        public double ContractDelta
        {
            get
            {
                // Each contract greek scales the per-unit value by Multiplier, so a delta of 0.45
                // with multiplier 100 gives 45.
                return Delta * Multiplier;
            }
        }
        public double ContractGamma
        {
            get
            {
                return Gamma * Multiplier;
            }
        }
        public double ContractTheta
        {
            get
            {
                return Theta * Multiplier;
            }
        }
        public double ContractVega
        {
            get
            {
                return Vega * Multiplier;
            }
        }
        public double ContractRho
        {
            get
            {
                return Rho * Multiplier;
            }
        }
        /// <summary>
        /// Massima perdita teorica per contratto
        /// </summary>
        public double? MaxRisk
        {
            get
            {
                // A long can lose at most what it pays, which is ContractAmount. A short call has
                // no cap. A short put loses at most the strike value minus the premium received:
                // strike 50, multiplier 100 and contract amount 200 give 4800. Other signals, or a
                // short whose series is neither CALL nor PUT, give null.
                if (Signal == PremiumIntelligenceSignal.LongCandidate)
                {
                    return ContractAmount;
                }
                else if (Signal == PremiumIntelligenceSignal.ShortCandidate)
                {
                    if (Series == OptionSeries.CALL)
                    {
                        return double.PositiveInfinity;
                    }
                    else if (Series == OptionSeries.PUT)
                    {
                        return Strike * Multiplier - ContractAmount;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        internal void UpdateOptionPrice()
        {
            // The mid price needs both quotes to pass IsValidPrice; otherwise Last is used
            // unchecked. Bid 1.0 and ask 1.2 give 1.1, but a bid alone gives Last. Run this before
            // the short raw score, break even, probability and score updates, since all of them
            // read OptionPrice.
            if (calneVo.Extensions.IsValidPrice(Bid) && calneVo.Extensions.IsValidPrice(Ask))
            {
                OptionPrice = (Bid + Ask) * 0.5;
            }
            else
            {
                OptionPrice = Last;
            }
        }

        internal void UpdateLongPremiumRaw()
        {
            // Depends only on Delta, Vega, Theta and DaysToExpiry, so it can run before
            // UpdateOptionPrice and UpdateIvRank.
            LongPremiumIntelligenceRaw = ComputeLongPremiumRaw(Delta, Vega, Theta, DaysToExpiry);
        }


        internal void UpdateIvRank(IReadOnlyList<double> history)
        {
            // history holds past implied volatilities in the same percent form. The rank is the
            // share of its finite entries at or below the current IV. This must run before
            // UpdateShortPremiumRaw, which reads IVRank.
            IVRank = ComputePercentile(ImpliedVolatility, history);
        }

        internal void UpdateShortPremiumRaw()
        {
            // IV is converted from percent to a fraction here, while IVRank is passed on its 0-100
            // scale.
            ShortPremiumIntelligenceRaw = ComputeShortPremiumRaw(Delta, Gamma, Vega, Theta, OptionPrice, UnderlyingPrice, ImpliedVolatility * 0.01, IVRank, DaysToExpiry);
        }

        internal void UpdatePremiumIntelligence100(IReadOnlyList<double> longValues, IReadOnlyList<double> shortValues)
        {
            // The two lists are the populations the raw scores are ranked against. Ties count as
            // at-or-below, so a raw score that appears in its own list and is the largest there
            // gets exactly 100.
            LongPremiumIntelligence100 = (calneVo.Extensions.IsValidPrice(LongPremiumIntelligenceRaw) ? ComputePercentile(LongPremiumIntelligenceRaw, longValues) : 0.0);
            ShortPremiumIntelligence100 = (calneVo.Extensions.IsValidPrice(ShortPremiumIntelligenceRaw) ? ComputePercentile(ShortPremiumIntelligenceRaw, shortValues) : 0.0);
        }

        internal void UpdateSignal()
        {
            // Must follow UpdatePremiumIntelligence100. Every later update checks the Signal set
            // here.
            Signal = ResolveSignal(LongPremiumIntelligence100, ShortPremiumIntelligence100);
        }

        internal void UpdateBreakEven(double rate)
        {
            TimeSpan remaining = TimeToExpiry;
            // Remaining time becomes years through ctlMarketStrategy.GetDurationInUnit divided by
            // 365. Because compounded is false, the result is just strike plus or minus
            // OptionPrice, and rate and years do not change it.
            BEP = new double?(ComputeBreakEven(Series, Strike, OptionPrice, rate, ctlMarketStrategy.GetDurationInUnit(ref remaining, 'ũ', 'ų') / 365.0, false));
        }

        internal void UpdateProbabilities(double rate)
        {
            // direction is +1 for LongCandidate, -1 for ShortCandidate and 0 otherwise. With 0 the
            // method returns and leaves the earlier probabilities unchanged.
            int direction = 0;
            PremiumIntelligenceSignal signal = Signal;
            if (signal != PremiumIntelligenceSignal.LongCandidate)
            {
                if (signal == PremiumIntelligenceSignal.ShortCandidate)
                {
                    direction = -1;
                }
            }
            else
            {
                direction = 1;
            }
            if (direction == 0)
            {
                return;
            }
            TimeSpan remaining = TimeToExpiry;
            // Years are the converted duration over 365 and sigma is IV over 100. Dividend yield
            // is fixed at 0 in both calls below.
            double years = ctlMarketStrategy.GetDurationInUnit(ref remaining, '×', 'Í') / 365.0;
            double sigma = ImpliedVolatility * 0.01;
            ProfitProbabilityAtExpiry = new double?(ComputeProfitProbability(Series, direction, UnderlyingPrice, Strike, OptionPrice, years, sigma, rate, 0.0, false));
            // The touch barrier is break even, crossed upward for calls and downward for any other
            // series.
            BreakEvenTouchProbability = new double?(ComputeTouchProbability(Series, direction, UnderlyingPrice, Strike, OptionPrice, years, sigma, rate, 0.0, false));
        }

        internal void UpdateScores(double rate)
        {
            // Only long candidates are handled here; short candidates get their risks and score
            // from UpdateShortScore.
            if (Signal != PremiumIntelligenceSignal.LongCandidate)
            {
                return;
            }
            TimeSpan remaining = TimeToExpiry;
            double years = ctlMarketStrategy.GetDurationInUnit(ref remaining, '\u0090', '\u008A') / 365.0;
            double sigma = ImpliedVolatility * 0.01;
            // This is the underlying move needed to gain half the option price at the current
            // delta. A price of 2 with an effective delta of 0.4 gives 2.5.
            double targetMove = ComputeTargetMove(OptionPrice, Delta, 0.5);
            // A call tests an up-touch of spot plus the move, and any other series a down-touch of
            // spot minus the move. The result is a percent from 0 to 100.
            ProfitTargetTouchProbability = new double?(100.0 * Clamp01((Series != OptionSeries.CALL) ? TouchProbabilityDown(UnderlyingPrice, UnderlyingPrice - targetMove, years, sigma, rate, 0.0) : TouchProbabilityUp(UnderlyingPrice, UnderlyingPrice + targetMove, years, sigma, rate, 0.0)));
            double thetaRisk = ComputeThetaRisk(Theta, OptionPrice, DaysToExpiry);
            VegaRisk = new double?(ComputeVegaRisk(Vega, OptionPrice, sigma));
            double expectedMove = ComputeExpectedMove(UnderlyingPrice, sigma, years);
            // expectedMove is 0 when years or sigma is not positive. A positive target then makes
            // the ratio positive infinity, which ScaleDown turns into a moveScore of 0.
            MoveRatio = new double?(targetMove / expectedMove);
            // Both nullable inputs were assigned just above, so these .Value reads always have a
            // value.
            LongScore = new double?(ComputeLongScore(LongPremiumIntelligence100, ShortPremiumIntelligence100, ProfitTargetTouchProbability.Value, thetaRisk, VegaRisk.Value, IVRank, MoveRatio.Value));
        }

        internal void UpdateShortScore()
        {
            // For the same ShortCandidate signal, UpdateProbabilities must run first, because this
            // reads ProfitProbabilityAtExpiry and BreakEvenTouchProbability through .Value.
            if (Signal != PremiumIntelligenceSignal.ShortCandidate)
            {
                return;
            }
            double sigma = ImpliedVolatility * 0.01;
            GammaRisk = new double?(ComputeGammaRisk(UnderlyingPrice, sigma, Gamma, OptionPrice));
            VegaRisk = new double?(ComputeVegaRisk(Vega, OptionPrice, sigma));
            ShortScore = new double?(ComputeShortScore(ShortPremiumIntelligence100, LongPremiumIntelligence100, ProfitProbabilityAtExpiry.Value, BreakEvenTouchProbability.Value, GammaRisk.Value, VegaRisk.Value));
        }

        /// <summary>
        /// Maps value against reference onto 0-100. The reference tier sets the ceiling: 100 at 85
        /// or more, 80 at 70 or more, 60 below that. The ratio is capped at 1 and raised to
        /// exponent, so value 60 with reference 80 gives weight 80, ratio 0.75 and 0.75^4 ≈ 0.316,
        /// a score of about 25.3. Non-finite input, a negative value or a non-positive reference
        /// gives 0.
        /// </summary>
        internal static double ComputeScore(double value, double reference, double exponent = 4.0)
        {
            if (IxroLio.Tools.SerializationSupport.IsInfiniteValue(value, 679, '˶') || DpdChartControl.IsNaNValue(value, 110, 62))
            {
                return 0.0;
            }
            if (IxroLio.Tools.SerializationSupport.IsInfiniteValue(reference, 819, '͢') || DpdChartControl.IsNaNValue(reference, 649, 729))
            {
                return 0.0;
            }
            if (value < 0.0 || reference <= 0.0)
            {
                return 0.0;
            }
            double weight;
            if (reference >= 85.0)
            {
                weight = 100.0;
            }
            else if (reference >= 70.0)
            {
                weight = 80.0;
            }
            else
            {
                weight = 60.0;
            }
            double ratio = value / reference;
            // A value at or above reference caps the ratio at 1, so the score reaches the tier
            // weight and never goes beyond it.
            if (ratio < 0.0)
            {
                ratio = 0.0;
            }
            else if (ratio > 1.0)
            {
                ratio = 1.0;
            }
            return Math.Max(0.0, Math.Min(100.0, weight * Math.Pow(ratio, exponent)));
        }

        /// <summary>
        /// 70 or more counts as high and 40 or less as low. Both high gives StructureOnly, exactly
        /// one high picks that side, both low gives Avoid, and anything else is Neutral. Examples:
        /// 80/80 StructureOnly, 75/50 LongCandidate, 50/72 ShortCandidate, 30/35 Avoid, 50/30
        /// Neutral.
        /// </summary>
        private static PremiumIntelligenceSignal ResolveSignal(double longScore100, double shortScore100)
        {
            bool longHigh = longScore100 >= 70.0;
            bool shortHigh = shortScore100 >= 70.0;
            bool longLow = longScore100 <= 40.0;
            bool shortLow = shortScore100 <= 40.0;
            if (longHigh && shortHigh)
            {
                return PremiumIntelligenceSignal.StructureOnly;
            }
            if (longHigh && !shortHigh)
            {
                return PremiumIntelligenceSignal.LongCandidate;
            }
            if (!longHigh && shortHigh)
            {
                return PremiumIntelligenceSignal.ShortCandidate;
            }
            if (longLow && shortLow)
            {
                return PremiumIntelligenceSignal.Avoid;
            }
            return PremiumIntelligenceSignal.Neutral;
        }

        /// <summary>
        /// Multiplies three factors: a delta factor capped at 1, vega per unit of theta, and the
        /// square root of the year fraction. A non-positive dte or any NaN or infinite greek
        /// returns 0 before any arithmetic.
        /// </summary>
        private static double ComputeLongPremiumRaw(double delta, double vega, double theta, int dte)
        {
            if (dte <= 0)
            {
                return 0.0;
            }
            if (DpdChartControl.IsNaNValue(delta, 266, 346))
            {
                return 0.0;
            }
            if (DpdChartControl.IsNaNValue(vega, 524, 604))
            {
                return 0.0;
            }
            if (DpdChartControl.IsNaNValue(theta, 284, 332))
            {
                return 0.0;
            }
            if (IxroLio.Tools.SerializationSupport.IsInfiniteValue(delta, 705, 'ʐ'))
            {
                return 0.0;
            }
            if (IxroLio.Tools.SerializationSupport.IsInfiniteValue(vega, 538, 'ɋ'))
            {
                return 0.0;
            }
            if (IxroLio.Tools.SerializationSupport.IsInfiniteValue(theta, 201, '\u0098'))
            {
                return 0.0;
            }
            double deltaFactor = Math.Min(1.0, 2.0 * PayoffChartPanel.ApplyMathFunction(delta, 332, 295));
            // The 1e-6 floor stops a zero theta from dividing by zero. Vega 0.2 with theta -0.05
            // gives 4.
            double vegaToTheta = Math.Abs(vega) / Math.Max(Math.Abs(theta), 1E-06);
            // dte 91 gives sqrt(0.2493) ≈ 0.499, so longer-dated options score higher. With a
            // delta factor of 0.8 and the vega ratio of 4 above, the raw score is 0.8 × 4 × 0.499
            // ≈ 1.6.
            double timeFactor = Math.Sqrt(dte / 365.0);
            return deltaFactor * vegaToTheta * timeFactor;
        }

        /// <summary>
        /// Returns 0 for a non-positive dte, price, spot or IV, or for any non-finite input.
        /// Otherwise it multiplies a delta score, a theta yield, premium relative to the expected
        /// move and an IV-rank factor, then divides by a gamma and vega penalty.
        /// </summary>
        private static double ComputeShortPremiumRaw(double delta, double gamma, double vega, double theta, double optionPrice, double underlyingPrice, double iv, double ivRank, int dte)
        {
            if (dte <= 0)
            {
                return 0.0;
            }
            if (optionPrice <= 0.0)
            {
                return 0.0;
            }
            if (underlyingPrice <= 0.0)
            {
                return 0.0;
            }
            if (iv <= 0.0)
            {
                return 0.0;
            }
            if (!IsFinite(delta) || !IsFinite(gamma) || !IsFinite(vega) || !IsFinite(theta))
            {
                return 0.0;
            }
            if (!IsFinite(optionPrice) || !IsFinite(underlyingPrice) || !IsFinite(iv) || !IsFinite(ivRank))
            {
                return 0.0;
            }
            double deltaFactor = ctlOptionEvaluator.ApplyBoundFunction(1.0, 2.0 * PayoffChartPanel.ApplyMathFunction(delta, 228, 143), ';', '͗');
            // A lower bounded delta factor gives a higher deltaScore, so further-from-the-money
            // options are favoured.
            double deltaScore = 1.0 - deltaFactor;
            // The transformed theta is taken per unit of option price; the price is first bounded
            // against 1e-6 through ctlOptionEvaluator.ApplyBoundFunction.
            double thetaYield = PayoffChartPanel.ApplyMathFunction(theta, 1023, 916) / ctlOptionEvaluator.ApplyBoundFunction(optionPrice, 1E-06, '\u0099', '³');
            // The expected move is spot times IV fraction times DpdChartControl.ComputeSqrtCeiling
            // of the year fraction, and premiumToMove then compares the option price with it.
            double expectedMove = underlyingPrice * iv * DpdChartControl.ComputeSqrtCeiling(dte / 365.0, 'Ȧ', 'ɛ');
            double premiumToMove = optionPrice / ctlOptionEvaluator.ApplyBoundFunction(expectedMove, 1E-06, 'Û', 'ñ');
            // rankFactor runs from 0.5 to 1.5, so an IVRank of 60 gives 1.1 and a higher
            // volatility rank raises the score.
            double rankFactor = 0.5 + Clamp(ivRank / 100.0, 0.0, 1.0);
            double gammaLoad = PayoffChartPanel.ApplyMathFunction(gamma, 90, 49) * underlyingPrice / ctlOptionEvaluator.ApplyBoundFunction(PayoffChartPanel.ApplyMathFunction(delta, 408, 499), 0.05, 'ɠ', 'Ɋ');
            double vegaLoad = Math.Abs(vega) / Math.Max(optionPrice, 1E-06);
            // Gamma and vega loads are added to 1 and divided out of the product. Vega 0.3 with
            // price 1.5 gives a vegaLoad of 0.2.
            double penalty = 1.0 + gammaLoad + vegaLoad;
            return deltaScore * thetaYield * premiumToMove * rankFactor / penalty;
        }

        /// <summary>
        /// Returns the percentage of finite list entries at or below value. For [10, 20, 30, NaN]
        /// and value 20, count is 3 and below is 2, giving about 66.7. A non-finite value, a null
        /// or empty list, or a list with no finite entries gives 0.
        /// </summary>
        private static double ComputePercentile(double value, IReadOnlyList<double> values)
        {
            if (!IsFinite(value))
            {
                return 0.0;
            }
            if (values == null || values.Count == 0)
            {
                return 0.0;
            }
            int count = 0;
            int below = 0;
            foreach (double current in values)
            {
                if (IsFinite(current))
                {
                    count++;
                    if (current <= value)
                    {
                        below++;
                    }
                }
            }
            if (count == 0)
            {
                return 0.0;
            }
            return 100.0 * below / count;
        }

        private static double Clamp(double value, double min, double max)
        {
            if (value < min)
            {
                return min;
            }
            if (value > max)
            {
                return max;
            }
            return value;
        }

        /// <summary>
        /// A value is finite only when neither DpdChartControl.IsNaNValue nor
        /// SerializationSupport.IsInfiniteValue flags it. Both the percentile and the short raw
        /// score rely on this check.
        /// </summary>
        private static bool IsFinite(double value)
        {
            if (DpdChartControl.IsNaNValue(value, 172, 252))
            {
                return false;
            }
            return !IxroLio.Tools.SerializationSupport.IsInfiniteValue(value, 74, '\u001B');
        }

        /// <summary>
        /// Lognormal probability that the price ends above level, with drift equal to rate minus
        /// dividend minus half the variance. With no time left it compares spot with level
        /// directly. With zero volatility it compares spot grown through ApplyMathFunction of (rate
        /// - dividend) × years. A non-positive level is always exceeded.
        /// </summary>
        private static double ProbabilityAbove(double spot, double level, double years, double sigma, double rate, double dividendYield)
        {
            if (years <= 0.0)
            {
                return (spot > level) ? 1.0 : 0.0;
            }
            if (sigma <= 0.0)
            {
                return (spot * PayoffChartPanel.ApplyMathFunction((rate - dividendYield) * years, 559, 579) > level) ? 1.0 : 0.0;
            }
            if (level <= 0.0)
            {
                return 1.0;
            }
            double deviation = sigma * DpdChartControl.ComputeSqrtCeiling(years, 'έ', 'ϐ');
            double drift = rate - dividendYield - 0.5 * sigma * sigma;
            // The standardized distance is the log of spot over level plus the drift over the
            // horizon, divided by sigma times the root of the years. NormalCdf then turns it into
            // a probability, clamped to 0..1.
            return Clamp01(NormalCdf((SymbolGridControl.ComputeLogarithm(spot / level, 252, 251) + drift * years) / deviation));
        }

        private static double ProbabilityBelow(double spot, double level, double years, double sigma, double rate, double dividendYield)
        {
            // The complement of ProbabilityAbove. In the degenerate branches a spot exactly at
            // level counts as below.
            return Clamp01(1.0 - ProbabilityAbove(spot, level, years, sigma, rate, dividendYield));
        }

        private static double ComputeBreakEven(OptionSeries series, double strike, double optionPrice, double rate, double years, bool compounded = false)
        {
            // The compounded flag scales the premium through ApplyMathFunction of rate × years.
            // Every call in this class passes false, so the break even is strike ± optionPrice: a
            // call at strike 100 priced 3 gives 103, a put gives 97.
            double premium = (compounded ? (optionPrice * PayoffChartPanel.ApplyMathFunction(rate * years, 408, 500)) : optionPrice);
            if (series == OptionSeries.CALL)
            {
                return strike + premium;
            }
            return strike - premium;
        }

        /// <summary>
        /// Long calls and short puts profit above break even; long puts and short calls profit
        /// below it. The chosen side's probability is clamped and returned as a percent.
        /// </summary>
        private static double ComputeProfitProbability(OptionSeries series, int direction, double spot, double strike, double optionPrice, double years, double sigma, double rate, double dividendYield, bool compounded = false)
        {
            double breakEven = ComputeBreakEven(series, strike, optionPrice, rate, years, compounded);
            double probability;
            if (series == OptionSeries.CALL)
            {
                probability = (direction > 0) ? ProbabilityAbove(spot, breakEven, years, sigma, rate, dividendYield) : ProbabilityBelow(spot, breakEven, years, sigma, rate, dividendYield);
            }
            else
            {
                probability = (direction > 0) ? ProbabilityBelow(spot, breakEven, years, sigma, rate, dividendYield) : ProbabilityAbove(spot, breakEven, years, sigma, rate, dividendYield);
            }
            return 100.0 * Clamp01(probability);
        }

        /// <summary>
        /// Probability that the price touches an upper barrier before the horizon: a direct normal
        /// term plus a reflected term weighted by ApplyMathFunction of
        /// 2·drift·logDistance/variance. A barrier already at or below spot counts as touched. With
        /// no time left, only the current spot is checked.
        /// </summary>
        private static double TouchProbabilityUp(double spot, double barrier, double years, double sigma, double rate, double dividendYield)
        {
            if (years <= 0.0)
            {
                return (spot >= barrier) ? 1.0 : 0.0;
            }
            if (barrier <= spot)
            {
                return 1.0;
            }
            if (sigma <= 0.0)
            {
                return (spot * PayoffChartPanel.ApplyMathFunction((rate - dividendYield) * years, 860, 816) >= barrier) ? 1.0 : 0.0;
            }
            double deviation = sigma * DpdChartControl.ComputeSqrtCeiling(years, 'ͻ', '̆');
            double variance = sigma * sigma;
            double drift = rate - dividendYield - 0.5 * variance;
            double logDistance = SymbolGridControl.ComputeLogarithm(barrier / spot, 21, 18);
            double direct = NormalCdf((drift * years - logDistance) / deviation);
            double reflected = PayoffChartPanel.ApplyMathFunction(2.0 * drift * logDistance / variance, 814, 834) * NormalCdf((-drift * years - logDistance) / deviation);
            return Clamp01(direct + reflected);
        }

        /// <summary>
        /// Mirror of TouchProbabilityUp for a lower barrier, with the log distance taken as spot
        /// over barrier. A barrier at or above spot is already touched, and a barrier at or below 0
        /// is never reached.
        /// </summary>
        private static double TouchProbabilityDown(double spot, double barrier, double years, double sigma, double rate, double dividendYield)
        {
            if (years <= 0.0)
            {
                return (spot <= barrier) ? 1.0 : 0.0;
            }
            if (barrier >= spot)
            {
                return 1.0;
            }
            if (barrier <= 0.0)
            {
                return 0.0;
            }
            if (sigma <= 0.0)
            {
                return (spot * PayoffChartPanel.ApplyMathFunction((rate - dividendYield) * years, 128, 236) <= barrier) ? 1.0 : 0.0;
            }
            double deviation = sigma * DpdChartControl.ComputeSqrtCeiling(years, 'ͺ', '̇');
            double variance = sigma * sigma;
            double drift = rate - dividendYield - 0.5 * variance;
            double logDistance = SymbolGridControl.ComputeLogarithm(spot / barrier, 19, 20);
            double direct = NormalCdf((-drift * years - logDistance) / deviation);
            double reflected = PayoffChartPanel.ApplyMathFunction(-2.0 * drift * logDistance / variance, 119, 27) * NormalCdf((drift * years - logDistance) / deviation);
            return Clamp01(direct + reflected);
        }

        /// <summary>
        /// The barrier side depends on the series: calls test an up-touch of break even and other
        /// series a down-touch. The result is returned as a percent from 0 to 100.
        /// </summary>
        private static double ComputeTouchProbability(OptionSeries series, int direction, double spot, double strike, double optionPrice, double years, double sigma, double rate, double dividendYield, bool compounded = false)
        {
            double breakEven = ComputeBreakEven(series, strike, optionPrice, rate, years, compounded);
            double probability = ((series != OptionSeries.CALL) ? TouchProbabilityDown(spot, breakEven, years, sigma, rate, dividendYield) : TouchProbabilityUp(spot, breakEven, years, sigma, rate, dividendYield));
            return 100.0 * Clamp01(probability);
        }

        /// <summary>
        /// Polynomial approximation of the standard normal CDF, evaluated on |x| and mirrored for
        /// negative x as 1 minus the result. At x = 0, t is 1 and the polynomial is the sum of the
        /// five coefficients, about 1.2533.
        /// </summary>
        private static double NormalCdf(double x)
        {
            double sign;
            if (x < 0.0)
            {
                sign = -1.0;
                x = 0.0 - x;
            }
            else
            {
                sign = 1.0;
            }
            double t = 1.0 / (1.0 + 0.2316419 * x);
            double b1 = 0.31938153;
            double b2 = -0.356563782;
            double b3 = 1.781477937;
            double b4 = -1.821255978;
            double b5 = 1.330274429;
            double polynomial = ((((b5 * t + b4) * t + b3) * t + b2) * t + b1) * t;
            // The density term is built from -x²/2 and 2π through the helper functions. The tail
            // estimate is that term times the polynomial.
            double density = PayoffChartPanel.ApplyMathFunction(-0.5 * x * x, 388, 488) / DpdChartControl.ComputeSqrtCeiling(Math.PI * 2.0, 'H', '5');
            double cdf = 1.0 - density * polynomial;
            if (sign != 1.0)
            {
                return 1.0 - cdf;
            }
            return cdf;
        }

        /// <summary>
        /// NaN maps to 0 rather than to an endpoint. Infinities fall into the range checks, so
        /// negative infinity gives 0 and positive infinity gives 1.
        /// </summary>
        private static double Clamp01(double value)
        {
            if (DpdChartControl.IsNaNValue(value, 375, 295))
            {
                return 0.0;
            }
            if (value < 0.0)
            {
                return 0.0;
            }
            if (value > 1.0)
            {
                return 1.0;
            }
            return value;
        }

        /// <summary>
        /// Values flagged by IsNaNValue or IsInfiniteValue give 0, not 0 or 100 by sign. Every
        /// final score passes through here.
        /// </summary>
        private static double Clamp100(double value)
        {
            if (DpdChartControl.IsNaNValue(value, 702, 750))
            {
                return 0.0;
            }
            if (IxroLio.Tools.SerializationSupport.IsInfiniteValue(value, 313, 'Ũ'))
            {
                return 0.0;
            }
            if (value < 0.0)
            {
                return 0.0;
            }
            if (value > 100.0)
            {
                return 100.0;
            }
            return value;
        }

        /// <summary>
        /// Linear map of low..high onto 0..100, clamped: ScaleUp(37.5, 20, 55) gives 50, values at
        /// or below low give 0 and values at or above high give 100. An inverted or empty range
        /// gives 0.
        /// </summary>
        private static double ScaleUp(double value, double low, double high)
        {
            if (high <= low)
            {
                return 0.0;
            }
            return Clamp100(100.0 * (value - low) / (high - low));
        }

        /// <summary>
        /// Inverted map where a lower value scores higher: ScaleDown(22.5, 10, 35) gives 50 and
        /// anything at or below low gives 100.
        /// </summary>
        private static double ScaleDown(double value, double low, double high)
        {
            if (high <= low)
            {
                return 0.0;
            }
            return Clamp100(100.0 * (high - value) / (high - low));
        }

        /// <summary>
        /// Percent of option price lost when spot jumps by two daily moves, with the daily move
        /// taken as spot times sigma over ComputeSqrtCeiling of 252. For example, a shock of 3 and
        /// a gamma term of 0.05 give 0.5 × 0.05 × 9 = 0.225, which is 11.25 at price 2. A
        /// non-positive price counts as the worst case, 100.
        /// </summary>
        private static double ComputeGammaRisk(double spot, double sigma, double gamma, double optionPrice)
        {
            if (optionPrice <= 0.0)
            {
                return 100.0;
            }
            double dailyMove = spot * sigma / DpdChartControl.ComputeSqrtCeiling(252.0, '\u009D', 'à');
            double shock = 2.0 * dailyMove;
            double gammaLoss = 0.5 * PayoffChartPanel.ApplyMathFunction(gamma, 229, 142) * shock * shock;
            return 100.0 * gammaLoss / optionPrice;
        }

        /// <summary>
        /// Percent of option price lost for a volatility shock taken from ApplyBoundFunction of 3.0
        /// and 20 % of sigma. A non-positive price returns 100.
        /// </summary>
        private static double ComputeVegaRisk(double vega, double optionPrice, double sigma)
        {
            if (optionPrice <= 0.0)
            {
                return 100.0;
            }
            double volatilityShock = ctlOptionEvaluator.ApplyBoundFunction(3.0, sigma * 0.2, '͢', '͈');
            double vegaLoss = PayoffChartPanel.ApplyMathFunction(vega, 650, 737) * volatilityShock;
            return 100.0 * vegaLoss / optionPrice;
        }

        /// <summary>
        /// Blends a low IV rank, weighted 0.6, with low vega risk, weighted 0.4. IVRank 30 and
        /// vegaRisk 40 give 70 and 50, so 42 + 20 = 62.
        /// </summary>
        private static double ComputeVolatilityScore(double vegaRisk, double ivRank)
        {
            ivRank = Clamp100(ivRank);
            double rankScore = 100.0 - ivRank;
            double riskScore = ScaleDown(vegaRisk, 15.0, 65.0);
            return Clamp100(0.6 * rankScore + 0.4 * riskScore);
        }

        /// <summary>
        /// Underlying move needed to earn targetRatio of the premium at the current delta. The
        /// effective delta comes from ApplyBoundFunction with 0.05, which keeps a near-zero delta
        /// out of the divisor.
        /// </summary>
        private static double ComputeTargetMove(double optionPrice, double delta, double targetRatio = 0.5)
        {
            double effectiveDelta = ctlOptionEvaluator.ApplyBoundFunction(PayoffChartPanel.ApplyMathFunction(delta, 348, 311), 0.05, 'È', 'â');
            return optionPrice * targetRatio / effectiveDelta;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static double ComputeThetaHorizon(double dte)
        {
            // The horizon is never less than 1, because Math.Max wraps the bounded value of 7 and
            // a quarter of dte.
            return Math.Max(1.0, ctlOptionEvaluator.ApplyBoundFunction(7.0, dte * 0.25, '̗', '̾'));
        }

        /// <summary>
        /// Premium share lost to theta over that horizon, as a percent. A non-positive price
        /// returns 100, which ScaleDown in ComputeLongScore turns into a thetaScore of 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static double ComputeThetaRisk(double theta, double optionPrice, double dte)
        {
            if (optionPrice <= 0.0)
            {
                return 100.0;
            }
            double horizon = ComputeThetaHorizon(dte);
            return 100.0 * PayoffChartPanel.ApplyMathFunction(theta, 404, 511) * horizon / optionPrice;
        }

        /// <summary>
        /// One-sigma move over the horizon, in price units. It returns 0 for a non-positive time or
        /// volatility, and UpdateScores divides by this value.
        /// </summary>
        private static double ComputeExpectedMove(double spot, double sigma, double years)
        {
            if (years <= 0.0)
            {
                return 0.0;
            }
            if (sigma <= 0.0)
            {
                return 0.0;
            }
            return spot * sigma * DpdChartControl.ComputeSqrtCeiling(years, 'Ϗ', 'β');
        }

        /// <summary>
        /// The weights 0.3, 0.15, 0.2, 0.12, 0.1 and 0.13 sum to 1. long100 80, short100 20 and
        /// sub-scores of 50, 50, 62 and 50 give 24 + 12 + 10 + 6 + 6.2 + 6.5 = 64.7.
        /// </summary>
        private static double ComputeLongScore(double longScore100, double shortScore100, double targetTouchProbability, double thetaRisk, double vegaRisk, double ivRank, double moveRatio)
        {
            double touchScore = ScaleUp(targetTouchProbability, 20.0, 55.0);
            double thetaScore = ScaleDown(thetaRisk, 10.0, 35.0);
            double volatilityScore = ComputeVolatilityScore(vegaRisk, ivRank);
            double moveScore = ScaleDown(moveRatio, 0.6, 1.4);
            return Clamp100(0.3 * longScore100 + 0.15 * (100.0 - shortScore100) + 0.2 * touchScore + 0.12 * thetaScore + 0.1 * volatilityScore + 0.13 * moveScore);
        }

        /// <summary>
        /// The weights 0.3, 0.2, 0.2, 0.15, 0.075 and 0.075 sum to 1. short100 85 and long100 10,
        /// with profit probability 70, touch 45, gamma risk 25 and vega risk 37.5 each scaling to
        /// 50, give 25.5 + 18 + 10 + 7.5 + 3.75 + 3.75 = 68.5.
        /// </summary>
        private static double ComputeShortScore(double shortScore100, double longScore100, double profitProbability, double breakEvenTouchProbability, double gammaRisk, double vegaRisk)
        {
            double probabilityScore = ScaleUp(profitProbability, 55.0, 85.0);
            double touchScore = ScaleDown(breakEvenTouchProbability, 30.0, 60.0);
            double gammaScore = ScaleDown(gammaRisk, 10.0, 40.0);
            double vegaScore = ScaleDown(vegaRisk, 15.0, 60.0);
            return Clamp100(0.3 * shortScore100 + 0.2 * (100.0 - longScore100) + 0.2 * probabilityScore + 0.15 * touchScore + 0.075 * gammaScore + 0.075 * vegaScore);
        }

        /// <summary>
        /// Fields are serialized into a private memory buffer first, and the finished buffer is
        /// handed to writer in one call. A null writer writes nothing.
        /// </summary>
        internal void WriteTo(BinaryWriter writer)
        {
            if (writer != null)
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
                    {
                        // ReadEntry rejects a block whose magic number differs and uses the
                        // version, 3 here, to decide which trailing fields exist.
                        binaryWriter.Write(298233426);
                        binaryWriter.Write(3);
                        if (ProbabilityMapCalculator.IsEmptyValue(TradingClass, 'ȥ', 622))
                        {
                            TradingClass = string.Empty;
                        }
                        binaryWriter.Write(Underlying);
                        binaryWriter.Write(TradingClass);
                        binaryWriter.Write(Expiration.ToBinary());
                        binaryWriter.Write((int)Series);
                        binaryWriter.Write(Strike);
                        TimeSpan remaining = TimeToExpiry;
                        // TimeToExpiry is stored as a double from GetDurationInUnit and rebuilt by
                        // frmAnalysisChartSettings.ToTimeSpan in ReadEntry, so these two
                        // conversions must stay paired.
                        binaryWriter.Write(ctlMarketStrategy.GetDurationInUnit(ref remaining, 'ʸ', 'ʣ'));
                        binaryWriter.Write(Bid);
                        binaryWriter.Write(Ask);
                        binaryWriter.Write(Last);
                        binaryWriter.Write(OptionPrice);
                        binaryWriter.Write(UnderlyingPrice);
                        binaryWriter.Write(ImpliedVolatility);
                        binaryWriter.Write(IVRank);
                        binaryWriter.Write(Delta);
                        binaryWriter.Write(Gamma);
                        binaryWriter.Write(Theta);
                        binaryWriter.Write(Vega);
                        binaryWriter.Write(Rho);
                        binaryWriter.Write(LongPremiumIntelligenceRaw);
                        binaryWriter.Write(ShortPremiumIntelligenceRaw);
                        binaryWriter.Write(LongPremiumIntelligence100);
                        binaryWriter.Write(ShortPremiumIntelligence100);
                        binaryWriter.Write((int)Signal);
                        // Nullable doubles go through SerializationSupport helpers, so a null is
                        // restored as null rather than as 0.
                        SerializationSupport.WriteNullableDouble(binaryWriter, BEP);
                        SerializationSupport.WriteNullableDouble(binaryWriter, ProfitProbabilityAtExpiry);
                        SerializationSupport.WriteNullableDouble(binaryWriter, BreakEvenTouchProbability);
                        SerializationSupport.WriteNullableDouble(binaryWriter, ProfitTargetTouchProbability);
                        SerializationSupport.WriteNullableDouble(binaryWriter, GammaRisk);
                        SerializationSupport.WriteNullableDouble(binaryWriter, VegaRisk);
                        SerializationSupport.WriteNullableDouble(binaryWriter, MoveRatio);
                        SerializationSupport.WriteNullableDouble(binaryWriter, LongScore);
                        SerializationSupport.WriteNullableDouble(binaryWriter, ShortScore);
                        // The version-2 and version-3 fields come last, so a block written by an
                        // older version simply ends before them and ReadEntry skips them by
                        // version.
                        binaryWriter.Write(OptionSymbol);
                        binaryWriter.Write(ChainElement);
                        // The whole block goes to the outer writer through calneVo.LoadSave.Write,
                        // which ReadEntry mirrors with calneVo.LoadSave.Read.
                        calneVo.LoadSave.Write(writer, memoryStream);
                    }
                }
            }
        }

        /// <summary>
        /// A null reader or a wrong magic number returns null instead of throwing. Everything else
        /// is parsed from the block in the order WriteTo wrote it.
        /// </summary>
        internal static PIEntry ReadEntry(BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            using (MemoryStream memoryStream = new MemoryStream())
            {
                calneVo.LoadSave.Read(reader, memoryStream);
                // The position is reset so that parsing starts at the magic number.
                memoryStream.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader binaryReader = new BinaryReader(memoryStream))
                {
                    if (binaryReader.ReadInt32() != 298233426)
                    {
                        return null;
                    }
                    int version = binaryReader.ReadInt32();
                    // Object initializers evaluate in textual order, so this list is the read
                    // order and must match WriteTo field for field.
                    PIEntry entry = new PIEntry
                    {
                        Underlying = binaryReader.ReadSymbolSelection(true),
                        TradingClass = binaryReader.ReadString(),
                        Expiration = DateTime.FromBinary(binaryReader.ReadInt64()),
                        Series = (OptionSeries)binaryReader.ReadInt32(),
                        Strike = binaryReader.ReadDouble(),
                        TimeToExpiry = IxroLio.Tools.Forms.frmAnalysisChartSettings.ToTimeSpan(binaryReader.ReadDouble(), '̎', 854),
                        Bid = binaryReader.ReadDouble(),
                        Ask = binaryReader.ReadDouble(),
                        Last = binaryReader.ReadDouble(),
                        OptionPrice = binaryReader.ReadDouble(),
                        UnderlyingPrice = binaryReader.ReadDouble(),
                        ImpliedVolatility = binaryReader.ReadDouble(),
                        IVRank = binaryReader.ReadDouble(),
                        Delta = binaryReader.ReadDouble(),
                        Gamma = binaryReader.ReadDouble(),
                        Theta = binaryReader.ReadDouble(),
                        Vega = binaryReader.ReadDouble(),
                        Rho = binaryReader.ReadDouble(),
                        LongPremiumIntelligenceRaw = binaryReader.ReadDouble(),
                        ShortPremiumIntelligenceRaw = binaryReader.ReadDouble(),
                        LongPremiumIntelligence100 = binaryReader.ReadDouble(),
                        ShortPremiumIntelligence100 = binaryReader.ReadDouble(),
                        Signal = (PremiumIntelligenceSignal)binaryReader.ReadInt32(),
                        BEP = SerializationSupport.ReadNullableDouble(binaryReader),
                        ProfitProbabilityAtExpiry = SerializationSupport.ReadNullableDouble(binaryReader),
                        BreakEvenTouchProbability = SerializationSupport.ReadNullableDouble(binaryReader),
                        ProfitTargetTouchProbability = SerializationSupport.ReadNullableDouble(binaryReader),
                        GammaRisk = SerializationSupport.ReadNullableDouble(binaryReader),
                        VegaRisk = SerializationSupport.ReadNullableDouble(binaryReader),
                        MoveRatio = SerializationSupport.ReadNullableDouble(binaryReader),
                        LongScore = SerializationSupport.ReadNullableDouble(binaryReader),
                        ShortScore = SerializationSupport.ReadNullableDouble(binaryReader)
                    };
                    // Version 1 blocks have neither trailing field, and version 2 blocks lack
                    // ChainElement. Missing fields keep their defaults.
                    if (version > 1)
                    {
                        entry.OptionSymbol = binaryReader.ReadSymbolSelection(false);
                    }
                    if (version > 2)
                    {
                        entry.ChainElement = binaryReader.ReadOptionChainElement();
                    }
                    return entry;
                }
            }
        }
    }
}
