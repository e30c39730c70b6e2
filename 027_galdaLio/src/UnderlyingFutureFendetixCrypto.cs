/*
 * Models a future whose profit is measured in the coin rather than the quote currency, so exposure
 * scales as quantity divided by price. AddTrade turns a requested quantity into one or two paper
 * trades placed in the basket, optionally splitting an order that flips the open position, then
 * flags the strategy as changed and notifies listeners. Calculate refreshes the position delta
 * held in m_position_delta_asset1, and the commitment, mark-to-market, notional and delta-percent
 * overrides read it, so they are only as current as the last Calculate. Payoff curves use
 * (1/average − 1/price) × scaled quantity, and serialization wraps the base state behind a marker
 * and a version.
 */
using beeCorrelation;
using renlaVel;
using zalneBex;
using galdaLio;
using DataFeed;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Montecarlo;
using galdaLio.Options.FX; using galdaLio.Strategies; using galdaLio.Trades; using galdaLio.Underlyings; using galdaLio.Portfolio; using galdaLio.Options;

namespace galdaLio
{
    public partial class UnderlyingFutureFendetixCrypto : UnderlyingFuture
    {
        /// <summary>
        /// Holds the position delta in coin units in Value; Calculate writes it and
        /// PositionDelta_AssetCurrency returns it.
        /// </summary>
        private OptionBinomialAmericanPut.PricingOutput m_position_delta_asset1 = new OptionBinomialAmericanPut.PricingOutput();

        public override double AverageAmount_AssetCurrency
        {
            // Converts the average profit/loss price into an amount by scaling it by PointValue
            // and LotSize.
            get { return GetProfitLossPrice(ProfitLossPrice.AVERAGE) * PointValue * LotSize; }
        }

        public override double PositionDelta_AssetCurrency
        {
            get { return m_position_delta_asset1.Value; }
        }

        public override double Delta
        {
            get
            {
                // Falls back to a price of 1 when there is no underlying, so Delta is then exactly
                // 1 rather than a division by zero.
                double price = 1;
                if (m_underlying != null)
                    price = m_underlying.GetNetPrice(DateTime.Now, ExpiryDate, m_underlying.Last);
                // One contract's exposure in coin is the reciprocal of the net price, e.g. a net
                // price of 25000 gives a delta of 0.00004.
                return 1 / price;
            }
        }

        public override double ContractDelta_AssetCurrency
        {
            get { return Delta; }
        }

        public UnderlyingFutureFendetixCrypto() : base()
        {
            // Each constructor sets the security type after the base constructor runs, so this
            // value replaces whatever the base assigned.
            m_securityType = SecurityType.FX_FUTURE_FENDETIX_CRYPTO;
        }

        internal UnderlyingFutureFendetixCrypto(IDataFeed dataFeed, SymbolSelection symbol) : base(dataFeed, symbol)
        {
            m_securityType = SecurityType.FX_FUTURE_FENDETIX_CRYPTO;
        }

