/*
 * Builds a ladder of evenly spaced price levels for one call option, tracks which level the
 * underlying price has crossed, and suggests hedge trades as the price moves between levels. The
 * public constructor derives the spacing from the option's gamma, historical volatility and days
 * to expiry, or from a previous final price, and fills Levels. TryApplyTrade is then called with
 * each new underlying price; it moves levelIndex up or down and updates the two gap fields that
 * the distance properties report. SetLevelRange can later rescale every level in place, and
 * SaveState writes the fields, levels and levelIndex to a stream.
 */
using DataFeed;
using System;
using System.Globalization;
using System.IO;
using System.Text;
using galdaLio.Resources;
using App.Trading;
using calneVo;

namespace galdaLio
{
    public partial class GammaScalpingCall : GammaScalpingSeries
    {
        /// <summary>
        /// Distance from the current price up to the next level; NaN until TryApplyTrade has seen a
        /// price.
        /// </summary>
        private double gapToNextLevel;
        /// <summary>
        /// Distance from the previous level, or from ZeroLevel, down to the current price; NaN
        /// while no level has been crossed.
        /// </summary>
        private double gapFromPrevLevel;
        private OptionBinomialAmericanPut.PricingOutput pricingState;

        public override double DistanceToNextLevel
        {
            get
            {
                return gapToNextLevel;
            }
        }
        public override double DistanceFromPrevLevel
        {
            get
            {
                return gapFromPrevLevel;
            }
        }

        /// <summary>
        /// Turns the zero-based levelIndex into a count, so -1 (nothing crossed) reports 0 and
        /// index 2 reports 3.
        /// </summary>
        public override int LastLevelCrossed
        {
            get
            {
                return levelIndex + 1;
            }
        }


