/*
 * Values an FX put option and manages its trades, filling in the valuation, break-even, risk and
 * payoff hooks its option base classes call. Most figures read an exchange rate from the
 * underlying's net price at the expiry date and apply it to strike, premium or time value.
 * AddTrade runs a chain of permission checks, then creates one pending OptionTrade or a
 * close-and-open pair. It adds them to the trade list, marks the strategy changed, recalculates
 * and fires add events in creation order. Payoff before expiry comes from a temporary copy of the
 * pricing calculator; at expiry it comes from the intrinsic put value divided by the price.
 */
using App.Trading;
using galdaLio.Analysis;
using galdaLio.Portfolio;
using galdaLio.Resources;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace galdaLio
{
    public class FXOptionFendetixBlackScholesPutCrypto : OptionPut
    {
        public FXOptionFendetixBlackScholesPutCrypto()
        {
            m_securityType = global::DataFeed.SecurityType.FX_OPTION_FENDETIX_BLACKSCHOLES_PUT_CRYPTO;
            Calculator = new elbeRen.FX.BlackScholes.FXOptionCalcBlackScholesPutFendetix();
        }

        public FXOptionFendetixBlackScholesPutCrypto(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = global::DataFeed.SecurityType.FX_OPTION_FENDETIX_BLACKSCHOLES_PUT_CRYPTO;
            Calculator = new elbeRen.FX.BlackScholes.FXOptionCalcBlackScholesPutFendetix();
        }

        /// <summary>
        /// A copy takes its calculator from rhs's calculator through a helper; a fresh calculator
        /// is used only when rhs or its calculator is null, so the copy never ends up without one.
        /// </summary>
        public FXOptionFendetixBlackScholesPutCrypto(FXOptionFendetixBlackScholesPutCrypto rhs) : base(rhs)
        {
            m_securityType = global::DataFeed.SecurityType.FX_OPTION_FENDETIX_BLACKSCHOLES_PUT_CRYPTO;
            if (rhs != null && rhs.Calculator != null)
            {
                Calculator = FXOptionCallBarrier.GetSymbolSelection<elbeRen.OptionCalc>(rhs.Calculator, 'ʪ', 755);
                return;
            }

            Calculator = new elbeRen.FX.BlackScholes.FXOptionCalcBlackScholesPutFendetix();
        }

        /// <summary>
        /// Runs once before the type is first used, so resource resolution is hooked before any
        /// instance looks up strings.
        /// </summary>
        static FXOptionFendetixBlackScholesPutCrypto()
        {
            SecurityTooltip_it.HookResourceResolve();
        }

        #region Overrides - OptionBase

        /// <summary>
        /// Contract notional in the quote currency, converted by dividing by the exchange rate.
        /// Example: PointValue 1, LotSize 100, Strike 1.2 gives 120; a rate of 1.5 yields 80. If
        /// the rate fails the price check, the undivided 120 is returned.
        /// </summary>
        protected override double GetContractExerciseValue()
        {
            double value = 0, exchRate = 0;
            if (m_underlying == null) return 0;
            value = PointValue * LotSize * Strike;
            exchRate = m_underlying.GetNetPrice(Resources.PortfolioData.GetString('\u009B', 140), TradingClass, ExpiryDate, m_underlying.Last);
            if (IsValidPriceRange(exchRate, 146, 180)) value /= exchRate;
            return value;
        }

        #endregion // Overrides - OptionBase

        #region Overrides - Derivative

        /// <summary>
        /// Break-even is strike minus premium times exchange rate. Example: strike 1.20, average
        /// price 0.02 and rate 1.5 give 1.17. An invalid average load price is replaced by the MID
        /// profit/loss price first.
        /// </summary>
        protected override double GetBreakEvenPoint()
        {
            if (m_underlying == null) return 0;

            var strk = Strike;
            var px = AverageLoadPrice;

            if (!IsValidPriceRange(px, 740, 706))
                px = GetProfitLossPrice(global::DataFeed.ProfitLossPrice.MID);

            var xr = m_underlying.GetNetPrice(Resources.PortfolioData.GetString('ƌ', 411), TradingClass, ExpiryDate, m_underlying.Last);
            return strk - px * xr;
        }

        /// <summary>
        /// Starts from a figure taken from the calculator and subtracts avgPrice times the exchange
        /// rate. A flagged avgPrice falls back to the MID price, and a near-zero one to the
        /// theoretical quote when there is one. Example: 1.2 - 0.03 * 2 = 1.14. The result is
        /// clamped at zero.
        /// </summary>
        protected override double GetContractBreakEvenPoint(double avgPrice = double.NaN)
        {
            double bep = 0, xr;
            if ((object)Calculator == null) return 0;
            if (m_underlying == null) return 0;

            bep = UnderlyingFuture.CalculateOptionSensitivity<elbeRen.OptionCalc>(Calculator, 'ƫ', 408);

            if (galdaLio.Underlying.IsInvalidNumber(avgPrice, 616, 636) || galdaLio.Underlying.IsInvalidNumber(avgPrice, 665, 652))
                avgPrice = GetProfitLossPrice(global::DataFeed.ProfitLossPrice.MID);

            if (avgPrice < double.Epsilon && theoreticalQuote != null)
                avgPrice = UnderlyingCurrencyCross.ReadQuotationMetric<beeTheoreticals.TheoreticalQuotation>(theoreticalQuote, 'Ś', 272);

            xr = m_underlying.GetNetPrice(Resources.PortfolioData.GetString('Ã', 212), TradingClass, ExpiryDate, m_underlying.Last);
            bep -= avgPrice * xr;
            if (bep < 0) bep = 0;
            return bep;
        }

        /// <summary>
        /// Commitment is delta scaled by the position multiplier.
        /// </summary>
        public override double GetCommitment()
        {
            return (Delta) * PositionMultiplier;
        }

        /// <summary>
        /// Delta * Bid / Ask². Example: delta -0.4, bid 0.05, ask 0.06 gives about -5.56. Zero when
        /// either quote fails the price check.
        /// </summary>
        protected override double GetElasticity()
        {
            if (!IsValidPriceRange(Bid, 431, 393)) return 0;
            if (!IsValidPriceRange(Ask, 228, 194)) return 0;
            return Delta * Bid / Math.Pow(Ask, 2);
        }

        /// <summary>
        /// Time value converted by the exchange rate, expressed per 100 of strike. Example: rate
        /// 1.5, time value 0.01, strike 1.2 gives 1.25. Zero is returned when the
        /// calculator-derived figure is below epsilon or timeValue is flagged invalid.
        /// </summary>
        protected override double GetTimeValueStrikeRatio(double timeValue)
        {
            if (Calculator == null) return 0;
            if (m_underlying == null) return 0;
            if (galdaLio.Underlying.IsInvalidNumber(timeValue, 653, 665) || galdaLio.Underlying.IsInvalidNumber(timeValue, 5, 16)) return 0;
            if (UnderlyingFuture.CalculateOptionSensitivity<elbeRen.OptionCalc>(Calculator, 'b', 81) < double.Epsilon) return 0;

            return (m_underlying.GetNetPrice(Resources.PortfolioData.GetString('<', 43), TradingClass, ExpiryDate, m_underlying.Last) * timeValue * 100) / Calculator.Strike;
        }

        #endregion // Overrides - Derivative

        #region Overrides - Security

        public override List<Trade> AddTrade(double qtyAmount,
            DataFeed.TradeLimitPrice priceType = global::DataFeed.TradeLimitPrice.THEO,
            double price = 0,
            OrderSource source = OrderSource.MANUAL)
        {
            if (CanTrade == false)
                return null;

            // The trade list is created lazily on the first trade, as a persistent list.
            if (m_trades == null)
                m_trades = GetNewTradeListInstance();

            if (PersistentTradeList.TransformValue(qtyAmount, 734, 'ʓ') < double.Epsilon)
                return null;

            if (m_strategy == null || m_strategy.Settings == null)
                return null;

            // A security used for hedging accepts only hedging orders while global hedging is on;
            // any other source gets a warning and no trade.
            if (m_useForHedge && source != OrderSource.HEDGING && m_strategy.Settings.GlobalHedgeEnable)
            {
                PortfolioViewCommitmentSettings.ShowMessage<IWin32Window, string, string>(
                    Resources.Security.GetMessageCaption(),
                    galdaLio.Underlying.FormatWithArgs<object, string>(Resources.Security.GetHedgeEnabledWarning(), Name, 88, 'O'),
                    false, null, 476, 400);
                return null;
            }

            // Manual orders blocked by the strategy can go through only for an administrator who
            // confirms the dialog. Any result other than 100 aborts, and confirming lifts the
            // block on the strategy. Everyone else is warned and refused.
            if (source == OrderSource.MANUAL && !m_strategy.CanExecuteManualOrders)
            {
                if (UnderlyingForward.IsAdministrator(958, 897))
                {
                    string question = AutoHedgeThreshold.FormatMessage<string, object, object>(
                        Resources.Security.GetManualOrderConfirmation(), Name, m_strategy.GetSuggestedName(), 232, 250) as string;

                    if (WarrantPut.ShowDialog<string, string, string, string, string, IWin32Window>(
                            Resources.Security.GetManualOrderConfirmation(),
                            question,
                            new string[] { Resources.Security.GetConfirmButtonText(), Resources.Security.GetCancelButtonText() },
                            null,
                            EquityChartTemplate.ResolveText(4, null, 129501545, 13),
                            EquityChartTemplate.ResolveText(2, null, 129501551, 29),
                            false,
                            EquityChartTemplate.ResolveText(7, null, 129501546, 6),
                            871, 841) != 100)
                    {
                        return null;
                    }

                    m_strategy.OverrideCanExecuteManualOrders();
                }
                else
                {
                    string warning = AutoHedgeThreshold.FormatMessage<string, object, object>(
                        Resources.Security.GetManualOrdersDisabledWarning(), Name, m_strategy.GetSuggestedName(), 887, 869) as string;

                    FXOptionEuropeanPutBarrierDownOut.ShowTaskDialog<string, IWin32Window, string>(
                        Resources.Security.GetMessageCaption(), warning, false, null, 'ʮ', 701);
                    return null;
                }
            }

            double quantity = qtyAmount;
            var addedTrades = new List<Trade>();
            bool reversed = false;

            // With stop-and-reverse avoidance on, an order that flips an open position's sign and
            // is larger than it is split in two. Example: position 10 and order -15 give a close
            // trade of -10 and an open trade of -5.
            if (m_strategy.Settings.AvoidStopAndReverseOrders
                && FXOptionPutBarrier.SymbolsDiffer<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(Symbol, null, 'Ō', 256)
                && (object)this.DataFeed != null)
            {
                var position = this.DataFeed.GetOpenPositionBySymbol(Symbol);
                if (position != null
                    && PersistentTradeList.TransformValue(position.Quantity, 137, 'Ä') > double.Epsilon
                    && PortfolioViewCommitmentSettings.GetSign(position.Quantity, 118, 23) != PortfolioViewCommitmentSettings.GetSign(quantity, 522, 619)
                    && PersistentTradeList.TransformValue(quantity, 436, 'ǹ') > PersistentTradeList.TransformValue(position.Quantity, 122, '7'))
                {
                    double openQty = quantity + position.Quantity;
                    double closeQty = -position.Quantity;

                    var closeTrade = new OptionTrade(this, closeQty, priceType, price, source);
                    var openTrade = new OptionTrade(this, openQty, priceType, price, source);

                    if (closeTrade == null || openTrade == null)
                    {
                        if (closeTrade != null)
                            closeTrade.ReleaseResources();
                        if (openTrade != null)
                            openTrade.ReleaseResources();
                        return null;
                    }

                    // Close is registered before open, and addedTrades keeps that order for the
                    // add events fired below.
                    closeTrade.SetOrderStatus(global::DataFeed.OrderStatus.PENDING, true);
                    Trades.AddTrade(closeTrade);
                    addedTrades.Add(closeTrade);

                    openTrade.SetOrderStatus(global::DataFeed.OrderStatus.PENDING, true);
                    Trades.AddTrade(openTrade);
                    addedTrades.Add(openTrade);

                    reversed = true;
                }
            }

            // Without a split, the whole quantity becomes one pending trade.
            if (!reversed)
            {
                var singleTrade = new OptionTrade(this, quantity, priceType, price, source);
                if (singleTrade == null)
                    return null;

                singleTrade.SetOrderStatus(global::DataFeed.OrderStatus.PENDING, true);
                Trades.AddTrade(singleTrade);
                addedTrades.Add(singleTrade);
            }

            // Marking the strategy changed comes before the add events, and recalculation runs
            // only when strategy events are enabled.
            if (m_strategy != null)
            {
                m_strategy.Changed = true;
                if (m_strategy.EventsEnabled)
                    Calculate();
            }

            foreach (var addedTrade in addedTrades)
                FireOnAddTrade(addedTrade);

            return addedTrades;
        }

        protected override TradeList GetNewTradeListInstance()
        {
            return new PersistentTradeList(this);
        }

        protected override TradeList GetNewTradeListInstance(TradeList rhs)
        {
            return new PersistentTradeList(this, rhs);
        }

        /// <summary>
        /// Trades reported through order-status notifications are built straight from the order.
        /// </summary>
        protected override Trade CreateTradeFromOrderStatusNotification(DataFeed.SingleRealMarketOrder order)
        {
            return new OptionTrade(this, order);
        }

        #endregion // Overrides - Security

        #region Overrides - OptionPut

        /// <summary>
        /// Profit or loss of the selected trades at underlying price xPrice on analysisDate.
        /// positionQty holds the average load price despite its name. A selection outside the three
        /// cases leaves both values zero.
        /// </summary>
        public override double GetPayoffAt(double xPrice, System.DateTime analysisDate, double referencePrice,
                    bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            double targetQty = 0, positionQty = 0, grossTargetValue = 0, mt = 0;

            try
            {
                if (IsDisposed) return 0;

                switch (selection)
                {
                    case TradeSelection.ALL:
                        targetQty = Quantity;
                        positionQty = AverageLoadPrice;
                        break;

                    case TradeSelection.PAPER_TRADING:
                        targetQty = PaperTradingQuantity;
                        positionQty = PaperTradingAverageLoadPrice;
                        break;

                    case TradeSelection.REAL_MARKET:
                        targetQty = RealMarketQuantity;
                        positionQty = RealMarketAverageLoadPrice;
                        break;
                }
                grossTargetValue = targetQty * PointValue * LotSize;
                if (PersistentTradeList.TransformValue(targetQty, 590, 'ȃ') < double.Epsilon) return 0;

                // A DateTime.MinValue analysis date, as the helper checks it, yields zero.
                if (OptionFiniteDiffAmericanCall.CompareDates(analysisDate, DateTime.MinValue, 73, 5)) return 0;

                TimeSpan tsSpan = GenericComparer.GetTimeDifference(m_expiryDate, analysisDate, 767, 651);
                // At half a day or more before expiry, the option is repriced on a calculator
                // copy; otherwise the intrinsic value below is used.
                if (PortfolioViewCashFlowSettings.GetTotalDays(ref tsSpan, 1021, 1008) >= 0.5)
                {
                    elbeRen.OptionCalc opzCopy = null;

                    try
                    {
                        opzCopy = CreateOptionCalcCopy(true) as elbeRen.OptionCalc;
                        // Calculation is switched off while date, volatility and underlying price
                        // change, and switched back on so the price is computed once on the final
                        // inputs.
                        FXOptionTouchPut.SetCalcEnabled(opzCopy, false, 'ν', 'Ψ');
                        SecurityTooltip_it.SetAnalysisDate(opzCopy, analysisDate, 'ɶ', 637);

                        // The recalculated volatility falls back to the underlying's historical
                        // volatility when it is below epsilon.
                        double sdMerge = PayoffRecalculateVolatility(referencePrice);
                        if (sdMerge < double.Epsilon && m_underlying != null)
                            sdMerge = m_underlying.HistoricalVolatility;

                        FXOptionTouchPut.SetVolatility(opzCopy, sdMerge, 450, 478);
                        OptionFutureBinomialCall.SetUnderlyingPrice(opzCopy, xPrice, '¢', 147);
                        FXOptionTouchPut.SetCalcEnabled(opzCopy, true, 'ɬ', 'ɹ');

                        // (theoretical price - average load price) * gross value.
                        mt = -(positionQty * grossTargetValue) + (ItemSnapshot.GetPrice(opzCopy, 'Τ', 'ϡ') * grossTargetValue);
                        return mt;
                    }
                    finally
                    {
                        // The copy is disposed even when pricing throws or returns early.
                        if (opzCopy != null)
                            (opzCopy as IDisposable).Dispose();
                    }
                }

                // Intrinsic put payoff divided by the price. Example: strike 1.2, x 1.0, gross
                // 1000, average 0.05 gives -50 + 0.2 * 1000 / 1.0 = 150.
                mt = -positionQty * grossTargetValue;
                if (xPrice < Calculator.Strike)
                {
                    mt = mt - (xPrice - Calculator.Strike) * grossTargetValue / xPrice;
                }
                return mt;
            }
            catch (Exception t)
            {
                // Errors are logged and reported as zero payoff rather than raised to the caller.
                zalneBex.Logger.Iceberg.Error(t);
                return 0;
            }
        }

        #endregion // Overrides - OptionPut


        /// <summary>
        /// Adds the at-expiry payoff for numSteps prices starting at x and rising by step. It adds
        /// to existing buffer contents rather than overwriting them. A null or too-short buffer is
        /// left untouched.
        /// </summary>
        protected override void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer,
                                                    int numSteps,
                                                    double x,
                                                    double step,
                                                    double pm,
                                                    double multiplier)
        {
            if (dstBuffer == null) return;
            if (dstBuffer.Length < numSteps) return;

            for (int i = 0; ; i++)
            {
                if (i >= numSteps) break;
                if (x < UnderlyingFuture.CalculateOptionSensitivity<elbeRen.OptionCalc>(Calculator, '\u001C', 47))
                {
                    // Example: strike 1.2, x 1.0 and multiplier 100 add 20 to the slot.
                    dstBuffer[i] -= (x - UnderlyingFuture.CalculateOptionSensitivity<elbeRen.OptionCalc>(Calculator, '\u0301', 818)) * multiplier / x;
                }
                x += step;
            }
        }

        /// <summary>
        /// Serialization is handed to the shared binary writer with a fixed identifier.
        /// </summary>
        internal override void WriteBinary(System.IO.BinaryWriter writer)
        {
            SaveBinaryWriter(writer, 345447346);
        }

        /// <summary>
        /// Only the price reaches the check; the two key arguments do not affect the result.
        /// </summary>
        internal static bool IsValidPriceRange(double price, short key1, short key2)
        {
            return calneVo.Extensions.IsValidPrice(price);
        }

        /// <summary>
        /// Returns the ticks without modifying the referenced date.
        /// </summary>
        internal static long GetTicks(ref DateTime date, char key1, char key2)
        {
            return date.Ticks;
        }

        /// <summary>
        /// Returns a new date; the referenced date is left unchanged because AddMinutes does not
        /// mutate.
        /// </summary>
        internal static DateTime AddMinutesToDate(ref DateTime date, double minutes, int key1, int key2)
        {
            return date.AddMinutes(minutes);
        }

        /// <summary>
        /// Pumps the Windows message queue, so other UI event handlers can run before this returns.
        /// </summary>
        internal static void ProcessPendingEvents(int key1, short key2)
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Chooses the field from key XOR selector minus 124. Key 124 with selector 0 sets Delta,
        /// key 125 with selector 0 sets TimeValue, and any other result changes nothing.
        /// </summary>
        internal static void SetDeltaAndTimeValue<T>(T point, double value, int selector, char key) where T : AnalysisPointData
        {
            switch ((key ^ selector) - 124)
            {
                case 0:
                    point.Delta = value;
                    break;
                case 1:
                    point.TimeValue = value;
                    break;
            }
        }
    }
}
