/*
 * Manages the download state of the strategy's underlyings and builds a snapshot of its current
 * figures. CopyUnderlyingData, StartDownloadUnderlyingData and AbortDownloadData each walk
 * UnderlyingList and skip null or disposed entries. GetSuggestedName and the chain-layout
 * accessors read and write the shared settings object. GetSuspendedData copies the computed
 * figures into a SuspendedStrategyData, scales its payoff offset by an exchange rate chosen from
 * the strategy-context settings, and returns null if building fails.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using BaseItems;
using DataFeed;
using EasyScript;

using galdaLio.WhatIf;
using Analysis;
using zalneBex;
using galdaLio;
using beeSettings;
using galdaLio.Resources;
using beeUI.Resources;
using galdaLio;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Matches each of this strategy's usable underlyings to the source strategy's underlying
        /// with the same symbol identifier and copies its downloaded data across. A null source or
        /// a null underlying list makes this a no-op. The target's own download thread is aborted
        /// first, so no download of its own runs alongside the copy.
        /// </summary>
        public void CopyUnderlyingData(StrategyContext sourceStrategy,bool deepCopy=true)
        {
            if (sourceStrategy == null)
                return;

            if (UnderlyingList == null)
                return;
           
            foreach(var u in UnderlyingList)
            {
                if(u == null)
                    continue;

                if (u.IsDisposed)
                    continue;

                if(u.Symbol == null)
                    continue;

                var rU = sourceStrategy.FindUnderlying(u.Symbol.Identifier);

                // The type test also fails on null, so a symbol the source strategy lacks is
                // skipped.
                if(!( rU is Underlying))
                    continue;

                u.AbortDownloadThread();
                Underlying.CopyDownloadedData(u, rU as Underlying, deepCopy,true);
            }
        }

        /// <summary>
        /// Uses the same filters as CopyUnderlyingData: null, disposed and symbol-less underlyings
        /// are left alone.
        /// </summary>
        public void StartDownloadUnderlyingData()
        {
            if (UnderlyingList == null)
                return;

            foreach (var u in UnderlyingList)
            {
                if (u == null)
                    continue;

                if (u.IsDisposed)
                    continue;

                if (u.Symbol == null)
                    continue;
               u.StartDownload();
            }
        }

        /// <summary>
        /// A non-empty saved name always wins. Otherwise the name is the main underlying's name
        /// followed by " at " and a day-and-month date taken from FoundationEvents.Now. With no
        /// main underlying the result is an empty string.
        /// </summary>
        public string GetSuggestedName()
        {
            if (!string.IsNullOrEmpty(settings.Name))
                return settings.Name;

            string suggestion = string.Empty;

            if (UserDefinedMainUnderlying != null)
                suggestion = UserDefinedMainUnderlying.Name +string.Format(" at {0:!!NOTRANSLATE!! dd MMMMM}", FoundationEvents.Now);
            return (suggestion).Trim();
        }

        /// <summary>
        /// A null or empty layout is ignored, so the stored layout stays as it was. The list
        /// reference itself is stored, so later changes the caller makes to that list show up in
        /// settings.
        /// </summary>
        public void SetChainColumnsLayout(List<int> layout)
        {
            if(layout==null)
                return;
            if(layout.Count<1)
                return;
            settings.ChainViewSettings_ColumnsLayout = layout as List<int>;
        }

        public List<int> GetChainColumnsLayout()
        {
            return settings.ChainViewSettings_ColumnsLayout;
        }

        /// <summary>
        /// Falls back to 1 when there are no strategy-context settings or the rate is NaN, so
        /// callers can always multiply by the result.
        /// </summary>
        public double GetStrategyCurrencyExchangeRate()
        {
            if (settings.ChainViewSettings_StrategyContext == null)
                return 1;

            double er =  settings.ChainViewSettings_StrategyContext.CurrentExchangeRate;
            if(double.IsNaN(er))
                return 1;
            return er;
        }

        /// <summary>
        /// Any exception while building the snapshot is logged and null is returned, so callers
        /// must handle a null result. MarginMultiplierPercent defaults to 1 when ChainViewSettings
        /// is null.
        /// </summary>
        public SuspendedStrategyData GetSuspendedData()
        {
            SuspendedStrategyData data = null;

            try{
                data = new SuspendedStrategyData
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

                    MarginMultiplierPercent = settings.ChainViewSettings!=null?settings.ChainViewSettings.MarginMultiplierPercent:1,
                    ExpectedDividends = ExpectedDividends,
                    RealizedDividends = RealizedDividends,
                    NextDividendDate = NextDividendDate,
                    LastRealizedDividendDate = LastRealizedDividendDate,
                    DividendYield = DividendYield,
                    CurrencySymbol = CurrencySymbol,
                    OptionsTotalAmount = OptionsTotalAmount,
                    UnderlyingTotalAmount = UnderlyingsTotalAmount,
                    DailyRealizedAmounts = GetDailyRealized(),
                };

                // The lists are appended to those already on the new data object, not replaced.
                if (Expiries != null)
                    data.Expiries.AddRange(Expiries);

                if (MarginPoints != null)
                    ((SuspendedStrategyData)data).MarginPoints.AddRange(MarginPoints);

                ((SuspendedStrategyData)data).PayoffOffset = Realized_AssetCurrency - BrokerCosts + UserDefinedRealized;

                // PayoffOffset now holds the realized amount in asset currency, minus broker
                // costs, plus the user-defined realized amount. The following steps choose a rate
                // to scale it by, starting from 1.
                double preferredExchangeRate = 1;

                // Only modes other than STRATEGY change the rate, and the rate stays 1 when there
                // is no main underlying.
                if (settings.ChainViewSettings_StrategyContext!=null && settings.ChainViewSettings_StrategyContext.ExchangeMode!=StrategyMonetaryExchangeMode.STRATEGY)
                {
                    if(UserDefinedMainUnderlying==null)
                        preferredExchangeRate = 1;
                    else
                    {
                        // When the mode is UNDERLYING and it targets the main underlying, and that
                        // underlying is FX, the rate is the inverse of its last price. For
                        // example, Last 1.25 gives 0.8, and Last 0 gives 0. In every other case
                        // the configured CurrentExchangeRate is used.
                        if (settings.ChainViewSettings_StrategyContext.ExchangeMode==StrategyMonetaryExchangeMode.UNDERLYING
                            && settings.ChainViewSettings_StrategyContext.UnderlyingID == UserDefinedMainUnderlying.ID
                            && UserDefinedMainUnderlying.SecurityType == SecurityType.FX)
                            preferredExchangeRate = DoubleUtil.IsZero(UserDefinedMainUnderlying.Last) ? 0 : 1 / UserDefinedMainUnderlying.Last;
                        else
                        preferredExchangeRate = settings.ChainViewSettings_StrategyContext.CurrentExchangeRate;

                        // A zero rate, from a zero last price or a zero configured rate, is
                        // replaced by 1 so the offset is not wiped out. Because this runs before
                        // the reciprocal step, that step never divides by zero.
                        if (DoubleUtil.IsZero(preferredExchangeRate))
                            preferredExchangeRate = 1;

                        // ReciprocatePrice inverts the chosen rate. For example, 0.8 becomes 1.25.
                        if(settings.ChainViewSettings_StrategyContext.ReciprocatePrice)
                           preferredExchangeRate = 1 /preferredExchangeRate;
                    }
                }
                // A rate of 1 leaves the offset unchanged. For example, an offset of 200 with a
                // rate of 0.8 becomes 160.
                if (!DoubleUtil.IsOne(preferredExchangeRate))
                {
                    ((SuspendedStrategyData)data).PayoffOffset = (data as SuspendedStrategyData).PayoffOffset*preferredExchangeRate;
                }
             
                // For every value of the Properties enum, the formatted value, the raw value and
                // the currency symbol are added. The three adds run in order, so an exception in a
                // later one leaves the earlier entries for that value in place. Such errors are
                // swallowed without logging and the loop moves on to the next value.
                foreach (Properties propertyIdentifier in Enum.GetValues(typeof(Properties)).Cast<Properties>())
                {
                    try
                    {
                        (data as SuspendedStrategyData).FormattedProperties.Add(propertyIdentifier, FormattedPropertiesMap[propertyIdentifier]()); (data as SuspendedStrategyData).Properties.Add(propertyIdentifier,PropertiesMap[propertyIdentifier]());
                        (data as SuspendedStrategyData).PropertiesCurrencies.Add(propertyIdentifier, GetPropertyCurrencySymbol(propertyIdentifier));
                    }
                    catch
                    {
                    }
                }
            }catch(Exception ex)
            {
                 // Discards the partly built snapshot so callers never receive incomplete data.
                 Logger.Iceberg.Error(ex);
                data = null;
            }
            
            return data;
        }

        /// <summary>
        /// Unlike the start and copy methods, this also aborts underlyings that have no symbol;
        /// only null and disposed entries are skipped.
        /// </summary>
        public void AbortDownloadData()
        {
            if (UnderlyingList == null)
                return;

            foreach (var u in UnderlyingList)
            {
                if (u == null)
                    continue;

                if (u.IsDisposed)
                    continue;

                u.AbortDownloadThread();
            }
        }
    }
}
