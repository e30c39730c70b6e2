/*
 * Keeps a position summary for one security on top of TradeList. It rebuilds running averages of
 * fill price, underlying, Greeks, rates, fill time and exchange rate over a trade list, and sums
 * realized profit parts in fill-time order. It also caches an average load price taken from paper
 * trades. ReCalculate() runs the base work first and then refreshes that cache, which
 * AverageLoadPricePosition exposes. GetAllPendingTrades collects incomplete trades and can stamp
 * them with a request price, and binary save and load share a fixed marker that LoadBinary checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using galdaLio;
using beeTheoreticals;

namespace Trading
{
    internal sealed class TradeSummary : TradeList
    {
        /// <summary>
        /// Reads the cached value set by ReCalculate() or copied by the constructor; nothing is
        /// computed on read.
        /// </summary>
        public override double AverageLoadPricePosition => averageLoadPrice.Ⴓ;
        /// <summary>
        /// Cache behind AverageLoadPricePosition; Dispose also sets its Ⴄ flag.
        /// </summary>
        private UnderlyingFuture.ValueState averageLoadPrice = new UnderlyingFuture.ValueState();

        internal TradeSummary(Security security) : base(security)
        {
        }

        /// <summary>
        /// The cached load price is copied only from another TradeSummary; any other TradeList
        /// source leaves it at its default until ReCalculate() runs.
        /// </summary>
        internal TradeSummary(Security security, TradeList tradeList) : base(security, tradeList)
        {
            if (tradeList is TradeSummary)
                averageLoadPrice.Ⴓ = (tradeList as TradeSummary).averageLoadPrice.Ⴓ;
        }

        protected override void Dispose(bool disposing)
        {
            // The flag is set at most once and before base disposal, whatever the value of
            // disposing.
            if (!averageLoadPrice.Ⴄ)
            {
                averageLoadPrice.Ⴄ = true;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Folds each paper trade in ajv through TradeList.Ⴍ, passing the running value, the
        /// quantity accumulated so far, the trade's position value and its quantity. Non-paper
        /// trades and trades whose quantity gives an Ⴗ result below double.Epsilon are skipped. A
        /// null ajv, or one with no qualifying trade, yields 0.
        /// </summary>
        private double CalculateAverageLoadPrice()
        {
            var average = 0.0;
            var totalQuantity = 0.0;
            if (ajv == null) return 0.0;
            foreach (var item in ajv)
            {
                if (!(item is PaperTrade)) continue;
                var quantity = (item as PaperTrade).GetQuantity();
                if (FXOptionEuropeanPutBarrierDownIn.Ⴗ(quantity, 110, 120) < double.Epsilon) continue;
                average = TradeList.Ⴍ(average, totalQuantity, (item as PaperTrade).GetPositionValue(), quantity);
                // The total grows only after the call, so Ⴍ sees the quantity of the earlier
                // trades and not the current one.
                totalQuantity += quantity;
            }
            return average;
        } 

        /// <summary>
        /// Passes straight to the static RecalculateAverages, so no instance field of this class is
        /// read or written here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)] 
        protected override void ReCalculate(List<Trade> trades, ref double quantity, ref double averagePrice, ref double meanUnderlying, ref double meanDelta, ref double meanGamma, ref double meanTheta, ref double meanVega, ref double meanRho, ref double meanImpliedVolatility, ref double meanRiskFreeRate, ref System.DateTime meanFilledDateTime, ref double meanExchangeRate, TradeSelection selection)
        {
            RecalculateAverages(trades, ref quantity, ref averagePrice, ref meanUnderlying, ref meanDelta, ref meanGamma, ref meanTheta, ref meanVega, ref meanRho, ref meanImpliedVolatility, ref meanRiskFreeRate, ref meanFilledDateTime, ref meanExchangeRate, selection);
        }

        /// <summary>
        /// Walks trades in list order without sorting, unlike GetRealized. It skips nulls, trades
        /// excluded by selection and trades that fail the Ⴗ quantity test. For each kept trade it
        /// writes the running state from before that trade into the trade's Prev* properties. It
        /// then merges the trade into that state through CalculateAverages and adds the trade's
        /// quantity to the running total.
        /// </summary>
        private static void RecalculateAverages(List<Trade> trades, ref double quantity, ref double averagePrice, ref double meanUnderlying, ref double meanDelta, ref double meanGamma, ref double meanTheta, ref double meanVega, ref double meanRho, ref double meanImpliedVolatility, ref double meanRiskFreeRate, ref System.DateTime meanFilledDateTime, ref double meanExchangeRate, TradeSelection selection)
        {
            var currentAveragePrice = 0d;
            var currentUnderlying = 0d;
            var currentDelta = 0d;
            var currentGamma = 0d;
            var currentTheta = 0d;
            var currentVega = 0d;
            var currentRho = 0d;
            var currentImpliedVolatility = 0d;
            var currentRiskFreeRate = 0d;
            // The running exchange rate starts at 1, not 0, matching the output reset and each
            // trade's new value.
            var currentExchangeRate = 1d;
            System.DateTime currentFilledDateTime = System.DateTime.MinValue;
            var currentQuantity = 0d;
            // These resets happen before the null check, so a null list returns zero quantity and
            // price, DateTime.MinValue and an exchange rate of 1.
            quantity = 0d;
            averagePrice = 0d;
            meanDelta = 0d;
            meanGamma = 0d;
            meanTheta = 0d;
            meanVega = 0d;
            meanRho = 0d;
            meanImpliedVolatility = 0d;
            meanRiskFreeRate = 0d;
            meanFilledDateTime = System.DateTime.MinValue;
            meanExchangeRate = 1.0;
            if (trades == null) return;
            using (var iterator = trades.GetEnumerator())
                while (iterator.MoveNext())
                {
                    var trade = iterator.Current;
                    if (trade == null) continue;
                    // With PAPER_TRADING, real-market completions are dropped. With REAL_MARKET,
                    // only they are kept. Any other selection keeps every trade.
                    if (selection == TradeSelection.PAPER_TRADING)
                    {
                        if (trade.CompletionReason == OrderCompletionReason.REAL_MARKET)
                            continue;
                    }
                    else if (selection == TradeSelection.REAL_MARKET)
                    {
                        if (trade.CompletionReason != OrderCompletionReason.REAL_MARKET)
                            continue;
                    }

                    double tradeQuantity = trade.GetQuantity();
                    // A trade that fails this test is skipped before any Prev* property is
                    // written, so it keeps whatever snapshot it held before.
                    if (FXOptionEuropeanPutBarrierDownIn.Ⴗ(tradeQuantity, 617, 639) < double.Epsilon) continue;

                    // Events stay off while the Prev* snapshot is written and the averages are
                    // updated, and are turned back on at the end of the iteration.
                    trade.EventsEnabled = false;
                    // Each trade stores the totals of all earlier kept trades. The first kept
                    // trade receives zeros, DateTime.MinValue and a rate of 1.
                    trade.PrevQuantity = currentQuantity;
                    trade.PrevMeanUnderlying = currentUnderlying;
                    trade.PrevAveragePrice = currentAveragePrice;
                    trade.PrevMeanDelta = currentDelta;
                    trade.PrevMeanGamma = currentGamma;
                    trade.PrevMeanTheta = currentTheta;
                    trade.PrevMeanVega = currentVega;
                    trade.PrevMeanRho = currentRho;
                    trade.PrevMeanImpliedVolatility = currentImpliedVolatility;
                    trade.PrevMeanRiskFreeRate = currentRiskFreeRate;
                    trade.PrevMeanFilledDateTime = currentFilledDateTime;
                    trade.PrevMeanExchangeRate = currentExchangeRate;

                    // A trade without OptionGreeks is merged with delta 1 and zero underlying,
                    // other Greeks and rates.
                    var tradeUnderlying = 0.0;
                    var tradeDelta = 1.0;
                    var tradeGamma = 0.0;
                    var tradeTheta = 0.0;
                    var tradeVega = 0.0;
                    var tradeRho = 0.0;
                    var tradeImpliedVolatility = 0.0;
                    var tradeRiskFreeRate = 0.0;
                    if (!(trade.OptionGreeks is null))
                    {
                        tradeUnderlying = trade.UnderlyingNetPrice;
                        // Each value is read from OptionGreeks through a generic helper called
                        // with a fixed argument pair.
                        tradeDelta = FXOptionFendetixBlackScholesPut.ႳႣ<TheoreticalQuotation>(trade.OptionGreeks, 'Ͽ', 'Ε');
                        tradeGamma = FXOptionEuropeanCallBarrierDownIn.Ⴜ<TheoreticalQuotation>(trade.OptionGreeks, 924, 974);
                        tradeTheta = FXOptionFendetixBlackScholesPut.ႳႣ<TheoreticalQuotation>(trade.OptionGreeks, 'Ģ', 'ŉ');
                        tradeVega = UnderlyingBond.Ⴓ<TheoreticalQuotation>(trade.OptionGreeks, 260, 276);
                        tradeRho = StrategyTrade.GetRho<TheoreticalQuotation>(trade.OptionGreeks, 'ί', 1020);
                        tradeImpliedVolatility = UnderlyingBond.Ⴓ<TheoreticalQuotation>(trade.OptionGreeks, 778, 773);
                        tradeRiskFreeRate = UnderlyingBond.Ⴓ<TheoreticalQuotation>(trade.OptionGreeks, 34, 51);
                    }

                    // The new* locals must be definitely assigned before they can be passed by
                    // ref, so they are initialised here.
                    var newAveragePrice = 0d;
                    var newUnderlying = 0d;
                    var newDelta = 0d;
                    var newGamma = 0d;
                    var newTheta = 0d;
                    var newVega = 0d;
                    var newRho = 0d;
                    var newImpliedVolatility = 0d;
                    var newRiskFreeRate = 0d;
                    var newExchangeRate = 1d;
                    System.DateTime newFilledDateTime = System.DateTime.MinValue;

                    var filledPrice = trade.GetFilledPrice();
                    // CalculateAverages gets the running state, the running quantity from before
                    // this trade, and the trade's quantity, fill price, Greeks, fill time and
                    // exchange rate. It returns the merged state through the trailing ref
                    // parameters. currentQuantity is increased only after the copy-back below, so
                    // the call sees the total from before this trade.
                    CalculateAverages(currentQuantity, currentAveragePrice, currentUnderlying, currentDelta, currentGamma, currentTheta, currentVega, currentRho, currentImpliedVolatility, currentRiskFreeRate, currentFilledDateTime, currentExchangeRate,
                        tradeQuantity, filledPrice, tradeUnderlying, tradeDelta, tradeGamma, tradeTheta, tradeVega, tradeRho, tradeImpliedVolatility, tradeRiskFreeRate, trade.FilledDateTime, trade.FilledExchangeRate,
                        ref newAveragePrice, ref newUnderlying, ref newDelta, ref newGamma, ref newTheta, ref newVega, ref newRho, ref newImpliedVolatility, ref newRiskFreeRate, ref newFilledDateTime, ref newExchangeRate);

                    currentAveragePrice = newAveragePrice;
                    currentUnderlying = newUnderlying;
                    currentDelta = newDelta;
                    currentGamma = newGamma;
                    currentTheta = newTheta;
                    currentVega = newVega;
                    currentRho = newRho;
                    currentImpliedVolatility = newImpliedVolatility;
                    currentRiskFreeRate = newRiskFreeRate;
                    currentFilledDateTime = newFilledDateTime;
                    currentExchangeRate = newExchangeRate;

                    currentQuantity += tradeQuantity;
                    trade.EventsEnabled = true;
                }

            // If no trade qualifies, these copies carry the starting values: zeros,
            // DateTime.MinValue and a rate of 1.
            averagePrice = currentAveragePrice;
            meanUnderlying = currentUnderlying;
            meanDelta = currentDelta;
            meanGamma = currentGamma;
            meanTheta = currentTheta;
            meanVega = currentVega;
            meanRho = currentRho;
            meanImpliedVolatility = currentImpliedVolatility;
            meanRiskFreeRate = currentRiskFreeRate;
            meanFilledDateTime = currentFilledDateTime;
            meanExchangeRate = currentExchangeRate;
            quantity = currentQuantity;
        }


        /// <summary>
        /// Sums the realized parts of each selected trade in FilledDateTime order. Each Rated total
        /// multiplies the part by that trade's own FilledExchangeRate before adding it. For
        /// example, cash of 100 at rate 1.1 and cash of 50 at rate 1.2 give totalCash 150 and
        /// totalCashRated 110 + 60 = 170. totalRealized adds GetRealized() per trade and has no
        /// rated counterpart.
        /// </summary>
        protected override void GetRealized(List<Trade> trades, TradeSelection selection, ref double totalQuantity, ref double totalCash, ref double totalProfitAbs, ref double totalProfitRel, ref double totalProfitOpExpo, ref double totalProfitTheoUnExpo, ref double totalProfitTheoExpo, ref double totalRealized, ref double totalCashRated, ref double totalProfitAbsRated, ref double totalProfitRelRated, ref double totalProfitOpExpoRated, ref double totalProfitTheoUnExpoRated, ref double totalProfitTheoExpoRated)
        {
            totalQuantity = 0d;
            totalCash = 0d;
            totalProfitAbs = 0d;
            totalProfitRel = 0d;
            totalProfitOpExpo = 0d;
            totalProfitTheoUnExpo = 0d;
            totalProfitTheoExpo = 0d;
            totalRealized = 0d;
            totalCashRated = 0d;
            totalProfitAbsRated = 0d;
            totalProfitRelRated = 0d;
            totalProfitOpExpoRated = 0d;
            totalProfitTheoUnExpoRated = 0d;
            totalProfitTheoExpoRated = 0d;
            if (trades == null) return;

            // The lock is held for the whole sorted walk. It only excludes other code that locks
            // the same list object.
            lock (trades)
            {
                // orderby sorts the whole list before the first item is visited. The sort is
                // stable, so trades with equal fill times keep their list order.
                foreach (var item in from Trade trade in trades orderby trade.FilledDateTime select trade)
                {
                    // Same selection filter as in RecalculateAverages.
                    if (selection == TradeSelection.PAPER_TRADING)
                    {
                        if (item.CompletionReason == OrderCompletionReason.REAL_MARKET)
                            continue;
                    }
                    else if (selection == TradeSelection.REAL_MARKET)
                    {
                        if (item.CompletionReason != OrderCompletionReason.REAL_MARKET)
                            continue;
                    }

                    // Reset for each trade, so GetRealizedParts always starts from zero and
                    // earlier trades' parts never leak into this one.
                    var quantity = 0d;
                    var cash = 0d;
                    var profitAbs = 0d;
                    var profitRel = 0d;
                    var profitOpExpo = 0d;
                    var profitTheoUnExpo = 0d;
                    var profitTheoExpo = 0d;
                    item.GetRealizedParts(ref quantity, ref cash, ref profitAbs, ref profitRel, ref profitOpExpo, ref profitTheoUnExpo, ref profitTheoExpo);
                    totalQuantity += quantity;
                    totalCash += cash;
                    totalProfitAbs += profitAbs;
                    totalProfitRel += profitRel;
                    totalProfitOpExpo += profitOpExpo;
                    totalProfitTheoUnExpo += profitTheoUnExpo;
                    totalProfitTheoExpo += profitTheoExpo;
                    totalRealized += item.GetRealized();
                    totalCashRated += cash * item.FilledExchangeRate;
                    totalProfitAbsRated += profitAbs * item.FilledExchangeRate;
                    totalProfitRelRated += profitRel * item.FilledExchangeRate;
                    totalProfitOpExpoRated += profitOpExpo * item.FilledExchangeRate;
                    totalProfitTheoUnExpoRated += profitTheoUnExpo * item.FilledExchangeRate;
                    totalProfitTheoExpoRated += profitTheoExpo * item.FilledExchangeRate;
                }
            }
        }

        /// <summary>
        /// The cached load price changes only here, after the base recalculation.
        /// AverageLoadPricePosition reports the value from the last call.
        /// </summary>
        public override void ReCalculate()
        {
            base.ReCalculate();
            var mu = CalculateAverageLoadPrice();
            averageLoadPrice.Ⴓ = mu;
        }

        /// <summary>
        /// Does nothing unless list is non-null and ajx is a Fendetix call or put. The loop runs
        /// over a copy of ajv. If need is true the list is cleared first; otherwise pending trades
        /// are appended after what it already holds. Repricing happens only when need2 is true and
        /// Strategy and ajx are set.
        /// </summary>
        public override void GetAllPendingTrades(ref List<Trade> list, bool need = false, bool need2 = false)
        {
            if (list == null) return;
            var call = ajx as FXOptionFendetixBlackScholesCall;
            var put = ajx as FXOptionFendetixBlackScholesPut;
            if (call == null && put == null) return;

            var clone = new List<Trade>();
            if (ajv != null) clone.AddRange(ajv);

            if (need)
                list.Clear();

            // BID, ASK and LAST give a LIMIT type with the option's NonUSD bid, ask or last as the
            // limit price. The MARKET_* values give a market price kind with a limit price of 0.
            // NONE and any unlisted value leave NULL. For example, ASK on a put gives ahg = LIMIT
            // and a request price of put.NonUSDAsk.
            var local = false;
            var price = DataFeed.TradeLimitPrice.NULL;
            var limitPrice = 0.0;
            if (need2 && Strategy != null && ajx != null)
            {
                local = true;
                switch (ajx.ProfitLossPriceType)
                {
                    case DataFeed.ProfitLossPrice.BID:
                        price = DataFeed.TradeLimitPrice.LIMIT;
                        // call is tested first. put is non-null in the other branch because the
                        // method returned earlier when both casts failed.
                        limitPrice = call != null ? call.NonUSDBid : put.NonUSDBid;
                        break;
                    case DataFeed.ProfitLossPrice.ASK:
                        price = DataFeed.TradeLimitPrice.LIMIT;
                        limitPrice = call != null ? call.NonUSDAsk : put.NonUSDAsk;
                        break;
                    case DataFeed.ProfitLossPrice.LAST:
                        price = DataFeed.TradeLimitPrice.LIMIT;
                        limitPrice = call != null ? call.NonUSDLast : put.NonUSDLast;
                        break;
                    case DataFeed.ProfitLossPrice.MARKET_LAST:
                        price = DataFeed.TradeLimitPrice.LAST;
                        break;
                    case DataFeed.ProfitLossPrice.MARKET_ASK:
                        price = DataFeed.TradeLimitPrice.ASK;
                        break;
                    case DataFeed.ProfitLossPrice.MARKET_MID:
                        price = DataFeed.TradeLimitPrice.MID;
                        break;
                    case DataFeed.ProfitLossPrice.NONE:
                        price = DataFeed.TradeLimitPrice.NULL;
                        break;
                }
            }

            foreach (var rowPosition in clone)
            {
                if (rowPosition == null) continue;
                // Only incomplete trades are collected and, when local is set, repriced.
                if (rowPosition.IsComplete()) continue;
                if (local)
                {
                    rowPosition.ahg = price;
                    // Events are off while ahg and the request price are set, and back on before
                    // the trade is added to the list.
                    rowPosition.EventsEnabled = false;
                    rowPosition.SetRequestPrice(limitPrice);

                    rowPosition.EventsEnabled = true;
                }
                list.Add(rowPosition);
            }
        }

        /// <summary>
        /// Delegates to the base writer with the fixed marker that LoadBinary compares against.
        /// </summary>
        internal override void WriteBinary(BinaryWriter writer)
        {
            SaveBinaryWriter(writer, 622492692);
        }

        /// <summary>
        /// Rewinds the stream, then returns null unless UnderlyingForward.ႤႠ on the reader gives
        /// the marker used by WriteBinary. A second ႤႠ result is discarded, and TradeList.Ⴐ then
        /// gets the reader and a new summary built with a null security. Disposing the BinaryReader
        /// also closes the stream that was passed in.
        /// </summary>
        internal static TradeSummary LoadBinary(MemoryStream a)
        {
            if (a == null) return null;
            a.Seek(0L, SeekOrigin.Begin);
            using (BinaryReader reader = new BinaryReader(a))
            {
                if (UnderlyingForward.ႤႠ(reader, 27, 13) != 622492692) return null;
                UnderlyingForward.ႤႠ(reader, 77, 91);
                var summary = new TradeSummary(null);
                TradeList.Ⴐ(reader, summary);
                return summary;
            }
        }

        /// <summary>
        /// Calls LoadSave.Write only when key XOR salt equals 40; otherwise it does nothing.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void WriteRecord<T0, T1>(T1 writer, T0 stream, char key, int salt) where T0 : System.IO.MemoryStream where T1 : System.IO.BinaryWriter
        {
            if ((salt ^ key) - 40 == 0)
                calneVo.LoadSave.Write(writer, stream);
        }

        /// <summary>
        /// key XOR salt minus 22 picks the member: 0 through 5 return Volatility, Vega, Rho,
        /// RiskFreeRate, Charm and Vomma in that order. Any other result returns the fixed
        /// constant.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static double GetGreekValue<T0>(T0 calc, short key, int salt) where T0 : elbeRen.OptionCalc
        {
            var beta = 0.0;
            switch ((key ^ salt) - 22)
            {
                case 0: beta = calc.Volatility; break;
                case 1: beta = calc.Vega; break;
                case 2: beta = calc.Rho; break;
                case 3: beta = calc.RiskFreeRate; break;
                case 4: beta = calc.Charm; break;
                case 5: beta = calc.Vomma; break;
                default: beta = 2.8065259940477785; break;
            }
            return beta;
        }

        /// <summary>
        /// Logs through ErrorFormat only when key XOR salt equals 95. format is cast to string, so
        /// a class argument that is not a string throws InvalidCastException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void LogError<T0, T1, T2, T3>(T3 logger, T0 format, T2 firstArgument, T1 secondArgument, int key, short salt) where T0 : class where T3 : zalneBex.Logger
        {
            if ((key ^ salt) - 95 == 0)
                logger.ErrorFormat((string)(object)format, firstArgument, secondArgument);
        }

        /// <summary>
        /// After subtracting 56 from salt XOR key, 0 returns AxisX, 1 returns AxisY2 and anything
        /// else returns null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.DataVisualization.Charting.Axis SelectAxis<T0>(T0 area, int key, short salt) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            System.Windows.Forms.DataVisualization.Charting.Axis result = null;
            switch ((salt ^ key) - 56)
            {
                case 0:
                    result = area.AxisX; break;
                case 1:
                    result = area.AxisY2; break;
            }

            return result;
        }

        /// <summary>
        /// Only an offset of 0 after subtracting 111 returns style.Font; every other value returns
        /// null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Font GetVisualFont<T0>(T0 style, int key, short salt) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            System.Drawing.Font font = null;
            switch ((salt ^ key) - 111)
            {
                case 0: font = style.Font; break;
                default: font = null; break;
            }

            return font;
        }

        /// <summary>
        /// An offset of 0 returns random.Next(maxValue), which lies from 0 up to maxValue minus 1
        /// and throws for a negative maxValue. Any other offset returns 12 without touching random.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int NextRandomInt<T0>(T0 random, int maxValue, int key, short salt) where T0 : System.Random
        {
            int result;
            switch ((key ^ salt) - 33)
            {
                case 0:
                    result = random.Next(maxValue); break;
                default:
                    result = 12; break;
            }

            return result;
        }

        /// <summary>
        /// An offset of 0 returns costs.PerUnit; any other offset returns true without reading
        /// costs.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool HasPerUnitCost<T0>(T0 costs, int key, int salt) where T0 : calneVo.BrokerCosts
        {
            var beta = false;
            switch ((salt ^ key) - 64)
            {
                case 0:
                    beta = costs.PerUnit; break;
                default:
                    beta = true; break;
            }

            return beta;
        }
    }
}