        /// <summary>
        /// Sets the same starting state as the public constructor, but with no option or levels.
        /// </summary>
        private GammaScalpingCall()
        {
            pricingState = new OptionBinomialAmericanPut.PricingOutput();
            levelIndex = -1;
            gapToNextLevel = double.NaN;
            gapFromPrevLevel = double.NaN;
            Series = OptionSeries.Call;
        }
        public GammaScalpingCall(Option opt, double last, double histVol, int numLevels, GammaScalpingLevelsMultiplier multiplier, double prevFinalPrice)
        {
            pricingState = new OptionBinomialAmericanPut.PricingOutput();
            levelIndex = -1;
            gapToNextLevel = double.NaN;
            gapFromPrevLevel = double.NaN;
            Series = OptionSeries.Call;
            levelsMultiplier = multiplier;
            // Leaving here keeps Levels and Option null, so TryApplyTrade returns false and
            // SetLevelRange does nothing for this series.
            if (opt == null || numLevels < 1) return;

            double pm = opt.PositionMultiplier;
            // An invalid or zero position multiplier is replaced by 1 so the division into
            // GammaPercent below stays finite.
            if (Underlying.IsInvalidNumber(pm, 943, 954) || Underlying.IsInvalidNumber(pm, 41, 61) || Math.Abs(pm) < double.Epsilon)
                pm = 1;

            Option = opt;
            DaysToExpiry = opt.GetExpiryDays(DateTime.Now);
            GammaPercent = Math.Abs(opt.GammaPercent / pm);
            double target = GammaPercent * histVol * 0.06299407883487121 * DaysToExpiry;
            // With no usable previous price, target becomes a percentage rise on last: if the
            // product above is 10 and last is 100, target is 100 * 110 * 0.01 = 110.
            if (Underlying.IsInvalidNumber(prevFinalPrice, 326, 338))
                target = (last * (100 + target) * 0.01);
            else
                target = prevFinalPrice;

            SetDeltaValue(target);
            // Example: target 110, last 100 and 4 levels give (10 / 5) * 2 = 4, which is then
            // scaled by the multiplier's factor.
            double interval = ((target - last) / (numLevels + 1)) * 2;
            interval *= ParseLevelsInterval(multiplier);
            LevelsInterval = interval;

            double start = DailyRealizedItem.ClampEffectiveValue(opt.Strike, last, '¿', 173);
            ZeroLevel = opt.Strike;
            // The first level sits one interval past the start value, so with start 100 and
            // interval 4 the levels are 104, 108, 112 and so on.
            start += interval;
            Levels = new double[numLevels];
            for (int a = 0; a < numLevels; a++)
            {
                Levels[a] = start;
                start += interval;
            }

            // Without a symbol the cost is quantity times average price times contract multiplier;
            // realized profit is then added.
            double initamo = opt.Symbol != null ? opt.Symbol.GetOrderAmount(opt.Quantity, opt.AverageLoadPrice) : opt.Quantity * opt.AverageLoadPrice * opt.Multiplier;
            initamo += opt.Realized;
            InitialAmount = initamo;
        }
        internal override bool TryApplyTrade(Underlying und, double under, double scalpedLevel, ref bool pause)
        {
            string what = und?.Strategy?.Name;
            if (string.IsNullOrEmpty(what))
                what = und?.Strategy?.GetSuggestedName();
            if (string.IsNullOrEmpty(what))
                what = FXOptionEuropeanPutBarrierUpIn.DecodeText(7, typeof(AverageLoadTradeList.SelectorCache), 125592069);

            // Every check below logs a message naming the strategy and returns false without
            // changing levelIndex.
            if (Levels == null || Levels.Length < 1 || Option == null || und == null)
            {
                RaiseLogMessage(string.Format(FXOptionEuropeanPutBarrierUpIn.DecodeText(4, typeof(PortfolioData.WatcherHolder2), 125595081), what));
                return false;
            }
            if (Underlying.IsInvalidNumber(under, 903, 914))
            {
                RaiseLogMessage(string.Format(SerializationSupport.DecodeString('\u0083', 8, 809581828), what));
                return false;
            }
            if (Underlying.IsInvalidNumber(under, 894, 874))
            {
                RaiseLogMessage(string.Format(SerializationSupport.DecodeString('L', 5, 809582282), what));
                return false;
            }

            double delta = Option.Delta;
            if (Math.Abs(delta) < double.Epsilon)
            {
                RaiseLogMessage(string.Format(SerializationSupport.DecodeString('L', 5, 809582282), what));
                return false;
            }

            pricingState.Value = delta;
            if (Math.Sign(Option.Quantity) == 0)
            {
                RaiseLogMessage(string.Format(SerializationSupport.DecodeString('4', 2, 809582223), what));
                return false;
            }

            // Computed once here and reused by whichever branch below suggests an adjustment.
            double target = CalculateHedgeQuantity(und, under, scalpedLevel);

            // The caller's flag is read, then cleared, so a request for a forward adjustment is
            // honoured at most once per call.
            bool possLevelUp = pause;
            pause = false;

            if (levelIndex < 0)
            {
                // no level crossed yet: only the first level can be reached
                gapToNextLevel = Levels[0] - under;
                gapFromPrevLevel = double.NaN;
                if (under > Levels[0])
                {
                    levelIndex = 0;
                    RaiseLogMessage(string.Format(TradeTooltip.DecodeString(null, 1573700113, 1), what, und.Name, Levels[0].ToString(WarrantCall.DecodeString(638909715, 5, null), CultureInfo.InvariantCulture), under.ToString(WarrantCall.DecodeString(638909715, 5, null), CultureInfo.InvariantCulture)));
                    return TrySuggestTrade(HedgeAction.Adjust, und, target, 0, Levels[0], Levels.Length);
                }
                return false;
            }

            // i and j are the neighbours of the current level; with Levels 104, 108, 112 and
            // levelIndex 1, prev is 104 and next is 112.
            int i = levelIndex - 1;
            int j = levelIndex + 1;

            // At level 0 the lower bound is ZeroLevel, so the first level is held until the price
            // falls back below that value.
            double prev = (i < 0) ? ZeroLevel : (Levels.Length > i ? Levels[i] : double.NegativeInfinity);
            // Past the top level next is positive infinity, so no further upward crossing can
            // fire.
            double next = (Levels.Length > j) ? Levels[j] : double.PositiveInfinity;

            bool zeroDistance = (Math.Abs(prev - ZeroLevel) < double.Epsilon);

            bool overFinalLevel = (under > Levels[Levels.Length - 1]);

            gapFromPrevLevel = under - prev;
            gapToNextLevel = next - under;

            // Dropping below prev steps one level down; only a drop from level 0 below ZeroLevel
            // suggests a trade, closing the hedge to zero and resetting the index to -1.
            if (under < prev)
            {
                // moved back below the previous level
                levelIndex = i;
                if (zeroDistance)
                {
                    RaiseLogMessage(string.Format(FXOptionEuropeanCallBarrierUpOut.DecodeString(7, 2061783167, null, typeof(WarrantCall)), what, und.Name, prev.ToString(WarrantCall.DecodeString(638909716, 2, null), CultureInfo.InvariantCulture), under.ToString(WarrantCall.DecodeString(638909712, 6, null), CultureInfo.InvariantCulture)));
                    return TrySuggestTrade(HedgeAction.Close, und, 0.0, -1, ZeroLevel, Levels.Length);
                }
                return false;
            }
            else if (under > next)
            {
                // forward adjustment, the next level has been crossed
                RaiseLogMessage(string.Format(FXOptionCall.DecodeString(null, 11, 2131619669, 1), (j + 1).ToString(), what, und.Name, next.ToString(WarrantCall.DecodeString(638909714, 4, null), CultureInfo.InvariantCulture), under.ToString(WarrantCall.DecodeString(638909713, 7, null), CultureInfo.InvariantCulture)));
                levelIndex = j;
                // Keeps the hedge from shrinking on an upward crossing: a smaller computed target
                // is replaced by the current underlying quantity.
                if (Math.Abs(target) < Math.Abs(und.Quantity))
                    target = und.Quantity;
                return TrySuggestTrade(HedgeAction.Adjust, und, target, j, next, Levels.Length);
            }
            else if (overFinalLevel)
            {
                return false;
            }
            else if (possLevelUp)
            {
                // adjust forward suggestion

                bool resultFL = false;
                // No trade is suggested when the target already equals the held quantity.
                if (Math.Abs(target - und.Quantity) > double.Epsilon)
                    resultFL = TrySuggestTrade(HedgeAction.Adjust, und, target, j, under, Levels.Length - 1);

                return resultFL;

            }
            else
                return false;
        }
        internal override void SetLevelRange(double under, double ripplePreventer)
        {
            if (Levels == null || Levels.Length < 1)
                return;
            if (Option == null)
                return;

            string what = Option.Strategy?.Name;
            if (string.IsNullOrEmpty(what))
                what = Option.Strategy?.GetSuggestedName();
            if (string.IsNullOrEmpty(what))
                what = FXOptionEuropeanPutBarrierUpIn.DecodeText(0, typeof(PortfolioData.PortfolioScan), 125592066);

            if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(under, 456, 494))
                return;
            if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(ripplePreventer, 1013, 979))
                return;

