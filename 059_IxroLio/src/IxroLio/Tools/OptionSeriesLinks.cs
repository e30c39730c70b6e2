/*
 * Keeps a window of up to three options from one series, held in ascending strike order as lower,
 * middle and upper, and uses it to estimate the volatility at 25 delta. Callers fill the slots
 * with SetOption and then slide the window with DecreaseStrikes or IncreaseStrikes, using
 * NextStrikeDirection to tell which way to go. GetDelta25Volatility reads the deltas and
 * volatilities that Calculate refreshes on each option. The one shared state is the fixed
 * three-slot array, which Clear empties and which the shifting methods rewrite in place.
 */
using zalneBex;
using galdaLio;
using galdaLio.Options;
using DataFeed;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using PremiumIntelligenceUi;
using System;

namespace IxroLio.Tools
{
    public class OptionSeriesLinks
    {
        /// <summary>
        /// Decides which delta sign GetDelta25Volatility assumes when it picks the pair of options
        /// to interpolate between.
        /// </summary>
        public OptionSeries Series = OptionSeries.CALL;

        /// <summary>
        /// Picks the slot whose absolute delta lies closest to 0.25. The lower slot gives DECREASE,
        /// the upper slot gives INCREASE, and the middle slot gives NONE. For example, absolute
        /// deltas 0.32, 0.27 and 0.21 give distances 0.07, 0.02 and 0.04, so slot 1 wins and the
        /// result is NONE.
        /// </summary>
        public StrikeDirection NextStrikeDirection
        {
            get
            {
                StrikeDirection result;
                try
                {
                    int num = -1;
                    double num2 = double.PositiveInfinity;
                    for (int i = 0; i < 3; i++)
                    {
                        Security security = Options[i];
                        // A null slot fails this type test, so any empty slot returns NONE before
                        // a direction is chosen.
                        if (security is Option)
                        {
                            double num5 = Math.Abs(Math.Abs(security.Delta) - 0.25);
                            // The comparison is strict, so on a tie the lower slot keeps the win.
                            if (num5 < num2)
                            {
                                num2 = num5;
                                num = i;
                            }
                        }
                        else
                        {
                            result = StrikeDirection.NONE;
                            return result;
                        }
                    }
                    // This can only be -1 if no slot produced a distance below infinity, such as
                    // when a delta is NaN.
                    switch (num)
                    {
                        case -1:
                            result = StrikeDirection.NONE;
                            return result;
                        case 0:
                            result = StrikeDirection.DECREASE;
                            return result;
                        case 1:
                            result = StrikeDirection.NONE;
                            return result;
                        case 2:
                            result = StrikeDirection.INCREASE;
                            return result;
                    }
                    result = StrikeDirection.NONE;
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                    result = StrikeDirection.NONE;
                }
                return result;
            }
        }

        /// <summary>
        /// The strike and greek accessors return 0.0 for an empty slot rather than throwing.
        /// </summary>
        public double LowestStrike
        {
            get
            {
                if (Options[0] == null)
                {
                    return 0.0;
                }
                return Options[0].Strike;
            }
        }

        public double MiddleStrike
        {
            get
            {
                if (Options[1] == null)
                {
                    return 0.0;
                }
                return Options[1].Strike;
            }
        }

        public double HighestStrike
        {
            get
            {
                if (Options[2] == null)
                {
                    return 0.0;
                }
                return Options[2].Strike;
            }
        }

        public double MiddleVolatility
        {
            get
            {
                if (Options[1] == null)
                {
                    return 0.0;
                }
                return Options[1].Volatility;
            }
        }

        public double MiddleDelta
        {
            get
            {
                if (Options[1] == null)
                {
                    return 0.0;
                }
                return Options[1].Delta;
            }
        }

        /// <summary>
        /// Fixed at three slots: index 0 is the lower strike, 1 the middle and 2 the upper. Only
        /// the elements change, never the array itself.
        /// </summary>
        private readonly Option[] options = new Option[3];

        public Option[] Options
        {
            get
            {
                return options;
            }
        }

