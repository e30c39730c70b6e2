/*
 * Turns the strategy's stored figures into display strings, one private formatter per value.
 * Amounts suffixed with asset currency go through ToCurrencyString with the strategy's
 * CurrencySymbol. Greeks, broker costs, risk and profit figures go through
 * GetStrategyCurrencyString. Dates, percentages and counts use format strings fetched from
 * resource lookups, and several formatters return an empty string when the value is an unset
 * sentinel or fails Underlying.IsInvalidNumber. FormatExpiryDays is the only one that computes
 * anything: it turns the expiry list into a sorted, de-duplicated list of day counts measured from
 * an analysis date.
 */
using App.Trading;
using calneVo;
using DataFeed;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.WhatIf;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Builds a list of distinct whole-day counts from the analysis date to each expiry, sorted
        /// in ascending numeric order and joined with a looked-up separator. For example, expiries
        /// 10, 3 and 3 days ahead give "3" and "10" once each, with 3 before 10 because the sort
        /// runs on the ints before ToString. Returns an empty string when Expiries is null or has
        /// no entries.
        /// </summary>
        private string FormatExpiryDays()
        {
            if (this.Expiries != null)
            {
                if (this.Expiries.Count >= 1)
                {
                    List<DateTime> list = new List<DateTime>(from x in this.Expiries
                                                             select x.ExpiryDate);
                    HashSet<int> hashSet = new HashSet<int>();
                    // MinValue, MaxValue and any date in year 1970 are treated as "no date". The
                    // analysis date falls back from AtNowAnalysisDate to startTime and then to the
                    // current time, so a day count is always measured from a real date.
                    DateTime analysisDate = this.AtNowAnalysisDate;
                    if (analysisDate == DateTime.MinValue || analysisDate == DateTime.MaxValue || analysisDate.Year == 1970)
                    {
                        analysisDate = this.startTime;
                    }
                    if (analysisDate == DateTime.MinValue || analysisDate == DateTime.MaxValue || analysisDate.Year == 1970)
                    {
                        // This last fallback is not checked again, so whatever the current-time
                        // lookup returns is used as the analysis date.
                        analysisDate = galdaLio.Resources.PortfolioData.GetCurrentTime('Ǔ', 452);
                    }
                    foreach (DateTime expiry in list)
                    {
                        // Each expiry's span becomes a total day count, which is rounded, cast to
                        // int and passed with 0 through ComputeExtremum. Only that final int is
                        // stored.
                        TimeSpan timeToExpiry = GenericComparer.GetTimeDifference(expiry, analysisDate, 513, 629);
                        // The HashSet drops duplicates, so several legs expiring on the same day
                        // (or rounding to the same day count) give one entry.
                        hashSet.Add(AutoHedgeNormal.ComputeExtremum((int)FXOptionEuropeanCallBarrierDownIn.ComputeRoundedValue(PortfolioViewCashFlowSettings.GetTotalDays(ref timeToExpiry, 254, 243), 'ǲ', 'Ǜ'), 0, 268, 'Ĵ'));
                    }
                    if (hashSet.Count <= 0)
                    {
                        return string.Empty;
                    }
                    // The ordering is applied to the integer values, so the order is numeric
                    // rather than alphabetical.
                    return string.Join(ChainViewSettings.LookupString(1243081644, null, 0, typeof(FXOptionTouchPut)), from x in hashSet
                                                                                                                    orderby x
                                                                                                                    select x.ToString());
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Asset-currency amounts such as this one are formatted directly with the strategy's
        /// CurrencySymbol. Strategy-level figures go through GetStrategyCurrencyString instead.
        /// </summary>
        private string FormatUnderlyingsUnrealizedCurrency()
        {
            return this.UnderlyingsUnRealized_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatUnderlyingsRealizedCurrency()
        {
            return this.UnderlyingsRealized_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        /// <summary>
        /// Broker costs use the strategy-currency formatter, not the asset-currency path used by
        /// the surrounding unrealized, realized and delta amounts.
        /// </summary>
        private string FormatUnderlyingsBrokerCosts()
        {
            return this.GetStrategyCurrencyString(this.UnderlyingsBrokerCosts);
        }

        private string FormatUnderlyingsDeltaCurrency()
        {
            return this.UnderlyingsDelta_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatOptionsUnrealizedCurrency()
        {
            return this.OptionsUnRealized_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatOptionsRealizedCurrency()
        {
            return this.OptionsRealized_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatOptionsBrokerCosts()
        {
            return this.GetStrategyCurrencyString(this.OptionsBrokerCosts);
        }

        private string FormatOptionsDeltaCurrency()
        {
            return this.OptionsDelta_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        /// <summary>
        /// Category, Sector and MarketsNames are returned as stored, with no formatting or
        /// empty-string substitution.
        /// </summary>
        private string CategoryText()
        {
            return this.Category;
        }

        private string SectorText()
        {
            return this.Sector;
        }

        private string MarketsNamesText()
        {
            return this.MarketsNames;
        }

        /// <summary>
        /// The realized and unrealized Greek amounts below all share the same asset-currency
        /// formatting with CurrencySymbol.
        /// </summary>
        private string FormatRealizedDeltaCurrency()
        {
            return this.RealizedDelta_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatRealizedThetaCurrency()
        {
            return this.RealizedTheta_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatRealizedVegaCurrency()
        {
            return this.RealizedVega_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatRealizedRhoCurrency()
        {
            return this.RealizedRho_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatUnrealizedDeltaCurrency()
        {
            return this.UnRealizedDelta_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatUnrealizedThetaCurrency()
        {
            return this.UnRealizedTheta_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatUnrealizedVegaCurrency()
        {
            return this.UnRealizedVega_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatUnrealizedRhoCurrency()
        {
            return this.UnRealizedRho_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        /// <summary>
        /// Both margin figures, baseline and adjusted, are asset-currency amounts formatted with
        /// the strategy's symbol.
        /// </summary>
        private string FormatMarginBaselineCurrency()
        {
            return this.MarginBaseline_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatMarginAdjustedCurrency()
        {
            return this.MarginAdjusted_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        /// <summary>
        /// Returns empty only when global settings exist and WHATIF is off. When DefaultSettings is
        /// null the session text is still produced, and InSession chooses between the two looked-up
        /// strings.
        /// </summary>
        private string GetSessionStatusText()
        {
            if (GlobalSettings.DefaultSettings != null && !GlobalSettings.DefaultSettings.WHATIF)
            {
                return string.Empty;
            }
            if (this.InSession)
            {
                return ParameterBuilder.DecodeString(1550700121, 8, 11L);
            }
            return FXOptionEuropeanPutBarrierUpIn.DecodeText(3, typeof(StrategiesManagement.DataFeedErrorReport), 125592304);
        }

        /// <summary>
        /// When global settings are missing, a fixed looked-up text is returned instead of a
        /// number.
        /// </summary>
        private string FormatMarginMultiplierPercent()
        {
            if (!(GlobalSettings.DefaultSettings != null))
            {
                return FXOptionEuropeanPutBarrierUpIn.DecodeText(8, typeof(FXOptionCallBarrier), 125596225);
            }
            // The multiplier is shown as its offset from 100, so a MarginMultiplierPercent of 125
            // displays as 25 and 100 displays as 0.
            double num = GlobalSettings.DefaultSettings.MarginMultiplierPercent - 100.0;
            return num.ToString(FXOptionEuropeanCallBarrierUpOut.DecodeString(7, 2061786441, null, typeof(PortfolioGroupByPeriod)), Settings.DefaultCultureInfo);
        }

        private string FormatDeltaProtectCurrency()
        {
            return this.DeltaProtect_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        /// <summary>
        /// ElapsedDays is formatted with a looked-up format string under
        /// Settings.DefaultCultureInfo.
        /// </summary>
        private string FormatElapsedDays()
        {
            return this.ElapsedDays.ToString(galdaLio.Resources.TradeTooltip.DecodeString(null, 1573703631, 4), Settings.DefaultCultureInfo);
        }

        private string FormatRealizedEquityCurrency()
        {
            return this.RealizedEquity_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatAtExpiryCurrency()
        {
            return this.AtExpiry_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatExpectedDividendsCurrency()
        {
            return this.ExpectedDividends_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatRealizedDividendsCurrency()
        {
            return this.RealizedDividends_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        /// <summary>
        /// DateTime.MinValue marks "no upcoming dividend" and yields an empty string. Because no
        /// culture is passed to ToString, the current thread culture decides month names and
        /// separators.
        /// </summary>
        private string FormatNextDividendDate()
        {
            if (this.NextDividendDate != DateTime.MinValue)
            {
                return this.NextDividendDate.ToString(EquityChartTemplate.ResolveText(0, null, 129501882, 9));
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same MinValue-means-unset rule as FormatNextDividendDate, with its own
        /// looked-up date format. It also formats under the current thread culture.
        /// </summary>
        private string FormatLastRealizedDividendDate()
        {
            if (this.LastRealizedDividendDate != DateTime.MinValue)
            {
                return this.LastRealizedDividendDate.ToString(EquityChartTemplate.ResolveText(5, null, 129501887, 29));
            }
            return string.Empty;
        }

        /// <summary>
        /// No invalid-number check is made here, so whatever DividendYield holds is formatted under
        /// the default culture and followed by a looked-up suffix.
        /// </summary>
        private string FormatDividendYield()
        {
            double dividendYield = this.DividendYield;
            return dividendYield.ToString(ParameterBuilder.DecodeString(1550697941, 1, 12L), Settings.DefaultCultureInfo) + ChainViewSettings.LookupString(1243082615, null, 2, typeof(NotificationPriority));
        }

        /// <summary>
        /// Returns empty when no main underlying data feed is set, so callers never see a null feed
        /// name.
        /// </summary>
        private string GetMainDataFeedName()
        {
            if (!(this.MainUnderlyingDataFeed != null))
            {
                return string.Empty;
            }
            return this.MainUnderlyingDataFeed.DataFeedName;
        }

        private string MainUnderlyingNameText()
        {
            return this.MainUnderlyingName;
        }

        /// <summary>
        /// An invalid WorkingArea yields an empty string. Otherwise a format string is built from a
        /// looked-up pattern and the decimal count.
        /// </summary>
        private string FormatWorkingArea()
        {
            if (Underlying.IsInvalidNumber(this.WorkingArea, 499, 487))
            {
                return string.Empty;
            }
            int decimals;
            // The precision follows the main underlying's price decimals when one exists, and
            // falls back to 3 digits otherwise.
            if (this.MainUnderlying != null)
            {
                decimals = this.MainUnderlying.PriceDecimalDigits;
            }
            else
            {
                decimals = 3;
            }
            // InvariantCulture is used here, unlike the other numeric formatters that use
            // Settings.DefaultCultureInfo, so the decimal separator is always '.'.
            return this.WorkingArea.ToString(Underlying.FormatWithArgs<object, string>(FXOptionEuropeanCallBarrierUpOut.DecodeString(8, 2061782167, null, typeof(TradeList)), decimals, 181, '¢'), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// There are three outcomes. The first IsInvalidNumber check returns empty, the second
        /// check picks a format with no suffix, and every other value gets a different format plus
        /// an appended looked-up suffix.
        /// </summary>
        private string FormatWorkingAreaPercent()
        {
            if (Underlying.IsInvalidNumber(this.WorkingAreaPercent, 256, 276))
            {
                return string.Empty;
            }
            if (Underlying.IsInvalidNumber(this.WorkingAreaPercent, 402, 391))
            {
                return this.WorkingAreaPercent.ToString(ParameterBuilder.DecodeString(1550697939, 7, 14L), Settings.DefaultCultureInfo);
            }
            return this.WorkingAreaPercent.ToString(ParameterBuilder.DecodeString(1550697936, 4, 14L), Settings.DefaultCultureInfo) + ChainViewSettings.LookupString(1243082609, null, 4, typeof(MultiTimeframeHistoryConstants));
        }

        /// <summary>
        /// CurrentPricePayoffFirstExpiry is formatted with the currency symbol, the same way as the
        /// asset-currency amounts.
        /// </summary>
        private string FormatCurrentPricePayoffFirstExpiry2()
        {
            return this.CurrentPricePayoffFirstExpiry.ToCurrencyString(this.CurrencySymbol);
        }

        /// <summary>
        /// Despite the name, PendingDeltaPercent_AssetCurrency is shown as a currency amount with
        /// CurrencySymbol, not with a percent suffix.
        /// </summary>
        private string FormatPendingDeltaPercent2()
        {
            return this.PendingDeltaPercent_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        /// <summary>
        /// RecalcInterval is cast to int before ToString. With no culture argument, the current
        /// thread culture applies.
        /// </summary>
        private string FormatRecalcInterval()
        {
            int recalcInterval = (int)this.RecalcInterval;
            return recalcInterval.ToString();
        }

        /// <summary>
        /// The value must pass both IsInvalidNumber checks to be shown. The format call passes no
        /// culture, so the current thread culture is used rather than Settings.DefaultCultureInfo.
        /// </summary>
        private string FormatDaysToNextDividendDate()
        {
            if (!Underlying.IsInvalidNumber(this.DaysToNextDividendDate, 889, 877) && !Underlying.IsInvalidNumber(this.DaysToNextDividendDate, 301, 312))
            {
                return this.DaysToNextDividendDate.ToString(FXOptionEuropeanCallBarrierUpOut.DecodeString(4, 2061785493, null, typeof(UnderlyingCurrencyCross.CrossCallbackCache)));
            }
            return string.Empty;
        }

        /// <summary>
        /// An invalid AtNowPercent gives a fixed looked-up text rather than an empty string. A
        /// valid value is formatted under the default culture and followed by a looked-up suffix.
        /// </summary>
        private string FormatAtNowPercent()
        {
            if (!Underlying.IsInvalidNumber(this.AtNowPercent, 779, 799))
            {
                return this.AtNowPercent.ToString(ParameterBuilder.DecodeString(1550697948, 8, 1L), Settings.DefaultCultureInfo) + ChainViewSettings.LookupString(1243082611, null, 6, typeof(OptionFiniteDiffEuropeanCall));
            }
            return WarrantCall.DecodeString(638907455, 6, null);
        }

        private string FormatAtNowEquityCurrency()
        {
            return this.AtNowEquity_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatUnderlyingsMarkToMarketCurrency()
        {
            return this.UnderlyingsMarkToMarket_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        private string FormatOptionsMarkToMarketCurrency()
        {
            return this.OptionsMarkToMarket_AssetCurrency.ToCurrencyString(this.CurrencySymbol);
        }

        /// <summary>
        /// The two looked-up texts are chosen by Suspended. No settings check applies here, unlike
        /// GetSessionStatusText.
        /// </summary>
        private string GetSuspendedStatusText()
        {
            if (!this.Suspended)
            {
                return ParameterBuilder.DecodeString(1550700121, 8, 9L);
            }
            return FXOptionEuropeanPutBarrierUpIn.DecodeText(7, typeof(PortfolioData.ContextMatcher), 125592308);
        }

        /// <summary>
        /// NextDividendAmount is formatted as a plain number under the default culture, with no
        /// currency symbol and no invalid-number check.
        /// </summary>
        private string FormatNextDividendAmount()
        {
            double nextDividendAmount = this.NextDividendAmount;
            return nextDividendAmount.ToString(ChainViewSettings.LookupString(1243082601, null, 7, typeof(OptionBAWCall)), Settings.DefaultCultureInfo);
        }

        /// <summary>
        /// An invalid TargetCap yields an empty string. Otherwise it is formatted with the
        /// strategy's currency symbol like the other asset-currency amounts.
        /// </summary>
        private string FormatTargetCap()
        {
            if (Underlying.IsInvalidNumber(this.TargetCap, 182, 162))
            {
                return string.Empty;
            }
            return this.TargetCap.ToCurrencyString(this.CurrencySymbol);
        }

        /// <summary>
        /// Every Greek from Delta through Zomma, and TimeValue, is passed unchanged to
        /// GetStrategyCurrencyString, so all of them share one formatting rule.
        /// </summary>
        private string FormatDelta()
        {
            return this.GetStrategyCurrencyString(this.Delta);
        }

        private string FormatGamma()
        {
            return this.GetStrategyCurrencyString(this.Gamma);
        }

        private string FormatTheta()
        {
            return this.GetStrategyCurrencyString(this.Theta);
        }

        private string FormatVega()
        {
            return this.GetStrategyCurrencyString(this.Vega);
        }

        private string FormatRho()
        {
            return this.GetStrategyCurrencyString(this.Rho);
        }

        private string FormatVanna()
        {
            return this.GetStrategyCurrencyString(this.Vanna);
        }

        private string FormatVomma()
        {
            return this.GetStrategyCurrencyString(this.Vomma);
        }

        private string FormatCharm()
        {
            return this.GetStrategyCurrencyString(this.Charm);
        }

        private string FormatVeta()
        {
            return this.GetStrategyCurrencyString(this.Veta);
        }

        private string FormatColorGreek()
        {
            return this.GetStrategyCurrencyString(this.ColorGreek);
        }

        private string FormatSpeed()
        {
            return this.GetStrategyCurrencyString(this.Speed);
        }

        private string FormatUltima()
        {
            return this.GetStrategyCurrencyString(this.Ultima);
        }

        private string FormatZomma()
        {
            return this.GetStrategyCurrencyString(this.Zomma);
        }

        private string FormatTimeValue()
        {
            return this.GetStrategyCurrencyString(this.TimeValue);
        }

        /// <summary>
        /// Values named with Percent are also sent through GetStrategyCurrencyString, and no
        /// percent sign is appended in this method.
        /// </summary>
        private string FormatDeltaPercent()
        {
            return this.GetStrategyCurrencyString(this.DeltaPercent);
        }

        private string FormatGammaPercent()
        {
            return this.GetStrategyCurrencyString(this.GammaPercent);
        }

        private string FormatThetaPercent()
        {
            return this.GetStrategyCurrencyString(this.ThetaPercent);
        }

        private string FormatVegaPercent()
        {
            return this.GetStrategyCurrencyString(this.VegaPercent);
        }

        private string FormatRhoPercent()
        {
            return this.GetStrategyCurrencyString(this.RhoPercent);
        }

        /// <summary>
        /// The maximum profit and risk figures, their Montecarlo counterparts and the expected,
        /// synthetic, commitment and value-at-risk figures all use the strategy-currency formatter.
        /// </summary>
        private string FormatMaxProfit()
        {
            return this.GetStrategyCurrencyString(this.MaxProfit);
        }

        private string FormatMaxRisk()
        {
            return this.GetStrategyCurrencyString(this.MaxRisk);
        }

        private string FormatMontecarloMaxProfit()
        {
            return this.GetStrategyCurrencyString(this.MontecarloMaxProfit);
        }

        private string FormatMontecarloMaxRisk()
        {
            return this.GetStrategyCurrencyString(this.MontecarloMaxRisk);
        }

        private string FormatExpectedProfit()
        {
            return this.GetStrategyCurrencyString(this.ExpectedProfit);
        }

        private string FormatSyntheticProfit()
        {
            return this.GetStrategyCurrencyString(this.SyntheticProfit);
        }

        private string FormatCommitment()
        {
            return this.GetStrategyCurrencyString(this.Commitment);
        }

        private string FormatValueAtRisk()
        {
            return this.GetStrategyCurrencyString(this.ValueAtRisk);
        }

        /// <summary>
        /// UnRealized uses the strategy-currency formatter, while the per-underlying and per-option
        /// unrealized amounts above use ToCurrencyString with CurrencySymbol.
        /// </summary>
        private string FormatUnRealized()
        {
            return this.GetStrategyCurrencyString(this.UnRealized);
        }
    }
}
