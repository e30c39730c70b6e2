/*
 * Builds and tracks a descending ladder of underlying price levels below a put option's strike and
 * turns level crossings into hedge or close suggestions. The public constructor derives the level
 * spacing from the option's gamma, historical volatility, days to expiry and a previous close,
 * then fills the ladder downward from the lower of strike and last price. TryApplyTrade is called
 * with each new price and moves a one-level cursor (nextLevel) up or down the ladder.
 * SetLevelRange rescales the ladder in place, and Serialize/Deserialize save and restore the same
 * fields in the same order.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using App.Trading;
using calneVo;
using renlaVel;
using beeUI;

namespace galdaLio
{
    /// <summary>
    /// GammaScalpingPut class reflects the level processing of a put option series for gamma
    /// scalping strategies.
    /// </summary>
    public class GammaScalpingPut : GammaScalpingSeries
    {
        /// <summary>
        /// Cursor state shared by the properties and TryApplyTrade: Index is the last crossed level
        /// (-1 means none), Cost is the distance from the price down to the next level, and
        /// Proceeds is the distance from the price down from the previous level.
        /// </summary>
        private PaperTrade3.RealizedBucket nextLevel = new PaperTrade3.RealizedBucket();

        #region Properties
        /// <inheritdoc />
        public override double DistanceToNextLevel
        {
            get { return nextLevel.Cost; }
        }

        /// <inheritdoc />
        public override double DistanceFromPrevLevel
        {
            get { return nextLevel.Proceeds; }
        }

        /// <inheritdoc />
        public override int LastLevelCrossed
        {
            // Index is zero-based with -1 for none, so this reports 0 before any crossing and 1
            // for the first level.
            get { return nextLevel.Index + 1; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Sets the "nothing crossed yet" cursor with NaN distances; Deserialize uses it directly
        /// and never restores Cost or Proceeds.
        /// </summary>
        private GammaScalpingPut()
        {
            nextLevel.Index = -1;
            nextLevel.Cost = double.NaN;
            nextLevel.Proceeds = double.NaN;
            Series = DataFeed.OptionSeries.Put;
        }

        public GammaScalpingPut(Option opt, double last, double histVol, int numLevels, GammaScalpingLevelsMultiplier multiplier, double prevFinalPrice)
            : this()
        {
            levelsMultiplier = multiplier;
            // With no option or no levels the object keeps Option and Levels null, so
            // TryApplyTrade later logs that levels are unavailable.
            if (opt == null || numLevels < 1)
                return;

            double positionMultiplier = opt.PositionMultiplier;
            // A NaN, infinite or zero multiplier falls back to 1 so the gamma division below stays
            // finite.
            if (IsInvalidNumber(positionMultiplier) || Math.Abs(positionMultiplier) < double.Epsilon)
                positionMultiplier = 1d;

            Option = opt;
            DaysToExpiry = opt.GetExpiryDays(DateTime.Now);
            GammaPercent = Math.Abs(opt.GammaPercent / positionMultiplier);

            double costVolume = GammaPercent * histVol * 0.06299407883487121 * DaysToExpiry;
            // Without a valid previous price, prevClose is last reduced by costVolume percent; for
            // example, last 100 and costVolume 5 give 100 * 95 * 0.01 = 95.
            double prevClose = IsInvalidNumber(prevFinalPrice) ? last * (100d - costVolume) * 0.01 : prevFinalPrice;
            SetDeltaValue(prevClose);
            // Twice the gap split over numLevels + 1 parts; for example, last 100, prevClose 95
            // and 4 levels give 5 / 5 * 2 = 2, before the multiplier scales it.
            double pitch = (last - prevClose) / (numLevels + 1) * 2d;
            pitch *= GammaScalpingSeries.ParseLevelsInterval(multiplier);

            LevelsInterval = pitch;
            // The ladder starts one pitch below the lower of strike and last; for example, strike
            // 98, last 100, pitch 2 and 4 levels give 96, 94, 92, 90.
            double lastLevel = Math.Min(opt.Strike, last);
            ZeroLevel = opt.Strike;

            lastLevel -= pitch;
            Levels = new double[numLevels];
            for (int i = 0; i < numLevels; i++)
            {
                Levels[i] = lastLevel;
                lastLevel -= pitch;
            }

            // Uses the symbol's own amount rule when available, otherwise quantity times average
            // price times contract multiplier, then adds realized P&L.
            double amount = opt.Symbol != null
                ? opt.Symbol.GetOrderAmount(opt.Quantity, opt.AverageLoadPrice)
                : opt.Quantity * opt.AverageLoadPrice * opt.Multiplier;
            amount += opt.Realized;
            InitialAmount = amount;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Checks the underlying price against the levels and suggests a trade when a level is crossed.
        /// </summary>
        internal override bool TryApplyTrade(Underlying underlying, double price, double targetRate, ref bool rebalance)
        {
            // The name is used only in log messages and falls back from the strategy name to its
            // suggested name, then to a fixed label.
            StrategyContext strategy = underlying?.Strategy;
            string strategyName = strategy != null ? strategy.Name : null;
            if (string.IsNullOrEmpty(strategyName))
                strategyName = strategy?.GetSuggestedName();
            if (string.IsNullOrEmpty(strategyName))
                strategyName = "Gamma scalping";

            if (Levels == null || Levels.Length < 1 || this.Option == null || underlying == null)
            {
                RaiseLogMessage(string.Format("{0}: gamma scalping levels are not available", strategyName));
                return false;
            }

            if (IsInvalidNumber(price))
            {
                RaiseLogMessage(string.Format("{0}: invalid underlying price", strategyName));
                return false;
            }

            double delta = this.Option.Delta;
            if (Math.Abs(delta) < double.Epsilon)
            {
                RaiseLogMessage(string.Format("{0}: option delta is zero", strategyName));
                return false;
            }

            // The delta is cached only after it passes the zero check.
            distanceCache = delta;
            if (Math.Sign(this.Option.Quantity) == 0)
            {
                RaiseLogMessage(string.Format("{0}: option quantity is zero", strategyName));
                return false;
            }

            // The hedge size is computed once up front and reused by whichever branch suggests a
            // trade.
            double quantity = CalculateHedgeQuantity(underlying, price, targetRate);
            // The caller's rebalance flag is consumed here and always returned false; its prior
            // value only matters for the beyond-last-level case below.
            bool wasRebalance = rebalance;
            rebalance = false;

            // Before any crossing, only a price strictly below the first level triggers a hedge;
            // otherwise only Cost is updated.
            if (nextLevel.Index < 0)
            {
                nextLevel.Cost = price - Levels[0];
                nextLevel.Proceeds = double.NaN;
                if (!(price < Levels[0]))
                    return false;

                nextLevel.Index = 0;
                RaiseLogMessage(string.Format("{0}: {1} crossed level 1 ({2}) at {3}",
                    strategyName,
                    underlying.Name,
                    Levels[0].ToString("0.####", CultureInfo.InvariantCulture),
                    price.ToString("0.####", CultureInfo.InvariantCulture)));
                return TrySuggestTrade(ScalpingAction.Hedge, underlying, quantity, 0, Levels[0], Levels.Length);
            }

            int prevIndex = nextLevel.Index - 1;
            int nextIndex = nextLevel.Index + 1;

            double prevLevel;
            // One level above index 0 is the zero level (the strike), so stepping back from level
            // 0 means returning to zero.
            if (prevIndex < 0)
                prevLevel = ZeroLevel;
            else if (Levels.Length > prevIndex)
                prevLevel = Levels[prevIndex];
            else
                prevLevel = double.NegativeInfinity;

            // Past the last level the following level is negative infinity, so no further crossing
            // can fire.
            double followingLevel = Levels.Length > nextIndex ? Levels[nextIndex] : double.NegativeInfinity;
            bool backToZero = Math.Abs(prevLevel - ZeroLevel) < double.Epsilon;
            bool belowLastLevel = price < Levels[Levels.Length - 1];

            nextLevel.Proceeds = prevLevel - price;
            nextLevel.Cost = price - followingLevel;

            // The cursor moves back only one level per call; for example, with Index 1 on 96, 94,
            // 92 a price of 97 sets Index 0 without trading, and a later rise above the strike
            // closes.
            if (price > prevLevel)
            {
                nextLevel.Index = prevIndex;
                if (backToZero)
                {
                    RaiseLogMessage(string.Format("{0}: {1} back to zero level ({2}) at {3}",
                        strategyName,
                        underlying.Name,
                        prevLevel.ToString("0.####", CultureInfo.InvariantCulture),
                        price.ToString("0.####", CultureInfo.InvariantCulture)));
                    return TrySuggestTrade(ScalpingAction.Close, underlying, 0d, -1, ZeroLevel, Levels.Length);
                }
            }

            // A price of 91 in that example moves Index to 2 and suggests a hedge at level 3 (92).
            if (price < followingLevel)
            {
                RaiseLogMessage(string.Format("{1}: {2} crossed level {0} ({3}) at {4}",
                    (nextIndex + 1).ToString(),
                    strategyName,
                    underlying.Name,
                    followingLevel.ToString("0.####", CultureInfo.InvariantCulture),
                    price.ToString("0.####", CultureInfo.InvariantCulture)));
                nextLevel.Index = nextIndex;
                // The suggested quantity is never smaller in size than the current underlying
                // position, so a crossing does not shrink the hedge.
                if (Math.Abs(quantity) < Math.Abs(underlying.Quantity))
                    quantity = underlying.Quantity;
                return TrySuggestTrade(ScalpingAction.Hedge, underlying, quantity, nextIndex, followingLevel, Levels.Length);
            }

            // Below the last level, a trade at the current price is suggested only when a
            // rebalance was requested and the hedge size actually differs.
            if (!belowLastLevel || !wasRebalance)
                return false;

            bool result = false;
            if (Math.Abs(quantity - underlying.Quantity) > double.Epsilon)
                result = TrySuggestTrade(ScalpingAction.Hedge, underlying, quantity, nextIndex, price, Levels.Length - 1);
            return result;
        }

        /// <summary>
        /// Rescales all levels by the ratio of the given prices and logs the new levels.
        /// </summary>
        internal override void SetLevelRange(double currentPrice, double referencePrice)
        {
            // Nothing is changed without levels or an option.
            if (Levels == null || Levels.Length < 1 || this.Option == null)
                return;

            string strategyName = this.Option.Strategy?.Name;
            if (string.IsNullOrEmpty(strategyName))
                strategyName = this.Option.Strategy?.GetSuggestedName();
            if (string.IsNullOrEmpty(strategyName))
                strategyName = "Gamma scalping";

            if (IsInvalidNumber(currentPrice) || IsInvalidNumber(referencePrice))
                return;

            // This is a damped blend rather than the plain ratio: ratio 1 gives factor 1.0, ratio
            // 1.4 gives 40.4 * 0.025 = 1.01, and ratio 0 gives 0.975.
            double factor = (39d + currentPrice / referencePrice) * 0.025;
            StringBuilder log = new StringBuilder();
            log.AppendFormat("{2}: levels rescaled ({0} / {1})",
                currentPrice.ToString("0.####", CultureInfo.InvariantCulture),
                referencePrice.ToString("0.####", CultureInfo.InvariantCulture),
                strategyName).AppendLine();

            // Each level is logged with its old and new value before being overwritten.
            for (int i = 0; i < Levels.Length; i++)
            {
                double level = Levels[i] * factor;
                log.AppendFormat("{0}: {1} -> {2}",
                    i.ToString(),
                    Levels[i].ToString("0.####", CultureInfo.InvariantCulture),
                    level.ToString("0.####", CultureInfo.InvariantCulture)).AppendLine();
                Levels[i] = level;
            }

            RaiseLogMessage(log.ToString());
        }

        /// <summary>
        /// The fields are written to a private buffer that LoadSave then writes as one block, and
        /// the field order must match Deserialize exactly.
        /// </summary>
        internal void Serialize(BinaryWriter writer)
        {
            if (writer == null)
                return;

            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter data = new BinaryWriter(stream))
                {
                    // Fixed header value checked by Deserialize, followed by format version 2,
                    // whose trailing gamma value version 1 data lacks.
                    data.Write(323012214);
                    data.Write(2);
                    data.Write((int)Series);
                    data.Write(DaysToExpiry);
                    data.Write(GammaPercent);
                    data.Write(LevelsInterval);
                    data.Write(ZeroLevel);
                    data.Write(InitialAmount);

                    byte[] optionId = this.Option?.ID.ToByteArray();
                    // Sixteen zero bytes read back as Guid.Empty, which makes Deserialize skip the
                    // option lookup.
                    data.Write(optionId ?? new byte[16]);

                    // A null ladder is written as count 0 and restored as null.
                    int count = Levels?.Length ?? 0;
                    data.Write(count);
                    for (int i = 0; i < count; i++)
                        data.Write(Levels != null ? Levels[i] : double.NaN);

                    data.Write(nextLevel.Index);
                    // The cursor distances are not saved, so a restored object reports NaN
                    // distances until the next TryApplyTrade call.
                    data.Write(GetGammaValue());

                    LoadSave.Write(writer, stream);
                }
            }
        }

        internal static GammaScalpingPut Deserialize(BinaryReader reader, StrategyContext strategy)
        {
            if (reader == null)
                return null;

            using (MemoryStream stream = new MemoryStream())
            {
                // Reads back one block written by LoadSave.Write and rewinds it before parsing.
                LoadSave.Read(reader, stream);
                stream.Seek(0L, SeekOrigin.Begin);

                using (BinaryReader data = new BinaryReader(stream))
                {
                    // Data with an unexpected header yields null rather than a partially filled
                    // object.
                    if (data.ReadInt32() != 323012214)
                        return null;

                    int version = data.ReadInt32();
                    GammaScalpingPut result = new GammaScalpingPut
                    {
                        Series = (DataFeed.OptionSeries)data.ReadInt32(),
                        DaysToExpiry = data.ReadDouble(),
                        GammaPercent = data.ReadDouble(),
                        LevelsInterval = data.ReadDouble(),
                        ZeroLevel = data.ReadDouble(),
                        InitialAmount = data.ReadDouble()
                    };

                    Guid optionId = new Guid(data.ReadBytes(16));
                    if (optionId != Guid.Empty)
                        result.Option = strategy.FindSecurity(optionId) as Option;

                    int count = data.ReadInt32();
                    if (count > 0)
                    {
                        result.Levels = new double[count];
                        for (int i = 0; i < count; i++)
                            result.Levels[i] = data.ReadDouble();
                    }

                    result.nextLevel.Index = data.ReadInt32();
                    // Only version 2 and later data carries the gamma value.
                    if (version > 1)
                        result.SetGammaValue(data.ReadDouble());

                    return result;
                }
            }
        }

        /// <summary>
        /// Treats NaN and both infinities as unusable prices or multipliers.
        /// </summary>
        private static bool IsInvalidNumber(double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value);
        }
        #endregion
    }
}
