/*
 * Models a futures underlying of the FX_FUTURE_FENDETIX security type whose value is linear in
 * price: quantity is scaled by PointValue and LotSize, and payoff is the relative move from the
 * average load price times that scaled quantity. AddTrade runs each order through trading,
 * strategy, hedging and manual-order checks, then creates paper trades. An order that would flip
 * an open position is split into a closing leg and an opening leg. The payoff, curve and chart
 * methods share the same choice of average price and quantity, and add dividend sums only for long
 * positions. WriteBinary and LoadFromStream write and read a format tag and version ahead of the
 * base-class data, so both must agree on that header.
 */
using DataFeed;
using calneVo;
using galdaLio.Trades;
using galdaLio.Strategies;
using galdaLio.Options;
using galdaLio.Options.FX;
using renlaVel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using zalneBex;
using Loader;

namespace galdaLio.Underlyings
    {
    public partial class UnderlyingFutureFendetix : galdaLio.Underlyings.UnderlyingFuture
        {
        /// <summary>
        /// Market P/L price times PointValue and LotSize gives the value of one unit of position in
        /// the asset currency; Quantity is not part of this product.
        /// </summary>
        override public double AverageAmount_AssetCurrency
            {
            get
                {
                return GetProfitLossPrice(ProfitLossPrice.MARKET) * PointValue  * LotSize;
                }
            } // AverageAmount_AssetCurrency

        /// <summary>
        /// Parameterless constructor, used by LoadFromStream before base data is read back; like
        /// the other constructors it sets the security type after the base constructor runs, so
        /// this assignment wins over anything the base set.
        /// </summary>
        public UnderlyingFutureFendetix
            (
            ) : base()
            {
            m_securityType = SecurityType.FX_FUTURE_FENDETIX;
            } // UnderlyingFutureFendetix

        /// <summary>
        /// Binds the underlying to a data feed and symbol selection; the type tag is again set
        /// after the base call.
        /// </summary>
        internal UnderlyingFutureFendetix
            (
            IDataFeed iDataFeed,
            SymbolSelection symbolSelection
            ) : base (iDataFeed, symbolSelection)
            {
            m_securityType = SecurityType.FX_FUTURE_FENDETIX;
            } // UnderlyingFutureFendetix

        /// <summary>
        /// Copy constructor; the type tag is reset after the base copy, whatever the copied
        /// instance held.
        /// </summary>
        public UnderlyingFutureFendetix
            (
            UnderlyingFutureFendetix rhs
            ) : base (rhs)
            {
            m_securityType = SecurityType.FX_FUTURE_FENDETIX;
            } // UnderlyingFutureFendetix

        /// <summary>
        /// Returns null whenever a check rejects the order: trading disabled, zero quantity, no
        /// strategy or settings, a non-hedging order on a hedge security, or a refused manual
        /// confirmation. Otherwise it returns the one or two trades created. The trade list is
        /// created before the zero-quantity check, so even a rejected call can leave m_trades
        /// initialised.
        /// </summary>
        override public System.Collections.Generic.List
            <
            galdaLio.Trades.Trade
            > AddTrade
            (
            double qtyAmount,
            TradeLimitPrice priceType = TradeLimitPrice.MARKET,
            double price = 0.0,
            OrderSource source = OrderSource.MANUAL
            )
            {
            // If trading is not enabled, go away
            if (!CanTrade) return null;

            // Make sure trades list is available
            if (m_trades == null) m_trades = GetNewTradeListInstance();

            // Make sure trade is valid
            if (Math.Abs(qtyAmount) < double.Epsilon)
                return null;

            // Do not allow trading if m_strategy not initialized or its Settings
            // are not available
            if (
                (m_strategy == null)
                ||
                (m_strategy.Settings == null)
               )
                return null;

            // A security used internally for hedging accepts only hedging orders
            // while global hedging is enabled
            if (
                m_useForHedge
                &&
                (source != OrderSource.HEDGING)
                &&
                m_strategy.Settings.GlobalHedgeEnable
               )
                {
                // Hedge securities reject non-hedging orders while global hedging is on, showing
                // an error that names this security, and no trade is created.
                FXOptionFendetixBlackScholesPut.CreateMessageDialog<IWin32Window, string, string>
                    (
                    Resources.Security.ErrorCaption,
                    string.Format(Resources.Security.HedgeSecurityManualOrder, Name),
                    false,
                    null,
                    308,
                    312
                    );
                return null;
                }

            // If manual trading is not allowed, then ask for manual confirmation
            if (
                (source == OrderSource.MANUAL)
                &&
                !m_strategy.CanExecuteManualOrders
               )
                {
                // Only administrators may override the manual trading restriction
                if (!PayoffHighlightElement.IsUserAdmin(864, 829))
                    {
                    // Non-administrators get an error naming the security and the strategy's
                    // suggested name, and the order is dropped.
                    FXOptionBinaryCallWindow.ShowErrorForm<IWin32Window, string, string>
                        (
                        Resources.Security.ErrorCaption,
                        string.Format(Resources.Security.ManualOrdersNotAllowed, Name, m_strategy.GetSuggestedName()),
                        false,
                        null,
                        82,
                        '^'
                        );
                    return null;
                    }

                // Administrators are asked to confirm instead, with confirm and cancel button
                // labels passed to the dialog.
                string message = string.Format(Resources.Security.ManualOrderConfirmation, Name, m_strategy.GetSuggestedName());
                int result = FXOptionTouchPutWindow.ShowDialog<string, string, string, IWin32Window, string, string>
                    (
                    Resources.Security.ManualOrderConfirmation,
                    message,
                    new string[] { Resources.Security.ConfirmButton, Resources.Security.CancelButton },
                    null,
                    OptionBAWCall.DecodeString(9, 7, 1462267962),
                    OptionBAWCall.DecodeString(12, 1, 1462267964),
                    false,
                    OptionBAWCall.DecodeString(6, 8, 1462267957),
                    922,
                    989
                    );
                // Any dialog result other than 100 cancels the order; only a result of 100 goes on
                // to override the strategy's manual-order restriction.
                if (result != 100) return null;

                // Take responsibility of the trade with user confirmation
                m_strategy.OverrideCanExecuteManualOrders();
                } // if (source == OrderSource.MANUAL)

            // Based on Security type, create trades
            double qty = qtyAmount;

            // Forzing limit price
            GetLimitPrice(priceType, price, qty);

            // Prepare to return new trades
            List<Trade> trades = new List<Trade>();

            // Open position, needed to split stop and reverse orders
            OpenPosition openPosition = null;
            // The open position is looked up only when the strategy avoids stop-and-reverse orders
            // and both a symbol and a data feed exist; otherwise it stays null and the order goes
            // out as a single trade.
            if (
                m_strategy.Settings.AvoidStopAndReverseOrders
                &&
                (Symbol != null)
                &&
                (this.DataFeed != null)
               )
                openPosition = this.DataFeed.GetOpenPositionBySymbol(Symbol);

            // Split only when the position is non-zero, the order has the opposite sign and is
            // larger than the position. An opposite order of equal or smaller size only reduces or
            // closes the position and stays one trade: open +3 with order -2 fails the size test
            // and becomes a single -2 trade.
            if (
                (openPosition != null)
                &&
                (Math.Abs(openPosition.Quantity) > double.Epsilon)
                &&
                (Math.Sign(openPosition.Quantity) != Math.Sign(qty))
                &&
                (Math.Abs(qty) > Math.Abs(openPosition.Quantity))
               )
                {
                // Reposition trades into opposite direction
                double qty1 = qty + openPosition.Quantity;
                // The closing leg is the exact opposite of the open position, so it flattens it;
                // the opening leg carries the remainder. Example: open +3, order -5 gives qty2 =
                // -3 and qty1 = -5 + 3 = -2, so the two legs together equal the order.
                double qty2 = -openPosition.Quantity;

                // Trade1 closes the open position, trade2 opens the new one
                PaperTrade trade1 = new PaperTrade(this, qty2, priceType,
                                                   price, source);
                // Both legs use the caller's price type, price and source.
                PaperTrade trade2 = new PaperTrade(this, qty1, priceType,
                                                   price, source);

                // Each trade is marked Created and added both to the position list and to the
                // returned list. The closing leg goes first, so callers and the notifications
                // below see it before the opening leg.
                trade1.SetOrderStatus(OrderStatus.Created, true);
                this.Trades.AddTrade(trade1);
                trades.Add(trade1);

                trade2.SetOrderStatus(OrderStatus.Created, true);
                this.Trades.AddTrade(trade2);
                trades.Add(trade2);
                } // if stop and reverse
            else
                {
                // New trade
                PaperTrade trade = new PaperTrade(this, qty, priceType,
                                                  price, source);

                trade.SetOrderStatus(OrderStatus.Created, true);
                this.Trades.AddTrade(trade);
                trades.Add(trade);
                } // else ...

            // Strategy has changed
            if (m_strategy != null)
                {
                // The strategy is flagged as changed on every accepted order, but recalculation
                // runs only while its events are enabled.
                m_strategy.Changed = true;
                if (m_strategy.EventsEnabled)
                    {
                    // Refresh
                    Calculate();
                    }
                } // if (m_strategy != null)

            // Notify the new trades
            foreach (Trade oTrade in trades)
                {
                // Notifications go out only after all trades are listed and any recalculation has
                // run, in the order the trades were created.
                FireOnAddTrade(oTrade);
                } // foreach (Trade oTrade in trades)

            // Return statement
            return trades;
            } // AddTrade

        /// <summary>
        /// Trades of this underlying are held in a TradePosition tied to this instance.
        /// </summary>
        override protected TradeList GetNewTradeListInstance()
            {
            return new TradePosition(this);
            } // GetNewTradeListInstance

        /// <summary>
        /// Same as the parameterless overload, but built from an existing list.
        /// </summary>
        override protected TradeList GetNewTradeListInstance(TradeList rhs)
            {
            return new TradePosition(this, rhs);
            } // GetNewTradeListInstance

        /// <summary>
        /// Order-status notifications from the feed become paper trades of this underlying.
        /// </summary>
        override protected Trade CreateTradeFromOrderStatusNotification(DataFeed.SingleRealMarketOrder order)
            {
            return new PaperTrade(this, order);
            } // CreateTradeFromOrderStatusNotification

        /// <summary>
        /// Amount to be hedged to get back to delta neutral.
        /// </summary>
        override protected double GetAmountToHedge(double price = double.NaN)
            {
            // Correction quantity scaled by LotSize and PointValue; the price argument is not
            // used.
            return m_correctionQuantity * LotSize * PointValue;
            } // GetAmountToHedge

        /// <summary>
        /// Returns the percentage of delta that is affected by this security.
        /// </summary>
        override protected double GetDeltaPercent(DateTime analysisDate)
            {
            // Quantity as a fraction of one hundred: a quantity of 50 gives 0.5. The analysis date
            // is not used.
            return this.Quantity * 0.01;
            } // GetDeltaPercent

        override protected double GetMarkToMarket()
            {
            // Mark-to-market is the scaled quantity alone, with no price term: 2 lots, PointValue
            // 10 and LotSize 100 give 2000.
            return Quantity * PointValue * LotSize;
            } // GetMarkToMarket

        override protected double GetNotionalDelta_AssetCurrency(double exchangeRate)
            {
            // Notional delta in the asset currency is the raw quantity, whatever exchange rate is
            // passed in.
            return Quantity;
            } // GetNotionalDelta_AssetCurrency

        override protected double GetNotionalDelta
            (
            double notionalDeltaAssetCurrency,
            double exchangeRate
            )
            {
            // Converts the asset-currency delta by multiplying by the exchange rate: 4 at rate 1.1
            // gives 4.4.
            return notionalDeltaAssetCurrency * exchangeRate;
            } // GetNotionalDelta

        public override double GetCommitment()
            {
            // Commitment is the raw quantity, without PointValue or LotSize scaling.
            return Quantity;
            } // GetCommitment


        /// <summary>
        /// Bounds follow a linear position; both outputs stay 0 for a flat position.
        /// </summary>
        override internal void GetProfitLossBounds
            (
            out double maxProfit,
            out double maxLoss
            )
            {
            // Prepare return values
            maxProfit = maxLoss = 0.0;

            // No position, no profit or loss
            if (Math.Abs(Quantity) < double.Epsilon)
                return;

            // Long positions have unbounded profit and a loss equal to the negated scaled
            // quantity, so Quantity 2, PointValue 10 and LotSize 1 give maxLoss -20. Short
            // positions mirror this: Quantity -2 gives maxProfit 20 and unbounded loss.
            if (Quantity > 0.0)
                {
                maxProfit = double.PositiveInfinity;
                maxLoss = -Quantity * PointValue * LotSize;
                }
            else
                {
                maxProfit = -Quantity * PointValue * LotSize;
                maxLoss = double.NegativeInfinity;
                }
            } // GetProfitLossBounds

        /// <summary>
        /// Payoff at one price is the relative move from the average load price times the scaled
        /// quantity, plus dividends for long positions.
        /// </summary>
        override public double GetPayoffAt
            (
            double xPrice,
            DateTime analysisDate,
            double referencePrice,
            bool showDividends = true,
            TradeSelection selection = TradeSelection.ALL
            )
            {
            double averageLoadPrice = 0.0, quantity = 0.0, payoff = 0.0;
            
            if (IsDisposed)
                return 0.0;

            // Selection chooses which average price and quantity feed the payoff. A value outside
            // these three cases leaves both at their initial zero, so the result is 0.
            switch (selection)
                {
                case TradeSelection.ALL:
                    averageLoadPrice = AverageLoadPrice;
                    quantity = Quantity * PointValue * LotSize;
                break;

                case TradeSelection.PAPER_TRADING:
                    averageLoadPrice = PaperTradingAverageLoadPrice;
                    quantity = PaperTradingQuantity * PointValue * LotSize;
                break;

                case TradeSelection.REAL_MARKET:
                    averageLoadPrice = RealMarketAverageLoadPrice;
                    quantity = RealMarketQuantity * PointValue * LotSize;
                break;
                } // switch selection

            if (Math.Abs(quantity) < double.Epsilon)
                {
                return 0.0;
                } // if (Math.Abs(quantity) < double.Epsilon)

            // A non-positive average price would make the price ratio meaningless, so the payoff
            // is 0.
            if (averageLoadPrice < double.Epsilon)
                return 0.0;

            payoff = 0.0;
            // Dividends from now to the analysis date are summed and scaled by the quantity, only
            // for long positions with showDividends set and dividends present.
            if (
                showDividends
                &&
                (quantity > 0.0)
                &&
                (m_dividends != null)
               )
                payoff = PayoffHighlightElement.ComputeSum<Dividends>
                    (
                    m_dividends,
                    DateTime.Now,
                    analysisDate,
                    '\u039D',
                    983
                    ) * quantity;

            // Example: average 100, price 110 and scaled quantity 1000 give (1.1 - 1) * 1000 =
            // 100, plus any dividends.
            return ((xPrice / averageLoadPrice) - 1) * quantity + payoff;
            } // GetPayoffAt

        /// <summary>
        /// Evaluates the same linear payoff as GetPayoffAt at numSteps evenly spaced prices. The
        /// step is (xMax - xMin) / numSteps, so the last point falls one step short of xMax: xMin
        /// 90, xMax 110 and 4 steps give 90, 95, 100, 105.
        /// </summary>
        override public double[] GetCurvePayoff
            (
            double xMin,
            double xMax,
            int numSteps,
            DateTime analysisDate,
            bool showDividends = true,
            TradeSelection selection = TradeSelection.ALL
            )
            {
            // Prepare vars
            object retval = null;
            double averageLoadPrice = 0.0, quantity = 0.0, dd = 0.0, dx = 0.0, xx = 0.0;
            int i = 0;

            // Returns null for a disposed instance or for fewer than one step.
            if (
                IsDisposed
                ||
                (numSteps < 1)
               )
                return null;

            // Prepare to return data
            retval = new double[numSteps];

            // Same selection rules as GetPayoffAt.
            switch (selection)
                {
                case TradeSelection.ALL:
                    averageLoadPrice = AverageLoadPrice;
                    quantity = Quantity * PointValue * LotSize;
                break;

                case TradeSelection.PAPER_TRADING:
                    averageLoadPrice = PaperTradingAverageLoadPrice;
                    quantity = PaperTradingQuantity * PointValue * LotSize;
                break;
                
                case TradeSelection.REAL_MARKET:
                    averageLoadPrice = RealMarketAverageLoadPrice;
                    quantity = RealMarketQuantity * PointValue * LotSize;
                break;
                } // switch selection

            // A flat selection returns null, while a non-positive average price returns the
            // zero-filled array allocated above.
            if (Math.Abs(quantity) < double.Epsilon)
                {
                return null;
                } // if (Math.Abs(quantity) < double.Epsilon)

            // Zero price cannot be tested
            if (averageLoadPrice < double.Epsilon)
                return (double[])retval;

            // Dividends are computed once and added as the same offset to every point of the
            // curve.
            dd = 0.0;
            if (
                showDividends
                &&
                (quantity > 0.0)
                &&
                (m_dividends != null)
               )
                dd = PayoffHighlightElement.ComputeSum<Dividends>
                    (
                    m_dividends,
                    DateTime.Now,
                    analysisDate,
                    '\u0375',
                    831
                    ) * quantity;

            // Step between points
            dx = (xMax - xMin) / numSteps;

            // Calculate the first point
            xx = xMin;

            // Loop for futures data
            while (i < numSteps)
                {
                // y-cordinate
                ((double[])retval)[i] = ((xx / averageLoadPrice) - 1) * quantity + dd;

                // next x-coordinate
                xx += dx;

                // Increment index
                i++;
                } // while (i < numSteps)

            // Return statement
            return (double[])retval;
            } // GetCurvePayoff

        /// <summary>
        /// Delta curve is flat: every point holds the raw Quantity, unscaled and independent of
        /// price and date.
        /// </summary>
        override public double[] GetCurveDelta
            (
            double xMin,
            double xMax,
            int numSteps,
            DateTime analysisDate
            )
            {
            // Prepare vars
            object retval = null;
            double dy = 0.0;
            int i = 0;

            // Returns null when disposed or when numSteps is below one; otherwise the array has
            // numSteps entries.
            if (
                IsDisposed
                ||
                (numSteps < 1)
               )
                return null;

            retval = new double[numSteps];

            // Position
            dy = this.Quantity;

            // Loop
            while (i < numSteps)
                {
                ((double[])retval)[i] = dy;

                // Increment index
                i++;
                } // while (i < numSteps)

            // Return statement
            return (double[])retval;
            } // GetCurveDelta

        // Get payoff in a given analysis date and for given range,
        // Needed to plot the payoff chart.
         override public PayoffChartData GetPayoffChartData
            (
            double xMin,
            double xMax,
            int numSteps,
            ref DateTime expiryDate,
            ref DateTime atnowDate,
            ref DateTime montecarloDate,
            double referencePrice
            )
            {
            // Prepare return value.
            PayoffChartData retval = null;

            // Value of the payoff
            double averageLoadPrice = 0.0;
            double quantity = 0.0;
            double dx = 0.0;
            double xx = 0.0;
            double dividends = 0.0;
            int i = 0;

            // Unlike the curve methods, this one has no trade selection and always uses the
            // combined position.
            if (IsDisposed) return null;

            if (numSteps < 1) return null;

            // A flat position returns the chart data right after sizing, without filling any
            // curve.
            retval = new PayoffChartData();
            // The number of points is set as the curve points
            // for horizontal axis.
            retval.SetNumPoints(numSteps);

            // If there is no quantity there is no payoff.
            if (Math.Abs(Quantity) < double.Epsilon)
                return retval;

            // Quantity is scaled only after the flat check, which tests the unscaled Quantity.
            averageLoadPrice = AverageLoadPrice;
            quantity = Quantity * PointValue * LotSize;

            // Zero price cannot be tested
            if (averageLoadPrice < double.Epsilon)
                return retval;

            // Same spacing as GetCurvePayoff: the points start at xMin and the last one lies one
            // step below xMax.
            dx = (xMax - xMin) / numSteps;
            xx = xMin;

            // Payoff at now
            while (i < numSteps)
                {
                // The at-now payoff has no dividends; they are added below only to the expiry and
                // Monte Carlo curves.
                retval.AtNow[i] = ((xx / averageLoadPrice) - 1) * quantity;

                // next x-coordinate
                xx += dx;

                // Increment index
                i++;
                } // while (i < numSteps)

            // Expiry and Monte Carlo payoffs start from the payoff at now
            Array.Copy(retval.AtNow, retval.AtExpiry, retval.NumPoints);
            // Both copies are taken before any dividends are added, so each of those curves
            // receives its own sum.
            Array.Copy(retval.AtNow, retval.AtMontecarlo, retval.NumPoints);

            // Dividends for long positions
            if (
                (quantity > 0.0)
                &&
                (m_dividends != null)
               )
                {
                // Dividends between the at-now and expiry dates are added to every expiry point,
                // and only when the sum is non-zero.
                dividends = PayoffHighlightElement.ComputeSum<Dividends>(m_dividends, atnowDate, expiryDate, 'X', 18);
                if (Math.Sign(dividends) != 0)
                    PayoffChartData.AddValueToArray(ref retval.AtExpiry, dividends);

                // When the Monte Carlo date equals the expiry date, the expiry sum is reused;
                // otherwise the sum is recomputed up to the Monte Carlo date.
                if (montecarloDate != expiryDate)
                    dividends = PayoffHighlightElement.ComputeSum<Dividends>(m_dividends, atnowDate, montecarloDate, '\u0229', 611);

                if (Math.Sign(dividends) != 0)
                    PayoffChartData.AddValueToArray(ref retval.AtMontecarlo, dividends);
                } // if dividends

            // Greeks
            PayoffChartData.SetArrayValue(ref retval.DeltaCurve, quantity);
            // Delta is the scaled quantity at every point, and gamma, theta, vega and rho are
            // zeroed because the payoff is linear in price.
            Array.Clear(retval.GammaCurve, 0, retval.NumPoints);
            Array.Clear(retval.ThetaCurve, 0, retval.NumPoints);
            Array.Clear(retval.VegaCurve, 0, retval.NumPoints);
            Array.Clear(retval.RhoCurve, 0, retval.NumPoints);

            // Return chart data.
            return retval;
            } // GetPayoffChartData

        // Protected methods
        override internal void WriteBinary
            (BinaryWriter bw)
            {
            // Errors, including a null writer, are logged and not rethrown.
            try
                {
                // Avoid null reference
                if (bw == null)
                    {
                    Logger.Iceberg.Error(
                                    Resources.Strategy.INT_INVALID_BW_REF
                                    + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString());
                    return;
                    }

                // Content is built in a memory stream: the format tag, version 1, then the
                // base-class data. LoadSave.Write then passes the buffer to bw. LoadFromStream
                // expects the same tag first.
                using (MemoryStream ms = new MemoryStream())
                    {
                    using (BinaryWriter writer = new BinaryWriter(ms))
                        {
                        // File format
                        writer.Write(400518582);

                        // File version
                        writer.Write(1);

                        // Write Base class information
                        SaveBinaryWriterBase(writer);

                        // Writing done.
                        LoadSave.Write(bw, ms);
                        }
                    }
                }
            catch (Exception ex)
                {
                Logger.Iceberg.Error(ex);
                }
            } // WriteBinary

        /// <summary>
        /// Reads back what WriteBinary wrote. It checks the format tag, passes the version and the
        /// avoidDependencies flag to the base reader, then runs the post-deserialization hook.
        /// Returns null on a null stream, a wrong tag or any exception.
        /// </summary>
        internal static UnderlyingFutureFendetix LoadFromStream
            (
            MemoryStream ms,
            bool avoidDependencies
            )
            {
            try
                {
                // Avoid null reference
                if (ms == null)
                    {
                    Logger.Iceberg.Error(
                                    Resources.Strategy.INT_INVALID_BW_REF
                                    + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString());
                    return null;
                    }

                // Reset the stream
                ms.Seek(0, SeekOrigin.Begin);

                // The stream is rewound first, so the tag is read from its start whatever the
                // caller's position was. Disposing the reader also closes ms.
                using (BinaryReader reader = new BinaryReader(ms))
                    {
                    // Check
                    if (reader.ReadInt32() != 400518582)
                        {
                        Logger.Iceberg.Error(
                                        Resources.Strategy.INT_STG_SETTINGS_INVALID
                                        + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString());
                        return null;
                        }

                    // A fresh instance from the parameterless constructor receives the base data;
                    // the version is read next and passed through without being checked here.
                    UnderlyingFutureFendetix current = new UnderlyingFutureFendetix();

                    int version = reader.ReadInt32();

                    current.ReadBinaryReaderBase(reader, version, avoidDependencies);
                    // The post-deserialization hook runs only after all base data has been read.
                    current.INT_OnDeserialized();
                    return current;
                    } // using BinaryReader
                } // try
            catch (Exception ex)
                {
                Logger.Iceberg.Error(ex);
                return null;
                }
            } // LoadFromStream
        } // UnderlyingFutureFendetix
    } // namespace galdaLio.Underlyings
