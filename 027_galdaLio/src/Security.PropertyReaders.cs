/*
 * Supplies private readers that each return one value of the security as an object, so any of them
 * can be called through the same parameterless, object-returning signature. Most just box a
 * property or field. A few derive their result: daily volume is reported as 0.0 when a helper
 * check on the stored value succeeds, the symbol label is empty when no symbol is set, trades
 * count as enabled when no trades object exists, the hedge smart-move readers fall back to false,
 * 0 or 0.0 without a smart move, and the three last-tick readers encode a time of day as
 * hour*100+minute. The readers keep no state of their own and need no call order.
 */
using System;
using DataFeed;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace galdaLio;

public partial class Security : IDisposable
{
    /// <summary>
    /// Returning object boxes value-type results, so a caller has to unbox to the exact runtime
    /// type of the underlying property, not to a wider or narrower numeric type.
    /// </summary>
    private object ReadTradeVolume()
    {
        return TradeVolume;
    }

    private object ReadDailyVolume()
    {
        // When the helper check on m_dailyVolume returns true, the reader reports 0.0 instead of
        // the stored value; otherwise the stored value is returned as is.
        if (FXOptionEuropeanVanillaPut.ToInt64Value(m_dailyVolume, 'ɯ', 534))
        {
            // The literal is a double, so this branch always yields a boxed double.
            return 0.0;
        }
        return m_dailyVolume;
    }

    private object ReadConnected()
    {
        return Connected;
    }

    private object ReadMinTick()
    {
        // The value comes from GetMinTick on each call rather than from a stored field, so the
        // reader reports whatever that method computes at the time.
        return GetMinTick();
    }

    private object ReadPointValue()
    {
        return PointValue;
    }

    private object ReadLotSize()
    {
        return LotSize;
    }

    private object ReadPositionMultiplier()
    {
        return PositionMultiplier;
    }

    private object ReadMultiplier()
    {
        return Multiplier;
    }

    private object ReadSymbolLabel()
    {
        // A null m_symbol compares equal here and produces an empty label, so BuildOptionKey is
        // only called when a symbol is set.
        if (PortfolioViewCashFlowSettings.AreEqual<SymbolSelection, SymbolSelection>(m_symbol, null, 824, '̧'))
        {
            return string.Empty;
        }
        return OptionFiniteDiffAmericanCall.BuildOptionKey(m_symbol, 'ʠ', 737);
    }

    private object ReadProfitLossPriceType()
    {
        return ProfitLossPriceType;
    }

    private object ReadProfitLossPriceValue()
    {
        return ProfitLossPriceValue;
    }

    private object ReadCorrectionQuantity()
    {
        // Reads the backing field directly, bypassing any property logic.
        return m_correctionQuantity;
    }

    private object ReadExpiryDate()
    {
        // Also reads the backing field directly rather than a property.
        return m_expiryDate;
    }

    private object ReadSpread()
    {
        return Spread;
    }

    private object ReadSpreadPercent()
    {
        return SpreadPercent;
    }

    private object ReadMarketPressure()
    {
        return MarketPressure;
    }

    private object ReadCommitment()
    {
        return Commitment;
    }

    private object ReadTotalAmount()
    {
        return TotalAmount;
    }

    private object ReadUnRealized()
    {
        return UnRealized;
    }

    private object ReadUnRealizedPercent()
    {
        return UnRealizedPercent;
    }

    private object ReadTotalCorrection()
    {
        return TotalCorrection;
    }

    private object ReadRealized()
    {
        return Realized;
    }

    private object ReadTotalBrokerCosts()
    {
        return TotalBrokerCosts;
    }

    /// <summary>
    /// The bare Greek readers from Delta to Rho return their own properties. The Position,
    /// Contract, Realized, UnRealized and percent variants further down each read a separate
    /// property, and no scaling or conversion is applied in these readers.
    /// </summary>
    private object ReadDelta()
    {
        return Delta;
    }

    private object ReadGamma()
    {
        return Gamma;
    }

    private object ReadTheta()
    {
        return Theta;
    }

    private object ReadVega()
    {
        return Vega;
    }

    private object ReadRho()
    {
        return Rho;
    }

    private object ReadPositionDelta()
    {
        return PositionDelta;
    }

    private object ReadPositionGamma()
    {
        return PositionGamma;
    }

    private object ReadPositionTheta()
    {
        return PositionTheta;
    }

    private object ReadPositionVega()
    {
        return PositionVega;
    }

    private object ReadPositionRho()
    {
        return PositionRho;
    }

    private object ReadPositionTimeValue()
    {
        return PositionTimeValue;
    }

    private object ReadPositionVanna()
    {
        return PositionVanna;
    }

