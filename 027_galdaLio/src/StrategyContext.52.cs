/*
 * Turns the strategy's computed values into display strings. Most members pass an asset-currency
 * amount to GetStrategyCurrencyString, while ratios and probabilities use fixed decimal format
 * strings with the TradeTooltip resource culture. Break-even prices use the main underlying's
 * price precision and the invariant culture, and give an empty string when the value is not
 * positive. The expiry helpers read the Expiries collection, and the days-to-expiry helper picks
 * its reference date from the analysis date, the start time or the portfolio clock. The methods
 * only read properties of this partial class and change no state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using elbeRen;
using galdaLio.Analysis;
using App.Trading;
using beeUI.TradeCards;
using System.Collections.Concurrent;
using System.Windows.Forms;
using zalneBex;

using DataFeed;
using galdaLio;
using veltaNix;
using beeSettings.Settings;
using galdaLio.Resources;
using galdaLio;
using galdaLio;
using galdaLio.WhatIf;
using System.Runtime.CompilerServices;
using galdaLio;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// The Greek formatters from here down all do the same thing: each passes its
        /// asset-currency property unchanged to GetStrategyCurrencyString. So any sign, rounding or
        /// currency symbol comes from that helper.
        /// </summary>
        private string FormatDelta2()
        {
            return GetStrategyCurrencyString(Delta_AssetCurrency);
        }

        private string FormatGamma2()
        {
            return GetStrategyCurrencyString(Gamma_AssetCurrency);
        }

        private string FormatTheta2()
        {
            return GetStrategyCurrencyString(Theta_AssetCurrency);
        }

        private string FormatVega2()
        {
            return GetStrategyCurrencyString(Vega_AssetCurrency);
        }


        private string FormatRho2()
        {
            return GetStrategyCurrencyString(Rho_AssetCurrency);
        }

        private string FormatVanna2()
        {
            return GetStrategyCurrencyString(Vanna_AssetCurrency);
        }

        private string FormatVomma2()
        {
            return GetStrategyCurrencyString(Vomma_AssetCurrency);
        }

        private string FormatCharm2()
        {
            return GetStrategyCurrencyString(Charm_AssetCurrency);
        }

        private string FormatVeta2()
        {
            return GetStrategyCurrencyString(Veta_AssetCurrency);
        }

        private string FormatColorGreek2()
        {
            return GetStrategyCurrencyString(ColorGreek_AssetCurrency);
        }

        private string FormatSpeed2()
        {
            return GetStrategyCurrencyString(Speed_AssetCurrency);
        }

        private string FormatUltima2()
        {
            return GetStrategyCurrencyString(Ultima_AssetCurrency);
        }

        private string FormatZomma2()
        {
            return GetStrategyCurrencyString(Zomma_AssetCurrency);
        }

        private string FormatTimeValue2()
        {
            return GetStrategyCurrencyString(TimeValue_AssetCurrency);
        }

        /// <summary>
        /// The percent variants still go through the currency formatter rather than a percent
        /// format. Their output therefore looks like the other currency values.
        /// </summary>
        private string FormatDeltaPercent2()
        {
            return GetStrategyCurrencyString(DeltaPercent_AssetCurrency);
        }

        private string FormatGammaPercent2()
        {
            return GetStrategyCurrencyString(GammaPercent_AssetCurrency);
        }

        private string FormatThetaPercent2()
        {
            return GetStrategyCurrencyString(ThetaPercent_AssetCurrency);
        }

        private string FormatVegaPercent2()
        {
            return GetStrategyCurrencyString(VegaPercent_AssetCurrency);
        }

        private string FormatRhoPercent2()
        {
            return GetStrategyCurrencyString(RhoPercent_AssetCurrency);
        }

        /// <summary>
        /// A value of zero or below is treated as having no downside break-even, and the result is
        /// an empty string rather than "0".
        /// </summary>
        private string FormatDownsideBreakEven()
        {
            if (DownsideBreakEven > 0)
            {
                // If MainUnderlying is not an Underlying, three decimals are used. For example, a
                // break-even of 101.5 with PriceDecimalDigits 2 becomes "101.50".
                int d = 3;
                if (MainUnderlying is Underlying)
                    d = (MainUnderlying as Underlying).PriceDecimalDigits;

                // The invariant culture keeps the decimal point as "." whatever the user's locale.
                return DownsideBreakEven.ToString(@"F" + d, CultureInfo.InvariantCulture);
            }
            else
                return string.Empty;
        }

        private string FormatUpsideBreakEven()
        {
            if (UpsideBreakEven > 0)
            {
                // The fallback here is zero decimals, so when MainUnderlying is not an Underlying,
                // 101.5 is printed as "102".
                int d = 0;
                if (MainUnderlying is Underlying)
                    d = (MainUnderlying as Underlying).PriceDecimalDigits;

                return UpsideBreakEven.ToString(@"F" + d, CultureInfo.InvariantCulture);
            }
            else
                return string.Empty;

        }

        private string FormatExpiryDates()
        {
            if (Expiries == null || Expiries.Count < 1)
                return string.Empty;

            // The HashSet collapses legs that share an expiry, so two legs expiring on the same
            // day give a single entry.
            var str = new HashSet<string>();
            foreach (DateTime dt in Expiries.Select(e => e.Expiry))
            {
                // The yyMMdd form has fixed width, so sorting the strings matches date order
                // within one century.
                str.Add(dt.ToString("yyMMdd"));
            }

            return string.Join(", ", str.OrderBy(s => s));
        }

        private string FormatKellyBetFraction()
        {
            // The F4/F2 formatters below use the tooltip resource culture, so the decimal
            // separator follows that resource's language rather than the invariant culture used
            // for break-evens.
            return KellyBetFraction.ToString("F4", Resources.TradeTooltip.Culture);
        }

        private string FormatOdds()
        {
            return Odds.ToString("F2", Resources.TradeTooltip.Culture);
        }

        private string FormatMaxProfit2()
        {
            return GetStrategyCurrencyString(MaxProfit_AssetCurrency);
        }

        private string FormatMaxRisk2()
        {
            return GetStrategyCurrencyString(MaxRisk_AssetCurrency);
        }

        private string FormatMontecarloMaxProfit2()
        {
            return GetStrategyCurrencyString(MontecarloMaxProfit_AssetCurrency);
        }

        private string FormatMontecarloMaxRisk2()
        {
            return GetStrategyCurrencyString(MontecarloMaxRisk_AssetCurrency);
        }

        private string FormatProfitProbability()
        {
            return ProfitProbability.ToString("F2", Resources.TradeTooltip.Culture);
        }

        private string FormatExpectedProfit2()
        {
            return GetStrategyCurrencyString(ExpectedProfit_AssetCurrency);
        }

        private string FormatSyntheticProfit2()
        {
            return GetStrategyCurrencyString(SyntheticProfit_AssetCurrency);
        }

        private string FormatReturnRateToExpiry()
        {
            return ReturnRateToExpiry.ToString("F4", Resources.TradeTooltip.Culture);
        }

        private string FormatCommitment2()
        {
            return GetStrategyCurrencyString(Commitment_AssetCurrency);
        }

        private string FormatValueAtRisk2()
        {
            return GetStrategyCurrencyString(ValueAtRisk_AssetCurrency);
        }

        private string FormatUnRealized2()
        {
            return GetStrategyCurrencyString(UnRealized_AssetCurrency);
        }

        private string FormatMarkToMarket2()
        {
            return GetStrategyCurrencyString(MarkToMarket_AssetCurrency);
        }

        private string FormatToCorrect2()
        {
            return GetStrategyCurrencyString(ToCorrect_AssetCurrency);
        }

        /// <summary>
        /// Positive totals are cleared to zero and the rest is negated. So -250 is shown as 250,
        /// and +250 is shown as 0.
        /// </summary>
        private string FormatTotalAmount2()
        {
            double amount = TotalAmount_AssetCurrency;
            if (amount > double.Epsilon)
                amount = 0;

            return GetStrategyCurrencyString(-amount);
        }

        /// <summary>
        /// This is the mirror of FormatTotalAmount2: zero and negative totals become 0, and
        /// positive totals are shown as they are. For example, -250 is shown as 0 and +250 as 250.
        /// </summary>
        private string FormatTotalAmountNegative()
        {
            double amount = TotalAmount_AssetCurrency;
            if (amount < double.Epsilon)
                amount = 0;

            return GetStrategyCurrencyString(amount);
        }

        private string FormatPortfolioValue2()
        {
            return GetStrategyCurrencyString(PortfolioValue_AssetCurrency);
        }

        private string FormatAtNow2()
        {
            return GetStrategyCurrencyString(AtNow_AssetCurrency);
        }

        private string FormatRealized2()
        {
            return GetStrategyCurrencyString(Realized_AssetCurrency);
        }

        /// <summary>
        /// UserDefinedRealized and BrokerCosts are not suffixed with _AssetCurrency, but they are
        /// passed to the same currency formatter.
        /// </summary>
        private string FormatUserDefinedRealized()
        {
            return GetStrategyCurrencyString(UserDefinedRealized);
        }

        private string FormatBrokerCosts()
        {
            return GetStrategyCurrencyString(BrokerCosts);
        }

        private string FormatMaxProfitTotal()
        {
            return MaxProfitTotalAmount.ToString("F2", Resources.TradeTooltip.Culture);
        }

        private string FormatMaxProfitRisk()
        {
            return MaxProfitRisk.ToString("F4", Resources.TradeTooltip.Culture);
        }

        private string FormatExpectedProfitRisk()
        {
            return ExpectedProfitRisk.ToString("F2", Resources.TradeTooltip.Culture);
        }

        private string FormatDownsideBreakEvenPercent()
        {
            // The suffix comes from ChainViewSettings.LookupString and is appended only when the
            // percentage is positive; otherwise the result is empty.
            if (DownsideBreakEvenPercent > 0)
                return DownsideBreakEvenPercent.ToString("F2", Resources.TradeTooltip.Culture) + galdaLio.ChainViewSettings.LookupString(1243082621, null, 8, typeof(CustomMarketSessionTimes));
            else
                return string.Empty;
        }

        private string FormatUpsideBreakEvenPercent()
        {
            if (UpsideBreakEvenPercent > 0)
                return UpsideBreakEvenPercent.ToString("F2", Resources.TradeTooltip.Culture) + galdaLio.ChainViewSettings.LookupString(1243082609, null, 4, typeof(PersistentTradeList));
            else
                return string.Empty;
        }

        private string FormatDaysToExpiry()
        {
            if (Expiries == null || Expiries.Count < 1)
                return string.Empty;

            // The expiries are copied into a separate list so that sorting them does not reorder
            // the Expiries collection.
            List<DateTime> sorted = new List<DateTime>(Expiries.Select(ote => ote.Expiry));

            DateTime today = AtNowAnalysisDate;
            // MinValue, MaxValue and any date in 1970 all count as unset. In that case the start
            // time is tried, and then the portfolio clock.
            if (today == DateTime.MinValue || today == DateTime.MaxValue || today.Year == 1970)
                today = startTime;

            if (today == DateTime.MinValue || today == DateTime.MaxValue || today.Year == 1970)
                today = Resources.PortfolioData.TimeNow;

            // Sorting ascending makes the loop return the nearest expiry that is still in the
            // future, not the first leg listed.
            sorted.Sort();
            foreach (var elem in sorted)
            {
                TimeSpan ts = elem - today;
                // Expiries at or before the reference time are skipped. If every expiry has
                // passed, the method falls through to an empty string.
                if (ts.TotalDays > 0)
                {
                    // Rounding to the nearest day means 2.6 days gives "3" and 0.4 days gives "0".
                    // So a same-day expiry still in the future is shown as 0.
                    int days = (int)Math.Round(ts.TotalDays);
                    return days.ToString();
                }
            }

            return string.Empty;
        }
    }
}