        public UnderlyingFutureFendetixCrypto(UnderlyingFutureFendetix rhs) : base(rhs)
        {
            m_securityType = SecurityType.FX_FUTURE_FENDETIX_CRYPTO;
		}
        public override List<Trade> AddTrade(double qtyAmount, TradeLimitPrice priceType = TradeLimitPrice.MARKET, double price = 0, OrderSource source = OrderSource.MANUAL)
        {
            if (!CanTrade)
                return null;

            // The trade list is created before the zero-quantity and strategy checks, so a
            // rejected call can still leave an empty list behind.
            if (m_trades == null)
                m_trades = GetNewTradeListInstance();

            // avoid useless orders
            if (Math.Abs(qtyAmount) < double.Epsilon)
                return null;

            if (m_strategy == null)
                return null;

            if (m_strategy.Settings == null)
                return null;

            // forcing hedge user to be GLOBAL
            if (m_useForHedge && source != OrderSource.HEDGING)
            {
                DotNetBarHelper.ShowErrorMessage(Security.strHedgeInstrumentCannotBeTradeOutOfGlobalStrategy, Name);
                return null;
            }

            if (source == OrderSource.MANUAL)
            {
                // When the strategy blocks manual orders, a two-button warning is shown; any
                // result other than 100 cancels the order, otherwise the block is overridden
                // before continuing.
                if (!m_strategy.CanExecuteManualOrders)
                {
                    var result = DotNetBarHelper.ShowSimpleMessage2Buttons(Security.strTitleWarning, Security.strWarningOperatingOnBasicFuturesViaStrategyManagementPanel(Name, m_strategy.GetSuggestedName()),
                                                                            Security.strArrowTradeManagement, Security.strButtonTitleCancel, null, 350, 292);
                    if (result != 100)
                        return null;

                    m_strategy.OverrideCanExecuteManualOrders();
                }
            }

            var amount = qtyAmount;

            List<Trade> trades = new List<Trade>();
            // qty1 is always placed; qty2 stays NaN unless the order has to be split into a
            // closing leg and an opening leg.
            double qty1, qty2;

            if (m_strategy.Settings.AvoidStopAndReverseOrders && Symbol != null)
            {
                if (this.DataFeed == null)
                    return null;
                var pos = this.DataFeed.GetOpenPositionBySymbol(Symbol);

                // split only an order that reverses and exceeds the open position
                if (pos != null && Math.Abs(pos.Quantity) > double.Epsilon
                    && Math.Sign(pos.Quantity) != Math.Sign(amount)
                    && Math.Abs(amount) > Math.Abs(pos.Quantity))
                {
                    qty1 = amount + pos.Quantity;
                    qty2 = -pos.Quantity;
                }
                else
                {
                    qty1 = amount;
                    qty2 = double.NaN;
                }
            }
            else
            {
                qty1 = amount;
                qty2 = double.NaN;
            }

            if (double.IsNaN(qty2))
            {
                var trade1 = new Loader.PaperTrade2(this, qty1, priceType, price, source);
                trade1.SetOrderStatus(OrderStatus.InBasket, true);
                Trades.AddTrade(trade1);
                trades.Add(trade1);
            }
            else
            {
                // In the split case the closing leg (qty2) is added to the basket and the returned
                // list before the opening leg (qty1), so the position is flattened before it
                // reverses.
                var trade2 = new Loader.PaperTrade2(this, qty2, priceType, price, source);
                var trade1 = new Loader.PaperTrade2(this, qty1, priceType, price, source);

                trade2.SetOrderStatus(OrderStatus.InBasket, true);
                Trades.AddTrade(trade2);
                trades.Add(trade2);

                trade1.SetOrderStatus(OrderStatus.InBasket, true);
                Trades.AddTrade(trade1);
                trades.Add(trade1);
            }

            if (m_strategy != null)
            {
                m_strategy.Changed = true;
            }

            // Recalculation runs only when the strategy has events enabled; the add-trade
            // notifications below fire either way, in the order the trades were added.
            if (m_strategy.EventsEnabled)
                Calculate();

            foreach (var trade in trades)
                FireOnAddTrade(trade);

            return trades;
        }
        protected override TradeList GetNewTradeListInstance()
        {
            return new Loader.UnrealizedTradeList(this);
        }
        protected override TradeList GetNewTradeListInstance(TradeList rhs)
        {
            return new Loader.UnrealizedTradeList(this, rhs);
        }
        protected override Trade CreateTradeFromOrderStatusNotification(SingleRealMarketOrder order)
        {
            return new Loader.PaperTrade2(this, order);
        }
        public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
        {
            double qty;
            // The base calculation runs first so that Quantity reflects the trades before the
            // delta is derived from it.
            base.Calculate(analysisDate, fastCalculations);

            qty = Quantity;

            // When there is no underlying, u stays NaN and the comparison below is false, so the
            // delta falls back to the raw quantity.
            double u = double.NaN;
            if (m_underlying != null)
                 u = m_underlying.GetProfitLossPrice(ProfitLossPrice.MARKET);
            // Divides quantity by the underlying market price to express the position in coin,
            // e.g. 2 contracts at 40000 give 0.00005; a price at or below epsilon leaves the
            // quantity unchanged.
            m_position_delta_asset1.Value = u > double.Epsilon ? (qty / u) : qty;
        }
        protected override double GetAmountToHedge(double price = double.NaN)
        {
            // Uses the stored correction quantity rather than the price argument, so the result
            // does not depend on price.
            var hedgeNumContracts = m_correctionQuantity;
            var unitSize = LotSize;

            // in Coin
            return hedgeNumContracts * unitSize * PointValue;
        }
        protected override double GetDeltaPercent(DateTime analysisDate)
        {
            // Returns one percent of the position delta.
            return PositionDelta_AssetCurrency * 0.01;
        }
        protected override double GetMarkToMarket()
        {
            // Scales the coin position delta by PointValue and LotSize to get the mark-to-market
            // amount.
            return PositionDelta_AssetCurrency * PointValue * LotSize;
        }
        protected override double GetNotionalDelta_AssetCurrency(double exchangeRate)
        {
            return PositionDelta_AssetCurrency;
        }
        protected override double GetNotionalDelta(double notionalDeltaAssetCurrency, double exchangeRate)
        {
            // Converts the coin notional into the account currency by multiplying by the exchange
            // rate.
            return notionalDeltaAssetCurrency * exchangeRate;
        }
        public override double GetCommitment()
        {
            return PositionDelta_AssetCurrency;
        }
        internal override void GetLossBounds(out double lowerBoundary, out double upperBoundary)
        {
            lowerBoundary = upperBoundary = 0;

            // A flat position leaves both boundaries at 0.
            if (Math.Abs(Quantity) < double.Epsilon)
                return;

            if (Quantity > 0)
            {
                lowerBoundary = Double.PositiveInfinity;
                upperBoundary = Double.NegativeInfinity;
            }
            else
            {
                lowerBoundary = Double.PositiveInfinity;
                upperBoundary = Double.NegativeInfinity;
            }
        }
        public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            double avgLoadPrice, n;
            if (IsDisposed)
                return 0;