            // Example: ripplePreventer equal to under gives (39 + 1) * 0.025 = 1.0, leaving the
            // levels unchanged; twice under gives 1.025, raising each level by 2.5 percent.
            double factor = (39 + ripplePreventer / under) * 0.025;
            var s = new StringBuilder();
            s.AppendFormat(TradeTooltip.DecodeString(null, 1573700235, 5), under.ToString(FXOptionCall.DecodeString(null, 2, 2131616361, 1), CultureInfo.InvariantCulture), ripplePreventer.ToString(FXOptionCall.DecodeString(null, 0, 2131616360, 0), CultureInfo.InvariantCulture), what).AppendLine();

            // Each level is logged with its old and new value, then overwritten, so repeated calls
            // compound the scaling; ZeroLevel is not scaled.
            for (int k = 0; k < Levels.Length; k++)
            {
                double scaled = Levels[k] * factor;
                s.AppendFormat(ChainViewSettings.LookupString(1243081556, null, 4, typeof(PortfolioData.DailyRealizedMerger)), k.ToString(), Levels[k].ToString(WarrantCall.DecodeString(638909508, 1, null), CultureInfo.InvariantCulture), scaled.ToString(WarrantCall.DecodeString(638909510, 3, null), CultureInfo.InvariantCulture)).AppendLine();
                Levels[k] = scaled;
            }

            RaiseLogMessage(s.ToString());
        }

        /// <summary>
        /// Stores the GammaScalpingCall in an array of bytes stored in the destination BinaryWriter, when the save occurs.
        /// It also stores the ID of the associated option.
        /// </summary>
        /// <param name="w"></param>
        internal void SaveState(BinaryWriter w)
        {
            if (w == null)
                return;

            // Fields are written to a memory stream first and handed to LoadSave.Write together;
            // any reader must take them back in this exact order.
            using (var ms = new MemoryStream())
            {

                using (var bw = new BinaryWriter(ms))   // works on ms
                {

                    bw.Write(515047547);
                    bw.Write(2);      // sub version of this binary data

                    bw.Write((Int32)Series);

                    bw.Write(DaysToExpiry);
                    bw.Write(GammaPercent);
                    bw.Write(LevelsInterval);
                    bw.Write(ZeroLevel);

                    bw.Write(InitialAmount);


                    // save the associated ID
                    bw.Write(Option?.ID.ToByteArray() ?? new byte[16]);  // should be never null

                    // A null Levels array is stored as count 0, so the loop below writes nothing.
                    Int32 count = Levels?.Length ?? 0;
                    bw.Write(count);


                    for (int i = 0; i < count; i++)
                        bw.Write(Levels?[i] ?? double.NaN);

                    // levelIndex is saved so the crossing progress is kept along with the levels.
                    bw.Write(levelIndex);
                    bw.Write(GetGammaValue());

                    LoadSave.Write(w, ms);
                };
            };
        }
    }

}
