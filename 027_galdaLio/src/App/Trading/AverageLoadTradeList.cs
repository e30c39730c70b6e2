/*
 * A trade list for one security that keeps running, quantity-weighted load figures over its
 * trades, plus a separate average load price taken from paper trades only. The public ReCalculate
 * runs the base recalculation first and then refreshes the cached average load price. The
 * overridden ReCalculate hook walks the trades in list order, folding each into running means and
 * stamping each trade with the state that came before it. GetRealized sums per-trade realized
 * parts in fill-time order, and GetAllPendingTrades hands out incomplete trades, repricing them
 * from the FX option's quotes on request. WriteBinary and ReadBinary round-trip the list through a
 * stream tagged with a fixed header value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DataFeed;
using beeCorrelation;
using elbeRen;
using galdaLio;
using galdaLio.Analysis;
using beeTheoreticals;
using beeUI;

namespace App.Trading
{
    internal sealed class AverageLoadTradeList : TradeList
    {
        /// <summary>
        /// Set once by Dispose so that the flag flips only on the first call; base disposal still
        /// runs on every call.
        /// </summary>
        private bool _disposed;
        public override double AverageLoadPricePosition => _averageLoadPrice;

        /// <summary>
        /// Cached result of CalculateAverageLoadPrice, exposed through AverageLoadPricePosition and
        /// refreshed only by the parameterless ReCalculate.
        /// </summary>
        private double _averageLoadPrice;
        internal AverageLoadTradeList(Security security):base(security)
        {
        }

        /// <summary>
        /// When copying from another AverageLoadTradeList the cached average is carried over, so
        /// the copy reports the same value before any recalculation; any other list type leaves it
        /// at 0.
        /// </summary>
        internal AverageLoadTradeList(Security security, TradeList list) : base(security, list)
        {
            if (list is AverageLoadTradeList tradeList)
                _averageLoadPrice = tradeList._averageLoadPrice;
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only PaperTrade3 entries count, each folded in by its underlying fill value rather than
        /// its filled price; an empty or null trade list yields 0.
        /// </summary>
        private double CalculateAverageLoadPrice()
        {
            if (_trades == null)
                return 0.0;
            double averagePrice = 0.0;
            double position = 0.0;
            foreach (Trade trade in _trades)
            {
                if (trade is PaperTrade3 current)
                {
                    double quantity = current.GetQuantity();
                    // Quantities smaller in magnitude than double.Epsilon are treated as zero and
                    // neither move the average nor the position.
                    if (Math.Abs(quantity) >= double.Epsilon)
                    {
                        averagePrice = CalculateAveragePrice(averagePrice, position, current.GetUnderlyingFillValue(), quantity);
                        // Position is advanced after the average so that CalculateAveragePrice
                        // sees the size held before this trade.
                        position += quantity;
                    }
                }
            }
            return averagePrice;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void ReCalculate(List<Trade> _Trades, ref double LoadPricePosition, ref double LoadPriceUnderlying, ref double LoadPriceDelta, ref double LoadPriceGamma, ref double LoadPriceTheta, ref double LoadPriceVega, ref double LoadPriceRho, ref double LoadPriceIV, ref double LoadPriceRiskFreeRate, ref double LoadPriceExchangeRate, ref DateTime LoadPriceTimeForSpeed, ref double tPrice, TradeSelection source)
        {
            RecalculateAverages(_Trades, ref LoadPricePosition, ref LoadPriceUnderlying, ref LoadPriceDelta, ref LoadPriceGamma, ref LoadPriceTheta, ref LoadPriceVega, ref LoadPriceRho, ref LoadPriceIV, ref LoadPriceRiskFreeRate, ref LoadPriceExchangeRate, ref LoadPriceTimeForSpeed, ref tPrice, source);
        }

        /// <summary>
        /// Static so that it works only on the passed list and ref outputs; every output is reset
        /// first, so a null list returns zeros, DateTime.MinValue and a tPrice of 1.0.
        /// </summary>
        private static void RecalculateAverages(List<Trade> _Trades, ref double LoadPricePosition, ref double LoadPriceUnderlying, ref double LoadPriceDelta, ref double LoadPriceGamma, ref double LoadPriceTheta, ref double LoadPriceVega, ref double LoadPriceRho, ref double LoadPriceIV, ref double LoadPriceRiskFreeRate, ref double LoadPriceExchangeRate, ref DateTime LoadPriceTimeForSpeed, ref double tPrice, TradeSelection source)
        {
            double averagePrice = 0.0;
            double meanUnderlying = 0.0;
            double meanDelta = 0.0;
            double meanGamma = 0.0;
            double meanTheta = 0.0;
            double meanVega = 0.0;
            double meanRho = 0.0;
            double meanImpliedVolatility = 0.0;
            double meanRiskFreeRate = 0.0;
            // Starts at 1.0 rather than 0, so a mean built before any trade is folded in behaves
            // as a neutral exchange rate.
            double meanExchangeRate = 1.0;
            DateTime meanFilledDateTime = DateTime.MinValue;
            double position = 0.0;
            LoadPricePosition = 0.0;
            LoadPriceUnderlying = LoadPriceGamma = LoadPriceTheta = LoadPriceVega = LoadPriceRho = LoadPriceIV = LoadPriceRiskFreeRate = LoadPriceExchangeRate = 0.0;
            LoadPriceTimeForSpeed = DateTime.MinValue;
            tPrice = 1.0;
            if (_Trades == null)
                return;
            foreach (Trade trade in _Trades)
            {
                if (trade == null)
                    continue;
                // PAPER_TRADING drops trades completed in the real market, REAL_MARKET keeps only
                // those, and any other selection keeps every trade.
                if (source == TradeSelection.PAPER_TRADING && trade.CompletionReason == OrderCompletionReason.REAL_MARKET || source == TradeSelection.REAL_MARKET && trade.CompletionReason != OrderCompletionReason.REAL_MARKET)
                    continue;
                double quantity = trade.GetQuantity();
                if (Math.Abs(quantity) < double.Epsilon)
                    continue;
                // Events stay off while the many Prev properties are written and the averages are
                // folded in, and are switched back on once this trade is done.
                trade.EventsEnabled = false;
                // Each trade records the running position and means as they stood before it, so
                // its own effect on the totals can be read back later.
                trade.PrevQuantity = position;
                trade.PrevMeanUnderlying = meanUnderlying;
                trade.PrevAveragePrice = averagePrice;
                trade.PrevMeanDelta = meanDelta;
                trade.PrevMeanGamma = meanGamma;
                trade.PrevMeanTheta = meanTheta;
                trade.PrevMeanVega = meanVega;
                trade.PrevMeanRho = meanRho;
                trade.PrevMeanImpliedVolatility = meanImpliedVolatility;
                trade.PrevMeanRiskFreeRate = meanRiskFreeRate;
                trade.PrevMeanFilledDateTime = meanFilledDateTime;
                trade.PrevMeanExchangeRate = meanExchangeRate;
                double underlyingNetPrice = 0.0;
                // A trade without option greeks is folded in with a delta of 1 and zeros for the
                // other greeks and the underlying price.
                double delta = 1.0;
                double gamma = 0.0;
                double theta = 0.0;
                double vega = 0.0;
                double rho = 0.0;
                double impliedVolatility = 0.0;
                double riskFreeRate = 0.0;
                if (trade.OptionGreeks != null)
                {
                    underlyingNetPrice = trade.UnderlyingNetPrice;
                    delta = trade.OptionGreeks.Delta;
                    gamma = trade.OptionGreeks.Gamma;
                    theta = trade.OptionGreeks.Theta;
                    vega = trade.OptionGreeks.Vega;
                    rho = trade.OptionGreeks.Rho;
                    impliedVolatility = trade.OptionGreeks.ImpliedVolatility;
                    riskFreeRate = trade.OptionGreeks.RiskFreeRate;
                }
                double newAveragePrice = 0.0;
                double newMeanUnderlying = 0.0;
                double newMeanDelta = 0.0;
                double newMeanGamma = 0.0;
                double newMeanTheta = 0.0;
                double newMeanVega = 0.0;
                double newMeanRho = 0.0;
                double newMeanImpliedVolatility = 0.0;
                double newMeanRiskFreeRate = 0.0;
                double newMeanExchangeRate = 1.0;
                DateTime newMeanFilledDateTime = DateTime.MinValue;
                double filledPrice = trade.GetFilledPrice();
                // The current totals and this trade's values go in, and the new totals come back
                // through the ref arguments; the locals are then copied back so the next trade
                // sees them.
                CalculateAverages(position, averagePrice, meanUnderlying, meanDelta, meanGamma, meanTheta, meanVega, meanRho, meanImpliedVolatility, meanRiskFreeRate, meanFilledDateTime, meanExchangeRate, quantity, filledPrice, underlyingNetPrice, delta, gamma, theta, vega, rho, impliedVolatility, riskFreeRate, trade.FilledDateTime, trade.FilledExchangeRate, ref newAveragePrice, ref newMeanUnderlying, ref newMeanDelta, ref newMeanGamma, ref newMeanTheta, ref newMeanVega, ref newMeanRho, ref newMeanImpliedVolatility, ref newMeanRiskFreeRate, ref newMeanFilledDateTime, ref newMeanExchangeRate);
                averagePrice = newAveragePrice;
                meanUnderlying = newMeanUnderlying;
                meanDelta = newMeanDelta;
                meanGamma = newMeanGamma;
                meanTheta = newMeanTheta;
                meanVega = newMeanVega;
                meanRho = newMeanRho;
                meanImpliedVolatility = newMeanImpliedVolatility;
                meanRiskFreeRate = newMeanRiskFreeRate;
                meanFilledDateTime = newMeanFilledDateTime;
                meanExchangeRate = newMeanExchangeRate;
                // Position grows only after CalculateAverages, which therefore receives the size
                // held before this trade; e.g. trades of 10 and then -4 give a final position of
                // 6.
                position += quantity;
                trade.EventsEnabled = true;
            }
            // The running results are written to the ref outputs in this order, and the total
            // position is written last.
            LoadPriceUnderlying = averagePrice;
            LoadPriceDelta = meanUnderlying;
            LoadPriceGamma = meanDelta;
            LoadPriceTheta = meanGamma;
            LoadPriceVega = meanTheta;
            LoadPriceRho = meanVega;
            LoadPriceIV = meanRho;
            LoadPriceRiskFreeRate = meanImpliedVolatility;
            LoadPriceExchangeRate = meanRiskFreeRate;
            LoadPriceTimeForSpeed = meanFilledDateTime;
            tPrice = meanExchangeRate;
            LoadPricePosition = position;
        }

        /// <summary>
        /// Every output is zeroed first, so a null list or a list with no selected trades reports
        /// zero everywhere.
        /// </summary>
        protected override void GetRealized(
          List<Trade> _Trades,
          TradeSelection _source,
          ref double realizedGrossCashFlow,
          ref double realizedNetCashFlow,
          ref double realizedCharges,
          ref double realizedTaxableCharges,
          ref double realizedTax,
          ref double realizedFinancingCost,
          ref double realizedDividend,
          ref double realizedPnL,
          ref double realizedCurrencyNetCashFlow,
          ref double realizedCurrencyCharges,
          ref double realizedCurrencyTaxableCharges,
          ref double realizedCurrencyTax,
          ref double realizedCurrencyFinancingCost,
          ref double realizedCurrencyDividend)
        {
            realizedGrossCashFlow = realizedNetCashFlow = realizedCharges = realizedTaxableCharges = realizedTax = realizedFinancingCost = realizedDividend = 0.0;
            realizedPnL = realizedCurrencyNetCashFlow = realizedCurrencyCharges = realizedCurrencyTaxableCharges = realizedCurrencyTax = realizedCurrencyFinancingCost = realizedCurrencyDividend = 0.0;
            if (_Trades == null)
                return;
            // The list is locked while it is enumerated and sorted, so totals are built from one
            // consistent set of trades.
            lock (_Trades)
            {
                // Trades are visited in fill-time order; the sums themselves do not depend on
                // order.
                foreach (Trade trade in _Trades.OrderBy(_Trade => _Trade.FilledDateTime))
                {
                    if (trade == null)
                        continue;
                    // Same selection rule as in RecalculateAverages: paper trading skips
                    // real-market completions and real market keeps only them.
                    if (_source == TradeSelection.PAPER_TRADING && trade.CompletionReason == OrderCompletionReason.REAL_MARKET || _source == TradeSelection.REAL_MARKET && trade.CompletionReason != OrderCompletionReason.REAL_MARKET)
                        continue;
                    double currentGrossCashFlow = 0.0;
                    double currentNetCashFlow = 0.0;
                    double currentCharges = 0.0;
                    double currentTaxableCharges = 0.0;
                    double currentTax = 0.0;
                    double currentFinancingCost = 0.0;
                    double currentDividend = 0.0;
                    trade.GetRealizedParts(ref currentGrossCashFlow, ref currentNetCashFlow, ref currentCharges, ref currentTaxableCharges, ref currentTax, ref currentFinancingCost, ref currentDividend);
                    realizedGrossCashFlow += currentGrossCashFlow;
                    realizedNetCashFlow += currentNetCashFlow;
                    realizedCharges += currentCharges;
                    realizedTaxableCharges += currentTaxableCharges;
                    realizedTax += currentTax;
                    realizedFinancingCost += currentFinancingCost;
                    realizedDividend += currentDividend;
                    // Realized PnL is taken from the trade's own total rather than built from the
                    // parts summed above.
                    realizedPnL += trade.GetRealized();
                    // Currency figures convert each trade at its own fill exchange rate; e.g. a
                    // net cash flow of 100 filled at 1.2 adds 120. Gross cash flow and PnL have no
                    // currency version.
                    realizedCurrencyNetCashFlow += currentNetCashFlow * trade.FilledExchangeRate;
                    realizedCurrencyCharges += currentCharges * trade.FilledExchangeRate;
                    realizedCurrencyTaxableCharges += currentTaxableCharges * trade.FilledExchangeRate;
                    realizedCurrencyTax += currentTax * trade.FilledExchangeRate;
                    realizedCurrencyFinancingCost += currentFinancingCost * trade.FilledExchangeRate;
                    realizedCurrencyDividend += currentDividend * trade.FilledExchangeRate;
                }
            }
        }

        public override void ReCalculate()
        {
            base.ReCalculate();
            // Runs after the base recalculation and rebuilds the cached average from the current
            // trade list.
            _averageLoadPrice = CalculateAverageLoadPrice();
        }

        public override void GetAllPendingTrades(
          ref List<Trade> _Trades,
          bool clearTrades = false,
          bool updatePrices = false)
        {
            // A null target list, or a security that is neither the call nor the put FX option
            // type, returns without touching the target, so clearTrades is ignored in those cases.
            if (_Trades == null)
                return;
            FXOptionFendetixBlackScholesCall callOption = Security as FXOptionFendetixBlackScholesCall;
            FXOptionFendetixBlackScholesPut putOption = Security as FXOptionFendetixBlackScholesPut;
            if (callOption == null && putOption == null)
                return;
            // The trades are copied first, so clearing the caller's list cannot disturb the loop
            // even when it is the same list instance as the internal one.
            List<Trade> source = new List<Trade>();
            if (_trades != null)
                source.AddRange(_trades);
            if (clearTrades)
                _Trades.Clear();
            bool setLimitPrice = false;
            TradeLimitPrice limitPrice = TradeLimitPrice.MARKET;
            double price = 0.0;
            // Repricing happens only when asked and when both a strategy and a security are
            // present; otherwise trades are added unchanged.
            if (updatePrices && Strategy != null && Security != null)
            {
                setLimitPrice = true;
                switch (Security.ProfitLossPriceType)
                {
                    // ASK, BID and LAST set a limit at the option's matching non-USD quote;
                    // MIDDLE, THEORETICAL, MARK and MARKET only set the limit type and leave the
                    // price at 0.
                    case ProfitLossPrice.ASK:
                        limitPrice = TradeLimitPrice.LIMIT;
                        price = callOption != null ? callOption.NonUSDAsk : putOption.NonUSDAsk;
                        break;
                    case ProfitLossPrice.BID:
                        limitPrice = TradeLimitPrice.LIMIT;
                        price = callOption != null ? callOption.NonUSDBid : putOption.NonUSDBid;
                        break;
                    case ProfitLossPrice.LAST:
                        limitPrice = TradeLimitPrice.LIMIT;
                        price = callOption != null ? callOption.NonUSDLast : putOption.NonUSDLast;
                        break;
                    case ProfitLossPrice.MIDDLE:
                        limitPrice = TradeLimitPrice.MIDDLE;
                        break;
                    case ProfitLossPrice.THEORETICAL:
                        limitPrice = TradeLimitPrice.THEORETICAL;
                        break;
                    case ProfitLossPrice.MARK:
                        limitPrice = TradeLimitPrice.MARK;
                        break;
                    case ProfitLossPrice.MARKET:
                        limitPrice = TradeLimitPrice.MARKET;
                        break;
                }
            }
            foreach (Trade trade in source)
            {
                // Null and completed trades are skipped, so only pending trades reach the caller's
                // list.
                if (trade == null || trade.IsComplete())
                    continue;
                if (setLimitPrice)
                {
                    trade.LimitPrice = limitPrice;
                    // Events are suppressed around the price change and switched back on before
                    // the trade is added.
                    trade.EventsEnabled = false;
                    trade.SetRequestPrice(price);
                    trade.EventsEnabled = true;
                }
                _Trades.Add(trade);
            }
        }

        /// <summary>
        /// Saved with the same header value that ReadBinary checks, which is what lets a stream be
        /// recognised as this list type.
        /// </summary>
        internal override void WriteBinary(BinaryWriter _Writer) => SaveBinaryWriter(_Writer, 622492692);

        internal static AverageLoadTradeList ReadBinary(MemoryStream _Stream)
        {
            if (_Stream == null)
                return null;
            // Reading always starts from the beginning of the stream, whatever its current
            // position.
            _Stream.Seek(0L, SeekOrigin.Begin);
            using (BinaryReader binaryReader = new BinaryReader((Stream)_Stream))
            {
                AverageLoadTradeList result;
                // A stream whose first integer is not the header value yields null rather than an
                // exception.
                if (binaryReader.ReadInt32() != 622492692)
                {
                    result = null;
                }
                else
                {
                    // The second integer is read and discarded, only to move past it to the list
                    // data.
                    binaryReader.ReadInt32();
                    // The list is built with no security, and LoadBinaryReader fills it from the
                    // reader's current position.
                    AverageLoadTradeList _New = new AverageLoadTradeList((Security)null);
                    LoadBinaryReader(binaryReader, _New);
                    result = _New;
                }
                return result;
            }
        }
    }
}