    private object ReadPositionVomma()
    {
        return PositionVomma;
    }

    private object ReadPositionCharm()
    {
        return PositionCharm;
    }

    private object ReadPositionVeta()
    {
        return PositionVeta;
    }

    private object ReadPositionColor()
    {
        return PositionColor;
    }

    private object ReadPositionSpeed()
    {
        return PositionSpeed;
    }

    private object ReadPositionUltima()
    {
        return PositionUltima;
    }

    private object ReadPositionZomma()
    {
        return PositionZomma;
    }

    private object ReadDeltaPercent()
    {
        return DeltaPercent;
    }

    private object ReadGammaPercent()
    {
        return GammaPercent;
    }

    private object ReadThetaPercent()
    {
        return ThetaPercent;
    }

    private object ReadVegaPercent()
    {
        return VegaPercent;
    }

    private object ReadRhoPercent()
    {
        return RhoPercent;
    }

    /// <summary>
    /// The leg color and the bid, ask and last status colors are each passed through from their own
    /// properties.
    /// </summary>
    private object ReadLegColor()
    {
        return LegColor;
    }

    private object ReadBidStatusColor()
    {
        return BidStatusColor;
    }

    private object ReadAskStatusColor()
    {
        return AskStatusColor;
    }

    private object ReadLastStatusColor()
    {
        return LastStatusColor;
    }

    private object ReadTradesEnabled()
    {
        // A missing m_trades object counts as enabled. The result is false only when a trades
        // object exists and its Disabled flag is set. The || short-circuit keeps Disabled from
        // being read on null.
        bool result = m_trades == null || !m_trades.Disabled;
        return result;
    }

    /// <summary>
    /// Paper-trading and real-market quantities, load prices and realized values are kept in
    /// separate properties and returned unchanged.
    /// </summary>
    private object ReadPaperTradingQuantity()
    {
        return PaperTradingQuantity;
    }

    private object ReadPaperTradingAverageLoadPrice()
    {
        return PaperTradingAverageLoadPrice;
    }

    private object ReadRealMarketQuantity()
    {
        return RealMarketQuantity;
    }

    private object ReadRealMarketAverageLoadPrice()
    {
        return RealMarketAverageLoadPrice;
    }

    private object ReadPaperTradingRealized()
    {
        return PaperTradingRealized;
    }

    private object ReadRealMarketRealized()
    {
        return RealMarketRealized;
    }

    private object ReadDebitCredit()
    {
        return DebitCredit;
    }

    private object ReadResidualValue()
    {
        return ResidualValue;
    }

    private object ReadAverageAmount()
    {
        return AverageAmount;
    }

    private object ReadContractTimeValue()
    {
        return ContractTimeValue;
    }

    private object ReadRiskFreeRate()
    {
        return RiskFreeRate;
    }

    private object ReadContractExerciseValue()
    {
        return ContractExerciseValue;
    }

    /// <summary>
    /// Reads the hedging-weight field directly rather than a property.
    /// </summary>
    private object ReadHedgingWeightPercent()
    {
        return m_hedgingWeightPercent;
    }

    private object ReadPositionExerciseValue()
    {
        return PositionExerciseValue;
    }

    private object ReadMarkToMarket()
    {
        return MarkToMarket;
    }

    private object ReadRealizedDelta()
    {
        return RealizedDelta;
    }

    private object ReadRealizedTheta()
    {
        return RealizedTheta;
    }

    private object ReadRealizedVega()
    {
        return RealizedVega;
    }

    private object ReadRealizedRho()
    {
        return RealizedRho;
    }

    private object ReadUnRealizedDelta()
    {
        return UnRealizedDelta;
    }

    private object ReadUnRealizedTheta()
    {
        return UnRealizedTheta;
    }

    private object ReadUnRealizedVega()
    {
        return UnRealizedVega;
    }

    private object ReadUnRealizedRho()
    {
        return UnRealizedRho;
    }

    private object ReadVanna()
    {
        return Vanna;
    }

    private object ReadCharm()
    {
        return Charm;
    }

    private object ReadSpeed()
    {
        return Speed;
    }

    private object ReadZomma()
    {
        return Zomma;
    }

    private object ReadColorGreek()
    {
        return ColorGreek;
    }

    private object ReadVeta()
    {
        return Veta;
    }

    private object ReadVomma()
    {
        return Vomma;
    }

    private object ReadUltima()
    {
        return Ultima;
    }

    private object ReadInSession()
    {
        return InSession;
    }

    private object ReadRealizedGamma()
    {
        return RealizedGamma;
    }

    private object ReadUnRealizedGamma()
    {
        return UnRealizedGamma;
    }

    private object ReadUseForHedge()
    {
        return UseForHedge;
    }

