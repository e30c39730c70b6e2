/*
 * Builds and drives a ladder of call-side price levels for gamma scalping: the public constructor
 * places evenly spaced levels above the greater of strike and last price, and TryCheckTrade moves
 * `currentLevel` up or down as prices arrive, suggesting trades when a level is crossed. SaveState
 * and ReadState write and restore that ladder and position, in the same field order, through a
 * temporary stream handed to LoadSave. RecalculateLevels rescales every level in place, and the
 * next TryCheckTrade compares prices against the new values.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using calneVo;
using DataFeed;
using Loader;
using galdaLio.Options;
using galdaLio.Underlyings;

namespace galdaLio.Strategies
{
	public partial class GammaScalpingCall : GammaScalpingSeries
	{
		/// <summary>
		/// Up to five decimals with trailing zeros dropped; every log line formats prices with the
		/// invariant culture.
		/// </summary>
		private const string PriceFormat = "0.#####";
		private const string DefaultStrategyName = "AA";

		/// <summary>
		/// -1 means no level has been reached yet; TryCheckTrade treats it as the uninitialised
		/// state, and LastLevelCrossed reports it as 0.
		/// </summary>
		private int currentLevel = -1;
		private double distanceToNextLevel = double.NaN;
		private readonly WarrantPut.PriceBox priceBox = new WarrantPut.PriceBox();

		#region Construction

		//====================================================================================

		private GammaScalpingCall()
			: base()
		{
			// ReadState creates instances through this constructor and then fills the fields from
			// the stream.
			levelSpacing = double.NaN;
			Series = OptionSeries.CALL;
		}

		//====================================================================================

		public GammaScalpingCall(Option opt, double last, double histVol, int numLevels, GammaScalpingLevelsMultiplier multiplier, double prevFinalPrice)
			: base()
		{
			levelSpacing = double.NaN;
			Series = OptionSeries.CALL;
			levelsMultiplier = multiplier;
			// Returning here leaves Option and Levels unset, so TryCheckTrade later logs "no
			// levels" and does nothing.
			if (opt == null || numLevels < 1)
				return;

			double posMultiplier = opt.PositionMultiplier;
			// An infinite, NaN or zero multiplier is replaced by 1 so the division below stays
			// finite.
			if (double.IsInfinity(posMultiplier) || double.IsNaN(posMultiplier) || Math.Abs(posMultiplier) < double.Epsilon)
				posMultiplier = 1;

			Option = opt;
			DaysToExpiry = opt.GetExpiryDays(DateTime.Now);
			GammaPercent = Math.Abs(opt.GammaPercent / posMultiplier);
			double priceRatio = GammaPercent * histVol * 0.06299407883487121 * DaysToExpiry;
			// Without a previous final price, the target is last raised by priceRatio percent,
			// e.g. last 100 and ratio 10 give 110.
			var maxPrice = double.IsNaN(prevFinalPrice) ? last * (100d + priceRatio) * 0.01 : prevFinalPrice;
			WriteVolatility(maxPrice);

			// The span from last to maxPrice is split into numLevels + 1 parts and doubled, then
			// scaled. Example: last 100, maxPrice 110, 3 levels and a factor of 1 give 10 / 4 * 2
			// = 5.
			double distance = (maxPrice - last) / (numLevels + 1) * 2;
			distance *= ParseLevelsMultiplier(multiplier);

			LevelsInterval = distance;
			var lvl = Math.Max(opt.Strike, last);
			ZeroLevel = opt.Strike;

			// The first level sits one interval above max(strike, last); with strike 95 and the
			// numbers above the levels are 105, 110, 115 and ZeroLevel is 95.
			lvl += distance;
			Levels = new double[numLevels];
			for (int i = 0; i < numLevels; ++i)
			{
				Levels[i] = lvl;
				lvl += distance;
			}

			// Uses the symbol's own order amount when a symbol exists, otherwise quantity × load
			// price × contract multiplier; realized P&L is then added.
			double amount = opt.Symbol != null ? opt.Symbol.GetOrderAmount(opt.Quantity, opt.AverageLoadPrice) :
				opt.Quantity * opt.AverageLoadPrice * opt.Multiplier;

			amount += opt.Realized;
			InitialAmount = amount; //initial collateral value 
		}

		//====================================================================================
		
		#endregion
		
		#region Save/Load
		
		//====================================================================================
		
		internal void SaveState(BinaryWriter writer)
		{
			if (writer == null) return;

			using (var tmpStream = new MemoryStream())
			{
				using (var ms = new BinaryWriter(tmpStream))
				{
					//MainMagicNumber
					ms.Write(0x1EB3007B);
					//LoadFormatVersion
					ms.Write(2);

					ms.Write((int)Series); // Series
					ms.Write(DaysToExpiry);	   
					ms.Write(GammaPercent);
					ms.Write(LevelsInterval);   
					ms.Write(ZeroLevel);    // ZeroLevel
					ms.Write(InitialAmount);
					// A missing option is written as 16 zero bytes, which ReadState recognises and
					// skips the security lookup.
					ms.Write(Option?.ID.ToByteArray() ?? new byte[16]);

					var levelsCount = Levels?.Length ?? 0;
					ms.Write(levelsCount);
					for (int i = 0; i < levelsCount; i++)
						ms.Write(Levels != null ? Levels[i] : double.NaN);

					ms.Write(currentLevel); // CurrLevel
					// Stored since format version 2; ReadState reads it only when the version is
					// above 1.
					ms.Write(ReadPrevDistance()); // DistanceFromPrevLevel

					LoadSave.Write(writer, tmpStream);
				}
			}
		}

		//====================================================================================

		internal static GammaScalpingCall ReadState(BinaryReader reader, StrategyContext ctxt)
		{
			if (reader == null)
				return null;

			using (var tmpStream = new MemoryStream())
			{
				LoadSave.Read(reader, tmpStream);
				tmpStream.Seek(0, SeekOrigin.Begin);

				using (var r = new BinaryReader(tmpStream))
				{
					if (r.ReadInt32() != 0x1EB3007B)
						return null;

					var version = r.ReadInt32();
					// Object initializers assign in textual order, so these reads follow the order
					// SaveState wrote them.
					GammaScalpingCall result = new GammaScalpingCall
					{
						Series = (OptionSeries)r.ReadInt32(),
						DaysToExpiry = r.ReadDouble(),
						GammaPercent = r.ReadDouble(),
						LevelsInterval = r.ReadDouble(),
						ZeroLevel = r.ReadDouble(),
						InitialAmount = r.ReadDouble()
					};
	
					var guid = new Guid(r.ReadBytes(16));
					if (guid != Guid.Empty)
						result.Option = ctxt.FindSecurity(guid) as Option;
						
					var cnt = r.ReadInt32();
					// A zero count leaves Levels unset rather than creating an empty array.
					if (cnt > 0)
					{
						result.Levels = new double[cnt];
						for (int i = 0; i < cnt; ++i)
							result.Levels[i] = r.ReadDouble();
					}

					result.currentLevel = r.ReadInt32();
					if (version > 1)
						result.WritePrevDistance(r.ReadDouble());
					return result;
				}
			}
		}
		#endregion

		#region Properties

		public override double DistanceToNextLevel => distanceToNextLevel;

        public override double DistanceFromPrevLevel => levelSpacing;

        public override int LastLevelCrossed
		{
			// Shifts the -1 "none" state to 0 so callers get a one-based count.
			get { return currentLevel + 1; }
		}

		#endregion
		
		internal override bool TryCheckTrade(Underlying u, double last, double amountToBeCrossed, ref bool myCall)
		{
			string strategyName = u?.Strategy?.Name;
			if (string.IsNullOrEmpty(strategyName))
				strategyName = u?.Strategy?.GetSuggestedName();
			if (string.IsNullOrEmpty(strategyName))
				strategyName = DefaultStrategyName;

			if (Levels == null || Levels.Length < 1)
			{
				RaiseLogMessage(string.Format("{0}: no levels", strategyName));
				return false;
			}

			if (Option == null || u == null)
			{
				RaiseLogMessage(string.Format("{0}: no option", strategyName));
				return false;
			}

			if (double.IsInfinity(last) || double.IsNaN(last))
			{
				RaiseLogMessage(string.Format("{0}: invalid price", strategyName));
				return false;
			}

			double delta = Option.Delta;
			if (Math.Abs(delta) < double.Epsilon)
			{
				RaiseLogMessage(string.Format("{0}: zero delta", strategyName));
				return false;
			}

			// The option's delta is stored here after the zero-delta check passes.
			priceBox.Price = delta;
			if (Math.Sign(Option.Quantity) == 0)
				return false;

			double loadPrice = ComputeHedgeQuantity(u, last, amountToBeCrossed);
			// The caller's flag is read and then cleared, so it applies to this check alone.
			var isCall = myCall;
			myCall = false;

			//initialize alert messages
			if (currentLevel < 0)
			{
				// The first evaluation counts only a price strictly above the lowest level;
				// otherwise it records the distance and waits.
				distanceToNextLevel = Levels[0] - last;
				levelSpacing = double.NaN;

				if (last > Levels[0])
				{
					currentLevel = 0;
					RaiseLogMessage(string.Format("{0}:{1} (reset {2}->{3})", strategyName, u.Name,
						Levels[0].ToString(PriceFormat, CultureInfo.InvariantCulture), last.ToString(PriceFormat, CultureInfo.InvariantCulture)));
					return TrySuggestTrade(EvaluationMode.Trade, u, loadPrice, 0, Levels[0], Levels.Length);
				}
				return false;
			}

			var t = currentLevel - 1;
			var u2 = currentLevel + 1;

			//lower border
			double yL;
			// Below the first level the floor is ZeroLevel (the strike); if currentLevel ran past
			// the array, there is no floor.
			if (t < 0)
				yL = ZeroLevel;
			else if (Levels.Length > t)
				yL = Levels[t];
			else
				yL = double.NegativeInfinity;

			//higher border
			double yM = Levels.Length > u2 ? Levels[u2] : double.PositiveInfinity;

			bool isZero = Math.Abs(yL - ZeroLevel) < double.Epsilon;
			bool retop = last > Levels[Levels.Length - 1];

			levelSpacing = last - yL;
			distanceToNextLevel = yM - last;

			// Stepping down one level: with Levels 105/110/115 and currentLevel 0, a price of 94
			// falls under ZeroLevel 95 and triggers a reset with level -1.
			if (last < yL)
			{
				//limit check
				currentLevel = t;
				if (isZero)
				{
					RaiseLogMessage(string.Format("{0}:{1} (reset to zero {2}->{3})", strategyName, u.Name,
						yL.ToString(PriceFormat, CultureInfo.InvariantCulture), last.ToString(PriceFormat, CultureInfo.InvariantCulture)));
					return TrySuggestTrade(EvaluationMode.Reset, u, 0d, -1, ZeroLevel, Levels.Length);
				}
			}

			//cross level case
			if (last > yM)
			{
				RaiseLogMessage(string.Format("{1}:{2} crossed level {0} ({3}->{4})", (u2 + 1).ToString(), strategyName, u.Name,
					yM.ToString(PriceFormat, CultureInfo.InvariantCulture), last.ToString(PriceFormat, CultureInfo.InvariantCulture)));

				currentLevel = u2;
				// A crossing never suggests a smaller absolute quantity than the underlying
				// already holds.
				if (Math.Abs(loadPrice) < Math.Abs(u.Quantity))
					loadPrice = u.Quantity;
				return TrySuggestTrade(EvaluationMode.Trade, u, loadPrice, u2, yM, Levels.Length);
			}

			// Above the top level, a rebalance is attempted only when the caller flagged it and
			// the computed quantity differs from the current holding.
			if (!retop || !isCall)
				return false;

			var doCancel = false;
			if (Math.Abs(loadPrice - u.Quantity) > double.Epsilon)
				doCancel = TrySuggestTrade(EvaluationMode.Trade, u, loadPrice, u2, last, Levels.Length - 1);
			return doCancel;
		}
		
		internal override void RecalculateLevels(double lastCrossed, double firstToBeCrossed)
		{
			if (Levels == null || Levels.Length < 1 || Option == null)
				return;

			string strategyName = Option.Strategy?.Name;
			if (string.IsNullOrEmpty(strategyName))
				strategyName = Option.Strategy?.GetSuggestedName();
			if (string.IsNullOrEmpty(strategyName))
				strategyName = DefaultStrategyName;

			if (double.IsNaN(lastCrossed) || double.IsNaN(firstToBeCrossed))
				return;

			// The ratio of the two prices shifts the scale by a fortieth of its distance from 1.
			// For example, a ratio of 1.4 gives 40.4 × 0.025 = 1.01, which lifts every level by
			// 1%, and a ratio of 1 leaves the levels unchanged.
			var multiplier = (39d + firstToBeCrossed / lastCrossed) * 0.025;

			var sb = new StringBuilder();
			sb.AppendFormat("{2}: levels {0} -> {1}", lastCrossed.ToString(PriceFormat, CultureInfo.InvariantCulture),
				firstToBeCrossed.ToString(PriceFormat, CultureInfo.InvariantCulture), strategyName).AppendLine();

			for (var i = 0; i < Levels.Length; i++)
			{
				var currentLevelValue = Levels[i];
				var newLevel = currentLevelValue * multiplier;

				sb.AppendFormat("{0}={1}->{2}", i.ToString(), Levels[i].ToString(PriceFormat, CultureInfo.InvariantCulture),
						newLevel.ToString(PriceFormat, CultureInfo.InvariantCulture)).AppendLine();
				Levels[i] = newLevel;
			}

			RaiseLogMessage(sb.ToString());
		}
	}
}
