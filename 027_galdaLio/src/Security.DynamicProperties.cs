/*
 * Registers, for each property key of a security, two lookups in two dictionaries keyed by the
 * nested Properties type: one holds a delegate that produces display text, the other a delegate
 * that produces the raw value. InitDynamicProperties creates either dictionary if its field is
 * null. Then, only while the text dictionary is empty, it adds 260 entries to each, and both lists
 * carry the same keys in the same order. Most delegates are bound to members of this Security
 * instance and run afresh on each lookup, so they report the object's state at that moment; the
 * rest are bound to the object returned by ValueSelectors.Instance. The method is protected and
 * virtual, so in a derived type the order in which an override adds entries and calls it decides
 * whether the base entries are added at all.
 */
using calneVo;
using galdaLio.Analysis;
using galdaLio;
using galdaLio;
using galdaLio.Options;
using galdaLio;
using galdaLio.Options.FX;
using galdaLio.Underlyings;
using beeUI;
using Newtonsoft.Json;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using galdaLio;
using galdaLio;
using galdaLio.Options.PutCallParity;
using zalneBex;
using galdaLio;
using System.Windows.Forms.DataVisualization.Charting;

namespace galdaLio
{
    public partial class Security : IDisposable
    {
        /// <summary>
        /// A second call adds nothing: by then the text map has entries, so the count check skips
        /// both blocks and no duplicate-key exception occurs. The same check means that an override
        /// which puts even one entry into the text map before calling this base version receives
        /// none of the base entries, in either map. An override that calls this first and then adds
        /// a key already registered here gets an ArgumentException from Add; replacing an entry
        /// needs the indexer instead.
        /// </summary>
        protected virtual void InitDynamicProperties()
        {
            // The text map is built only when the field is null. A map assigned earlier is reused
            // as is, along with whatever entries it already holds, and those entries decide the
            // count check further down.
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

            // The raw map likewise is created only when missing (its field and the derived types
            // create it before calling here).
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Properties, Func<object>>();

            // The test is equivalent to Count == 0 and looks only at the text map, yet it guards
            // both fill blocks. If the text map already holds entries, the raw map is left as it
            // is, empty or not. If the text map is empty but the raw map already holds, say, the
            // Quantity key, the text block runs to completion and the raw block adds DataFeed
            // through AveragePrice. The Add for Quantity then throws ArgumentException, leaving
            // the text map full and the raw map partly filled.
            if (!(m_formattedPropertiesMap.Count > 0))
            {
                // Each Add turns a member name into a Func<string> bound to this instance; the
                // member is not run here. Every later invocation runs it again, so the text
                // follows the object's current state rather than its state at registration. A
                // method group converts to Func<string> only when its return type is string, so
                // any member added to this block must return string or be wrapped in a lambda.
                // Dictionary.Add throws ArgumentException on a key already present, so each key
                // may appear only once.
                m_formattedPropertiesMap.Add(Security.Properties.DataFeed, GetDataFeedName);
                m_formattedPropertiesMap.Add(Security.Properties.Symbol, GetSymbolName);
                // Trade count, average price and quantity text come from Get*Text members here,
                // while their raw counterparts are NumberOfTradesValue, AverageLoadPriceValue and
                // QuantityValue. The text and the raw value for one key therefore come from two
                // separately named members, and changing one leaves the other untouched.
                m_formattedPropertiesMap.Add(Security.Properties.NumTrades, GetNumberOfTradesText);
                m_formattedPropertiesMap.Add(Security.Properties.AveragePrice, GetAverageLoadPriceText);
                m_formattedPropertiesMap.Add(Security.Properties.Quantity, GetQuantityText);
                // Bid, ask and last pair GetBidText, GetAskText and GetLastText here with
                // BidValue, AskValue and LastValue in the raw block, and the size keys follow the
                // same pattern. Only the shared key ties each pair together.
                m_formattedPropertiesMap.Add(Security.Properties.Bid, GetBidText);
                m_formattedPropertiesMap.Add(Security.Properties.Ask, GetAskText);
                m_formattedPropertiesMap.Add(Security.Properties.Last, GetLastText);
                m_formattedPropertiesMap.Add(Security.Properties.BidSize, GetBidSizeText);
                m_formattedPropertiesMap.Add(Security.Properties.AskSize, GetAskSizeText);
                m_formattedPropertiesMap.Add(Security.Properties.TradeVolume, GetTradeVolumeText);
                m_formattedPropertiesMap.Add(Security.Properties.DailyVolume, GetDailyVolumeText);
                m_formattedPropertiesMap.Add(Security.Properties.Connected, GetConnectedText);
                m_formattedPropertiesMap.Add(Security.Properties.MinTick, GetMinTickText);
                m_formattedPropertiesMap.Add(Security.Properties.PointValue, GetPointValueText);
                m_formattedPropertiesMap.Add(Security.Properties.LotSize, GetLotSizeText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionMultiplier, GetPositionMultiplierText);
                // ContractMultiplier is formatted by GetMultiplierText, without the Contract
                // prefix, while PositionMultiplier has its own GetPositionMultiplierText. The raw
                // block pairs them in the same way with ReadMultiplier and ReadPositionMultiplier.
                m_formattedPropertiesMap.Add(Security.Properties.ContractMultiplier, GetMultiplierText);
                // Name is served by GetDisplayName here and by ReadSymbolLabel in the raw block.
                // The separate Symbol key uses GetSymbolName and SymbolText, so a search for the
                // Name key's members will not find them under that word.
                m_formattedPropertiesMap.Add(Security.Properties.Name, GetDisplayName);
                m_formattedPropertiesMap.Add(Security.Properties.ProfitLossPriceType, GetProfitLossPriceTypeText);
                m_formattedPropertiesMap.Add(Security.Properties.ProfitLossPrice, GetProfitLossPriceText);
                // HedgeQuantity is formatted by GetCorrectionQuantityText and read by
                // ReadCorrectionQuantity, so the key says Hedge where its members say Correction.
                // TotalHedge follows the same pattern with GetTotalCorrectionText and
                // ReadTotalCorrection.
                m_formattedPropertiesMap.Add(Security.Properties.HedgeQuantity, GetCorrectionQuantityText);
                m_formattedPropertiesMap.Add(Security.Properties.ExpiryDate, GetExpiryDateText);
                m_formattedPropertiesMap.Add(Security.Properties.Spread, GetSpreadText);
                m_formattedPropertiesMap.Add(Security.Properties.SpreadPercent, GetSpreadPercentText);
                m_formattedPropertiesMap.Add(Security.Properties.MarketPressure, GetMarketPressureText);
                // Commitment, TotalAmount, UnRealized, UnRealizedPercent, TotalHedge and Realized
                // are unsuffixed amount keys. All of them except UnRealizedPercent get a key with
                // the _AssetCurrency suffix later in this block.
                m_formattedPropertiesMap.Add(Security.Properties.Commitment, GetCommitmentText);
                m_formattedPropertiesMap.Add(Security.Properties.TotalAmount, GetTotalAmountText);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealized, GetUnRealizedText);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealizedPercent, GetUnRealizedPercentText);
                m_formattedPropertiesMap.Add(Security.Properties.TotalHedge, GetTotalCorrectionText);
                m_formattedPropertiesMap.Add(Security.Properties.Realized, GetRealizedText);
                m_formattedPropertiesMap.Add(Security.Properties.TotalBrokerCosts, GetTotalBrokerCostsText);
                // The single Greek-named keys, their Position variants and their Percent variants
                // each get their own member. Both blocks list these three groups in the same
                // sequence, so the two lists can be checked against each other entry by entry.
                m_formattedPropertiesMap.Add(Security.Properties.Delta, GetDeltaText);
                m_formattedPropertiesMap.Add(Security.Properties.Gamma, GetGammaText);
                m_formattedPropertiesMap.Add(Security.Properties.Theta, GetThetaText);
                m_formattedPropertiesMap.Add(Security.Properties.Vega, GetVegaText);
                m_formattedPropertiesMap.Add(Security.Properties.Rho, GetRhoText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionDelta, GetPositionDeltaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionGamma, GetPositionGammaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionTheta, GetPositionThetaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionVega, GetPositionVegaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionRho, GetPositionRhoText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionTimeValue, GetPositionTimeValueText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionVanna, GetPositionVannaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionVomma, GetPositionVommaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionCharm, GetPositionCharmText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionVeta, GetPositionVetaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionColor, GetPositionColorText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionSpeed, GetPositionSpeedText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionUltima, GetPositionUltimaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionZomma, GetPositionZommaText);
                // DeltaPercent and GammaPercent use Get*Text members, while ThetaPercent,
                // VegaPercent and RhoPercent use Format* members. Within this map the prefix has
                // no effect, and only the key determines which member is called.
                m_formattedPropertiesMap.Add(Security.Properties.DeltaPercent, GetDeltaPercentText);
                m_formattedPropertiesMap.Add(Security.Properties.GammaPercent, GetGammaPercentText);
                m_formattedPropertiesMap.Add(Security.Properties.ThetaPercent, FormatThetaPercent);
                m_formattedPropertiesMap.Add(Security.Properties.VegaPercent, FormatVegaPercent);
                m_formattedPropertiesMap.Add(Security.Properties.RhoPercent, FormatRhoPercent);
                // LegColor and the three status keys take their text from the shared
                // ValueSelectors object, while their raw values come from ReadLegColor and the
                // Read*StatusColor members of this instance, so text and raw value are produced by
                // different objects. ValueSelectors.Instance is evaluated at each Add, and the
                // entry stays bound to the object it returned then, even if Instance later returns
                // another.
                m_formattedPropertiesMap.Add(Security.Properties.LegColor, ValueSelectors.Instance.EmptyText01);
                m_formattedPropertiesMap.Add(Security.Properties.BidStatus, ValueSelectors.Instance.EmptyText02);
                m_formattedPropertiesMap.Add(Security.Properties.AskStatus, ValueSelectors.Instance.EmptyText03);
                m_formattedPropertiesMap.Add(Security.Properties.LastStatus, ValueSelectors.Instance.EmptyText04);
                // Enabled is described by DescribeTradeStatus and read by ReadTradesEnabled. It is
                // a separate key from CanTrade, which has its own pair, DescribeTradeLabel and
                // ReadCanTrade.
                m_formattedPropertiesMap.Add(Security.Properties.Enabled, DescribeTradeStatus);
                // Paper-trading and real-market quantities, average prices and realized amounts
                // are registered as separate keys, each with its own Format* member here and Read*
                // member in the raw block. Adding another kind of the same figures therefore means
                // adding keys to both blocks.
                m_formattedPropertiesMap.Add(Security.Properties.PaperTradingQuantity, FormatPaperTradingQuantity);
                m_formattedPropertiesMap.Add(Security.Properties.PaperTradingAveragePrice, FormatPaperTradingAverageLoadPrice);
                m_formattedPropertiesMap.Add(Security.Properties.RealMarketQuantity, FormatRealMarketQuantity);
                m_formattedPropertiesMap.Add(Security.Properties.RealMarketAveragePrice, FormatRealMarketAverageLoadPrice);
                m_formattedPropertiesMap.Add(Security.Properties.PaperTradingRealized, FormatPaperTradingRealized);
                m_formattedPropertiesMap.Add(Security.Properties.RealMarketRealized, FormatRealMarketRealized);
                m_formattedPropertiesMap.Add(Security.Properties.DebitCredit, FormatDebitCredit);
                m_formattedPropertiesMap.Add(Security.Properties.ResidualValue, FormatResidualValue);
                // From Category on, many keys are handled by ValueSelectors alone, through a
                // numbered EmptyText member here and a numbered GetDefaultValue member in the raw
                // block. The two numberings do not line up: the text side already used 01 to 04
                // for the colour and status keys, whose raw values come from this instance, so
                // Category maps to EmptyText05 but to GetDefaultValue01.
                m_formattedPropertiesMap.Add(Security.Properties.Category, ValueSelectors.Instance.EmptyText05);
                m_formattedPropertiesMap.Add(Security.Properties.HistoricalVolatility, ValueSelectors.Instance.EmptyText06);
                m_formattedPropertiesMap.Add(Security.Properties.MarketsNames, ValueSelectors.Instance.EmptyText07);
                m_formattedPropertiesMap.Add(Security.Properties.NumFutures, ValueSelectors.Instance.EmptyText08);
                m_formattedPropertiesMap.Add(Security.Properties.NumOptions, ValueSelectors.Instance.EmptyText09);
                m_formattedPropertiesMap.Add(Security.Properties.Sector, ValueSelectors.Instance.EmptyText10);
                m_formattedPropertiesMap.Add(Security.Properties.StandardDeviation, ValueSelectors.Instance.EmptyText11);
                m_formattedPropertiesMap.Add(Security.Properties.Type, ValueSelectors.Instance.EmptyText12);
                m_formattedPropertiesMap.Add(Security.Properties.DaysToExpiry, ValueSelectors.Instance.EmptyText13);
                m_formattedPropertiesMap.Add(Security.Properties.Underlying, ValueSelectors.Instance.EmptyText14);
                m_formattedPropertiesMap.Add(Security.Properties.UnderlyingPrice, ValueSelectors.Instance.EmptyText15);
                // AverageAmount, ContractTimeValue and RiskFreeRate sit among
                // ValueSelectors-backed keys, but this instance serves them in both maps:
                // FormatAverageAmount with ReadAverageAmount, FormatContractTimeValue with
                // ReadContractTimeValue, and FormatRiskFreeRate with ReadRiskFreeRate.
                m_formattedPropertiesMap.Add(Security.Properties.AverageAmount, FormatAverageAmount);
                m_formattedPropertiesMap.Add(Security.Properties.BreakEvenPercent, ValueSelectors.Instance.EmptyText16);
                m_formattedPropertiesMap.Add(Security.Properties.BreakEvenPoint, ValueSelectors.Instance.EmptyText17);
                m_formattedPropertiesMap.Add(Security.Properties.ContractTimeValue, FormatContractTimeValue);
                m_formattedPropertiesMap.Add(Security.Properties.Elasticity, ValueSelectors.Instance.EmptyText18);
                m_formattedPropertiesMap.Add(Security.Properties.FutureOption, ValueSelectors.Instance.EmptyText19);
                m_formattedPropertiesMap.Add(Security.Properties.Moneyness, ValueSelectors.Instance.EmptyText20);
                m_formattedPropertiesMap.Add(Security.Properties.RiskFreeRate, FormatRiskFreeRate);
                m_formattedPropertiesMap.Add(Security.Properties.UnderlyingSettlementPrice, ValueSelectors.Instance.EmptyText21);
                m_formattedPropertiesMap.Add(Security.Properties.Strike, ValueSelectors.Instance.EmptyText22);
                m_formattedPropertiesMap.Add(Security.Properties.StrikeUnderlying, ValueSelectors.Instance.EmptyText23);
                m_formattedPropertiesMap.Add(Security.Properties.TheoreticalVolatility, ValueSelectors.Instance.EmptyText24);
                m_formattedPropertiesMap.Add(Security.Properties.ThresholdActive, ValueSelectors.Instance.EmptyText25);
                m_formattedPropertiesMap.Add(Security.Properties.ThresholdOFF, ValueSelectors.Instance.EmptyText26);
                m_formattedPropertiesMap.Add(Security.Properties.ThresholdON, ValueSelectors.Instance.EmptyText27);
                m_formattedPropertiesMap.Add(Security.Properties.TimeValue, ValueSelectors.Instance.EmptyText28);
                m_formattedPropertiesMap.Add(Security.Properties.Volatility, ValueSelectors.Instance.EmptyText29);
                m_formattedPropertiesMap.Add(Security.Properties.YearlyPrice, ValueSelectors.Instance.EmptyText30);
                m_formattedPropertiesMap.Add(Security.Properties.TheoreticalIndex, ValueSelectors.Instance.EmptyText31);
                m_formattedPropertiesMap.Add(Security.Properties.TheoreticalDividends, ValueSelectors.Instance.EmptyText32);
                m_formattedPropertiesMap.Add(Security.Properties.FutureConstant, ValueSelectors.Instance.EmptyText33);
                m_formattedPropertiesMap.Add(Security.Properties.ETFRatio, ValueSelectors.Instance.EmptyText34);
                m_formattedPropertiesMap.Add(Security.Properties.TimeValueStrikeRatio, ValueSelectors.Instance.EmptyText35);
                m_formattedPropertiesMap.Add(Security.Properties.AnnualTimeValueStrikeRatio, ValueSelectors.Instance.EmptyText36);
                // ContractExerciseValue and HedgingWeightPercent are served by this instance in
                // both maps, each through a Format* member here and a Read* member there.
                m_formattedPropertiesMap.Add(Security.Properties.ContractExerciseValue, FormatContractExerciseValue);
                m_formattedPropertiesMap.Add(Security.Properties.HedgingWeightPercent, FormatHedgingWeightPercent);
                // NotionalExposure is formatted by FormatPositionExerciseValue and read by
                // ReadPositionExerciseValue. The suffixed list further on has a
                // PositionExerciseValue_AssetCurrency key but no NotionalExposure_AssetCurrency
                // key.
                m_formattedPropertiesMap.Add(Security.Properties.NotionalExposure, FormatPositionExerciseValue);
                m_formattedPropertiesMap.Add(Security.Properties.MarkToMarket, FormatMarkToMarket);
                // The Realized and UnRealized Greek-named keys appear here for Delta, Theta, Vega
                // and Rho only. Their Gamma variants are registered separately, right after
                // InSession, and the raw block keeps the same split.
                m_formattedPropertiesMap.Add(Security.Properties.RealizedDelta, FormatRealizedDelta);
                m_formattedPropertiesMap.Add(Security.Properties.RealizedTheta, FormatRealizedTheta);
                m_formattedPropertiesMap.Add(Security.Properties.RealizedVega, FormatRealizedVega);
                m_formattedPropertiesMap.Add(Security.Properties.RealizedRho, FormatRealizedRho);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealizedDelta, FormatUnRealizedDelta);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealizedTheta, FormatUnRealizedTheta);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealizedVega, FormatUnRealizedVega);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealizedRho, FormatUnRealizedRho);
                // The unprefixed higher-order keys use Format* members. The colour key is named
                // ColorGreek, while its position and contract variants are named PositionColor and
                // ContractColor.
                m_formattedPropertiesMap.Add(Security.Properties.Vanna, FormatVanna);
                m_formattedPropertiesMap.Add(Security.Properties.Charm, FormatCharm);
                m_formattedPropertiesMap.Add(Security.Properties.Speed, FormatSpeed);
                m_formattedPropertiesMap.Add(Security.Properties.Zomma, FormatZomma);
                m_formattedPropertiesMap.Add(Security.Properties.ColorGreek, FormatColorGreek);
                m_formattedPropertiesMap.Add(Security.Properties.Veta, FormatVeta);
                m_formattedPropertiesMap.Add(Security.Properties.Vomma, FormatVomma);
                m_formattedPropertiesMap.Add(Security.Properties.Ultima, FormatUltima);
                // InSession is described by DescribeSessionLabel here and read by ReadInSession in
                // the raw block.
                m_formattedPropertiesMap.Add(Security.Properties.InSession, DescribeSessionLabel);
                m_formattedPropertiesMap.Add(Security.Properties.RealizedGamma, FormatRealizedGamma);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealizedGamma, FormatUnRealizedGamma);
                // HedgingEnabled is formatted by ValueSelectors.Instance.GetFormattedLabel and
                // read through GetDefaultValue33, so both of its entries come from the shared
                // object. The neighbouring hedge keys use Describe* and Read* members of this
                // instance instead.
                m_formattedPropertiesMap.Add(Security.Properties.HedgingEnabled, ValueSelectors.Instance.GetFormattedLabel);
                m_formattedPropertiesMap.Add(Security.Properties.UseForHedge, DescribeHedgeLabel);
                m_formattedPropertiesMap.Add(Security.Properties.CanTrade, DescribeTradeLabel);
                m_formattedPropertiesMap.Add(Security.Properties.CanShort, DescribeShortLabel);
                m_formattedPropertiesMap.Add(Security.Properties.HedgePriority, DescribeHedgePriorityLabel);
                // HedgePriceType uses FormatHedgePriceType, while the flag-like hedge keys around
                // it use Describe*Label members.
                m_formattedPropertiesMap.Add(Security.Properties.HedgePriceType, FormatHedgePriceType);
                m_formattedPropertiesMap.Add(Security.Properties.HedgeUseSmartMove, DescribeSmartMoveLabel);
                // The smart-move keys are paired crosswise by name. HedgeSmartMoveAmount uses
                // DescribeSmartMoveValue here but ReadHedgeSmartMoveCount in the raw block, and
                // HedgeSmartMoveTime uses FormatSmartMoveTimeSpan here but ReadHedgeSmartMoveValue
                // there, so a member with Value in its name belongs to a different key in each
                // map.
                m_formattedPropertiesMap.Add(Security.Properties.HedgeSmartMoveAmount, DescribeSmartMoveValue);
                m_formattedPropertiesMap.Add(Security.Properties.HedgeSmartMoveTime, FormatSmartMoveTimeSpan);
                // The contract-level Greek-named keys cover all thirteen names from ContractDelta
                // to ContractZomma, each with a Format* member here and a Read* member in the raw
                // block, in the same order.
                m_formattedPropertiesMap.Add(Security.Properties.ContractDelta, FormatContractDelta);
                m_formattedPropertiesMap.Add(Security.Properties.ContractGamma, FormatContractGamma);
                m_formattedPropertiesMap.Add(Security.Properties.ContractTheta, FormatContractTheta);
                m_formattedPropertiesMap.Add(Security.Properties.ContractVega, FormatContractVega);
                m_formattedPropertiesMap.Add(Security.Properties.ContractRho, FormatContractRho);
                m_formattedPropertiesMap.Add(Security.Properties.ContractVanna, FormatContractVanna);
                m_formattedPropertiesMap.Add(Security.Properties.ContractVomma, FormatContractVomma);
                m_formattedPropertiesMap.Add(Security.Properties.ContractCharm, FormatContractCharm);
                m_formattedPropertiesMap.Add(Security.Properties.ContractVeta, FormatContractVeta);
                m_formattedPropertiesMap.Add(Security.Properties.ContractColor, FormatContractColor);
                m_formattedPropertiesMap.Add(Security.Properties.ContractSpeed, FormatContractSpeed);
                m_formattedPropertiesMap.Add(Security.Properties.ContractUltima, FormatContractUltima);
                m_formattedPropertiesMap.Add(Security.Properties.ContractZomma, FormatContractZomma);
                // Hedge order direction, minimum quantity and delta correction amount are served
                // by this instance. DeltaCorrectionAmount also has a key with the _AssetCurrency
                // suffix later in the list.
                m_formattedPropertiesMap.Add(Security.Properties.HedgeOrderDirection, DescribeHedgeOrderDirection);
                m_formattedPropertiesMap.Add(Security.Properties.HedgeMinQuantity, FormatHedgeMinQuantity);
                m_formattedPropertiesMap.Add(Security.Properties.DeltaCorrectionAmount, FormatDeltaCorrectionAmount);
                // The three last-tick-time keys, for bid, ask and last, use Format*LastTick
                // members here and are paired in the raw block with Read*LastTickValue members.
                m_formattedPropertiesMap.Add(Security.Properties.BidLastTickTime, FormatBidLastTick);
                m_formattedPropertiesMap.Add(Security.Properties.AskLastTickTime, FormatAskLastTick);
                m_formattedPropertiesMap.Add(Security.Properties.LastLastTickTime, FormatLastLastTick);
                // CurrentTime comes from ValueSelectors in both maps, with FormatTimeStamp for the
                // text and GetMinuteCode for the raw value, so it is bound to the shared object
                // rather than to this security.
                m_formattedPropertiesMap.Add(Security.Properties.CurrentTime, ValueSelectors.Instance.FormatTimeStamp);
                // The sampled volatility key and its difference key use members spelled with Rt in
                // mixed case here, while their raw counterparts are ReadSampledRTVolatility and
                // ReadSampledRTVolatilityDifference.
                m_formattedPropertiesMap.Add(Security.Properties.SampledRTVolatility, SampledRtVolatilityText);
                m_formattedPropertiesMap.Add(Security.Properties.SampledRTVolatilityDifference, SampledRtVolatilityDifferenceText);
                m_formattedPropertiesMap.Add(Security.Properties.HistoricalDataSymbol, ValueSelectors.Instance.EmptyText37);
                // The unsuffixed dividend keys use members ending in StrategyText, and their
                // _AssetCurrency keys use members ending in AssetText. In the raw block the
                // unsuffixed keys read through Read* members, while the suffixed ones use
                // GetExpectedDividends and GetRealizedDividends.
                m_formattedPropertiesMap.Add(Security.Properties.ExpectedDividends, ExpectedDividendsStrategyText);
                m_formattedPropertiesMap.Add(Security.Properties.RealizedDividends, RealizedDividendsStrategyText);
                // The dividend date, yield and amount keys are handled by ValueSelectors in both
                // maps. In the raw block the two date keys use a separate GetMinDateValue family
                // rather than GetDefaultValue.
                m_formattedPropertiesMap.Add(Security.Properties.NextDividendDate, ValueSelectors.Instance.EmptyText38);
                m_formattedPropertiesMap.Add(Security.Properties.LastRealizedDividendsDate, ValueSelectors.Instance.EmptyText39);
                m_formattedPropertiesMap.Add(Security.Properties.DividendYield, ValueSelectors.Instance.EmptyText40);
                // PendingDeltaPercent and RealTimeEnabled are served by this instance in both
                // maps, between keys that are handled by ValueSelectors.
                m_formattedPropertiesMap.Add(Security.Properties.PendingDeltaPercent, PendingDeltaPercentText);
                m_formattedPropertiesMap.Add(Security.Properties.DaysToNextDividendDate, ValueSelectors.Instance.EmptyText41);
                m_formattedPropertiesMap.Add(Security.Properties.RealTimeEnabled, RealTimeEnabledText);
                m_formattedPropertiesMap.Add(Security.Properties.NextDividendAmount, ValueSelectors.Instance.EmptyText42);
                m_formattedPropertiesMap.Add(Security.Properties.NumForwards, ValueSelectors.Instance.EmptyText43);
                // ForeignRiskFreeRate has its own pair of members on this instance, separate from
                // the RiskFreeRate pair.
                m_formattedPropertiesMap.Add(Security.Properties.ForeignRiskFreeRate, ForeignRiskFreeRateText);
                // The forward value key and every barrier key, including KIKOStatus, come from
                // ValueSelectors in both maps. ExoticPayout, registered in their midst, is the
                // only key in this run served by this instance.
                m_formattedPropertiesMap.Add(Security.Properties.TheoreticalForwardValue, ValueSelectors.Instance.EmptyText44);
                m_formattedPropertiesMap.Add(Security.Properties.Barrier, ValueSelectors.Instance.EmptyText45);
                m_formattedPropertiesMap.Add(Security.Properties.BarrierType, ValueSelectors.Instance.EmptyText46);
                m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout, ExoticPayoutStrategyText);
                m_formattedPropertiesMap.Add(Security.Properties.LowerBarrier, ValueSelectors.Instance.EmptyText47);
                m_formattedPropertiesMap.Add(Security.Properties.UpperBarrier, ValueSelectors.Instance.EmptyText48);
                m_formattedPropertiesMap.Add(Security.Properties.LowerBarrierType, ValueSelectors.Instance.EmptyText49);
                m_formattedPropertiesMap.Add(Security.Properties.UpperBarrierType, ValueSelectors.Instance.EmptyText50);
                m_formattedPropertiesMap.Add(Security.Properties.KIKOStatus, ValueSelectors.Instance.EmptyText51);
                // From here on each key carries the _AssetCurrency suffix, and most share a stem
                // with an unsuffixed key. These text members drop the Get or Format prefix, so
                // CommitmentText serves Commitment_AssetCurrency while GetCommitmentText serves
                // Commitment; the two names are easy to swap when wiring a key.
                m_formattedPropertiesMap.Add(Security.Properties.Commitment_AssetCurrency, CommitmentText);
                m_formattedPropertiesMap.Add(Security.Properties.TotalAmount_AssetCurrency, TotalAmountText);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealized_AssetCurrency, UnRealizedText);
                m_formattedPropertiesMap.Add(Security.Properties.TotalHedge_AssetCurrency, TotalCorrectionText);
                m_formattedPropertiesMap.Add(Security.Properties.Realized_AssetCurrency, RealizedText);
                // Only Delta, Gamma, Theta, Vega and Rho get position keys with the suffix at this
                // point. The position time value and the higher-order position keys get theirs
                // after DeltaCorrectionAmount_AssetCurrency.
                m_formattedPropertiesMap.Add(Security.Properties.PositionDelta_AssetCurrency, PositionDeltaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionGamma_AssetCurrency, PositionGammaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionTheta_AssetCurrency, PositionThetaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionVega_AssetCurrency, PositionVegaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionRho_AssetCurrency, PositionRhoText);
                m_formattedPropertiesMap.Add(Security.Properties.PaperTradingRealized_AssetCurrency, PaperTradingRealizedText);
                m_formattedPropertiesMap.Add(Security.Properties.RealMarketRealized_AssetCurrency, RealMarketRealizedText);
                m_formattedPropertiesMap.Add(Security.Properties.DebitCredit_AssetCurrency, DebitCreditText);
                m_formattedPropertiesMap.Add(Security.Properties.ResidualValue_AssetCurrency, ResidualValueText);
                // These four suffixed keys take their text from members of this instance, but the
                // raw block maps the same keys to ValueSelectors members, so the two maps draw on
                // different objects for them.
                m_formattedPropertiesMap.Add(Security.Properties.AverageAmount_AssetCurrency, AverageAmountText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractTimeValue_AssetCurrency, ContractTimeValueText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractExerciseValue_AssetCurrency, ContractExerciseValueText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionExerciseValue_AssetCurrency, PositionExerciseValueText);
                m_formattedPropertiesMap.Add(Security.Properties.MarkToMarket_AssetCurrency, MarkToMarketText);
                // Among the realized and unrealized suffixed keys, only UnRealized has a Gamma
                // entry here. RealizedGamma_AssetCurrency is registered later, after
                // ExoticPayout_AssetCurrency.
                m_formattedPropertiesMap.Add(Security.Properties.RealizedDelta_AssetCurrency, RealizedDeltaText);
                m_formattedPropertiesMap.Add(Security.Properties.RealizedTheta_AssetCurrency, RealizedThetaText);
                m_formattedPropertiesMap.Add(Security.Properties.RealizedVega_AssetCurrency, RealizedVegaText);
                m_formattedPropertiesMap.Add(Security.Properties.RealizedRho_AssetCurrency, RealizedRhoText);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealizedDelta_AssetCurrency, UnRealizedDeltaText);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealizedTheta_AssetCurrency, UnRealizedThetaText);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealizedVega_AssetCurrency, UnRealizedVegaText);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealizedRho_AssetCurrency, UnRealizedRhoText);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealizedGamma_AssetCurrency, UnRealizedGammaText);
                // Suffixed contract keys for Delta, Gamma, Theta, Vega and Rho come here. The
                // eight higher-order contract keys follow the position block, starting at
                // ContractVanna_AssetCurrency.
                m_formattedPropertiesMap.Add(Security.Properties.ContractDelta_AssetCurrency, ContractDeltaText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractGamma_AssetCurrency, ContractGammaText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractTheta_AssetCurrency, ContractThetaText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractVega_AssetCurrency, ContractVegaText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractRho_AssetCurrency, ContractRhoText);
                m_formattedPropertiesMap.Add(Security.Properties.DeltaCorrectionAmount_AssetCurrency, DeltaCorrectionAmountText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionTimeValue_AssetCurrency, PositionTimeValueText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionVanna_AssetCurrency, PositionVannaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionVomma_AssetCurrency, PositionVommaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionCharm_AssetCurrency, PositionCharmText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionVeta_AssetCurrency, PositionVetaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionColor_AssetCurrency, PositionColorText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionSpeed_AssetCurrency, PositionSpeedText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionUltima_AssetCurrency, PositionUltimaText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionZomma_AssetCurrency, PositionZommaText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractVanna_AssetCurrency, ContractVannaText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractVomma_AssetCurrency, ContractVommaText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractCharm_AssetCurrency, ContractCharmText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractVeta_AssetCurrency, ContractVetaText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractColor_AssetCurrency, ContractColorText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractSpeed_AssetCurrency, ContractSpeedText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractUltima_AssetCurrency, ContractUltimaText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractZomma_AssetCurrency, ContractZommaText);
                m_formattedPropertiesMap.Add(Security.Properties.ExpectedDividends_AssetCurrency, ExpectedDividendsAssetText);
                m_formattedPropertiesMap.Add(Security.Properties.RealizedDividends_AssetCurrency, RealizedDividendsAssetText);
                m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, ExoticPayoutAssetText);
                m_formattedPropertiesMap.Add(Security.Properties.RealizedGamma_AssetCurrency, RealizedGammaText);
                // NotionalDelta_AssetCurrency uses NotionalDeltaText, while the plain
                // NotionalDelta key uses NotionalDeltaStrategyText. Here the plain key is
                // registered after its suffixed one, the reverse of the order used for most pairs.
                m_formattedPropertiesMap.Add(Security.Properties.NotionalDelta_AssetCurrency, NotionalDeltaText);
                m_formattedPropertiesMap.Add(Security.Properties.NotionalDelta, NotionalDeltaStrategyText);
                // GammaUnderlyingRatio and Coupon have no suffixed counterparts and are served by
                // this instance in both maps.
                m_formattedPropertiesMap.Add(Security.Properties.GammaUnderlyingRatio, GammaUnderlyingRatioText);
                m_formattedPropertiesMap.Add(Security.Properties.Coupon, CouponText);
                // The bond-rateo keys come in suffixed and plain forms. The suffixed ones use
                // *RateoText members and the plain ones *RateoStrategyText members, the same split
                // as for dividends and notional delta.
                m_formattedPropertiesMap.Add(Security.Properties.AccruedBondRateo_AssetCurrency, AccruedBondRateoText);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealizedBondRateo_AssetCurrency, UnRealizedBondRateoText);
                m_formattedPropertiesMap.Add(Security.Properties.AccruedBondRateo, AccruedBondRateoStrategyText);
                m_formattedPropertiesMap.Add(Security.Properties.UnRealizedBondRateo, UnRealizedBondRateoStrategyText);
                // The premium and delta convention keys use OptionPremiumConventionText and
                // OptionDeltaConventionText here, with GetOptionPremiumConvention and
                // GetOptionDeltaConvention as their raw counterparts.
                m_formattedPropertiesMap.Add(Security.Properties.PremiumConvention, OptionPremiumConventionText);
                m_formattedPropertiesMap.Add(Security.Properties.DeltaConvention, OptionDeltaConventionText);
                // BidAskVolume is served by this instance in both maps. LastVolumeDirection comes
                // from ValueSelectors in both, through EmptyText52 here and DefaultText in the raw
                // block.
                m_formattedPropertiesMap.Add(Security.Properties.BidAskVolume, BidAskVolumeText);
                m_formattedPropertiesMap.Add(Security.Properties.LastVolumeDirection, ValueSelectors.Instance.EmptyText52);
                // The daily price change keys take their text from ValueSelectors, but their raw
                // values come from GetDailyPriceChange and GetDailyPriceChangePercent on this
                // instance, so text and raw value come from different objects.
                m_formattedPropertiesMap.Add(Security.Properties.DailyPriceChange, ValueSelectors.Instance.EmptyText53);
                m_formattedPropertiesMap.Add(Security.Properties.DailyPriceChangePercent, ValueSelectors.Instance.EmptyText54);
                m_formattedPropertiesMap.Add(Security.Properties.AnnualizedPremiumPercent, AnnualizedPremiumPercentText);
                // IntrinsicValue follows the same split: its text comes from EmptyText55 on
                // ValueSelectors and its raw value from GetIntrinsicValue on this instance. Its
                // contract and position variants, suffixed and plain, are served by this instance
                // in both maps.
                m_formattedPropertiesMap.Add(Security.Properties.IntrinsicValue, ValueSelectors.Instance.EmptyText55);
                m_formattedPropertiesMap.Add(Security.Properties.ContractIntrinsicValue_AssetCurrency, ContractIntrinsicValueText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionIntrinsicValue_AssetCurrency, PositionIntrinsicValueText);
                m_formattedPropertiesMap.Add(Security.Properties.ContractIntrinsicValue, ContractIntrinsicValueStrategyText);
                m_formattedPropertiesMap.Add(Security.Properties.PositionIntrinsicValue, PositionIntrinsicValueStrategyText);
                // OpenInterest, DailyPL, the two window date keys and NotionalMode are all served
                // by this instance in both maps.
                m_formattedPropertiesMap.Add(Security.Properties.OpenInterest, OpenInterestText);
                m_formattedPropertiesMap.Add(Security.Properties.DailyPL, DailyPLText);
                m_formattedPropertiesMap.Add(Security.Properties.WindowStartDate, WindowStartDateText);
                m_formattedPropertiesMap.Add(Security.Properties.WindowEndDate, WindowEndDateText);
                // NotionalMode closes the text list; because the count check required an empty map
                // on entry, the text map now holds exactly these 260 entries.
                m_formattedPropertiesMap.Add(Security.Properties.NotionalMode, NotionalModeText);

                // The raw block registers Func<object> delegates for the same 260 keys, in the
                // same order as the text block. A method group converts to Func<object> only when
                // its return type converts to object by reference, so a member returning a number
                // such as double cannot be added by name; it must return object or be wrapped in a
                // lambda.
                m_propertiesMap.Add(Security.Properties.DataFeed, DataFeedName);
                m_propertiesMap.Add(Security.Properties.Symbol, SymbolText);
                // The first raw members carry a Value or Text suffix, such as SymbolText and
                // QuantityValue, while most later ones use a Read prefix. For the same key, the
                // raw member's name does not match the text member's name.
                m_propertiesMap.Add(Security.Properties.NumTrades, NumberOfTradesValue);
                m_propertiesMap.Add(Security.Properties.AveragePrice, AverageLoadPriceValue);
                m_propertiesMap.Add(Security.Properties.Quantity, QuantityValue);
                m_propertiesMap.Add(Security.Properties.Bid, BidValue);
                m_propertiesMap.Add(Security.Properties.Ask, AskValue);
                m_propertiesMap.Add(Security.Properties.Last, LastValue);
                m_propertiesMap.Add(Security.Properties.BidSize, BidSizeValue);
                m_propertiesMap.Add(Security.Properties.AskSize, AskSizeValue);
                // From TradeVolume on, raw members use the Read prefix. ReadMultiplier serves
                // ContractMultiplier, matching GetMultiplierText in the text block.
                m_propertiesMap.Add(Security.Properties.TradeVolume, ReadTradeVolume);
                m_propertiesMap.Add(Security.Properties.DailyVolume, ReadDailyVolume);
                m_propertiesMap.Add(Security.Properties.Connected, ReadConnected);
                m_propertiesMap.Add(Security.Properties.MinTick, ReadMinTick);
                m_propertiesMap.Add(Security.Properties.PointValue, ReadPointValue);
                m_propertiesMap.Add(Security.Properties.LotSize, ReadLotSize);
                m_propertiesMap.Add(Security.Properties.PositionMultiplier, ReadPositionMultiplier);
                m_propertiesMap.Add(Security.Properties.ContractMultiplier, ReadMultiplier);
                // Name reads through ReadSymbolLabel, not through SymbolText, which belongs to the
                // Symbol key.
                m_propertiesMap.Add(Security.Properties.Name, ReadSymbolLabel);
                m_propertiesMap.Add(Security.Properties.ProfitLossPriceType, ReadProfitLossPriceType);
                m_propertiesMap.Add(Security.Properties.ProfitLossPrice, ReadProfitLossPriceValue);
                // HedgeQuantity reads through ReadCorrectionQuantity, and TotalHedge through
                // ReadTotalCorrection, keeping the Correction wording of their text members.
                m_propertiesMap.Add(Security.Properties.HedgeQuantity, ReadCorrectionQuantity);
                m_propertiesMap.Add(Security.Properties.ExpiryDate, ReadExpiryDate);
                m_propertiesMap.Add(Security.Properties.Spread, ReadSpread);
                m_propertiesMap.Add(Security.Properties.SpreadPercent, ReadSpreadPercent);
                m_propertiesMap.Add(Security.Properties.MarketPressure, ReadMarketPressure);
                m_propertiesMap.Add(Security.Properties.Commitment, ReadCommitment);
                m_propertiesMap.Add(Security.Properties.TotalAmount, ReadTotalAmount);
                m_propertiesMap.Add(Security.Properties.UnRealized, ReadUnRealized);
                m_propertiesMap.Add(Security.Properties.UnRealizedPercent, ReadUnRealizedPercent);
                m_propertiesMap.Add(Security.Properties.TotalHedge, ReadTotalCorrection);
                m_propertiesMap.Add(Security.Properties.Realized, ReadRealized);
                m_propertiesMap.Add(Security.Properties.TotalBrokerCosts, ReadTotalBrokerCosts);
                // The per-unit, position and percent Greek-named keys read through Read* members,
                // grouped in the same order as in the text block.
                m_propertiesMap.Add(Security.Properties.Delta, ReadDelta);
                m_propertiesMap.Add(Security.Properties.Gamma, ReadGamma);
                m_propertiesMap.Add(Security.Properties.Theta, ReadTheta);
                m_propertiesMap.Add(Security.Properties.Vega, ReadVega);
                m_propertiesMap.Add(Security.Properties.Rho, ReadRho);
                m_propertiesMap.Add(Security.Properties.PositionDelta, ReadPositionDelta);
                m_propertiesMap.Add(Security.Properties.PositionGamma, ReadPositionGamma);
                m_propertiesMap.Add(Security.Properties.PositionTheta, ReadPositionTheta);
                m_propertiesMap.Add(Security.Properties.PositionVega, ReadPositionVega);
                m_propertiesMap.Add(Security.Properties.PositionRho, ReadPositionRho);
                m_propertiesMap.Add(Security.Properties.PositionTimeValue, ReadPositionTimeValue);
                m_propertiesMap.Add(Security.Properties.PositionVanna, ReadPositionVanna);
                m_propertiesMap.Add(Security.Properties.PositionVomma, ReadPositionVomma);
                m_propertiesMap.Add(Security.Properties.PositionCharm, ReadPositionCharm);
                m_propertiesMap.Add(Security.Properties.PositionVeta, ReadPositionVeta);
                m_propertiesMap.Add(Security.Properties.PositionColor, ReadPositionColor);
                m_propertiesMap.Add(Security.Properties.PositionSpeed, ReadPositionSpeed);
                m_propertiesMap.Add(Security.Properties.PositionUltima, ReadPositionUltima);
                m_propertiesMap.Add(Security.Properties.PositionZomma, ReadPositionZomma);
                m_propertiesMap.Add(Security.Properties.DeltaPercent, ReadDeltaPercent);
                m_propertiesMap.Add(Security.Properties.GammaPercent, ReadGammaPercent);
                m_propertiesMap.Add(Security.Properties.ThetaPercent, ReadThetaPercent);
                m_propertiesMap.Add(Security.Properties.VegaPercent, ReadVegaPercent);
                m_propertiesMap.Add(Security.Properties.RhoPercent, ReadRhoPercent);
                // The colour and status keys read through ReadLegColor and the Read*StatusColor
                // members of this instance, even though their text entries come from
                // ValueSelectors.
                m_propertiesMap.Add(Security.Properties.LegColor, ReadLegColor);
                m_propertiesMap.Add(Security.Properties.BidStatus, ReadBidStatusColor);
                m_propertiesMap.Add(Security.Properties.AskStatus, ReadAskStatusColor);
                m_propertiesMap.Add(Security.Properties.LastStatus, ReadLastStatusColor);
                // Enabled reads through ReadTradesEnabled, while CanTrade further on reads through
                // ReadCanTrade.
                m_propertiesMap.Add(Security.Properties.Enabled, ReadTradesEnabled);
                m_propertiesMap.Add(Security.Properties.PaperTradingQuantity, ReadPaperTradingQuantity);
                m_propertiesMap.Add(Security.Properties.PaperTradingAveragePrice, ReadPaperTradingAverageLoadPrice);
                m_propertiesMap.Add(Security.Properties.RealMarketQuantity, ReadRealMarketQuantity);
                m_propertiesMap.Add(Security.Properties.RealMarketAveragePrice, ReadRealMarketAverageLoadPrice);
                m_propertiesMap.Add(Security.Properties.PaperTradingRealized, ReadPaperTradingRealized);
                m_propertiesMap.Add(Security.Properties.RealMarketRealized, ReadRealMarketRealized);
                m_propertiesMap.Add(Security.Properties.DebitCredit, ReadDebitCredit);
                m_propertiesMap.Add(Security.Properties.ResidualValue, ReadResidualValue);
                // The ValueSelectors-backed raw keys start their numbering at GetDefaultValue01
                // with Category. Each entry is bound to the object that ValueSelectors.Instance
                // returned when that entry was added.
                m_propertiesMap.Add(Security.Properties.Category, ValueSelectors.Instance.GetDefaultValue01);
                m_propertiesMap.Add(Security.Properties.HistoricalVolatility, ValueSelectors.Instance.GetDefaultValue02);
                m_propertiesMap.Add(Security.Properties.MarketsNames, ValueSelectors.Instance.GetDefaultValue03);
                m_propertiesMap.Add(Security.Properties.NumFutures, ValueSelectors.Instance.GetDefaultValue04);
                m_propertiesMap.Add(Security.Properties.NumOptions, ValueSelectors.Instance.GetDefaultValue05);
                m_propertiesMap.Add(Security.Properties.Sector, ValueSelectors.Instance.GetDefaultValue06);
                m_propertiesMap.Add(Security.Properties.StandardDeviation, ValueSelectors.Instance.GetDefaultValue07);
                m_propertiesMap.Add(Security.Properties.Type, ValueSelectors.Instance.GetDefaultValue08);
                m_propertiesMap.Add(Security.Properties.DaysToExpiry, ValueSelectors.Instance.GetDefaultValue09);
                m_propertiesMap.Add(Security.Properties.Underlying, ValueSelectors.Instance.GetDefaultValue10);
                m_propertiesMap.Add(Security.Properties.UnderlyingPrice, ValueSelectors.Instance.GetDefaultValue11);
                // AverageAmount, ContractTimeValue and RiskFreeRate read through members of this
                // instance, interrupting the run of GetDefaultValue entries.
                m_propertiesMap.Add(Security.Properties.AverageAmount, ReadAverageAmount);
                m_propertiesMap.Add(Security.Properties.BreakEvenPercent, ValueSelectors.Instance.GetDefaultValue12);
                m_propertiesMap.Add(Security.Properties.BreakEvenPoint, ValueSelectors.Instance.GetDefaultValue13);
                m_propertiesMap.Add(Security.Properties.ContractTimeValue, ReadContractTimeValue);
                m_propertiesMap.Add(Security.Properties.Elasticity, ValueSelectors.Instance.GetDefaultValue14);
                m_propertiesMap.Add(Security.Properties.FutureOption, ValueSelectors.Instance.GetDefaultValue15);
                m_propertiesMap.Add(Security.Properties.Moneyness, ValueSelectors.Instance.GetDefaultValue16);
                m_propertiesMap.Add(Security.Properties.RiskFreeRate, ReadRiskFreeRate);
                m_propertiesMap.Add(Security.Properties.UnderlyingSettlementPrice, ValueSelectors.Instance.GetDefaultValue17);
                m_propertiesMap.Add(Security.Properties.Strike, ValueSelectors.Instance.GetDefaultValue18);
                m_propertiesMap.Add(Security.Properties.StrikeUnderlying, ValueSelectors.Instance.GetDefaultValue19);
                m_propertiesMap.Add(Security.Properties.TheoreticalVolatility, ValueSelectors.Instance.GetDefaultValue20);
                m_propertiesMap.Add(Security.Properties.ThresholdActive, ValueSelectors.Instance.GetDefaultValue21);
                m_propertiesMap.Add(Security.Properties.ThresholdOFF, ValueSelectors.Instance.GetDefaultValue22);
                m_propertiesMap.Add(Security.Properties.ThresholdON, ValueSelectors.Instance.GetDefaultValue23);
                m_propertiesMap.Add(Security.Properties.TimeValue, ValueSelectors.Instance.GetDefaultValue24);
                m_propertiesMap.Add(Security.Properties.Volatility, ValueSelectors.Instance.GetDefaultValue25);
                m_propertiesMap.Add(Security.Properties.YearlyPrice, ValueSelectors.Instance.GetDefaultValue26);
                m_propertiesMap.Add(Security.Properties.TheoreticalIndex, ValueSelectors.Instance.GetDefaultValue27);
                m_propertiesMap.Add(Security.Properties.TheoreticalDividends, ValueSelectors.Instance.GetDefaultValue28);
                m_propertiesMap.Add(Security.Properties.FutureConstant, ValueSelectors.Instance.GetDefaultValue29);
                m_propertiesMap.Add(Security.Properties.ETFRatio, ValueSelectors.Instance.GetDefaultValue30);
                m_propertiesMap.Add(Security.Properties.TimeValueStrikeRatio, ValueSelectors.Instance.GetDefaultValue31);
                m_propertiesMap.Add(Security.Properties.AnnualTimeValueStrikeRatio, ValueSelectors.Instance.GetDefaultValue32);
                m_propertiesMap.Add(Security.Properties.ContractExerciseValue, ReadContractExerciseValue);
                m_propertiesMap.Add(Security.Properties.HedgingWeightPercent, ReadHedgingWeightPercent);
                // NotionalExposure reads through ReadPositionExerciseValue, matching
                // FormatPositionExerciseValue on the text side.
                m_propertiesMap.Add(Security.Properties.NotionalExposure, ReadPositionExerciseValue);
                m_propertiesMap.Add(Security.Properties.MarkToMarket, ReadMarkToMarket);
                m_propertiesMap.Add(Security.Properties.RealizedDelta, ReadRealizedDelta);
                m_propertiesMap.Add(Security.Properties.RealizedTheta, ReadRealizedTheta);
                m_propertiesMap.Add(Security.Properties.RealizedVega, ReadRealizedVega);
                m_propertiesMap.Add(Security.Properties.RealizedRho, ReadRealizedRho);
                m_propertiesMap.Add(Security.Properties.UnRealizedDelta, ReadUnRealizedDelta);
                m_propertiesMap.Add(Security.Properties.UnRealizedTheta, ReadUnRealizedTheta);
                m_propertiesMap.Add(Security.Properties.UnRealizedVega, ReadUnRealizedVega);
                m_propertiesMap.Add(Security.Properties.UnRealizedRho, ReadUnRealizedRho);
                m_propertiesMap.Add(Security.Properties.Vanna, ReadVanna);
                m_propertiesMap.Add(Security.Properties.Charm, ReadCharm);
                m_propertiesMap.Add(Security.Properties.Speed, ReadSpeed);
                m_propertiesMap.Add(Security.Properties.Zomma, ReadZomma);
                m_propertiesMap.Add(Security.Properties.ColorGreek, ReadColorGreek);
                m_propertiesMap.Add(Security.Properties.Veta, ReadVeta);
                m_propertiesMap.Add(Security.Properties.Vomma, ReadVomma);
                m_propertiesMap.Add(Security.Properties.Ultima, ReadUltima);
                m_propertiesMap.Add(Security.Properties.InSession, ReadInSession);
                m_propertiesMap.Add(Security.Properties.RealizedGamma, ReadRealizedGamma);
                m_propertiesMap.Add(Security.Properties.UnRealizedGamma, ReadUnRealizedGamma);
                // HedgingEnabled reads through GetDefaultValue33 on ValueSelectors, so neither of
                // its entries touches this instance.
                m_propertiesMap.Add(Security.Properties.HedgingEnabled, ValueSelectors.Instance.GetDefaultValue33);
                m_propertiesMap.Add(Security.Properties.UseForHedge, ReadUseForHedge);
                m_propertiesMap.Add(Security.Properties.CanTrade, ReadCanTrade);
                m_propertiesMap.Add(Security.Properties.CanShort, ReadCanShort);
                m_propertiesMap.Add(Security.Properties.HedgePriority, ReadHedgePriority);
                m_propertiesMap.Add(Security.Properties.HedgePriceType, ReadHedgePriceType);
                // The smart-move raw members are ReadHedgeSmartMoveFlag, ReadHedgeSmartMoveCount
                // for the amount key, and ReadHedgeSmartMoveValue for the time key.
                m_propertiesMap.Add(Security.Properties.HedgeUseSmartMove, ReadHedgeSmartMoveFlag);
                m_propertiesMap.Add(Security.Properties.HedgeSmartMoveAmount, ReadHedgeSmartMoveCount);
                m_propertiesMap.Add(Security.Properties.HedgeSmartMoveTime, ReadHedgeSmartMoveValue);
                m_propertiesMap.Add(Security.Properties.ContractDelta, ReadContractDelta);
                m_propertiesMap.Add(Security.Properties.ContractGamma, ReadContractGamma);
                m_propertiesMap.Add(Security.Properties.ContractTheta, ReadContractTheta);
                m_propertiesMap.Add(Security.Properties.ContractVega, ReadContractVega);
                m_propertiesMap.Add(Security.Properties.ContractRho, ReadContractRho);
                m_propertiesMap.Add(Security.Properties.ContractVanna, ReadContractVanna);
                m_propertiesMap.Add(Security.Properties.ContractVomma, ReadContractVomma);
                m_propertiesMap.Add(Security.Properties.ContractCharm, ReadContractCharm);
                m_propertiesMap.Add(Security.Properties.ContractVeta, ReadContractVeta);
                m_propertiesMap.Add(Security.Properties.ContractColor, ReadContractColor);
                m_propertiesMap.Add(Security.Properties.ContractSpeed, ReadContractSpeed);
                m_propertiesMap.Add(Security.Properties.ContractUltima, ReadContractUltima);
                m_propertiesMap.Add(Security.Properties.ContractZomma, ReadContractZomma);
                m_propertiesMap.Add(Security.Properties.HedgeOrderDirection, ReadHedgeOrderDirection);
                m_propertiesMap.Add(Security.Properties.HedgeMinQuantity, ReadHedgeMinQuantity);
                m_propertiesMap.Add(Security.Properties.DeltaCorrectionAmount, ReadDeltaCorrectionAmount);
                // The tick-time keys read through Read*LastTickValue members of this instance.
                m_propertiesMap.Add(Security.Properties.BidLastTickTime, ReadBidLastTickValue);
                m_propertiesMap.Add(Security.Properties.AskLastTickTime, ReadAskLastTickValue);
                m_propertiesMap.Add(Security.Properties.LastLastTickTime, ReadLastLastTickValue);
                // CurrentTime reads through GetMinuteCode on ValueSelectors, the raw counterpart
                // of FormatTimeStamp.
                m_propertiesMap.Add(Security.Properties.CurrentTime, ValueSelectors.Instance.GetMinuteCode);
                m_propertiesMap.Add(Security.Properties.SampledRTVolatility, ReadSampledRTVolatility);
                m_propertiesMap.Add(Security.Properties.SampledRTVolatilityDifference, ReadSampledRTVolatilityDifference);
                m_propertiesMap.Add(Security.Properties.HistoricalDataSymbol, ValueSelectors.Instance.GetDefaultValue34);
                m_propertiesMap.Add(Security.Properties.ExpectedDividends, ReadExpectedDividends);
                m_propertiesMap.Add(Security.Properties.RealizedDividends, ReadRealizedDividends);
                // The two dividend date keys use GetMinDateValue01 and GetMinDateValue02, a
                // separate family from the GetDefaultValue members around them.
                m_propertiesMap.Add(Security.Properties.NextDividendDate, ValueSelectors.Instance.GetMinDateValue01);
                m_propertiesMap.Add(Security.Properties.LastRealizedDividendsDate, ValueSelectors.Instance.GetMinDateValue02);
                m_propertiesMap.Add(Security.Properties.DividendYield, ValueSelectors.Instance.GetDefaultValue35);
                m_propertiesMap.Add(Security.Properties.PendingDeltaPercent, ReadPendingDeltaPercent);
                m_propertiesMap.Add(Security.Properties.DaysToNextDividendDate, ValueSelectors.Instance.GetDefaultValue36);
                m_propertiesMap.Add(Security.Properties.RealTimeEnabled, ReadRealTimeEnabled);
                m_propertiesMap.Add(Security.Properties.NextDividendAmount, ValueSelectors.Instance.GetDefaultValue37);
                m_propertiesMap.Add(Security.Properties.NumForwards, ValueSelectors.Instance.GetDefaultValue38);
                m_propertiesMap.Add(Security.Properties.ForeignRiskFreeRate, ReadForeignRiskFreeRate);
                m_propertiesMap.Add(Security.Properties.TheoreticalForwardValue, ValueSelectors.Instance.GetDefaultValue39);
                m_propertiesMap.Add(Security.Properties.Barrier, ValueSelectors.Instance.GetDefaultValue40);
                m_propertiesMap.Add(Security.Properties.BarrierType, ValueSelectors.Instance.GetDefaultValue41);
                m_propertiesMap.Add(Security.Properties.ExoticPayout, ReadExoticPayout);
                m_propertiesMap.Add(Security.Properties.LowerBarrier, ValueSelectors.Instance.GetDefaultValue42);
                m_propertiesMap.Add(Security.Properties.UpperBarrier, ValueSelectors.Instance.GetDefaultValue43);
                m_propertiesMap.Add(Security.Properties.LowerBarrierType, ValueSelectors.Instance.GetDefaultValue44);
                m_propertiesMap.Add(Security.Properties.UpperBarrierType, ValueSelectors.Instance.GetDefaultValue45);
                m_propertiesMap.Add(Security.Properties.KIKOStatus, ValueSelectors.Instance.GetDefaultValue46);
                // From Commitment_AssetCurrency up to ContractVega_AssetCurrency, the raw members
                // end in AssetCurrency, except for four ValueSelectors entries. After that, the
                // names switch to Get*Currency or plain Get* forms.
                m_propertiesMap.Add(Security.Properties.Commitment_AssetCurrency, ReadCommitmentAssetCurrency);
                m_propertiesMap.Add(Security.Properties.TotalAmount_AssetCurrency, ReadTotalAmountAssetCurrency);
                m_propertiesMap.Add(Security.Properties.UnRealized_AssetCurrency, ReadUnRealizedAssetCurrency);
                m_propertiesMap.Add(Security.Properties.TotalHedge_AssetCurrency, ReadTotalCorrectionAssetCurrency);
                m_propertiesMap.Add(Security.Properties.Realized_AssetCurrency, ReadRealizedAssetCurrency);
                m_propertiesMap.Add(Security.Properties.PositionDelta_AssetCurrency, ReadPositionDeltaAssetCurrency);
                m_propertiesMap.Add(Security.Properties.PositionGamma_AssetCurrency, ReadPositionGammaAssetCurrency);
                m_propertiesMap.Add(Security.Properties.PositionTheta_AssetCurrency, ReadPositionThetaAssetCurrency);
                m_propertiesMap.Add(Security.Properties.PositionVega_AssetCurrency, ReadPositionVegaAssetCurrency);
                m_propertiesMap.Add(Security.Properties.PositionRho_AssetCurrency, ReadPositionRhoAssetCurrency);
                m_propertiesMap.Add(Security.Properties.PaperTradingRealized_AssetCurrency, ReadPaperTradingRealizedAssetCurrency);
                m_propertiesMap.Add(Security.Properties.RealMarketRealized_AssetCurrency, ReadRealMarketRealizedAssetCurrency);
                m_propertiesMap.Add(Security.Properties.DebitCredit_AssetCurrency, ReadDebitCreditAssetCurrency);
                m_propertiesMap.Add(Security.Properties.ResidualValue_AssetCurrency, ReadResidualValueAssetCurrency);
                // These four suffixed keys read through GetDefaultValue47, GetDefaultValue48,
                // DefaultNumber and ZeroNumber on ValueSelectors. DefaultNumber and ZeroNumber sit
                // outside the numbered family.
                m_propertiesMap.Add(Security.Properties.AverageAmount_AssetCurrency, ValueSelectors.Instance.GetDefaultValue47);
                m_propertiesMap.Add(Security.Properties.ContractTimeValue_AssetCurrency, ValueSelectors.Instance.GetDefaultValue48);
                m_propertiesMap.Add(Security.Properties.ContractExerciseValue_AssetCurrency, ValueSelectors.Instance.DefaultNumber);
                m_propertiesMap.Add(Security.Properties.PositionExerciseValue_AssetCurrency, ValueSelectors.Instance.ZeroNumber);
                m_propertiesMap.Add(Security.Properties.MarkToMarket_AssetCurrency, ReadMarkToMarketAssetCurrency);
                m_propertiesMap.Add(Security.Properties.RealizedDelta_AssetCurrency, ReadRealizedDeltaAssetCurrency);
                m_propertiesMap.Add(Security.Properties.RealizedTheta_AssetCurrency, ReadRealizedThetaAssetCurrency);
                m_propertiesMap.Add(Security.Properties.RealizedVega_AssetCurrency, ReadRealizedVegaAssetCurrency);
                m_propertiesMap.Add(Security.Properties.RealizedRho_AssetCurrency, ReadRealizedRhoAssetCurrency);
                m_propertiesMap.Add(Security.Properties.UnRealizedDelta_AssetCurrency, ReadUnRealizedDeltaAssetCurrency);
                m_propertiesMap.Add(Security.Properties.UnRealizedTheta_AssetCurrency, ReadUnRealizedThetaAssetCurrency);
                m_propertiesMap.Add(Security.Properties.UnRealizedVega_AssetCurrency, ReadUnRealizedVegaAssetCurrency);
                m_propertiesMap.Add(Security.Properties.UnRealizedRho_AssetCurrency, ReadUnRealizedRhoAssetCurrency);
                m_propertiesMap.Add(Security.Properties.UnRealizedGamma_AssetCurrency, ReadUnRealizedGammaAssetCurrency);
                m_propertiesMap.Add(Security.Properties.ContractDelta_AssetCurrency, ReadContractDeltaAssetCurrency);
                m_propertiesMap.Add(Security.Properties.ContractGamma_AssetCurrency, ReadContractGammaAssetCurrency);
                m_propertiesMap.Add(Security.Properties.ContractTheta_AssetCurrency, ReadContractThetaAssetCurrency);
                m_propertiesMap.Add(Security.Properties.ContractVega_AssetCurrency, ReadContractVegaAssetCurrency);
                // ContractRho_AssetCurrency is the first raw entry named Get*Currency, while the
                // unsuffixed ContractRho reads through ReadContractRho, so the naming pattern
                // changes partway through the contract keys.
                m_propertiesMap.Add(Security.Properties.ContractRho_AssetCurrency, GetContractRhoCurrency);
                m_propertiesMap.Add(Security.Properties.DeltaCorrectionAmount_AssetCurrency, GetDeltaCorrectionCurrency);
                m_propertiesMap.Add(Security.Properties.PositionTimeValue_AssetCurrency, GetPositionTimeValueCurrency);
                m_propertiesMap.Add(Security.Properties.PositionVanna_AssetCurrency, GetPositionVannaCurrency);
                m_propertiesMap.Add(Security.Properties.PositionVomma_AssetCurrency, GetPositionVommaCurrency);
                m_propertiesMap.Add(Security.Properties.PositionCharm_AssetCurrency, GetPositionCharmCurrency);
                m_propertiesMap.Add(Security.Properties.PositionVeta_AssetCurrency, GetPositionVetaCurrency);
                m_propertiesMap.Add(Security.Properties.PositionColor_AssetCurrency, GetPositionColorCurrency);
                m_propertiesMap.Add(Security.Properties.PositionSpeed_AssetCurrency, GetPositionSpeedCurrency);
                m_propertiesMap.Add(Security.Properties.PositionUltima_AssetCurrency, GetPositionUltimaCurrency);
                m_propertiesMap.Add(Security.Properties.PositionZomma_AssetCurrency, GetPositionZommaCurrency);
                m_propertiesMap.Add(Security.Properties.ContractVanna_AssetCurrency, GetContractVannaCurrency);
                m_propertiesMap.Add(Security.Properties.ContractVomma_AssetCurrency, GetContractVommaCurrency);
                m_propertiesMap.Add(Security.Properties.ContractCharm_AssetCurrency, GetContractCharmCurrency);
                m_propertiesMap.Add(Security.Properties.ContractVeta_AssetCurrency, GetContractVetaCurrency);
                m_propertiesMap.Add(Security.Properties.ContractColor_AssetCurrency, GetContractColorCurrency);
                m_propertiesMap.Add(Security.Properties.ContractSpeed_AssetCurrency, GetContractSpeedCurrency);
                m_propertiesMap.Add(Security.Properties.ContractUltima_AssetCurrency, GetContractUltimaCurrency);
                m_propertiesMap.Add(Security.Properties.ContractZomma_AssetCurrency, GetContractZommaCurrency);
                // The suffixed dividend and payout keys read through GetExpectedDividends,
                // GetRealizedDividends and GetExoticPayout, names with no currency marker. The
                // unsuffixed keys read through the matching Read* members, and
                // RealizedGamma_AssetCurrency likewise uses the plain GetRealizedGamma.
                m_propertiesMap.Add(Security.Properties.ExpectedDividends_AssetCurrency, GetExpectedDividends);
                m_propertiesMap.Add(Security.Properties.RealizedDividends_AssetCurrency, GetRealizedDividends);
                m_propertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, GetExoticPayout);
                m_propertiesMap.Add(Security.Properties.RealizedGamma_AssetCurrency, GetRealizedGamma);
                m_propertiesMap.Add(Security.Properties.NotionalDelta_AssetCurrency, GetNotionalDeltaCurrency);
                // The plain NotionalDelta key reads through GetNotionalDelta2, and the suffixed
                // one through GetNotionalDeltaCurrency.
                m_propertiesMap.Add(Security.Properties.NotionalDelta, GetNotionalDelta2);
                m_propertiesMap.Add(Security.Properties.GammaUnderlyingRatio, GetGammaUnderlyingRatio);
                m_propertiesMap.Add(Security.Properties.Coupon, GetCoupon);
                // The suffixed bond-rateo keys use Get*Currency members, and the plain keys use
                // GetAccruedBondRateo and GetUnRealizedBondRateo.
                m_propertiesMap.Add(Security.Properties.AccruedBondRateo_AssetCurrency, GetAccruedBondRateoCurrency);
                m_propertiesMap.Add(Security.Properties.UnRealizedBondRateo_AssetCurrency, GetUnRealizedBondRateoCurrency);
                m_propertiesMap.Add(Security.Properties.AccruedBondRateo, GetAccruedBondRateo);
                m_propertiesMap.Add(Security.Properties.UnRealizedBondRateo, GetUnRealizedBondRateo);
                m_propertiesMap.Add(Security.Properties.PremiumConvention, GetOptionPremiumConvention);
                m_propertiesMap.Add(Security.Properties.DeltaConvention, GetOptionDeltaConvention);
                m_propertiesMap.Add(Security.Properties.BidAskVolume, GetBidAskVolume);
                // LastVolumeDirection reads through DefaultText on ValueSelectors, matching the
                // ValueSelectors-backed text entry for the same key.
                m_propertiesMap.Add(Security.Properties.LastVolumeDirection, ValueSelectors.Instance.DefaultText);
                // The daily price change keys read through members of this instance, although
                // their text comes from ValueSelectors.
                m_propertiesMap.Add(Security.Properties.DailyPriceChange, GetDailyPriceChange);
                m_propertiesMap.Add(Security.Properties.DailyPriceChangePercent, GetDailyPriceChangePercent);
                m_propertiesMap.Add(Security.Properties.AnnualizedPremiumPercent, GetAnnualizedPremiumPercent);
                // IntrinsicValue reads through GetIntrinsicValue on this instance, while its
                // contract and position variants use their own Get* members.
                m_propertiesMap.Add(Security.Properties.IntrinsicValue, GetIntrinsicValue);
                m_propertiesMap.Add(Security.Properties.ContractIntrinsicValue_AssetCurrency, GetContractIntrinsicValueCurrency);
                m_propertiesMap.Add(Security.Properties.PositionIntrinsicValue_AssetCurrency, GetPositionIntrinsicValueCurrency);
                m_propertiesMap.Add(Security.Properties.ContractIntrinsicValue, GetContractIntrinsicValue);
                m_propertiesMap.Add(Security.Properties.PositionIntrinsicValue, GetPositionIntrinsicValue);
                m_propertiesMap.Add(Security.Properties.OpenInterest, GetOpenInterest);
                m_propertiesMap.Add(Security.Properties.DailyPL, GetDailyPL);
                m_propertiesMap.Add(Security.Properties.WindowStartDate, GetWindowStartDate);
                m_propertiesMap.Add(Security.Properties.WindowEndDate, GetWindowEndDate);
                // NotionalMode closes the raw list, so both maps now hold the same 260 keys. The
                // method returns nothing, and a call that found the text map already filled leaves
                // no sign that it added nothing.
                m_propertiesMap.Add(Security.Properties.NotionalMode, GetNotionalMode);

            }
        }
    }
}
