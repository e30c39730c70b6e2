/*
 * Part of the strategy context that holds a column layout for the option chain, suggests a display
 * name, resolves the strategy's currency exchange rate, builds a snapshot of the strategy's
 * figures and stops underlying data downloads. GetSuspendedData copies the context's current
 * values into a new SuspendedStrategyData object. It then converts the payoff offset by a factor
 * chosen from MonetaryExchangeInfo and fills the property dictionaries by invoking
 * FormattedPropertiesMap and PropertiesMap for every value of the Properties enum. The snapshot
 * only reflects values computed before the call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio;
using galdaLio.Underlyings;
using DataFeed;
using zalneBex;
using galdaLio.Analysis;
using galdaLio.BloombergImport;
using galdaLio.Hedging;
using galdaLio.Options.FX;
using galdaLio.Resources;
using galdaLio.WhatIf;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        public void SetChainColumnsLayout(List<int> layout)
        {
            // A null or empty layout is ignored, so the stored layout is never replaced by an
            // empty list; the given list is kept by reference, so later changes by the caller show
            // up here.
            if (layout == null || layout.Count < 1) return;
            chainColumnsLayout = layout;
        }
        
        public List<int> GetChainColumnsLayout()
        {
            // Returns the stored list itself, so callers that modify it change the context's
            // layout directly.
            return chainColumnsLayout;
        }
        
        public string GetSuggestedName()
        {
            var str = String.Empty;
            // A non-blank Name is returned untouched (not trimmed); only the generated name goes
            // through Trim.
            if (string.IsNullOrWhiteSpace(Name))
            {
                if (UserDefinedMainUnderlying == null)
                {
                    str = Resources.Strategy._strategy_prefix + 
                          DateTime.Now.ToString(Resources.Strategy._date_format);
                }
                else
                {
                    // With a main underlying the name starts with that underlying's name and uses
                    // a different date format resource than the prefix-based name.
                    str = UserDefinedMainUnderlying.Name + Resources.Strategy._delta_00601 + 
                          DateTime.Now.ToString(Resources.Strategy._0_6021_N0);
                }
            }
            else return Name;
            return str.Trim();
        }
        
        public double GetStrategyCurrencyExchangeRate()
        {
            // Falls back to a neutral rate of 1 when there is no exchange information or the rate
            // is effectively zero, so callers can multiply by the result without a zero check;
            // negative rates are passed through.
            if (MonetaryExchangeInfo == null) return 1;
            if (Math.Abs(MonetaryExchangeInfo.CurrentExchangeRate) < double.Epsilon) return 1;
            return MonetaryExchangeInfo.CurrentExchangeRate;
        }

        public SuspendedStrategyData GetSuspendedData()
        {
            // Stays null when the snapshot fails, so callers must handle a null result.
            SuspendedStrategyData data = null;

            try
            {
                data = new SuspendedStrategyData()
                {
                    UnRealized = UnRealized,
                    AtNow = AtNow,
                    UnderlyingsUnRealized = UnderlyingsUnRealized,
                    OptionsUnRealized = OptionsUnRealized,
                    MaxProfit = MaxProfit,
                    MaxRisk = MaxRisk,
                    MontecarloMaxProfit = MontecarloMaxProfit,
                    MontecarloMaxRisk = MontecarloMaxRisk,
                    Delta = Delta,
                    UnderlyingsDelta = UnderlyingsDelta,
                    OptionsDelta = OptionsDelta,
                    UnRealizedDelta = UnRealizedDelta,
                    DeltaPercent = DeltaPercent,
                    NotionalDelta = NotionalDelta,
                    Commitment = Commitment,
                    ValueAtRisk = ValueAtRisk,
                    CommitmentLong = Commitment_Long,
                    CommitmentShort = Commitment_Short,
                    ValueAtRiskLong = ValueAtRisk_Long,
                    ValueAtRiskShort = ValueAtRisk_Short,
                    Gamma = Gamma,
                    Theta = Theta,
                    Vega = Vega,
                    Rho = Rho,
                    Vanna = Vanna,
                    Vomma = Vomma,
                    Charm = Charm,
                    Veta = Veta,
                    Color = ColorGreek,
                    Speed = Speed,
                    Ultima = Ultima,
                    Zomma = Zomma,
                    TimeValue = TimeValue,
                    GammaPercent = GammaPercent,
                    ThetaPercent = ThetaPercent,
                    VegaPercent = VegaPercent,
                    RhoPercent = RhoPercent,
                    ExpectedProfit = ExpectedProfit,
                    ProfitProbability = ProfitProbability,
                    MarkToMarket = MarkToMarket,
                    RealizedEquity = RealizedEquity,
                    ToCorrect = ToCorrect,
                    TotalAmount = TotalAmount,
                    PortfolioValue = PortfolioValue,
                    Realized = Realized,
                    UserDefinedRealized = UserDefinedRealized,
                    BrokerCosts = BrokerCosts,
                    UnderlyingsRealized = UnderlyingsRealized,
                    UnderlyingsBrokerCosts = UnderlyingsBrokerCosts,
                    UnderlyingsMarkToMarket = UnderlyingsMarkToMarket,
                    OptionsRealized = OptionsRealized,
                    OptionsBrokerCosts = OptionsBrokerCosts,
                    OptionsMarkToMarket = OptionsMarkToMarket,
                    RealizedDelta = RealizedDelta,
                    RealizedTheta = RealizedTheta,
                    RealizedVega = RealizedVega,
                    RealizedRho = RealizedRho,
                    UnRealizedTheta = UnRealizedTheta,
                    UnRealizedVega = UnRealizedVega,
                    UnRealizedRho = UnRealizedRho,
                    IsFXStrategy = IsFXStrategy,
                    MarginMultiplierPercent = (Settings != null) ? Settings.MarginMultiplierPercent : 100 / 100,
                    ExpectedDividends = ExpectedDividends,
                    RealizedDividends = RealizedDividends,
                    NextDividendDate = NextDividendDate,
                    LastRealizedDividendDate = LastRealizedDividendDate,
                    DividendYield = DividendYield,
                    CurrencySymbol = CurrencySymbol,
                    OptionsTotalAmount = OptionsTotalAmount,
                    UnderlyingTotalAmount = UnderlyingsTotalAmount,
                    DailyRealizedAmounts = GetDailyRealized()
                };
                // These collections are appended to rather than assigned, so the snapshot's
                // Expiries and MarginPoints are new lists holding the same elements.
                if (Expiries != null) data.Expiries.AddRange(Expiries);
                if (MarginPoints != null) data.MarginPoints.AddRange(MarginPoints);
                // The offset is first in asset currency and is converted below only when the
                // exchange mode is not FIXED.
                data.PayoffOffset = Realized_AssetCurrency - BrokerCosts + UserDefinedRealized;
                if (MonetaryExchangeInfo != null)
                {
                    if (MonetaryExchangeInfo.ExchangeMode != StrategyMonetaryExchangeMode.FIXED)
                    {
                        double x = 1.0;
                        bool useExchangeRate = true;
                        // In UNDERLYING mode with a main underlying, the factor stays 1.0 if the
                        // exchange underlying is that main underlying. If it is a different
                        // underlying and the main one is a currency, its Last price is used.
                        // Otherwise the code falls back to the exchange rate.
                        if (UserDefinedMainUnderlying != null && MonetaryExchangeInfo.ExchangeMode == StrategyMonetaryExchangeMode.UNDERLYING)
                        {
                            useExchangeRate = false;
                            if (MonetaryExchangeInfo.UnderlyingID != UserDefinedMainUnderlying.ID)
                            {
                                if (UserDefinedMainUnderlying.SecurityType == SecurityType.UNDERLYING_CURRENCY) x = UserDefinedMainUnderlying.Last;
                                else useExchangeRate = true;
                            }
                        }
                        if (useExchangeRate)
                        {
                            x = MonetaryExchangeInfo.CurrentExchangeRate;
                            // A zero rate would wipe out the offset, so it is treated as 1.0,
                            // matching GetStrategyCurrencyExchangeRate.
                            if (Math.Abs(x) < double.Epsilon) x = 1.0;
                            // Example: a rate of 1.25 with ReciprocatePrice gives x = 0.8, so an
                            // offset of 100 becomes 80.
                            if (MonetaryExchangeInfo.ReciprocatePrice) x = 1.0 / x;
                        }
                        data.PayoffOffset *= x;                       
                    }
                }
                // jetzt die Eigenschaften etc.
                foreach (var p in Enum.GetValues(typeof(StrategyContext.Properties)).Cast<StrategyContext.Properties>())
                {
                    // Each property is taken on its own so that one failing map entry or getter
                    // does not abort the snapshot. A failure in a later step still leaves the
                    // entries already added in the earlier dictionaries.
                    try
                    {
                        data.FormattedProperties.Add(p, FormattedPropertiesMap[p].Invoke());
                        data.Properties.Add(p, PropertiesMap[p].Invoke());
                        data.PropertiesCurrencies.Add(p, GetPropertyCurrencySymbol(p));
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in building the snapshot is logged and yields null instead of a
                // partially filled object.
                Logger.Iceberg.Error(ex);
                data = null;
            }
            return data;
        }

        public void AbortDownloadData()
        {
            // With no underlying list there is nothing to abort.
            if (UnderlyingList == null) return;

            foreach (var ul in UnderlyingList)
            {
                // Only Underlyings.Underlying instances that are not yet disposed are asked to
                // abort their download thread; other entries are skipped.
                if (ul is Underlyings.Underlying && !ul.IsDisposed)
                {
                    ul.AbortDownloadThread();
                }
            }
        }
    }
}
