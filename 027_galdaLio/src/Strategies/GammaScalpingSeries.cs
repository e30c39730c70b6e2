/*
 * Holds the shared state and helpers for one option series in a gamma-scalping strategy, leaving
 * the trade check and the level recalculation to subclasses. Most values live in a single mData
 * record behind differently named properties, and the two events keep their handlers in fields
 * that are swapped without locks. TrySuggestTrade turns a target delta into a rounded hedge
 * quantity, stores the rounded target, logs, raises OnTradeSuggested and then logs the order
 * amount. ComputeLevelValues and ComputeHedgeQuantity derive per-level values and hedge sizes from
 * the option's deltas and position multiplier.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using elbeRen;
using DataFeed;
using galdaLio.Options.FX;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using Loader;

namespace galdaLio.Strategies
{
	public abstract class GammaScalpingSeries
	{
		#region					Private fields

		/// <summary>
		/// Backing delegate for OnTradeSuggested; TrySuggestTrade reads it once into a local before
		/// invoking.
		/// </summary>
		private EventHandler<OnGammaScalpingSuggestedTradeEventArgs> onTradeSuggested;

		private Option mOption;
		private double mDaysToExpiry;
		private double mGammaPercent;

		protected const int VOLATILITY_CHANGE_WEIGHT = 40;
		protected const double DELTA_EPSILON = 0.001;
		private readonly double mDistanceFromPrevLevel = double.NaN;
		private readonly int mLastLevelCrossed;

		internal GammaScalpingLevelsMultiplier levelsMultiplier = GammaScalpingLevelsMultiplier.Normal;

		/// <summary>
		/// Shared record behind Series, LevelsInterval, Levels, ZeroLevel, InitialAmount,
		/// DistanceToNextLevel, the volatility and previous-distance helpers, and the log handler.
		/// </summary>
		private FXOptionEuropeanPutBarrierUpOut.BarrierInputs mData = new();
		internal double levelSpacing;
		internal double zeroPoint;

		#endregion

		protected GammaScalpingSeries()
		{
			// DistanceToNextLevel reads NaN until something writes mData.Time.
			mData.Time = double.NaN;
		}

		/// <summary>
		/// Subclasses decide whether a trade is due and report it through the ref flag.
		/// </summary>
		internal abstract bool TryCheckTrade(Underlyings.Underlying underlying, double underlyingPrice, double strategyDelta, ref bool tradeSuggested);

		internal abstract void RecalculateLevels(double underlyingPrice, double strategyDelta);

		#region			Events & Invocators

		public event EventHandler<OnGammaScalpingSuggestedTradeEventArgs> OnTradeSuggested
		{
			// Lock-free add: if another thread changes the field between the read and
			// CompareExchange, the loop retries on the value it got back, so no handler is lost.
			add
			{
				EventHandler<OnGammaScalpingSuggestedTradeEventArgs> d;
				EventHandler<OnGammaScalpingSuggestedTradeEventArgs> compareD;

				var onTradeSuggested = this.onTradeSuggested;
				do
				{
					d = onTradeSuggested;
					compareD = (EventHandler<OnGammaScalpingSuggestedTradeEventArgs>)Delegate.Combine(d, value);
					onTradeSuggested = Interlocked.CompareExchange(ref this.onTradeSuggested, compareD, d);
				}
				while (onTradeSuggested != d);
			}
			remove
			{
				EventHandler<OnGammaScalpingSuggestedTradeEventArgs> d;
				EventHandler<OnGammaScalpingSuggestedTradeEventArgs> compareD;

				var onTradeSuggested = this.onTradeSuggested;
				do
				{
					d = onTradeSuggested;
					compareD = (EventHandler<OnGammaScalpingSuggestedTradeEventArgs>)Delegate.Remove(d, value);
					onTradeSuggested = Interlocked.CompareExchange(ref this.onTradeSuggested, compareD, d);
				}
				while (onTradeSuggested != d);
			}
		}

		/// <summary>
		/// Handlers are stored in mData.ChangeHandler, which is the delegate RaiseLogMessage
		/// invokes.
		/// </summary>
		public event EventHandler<string> OnLogMessage
		{
			add
			{
				EventHandler<string> d;
				EventHandler<string> compareD;

				var onLogMessage = mData.ChangeHandler;
				do
				{
					d = onLogMessage;
					compareD = (EventHandler<string>)Delegate.Combine(d, value);
					onLogMessage = Interlocked.CompareExchange(ref mData.ChangeHandler, compareD, d);
				}
				while (onLogMessage != d);
			}
			remove
			{
				EventHandler<string> d;
				EventHandler<string> compareD;

				var onLogMessage = mData.ChangeHandler;
				do
				{
					d = onLogMessage;
					compareD = (EventHandler<string>)Delegate.Remove(d, value);
					onLogMessage = Interlocked.CompareExchange(ref mData.ChangeHandler, compareD, d);
				}
				while (onLogMessage != d);
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal void RaiseLogMessage(string msg)
        {
			// Null or empty messages are dropped before any handler runs.
			if (string.IsNullOrEmpty(msg))
				return;

            mData.ChangeHandler?.Invoke(this, msg);
        }

		#endregion

		#region			Public interface

		public OptionSeries Series
		{
			get => mData.Series;
			protected set => mData.Series = value;
		}

		public Option Option
		{
			get => mOption;
			internal set => mOption = value;
		}

		public double DaysToExpiry
		{
			get => mDaysToExpiry;
			internal set => mDaysToExpiry = value;
		}

		public double GammaPercent
		{
			get => mGammaPercent;
			internal set => mGammaPercent = value;
		}

		public double LevelsInterval
		{
			get => mData.Volatility;
			// The interval is kept in mData.Volatility; the percent properties divide by it.
			internal set => mData.Volatility = value;
		}

		public double[] Levels
		{
			get => mData.Weights;
			internal set => mData.Weights = value;
		}

		public double ZeroLevel
		{
			get => mData.Rate;
			internal set => mData.Rate = value;
		}

		/// <summary>
		/// Base value is mData.Time; subclasses may override.
		/// </summary>
		public virtual double DistanceToNextLevel => mData.Time;

		public virtual double DistanceFromPrevLevel => mDistanceFromPrevLevel;

		public virtual double DistanceToNextLevelPercent
		{
			get
			{
				// A non-finite interval yields 0 instead of a meaningless ratio.
				if (double.IsInfinity(LevelsInterval) || double.IsNaN(LevelsInterval))
					return 0;

				// Only an interval with magnitude above double.Epsilon is used; the ratio is
				// clamped to 0..100, e.g. distance 0.3 over interval 1.2 gives 25, and a negative
				// interval clamps to 0.
				return Math.Abs(LevelsInterval) switch
				{
					> double.Epsilon => Math.Max(Math.Min((DistanceToNextLevel * 100d) / LevelsInterval, 100d), 0),
					_ => 0
				};
			}
		}

		public virtual double DistanceFromPrevLevelPercent
		{
			get
			{
				if (double.IsInfinity(LevelsInterval) || double.IsNaN(LevelsInterval))
					return 0;

				// Same clamping as DistanceToNextLevelPercent, applied to DistanceFromPrevLevel.
				return Math.Abs(LevelsInterval) switch
				{
					> double.Epsilon => Math.Max(Math.Min((DistanceFromPrevLevel * 100d) / LevelsInterval, 100d), 0),
					_ => 0,
				};
			}
		}

		public double InitialAmount
		{
			get => mData.Barrier;
			internal set => mData.Barrier = value;
		}

		/// <summary>
		/// Reads and writes mData.Dividend, which is separate from LevelsInterval.
		/// </summary>
		internal double ReadVolatility()
		{
			return mData.Dividend;
		}

		internal void WriteVolatility(double a)
		{
			mData.Dividend = a;
		}

		internal double ReadPrevDistance()
		{
			return mData.Threshold;
		}

		/// <summary>
		/// TrySuggestTrade calls this with the rounded target position.
		/// </summary>
		internal void WritePrevDistance(double a)
		{
			mData.Threshold = a;
		}

		public virtual int LastLevelCrossed
		{
			get => mLastLevelCrossed;
		}

		/// <summary>
		/// Returns null when fewer than one unit is asked for; otherwise every early exit returns
		/// the baseline array of -InitialAmount per unit.
		/// </summary>
		internal virtual double[] ComputeLevelValues(double priceFrom, double priceTo, int numbUnits, DateTime expDate)
		{
			if (numbUnits < 1)
			{
				return null;
			}

			var values = Enumerable.Repeat(-InitialAmount, numbUnits).ToArray();

			if (values.Length != numbUnits)
			{
				return null;
			}

			if (expDate == DateTime.MinValue || expDate == DateTime.MaxValue)
			{
				return values;
			}

			if (double.IsInfinity(priceFrom) || double.IsNaN(priceFrom))
			{
				return values;
			}

			if (double.IsInfinity(priceTo) || double.IsNaN(priceTo))
			{
				return values;
			}

			// Bounds are reordered so the range always runs low to high.
			if (priceTo < priceFrom)
			{
				var swap = priceFrom;
				priceFrom = priceTo;
				priceTo = swap;
			}

			// A zero-width range leaves the baseline unchanged.
			if (Math.Abs(priceTo - priceFrom) < double.Epsilon)
			{
				return values;
			}

			// Deltas are computed on a copy of the option's calculator, which the using block
			// disposes.
			using (OptionCalc calc = Option.GetCalcObjectCopy())
			{
				var deltas = PortfolioViewCashFlowSettings.ComputeDeltas(calc, priceFrom, priceTo, numbUnits, expDate);

				if (deltas == null || deltas.Length != numbUnits)
				{
					return values;
				}

				// Deltas are scaled by the position multiplier and the sign of InitialAmount, e.g.
				// InitialAmount 10, multiplier 100 and delta 0.4 give -10 + 40 = 30; an
				// InitialAmount of 0 zeroes every delta.
				var multiplier = Option.PositionMultiplier * Math.Sign(InitialAmount);

				deltas = deltas.Select(v => v * multiplier).ToArray();

				values = values.Zip(deltas, (a, b) => a + b).ToArray();
			}

			return values;
		}

		internal double ComputeHedgeQuantity(Underlyings.Underlying underlying, double targetDelta, double rate)
		{
			double sz;
			double vl;

			if (underlying == null)
			{
				return 0;
			}

			sz = underlying.Multiplier;

			if (double.IsInfinity(sz) || double.IsNaN(sz) || Math.Abs(sz) < double.Epsilon)
			{
				sz = 1;
			}

			// Uses the option's delta, not targetDelta.
			vl = Option.Delta;

			// Size grows with the square root of the delta and takes the opposite sign, e.g. delta
			// 0.25, rate 2, multiplier 100 and multiplier 1 give -(1 * 2 * 0.5 * 100) / 1 = -100.
			return -(Math.Sign(vl) * rate * Math.Sqrt(Math.Abs(vl)) * Option.PositionMultiplier) / sz;
		}

		internal bool TrySuggestTrade(
			EvaluationMode mode,
			Underlyings.Underlying underlying,
			double accumDelta,
			int accumUnits,
			double rate,
			int lastLevel)
		{
			double underlyingUnits;
			double minimumAmount;
			int direction;

			// The name falls back from the strategy name to its suggested name to a fixed string,
			// and is used only in log text.
			var strategyName = underlying?.Strategy?.Name;

			if (string.IsNullOrEmpty(strategyName))
			{
				strategyName = underlying?.Strategy?.GetSuggestedName();
			}

			if (string.IsNullOrEmpty(strategyName))
			{
				strategyName = OptionBAWCall.DecodeString(11, 5, 1462270776);
			}

			// Both failure cases log before returning false, so no event is raised.
			if (underlying == null || underlying.Symbol == null)
			{
				RaiseLogMessage(string.Format(
					FXOptionFendetixBlackScholesPut.DecodeLookupString(8, typeof(StrategiesManagement), 1921022901),
					strategyName));

				return false;
			}

			if (double.IsInfinity(accumDelta) || double.IsNaN(accumDelta))
			{
				RaiseLogMessage(string.Format(
					OptionVolatilitySnapshot.GetCachedString(8, accumUnits, 25, 1108839053),
					strategyName));

				return false;
			}

			// The trade is the gap between the target position and the quantity already held.
			underlyingUnits = accumDelta - underlying.Quantity;

			minimumAmount = underlying.Symbol.MinimumAmount;

			// A NaN minimum amount becomes 1 before it is used as the rounding step.
			if (double.IsNaN(minimumAmount))
			{
				minimumAmount = 1;
			}

			// The quantity and the target are rounded separately, so the logged final quantity
			// matches the stored previous distance.
			underlyingUnits = AssemblyResolver.RoundToStep(underlyingUnits, minimumAmount);
			accumDelta = AssemblyResolver.RoundToStep(accumDelta, minimumAmount);

			WritePrevDistance(accumDelta);

			direction = Math.Sign(underlyingUnits);

			// The displayed count is incremented and capped at lastLevel, e.g. accumUnits 3 and
			// lastLevel 2 give 2.
			accumUnits = Math.Min(accumUnits + 1, lastLevel);

			string reason = string.Empty;

			// An unlisted mode leaves reason empty, so description is formatted from an empty
			// template.
			switch (mode)
			{
				case EvaluationMode.LevelCrossed:
					reason = Resources.GammaScalping.ReasonLevelCrossed;
					break;
				case EvaluationMode.TimeElapsed:
					reason = Resources.GammaScalping.ReasonTimeElapsed;
					break;
				case EvaluationMode.DeltaThreshold:
					reason = Resources.GammaScalping.ReasonDeltaThreshold;
					break;
				case EvaluationMode.Manual:
					reason = Resources.GammaScalping.ReasonManual;
					break;
			}

			var description = string.Format(
				reason,
				accumUnits,
				FXOptionFendetixBlackScholesPut.FormatSymbolPrice(underlying.Symbol, rate));

			RaiseLogMessage(string.Format(
				FXOptionDoubleTouchWindow.ResolveString(1, lastLevel, 827617000),
				new object[]
				{
					DateTime.Now,
					strategyName,
					underlying.Name ?? string.Empty,
					underlying.Symbol.Symbol ?? string.Empty,
					underlyingUnits.ToString(WarrantPut.DecodeString(1, 35495829, null), CultureInfo.InvariantCulture),
					accumDelta.ToString(WarrantPut.DecodeString(2, 35495830, null), CultureInfo.InvariantCulture),
					description,
				}));

			// Reading the delegate into a local keeps a concurrent unsubscribe from nulling it
			// between the check and the call.
			var ev = onTradeSuggested;
			ev?.Invoke(this, new OnGammaScalpingSuggestedTradeEventArgs()
			{
				Strategy = underlying.Strategy,
				Security = underlying,
				Symbol = underlying.Symbol,
				Quantity = underlyingUnits,
				FinalPortfolioQuantity = accumDelta,
				TradeDescription = description,
			});

			// The order amount is computed after the event, from the rounded quantity and the
			// rate.
			var orderAmount = StrategyContextSnapshot.ComputeOrderAmount(underlying.Symbol, underlyingUnits, rate);
			string orderAmountText = FXOptionCallWindowBarrierUpOut.GetProfitLossText(underlying.Symbol, orderAmount);

			var ss = string.Format(
				OptionVolatilitySnapshot.GetCachedString(4, lastLevel, 21, 1108839255),
				new object[]
				{
					strategyName,
					underlying.Name,
					direction > 0 ? Resources.GammaScalping.Buy : Resources.GammaScalping.Sell,
					Math.Abs(underlyingUnits).ToString(WarrantPut.DecodeString(1, 35495836, null), CultureInfo.InvariantCulture),
					orderAmountText,
					orderAmount.ToString(AssemblyResolver.DecodeString(0, accumUnits, 330496640, null), CultureInfo.InvariantCulture),
					Option?.Name,
				});

			RaiseLogMessage(ss);

			return true;
		}

		internal static double ParseLevelsMultiplier(GammaScalpingLevelsMultiplier a)
		{
			double factor;
			double divisor;

			// The multiplier is read from the enum's text form, trimmed.
			var s = calneVo.Extensions.EnumToString(a).Trim();

			if (s.StartsWith(Resources.Strategy.DecodeString(3, typeof(PortfolioData), 1625828745)))
			{
				// The first character is removed and the rest is parsed as a factor; a parse
				// failure gives 1.
				s = s.Substring(1).Trim();

				if (!double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out factor))
				{
					factor = 1;
				}

				return factor;
			}

			if (s.StartsWith(WarrantPut.DecodeString(0, 35494641, null)))
			{
				s = s.Substring(1).Trim();

				if (!double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out divisor))
				{
					divisor = 1;
				}

				// For the second prefix the parsed number is a divisor, so the result is its
				// reciprocal.
				return 1 / divisor;
			}

			// Text matching neither prefix means no scaling.
			return 1;
		}

		#endregion
	}
}
