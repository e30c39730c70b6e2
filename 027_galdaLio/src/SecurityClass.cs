/*
 * Declares the nested Properties enum of the partial, disposable Security class. Its members are
 * integer identifiers for the fields a security can expose: market data, paper and real positions,
 * greeks at unit, contract and position level, hedging settings, dividends, barriers,
 * asset-currency variants and grid column ids. Each member without an initializer takes the
 * previous value plus one. A few explicit initializers pin values and leave unnamed gaps. The
 * values rise strictly from DataFeed = 0 to Details = 303, so no two members share a number.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Net.NetworkInformation;
using System.Threading;

namespace galdaLio
{
    //------------------------------------------------------------------------ SECURITY OBJECT - it implements all securities types
    public partial class Security : IDisposable
    {
        /// <summary>
        /// A plain int enum with no Flags attribute, so each member names one field and members are
        /// not meant to be OR-ed together. Values start at 0, so DataFeed = 0, Bid = 5 and
        /// Connected = 11 on this line.
        /// </summary>
        public enum Properties {DataFeed, Symbol, NumTrades, AveragePrice, Quantity, Bid, Ask, Last, BidSize, AskSize, TradeVolume, Connected,
                            MinTick, PointValue, LotSize, PositionMultiplier, Name, ProfitLossPriceType, ProfitLossPrice, 
                            HedgeQuantity, ExpiryDate, Spread, SpreadPercent, MarketPressure, Commitment,
                            /// <summary>
                            /// With nothing pinned above, the paper-trading block runs TotalAmount
                            /// = 25 through TotalBrokerCosts = 30, and the greeks after it start at
                            /// Delta = 31.
                            /// </summary>
                            TotalAmount, UnRealized, UnRealizedPercent, TotalHedge, Realized, TotalBrokerCosts, //PaperTrading
                            Delta, Gamma, Theta, Vega, Rho, //Theoreticals
                            PositionDelta, PositionGamma, PositionTheta, PositionVega, PositionRho, //PositionGreeks
                            DeltaPercent, GammaPercent, ThetaPercent, VegaPercent, RhoPercent, //PositionGreeksPercent
                            LegColor,
                            BidStatus, AskStatus, LastStatus, Enabled,
            //------------------------------------ advanced
            //real and paper fields
            PaperTradingQuantity,
            PaperTradingAveragePrice,
            RealMarketQuantity,
            RealMarketAveragePrice,
            PaperTradingRealized,
            RealMarketRealized,
            DebitCredit,
            ResidualValue,
            Category,
            HistoricalVolatility,
            MarketsNames,
            NumFutures,
            NumOptions,
            Sector,
            StandardDeviation,
            Type,
            DaysToExpiry,
            Underlying,
            UnderlyingPrice,
            AverageAmount,
            BreakEvenPercent,
            BreakEvenPoint,
            /// <summary>
            /// The implicit run ends at BreakEvenPoint = 72, so 73 to 75 have no name. A cast such
            /// as (Properties)74 still compiles, but Enum.IsDefined returns false for it and
            /// ToString gives "74".
            /// </summary>
            ContractTimeValue = 76,
            Elasticity,
            FutureOption,
            /// <summary>
            /// FutureOption is 78, so 79 is skipped. Adding two members between here and
            /// ContractTimeValue would push FutureOption to 80. C# accepts the duplicate value
            /// silently, and ToString of a duplicated value is not guaranteed to return a
            /// particular name.
            /// </summary>
            Moneyness = 80,
            RiskFreeRate,
            UnderlyingSettlementPrice,
            /// <summary>
            /// Strike = 84 skips 83, because UnderlyingSettlementPrice is 82.
            /// </summary>
            Strike = 84,
            StrikeUnderlying,
            TheoreticalVolatility,
            ThresholdActive,
            ThresholdOFF,
            ThresholdON,
            TimeValue,
            Volatility,
            YearlyPrice,
            //theoretical Price fields
            TheoreticalIndex = 93,
            TheoreticalDividends,
            FutureConstant,
            ETFRatio,
            TimeValueStrikeRatio,
            AnnualTimeValueStrikeRatio,
            ContractExerciseValue,
            /// <summary>
            /// ContractExerciseValue ends at 99, so 100 to 102 are unnamed.
            /// </summary>
            HedgingWeightPercent=103,
            NotionalExposure,
            MarkToMarket,
            /// <summary>
            /// MarkToMarket is 105, so this skips 106 to 108. The realized, unrealized and
            /// higher-order greeks then run up to Ultima = 124.
            /// </summary>
            RealizedDelta=109,
            RealizedTheta,
            RealizedVega,
            RealizedRho,
            UnRealizedDelta,
            UnRealizedTheta,
            UnRealizedVega,
            UnRealizedRho,
            Vanna,
            Charm,
            Speed,
            Zomma,
            ColorGreek,
            Veta,
            Vomma,
            Ultima,
            InSession,
            RealizedGamma,
            UnRealizedGamma,
            HedgingEnabled,
            UseForHedge,
            CanShort,
            CanTrade,
            HedgePriority,
            HedgePriceType,
            HedgeUseSmartMove,
            HedgeSmartMoveTime,
            HedgeSmartMoveAmount,
            ContractDelta,
            ContractGamma,
            ContractTheta,
            ContractVega,
            ContractRho,
            HedgeOrderDirection,
            HedgeMinQuantity,
            /// <summary>
            /// HedgeMinQuantity is 143, so 144 to 146 are unnamed. The tick-time, position-greek
            /// and contract-greek members then run through DaysToNextDividendDate = 178.
            /// </summary>
            DeltaCorrectionAmount = 147,
            BidLastTickTime,
            AskLastTickTime,
            LastLastTickTime,
            CurrentTime,
            SampledRTVolatility,
            SampledRTVolatilityDifference,
            //position greeks
            PositionTimeValue,
            PositionVanna,
            PositionVomma,
            PositionCharm,
            PositionVeta,
            PositionColor,
            PositionSpeed,
            PositionUltima,
            PositionZomma,
            ContractVanna,
            ContractVomma,
            ContractCharm,
            ContractVeta,
            ContractColor,
            ContractSpeed,
            ContractUltima,
            ContractZomma,
            HistoricalDataSymbol,
            ExpectedDividends,
            RealizedDividends,
            NextDividendDate,
            LastRealizedDividendsDate,
            DividendYield,
            PendingDeltaPercent,
            DaysToNextDividendDate,
            /// <summary>
            /// This skips 179 to 181. The barrier members run from Barrier = 187 to KIKOStatus =
            /// 194.
            /// </summary>
            RealTimeEnabled=182,
            NextDividendAmount,
            NumForwards,
            ForeignRiskFreeRate,
            TheoreticalForwardValue,
            Barrier,
            BarrierType,
            ExoticPayout,
            LowerBarrier,
            UpperBarrier,
            LowerBarrierType,
            UpperBarrierType,
            KIKOStatus,
            //currency versions
            Commitment_AssetCurrency,
            TotalAmount_AssetCurrency,
            UnRealized_AssetCurrency,
            TotalHedge_AssetCurrency,
            Realized_AssetCurrency,
            /// <summary>
            /// This skips 200, and the asset-currency run continues to
            /// ContractTimeValue_AssetCurrency = 211.
            /// </summary>
            PositionDelta_AssetCurrency = 201,
            PositionGamma_AssetCurrency,
            PositionTheta_AssetCurrency,
            PositionVega_AssetCurrency,
            PositionRho_AssetCurrency,
            PaperTradingRealized_AssetCurrency,
            RealMarketRealized_AssetCurrency,
            DebitCredit_AssetCurrency,
            ResidualValue_AssetCurrency,
            AverageAmount_AssetCurrency,
            ContractTimeValue_AssetCurrency,
            /// <summary>
            /// This skips 212. The trailing numbers from here on are plain text. Only the
            /// initializers here and on BidAskVolume fix values, so an insertion in between shifts
            /// every following member and leaves those comments wrong.
            /// </summary>
            ContractExerciseValue_AssetCurrency = 213, //213
            PositionExerciseValue_AssetCurrency, //214
            MarkToMarket_AssetCurrency, //215
            RealizedDelta_AssetCurrency, //216
            RealizedTheta_AssetCurrency, //217
            RealizedVega_AssetCurrency, //218
            RealizedRho_AssetCurrency, //219
            UnRealizedDelta_AssetCurrency, //220
            UnRealizedTheta_AssetCurrency, //221
            UnRealizedVega_AssetCurrency, //222
            UnRealizedRho_AssetCurrency, //223
            UnRealizedGamma_AssetCurrency, //224
            ContractDelta_AssetCurrency, //225
            ContractGamma_AssetCurrency, //226
            ContractTheta_AssetCurrency, //227
            ContractVega_AssetCurrency, //228
            ContractRho_AssetCurrency, //229
            DeltaCorrectionAmount_AssetCurrency, //230
            PositionTimeValue_AssetCurrency, //231
            PositionVanna_AssetCurrency, //232
            PositionVomma_AssetCurrency, //233
            PositionCharm_AssetCurrency, //234
            PositionVeta_AssetCurrency, //235
            PositionColor_AssetCurrency, //236
            PositionSpeed_AssetCurrency, //237
            PositionUltima_AssetCurrency, //238
            PositionZomma_AssetCurrency, //239
            ContractVanna_AssetCurrency, //240
            ContractVomma_AssetCurrency, //241
            ContractCharm_AssetCurrency, //242
            ContractVeta_AssetCurrency, //243
            ContractColor_AssetCurrency, //244
            ContractSpeed_AssetCurrency, //245
            ContractUltima_AssetCurrency, //246
            ContractZomma_AssetCurrency, //247
            ExpectedDividends_AssetCurrency, //248
            RealizedDividends_AssetCurrency, //249
            ExoticPayout_AssetCurrency, //250
            RealizedGamma_AssetCurrency, //251
            NotionalDelta_AssetCurrency, //252
            NotionalDelta, //253
            GammaUnderlyingRatio, //254
            Coupon, //255
            AccruedBondRateo_AssetCurrency, //256
            AccruedBondRateo, //257
            UnRealizedBondRateo_AssetCurrency, //258
            UnRealizedBondRateo, //259
            PremiumConvention, //260
            DeltaConvention, //261
            /// <summary>
            /// DeltaConvention is 261, so 262 and 263 are unnamed. The trailing comments here and
            /// below stay correct only while no member is inserted above them before the next
            /// initializer.
            /// </summary>
            BidAskVolume = 264, //264
            LastVolumeDirection, //265
            DailyPriceChange, //266
            DailyPriceChangePercent, //267
            ContractMultiplier, //268
            AnnualizedPremiumPercent, //269
            DailyVolume, // 270
            IntrinsicValue, //271
            ContractIntrinsicValue_AssetCurrency, //272
            PositionIntrinsicValue_AssetCurrency, //273
            ContractIntrinsicValue, //274
            PositionIntrinsicValue, //275
            OpenInterest, //276
            DailyPL, //277
            WindowStartDate, //278
            WindowEndDate, //279
            /// <summary>
            /// NotionalMode = 280 and has no initializer. Every member from here to the end depends
            /// on the order of the lines above it back to BidAskVolume.
            /// </summary>
            NotionalMode,
            // The legs grid's (060 CtlStrategyMixedLegs) columns: no header or getter stands for them here, so no column
            // shows them. StrategyContextSnapshot.partial.cs:260 enumerates this enum, so snapshots hold 8 more empty
            // elements per leg.
            OptionState,
            LiveBarrierLevel,
            IBBarrierLevel,
            MODEL_MID_PRICE,
            TRADE_PRICE,
            LIMIT_PRICE,
            SELECTED,
            TheoreticalPrice,
            // Another version's column ids that 050's hedging grids (OptionsSettingsView, HedgingSettingsPanel) name.
            Account,
            DCColor,
            HighPL,
            ID,
            LowPL,
            MultiplierCurrent,
            MultiplierInitialCapital,
            MultiplierMargin,
            MultiplierRealized,
            MultiplierUnrealized,
            OMSShortName,
            averPL,
            lastPL,
            pl,
            // the option details 047's chain shows in its call and put details columns (ctlChain.GridEvents); no file gives it a formatter in FormattedPropertiesMap
            Details
        };
    }
}