    /// <summary>
    /// CanTrade comes from its own property. It is separate from the trades-enabled value, which is
    /// computed from m_trades.
    /// </summary>
    private object ReadCanTrade()
    {
        return CanTrade;
    }

    private object ReadCanShort()
    {
        return CanShort;
    }

    private object ReadHedgePriority()
    {
        return HedgePriority;
    }

    private object ReadHedgePriceType()
    {
        return HedgePriceType;
    }

    private object ReadHedgeSmartMoveFlag()
    {
        bool result;
        // Without a smart move the flag is false and the helper is not called.
        if (HedgeSmartMove != null)
        {
            result = OnGammaScalpingSuggestedTradeEventArgs.GetSmartMoveFlag(HedgeSmartMove, 726, 750);
        }
        else
        {
            result = false;
        }
        return result;
    }

    private object ReadHedgeSmartMoveCount()
    {
        int key;
        if (HedgeSmartMove != null)
        {
            // The count comes from the helper only when a smart move exists; otherwise it stays 0.
            key = galdaLio.Resources.PortfolioData.GetSmartMoveCount(HedgeSmartMove, 90, '\v');
        }
        else
        {
            key = 0;
        }
        // Boxing into k before returning gives the same boxed int as returning key directly.
        object k = key;
        return k;
    }

    private object ReadHedgeSmartMoveValue()
    {
        // timeSpan starts at the default zero span and is filled only when a smart move exists. It
        // has to be a local variable because the converter takes it by ref.
        TimeSpan timeSpan = default(TimeSpan);
        double result;
        if (HedgeSmartMove != null)
        {
            timeSpan = UnderlyingFuture.GetMoveTime(HedgeSmartMove, 32, '\b');
            // The move time is converted to a double by the helper, so both branches return a
            // boxed double.
            result = FXOptionCallWindowBarrierUpIn.TimeSpanToValue(ref timeSpan, 751, 'ʇ');
        }
        else
        {
            // Without a smart move the value is 0.0, which keeps the boxed type a double.
            result = 0.0;
        }
        return result;
    }

    /// <summary>
    /// Contract-level Greeks from Delta to Zomma each read their own Contract property and are not
    /// derived from the bare or Position values here.
    /// </summary>
    private object ReadContractDelta()
    {
        return ContractDelta;
    }

    private object ReadContractGamma()
    {
        return ContractGamma;
    }

    private object ReadContractTheta()
    {
        return ContractTheta;
    }

    private object ReadContractVega()
    {
        return ContractVega;
    }

    private object ReadContractRho()
    {
        return ContractRho;
    }

    private object ReadContractVanna()
    {
        return ContractVanna;
    }

    private object ReadContractVomma()
    {
        return ContractVomma;
    }

    private object ReadContractCharm()
    {
        return ContractCharm;
    }

    private object ReadContractVeta()
    {
        return ContractVeta;
    }

    private object ReadContractColor()
    {
        return ContractColor;
    }

    private object ReadContractSpeed()
    {
        return ContractSpeed;
    }

    private object ReadContractUltima()
    {
        return ContractUltima;
    }

    private object ReadContractZomma()
    {
        return ContractZomma;
    }

    /// <summary>
    /// Hedge order direction and minimum quantity are passed through unchanged, next to the other
    /// hedge settings above.
    /// </summary>
    private object ReadHedgeOrderDirection()
    {
        return HedgeOrderDirection;
    }

    private object ReadHedgeMinQuantity()
    {
        return HedgeMinQuantity;
    }

    private object ReadDeltaCorrectionAmount()
    {
        return DeltaCorrectionAmount;
    }

    private object ReadBidLastTickValue()
    {
        // Encodes the bid last-tick time as hour*100+minute. For example, 14:35 gives 1435 and
        // 09:05 gives 905. Seconds and the date are discarded, and the result is a boxed int.
        DateTime d = BidLastTick;
        int num = d.Hour * 100;
        d = BidLastTick;
        return num + d.Minute;
    }

    private object ReadAskLastTickValue()
    {
        // Uses the same hour*100+minute encoding for the ask last-tick time. For example, 23:59
        // gives 2359 and midnight gives 0.
        DateTime dateTime = AskLastTick;
        int num = dateTime.Hour * 100;
        dateTime = AskLastTick;
        return num + dateTime.Minute;
    }

    private object ReadLastLastTickValue()
    {
        // Uses the same hour*100+minute encoding for the last-trade tick time, so all three tick
        // readers return values between 0 and 2359.
        DateTime dateTime = LastLastTick;
        int num = dateTime.Hour * 100;
        dateTime = LastLastTick;
        return num + dateTime.Minute;
    }

