/*
 * Builds and places delta hedge orders for a strategy's securities. AutoHedge is the periodic
 * entry point. Under a lock it applies a one-minute throttle and checks session, filters and hedge
 * frequency. It then turns each security's CorrectionQuantity into hedging trades, replacing any
 * pending hedges, and places them according to the configured mode. ApplySuggest writes those
 * correction quantities: it adds the hedge instruments' own delta to the delta to protect, then
 * spreads it over primary hedge securities and then fine-tune ones, first by shrinking open
 * positions and then by equal shares within direction limits. AutoHedge writes m_lastExecTime and
 * m_lastExecMainUnderlyingPrice, and the frequency and interval checks read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using galdaLio.Options;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Trades;
using DataFeed;
using zalneBex;
using Loader;
using static zalneBex.Logger;

using Trade = galdaLio.Trades.Trade;
namespace galdaLio.Hedging
{
  public class AutoHedgeBase
  {
    /// <summary>
    /// NaN means no underlying price has been recorded yet. The percent frequency check treats NaN
    /// as "hedge now", and OnHedgeEnabledEventHandler fills it only while it is still NaN.
    /// </summary>
    protected double m_lastExecMainUnderlyingPrice = double.NaN;
    /// <summary>
    /// The time of the last AutoHedge pass over a security. It drives the one-minute throttle, the
    /// TIME frequency and the interval check. DateTime.MinValue there means no pass has happened.
    /// </summary>
    protected DateTime m_lastExecTime = DateTime.MinValue;

    public virtual double LastExecMainUnderlyingPrice { get
      {
        return m_lastExecMainUnderlyingPrice;
      }
      set
      {
        m_lastExecMainUnderlyingPrice = value;
      }
    }

    /// <summary>
    /// Supplies the settings, session state, main underlying, securities and filters that every
    /// check reads. When it is null, all checks fail or return early.
    /// </summary>
    protected StrategyContext strategy;

    /// <summary>
    /// Serialises AutoHedge, so two concurrent calls cannot both cancel and re-add hedging trades
    /// for the same securities.
    /// </summary>
    protected object locker = new object();

    protected AutoHedgeBase(StrategyContext str)
    {
      strategy = str;
      // The time is set one minute in the future. CheckFrequency therefore returns false until
      // that time passes, and the 60-second throttle in AutoHedge measures from it. The first
      // hedge pass can run no sooner than about two minutes after construction.
      m_lastExecTime = DateTime.UtcNow.AddMinutes(1.0);
    }

    /// <summary>
    /// Seeds the reference price for the percent frequency from the main underlying's last price.
    /// It does this only when no price was recorded, so re-enabling hedging keeps the earlier
    /// reference.
    /// </summary>
    public virtual void OnHedgeEnabledEventHandler()
    {
      if (double.IsNaN(m_lastExecMainUnderlyingPrice))
        if (strategy != null)
          if (strategy.UserDefinedMainUnderlying != null)
            m_lastExecMainUnderlyingPrice = strategy.UserDefinedMainUnderlying.Last;
    }

    /// <summary>
    /// Resets every security's CorrectionQuantity to zero, discarding any suggested hedge size. It
    /// works on a copy of the list, so changes to the caller's list during the loop do not disturb
    /// the iteration. Null or empty input returns at once, and errors are logged, not thrown.
    /// </summary>
    public virtual void ClearSuggest(IList<Security> securities)
    {
      try
      {
        if (securities == null) return;

        if (securities.Count < 1) return;

        List<Security> linqSecurities = new List<Security>(securities);

        foreach (Object item in linqSecurities)
        {
          if (item is Security)
          {
            (item as Security).CorrectionQuantity = 0.0;

            if ((item as Security).Trades != null)
              if ((item as Security).Trades.Trades != null)
              {
                List<Trade> trades = new List<Trade>();

                foreach (Trade trade in (item as Security).Trades.Trades)
                {
                  if (trade == null)
                    continue;

                  if (trade.OrderSource != OrderSource.HEDGING)
                    continue;

                  if (trade.CompletionReason != galdaLio.Trades.OrderCompletionReason.NONE)
                    continue;

                  if (trade.OrderStatus != OrderStatus.NoStatus)
                    continue;

                  trades.Add(trade);
                }
              }
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }
    }

    /// <summary>
    /// Empty here and virtual. Nothing in this class fills correction quantities from it.
    /// </summary>
    public virtual void Suggest(IList<Security> securities)
    {
    }

    /// <summary>
    /// Returns zero here and is virtual. No delta is reported unless a derived class overrides it.
    /// </summary>
    protected virtual double CalculateDeltaProtect(IList<Security> securities, bool ignoreOptionHedgingEnabled)
    {
      return 0.0;
    }

    /// <summary>
    /// Selects the positions that hedging protects: securities that are not disposed, are not hedge
    /// instruments (UseForHedge false) and hold a non-zero quantity. Null or empty input yields an
    /// empty list, and an exception returns whatever was collected before it.
    /// </summary>
    protected virtual List<Security> GetSecuritiesToProtect(IList<Security> securities)
    {
      List<Security> filtered = new List<Security>();

      try
      {
        if (securities == null) 
          return new List<Security>();

        if (securities.Count < 1) 
          return filtered;

        foreach (Object item in securities)
        {
          if (!(item is Security))
            continue;

          if ((item as Security).IsDisposed)
            continue;

          if ((item as Security).UseForHedge)
            continue;

          if (Math.Abs((item as Security).Quantity) < double.Epsilon)
            continue;

          filtered.Add(item as Security);
        }

        return filtered;
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }

      return filtered;
    }

    /// <summary>
    /// Runs one hedge pass. It returns early on the throttle, on a missing strategy, settings or
    /// main underlying, on a non-positive underlying price, on failed hedge conditions or on an
    /// unelapsed interval. Otherwise, for each security with a correction quantity, it cancels
    /// pending hedges, folds their size into the new order and places it. All exceptions are logged
    /// inside the lock.
    /// </summary>
    public virtual void AutoHedge(IList<Security> securities, DateTime analysisDate)
    {
      // Recreates the lock object if it was cleared, so lock never receives null.
      if (locker == null)
        locker = new object();

      lock (locker)
      {
        try
        {
          DateTime now = DateTime.UtcNow;

          // Throttle: a pass runs at most once per 60 seconds of wall-clock time. This applies
          // whatever the configured interval or frequency is.
          if (m_lastExecTime != DateTime.MinValue)
            if (now.Subtract(m_lastExecTime).TotalSeconds < 60.0) return;

          if (strategy == null) return;

          if (strategy.Settings == null) return;

          if (strategy.UserDefinedMainUnderlying == null) return;

          double underlyingLast = strategy.UserDefinedMainUnderlying.Last;

          if (underlyingLast < double.Epsilon) return;

          // When hedging is off or a hedge condition other than frequency fails, hedging and pending
          // trades are cleared, so stale suggestions are not left behind while hedging is off or out of session.
          if (!CheckHedgeConditions(false))
          {
            if (!strategy.Settings.GlobalHedgeEnable || !strategy.Settings.DeltaHedge || !CheckHedgeConditions(true))
              RemoveHedgingTrades(securities);

            return;
          }

          // The interval is measured from the supplied analysis date, not the clock, unless that
          // date is MinValue or MaxValue.
          if (!IsAutoHedgeIntervalElapsed(analysisDate, strategy.Settings.AutoHedgeIntervalSeconds)) return;

          if (securities == null) return;

          if (securities.Count < 1) return;

          // Copies the list so that trades added or cancelled during the loop cannot change the
          // collection being iterated.
          List<Security> linqSecurities = new List<Security>(securities);

          foreach (Object item in linqSecurities)
          {
            if (!(item is Security)) continue;

            if ((item as Security).Symbol == null) continue;

            // With the contracts frequency, a security hedges only when its correction reaches its
            // own HedgeMinQuantity in absolute size. For example, a correction of -2 with a
            // minimum of 3 is skipped.
            if (strategy.Settings.HedgeFrequency == HedgeFrequency.HEDGE_FREQ_CONTRACTS)
              if (Math.Abs((item as Security).CorrectionQuantity) < (item as Security).HedgeMinQuantity) continue;

            bool tradePlaced = false;

            if (Math.Abs((item as Security).CorrectionQuantity) > double.Epsilon)
            {
              // Pending hedging trades are not left alongside the new one. Their requested
              // quantities are added to the correction before they are cancelled. For example, a
              // correction of 5 and a pending request of 3 become one order for 8.
              var trades = (item as Security).Trades.FindHedgingAndPendingTrade();
              if (trades != null)
              {
                if (trades.Count > 0)
                {
                  (item as Security).CorrectionQuantity = trades.Sum(pending => pending.RequestQuantity) + (item as Security).CorrectionQuantity;

                  foreach (Trade pendingTrade in trades)
                    pendingTrade.Cancel();

                  // Marks the security for recalculation even if no new trade is added later,
                  // because cancelling the pending trades already changed it.
                  tradePlaced = true;
                }
              }

              double quantity = ((Security)item).CorrectionQuantity;

              // A user-defined price type adds the trade with a zero limit price, so no market
              // price lookup is needed.
              if (((Security)item).HedgePriceType == TradeLimitPrice.USER_DEFINED_PRICE)
              {
                trades = ((Security)item).AddTrade(quantity, TradeLimitPrice.USER_DEFINED_PRICE, 0.0, OrderSource.HEDGING);
              }
              else
              {
                // The limit price is derived from the hedge price type, the security's market
                // profit/loss price and the order quantity.
                double limitPrice = ((Security)item).GetLimitPrice(((Security)item).HedgePriceType, ((Security)item).GetProfitLossPrice(ProfitLossPrice.MARKET), quantity);
                // A non-positive limit price means no usable price was found. No trade is added,
                // and nothing is placed.
                if (limitPrice > double.Epsilon)
                  trades = ((Security)item).AddTrade(quantity, ((Security)item).HedgePriceType, limitPrice, OrderSource.HEDGING);
                else
                  trades = null;
              }

              // This type test also fails when trades is null, so a missing limit price or a
              // failed AddTrade skips placement.
              if (trades is List<Trade>)
              {
                if (trades.Count > 0)
                {
                  foreach (Trade trade in trades)
                  {
                    // Each trade takes the security's smart-move setting before it is logged and
                    // placed, so the log line can include it.
                    trade.SmartMove = (item as Security).HedgeSmartMove;

                    string comment = $"'{strategy.Name}' Option '{(item as Security).Name}' Gross Hedging Order ID {(trade as Trade).ObjectID}";

                    if (trade.SmartMove != null)
                      comment += "\r\n" + trade.SmartMove;

                    Logger.Iceberg.Debug(comment);

                    // The place mode decides what happens to each new trade. Suggest leaves it
                    // unplaced for the user. Paper trading simulates it. Manual shows the order
                    // form centred on screen. Automatic sends it without the order form. Only the
                    // paper and automatic modes raise the full-auto trade event.
                    switch (strategy.Settings.HedgingPlaceMode)
                    {
                      case AutoOrdersPlaceMode.AUTO_PLACE_SUGGEST:

                        break;

                      case AutoOrdersPlaceMode.AUTO_PLACE_PAPERTRADING:

                        Logger.Iceberg.Debug($"Strategy {strategy.Name} Option '{(item as Security).Name}' will paper trade sizeable Delta. Order ID = {(trade as Trade).ObjectID}");

                        trade.PlacePaperTrading();

                        if (strategy != null)
                          strategy.FireOnAddFullAutoTrade(item as Security, trade);

                        break;

                      case AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_MANUAL:

                        Logger.Iceberg.Debug($"Strategy {strategy.Name} Option '{(item as Security).Name}' is placed, placing order ID = {(trade as Trade).ObjectID}");

                        ((Trade)(object)trade).Place(System.Windows.Forms.FormStartPosition.CenterScreen);

                        break;

                      case AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_AUTOMATIC:

                        Logger.Iceberg.Debug($"Strategy {strategy.Name} Option '{(item as Security).Name}' is placed automatically, placing order ID = {(trade as Trade).ObjectID}");

                        trade.PlaceNoDOM(false);

                        if (strategy != null)
                          strategy.FireOnAddFullAutoTrade(item as Security, trade);

                        break;
                    }
                  }

                  tradePlaced = true;
                }
              }
            }

            // These values are updated for every security that gets past the symbol and
            // minimum-quantity checks, even when it places no trade. The throttle and frequency
            // therefore count a pass as executed.
            m_lastExecMainUnderlyingPrice = underlyingLast;
            m_lastExecTime = now;

            // Recalculation runs only after trades were added or pending ones cancelled.
            if (tradePlaced)
              ((Security)item).Calculate();
          }
        }
        catch (Exception ex)
        {
          Logger.Iceberg.Error(ex);
        }
      }
    }

    /// <summary>
    /// Builds the total delta to hedge by adding the DeltaProtection of every non-disposed primary
    /// and fine-tune hedge security to the incoming value. For example, an incoming 100 with hedge
    /// securities at -30 and -20 becomes 50. It then hands that total to ApplyAdjustmentGroup
    /// starting at the primary level.
    /// </summary>
    protected virtual void ApplySuggest(IList<Security> macroSecurities, IList<Security> fineSecurities, double deltaProtect)
    {
      try
      {
        if (macroSecurities != null)
          foreach (Object item in macroSecurities)
          {
            if (!(item is Security)) continue;

            if ((item as Security).IsDisposed) continue;

            deltaProtect += (item as Security).DeltaProtection;
          }

        if (fineSecurities != null)
          foreach (Object item in fineSecurities)
          {
            if (!(item is Security)) continue;

            if ((item as Security).IsDisposed) continue;

            deltaProtect += (item as Security).DeltaProtection;
          }

        ApplyAdjustmentGroup(macroSecurities,
                             fineSecurities,
                             deltaProtect,
                             true);
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }
    }

    /// <summary>
    /// Selects the primary hedge instruments: securities that are not disposed, are marked
    /// UseForHedge and have HEDGE_PRIORITY_PRIMARY.
    /// </summary>
    protected virtual IList<Security> GetMacroAdjustmentSecurities(IList<Security> securities)
    {
      List<Security> filtered = new List<Security>();

      try
      {
        if (securities == null) return new List<Security>();

        if (securities.Count < 1) return filtered;

        foreach (Object item in securities)
        {
          if (!(item is Security)) continue;

          if ((item as Security).IsDisposed) continue;

          if (!(item as Security).UseForHedge) continue;

          if ((item as Security).HedgePriority != HedgePriority.HEDGE_PRIORITY_PRIMARY) continue;

          filtered.Add(item as Security);
        }

        return filtered;
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }

      return filtered;
    }

    /// <summary>
    /// Selects the fine-tune hedge instruments: securities that are not disposed, are marked
    /// UseForHedge and have HEDGE_PRIORITY_FINE_TUNE. ApplyAdjustmentGroup uses them after the
    /// primary ones.
    /// </summary>
    protected virtual IList<Security> GetFineAdjustmentSecurities(IList<Security> securities)
    {
      List<Security> filtered = new List<Security>();

      try
      {
        if (securities == null) return new List<Security>();

        if (securities.Count < 1) return filtered;

        foreach (Object item in securities)
        {
          if (!(item is Security)) continue;

          if ((item as Security).IsDisposed) continue;

          if (!(item as Security).UseForHedge) continue;

          if ((item as Security).HedgePriority != HedgePriority.HEDGE_PRIORITY_FINE_TUNE) continue;

          filtered.Add(item as Security);
        }

        return filtered;
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }

      return filtered;
    }

    /// <summary>
    /// Keeps the securities that are not disposed and hold a non-zero quantity. The HashSet drops
    /// duplicates from the input.
    /// </summary>
    protected virtual IList<Security> FilterOpenPositionSecurities(IList<Security> securities, double deltaProtect)
    {
      HashSet<Security> filtered = new HashSet<Security>();

      try
      {
        if (securities == null) return filtered.ToList();

        if (securities.Count < 1) return filtered.ToList();

        foreach (Object item in securities)
        {
          if (!(item is Security)) continue;

          if ((item as Security).IsDisposed) continue;

          if (Math.Abs((item as Security).Quantity) <= double.Epsilon) continue;

          filtered.Add(item as Security);
        }

        return filtered.ToList();
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }

      return filtered.ToList();
    }

    /// <summary>
    /// Keeps only-long securities whose contract delta can move the delta to protect in a usable
    /// way. If the contract delta and the delta to protect have the same sign, the position must be
    /// long. If they have opposite signs, it is kept whatever its position. A zero contract delta
    /// or a zero delta to protect excludes the security.
    /// </summary>
    protected virtual IList<Security> FilterOnlyLongSecurities(IList<Security> securities, double deltaProtect)
    {
      HashSet<Security> filtered = new HashSet<Security>();

      try
      {
        if (securities == null) return filtered.ToList();

        if (securities.Count < 1) return filtered.ToList();

        foreach (Object item in securities)
        {
          if (!(item is Security)) continue;

          if ((item as Security).IsDisposed) continue;

          if ((item as Security).HedgeOrderDirection != HedgeOrderDirection.HEDGE_ORDER_DIRECTION_ONLY_LONG) continue;

          if ((item as Security).ContractDelta_AssetCurrency > 0.0) // Long delta
            if ((item as Security).Quantity > 0.0) // Long pos
              if (deltaProtect > 0.0)
                filtered.Add(item as Security);

          if ((item as Security).ContractDelta_AssetCurrency < 0.0)
            if ((item as Security).Quantity > 0.0)
              if (deltaProtect < 0.0)
                filtered.Add(item as Security);

          if ((item as Security).ContractDelta_AssetCurrency > 0.0)
            if (deltaProtect < 0.0)
              filtered.Add(item as Security);

          if ((item as Security).ContractDelta_AssetCurrency < 0.0)
            if (deltaProtect > 0.0)
              filtered.Add(item as Security);
        }

        return filtered.ToList();
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }

      return filtered.ToList();
    }

    /// <summary>
    /// Mirror of the only-long filter for only-short securities. If the contract delta and the
    /// delta to protect have opposite signs, the position must be short. If they have the same
    /// sign, it is kept whatever its position. Zero values exclude the security.
    /// </summary>
    protected virtual IList<Security> FilterOnlyShortSecurities(IList<Security> securities, double deltaProtect)
    {
      HashSet<Security> filtered = new HashSet<Security>();

      try
      {
        if (securities == null) return filtered.ToList();

        if (securities.Count < 1) return filtered.ToList();

        foreach (Object item in securities)
        {
          if (!(item is Security)) continue;

          if ((item as Security).IsDisposed) continue;

          if ((item as Security).HedgeOrderDirection != HedgeOrderDirection.HEDGE_ORDER_DIRECTION_ONLY_SHORT) continue;

          if ((item as Security).ContractDelta_AssetCurrency > 0.0) // Long delta
            if ((item as Security).Quantity < 0.0) // Short position
              if (deltaProtect < 0.0)
                filtered.Add(item as Security);

          if ((item as Security).ContractDelta_AssetCurrency < 0.0)
            if ((item as Security).Quantity < 0.0)
              if (deltaProtect > 0.0)
                filtered.Add(item as Security);

          if ((item as Security).ContractDelta_AssetCurrency > 0.0)
            if (deltaProtect > 0.0)
              filtered.Add(item as Security);

          if ((item as Security).ContractDelta_AssetCurrency < 0.0)
            if (deltaProtect < 0.0)
              filtered.Add(item as Security);
        }

        return filtered.ToList();
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }

      return filtered.ToList();
    }

    /// <summary>
    /// Keeps the non-disposed securities allowed to trade in both directions, with no sign test.
    /// </summary>
    protected virtual IList<Security> FilterLongShortSecurities(IList<Security> securities, double deltaProtect)
    {
      HashSet<Security> filtered = new HashSet<Security>();

      try
      {
        if (securities == null) return filtered.ToList();

        if (securities.Count < 1) return filtered.ToList();

        foreach (Object item in securities)
        {
          if (!(item is Security)) continue;

          if ((item as Security).IsDisposed) continue;

          if ((item as Security).HedgeOrderDirection != HedgeOrderDirection.HEDGE_ORDER_DIRECTION_BOTH) continue;

          filtered.Add(item as Security);
        }

        return filtered.ToList();
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }

      return filtered.ToList();
    }

    /// <summary>
    /// First hedging step: reduces existing positions before anything else is used. A security is
    /// adjusted only when its delta, including the correction already assigned, has the same sign
    /// as the delta to protect. The adjustment is capped at the smaller of the two in absolute
    /// size. The returned value is the delta left after these reductions.
    /// </summary>
    protected virtual double MinimizeOpenPos(IList<Security> securities, double deltaProtect)
    {
      try
      {
        if (securities == null) return deltaProtect;

        if (securities.Count < 1) return deltaProtect;

        foreach (Object item in securities)
        {
          if ((item as Security) == null) continue;

          if ((item as Security).IsDisposed) continue;

          if ((item as Security).Symbol == null) continue;

          if (Math.Abs((item as Security).Quantity) < double.Epsilon) continue;

          double pos = (item as Security).PositionDelta_AssetCurrency;
          double deltaPositionAssetCur = (item as Security).ContractDelta_AssetCurrency;
          // Includes the delta of the correction already assigned, so a security is not reduced
          // twice for the same exposure.
          pos += deltaPositionAssetCur * (item as Security).CorrectionQuantity;

          double deltaAdjust = 0.0;
          if (pos > 0.0)
          {
            if (deltaProtect <= 0.0) continue;

            deltaAdjust = Math.Min(pos, deltaProtect);
          }
          else if (pos < 0.0)
          {
            if (deltaProtect >= 0.0) continue;

            deltaAdjust = Math.Max(pos, deltaProtect);
          }

          if (Math.Abs(deltaAdjust) < double.Epsilon) continue;

          double underlyingSmartLast = 0.0;
          double deltaAssetCurSmallPos = 0.0;
          if (!GetUnderlyingLasts((item as Security), out underlyingSmartLast, out deltaAssetCurSmallPos)) continue;

          if (double.IsNaN(underlyingSmartLast)) continue;

          if (double.IsInfinity(underlyingSmartLast)) continue;

          if (Math.Abs(underlyingSmartLast) < double.Epsilon) continue;

          if (double.IsNaN(deltaAssetCurSmallPos)) continue;

          if (double.IsInfinity(deltaAssetCurSmallPos)) continue;

          if (Math.Abs(deltaAssetCurSmallPos) < double.Epsilon) continue;

          // The quantity is the negative delta to remove, turned into contracts through the delta of
          // one block, then rounded to the block size. For example, with a delta of 50 to remove, a
          // block of 1 and a contract delta of 10, the result is -5.
          double hedgeQuantityAdjust = AssemblyResolver.RoundToBlockSize(-1.0 * deltaAdjust * underlyingSmartLast / deltaAssetCurSmallPos, underlyingSmartLast);

          // Skipped unless the adjustment has the opposite sign to the held quantity. This step
          // only ever shrinks a position and never adds to it or flips it.
          if (hedgeQuantityAdjust * (item as Security).Quantity >= 0.0) continue;

          (item as Security).CorrectionQuantity += hedgeQuantityAdjust;

          // Removes the delta this trade accounts for. With the example above and a contract delta
          // of 10, adding -5 contracts times 10 takes 50 off a delta to protect of 50, leaving 0.
          deltaProtect += hedgeQuantityAdjust * deltaPositionAssetCur;
        }
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);

        return 0.0;
      }

      return deltaProtect;
    }

    /// <summary>
    /// Gives each security an equal share of the delta to protect, dividing by the security count
    /// across all direction groups, not just this list. It converts the share to a rounded contract
    /// quantity and adds that to CorrectionQuantity. The return value is the delta the added
    /// quantities contribute, which is usually opposite in sign to the share. Null, empty input or
    /// a non-positive total returns 0.
    /// </summary>
    protected virtual double ApplySuggestToItems(IList<Security> securities, double deltaProtect, int numTotalSecurities)
    {
      try
      {
        double value = 0.0;

        if (securities == null) return value;

        if (securities.Count < 1) return value;

        if (numTotalSecurities < 1) return value;

        // For example, a delta of 30 spread over 3 securities gives each a share of 10. With a
        // block of 1 and a contract delta of 10, each gets -1 contract and contributes -10, so the
        // three together return -30.
        double deltaPerItem = deltaProtect / numTotalSecurities;

        foreach (Object item in securities)
        {
          if (!(item is Security)) continue;

          if ((item as Security).Symbol == null) continue;

          if ((item as Security).IsDisposed) continue;

          double underlyingSmartLast = 0.0;
          double deltaAssetCurSmallPos = 0.0;
          if (!GetUnderlyingLasts((item as Security), out underlyingSmartLast, out deltaAssetCurSmallPos)) continue;

          if (double.IsNaN(underlyingSmartLast)) continue;

          if (double.IsInfinity(underlyingSmartLast)) continue;

          if (Math.Abs(underlyingSmartLast) < double.Epsilon) continue;

          if (double.IsNaN(deltaAssetCurSmallPos)) continue;

          if (double.IsInfinity(deltaAssetCurSmallPos)) continue;

          if (Math.Abs(deltaAssetCurSmallPos) < double.Epsilon) continue;

          double adjustQuantity = -(deltaPerItem * underlyingSmartLast / deltaAssetCurSmallPos);
          adjustQuantity = AssemblyResolver.RoundToBlockSize(adjustQuantity, underlyingSmartLast);

          // Direction limits: an only-long security may not end with a negative quantity plus
          // correction, and an only-short one may not end with a positive one. If the share would
          // break the limit, it is dropped entirely, not reduced.
          switch ((item as Security).HedgeOrderDirection)
          {
            case HedgeOrderDirection.HEDGE_ORDER_DIRECTION_ONLY_LONG:
              if (((Security)item).Quantity + adjustQuantity + ((Security)item).CorrectionQuantity < 0.0)
                adjustQuantity = 0.0;
              break;

            case HedgeOrderDirection.HEDGE_ORDER_DIRECTION_ONLY_SHORT:
              if (((Security)item).Quantity + adjustQuantity + ((Security)item).CorrectionQuantity > 0.0)
                adjustQuantity = 0.0;
              break;
          }

          if (Math.Abs(adjustQuantity) < double.Epsilon) continue;

          value += adjustQuantity * deltaAssetCurSmallPos / underlyingSmartLast;
          ((Security)item).CorrectionQuantity += adjustQuantity;
        }

        return value;
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);

        return 0.0;
      }
    }

    /// <summary>
    /// Despite its name, the first output is the symbol's order block size, or 1 when that is NaN,
    /// and the second is the contract delta times that block size. Dividing one by the other gives
    /// 1 over the contract delta. It returns false only for a null security or symbol.
    /// </summary>
    private static bool GetUnderlyingLasts(Security security, out double underlyingSmartLast, out double deltaAssetCurSmallPos)
    {
      underlyingSmartLast = 0.0;
      deltaAssetCurSmallPos = 0.0;

      if (security == null) return false;

      if (security.Symbol == null) return false;

      double contractDelta = security.ContractDelta_AssetCurrency;

      underlyingSmartLast = 1.0;

      if (!double.IsNaN(security.Symbol.OrdersQuantityBlockSize))
        underlyingSmartLast = security.Symbol.OrdersQuantityBlockSize;

      deltaAssetCurSmallPos = contractDelta * underlyingSmartLast;

      return true;
    }

    /// <summary>
    /// Assigns the delta to one level of hedge securities. It first minimises open positions, then
    /// spreads what remains over the only-long, only-short and both-direction groups, all filtered
    /// from the full list. On the first call it recurses once with the fine-tune securities as the
    /// macro list and no further level, so the fine-tune securities take what the primary ones
    /// left. The result is the delta still unassigned, or 0 after an exception.
    /// </summary>
    protected virtual double ApplyAdjustmentGroup(IList<Security> macroSecurities, IList<Security> fineSecurities, double deltaProtect, bool firstIteration)
    {
      try
      {
        double remainingDelta = deltaProtect;

        if (macroSecurities == null) return remainingDelta;

        IList<Security> linqMacroSecurities = FilterOpenPositionSecurities(macroSecurities, remainingDelta);

        remainingDelta = MinimizeOpenPos(linqMacroSecurities, remainingDelta);

        // These filters use the delta left after minimising, so a sign change caused by the
        // reductions changes which securities qualify.
        IList<Security> linqMacroSecurities2 = FilterOnlyLongSecurities(macroSecurities, remainingDelta);

        IList<Security> linqMacroSecurities3 = FilterOnlyShortSecurities(macroSecurities, remainingDelta);

        IList<Security> linqMacroSecurities4 = FilterLongShortSecurities(macroSecurities, remainingDelta);

        if (linqMacroSecurities2 != null)
          if (linqMacroSecurities3 != null)
            if (linqMacroSecurities4 != null)
            {
              int numTotalSecurities = linqMacroSecurities2.Count + linqMacroSecurities3.Count + linqMacroSecurities4.Count;

              if (numTotalSecurities > 0)
              {
                double value = 0.0;

                value += ApplySuggestToItems(linqMacroSecurities2, remainingDelta, numTotalSecurities);
                value += ApplySuggestToItems(linqMacroSecurities3, remainingDelta, numTotalSecurities);
                value += ApplySuggestToItems(linqMacroSecurities4, remainingDelta, numTotalSecurities);

                // The contribution carries the sign opposite to the delta, so adding it reduces
                // what remains for the fine-tune level.
                remainingDelta += value;
              }
            }

        if (firstIteration)
          remainingDelta = ApplyAdjustmentGroup(fineSecurities, null, remainingDelta, false);

        return remainingDelta;
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);

        return 0.0;
      }
    }

    /// <summary>
    /// Checks session and the strategy's filters over the protected positions and the hedge
    /// instruments. When fromSuggest is true it stops there. Otherwise it also requires global
    /// hedging to be enabled and the hedge frequency to be due. Any missing setting or exception
    /// yields false.
    /// </summary>
    protected virtual bool CheckHedgeConditions(bool fromSuggest)
    {
      try
      {
        if (strategy == null) return false;

        if (strategy.Settings == null) return false;

        if (!strategy.InSession) return false;

        var securities = strategy.Securities;

        var toProtect = GetSecuritiesToProtect(securities);

        if (securities == null) return false;

        if (toProtect == null) return false;

        var filterSecurities = new List<Security>();

        // A zero-quantity security is kept only if it is a hedge instrument. A holding that is not
        // among the positions to protect is likewise kept only if it is a hedge instrument.
        // Protected positions are always kept.
        foreach (Object item in securities)
        {
          if (!(item is Security)) continue;

          if (Math.Abs((item as Security).Quantity) < double.Epsilon)
          {
            if (!(item as Security).UseForHedge) continue;
          }
          else if (!toProtect.Contains(item as Security))
          {
            if (!(item as Security).UseForHedge) continue;
          }

          filterSecurities.Add(item as Security);
        }

        if (strategy.MissingConditionList == null)
          strategy.MissingConditionList = new List<string>();

        // The filter date is the first of the at-now analysis date, the analysis date and the
        // current UTC time that is neither MinValue nor MaxValue, so the clock is used as a
        // fallback.
        List<DateTime> filterAnalysisDates = new List<DateTime>(new DateTime[] { strategy.AtNowAnalysisDate, strategy.AnalysisDate, DateTime.UtcNow });
        DateTime filterMinDate = DateTime.MinValue;
        foreach (DateTime filterAnalysisDate in filterAnalysisDates)
        {
          if (filterAnalysisDate == DateTime.MinValue)
            continue;

          if (filterAnalysisDate == DateTime.MaxValue)
            continue;

          filterMinDate = filterAnalysisDate;
          break;
        }

        if (!strategy.CheckFilters(filterMinDate, filterSecurities, strategy.Settings.Filters, ref strategy.MissingConditionList))
          return false;

        if (fromSuggest)
          return true;

        if (!strategy.Settings.GlobalHedgeEnable)
          return false;

        if (!CheckFrequency())
          return false;

        return true;
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }

      return false;
    }

    /// <summary>
    /// Decides whether the configured hedge frequency is due. It is never due before
    /// m_lastExecTime, which covers the future start time set by the constructor. Unknown frequency
    /// kinds are always due, and an exception is treated as not due.
    /// </summary>
    protected virtual bool CheckFrequency()
    {
      try
      {
        if (strategy == null) return false;

        if (strategy.Settings == null) return false;

        DateTime now = DateTime.UtcNow;

        if (now < m_lastExecTime) return false;

        switch (strategy.Settings.HedgeFrequency)
        {
          // Always due here, because the per-security minimum quantity test in AutoHedge does the
          // throttling.
          case HedgeFrequency.HEDGE_FREQ_CONTRACTS:

            return true;

          case HedgeFrequency.HEDGE_FREQ_TIME:

            if (m_lastExecTime == DateTime.MinValue)
              return true;

            TimeSpan timeDiff = now.Subtract(m_lastExecTime);

            // Due once more whole minutes than HedgeFrequencyValue have passed. For example, with
            // a value of 15 it is due 15 minutes and a moment after the last pass.
            return timeDiff.TotalMinutes > strategy.Settings.HedgeFrequencyValue;

          case HedgeFrequency.HEDGE_FREQ_FIXED:

            TimeSpan timeOfDay = now.TimeOfDay;

            // The value is minutes after UTC midnight, with a window just under 2 minutes either
            // side. For example, 570 is due strictly between 09:28 and 09:32 UTC on each call in
            // that window.
            return Math.Abs(timeOfDay.TotalMinutes - strategy.Settings.HedgeFrequencyValue) < 2.0;

          case HedgeFrequency.HEDGE_FREQ_PERCENT:

            if (double.IsNaN(m_lastExecMainUnderlyingPrice))
              return true;

            if (strategy.UserDefinedMainUnderlying == null)
              return false;

            double underlyingNow = strategy.UserDefinedMainUnderlying.Last;

            if (double.IsNaN(underlyingNow)) return false;

            // Percent move since the last pass. For example, a last price of 100 and a price now
            // of 103 give 3, which is due if the value is below 3.
            double priceChange = ((underlyingNow * 100.0) / m_lastExecMainUnderlyingPrice) - 100.0;

            return Math.Abs(priceChange) > strategy.Settings.HedgeFrequencyValue;

          case HedgeFrequency.HEDGE_FREQ_THRESHOLD:

            double absHedgeFreqVal = Math.Abs(strategy.Settings.HedgeFrequencyValue);
            // Due when the strategy's absolute delta exceeds the absolute value, so a negative
            // setting acts like its positive.
            return Math.Abs(strategy.DeltaProtect) > absHedgeFreqVal;

          default:
            return true;
        }
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);

        return false;
      }
    }

    /// <summary>
    /// Removes hedging and pending trades from each security in parallel. Each security has its own
    /// try block, so one failure is logged and the rest are still processed.
    /// </summary>
    protected virtual void RemoveHedgingTrades(IList<Security> securities)
    {
      try
      {
        if (securities == null) return;

        if (securities.Count < 1) return;

        Parallel.ForEach(securities, item =>
        {
          try
          {
            if (item == null)
              return;

            if (item.Trades == null)
              return;

            item.Trades.RemoveHedgingAndPendingTrades(true);
          }
          catch (Exception ex)
          {
            Logger.Iceberg.Error(ex);
          }
        });
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }
    }

    /// <summary>
    /// Compares the time since the last pass with the configured interval. The interval defaults to
    /// 60 seconds when not positive, and it is strictly greater-than, so exactly one interval is
    /// not enough. A last time of MinValue or MaxValue counts as elapsed.
    /// </summary>
    protected virtual bool IsAutoHedgeIntervalElapsed(DateTime now, int hedgeIntervalSeconds)
    {
      try
      {
        if (m_lastExecTime == DateTime.MinValue)
          return true;

        if (m_lastExecTime == DateTime.MaxValue)
          return true;

        if (now == DateTime.MinValue)
          now = DateTime.UtcNow;
        else if (now == DateTime.MaxValue)
          now = DateTime.UtcNow;

        if (hedgeIntervalSeconds <= 0)
          hedgeIntervalSeconds = 60;

        TimeSpan timeDiff = now.Subtract(m_lastExecTime);

        int	days = 0;
        int	hours = 0;
        int	minutes = 0;
        int	seconds = hedgeIntervalSeconds;

        // The seconds are split into days, hours and minutes, with the duration equal to the
        // original interval. For example, 3700 seconds becomes 0 days, 1 hour, 1 minute and 40
        // seconds. Because the loops use greater-than, exactly 60 stays as 60 seconds, which
        // TimeSpan accepts.
        while (seconds > 60)
        {
          minutes += 1;
          seconds -= 60;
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

        TimeSpan duration = new TimeSpan(days, hours, minutes, seconds);

        return timeDiff > duration;
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);

        return false;
      }
    }
  }
}