            // Each selection pairs its own average load price with its own quantity, scaled by
            // PointValue and LotSize; an unknown selection gives a payoff of 0.
            switch (selection)
            {
                case TradeSelection.ALL:
                    avgLoadPrice = AverageLoadPrice;
                    n = Quantity * PointValue * LotSize;
                    break;
                case TradeSelection.PAPER_TRADING:
                    avgLoadPrice = PaperTradingAverageLoadPrice;
                    n = PaperTradingQuantity * PointValue * LotSize;
                    break;
                case TradeSelection.REAL_MARKET:
                    avgLoadPrice = RealMarketAverageLoadPrice;
                    n = RealMarketQuantity * PointValue * LotSize;
                    break;
                default:
                    return 0;
            }

            // avoid div by zero issue
            if (Math.Abs(n) < double.Epsilon)
                return 0;

            // zero quantity, avoid dividing by avgLoadPrice that could be zero
            if (Math.Abs(avgLoadPrice) < double.Epsilon)
                return 0;

            double dividends = 0;
            // Dividends are added only for long positions (n > 0), summed from now to the analysis
            // date and scaled by n.
            if (showDividends && n > 0)
            {
                if (m_dividends != null)
                    dividends = m_dividends.Sum(DateTime.Now, analysisDate) * n;
            }
            // Inverse payoff in coin: with an average of 50, a price of 100 and n = 100, (0.02 −
            // 0.01) × 100 = 1. A long position gains as the price rises, but by less and less.
            return (1 / avgLoadPrice - 1 / xPrice) * n + dividends;
        }

        public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate,
                                                bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            if (IsDisposed)
                return null;

            if (numSteps < 1)
                return null;

            var buf = new double[numSteps];

            double avgLoadPrice, n;
            switch (selection)
            {
                case TradeSelection.ALL:
                    avgLoadPrice = AverageLoadPrice;
                    n = Quantity * PointValue * LotSize;
                    break;
                case TradeSelection.PAPER_TRADING:
                    avgLoadPrice = PaperTradingAverageLoadPrice;
                    n = PaperTradingQuantity * PointValue * LotSize;
                    break;
                case TradeSelection.REAL_MARKET:
                    avgLoadPrice = RealMarketAverageLoadPrice;
                    n = RealMarketQuantity * PointValue * LotSize;
                    break;
                default:
                    return null;
            }

            // avoid div by zero issue
            if (Math.Abs(n) < double.Epsilon)
                return buf;

            // zero quantity, avoid dividing by avgLoadPrice that could be zero
            if (Math.Abs(avgLoadPrice) < double.Epsilon)
                return buf;

            double dividends = 0;
            if (showDividends && n > 0)
            {
                if (m_dividends != null)
                    dividends = m_dividends.Sum(DateTime.Now, analysisDate) * n;
            }

