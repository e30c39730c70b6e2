/*
 * Holds the shared state and helpers of a gamma scalping series built on one option: its levels,
 * distances, delta and gamma values, and two events for suggested trades and log text.
 * GenerateLevels builds the level array by adding scaled option payoffs from the option's
 * calculator object to a baseline of minus InitialAmount, while CalculateHedgeQuantity derives a
 * hedge size from the option's delta. TrySuggestTrade validates an underlying and a target
 * quantity, rounds both to the symbol's minimum amount, then reports the trade through
 * RaiseLogMessage and OnTradeSuggested. ParseLevelsInterval turns a levels multiplier value into a
 * numeric factor, and the static constructor hooks resource resolution before any member of the
 * type runs. Derived types supply trade application and level range setup.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;

using App.Trading;

using elbeRen;

namespace galdaLio
{
	/// <summary>
	/// Derive from this class to create a new kind of gamma scalping.
	/// </summary>
	public abstract partial class GammaScalpingSeries
	{
        /// <summary>
        /// A volatility change (as a whole integer percentage) that will cause an adjustment.
        /// </summary>
        protected const int VOLATILITY_CHANGE_WEIGHT = 40;
        /// <summary>
        /// A constant that guards against division-by-zero and overflow errors.
        /// </summary>
        protected const double DELTA_EPSILON = 0.001;

		/// <summary>
		/// This event is raised when a new suggested trade is available.
		/// </summary>
		public event EventHandler<OnGammaScalpingSuggestedTradeEventArgs> OnTradeSuggested;

		/// <summary>
		/// This event is raised when a log message is ready to be sent.
		/// </summary>
		public event EventHandler<string> OnLogMessage;

		/// <summary>
		/// The option series that this gamma scalping series is based on.
		/// </summary>
		public DataFeed.OptionSeries Series { get; protected set; }

		/// <summary>
		/// The option that the hedge is based on.
		/// </summary>
		public Option Option { get; internal set; }

		/// <summary>
		/// The number of days to expiry since the creation of this series.
		/// </summary>
		public double DaysToExpiry { get; internal set; }

		/// <summary>
		/// The gamma of the option as a percetage.
		/// </summary>
		public double GammaPercent { get; internal set; }

		/// <summary>
		/// The interval between levels in the underlying price.
		/// </summary>
		public double LevelsInterval { get; internal set; }

		/// <summary>
		/// The locked prices that trigger an adjustment.
		/// </summary>
		public double[] Levels { get; internal set; }

		/// <summary>
		/// The constant zero level.
		/// </summary>
		public double ZeroLevel { get; internal set; }

		/// <summary>
		/// The distance to the next level in absolute price.
		/// </summary>
		public virtual double DistanceToNextLevel
		{
			get
			{
                // The backing field is set to NaN by the constructor, so this getter returns NaN
                // until some member assigns the field.
                double distanceToNextLevel = this.m_DistanceToNextLevel;

                return distanceToNextLevel;
			}
		}

		/// <summary>
		/// The distance from the previous level in absolute price.
		/// </summary>
		public virtual double DistanceFromPrevLevel
		{
			get
			{
                // The backing field is readonly, so only a constructor can assign it; the
                // constructor shown sets it to NaN.
                double distanceFromPrevLevel = m_DistanceFromPrevLevel;

                return distanceFromPrevLevel;
			}
		}

		/// <summary>
		/// The distance to the next level as a percentage from the levels interval.
		/// </summary>
		public virtual double DistanceToNextLevelPercent
		{
			get
			{
				// When the check rejects LevelsInterval, the percentage is 0 and no division is
				// attempted.
				if (Underlying.IsInvalidNumber(LevelsInterval, 843, 862))
				{
					return 0;
				}
				else
				{
					if (PersistentTradeList.TransformValue(LevelsInterval, 98, '/') > double.Epsilon)
					{
						// The distance is expressed as a share of the interval and clamped to
						// 0..100: distance 2.5 with interval 10 gives 25, distance 15 gives 100,
						// and a negative distance gives 0. A NaN distance stays NaN, because
						// Math.Min and Math.Max return NaN for a NaN argument.
						return Math.Max(Math.Min(((DistanceToNextLevel * 100) / LevelsInterval), 100), 0);
					}
				}

				// Reached when the transformed interval is at or below double.Epsilon, so the
				// division never runs on such an interval.
				return 0;
			}
		}

		/// <summary>
		/// The distance from the previous level as a percentage from the levels interval.
		/// </summary>
		public virtual double DistanceFromPrevLevelPercent
		{
			get
			{
				// Same rule as DistanceToNextLevelPercent, applied to the distance from the
				// previous level.
				if (Underlying.IsInvalidNumber(LevelsInterval, 766, 747))
				{
					return 0;
				}
				else
				{
					if (PersistentTradeList.TransformValue(LevelsInterval, 1, 'L') > double.Epsilon)
					{
						// Example: distance 4 with interval 8 gives 50. With the NaN the
						// constructor gives the readonly backing field, this line returns NaN
						// whenever the interval passes both checks.
						return Math.Max(Math.Min(((DistanceFromPrevLevel * 100) / LevelsInterval), 100), 0);
					}
				}

				return 0;
			}
		}

        /// <summary>
        /// The initial amount that needs to be added.
        /// </summary>
        public double InitialAmount { get; internal set; }

		/// <summary>
		/// Starts as NaN, set by the constructor.
		/// </summary>
		double m_DistanceToNextLevel;
		readonly double m_DistanceFromPrevLevel;
        /// <summary>
        /// deltaValue and gammaValue are reached only through their Get and Set methods;
        /// TrySuggestTrade stores the rounded target portfolio quantity in gammaValue.
        /// </summary>
        double deltaValue;
        double gammaValue;

        /// <summary>
        /// Set to Normal by the constructor; ParseLevelsInterval converts a value of this enum into
        /// a numeric factor.
        /// </summary>
        internal GammaScalpingLevelsMultiplier levelsMultiplier;
        internal int levelIndex;
        internal double distanceCache;

        internal double GetDeltaValue()
        {
            return this.deltaValue;
        }

        internal void SetDeltaValue(double value)
        {
            this.deltaValue = value;
        }

        internal double GetGammaValue()
        {
            return this.gammaValue;
        }

        internal void SetGammaValue(double value)
        {
            this.gammaValue = value;
        }

        /// <summary>
        /// The index of the last level crossed in the Levels array.
        /// </summary>
        public virtual int LastLevelCrossed
        {
            get
            {
                return this.m_LastLevelCrossed;
            }
        }
        /// <summary>
        /// Readonly, so only a constructor can change it; the constructor shown sets 0.
        /// </summary>
        readonly int m_LastLevelCrossed;

        /// <summary>
        /// Creates the levels array.
        /// </summary>
        internal virtual double[] GenerateLevels(double modelUnderlyingPrice, double modelOptionPrice, int levelsCount, DateTime day)
        {
            // Fewer than one level yields null rather than an empty array, so callers must handle
            // null.
            if (levelsCount < 1)
            {
                return null;
            }

            // Every slot starts at minus InitialAmount; each early return below hands back this
            // baseline unchanged.
            double[] retbuf = Enumerable.Repeat(-this.InitialAmount, levelsCount).ToArray();
            if (retbuf.Length != levelsCount)
                return null;

            // A day equal to either DateTime bound is treated as unusable, and the baseline is
            // returned without pricing.
            if (OptionFiniteDiffAmericanCall.CompareDates(day, DateTime.MinValue, 583, 523) ||
                OptionFiniteDiffAmericanCall.CompareDates(day, DateTime.MaxValue, 944, 1020))
            {
                return retbuf;
            }

            if (Underlying.IsInvalidNumber(modelUnderlyingPrice, 903, 914))
            {
                return retbuf;
            }

            if (Underlying.IsInvalidNumber(modelOptionPrice, 874, 895))
            {
                return retbuf;
            }

            // Ensures the first price is the lower bound and the second the upper bound of the
            // range passed to CalculatePayoffs, whichever order the caller used.
            if (modelOptionPrice < modelUnderlyingPrice)
            {
                var tmp = modelUnderlyingPrice;
                modelUnderlyingPrice = modelOptionPrice;
                modelOptionPrice = tmp;
            }

            // A range with no width, such as both prices equal, returns the baseline.
            if (PersistentTradeList.TransformValue(modelOptionPrice - modelUnderlyingPrice, 540, 'ɑ') < double.Epsilon)
            {
                return retbuf;
            }

            // The using block disposes the calculator object when the block ends, including on the
            // early returns inside it.
            using (OptionCalc optionCalc = this.Option.GetCalcObjectCopy())
            {
                double[] zipped = (double[])PayoffHighlightElement.CalculatePayoffs(optionCalc, modelUnderlyingPrice, modelOptionPrice, levelsCount, day, 53, 66);

                if (zipped == null)
                    return retbuf;

                // The Zip below needs payoffs matching the baseline one for one; any other length
                // falls back to the baseline.
                if (zipped.Length != levelsCount)
                    return retbuf;

                // Example: PositionMultiplier 100 and a GetSign result of 1 give mul 100, so
                // payoffs [1, 2, 3] become [100, 200, 300].
                var mul = this.Option.PositionMultiplier * Portfolio.PortfolioViewCommitmentSettings.GetSign(this.InitialAmount, 405, 500);

                zipped = zipped.Select(d => d * mul).ToArray();

                // Adds each scaled payoff to its baseline slot: with InitialAmount 10 the example
                // above yields [90, 190, 290].
                retbuf = retbuf.Zip(zipped, (z, n) => z + n).ToArray();
            }

            return retbuf;
        }

        internal double CalculateHedgeQuantity(Underlying underlying, double toLevel, double strength)
        {
            if (underlying == null)
            {
                return 0;
            }

            // A multiplier that fails the validity check or is not above double.Epsilon is
            // replaced by 1, so the final division never uses it.
            var multiplier = underlying.Multiplier;
            if (Underlying.IsInvalidNumber(multiplier, 429, 440) ||
                PersistentTradeList.TransformValue(multiplier, 729, 'ʔ') < double.Epsilon)
            {
                multiplier = 1;
            }

            double delta = this.Option.Delta;

            // Result is minus sign(delta) times strength times the square root of |delta| times
            // PositionMultiplier, over the multiplier. Example: delta 0.25, strength 2,
            // PositionMultiplier 100, multiplier 10 gives -(1 * 2 * 0.5 * 100) / 10 = -10.
            return -(Portfolio.PortfolioViewCommitmentSettings.GetSign(delta, 567, 598) * strength * Math.Sqrt(Math.Abs(delta)) * this.Option.PositionMultiplier) / multiplier;
        }

        /// <summary>
        /// Returns false and logs a reason when the underlying, its symbol or the target quantity
        /// is rejected; otherwise logs the trade, raises OnTradeSuggested and logs a buy or sell
        /// line, then returns true.
        /// </summary>
        internal bool TrySuggestTrade(ActionEnum action, Underlying underlying, double currentPortfolioQuantity, int halts, double modelUnderlyingPrice, int maxHalts)
        {
            var currentStrategyName2 = underlying?.Strategy?.Name;

            // The strategy name falls back first to the strategy's suggested name, then to a fixed
            // text, so the log lines always have a name to show.
            if (UnderlyingForward.IsNullOrEmptyCheck(currentStrategyName2, 'ā', 333))
            {
                currentStrategyName2 = underlying?.Strategy?.GetSuggestedName();
            }

            if (UnderlyingForward.IsNullOrEmptyCheck(currentStrategyName2, '\'', 107))
            {
                currentStrategyName2 = FXOptionEuropeanPutBarrierUpIn.DecodeText(8, typeof(WhatIf.WhatIfPlan), 125592074);
            }

            // Checked before any member of underlying is read, because every later step
            // dereferences underlying and its Symbol.
            if (underlying == null ||
                UnderlyingPhysical.AreSymbolsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(underlying.Symbol, null, 265, 337))
            {
                RaiseLogMessage(Underlying.FormatWithArgs<object, string>(FXOptionCall.DecodeString(null, maxHalts, 2131615814, 1), currentStrategyName2, 331, 'Ŝ'));
                return false;
            }

            if (Underlying.IsInvalidNumber(currentPortfolioQuantity, 967, 978))
            {
                RaiseLogMessage(Underlying.FormatWithArgs<object, string>(Portfolio.PortfolioViewBreakDownSettings.DecodeString(typeof(StrategyContext.OnAccountMismatchDelegate), 2001572741, 3), currentStrategyName2, 869, 'Ͳ'));
                return false;
            }

            // The trade is the gap between the target and the current holding: target 150 with 100
            // held suggests buying 50.
            var suggestedUnderlyingTradeQuantity = currentPortfolioQuantity - underlying.Quantity;
            var minimumAmount = underlying.Symbol.MinimumAmount;
            // A minimum amount that fails the range check is replaced by 1 before rounding.
            if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(minimumAmount, 167, 129))
            {
                minimumAmount = 1;
            }

            // Both the trade and the target are rounded with the same minimum amount, so the event
            // carries tick-aligned quantities.
            suggestedUnderlyingTradeQuantity = Resources.SecurityTooltip_it.RoundToTick(suggestedUnderlyingTradeQuantity, minimumAmount, 984, 898);
            currentPortfolioQuantity = Resources.SecurityTooltip_it.RoundToTick(currentPortfolioQuantity, minimumAmount, 714, 656);

            SetGammaValue(currentPortfolioQuantity);
            // Taken from the rounded quantity; the final log line uses it to choose buy text when
            // positive and sell text otherwise.
            int quantitySign = Portfolio.PortfolioViewCommitmentSettings.GetSign(suggestedUnderlyingTradeQuantity, 156, 253);

            // halts is passed by value, so this adjusted count only feeds the message text and
            // does not reach the caller.
            halts = AutoHedgeNormal.ComputeExtremum(halts + 1, maxHalts, 171, '\u0092');

            string tradeDescription = string.Empty;
            // An action outside these four cases leaves the description empty.
            switch(action)
            {
                case ActionEnum.HEDGE:
                    tradeDescription = Resources.GammaScalping.GetHedgeText();
                    break;
                case ActionEnum.CLOSE_AND_HEDGE:
                    tradeDescription = Resources.GammaScalping.GetCloseAndHedgeText();
                    break;
                case ActionEnum.OPTION_TRADE:
                    tradeDescription = Resources.GammaScalping.GetOptionTradeText();
                    break;
                case ActionEnum.OPTION_TRADE_UPDATE_1020:
                    tradeDescription = Resources.GammaScalping.GetOptionTradeUpdateText();
                    break;
            }

            var message = AutoHedgeThreshold.FormatMessage<string, object, object>
                (
                    tradeDescription,
                    halts,
                    EquityChartTemplate.FormatPrice
                    (
                        underlying.Symbol,
                        modelUnderlyingPrice,
                        27,
                        '6'
                    ),
                    509,
                    495
                );
            
            RaiseLogMessage
            (
                FXOptionEuropeanPutBarrierUpOut.FormatText
                (
                    Resources.TradeTooltip.GetString(null, 1573703297, 3),
                    new object[]
                    {
                        SnapshotPropertyElement.ComposeKey(431, 413),
                        currentStrategyName2,
                        underlying.Name ?? string.Empty,
                        underlying.Symbol.Symbol ?? string.Empty,
                        suggestedUnderlyingTradeQuantity.ToString
                        (
                            WarrantCall.DecodeString(638909719, 1, null),
                            (IFormatProvider)Resources.TradeTooltip.GetCulture(389, 413)
                        ),
                        currentPortfolioQuantity.ToString
                        (
                            WarrantCall.DecodeString(638909716, 2, null),
                            (IFormatProvider)Resources.TradeTooltip.GetCulture(883, 875)
                        ),
                        message
                    },
                    'Ţ',
                    322
                )
            );

            // Raised only when a handler is attached; the event carries the rounded trade and
            // target quantities and the formatted message.
            this.OnTradeSuggested?.Invoke
            (
                this,
                new OnGammaScalpingSuggestedTradeEventArgs
                {
                    Strategy = underlying.Strategy,
                    Security = underlying,
                    Symbol = underlying.Symbol,
                    Quantity = suggestedUnderlyingTradeQuantity,
                    FinalPortfolioQuantity = currentPortfolioQuantity,
                    TradeDescription = message
                }
            );

            // Computed after the event has been raised, so handlers do not see this value.
            double toLevel = TradeList.ComputeOrderAmount
            (
                underlying.Symbol,
                suggestedUnderlyingTradeQuantity,
                modelUnderlyingPrice,
                779,
                858
            );

            var underlyingPrice = OptionBlackScholesCall.GetProfitLossText(underlying.Symbol, toLevel, 'ô', 170) as string;

            RaiseLogMessage
            (
                string.Format
                (
                    Portfolio.PortfolioViewBreakDownSettings.DecodeString(typeof(Portfolio.PortfolioViewExposureSettings), 2001572474, 2),
                    new object[]
                    {
                        currentStrategyName2,
                        underlying.Name,
                        quantitySign > 0 ? Resources.GammaScalping.GetBuyText() : Resources.GammaScalping.GetSellText(),
                        Math.Abs(suggestedUnderlyingTradeQuantity).ToString(FXOptionEuropeanPutBarrierUpIn.DecodeText(5, typeof(QuantityFormatKey), 125592083), CultureInfo.InvariantCulture),
                        underlyingPrice,
                        toLevel.ToString(ParameterBuilder.GetFormat(1550697939, 7, 14L), CultureInfo.InvariantCulture),
                        this.Option?.Name
                    }
                )
            );

            // True means the trade was reported, not that any order was placed.
            return true;
        }

        /// <summary>
        /// Any value whose normalized name matches neither prefix, or whose remainder fails to
        /// parse, yields 1.0.
        /// </summary>
        internal static double ParseLevelsInterval(GammaScalpingLevelsMultiplier key)
        {
            object eVal = GreeksComposition.Normalize<string>(calneVo.Extensions.EnumToString<GammaScalpingLevelsMultiplier>(key), 468, 'ƙ');

            if (Portfolio.PortfolioViewExposureSettings.Matches<string, string>(eVal as string, WarrantCall.DecodeString(638909731, 8, null), 'Ļ', 330))
            {
                var value = default(double);

                // The first character is dropped and the remainder parsed with the resource
                // culture; a remainder of "4" returns 4.
                eVal = GreeksComposition.Normalize<string>(FXOptionEuropeanVanillaPut.SubstringFrom<string>((string)eVal, 1, 'ÿ', '¾'), 727, 'ʚ');

                if (AutoHedgeBase.TryParseDouble<IFormatProvider, string>((string)eVal, NumberStyles.Any, Resources.TradeTooltip.GetCulture(308, 300), ref value, 475, 511))
                {
                    return value;
                }

                return 1.0;
            }
            else
            {
                if (Portfolio.PortfolioViewExposureSettings.Matches<string, string>(eVal as string, ChainViewSettings.LookupString(1243081642, null, 6, typeof(BloombergImport.DbBloombergNoHistory)), '͵', 772))
                {
                    var max = default(double);

                    // In this branch the parsed number is inverted, so a remainder of "4" returns
                    // 0.25.
                    eVal = ((string)eVal).Substring(1).Trim();

                    if (double.TryParse(eVal as string, NumberStyles.Any, CultureInfo.InvariantCulture, out max))
                    {
                        return 1.0 / max;
                    }

                    return 1.0;
                }
                else
                {
                    return 1.0;
                }
            }
        }

        /// <summary>
        /// Protected base constructor.
        /// </summary>
        protected GammaScalpingSeries()
		{
            // Distances start as NaN, so the percentage properties return NaN until the distance
            // fields are assigned and the interval passes their checks.
            m_LastLevelCrossed = 0;

            this.m_DistanceToNextLevel = double.NaN;

            this.m_DistanceFromPrevLevel = double.NaN;

            this.levelsMultiplier = GammaScalpingLevelsMultiplier.Normal;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal void RaiseLogMessage(string message)
		{
            // Empty messages are dropped, and with no subscribers the invoke does nothing.
            if (UnderlyingForward.IsNullOrEmptyCheck(message, 'ǥ', 425))
            {
                return;
            }

            this.OnLogMessage?.Invoke(this, message);
		}

        /// <summary>
        /// Static constructor.
        /// </summary>
        [SecuritySafeCritical]
        static GammaScalpingSeries()
        {
            // Runs once, before the first instance is created or any static member is used, so
            // resource lookups made by the members above go through the hooked resolver.
            Resources.SecurityTooltip_it.HookResourceResolve();
        }

        [SecuritySafeCritical]
		internal static OptionCalc CreateOptionCalc(DataFeed.OptionClass cls, DataFeed.OptionSeries series, DataFeed.OptionCalcMethod method, int params1, int params2)
        {
            // Returns null unless params1 XOR params2 equals 73; for example 0 and 73 pass and the
            // calculator is created.
            if (((params1 ^ params2) - 73) != 0)
            {
                return null;
            }

            return OptionCalc.CreateOptionCalc(cls, series, method);
        }

        [SecuritySafeCritical]
        internal static void SetBarrierForeignDomestic<T>(T calcObjectCopy, FXPaymentForeignDomesticEnum foreignDomesticType, int shellChecks, int progression) where T : OptionCalc
        {
            // The barrier setting is changed only when shellChecks XOR progression equals 28;
            // otherwise the call has no effect.
            if (((shellChecks ^ progression) - 28) == 0)
            {
                ((OptionCalc)calcObjectCopy).BarrierForeignDomestic = foreignDomesticType;
            }
        }

        [SecuritySafeCritical]
		internal static string ReplaceText<T>(T input, char oldChar, char newChar, int param1, int param2) where T : class
		{
			// Returns null unless param1 XOR param2 equals 51; past that check, input must be a
			// string, or the cast throws.
			if (((param2 ^ param1) - 51) != 0)
			{
				return null;
			}

			return ((string)(object)input).Replace(oldChar, newChar);
		}

        [SecuritySafeCritical]
		internal static long GetTicks(ref TimeSpan param1, int param2, short param3)
		{
			// Returns 1 instead of the ticks unless param2 XOR param3 equals 105.
			if (((param3 ^ param2) - 105) != 0)
			{
				return 1L;
			}

			return param1.Ticks;
		}

        [SecuritySafeCritical]
		internal static Color PickColor(char level, int index)
		{
			// The char is widened to an int for the XOR; only a result of 50 yields Violet, any
			// other gives the default Color.
			if (((index ^ level) - 50) != 0)
			{
				return default(Color);
			}

			return Color.Violet;
		}
	}
}