        /// <summary>
        /// Stops real-time updates on each filled slot that has them active before setting it to
        /// null, so that no cleared option keeps streaming.
        /// </summary>
        public void Clear()
        {
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    if (Options[i] != null)
                    {
                        if (ctlOptionEvaluator.IsRealTimeActive<Option>(Options[i], '\u0324', 839))
                        {
                            frmAnalysisChartSettings.StopSecurityRealTime<Security>(Options[i], true, '\u03BD', 1018);
                        }
                        Options[i] = null;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        public void SetOption(Option opt, int idx)
        {
            try
            {
                // An index outside 0..2 is ignored without any error. A null opt is accepted and
                // empties that slot.
                if (idx < 0)
                {
                    return;
                }
                if (idx > 2)
                {
                    return;
                }
                Options[idx] = opt;
            }
            catch (Exception e)
            {
                PremiumIntelligenceData.GetLogger(663, 656).Error(e);
            }
        }

        /// <summary>
        /// Slides the window one step down. The middle and lower options move up a slot, the old
        /// upper option is overwritten, and the new option takes the lower slot. A null argument
        /// leaves every slot unchanged.
        /// </summary>
        public void DecreaseStrikes(Option newLowestStrikeOption)
        {
            try
            {
                if (newLowestStrikeOption == null)
                {
                    return;
                }
                Options[2] = Options[1];
                Options[1] = Options[0];
                if (Options[0] != null && ctlOptionEvaluator.IsRealTimeActive<Option>(Options[0], '\u03E5', 902))
                {
                    frmAnalysisChartSettings.StopSecurityRealTime<Security>(Options[0], true, '\u027E', 569);
                }
                Options[0] = newLowestStrikeOption;
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Mirror of DecreaseStrikes: the middle and upper options move down a slot, the old lower
        /// option is overwritten, and the new option takes the upper slot. A null argument is
        /// ignored.
        /// </summary>
        public void IncreaseStrikes(Option newHighestStrikeOption)
        {
            try
            {
                if (newHighestStrikeOption == null)
                {
                    return;
                }
                Options[0] = Options[1];
                Options[1] = Options[2];
                if (Options[2] != null && ctlOptionEvaluator.IsRealTimeActive<Option>(Options[2], '\u01A6', 453))
                {
                    frmAnalysisChartSettings.StopSecurityRealTime<Security>(Options[2], true, '\u028B', 716);
                }
                Options[2] = newHighestStrikeOption;
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Returns NaN, with a NaN strike, unless all three slots are filled. The out parameter
        /// receives the strike at which the interpolated point lies.
        /// </summary>
        public double GetDelta25Volatility(out double interpolatedStrike)
        {
            interpolatedStrike = double.NaN;
            double result;
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    if (Options[i] == null)
                    {
                        return double.NaN;
                    }
                }
                if (Series == OptionSeries.CALL)
                {
                    // A call's delta falls as the strike rises, so a middle delta above 0.25 puts
                    // the 25-delta point at a higher strike, between the middle and upper options.
                    if (Options[1].Delta > 0.25)
                    {
                        result = InterpolateVolatility(Options[1], Options[2], out interpolatedStrike);
                    }
                    else
                    {
                        result = InterpolateVolatility(Options[0], Options[1], out interpolatedStrike);
                    }
                }
                // A put's delta grows in size with the strike: below -0.25 the 25-delta point lies at a
                // lower strike, so the lower and middle options bracket it.
                else if (Options[1].Delta < -0.25)
                {
                    result = InterpolateVolatility(Options[0], Options[1], out interpolatedStrike);
                }
                else
                {
                    result = InterpolateVolatility(Options[1], Options[2], out interpolatedStrike);
                }
            }
            catch (Exception e)
            {
                PremiumIntelligenceData.GetLogger(692, 691).Error(e);
                interpolatedStrike = double.NaN;
                result = double.NaN;
            }
            return result;
        }

        /// <summary>
        /// Blends the two options linearly in absolute delta, so that the weighted delta comes out
        /// at exactly 0.25. The same weights are then applied to their volatilities and strikes.
        /// </summary>
        private static double InterpolateVolatility(Option lowerOption, Option upperOption, out double interpolatedStrike)
        {
            interpolatedStrike = double.NaN;
            double result;
            try
            {
                double num = double.NaN;
                double num2 = double.NaN;
                double num3;
                double num4;
                if (lowerOption != null && upperOption != null)
                {
                    // Delta sizes, so a put wing interpolates toward -0.25 as a call wing does toward 0.25.
                    num3 = Math.Abs(lowerOption.Delta);
                    num4 = Math.Abs(upperOption.Delta);
                }
                else
                {
                    interpolatedStrike = double.NaN;
                    return double.NaN;
                }
                // This difference is the denominator of the weight below. If the IsValidPrice
                // check rejects it, the method returns NaN and no division takes place.
                double num5 = num3 - num4;
                if (!frmOptionEvaluator.IsValidPrice(num5, 972, 993))
                {
                    interpolatedStrike = double.NaN;
                    result = double.NaN;
                }
                else
                {
                    // Example: absolute deltas 0.30 and 0.20 give a difference of 0.10 and a
                    // weight of (0.30-0.25)/0.10 = 0.5 on the upper option. Volatilities of 0.22
                    // and 0.18 then give 0.20, and strikes of 100 and 105 give 102.5. A weight
                    // outside 0..1 extrapolates past the pair.
                    num = (num3 - 0.25) / num5; //gore
                    num2 = 1.0 - num; //dole
                    double num6 = lowerOption.Volatility * num2 + upperOption.Volatility * num;
                    interpolatedStrike = lowerOption.Strike * num2 + upperOption.Strike * num;
                    result = num6;
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                interpolatedStrike = double.NaN;
                result = double.NaN;
            }
            return result;
        }

        /// <summary>
        /// Recalculates only options that have real-time updates active. Null slots fail the type
        /// test and are skipped.
        /// </summary>
        public void Calculate(DateTime analisysDateTime, double underlyingNetPrice)
        {
            try
            {
                Option[] array = Options;
                for (int i = 0; i < array.Length; i++)
                {
                    Security security = array[i];
                    if (security is Option && ctlOptionEvaluator.IsRealTimeActive<Option>((Option)security, '\u022D', 590))
                    {
                        // Measures the span from the option's expiry to the analysis time, which
                        // is then converted to a length in units by GetDurationInUnit.
                        TimeSpan t = frmOptionEvaluator.GetTimeDifference(Properties.Resources.GetExpiryDate<Security>((Option)security, '\u00DA', 166), analisysDateTime, '\u00B5', '\u00D0');
                        // Only when that length exceeds 30 is the option given the new underlying
                        // price and then recalculated. The price must be set first, so that the
                        // calculation uses it.
                        if (ctlMarketStrategy.GetDurationInUnit(ref t, '\u03D5', '\u03C9') > 30.0)
                        {
                            PremiumEntryList.SetOptionUnderlyingPrice<Option>((Option)security, underlyingNetPrice, '\u00C2', '\u00EC');
                            SymbolDefinitionList.CalculateSecurity<Security>((Option)security, analisysDateTime, false, 849, '\u0359');
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }
    }
}