            // Samples start at xMin and step by (xMax − xMin)/numSteps, so xMax itself is never
            // sampled: 100 to 200 with 4 steps gives 100, 125, 150, 175.
            var deltaPrice = (xMax - xMin) / numSteps;
            var x = xMin;
            for (var i = 0; i < numSteps; i++)
            {
                buf[i] = (1 / avgLoadPrice - 1 / x) * n + dividends;
                x += deltaPrice;
            }
            return buf;
        }

        public override double[] GetCurveDelta(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            if (IsDisposed)
                return null;

            if (numSteps < 1)
                return null;

            var buf = new double[numSteps];

            // The delta curve uses the raw Quantity without PointValue or LotSize scaling, and
            // each point is the quantity divided by that point's price.
            double n = Quantity;

            var deltaPrice = (xMax - xMin) / numSteps;
            var x = xMin;
            for (var i = 0; i < numSteps; i++)
            {
                buf[i] = n / x;
                x += deltaPrice;
            }
            return buf;
        }

        public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
        {
            if (IsDisposed)
                return null;

            if (numSteps < 1)
                return null;

            var data = new PayoffChartData();
            data.SetNumPoints(numSteps);
            // A flat position returns the chart with its points allocated but not filled in.
            switch (Math.Abs(Quantity) < double.Epsilon)
            {
                case true:
                    return data;
            }

            var avgLoadPrice = AverageLoadPrice;
            var n = Quantity * PointValue * LotSize;

            // Unlike the other payoff methods, this also stops on a negative average, because it
            // tests the value itself and not its absolute value.
            switch (avgLoadPrice < double.Epsilon)
            {
                case true:
                    return data;
            }

            double dividends = 0;
            // Here dividends ignore any flag and run from atnowDate to expiryDate, again only for
            // long positions.
            if (n > 0 && m_dividends != null)
                dividends = m_dividends.Sum(atnowDate, expiryDate) * n;

            var deltaPrice = (xMax - xMin) / numSteps;
            var x = xMin;
            for (var i = 0; i < numSteps; i++)
            {
                data.AtExpiry[i] = (1 / avgLoadPrice - 1 / x) * n + dividends;
                // The delta curve here uses the scaled n, unlike GetCurveDelta, which uses the raw
                // quantity.
                data.DeltaCurve[i] = n / x;
                x += deltaPrice;
            }
            // The payoff has no time value, so the now and Monte Carlo curves are copies of the
            // expiry curve, and the higher-order Greek curves are zeroed.
            Array.Copy(data.AtExpiry, data.AtNow, data.NumPoints);
            Array.Copy(data.AtExpiry, data.AtMontecarlo, data.NumPoints);
            Array.Clear(data.GammaCurve, 0, data.NumPoints);
            Array.Clear(data.ThetaCurve, 0, data.NumPoints);
            Array.Clear(data.VegaCurve, 0, data.NumPoints);
            Array.Clear(data.RhoCurve, 0, data.NumPoints);

            return data;
        }
        internal virtual void SerializeState(BinaryWriter binaryWriter)
        {
            try
            {
                if (binaryWriter == null)
                {
                    FXOptionCall.LogMessage(Logger.Iceberg, (object)"Unable to save: no binary writer.", 16, 'R');
                    return;
                }
                // The state goes into a private memory stream first, which is then handed to the
                // shared writer as one block.
                using (var memoryStream = new MemoryStream())
                {
                    using (var bw = new BinaryWriter(memoryStream))
                    {
                        // A marker and a format version come first; DeserializeFromStream checks
                        // the marker and passes the version to ReadBinaryReaderBase.
                        bw.Write(420799619); // objID marker
                        bw.Write(1);

                        SaveBinaryWriterBase(bw);
                        // This runs while the inner writer and stream are still open, because both
                        // are disposed when the using blocks end.
                        TradeList.AddOrReplaceMemoryStreamInBinaryWriter(binaryWriter, memoryStream);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so a failed save gives the caller no signal.
                Logger.Iceberg.Error(e);
            }
        }

        internal static UnderlyingFutureFendetixCrypto DeserializeFromStream(MemoryStream memoryStream, bool loadAll)
        {
            try
            {
                if (memoryStream == null)
                {
                    FXOptionCall.LogMessage(Logger.Iceberg, (object)"Unable to load: no stream.", 856, '̚');
                    return null;
                }

                // Reading starts from the beginning of the stream whatever its current position;
                // disposing the BinaryReader also closes the caller's stream.
                memoryStream.Seek(0, SeekOrigin.Begin);
                using (var br = new BinaryReader(memoryStream))
                {
                    // objID marker
                    if (br.ReadInt32() != 420799619)
                    {
                        FXOptionCall.LogMessage(Logger.Iceberg, (object)"Unable to load: unexpected object marker.", 493, 'Ư');
                        return null;
                    }

                    // A new instance is built with the parameterless constructor, so its security
                    // type is set before the base state is read into it.
                    var item = new UnderlyingFutureFendetixCrypto();
                    var version = br.ReadInt32();
                    item.ReadBinaryReaderBase(br, version, loadAll);
                    // The post-load hook runs only after all base fields have been read.
                    item.INT_OnDeserialized();
                    return item;
                }
            }
            catch (Exception e)
            {
                // Any read failure is logged and returns null, the same result as a missing stream
                // or a wrong marker.
                Logger.Iceberg.Error(e);
                return null;
            }
        }
    }
}
