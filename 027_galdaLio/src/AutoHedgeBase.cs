/*
 * Computes and sends delta-hedging orders for one strategy. ApplySuggest adds up the
 * DeltaProtection of the hedge instruments and spreads it through ApplyAdjustmentGroup, first over
 * the macro group and then, by recursion, over the fine-tune group; the result is written into
 * each security's CorrectionQuantity. AutoHedge runs under a lock. It checks several throttles and
 * CheckHedgeConditions, then turns each CorrectionQuantity into hedging trades, folding pending
 * ones in, and places them according to the strategy's placement mode. m_lastExecTime and
 * m_lastExecMainUnderlyingPrice are shared: AutoHedge writes them, and CheckFrequency and
 * IsAutoHedgeIntervalElapsed read them. Most methods log exceptions and return an empty list, zero
 * or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;

namespace galdaLio
{
    /// <summary>
    /// Most members are virtual or protected, so a derived class can replace single steps of the
    /// flow. GetQuantityBlock is the one private static helper.
    /// </summary>
    public class AutoHedgeBase
    {
        /// <summary>
        /// Source of settings, securities, main underlying, filters and session state for every
        /// decision. Most methods return early when it or its Settings is null.
        /// </summary>
        protected StrategyContext strategy;

        /// <summary>
        /// Wall-clock time of the last AutoHedge pass that reached a security. The 60-second guard,
        /// CheckFrequency and IsAutoHedgeIntervalElapsed all measure from it. MinValue counts as
        /// "never run" in those checks, but the constructor replaces it.
        /// </summary>
        protected DateTime m_lastExecTime = DateTime.MinValue;

        /// <summary>
        /// Main underlying Last price recorded at the last AutoHedge pass, and NaN until set.
        /// HEDGE_FREQ_PERCENT measures the price move from this value, so that mode stays off while
        /// the value fails the price-range check.
        /// </summary>
        protected double m_lastExecMainUnderlyingPrice = double.NaN;

        /// <summary>
        /// Lets callers read or reset the reference price that percent-frequency hedging compares
        /// against.
        /// </summary>
        public virtual double LastExecMainUnderlyingPrice
        {
            get
            {
                return m_lastExecMainUnderlyingPrice;
            }

            set
            {
                m_lastExecMainUnderlyingPrice = value;
            }
        }

        /// <summary>
        /// Monitor object that serializes AutoHedge passes. AutoHedge creates a new one if this
        /// field was set to null.
        /// </summary>
        protected object locker = new object();

        /// <summary>
        /// The last run is set one minute into the future, which holds back the first hedge.
        /// CheckFrequency rejects any time before it. The 60-second guard in AutoHedge sees a
        /// negative or short gap. Built at time t, the first pass can proceed only after about t
        /// plus two minutes.
        /// </summary>
        protected AutoHedgeBase(StrategyContext str)
        {
            strategy = str;
            m_lastExecTime = DateTime.Now.AddMinutes(1d);
        }

        /// <summary>
        /// Seeds the percent-frequency reference from the main underlying's Last price, but only
        /// when the stored price fails the range check, as NaN does at start. Without a base,
        /// HEDGE_FREQ_PERCENT never fires. A stored price that passes the check is kept.
        /// </summary>
        public virtual void OnHedgeEnabledEventHandler()
        {
            if (strategy != null && strategy.UserDefinedMainUnderlying != null &&
                !FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(m_lastExecMainUnderlyingPrice, 651, 685))
            {
                var price = strategy.UserDefinedMainUnderlying.Last;
                m_lastExecMainUnderlyingPrice = price;
            }
        }

        /// <summary>
        /// Sets every security's CorrectionQuantity to zero, which drops the pending suggestion.
        /// Exceptions are logged and not thrown.
        /// </summary>
        public virtual void ClearSuggest(IList<Security> securities)
        {
            try
            {
                if (securities != null && securities.Count >= 1)
                {
                    // Iterates over a snapshot copy of the incoming list.
                    var securityList = new List<Security>(securities);
                    foreach (var security in securityList)
                    {
                        if (!(security is Security sec)) continue;

                        sec.CorrectionQuantity = 0;
                        if (sec.Trades == null) continue;
                        if (sec.Trades.Trades == null) continue;
                        var removeTradesList = new List<Trade>();
                        foreach (var trade in sec.Trades.Trades)
                        {
                            if (!(trade is Trade tr)) continue;
                            // Matches hedging trades that are still only planned and have not left
                            // their initial status.
                            if (tr.OrderSource == OrderSource.HEDGING &&
                                tr.CompletionReason == CompletionReason.PLANNED &&
                                tr.OrderStatus == OrderStatus.INITIAL_STATUS)
                                removeTradesList.Add(tr);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Does nothing here. Because it is virtual, a derived class can supply the suggestion
        /// step.
        /// </summary>
        public virtual void Suggest(IList<Security> securities)
        {
        }

        /// <summary>
        /// Returns zero here, meaning there is no delta to protect.
        /// </summary>
        protected virtual double CalculateDeltaProtect(IList<Security> securities, bool ignoreOptionHedgingEnabled)
        {
            double deltaProtect = 0;
            return deltaProtect;
        }

        /// <summary>
        /// Gathers the positions to be hedged: securities that are not disposed, are not hedge
        /// instruments (UseForHedge false) and hold a non-zero quantity. Null or empty input
        /// returns an empty list, and an exception returns whatever was gathered so far.
        /// </summary>
        protected virtual List<Security> GetSecuritiesToProtect(IList<Security> securities)
        {
            List<Security> securitiesToProtect = new List<Security>();
            try
            {
                if (securities == null || securities.Count < 1) return securitiesToProtect;

                foreach (var item in securities)
                {
                    var security = item as Security;
                    if (security == null) continue;
                    if (security.IsDisposed) continue;
                    if (security.UseForHedge) continue;

                    // A quantity within double.Epsilon of zero counts as flat.
                    if (Math.Abs(security.Quantity) < double.Epsilon)
                        continue;

                    securitiesToProtect.Add(item as Security);
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }

            return securitiesToProtect;
        }

        /// <summary>
        /// The pass that turns CorrectionQuantity into orders. Its gates, in order: 60 seconds
        /// since the last pass; settings and main underlying present; a positive underlying price;
        /// CheckHedgeConditions, whose failure withdraws pending hedges; the configured interval; a
        /// non-empty list.
        /// </summary>
        public virtual void AutoHedge(IList<Security> securities, DateTime analysisDate)
        {
            if (locker == null)
            {
                locker = new object();
            }

            object threadSafeObject = locker;

            var lockTaken = false;

            try
            {
                // Enter with ref lockTaken, so the finally block releases the monitor only when it
                // was actually acquired.
                Monitor.Enter(threadSafeObject, ref lockTaken);
                DateTime now = DateTime.Now;

                // Hard throttle of one pass per 60 wall-clock seconds, separate from the
                // configured interval.
                if (m_lastExecTime != DateTime.MinValue && (now - m_lastExecTime).TotalSeconds < 60)
                    return;

                if (strategy == null || strategy.Settings == null || strategy.UserDefinedMainUnderlying == null)
                    return;

                double mainUnderlyingPrice = strategy.UserDefinedMainUnderlying.Last;

                // A zero or negative price means there is no quote yet. The pass is skipped and
                // trades are left as they are.
                if (mainUnderlyingPrice < double.Epsilon)
                    return;

                // When hedging is not allowed now, planned hedging trades are withdrawn rather
                // than left waiting.
                if (!CheckHedgeConditions(false))
                {
                    RemoveHedgingTrades(securities);
                    return;
                }

                // This check compares analysisDate, not the wall clock, with m_lastExecTime.
                if (!IsAutoHedgeIntervalElapsed(analysisDate, strategy.Settings.AutoHedgeIntervalSeconds))
                    return;

                if (securities == null || securities.Count < 1)
                    return;

                List<Security> securityList = new List<Security>(securities);
                foreach (var item in securityList)
                {
                    Security security = item;
                    if (security == null) continue;
                    if (security.Symbol == null) continue;

                    bool bEnableHedge = true;
                    // In contract-frequency mode a security is hedged only when its correction
                    // reaches HedgeMinQuantity. For example, a correction of 3 with a minimum of 5
                    // is skipped. A skipped security also leaves the last-run time and price
                    // unchanged.
                    if (strategy.Settings.HedgeFrequency == HedgeFrequency.HEDGE_FREQ_CONTRACTS)
                    {
                        if (Math.Abs(security.CorrectionQuantity) < security.HedgeMinQuantity)
                            bEnableHedge = false;
                    }

                    if (bEnableHedge == false)
                        continue;

                    bool tradesChanged = false;

                    if (Math.Abs(security.CorrectionQuantity) > double.Epsilon)
                    {
                        // A pending hedging trade would duplicate the new order. So its requested
                        // quantity is added to the correction and the trade is cancelled. Pending
                        // 3 plus correction 2 becomes one new order for 5.
                        object outCSVList = security.Trades.FindHedgingAndPendingTrade();
                        if (outCSVList is List<Trade> pendingTrades && pendingTrades.Count > 0)
                        {
                            security.CorrectionQuantity =
                                pendingTrades.Select(a => a.RequestQuantity).Sum() +
                                security.CorrectionQuantity;

                            foreach (Trade trade in pendingTrades)
                            {
                                trade.Cancel();
                            }

                            tradesChanged = true;
                        }

                        // Cleared so that the cancelled pending list cannot be read below as newly
                        // created trades.
                        outCSVList = null;
                        double correctionQuantity = security.CorrectionQuantity;

                        // The default price type adds the trade with a limit of 0. Other types
                        // derive a limit from the outright profit/loss price and the quantity.
                        if (security.HedgePriceType == TradeLimitPrice.TRADELIMITPRICE_DEFAULT)
                        {
                            outCSVList =
                                security.AddTrade(correctionQuantity, TradeLimitPrice.TRADELIMITPRICE_DEFAULT,
                                    0, OrderSource.HEDGING);
                        }
                        else
                        {
                            double limitPrice = security.GetLimitPrice(
                                security.HedgePriceType,
                                security.GetProfitLossPrice(ProfitLossPrice.PROFITLOSS_OUTRIGHTPRICE),
                                correctionQuantity);

                            // No order is added when the computed limit is zero or negative.
                            if (limitPrice > double.Epsilon)
                            {
                                outCSVList =
                                    security.AddTrade(correctionQuantity,
                                        security.HedgePriceType,
                                        limitPrice, OrderSource.HEDGING);
                            }
                        }

                        // Each new trade gets the security's HedgeSmartMove setting, is logged,
                        // and is then handled by HedgingPlaceMode.
                        if (outCSVList is List<Trade> newTrades && newTrades.Count > 0)
                        {
                            foreach (Trade trade in newTrades)
                            {
                                trade.SmartMove = security.HedgeSmartMove;

                                string objStr = string.Format("HEDGE: TL:{0}, akcija:{1}, ID:{2}, {3}",
                                    strategy.Name, security.Name, trade.ObjectID.ToString(), Convert.ToString(trade));
                                if (trade.SmartMove != null)
                                    objStr += string.Format(", SmartMove:{0}", Convert.ToString(trade.SmartMove));

                                Logger.Iceberg.Info(objStr);

                                AutoOrdersPlaceMode tpm = strategy.Settings.HedgingPlaceMode;

                                // Suggest mode makes no placement call, so the trade stays as
                                // created.
                                if (tpm == AutoOrdersPlaceMode.AUTO_PLACE_SUGGEST)
                                {
                                }
                                else if (tpm == AutoOrdersPlaceMode.AUTO_PLACE_PAPERTRADING)
                                {
                                    Logger.Iceberg.DebugFormat("HEDGE Plan: TL:{0}, IDPlana:{1}",
                                        strategy.Name, trade.ObjectID.ToString());

                                    // Paper mode places a paper trade and raises
                                    // FireOnAddFullAutoTrade, as automatic mode does.
                                    trade.PlacePaperTrading();
                                    if (strategy != null)
                                        strategy.FireOnAddFullAutoTrade(security, trade);
                                }
                                else if (tpm == AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_MANUAL)
                                {
                                    Logger.Iceberg.DebugFormat("HEDGE Poziv: TL:{0}, IDtrejda:{1}",
                                        strategy.Name, trade.ObjectID.ToString());

                                    // Manual mode calls Place with CenterScreen as the form start
                                    // position. Unlike paper and automatic modes, it raises no
                                    // FireOnAddFullAutoTrade.
                                    trade.Place(FormStartPosition.CenterScreen);
                                }
                                else if (tpm == AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_AUTOMATIC)
                                {
                                    Logger.Iceberg.DebugFormat("Za autohedge pozivam BtnPlaceNoDOM, TL:{0}, IDtrejda:{1}",
                                        strategy.Name, trade.ObjectID.ToString());

                                    // Automatic mode places the order through PlaceNoDOM(false).
                                    trade.PlaceNoDOM(false);
                                    if (strategy != null)
                                        strategy.FireOnAddFullAutoTrade(security, trade);
                                }
                            }

                            tradesChanged = true;
                        }
                    }

                    // Time and price are recorded for each security that passed the
                    // minimum-quantity check, even with a zero correction. The throttles therefore
                    // restart even when no order was sent.
                    m_lastExecMainUnderlyingPrice = mainUnderlyingPrice;
                    m_lastExecTime = now;

                    if (tradesChanged == false)
                        continue;

                    // Recalculates only when trades were cancelled or added.
                    security.Calculate();
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(threadSafeObject);
                }
            }
        }

        /// <summary>
        /// Adds the DeltaProtection of non-disposed macro and fine hedge instruments to the
        /// incoming deltaProtect, then distributes the total, starting with the macro group. For
        /// example, incoming 0, macro 40 and fine -10 give 30.
        /// </summary>
        protected virtual void ApplySuggest(IList<Security> macroSecurities, IList<Security> fineSecurities, double deltaProtect)
        {
            try
            {
                if (macroSecurities != null)
                {
                    foreach (var item in macroSecurities)
                    {
                        if (!(item is Security security)) continue;
                        if (security.IsDisposed) continue;

                        deltaProtect += security.DeltaProtection;
                    }
                }

                if (fineSecurities != null)
                {
                    foreach (var item in fineSecurities)
                    {
                        Security security = item as Security;
                        if (security == null) continue;
                        if (security.IsDisposed) continue;

                        deltaProtect += security.DeltaProtection;
                    }
                }

                ApplyAdjustmentGroup(macroSecurities, fineSecurities, deltaProtect, true);
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Selects non-disposed hedge instruments (UseForHedge) with macro priority. Null or empty
        /// input returns an empty list.
        /// </summary>
        protected virtual IList<Security> GetMacroAdjustmentSecurities(IList<Security> securities)
        {
            IList<Security> macroList = new List<Security>();

            try
            {
                if (securities == null || securities.Count < 1)
                    return macroList;

                foreach (var item in securities)
                {
                    Security security = item as Security;
                    if (security == null) continue;
                    if (security.IsDisposed) continue;
                    if (!security.UseForHedge) continue;
                    if (security.HedgePriority != HedgePriority.HEDGE_PRIORITY_MACRO) continue;

                    macroList.Add(item as Security);
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }

            return macroList;
        }

        /// <summary>
        /// Selects non-disposed hedge instruments with fine-tune priority. Their pass runs after
        /// the macro group, on whatever delta is left.
        /// </summary>
        protected virtual IList<Security> GetFineAdjustmentSecurities(IList<Security> securities)
        {
            IList<Security> fineList = new List<Security>();

            try
            {
                if (securities == null || securities.Count < 1)
                    return fineList;

                foreach (var item in securities)
                {
                    Security security = item as Security;
                    if (security == null) continue;
                    if (security.IsDisposed) continue;
                    if (!security.UseForHedge) continue;
                    if (security.HedgePriority != HedgePriority.HEDGE_PRIORITY_FINE_TUNE) continue;

                    fineList.Add(item as Security);
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }

            return fineList;
        }

        /// <summary>
        /// Keeps non-disposed securities with a non-zero quantity. The HashSet drops entries that
        /// compare equal.
        /// </summary>
        protected virtual IList<Security> FilterOpenPositionSecurities(IList<Security> securities, double deltaProtect)
        {
            var filteredList = new HashSet<Security>();

            try
            {
                if (securities == null || securities.Count < 1)
                    return filteredList.ToList();

                foreach (var item in securities)
                {
                    Security security = item as Security;
                    if (security == null) continue;
                    if (security.IsDisposed) continue;

                    if (Math.Abs(security.Quantity) > double.Epsilon)
                    {
                        filteredList.Add(item as Security);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }


            return filteredList.ToList();
        }

        /// <summary>
        /// Keeps ONLY_LONG securities whose trade can move the remaining delta. A security is added
        /// when its contract delta and deltaProtect have opposite signs, or when it is long and the
        /// signs match. A zero contract delta or a zero deltaProtect never qualifies.
        /// </summary>
        protected virtual IList<Security> FilterOnlyLongSecurities(IList<Security> securities, double deltaProtect)
        {
            var filteredList = new HashSet<Security>();

            try
            {
                if (securities == null || securities.Count < 1) return filteredList.ToList();


                foreach (var item in securities)
                {
                    var security = item as Security;
                    if (security == null) continue;
                    if (security.IsDisposed) continue;

                    // select for LongPosAssets
                    if (security.HedgeOrderDirection != HedgeOrderDirection.HEDGE_ORDER_DIRECTION_ONLY_LONG)
                        continue;

                    if (security.ContractDelta_AssetCurrency > 0)
                    {
                        if (security.Quantity > 0)
                        {
                            if (deltaProtect > 0)
                                filteredList.Add(item as Security);
                        }
                    }

                    if (security.ContractDelta_AssetCurrency < 0)
                    {
                        if (security.Quantity > 0)
                        {
                            if (deltaProtect < 0)
                                filteredList.Add(item as Security);
                        }
                    }

                    // These two checks ignore Quantity, so a flat or short ONLY_LONG security is
                    // kept whenever the signs are opposite. The HashSet still holds it only once.
                    if (security.ContractDelta_AssetCurrency > 0)
                    {
                        if (deltaProtect < 0)
                            filteredList.Add(item as Security);
                    }

                    if (security.ContractDelta_AssetCurrency < 0)
                    {
                        if (deltaProtect > 0)
                            filteredList.Add(item as Security);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }

            return filteredList.ToList();
        }

        /// <summary>
        /// Mirror of the long filter for ONLY_SHORT securities. A security is added when its
        /// contract delta and deltaProtect share a sign, or when it is short and the signs are
        /// opposite. Zero on either side never qualifies.
        /// </summary>
        protected virtual IList<Security> FilterOnlyShortSecurities(IList<Security> securities, double deltaProtect)
        {
            var filteredList = new HashSet<Security>();

            try
            {
                if (securities == null || securities.Count < 1) return filteredList.ToList();


                foreach (var item in securities)
                {
                    Security security = item as Security;
                    if (security == null) continue;
                    if (security.IsDisposed) continue;

                    // select for ShortPosAssets
                    if (security.HedgeOrderDirection != HedgeOrderDirection.HEDGE_ORDER_DIRECTION_ONLY_SHORT)
                        continue;

                    if (security.ContractDelta_AssetCurrency > 0)
                    {
                        if (security.Quantity < 0)
                        {
                            if (deltaProtect < 0)
                                filteredList.Add(item as Security);
                        }
                    }

                    if (security.ContractDelta_AssetCurrency < 0)
                    {
                        if (security.Quantity < 0)
                        {
                            if (deltaProtect > 0)
                                filteredList.Add(item as Security);
                        }
                    }

                    if (security.ContractDelta_AssetCurrency > 0)
                    {
                        if (deltaProtect > 0)
                            filteredList.Add(item as Security);
                    }

                    if (security.ContractDelta_AssetCurrency < 0)
                    {
                        if (deltaProtect < 0)
                            filteredList.Add(item as Security);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }

            return filteredList.ToList();
        }

        /// <summary>
        /// Keeps all non-disposed LONG_SHORT securities, whatever their quantity or delta sign.
        /// </summary>
        protected virtual IList<Security> FilterLongShortSecurities(IList<Security> securities, double deltaProtect)
        {
            var filteredList = new HashSet<Security>();

            try
            {
                if (securities == null || securities.Count < 1) return filteredList.ToList();

                foreach (var item in securities)
                {
                    Security security = item as Security;
                    if (security == null) continue;
                    if (security.IsDisposed) continue;

                    // select for LongShortPosAssets
                    if (security.HedgeOrderDirection == HedgeOrderDirection.HEDGE_ORDER_DIRECTION_LONG_SHORT)
                    {
                        filteredList.Add(item as Security);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }

            return filteredList.ToList();
        }

        /// <summary>
        /// Reduces held positions before opening anything new. Where a position delta has the same
        /// sign as deltaProtect, it offsets the smaller magnitude of the two with a trade against
        /// the position. It returns the deltaProtect left over, or 0 after an exception.
        /// </summary>
        protected virtual double MinimizeOpenPos(IList<Security> securities, double deltaProtect)
        {
            try
            {
                if (securities == null || securities.Count < 1)
                    return deltaProtect;

                foreach (var item in securities)
                {
                    if (!(item is Security security)) continue;
                    if (security.IsDisposed) continue;
                    if (security.Symbol == null) continue;

                    if (Math.Abs(security.Quantity) < double.Epsilon)
                        continue;

                    var posDelta = security.PositionDelta_AssetCurrency;
                    var contractDelta = security.ContractDelta_AssetCurrency;
                    // The pending correction counts as already traded, so a reduction that is
                    // already planned is not applied again.
                    posDelta += contractDelta * security.CorrectionQuantity;
                    double deltaAdd = 0;
                    // For example, posDelta 30 with deltaProtect 50 gives deltaAdd 30. posDelta
                    // -30 with deltaProtect 50 gives 0, and the security is skipped.
                    if (posDelta > 0 && deltaProtect > 0)
                    {
                        deltaAdd = Math.Min(posDelta, deltaProtect);
                    }
                    else if (posDelta < 0 && deltaProtect < 0)
                    {
                        deltaAdd = Math.Max(posDelta, deltaProtect);
                    }

                    if (Math.Abs(deltaAdd) < double.Epsilon)
                        continue;

                    double blockSize;
                    double blockDelta;
                    if (GetQuantityBlock(security, out blockSize, out blockDelta) == false)
                        continue;

                    if (Underlying.IsInvalidNumber(blockSize, 584, 604)) continue;
                    if (Underlying.IsInvalidNumber(blockSize, 108, 121)) continue;
                    if (Math.Abs(blockSize) < double.Epsilon) continue;

                    if (Underlying.IsInvalidNumber(blockDelta, 432, 420)) continue;
                    if (Underlying.IsInvalidNumber(blockDelta, 526, 539)) continue;
                    if (Math.Abs(blockDelta) < double.Epsilon) continue;

                    // Converts delta into quantity and rounds it against blockSize. With blockSize
                    // 1, contract delta 0.5 (blockDelta 0.5) and deltaAdd 30, the raw value is
                    // -60.
                    double cu = galdaLio.Resources.SecurityTooltip_it.RoundToTick(
                        -1 * deltaAdd * blockSize / blockDelta, blockSize, 341, 271);

                    // Accepted only when it opposes the held quantity, which shrinks the position.
                    // With quantity 100, -60 passes, and deltaProtect becomes 50 + (-60 × 0.5) =
                    // 20.
                    if (!(cu * security.Quantity < 0))
                        continue;

                    security.CorrectionQuantity += cu;
                    deltaProtect += cu * contractDelta;
                }
            }
            catch (Exception error)
            {
                Logger.Iceberg.Error(error);
                return 0;
            }


            return deltaProtect;
        }

        /// <summary>
        /// Gives each security an equal share of deltaProtect, converts the share to quantity,
        /// rounds it and adds it to CorrectionQuantity. It returns the sum of delta added, so the
        /// caller can update the remainder. Empty input, or numTotalSecurities below 1, returns 0.
        /// </summary>
        protected virtual double ApplySuggestToItems(IList<Security> securities, double deltaProtect, int numTotalSecurities)
        {
            try
            {
                double variableForRounding = 0;
                if (securities == null || securities.Count < 1)
                    return variableForRounding;

                if (numTotalSecurities < 1)
                    return variableForRounding;

                // The divisor counts all three direction groups, not just this list. For example,
                // 100 over 4 securities is 25 each. With contract delta 0.5 and block 1, that
                // gives a raw correction of -50 and adds -25 delta.
                double deltaCount = deltaProtect / numTotalSecurities;

                foreach (var item in securities)
                {
                    if (!(item is Security security)) continue;
                    if (security.Symbol == null) continue;
                    if (security.IsDisposed) continue;

                    double blockSize;
                    double blockDelta;
                    if (GetQuantityBlock(security, out blockSize, out blockDelta) == false)
                        continue;

                    if (Underlying.IsInvalidNumber(blockSize, 113, 101)) continue;
                    if (Underlying.IsInvalidNumber(blockSize, 747, 766)) continue;
                    if (Math.Abs(blockSize) < double.Epsilon) continue;

                    if (Underlying.IsInvalidNumber(blockDelta, 3, 23)) continue;
                    if (Underlying.IsInvalidNumber(blockDelta, 1006, 1019)) continue;
                    if (Math.Abs(blockDelta) < double.Epsilon) continue;

                    double deltaCorrectionQuantity = -(deltaCount * blockSize / blockDelta);
                    deltaCorrectionQuantity = galdaLio.Resources.SecurityTooltip_it.RoundToTick(
                        deltaCorrectionQuantity, blockSize, 350, 260);

                    // The direction limit is checked on the resulting position. For ONLY_LONG,
                    // quantity 10 with a new -15 gives q = -5, and the whole correction is dropped
                    // rather than cut to -10.
                    double q = security.Quantity + deltaCorrectionQuantity + security.CorrectionQuantity;
                    if (security.HedgeOrderDirection == HedgeOrderDirection.HEDGE_ORDER_DIRECTION_ONLY_LONG)
                    {
                        if (q < 0)
                        {
                            deltaCorrectionQuantity = 0;
                        }
                    }
                    else if (security.HedgeOrderDirection == HedgeOrderDirection.HEDGE_ORDER_DIRECTION_ONLY_SHORT)
                    {
                        if (q > 0)
                        {
                            deltaCorrectionQuantity = 0;
                        }
                    }

                    if (Math.Abs(deltaCorrectionQuantity) < double.Epsilon)
                        continue;

                    // blockDelta / blockSize equals the contract delta, so this adds the delta
                    // that the new quantity carries.
                    variableForRounding += deltaCorrectionQuantity * blockDelta /
                                           blockSize;
                    security.CorrectionQuantity += deltaCorrectionQuantity;
                }

                return variableForRounding;
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                return 0;
            }
        }

        /// <summary>
        /// Returns the order block size and the delta of one block. The size is the symbol's
        /// OrdersQuantityBlockSize when it passes the range check, otherwise 1. It fails only for a
        /// null security or symbol. A zero contract delta yields a blockDelta of 0, which callers
        /// skip.
        /// </summary>
        private static bool GetQuantityBlock(Security item, out double blockSize, out double blockDelta)
        {
            blockSize = blockDelta = 0;
            if (item == null) return false;
            if (item.Symbol == null) return false;

            double contractDelta = item.ContractDelta_AssetCurrency;
            blockSize = 1;
            if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(item.Symbol.OrdersQuantityBlockSize, 242, 212))
            {
                blockSize = item.Symbol.OrdersQuantityBlockSize;
            }

            blockDelta = contractDelta * blockSize;
            return true;
        }

        /// <summary>
        /// Distributes deltaProtect over one group and returns the residual. It first minimizes
        /// open positions, then splits the remainder over the three direction groups, each filtered
        /// against that remainder. The first call recurses with the fine group and a null second
        /// list, which meets the condition, so the fine group is processed once. With null
        /// macroSecurities, neither group is processed. It returns 0 after an exception.
        /// </summary>
        protected virtual double ApplyAdjustmentGroup(
            IList<Security> macroSecurities, IList<Security> fineSecurities, double deltaProtect, bool firstIteration)
        {
            try
            {
                double prevDeltaProtect = deltaProtect;
                if (macroSecurities != null)
                {
                    if (firstIteration || fineSecurities == null)
                    {
                        var openPosSecurities = FilterOpenPositionSecurities(macroSecurities, prevDeltaProtect);
                        prevDeltaProtect = MinimizeOpenPos((IList<Security>)openPosSecurities, prevDeltaProtect);
                        var longSecurities = FilterOnlyLongSecurities(macroSecurities, prevDeltaProtect);
                        var shortSecurities = FilterOnlyShortSecurities(macroSecurities, prevDeltaProtect);
                        var longShortSecurities = FilterLongShortSecurities(macroSecurities, prevDeltaProtect);

                        int numTotalSecurities = 0;
                        if (longSecurities as IList<Security> != null && shortSecurities as IList<Security> != null && longShortSecurities as IList<Security> != null)
                        {
                            int longCount = (longSecurities as IList<Security>).Count;
                            int shortCount = (shortSecurities as IList<Security>).Count;
                            int longShortCount = (longShortSecurities as IList<Security>).Count;
                            numTotalSecurities += longCount + shortCount + longShortCount;
                        }

                        if (numTotalSecurities > 0)
                        {
                            double temp = 0;

                            temp +=
                                ApplySuggestToItems((IList<Security>)longSecurities, prevDeltaProtect, numTotalSecurities);
                            temp +=
                                ApplySuggestToItems((IList<Security>)shortSecurities, prevDeltaProtect, numTotalSecurities);
                            temp +=
                                ApplySuggestToItems((IList<Security>)longShortSecurities, prevDeltaProtect,
                                    numTotalSecurities);

                            // temp is the delta added, with the opposite sign, so adding it
                            // shrinks the residual. For example, 100 + (-100) = 0 when rounding is
                            // exact.
                            prevDeltaProtect += temp;
                        }
                    }

                    // RECURSION
                    if (firstIteration)
                    {
                        prevDeltaProtect =
                            ApplyAdjustmentGroup(fineSecurities, null, prevDeltaProtect, false);
                    }
                }


                return prevDeltaProtect;
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                return 0;
            }
        }

        /// <summary>
        /// Decides whether hedging may run. The strategy must be in session, strategy.Securities
        /// must be a List&lt;Security&gt;, and CheckFilters must accept the hedge instruments that
        /// are flat or missing from the protect list. With fromSuggest, it returns right after the
        /// filters. Otherwise GlobalHedgeEnable and CheckFrequency must also pass.
        /// </summary>
        protected virtual bool CheckHedgeConditions(bool fromSuggest)
        {
            try
            {
                if (strategy == null)
                    return false;

                if (strategy.Settings == null)
                    return false;

                if (strategy.InSession == false)
                    return false;


                // filtrirani kolekcija Securities
                IList<Security> securities = strategy.Securities;
                List<Security> securitiesToProtect = GetSecuritiesToProtect(securities as List<Security>);

                if (!(securities is List<Security> securityList))
                    return false;

                if (securitiesToProtect == null)
                    return false;

                List<Security> listFiltered = new List<Security>();

                foreach (var item in securityList)
                {
                    if (!(item is Security security)) continue;

                    if ((Math.Abs(security.Quantity) < double.Epsilon && security.UseForHedge) ||
                        (!securitiesToProtect.Contains(security) && security.UseForHedge))
                    {
                        listFiltered.Add(security);
                    }
                }

                // Labels is passed by ref to CheckFilters, so a null value is replaced with an
                // empty list first.
                if (strategy.Labels == null)
                {
                    strategy.Labels = new List<string>();
                }
                // The filter date is the first of AtNowAnalysisDate, AnalysisDate and the current
                // time that is neither MinValue nor MaxValue.
                List<DateTime> dateList = new List<DateTime>();


                dateList.Add(strategy.AtNowAnalysisDate);
                dateList.Add(strategy.AnalysisDate);
                dateList.Add(DateTime.Now);

                DateTime filterMatchDate = DateTime.MinValue;
                foreach (var item in dateList)
                {
                    if (item == DateTime.MinValue)
                    {
                        continue;
                    }

                    if (item == DateTime.MaxValue)
                    {
                        continue;
                    }

                    filterMatchDate = item;

                    break;
                }

                if (strategy.CheckFilters(filterMatchDate, listFiltered, strategy.Settings.Filters, ref strategy.Labels) == false)
                {
                    return false;
                }

                // if suggested, return true
                if (fromSuggest)
                {
                    return true;
                }

                // if hedging enabled
                if (strategy.Settings.GlobalHedgeEnable == false)
                {
                    return false;
                }

                if (CheckFrequency() == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Applies the configured HedgeFrequency. It returns false when the strategy or settings
        /// are missing, when the time is before m_lastExecTime, or after an exception.
        /// </summary>
        protected virtual bool CheckFrequency()
        {
            try
            {
                if (strategy == null || strategy.Settings == null)
                    return false;


                bool autoHedge = false;

                DateTime now = DateTime.Now;
                // Also covers the future time that the constructor stored.
                if (now < m_lastExecTime)
                    return false;

                switch (strategy.Settings.HedgeFrequency)
                {
                    case HedgeFrequency.HEDGE_FREQ_CONTRACTS:
                        {
                            // Contract mode always passes here. AutoHedge enforces
                            // HedgeMinQuantity per security.
                            autoHedge = true;
                            break;
                        }
                    case HedgeFrequency.HEDGE_FREQ_TIME:
                        {
                            if (m_lastExecTime == DateTime.MinValue)
                            {
                                autoHedge = true;
                                break;
                            }

                            var diff = now - m_lastExecTime;
                            // Time mode fires when more than HedgeFrequencyValue minutes have
                            // passed. With a value of 15, a gap of 16 minutes fires.
                            autoHedge = diff.TotalMinutes > strategy.Settings.HedgeFrequencyValue;
                            break;
                        }
                    case HedgeFrequency.HEDGE_FREQ_FIXED:
                        {
                            var timeOfDay = now.TimeOfDay;
                            // Fixed mode reads the value as minutes after midnight, with a window
                            // under 2 minutes either side. A value of 600 fires between 9:58 and
                            // 10:02, both excluded.
                            autoHedge = Math.Abs(timeOfDay.TotalMinutes - strategy.Settings.HedgeFrequencyValue) < 2;
                            break;
                        }
                    case HedgeFrequency.HEDGE_FREQ_PERCENT:
                        {
                            if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(m_lastExecMainUnderlyingPrice, 698, 668))
                            {
                                autoHedge = false;
                                break;
                            }


                            if (strategy.UserDefinedMainUnderlying == null)
                            {
                                autoHedge = false;
                                break;
                            }

                            var price = strategy.UserDefinedMainUnderlying.Last;

                            if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(price, 352, 326))
                            {
                                autoHedge = false;
                                break;
                            }

                            // Percent mode measures the change from the reference price. 100 to
                            // 103 gives 3, which fires when the value is 2.
                            double change = (price * 100 / m_lastExecMainUnderlyingPrice) - 100;
                            autoHedge = Math.Abs(change) > strategy.Settings.HedgeFrequencyValue;
                            break;
                        }
                    case HedgeFrequency.HEDGE_FREQ_THRESHOLD:
                        {
                            var val = Math.Abs(strategy.Settings.HedgeFrequencyValue);
                            // Threshold mode compares the absolute values of the strategy's
                            // DeltaProtect and the setting, so the setting's sign is ignored.
                            if (Math.Abs(strategy.DeltaProtect) > val)
                            {
                                autoHedge = true;
                            }
                            else
                            {
                                autoHedge = false;
                            }

                            break;
                        }
                    default:
                        {
                            // Unknown modes do not block hedging.
                            autoHedge = true;
                            break;
                        }
                }

                return autoHedge;
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Removes pending hedging trades for all securities in parallel. The per-item catch lets
        /// the other securities finish after one fails.
        /// </summary>
        protected virtual void RemoveHedgingTrades(IList<Security> securities)
        {
            try
            {
                if (securities == null || securities.Count < 1) return;
                Parallel.ForEach(securities, (x) =>
                {
                    try
                    {
                        if (x != null && x.Trades != null)
                            x.Trades.RemoveHedgingAndPendingTrades(true);
                    }
                    catch (Exception e)
                    {
                        Logger.Iceberg.Error(e);
                    }
                });
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
            }
        }

        /// <summary>
        /// Returns true when the last run is MinValue or MaxValue. A MinValue or MaxValue now is
        /// replaced by the current time, and an interval of zero or less becomes 60. The gap must
        /// then strictly exceed the interval. It returns false after an exception.
        /// </summary>
        protected virtual bool IsAutoHedgeIntervalElapsed(DateTime now, int hedgeIntervalSeconds)
        {
            try
            {
                bool autoExec = false;
                if ((m_lastExecTime == DateTime.MinValue) || (m_lastExecTime == DateTime.MaxValue))
                {
                    return true;
                }

                if ((now == DateTime.MinValue) || (now == DateTime.MaxValue))
                {
                    now = DateTime.Now;
                }


                if (hedgeIntervalSeconds <= 0)
                {
                    hedgeIntervalSeconds = 60;
                }

                var deltaSpan = now - m_lastExecTime;
                int days = 0;
                int hours = 0;
                int minutes = 0;
                int secs = hedgeIntervalSeconds;

                // Splits the seconds into larger units, for example 150 into 2 minutes 30 seconds.
                // Because the loops test with >, 3600 becomes 59 minutes 60 seconds, which is
                // still one hour.
                while (secs > 60)
                {
                    minutes += 1;
                    secs -= 60;
                }

                while (minutes > 60)
                {
                    hours += 1;
                    minutes -= 60;
                }

                while (hours > 24)
                {
                    days += 1;
                    hours -= 24;
                }


                TimeSpan ts = new TimeSpan(days, hours, minutes, secs);
                autoExec = deltaSpan > ts;
                return autoExec;
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                return false;
            }
        }
    }
}
