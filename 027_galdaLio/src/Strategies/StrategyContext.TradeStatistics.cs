/*
 * Computes trade and payoff statistics for a strategy's PayoffState and derives a status color
 * from how old a timestamp is. ComputeWinLossExpectancy works through a trade list to get two
 * expectancy values, and UpdateTradeStatistics writes those values into the state.
 * UpdateAnnualizedReturn and UpdateExposureScaling change fields of the PayoffState they are
 * given. Every method catches its own exceptions and logs them, so a failure leaves the state
 * partly updated rather than passing the exception up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.WhatIf;
using Loader;

namespace galdaLio.Strategies
{
    /// <summary>
    /// Class <c>StrategyContext</c>
    /// </summary>
    public partial class StrategyContext : IDisposable
    {
        #region methods

        #region private

        /// <summary>
        /// Method <c>ComputeWinLossExpectancy</c> computes the expected result per closing trade,
        /// once from the realized amounts in the security currency and once from the realized amounts.
        /// Each value stays 0 unless there are both winning and losing trades.
        /// </summary>
        /// <param name="trades">Trades to evaluate.</param>
        /// <param name="avgRealizedWinLossCurrency">Expectancy in the security currency.</param>
        /// <param name="avgWinLoss">Expectancy of the realized amounts.</param>
        internal static void ComputeWinLossExpectancy(List<Trades.Trade> trades, out double avgRealizedWinLossCurrency, out double avgWinLoss)
        {
            // Both outputs are cleared first, so a null list, an all-filtered list, a one-sided
            // list or an exception part-way through all leave them at 0.
            avgRealizedWinLossCurrency = avgWinLoss = 0;
            if (trades == null) { return; }
            try
            {
                int won = 0, lost = 0, wonCurrency = 0, lostCurrency = 0, currencyCounter = 0;
                double wonSum = 0, lostSum = 0, wonCurrencySum = 0, lostCurrencySum = 0;
                foreach (var trade in trades)
                {
                    // A trade counts only if it reduced a position that existed before it (nonzero
                    // previous quantity and average price), which means only trades that close a
                    // position are counted.
                    if (trade == null) { continue; }
                    else if (trade.PrevQuantity == 0) { continue; }
                    else if (trade.PrevAveragePrice == 0) { continue; }
                    currencyCounter++;
                    var realizedCurrency = trade.Realized_SecurityCurrency;
                    // A realized amount of exactly zero falls into the losing branch, both here
                    // and for the plain realized amount below.
                    if (realizedCurrency > 0)
                    {
                        wonCurrency++;
                        wonCurrencySum += realizedCurrency;
                    }
                    else
                    {
                        lostCurrency++;
                        lostCurrencySum += realizedCurrency;
                    }

                    var realized = trade.Realized;
                    if (realized > 0)
                    {
                        won++;
                        wonSum += realized;
                    }
                    else
                    {
                        lost++;
                        lostSum += realized;
                    }
                }

                // This guard also keeps the fractions below from dividing by zero.
                if (currencyCounter < 1) { return; }

                if (wonCurrency > 0 && lostCurrency > 0)
                {
                    // Both win and loss fractions divide by the same filtered trade count, so the
                    // result is P(win)·avgWin − P(loss)·avgLoss. With currency results +10, +20
                    // and −6: 2/3·15 − 1/3·6 = 8, which is the plain mean of the three.
                    var avgWinCurrency = wonCurrency / (currencyCounter * 1.0);
                    var avgLostCurrency = lostCurrency / (currencyCounter * 1.0);
                    avgRealizedWinLossCurrency = avgWinCurrency * (wonCurrencySum / wonCurrency) - avgLostCurrency * (-lostCurrencySum / lostCurrency);
                }

                // This is the same formula applied to Realized. Its counters are separate, so one
                // result can be nonzero while the other stays 0.
                if (won > 0 && lost > 0)
                {
                    var avgWin = won / (currencyCounter * 1.0);
                    var avgLost = lost / (currencyCounter * 1.0);
                    avgWinLoss = avgWin * (wonSum / won) - avgLost * (-lostSum / lost);
                }
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }

        /// <summary>
        /// The out arguments write directly into the fields of metrics, so existing values are
        /// replaced with 0 whenever the expectancy cannot be formed.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void UpdateTradeStatistics(ref PayoffState metrics)
        {
            if (metrics == null) { return; };
            ComputeWinLossExpectancy(metrics.Trades, out metrics.AvgRealizedWinLossCurrency, out metrics.AvgWinLoss);
        }

        /// <summary>
        /// Method <c>UpdateAnnualizedReturn</c> annualizes the extrinsic cash over the days left
        /// until the nearest expiry of the open options, or of the option chain selections.
        /// </summary>
        /// <param name="metrics">State to update.</param>
        /// <param name="securities">Securities of the strategy.</param>
        /// <param name="dateTime">Reference date.</param>
        private static void UpdateAnnualizedReturn(ref PayoffState metrics, IList<Security> securities, DateTime dateTime)
        {
            try
            {
                if (metrics == null)
                {
                    return;
                }

                // Without chain selections the method returns before the open options are
                // examined, so ExtrinsicCashAnnualized keeps whatever value it had before.
                if (metrics.ChainSelections == null)
                {
                    return;
                }

                // int.MaxValue marks that no open option has been found yet. The loop keeps the
                // smallest non-negative GetTotalYears value among options with a nonzero traded
                // quantity.
                int nearestDays = int.MaxValue;
                if (securities != null)
                {
                    foreach (var security in securities)
                    {
                        if (security == null) { continue; }
                        if (security.IsDisposed) { continue; }
                        if (security.Trades == null) { continue; }
                        var option = security as Option;
                        if (option == null) { continue; }
                        if (option.Trades.Quantity == 0) { continue; }
                        var timeSpan = option.ExpiryDate - dateTime;
                        if (FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref timeSpan, 777, '\u033B') < 0) { continue; }
                        if (!(FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref timeSpan, 759, '\u02C5') < nearestDays)) { continue; }
                        nearestDays = (int)FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref timeSpan, 530, '\u0220');
                    }
                }

                int days = 0;
                if (nearestDays != int.MaxValue)
                {
                    days = nearestDays;
                }
                else
                {
                    // This fallback runs only when no open option qualified. It stops at the first
                    // selection whose value is positive. If none is positive, days keeps the value
                    // of the last selection.
                    for (int i = 0; i < metrics.ChainSelections.Count; i++)
                    {
                        var timeSpan = PayoffState.GetExpiry<DataFeed.OptionChainTradingClassExpirySelection>(metrics.ChainSelections[i], '\u031D', '\u0327') - dateTime;
                        days = (int)FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref timeSpan, 602, '\u0268');
                        if (days > 0) { break; }
                    }
                }

                var planned = metrics.PlannedCapital;
                // Each divisor is checked first: the extrinsic cash and the planned capital must
                // not be almost zero, and days must be nonzero.
                if (Math.Abs(metrics.ExtrinsicCash) > double.Epsilon && days != 0 && Math.Abs(planned) > double.Epsilon)
                {
                    // The result is a yearly percentage of the absolute planned capital. For
                    // example, ExtrinsicCash 500, planned 10000 and days 30 give
                    // 500/10000·(365/30)·100 ≈ 60.83.
                    metrics.ExtrinsicCashAnnualized = metrics.ExtrinsicCash / Math.Abs(planned) * (365d / days) * 100d;
                }
                else
                {
                    metrics.ExtrinsicCashAnnualized = 0;
                }
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }

        /// <summary>
        /// Method <c>CalculateGradientColor</c> returns a color running from green to red
        /// with the age of <paramref name="dateTime"/> at <paramref name="referenceTime"/>.
        /// </summary>
        /// <param name="dateTime">Time to rate.</param>
        /// <param name="referenceTime">Time to compare with.</param>
        /// <returns>The gradient color.</returns>
        private static Color CalculateGradientColor(DateTime dateTime, DateTime referenceTime)
        {
            DateTime desiredTime = dateTime;
            try
            {
                // Both sentinel values of DateTime mean that no usable time is set, so they are
                // shown as neutral gray.
                if (desiredTime == DateTime.MinValue)
                {
                    return Color.Gray;
                }

                if (desiredTime == DateTime.MaxValue)
                {
                    return Color.Gray;
                }

                if (FXOptionEuropeanVanillaCall.IsAfter(desiredTime, referenceTime, '\u03F6', 931))
                {
                    return Color.Green;
                }

                // 60000 is the full range of the gradient. TimeSpanToValue values above it, or
                // below zero, are shown as gray instead of being clamped.
                int days = 60000;
                var timeSpan = referenceTime - desiredTime;
                if (FXOptionCallWindowBarrierUpIn.TimeSpanToValue(ref timeSpan, 107, '\u0002') < 0)
                {
                    return Color.Gray;
                }

                if (FXOptionCallWindowBarrierUpIn.TimeSpanToValue(ref timeSpan, 241, '\u0098') > days)
                {
                    return Color.Gray;
                }

                // The red channel grows in a straight line across the range and green is its
                // complement. A value of 30000 gives 30000·255/60000 = 127.5, which Math.Round
                // rounds to the even 128, so the color is (128, 127, 0).
                int colorValue = (int)Math.Round(FXOptionCallWindowBarrierUpIn.TimeSpanToValue(ref timeSpan, 280, 'ű') * 255.0 / days);
                // These clamps guard only against rounding at the edges, because the range checks
                // above already limit the value.
                if (colorValue < 0)
                {
                    colorValue = 0;
                }

                if (colorValue > 255)
                {
                    colorValue = 255;
                }

                var gValue = 255 - colorValue;
                return Color.FromArgb(colorValue, gValue, 0);
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Iceberg.Error(exception);
                // Red means the calculation failed, which makes it different from the gray used
                // for missing or out-of-range times.
                return Color.Red;
            }
        }

        /// <summary>
        /// Method <c>UpdateExposureScaling</c> scales the maximum profit and loss by the exposure scale,
        /// resetting values beyond ±1e18 to 0.
        /// </summary>
        /// <param name="metrics">State to update.</param>
        /// <param name="securities">Securities of the strategy.</param>
        /// <param name="dateTime">Reference date.</param>
        private static void UpdateExposureScaling(ref PayoffState metrics, IList<Security> securities, DateTime dateTime)
        {
            try
            {
                if (metrics == null)
                {
                    return;
                }

                // Both scaled values are first recomputed from the unscaled ones. For example,
                // MaxProfit 2000 with ExposureScale 0.5 gives 1000.
                metrics.ScaledMaxProfit = metrics.MaxProfit * metrics.ExposureScale;
                metrics.ScaledMaxLoss = metrics.MaxLoss * metrics.ExposureScale;
                // Only the upper bound of profit and the lower bound of loss are checked, and a
                // value past its bound is set to 0. A profit far below zero or a loss far above
                // zero is kept.
                if (metrics.ScaledMaxProfit > 1e+18)
                {
                    metrics.ScaledMaxProfit = 0;
                }

                if (metrics.ScaledMaxLoss < -1e+18)
                {
                    metrics.ScaledMaxLoss = 0;
                }
            }
            catch (Exception exception)
            {
                OptionFutureBinomialCall.ResolveLogger('ĩ', 376).Error(exception);
            }
        }

        #endregion //private

        #endregion //methods
    }
}