    /// <summary>
    /// The sampled real-time volatility and its difference are read from separate properties; the
    /// difference is not computed here.
    /// </summary>
    private object ReadSampledRTVolatility()
    {
        return SampledRTVolatility;
    }

    private object ReadSampledRTVolatilityDifference()
    {
        return SampledRTVolatilityDifference;
    }

    private object ReadExpectedDividends()
    {
        return ExpectedDividends;
    }

    private object ReadRealizedDividends()
    {
        return RealizedDividends;
    }

    private object ReadPendingDeltaPercent()
    {
        return PendingDeltaPercent;
    }

    private object ReadRealTimeEnabled()
    {
        return RealTimeEnabled;
    }

    /// <summary>
    /// The foreign risk-free rate is read from its own property, separate from RiskFreeRate above.
    /// </summary>
    private object ReadForeignRiskFreeRate()
    {
        return ForeignRiskFreeRate;
    }

    private object ReadExoticPayout()
    {
        return ExoticPayout;
    }

    /// <summary>
    /// The _AssetCurrency readers return their own properties. No currency conversion from the
    /// plain values happens in this file.
    /// </summary>
    private object ReadCommitmentAssetCurrency()
    {
        return Commitment_AssetCurrency;
    }

    private object ReadTotalAmountAssetCurrency()
    {
        return TotalAmount_AssetCurrency;
    }

    private object ReadUnRealizedAssetCurrency()
    {
        return UnRealized_AssetCurrency;
    }

    private object ReadTotalCorrectionAssetCurrency()
    {
        return TotalCorrection_AssetCurrency;
    }

    private object ReadRealizedAssetCurrency()
    {
        return Realized_AssetCurrency;
    }

    private object ReadPositionDeltaAssetCurrency()
    {
        return PositionDelta_AssetCurrency;
    }

    private object ReadPositionGammaAssetCurrency()
    {
        return PositionGamma_AssetCurrency;
    }

    private object ReadPositionThetaAssetCurrency()
    {
        return PositionTheta_AssetCurrency;
    }

    private object ReadPositionVegaAssetCurrency()
    {
        return PositionVega_AssetCurrency;
    }

    private object ReadPositionRhoAssetCurrency()
    {
        return PositionRho_AssetCurrency;
    }

    private object ReadPaperTradingRealizedAssetCurrency()
    {
        return PaperTradingRealized_AssetCurrency;
    }

    private object ReadRealMarketRealizedAssetCurrency()
    {
        return RealMarketRealized_AssetCurrency;
    }

    private object ReadDebitCreditAssetCurrency()
    {
        return DebitCredit_AssetCurrency;
    }

    private object ReadResidualValueAssetCurrency()
    {
        return ResidualValue_AssetCurrency;
    }

    private object ReadMarkToMarketAssetCurrency()
    {
        return MarkToMarket_AssetCurrency;
    }

    /// <summary>
    /// The realized asset-currency Greeks cover Delta, Theta, Vega and Rho, and the unrealized ones
    /// add Gamma. Each comes straight from its own property.
    /// </summary>
    private object ReadRealizedDeltaAssetCurrency()
    {
        return RealizedDelta_AssetCurrency;
    }

    private object ReadRealizedThetaAssetCurrency()
    {
        return RealizedTheta_AssetCurrency;
    }

    private object ReadRealizedVegaAssetCurrency()
    {
        return RealizedVega_AssetCurrency;
    }

    private object ReadRealizedRhoAssetCurrency()
    {
        return RealizedRho_AssetCurrency;
    }

    private object ReadUnRealizedDeltaAssetCurrency()
    {
        return UnRealizedDelta_AssetCurrency;
    }

    private object ReadUnRealizedThetaAssetCurrency()
    {
        return UnRealizedTheta_AssetCurrency;
    }

    private object ReadUnRealizedVegaAssetCurrency()
    {
        return UnRealizedVega_AssetCurrency;
    }

    private object ReadUnRealizedRhoAssetCurrency()
    {
        return UnRealizedRho_AssetCurrency;
    }

    private object ReadUnRealizedGammaAssetCurrency()
    {
        return UnRealizedGamma_AssetCurrency;
    }

    /// <summary>
    /// The contract-level asset-currency readers cover only Delta, Gamma, Theta and Vega. Each
    /// returns its property unchanged.
    /// </summary>
    private object ReadContractDeltaAssetCurrency()
    {
        return ContractDelta_AssetCurrency;
    }

    private object ReadContractGammaAssetCurrency()
    {
        return ContractGamma_AssetCurrency;
    }

    private object ReadContractThetaAssetCurrency()
    {
        return ContractTheta_AssetCurrency;
    }

    private object ReadContractVegaAssetCurrency()
    {
        return ContractVega_AssetCurrency;
    }
}
