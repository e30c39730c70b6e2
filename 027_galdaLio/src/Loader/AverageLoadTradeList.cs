/*
 * Keeps a list of trades that, besides the base list's running averages, tracks a
 * quantity-weighted average of the underlying mark across its paper trades. ReCalculate runs the
 * base recalculation and then refreshes that average, which AverageLoadPricePosition returns. The
 * protected ReCalculate and GetRealized overrides take a trade list and a trade selection, apply
 * the same filter on completion reason, and fold the kept trades one at a time into running
 * totals. Pending trades are handed out only for one call and one put instrument type, and Save
 * and LoadBinary agree on a leading marker integer.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using System.IO;

using DataFeed;
using galdaLio.Options.FX;

namespace Loader
{
    internal sealed partial class AverageLoadTradeList : galdaLio.Trades.TradeList
    {
        #region Private fields

        /// <summary>
        /// Set only by ReCalculate or copied by the constructor, so it can lag behind trades added
        /// since the last ReCalculate.
        /// </summary>
        private double averageLoadPrice;

        private bool disposed;

        #endregion

        #region Public properties

        /// <summary>
        /// Returns the cached field without recomputing it, so callers see 0 until ReCalculate runs
        /// or a copy source supplies a value.
        /// </summary>
        public override double AverageLoadPricePosition => averageLoadPrice;

        #endregion

        #region Constructors

        internal AverageLoadTradeList(galdaLio.Security security) : base(security)
        {

        }

        internal AverageLoadTradeList(galdaLio.Security security, galdaLio.Trades.TradeList tradeList) : base(security, tradeList)
        {
            // The value is carried over only when the source list is of this same type; any other
            // TradeList leaves averageLoadPrice at 0 until the next ReCalculate.
            AverageLoadTradeList l = tradeList as AverageLoadTradeList;
            if (l != null)
            {
                averageLoadPrice = l.averageLoadPrice;
            }
        }

        #endregion

        #region Destructor

        protected override void Dispose(bool disposing)
        {
            // The flag is set before the base disposal runs.
            disposed = true;

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Walks the base trade list and keeps a running average of each paper trade's underlying
        /// mark, weighted by trade quantity; returns 0 when there is no list or no qualifying
        /// trade.
        /// </summary>
        private double CalculateAverageLoadPrice()
        {
            double q = 0,
                c = 0,
                l = 0;

            if (base.Trades2 == null)
            {
                return 0;
            }

            foreach (galdaLio.Trades.Trade o in base.Trades2)
            {
                // Only PaperTrade2 entries contribute; any other trade kind is passed over and
                // does not add to the accumulated quantity.
                PaperTrade2 e = o as PaperTrade2;
                if (e == null)
                {
                    continue;
                }

                q = e.GetQuantity();
                // A trade whose quantity is within double.Epsilon of zero carries no weight and is
                // skipped.
                if (Math.Abs(q) < double.Epsilon) continue;
                // WeightedAverage gets the average so far, the quantity accumulated before this
                // trade, this trade's mark and its quantity. c is increased only afterwards, so
                // the first trade is combined with a prior quantity of 0.
                l = galdaLio.Trades.TradeList.WeightedAverage(l, c, e.GetUnderlyingMark(), q);

                c = c + q;
            }

            return l;
        }

        #region Instance methods

        public override void ReCalculate()
        {
            base.ReCalculate();
            // Runs after the base recalculation, so the average load price is refreshed on every
            // call to this method.
            averageLoadPrice = CalculateAverageLoadPrice();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void ReCalculate(List<galdaLio.Trades.Trade> trades, ref double quantity, ref double averagePrice, ref double meanUnderlying, ref double meanDelta, ref double meanGamma, ref double meanTheta, ref double meanVega, ref double meanRho, ref double meanImpliedVolatility, ref double meanRiskFreeRate, ref DateTime meanFilledDateTime, ref double meanExchangeRate, galdaLio.Trades.TradeSelection volClass)
        {
            // Delegates to the static routine, which works only on the arguments and never on
            // instance state.
            ReCalculateAverages(trades, ref quantity, ref averagePrice, ref meanUnderlying, ref meanDelta, ref meanGamma, ref meanTheta, ref meanVega, ref meanRho, ref meanImpliedVolatility, ref meanRiskFreeRate, ref meanFilledDateTime, ref meanExchangeRate, volClass);
        }

        /// <summary>
        /// Folds each selected trade into running quantity-weighted averages of price, underlying,
        /// greeks, rate, fill time and exchange rate, and writes the results to the ref outputs
        /// only at the end. Along the way each trade is stamped with the running values as they
        /// stood just before it was added.
        /// </summary>
        private static void ReCalculateAverages(List<galdaLio.Trades.Trade> trades, ref double quantity, ref double averagePrice, ref double meanUnderlying, ref double meanDelta, ref double meanGamma, ref double meanTheta, ref double meanVega, ref double meanRho, ref double meanImpliedVolatility, ref double meanRiskFreeRate, ref DateTime meanFilledDateTime, ref double meanExchangeRate, galdaLio.Trades.TradeSelection volClass)
        {
            #region Initial values

            double AveragePrice = 0,
                MeanUnderlying = 0,
                MeanDelta = 0,
                MeanGamma = 0,
                MeanTheta = 0;

            double MeanVega = 0,
                MeanRho = 0,
                MeanImpliedVolatility = 0,
                MeanRiskFreeRate = 0,
                MeanExchangeRate = 1;

            DateTime MeanFilledDateTime = DateTime.MinValue;

            double Quantity = 0;

            // Outputs are reset first, with exchange rate 1 and the minimum date, so a null list
            // returns these neutral values.
            quantity = 0;

            averagePrice = 0;
            meanDelta = 0;
            meanGamma = 0;
            meanTheta = 0;
            meanVega = 0;
            meanRho = 0;
            meanImpliedVolatility = 0;
            meanRiskFreeRate = 0;

            meanFilledDateTime = DateTime.MinValue;
            meanExchangeRate = 1;

            #endregion

            if (trades == null) return;

            foreach (galdaLio.Trades.Trade o in trades)
            {
                if (o == null) continue;

                // PAPER_TRADING drops trades completed as REAL_MARKET and REAL_MARKET keeps only
                // them; any other selection keeps every trade.
                if (volClass == galdaLio.Trades.TradeSelection.PAPER_TRADING)
                {
                    // A trade skipped here never gets its Prev values updated and is left out of
                    // every average.
                    if (o.CompletionReason == galdaLio.Trades.OrderCompletionReason.REAL_MARKET) continue;
                }
                else if (volClass == galdaLio.Trades.TradeSelection.REAL_MARKET)
                {
                    if (o.CompletionReason != galdaLio.Trades.OrderCompletionReason.REAL_MARKET) continue;
                }

                double TradeQuantity = o.GetQuantity();
                // Zero-quantity trades are skipped before any Prev stamping, so they keep whatever
                // Prev values they had.
                if (Math.Abs(TradeQuantity) < double.Epsilon) continue;

                // Events stay off while the Prev properties are written and are switched back on
                // at the end of the loop body.
                o.EventsEnabled = false;

                // Records the state before this trade. With quantities 2 then 3, the first trade
                // gets PrevQuantity 0 and the second gets 2.
                o.PrevQuantity = Quantity;
                o.PrevMeanUnderlying = MeanUnderlying;

                o.PrevAveragePrice = AveragePrice;
                o.PrevMeanDelta = MeanDelta;
                o.PrevMeanGamma = MeanGamma;
                o.PrevMeanTheta = MeanTheta;
                o.PrevMeanVega = MeanVega;
                o.PrevMeanRho = MeanRho;

                o.PrevMeanImpliedVolatility = MeanImpliedVolatility;
                o.PrevMeanRiskFreeRate = MeanRiskFreeRate;
                o.PrevMeanFilledDateTime = MeanFilledDateTime;
                o.PrevMeanExchangeRate = MeanExchangeRate;

                double UnderlyingNetPrice = 0;
                // Defaults used when the trade has no OptionGreeks: delta 1, underlying price 0
                // and every other greek 0.
                double TradeDelta = 1;

                double TradeGamma = 0;
                double TradeTheta = 0;
                double TradeVega = 0;
                double TradeRho = 0;
                double TradeImpliedVolatility = 0;
                double TradeRiskFreeRate = 0;

                if (o.OptionGreeks != null)
                {
                    UnderlyingNetPrice = o.UnderlyingNetPrice;

                    TradeDelta = o.OptionGreeks.Delta;
                    TradeGamma = galdaLio.GreeksComposition.GetGamma<beeTheoreticals.TheoreticalQuotation>(o.OptionGreeks, 'ǜ', 389);
                    TradeTheta = o.OptionGreeks.Theta;
                    TradeVega = galdaLio.Hedging.AutoHedgeNormalLogDelta.ComputeQuotationValue<beeTheoreticals.TheoreticalQuotation>(o.OptionGreeks, 'ȩ', 'ɪ');
                    TradeRho = galdaLio.Options.WarrantPut.CalculateRho<beeTheoreticals.TheoreticalQuotation>(o.OptionGreeks, 24, 10);

                    TradeImpliedVolatility = FXOptionPutWindowBarrierUpIn.GetImpliedVolatility<beeTheoreticals.TheoreticalQuotation>(o.OptionGreeks, 'ɐ', 533);
                    TradeRiskFreeRate = galdaLio.WhatIf.WhatIfPlanConditions.GetRiskFreeRate<beeTheoreticals.TheoreticalQuotation>(o.OptionGreeks, 715, 751);
                }

                double NewAveragePrice = 0;

                double NewMeanUnderlying = 0;

                double NewMeanDelta = 0;

                double NewMeanGamma = 0;

                double NewMeanTheta = 0;

                double NewMeanVega = 0;

                double NewMeanRho = 0;

                double NewMeanImpliedVolatility = 0;

                double NewMeanRiskFreeRate = 0;

                double NewMeanExchangeRate = 1;

                DateTime NewMeanFilledDateTime = DateTime.MinValue;

                // Receives the running values together with this trade's values and returns the
                // combined averages through the New variables. Quantity here is still the total
                // before this trade.
                galdaLio.Trades.TradeList.CalculateAverages(
                    Quantity,
                    AveragePrice,
                    MeanUnderlying,
                    MeanDelta,
                    MeanGamma,
                    MeanTheta,
                    MeanVega,
                    MeanRho,
                    MeanImpliedVolatility,
                    MeanRiskFreeRate,
                    MeanFilledDateTime,
                    MeanExchangeRate,
                    TradeQuantity,
                    o.GetFilledPrice(),
                    UnderlyingNetPrice,
                    TradeDelta,
                    TradeGamma,
                    TradeTheta,
                    TradeVega,
                    TradeRho,
                    TradeImpliedVolatility,
                    TradeRiskFreeRate,
                    o.FilledDateTime,
                    o.FilledExchangeRate,
                    ref NewAveragePrice,
                    ref NewMeanUnderlying,
                    ref NewMeanDelta,
                    ref NewMeanGamma,
                    ref NewMeanTheta,
                    ref NewMeanVega,
                    ref NewMeanRho,
                    ref NewMeanImpliedVolatility,
                    ref NewMeanRiskFreeRate,
                    ref NewMeanFilledDateTime,
                    ref NewMeanExchangeRate);

                AveragePrice = NewAveragePrice;
                MeanUnderlying = NewMeanUnderlying;
                MeanDelta = NewMeanDelta;
                MeanGamma = NewMeanGamma;
                MeanTheta = NewMeanTheta;

                MeanVega = NewMeanVega;
                MeanRho = NewMeanRho;
                MeanImpliedVolatility = NewMeanImpliedVolatility;
                MeanRiskFreeRate = NewMeanRiskFreeRate;
                MeanFilledDateTime = NewMeanFilledDateTime;

                MeanExchangeRate = NewMeanExchangeRate;
                // Quantity is added after the averaging call, so it reaches the total only for
                // later trades. With 2 and 3 the final quantity is 5.
                Quantity += TradeQuantity;

                o.EventsEnabled = true;
            }

            averagePrice = AveragePrice;
            meanUnderlying = MeanUnderlying;
            meanDelta = MeanDelta;
            meanGamma = MeanGamma;
            meanTheta = MeanTheta;
            meanVega = MeanVega;
            meanRho = MeanRho;
            meanImpliedVolatility = MeanImpliedVolatility;
            meanRiskFreeRate = MeanRiskFreeRate;
            meanFilledDateTime = MeanFilledDateTime;
            meanExchangeRate = MeanExchangeRate;
            quantity = Quantity;
        }

        /// <summary>
        /// Totals realized profit parts over the selected trades, both in trade currency and
        /// converted with each trade's own fill exchange rate.
        /// </summary>
        protected override void GetRealized(System.Collections.Generic.List<galdaLio.Trades.Trade> trades, galdaLio.Trades.TradeSelection volClass, ref double combosSum, ref double callsSum, ref double putsSum, ref double incomeCallsSum, ref double incomePutsSum, ref double positionFixedSum, ref double totalSum,
            ref double realizedSum, ref double callsExchangedSum, ref double putsExchangedSum, ref double incomeCallsExchangedSum, ref double incomePutsExchangedSum, ref double positionFixedExchangedSum, ref double totalExchangedSum)
        {
            #region Initial values

            double CombosRealized = 0,
                CallsRealized = 0,
                PutsRealized = 0,
                PosFixed = 0,
                IncomeCallsRealized = 0,
                IncomePutsRealized = 0,
                TotalRealized = 0;

            #endregion

            combosSum = 0;
            callsSum = 0;
            putsSum = 0;
            incomeCallsSum = 0;
            incomePutsSum = 0;
            positionFixedSum = 0;
            totalSum = 0;
            realizedSum = 0;
            callsExchangedSum = 0;
            putsExchangedSum = 0;
            incomeCallsExchangedSum = 0;
            incomePutsExchangedSum = 0;
            // totalExchangedSum is reset here along with the other outputs.
            positionFixedExchangedSum = 0;
            totalExchangedSum = 0;

            if (trades == null) return;

            // Holding the list's lock for the whole enumeration keeps other code that locks the
            // same list from changing it mid-sum.
            lock (trades)
            {
                // Trades are taken in fill-time order; OrderBy builds a sorted sequence and leaves
                // the list itself unchanged.
                foreach (galdaLio.Trades.Trade o in trades.OrderBy(trade => trade.FilledDateTime))
                {
                    if (o == null) continue;

                    if (volClass == galdaLio.Trades.TradeSelection.PAPER_TRADING)
                    {
                        if (o.CompletionReason == galdaLio.Trades.OrderCompletionReason.REAL_MARKET) continue;
                    }
                    else if (volClass == galdaLio.Trades.TradeSelection.REAL_MARKET)
                    {
                        if (o.CompletionReason != galdaLio.Trades.OrderCompletionReason.REAL_MARKET) continue;
                    }

                    // Parts are zeroed before each call because GetRealizedParts takes them by
                    // ref, and values left over from the previous trade must not leak into this
                    // one.
                    CombosRealized = 0;
                    CallsRealized = 0;
                    PutsRealized = 0;

                    IncomeCallsRealized = 0;
                    IncomePutsRealized = 0;

                    PosFixed = 0;

                    TotalRealized = 0;

                    o.GetRealizedParts(
                        ref CombosRealized,
                        ref CallsRealized,
                        ref PutsRealized,

                        ref IncomeCallsRealized,
                        ref IncomePutsRealized,

                        ref PosFixed,
                        ref TotalRealized);

                    combosSum += CombosRealized;
                    callsSum += CallsRealized;
                    putsSum += PutsRealized;
                    incomeCallsSum += IncomeCallsRealized;
                    incomePutsSum += IncomePutsRealized;
                    positionFixedSum += PosFixed;
                    totalSum += TotalRealized;

                    // realizedSum comes from GetRealized, a separate call from the parts summed
                    // above.
                    realizedSum += o.GetRealized();

                    // Each part is converted at the rate of its own trade. A calls part of 100 at
                    // rate 1.2 adds 120 here, while callsSum gains 100.
                    callsExchangedSum += CallsRealized * o.FilledExchangeRate;
                    putsExchangedSum += PutsRealized * o.FilledExchangeRate;
                    incomeCallsExchangedSum += IncomeCallsRealized * o.FilledExchangeRate;
                    incomePutsExchangedSum += IncomePutsRealized * o.FilledExchangeRate;
                    positionFixedExchangedSum += PosFixed * o.FilledExchangeRate;
                    totalExchangedSum += TotalRealized * o.FilledExchangeRate;
                }
            }
        }

        /// <summary>
        /// Adds the incomplete trades of this list to trades, and does so only when the instrument
        /// is a Fendetix Black-Scholes call or put. With applyProfitLossPrice set, each pending
        /// trade first gets a limit type and request price taken from the instrument's profit/loss
        /// price type.
        /// </summary>
        public override void GetAllPendingTrades(ref List<galdaLio.Trades.Trade> trades, bool clear = false, bool applyProfitLossPrice = false)
        {
            if (trades == null) return;

            galdaLio.FXOptionFendetixBlackScholesCall fendetixCall = Instrument as galdaLio.FXOptionFendetixBlackScholesCall;
            FXOptionFendetixBlackScholesPut fendetixPut = Instrument as FXOptionFendetixBlackScholesPut;

            if (fendetixCall == null && fendetixPut == null) return;

            // Works on a new list that holds the base list's trades, so the loop below does not
            // iterate Trades2 itself.
            List<galdaLio.Trades.Trade> pendingTrades = new List<galdaLio.Trades.Trade>();
            if (base.Trades2 != null)
            {
                pendingTrades.AddRange(base.Trades2);
            }

            // Clearing happens after the instrument check, so a non-Fendetix instrument leaves the
            // caller's list as it was.
            if (clear)
            {
                trades.Clear();
            }

            bool setLimitPrice = false;
            TradeLimitPrice limitPrice = TradeLimitPrice.NONE;
            double requestPrice = 0;

            // Limit settings are applied only when asked for and a strategy is attached; otherwise
            // pending trades are added unchanged.
            if (applyProfitLossPrice && Strategy != null && Instrument != null)
            {
                setLimitPrice = true;

                switch (Instrument.ProfitLossPriceType)
                {
                    case ProfitLossPrice.BID:
                        limitPrice = TradeLimitPrice.USER_DEFINED_PRICE;
                        // When fendetixCall is null the earlier check guarantees fendetixPut is
                        // set, so the put's quote is used.
                        requestPrice = fendetixCall != null ? fendetixCall.NonUSDBid : fendetixPut.NonUSDBid;
                        break;
                    case ProfitLossPrice.ASK:
                        limitPrice = TradeLimitPrice.USER_DEFINED_PRICE;
                        requestPrice = fendetixCall != null ? fendetixCall.NonUSDAsk : fendetixPut.NonUSDAsk;
                        break;
                    case ProfitLossPrice.LAST:
                        limitPrice = TradeLimitPrice.USER_DEFINED_PRICE;
                        requestPrice = fendetixCall != null ? fendetixCall.NonUSDLast : fendetixPut.NonUSDLast;
                        break;
                    case ProfitLossPrice.MEDIAN:
                        // MEDIAN and the cases below change only the limit type; requestPrice
                        // keeps its initial 0.
                        limitPrice = TradeLimitPrice.SPLIT;
                        break;
                    case ProfitLossPrice.THEORETICAL:
                        limitPrice = TradeLimitPrice.USER_DEFINED_PRICE;
                        break;
                    case ProfitLossPrice.MARKET:
                        limitPrice = TradeLimitPrice.MARKET;
                        break;
                    case ProfitLossPrice.NONE:
                        limitPrice = TradeLimitPrice.NONE;
                        break;
                }
            }

            foreach (galdaLio.Trades.Trade trade in pendingTrades)
            {
                if (trade == null) continue;
                // Completed trades are never returned, whatever the clear and applyProfitLossPrice
                // settings.
                if (trade.IsComplete()) continue;

                if (setLimitPrice)
                {
                    trade.LimitPrice = limitPrice;
                    // Events are switched off only around SetRequestPrice; the LimitPrice
                    // assignment above runs with events on.
                    trade.EventsEnabled = false;
                    trade.SetRequestPrice(requestPrice);
                    trade.EventsEnabled = true;
                }

                // Trades are appended after whatever the caller's list already held unless clear
                // was set.
                trades.Add(trade);
            }
        }

        #endregion

        #region Binary

        internal override void Save(BinaryWriter binaryWriter)
        {
            // The marker written here is the one LoadBinary checks before reading anything else.
            SaveBinaryWriter(binaryWriter, 622492692);
        }

        /// <summary>
        /// Rebuilds a list from a stream written by Save, returning null for a null stream or a
        /// marker that does not match. The resulting list has no security attached.
        /// </summary>
        internal static AverageLoadTradeList LoadBinary(MemoryStream memoryStream)
        {
            AverageLoadTradeList tradeList = null;

            if (memoryStream == null) return null;
            // Reading starts from the beginning of the stream whatever its current position.
            memoryStream.Seek(0, SeekOrigin.Begin);

            // Disposing the reader also closes memoryStream, so the caller cannot reuse the stream
            // after this call.
            using (BinaryReader reader = new BinaryReader(memoryStream))
            {
                // A stream that starts with any other integer is rejected before any trade data is
                // read.
                if (reader.ReadInt32() != 622492692) return null;

                // The next integer is read only to move past it; its value is not used.
                reader.ReadInt32();

                tradeList = new AverageLoadTradeList(null);
                // Trades are read into the new list, which was created with a null security.
                galdaLio.Trades.TradeList.ReadTradesFrom(reader, tradeList);

                return tradeList;
            }
        }
        #endregion
    }
}
