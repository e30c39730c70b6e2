/*
 * Nested helper classes of ctlStrategy, each holding the owner control plus a few captured values
 * so that a later callback can act on them. Most only relay their fields to one owner method.
 * SettingsSubmitState marks chain and leg views for reassignment and redraw. FuturesChainLoader
 * picks a futures contract from the data feed's chain and attaches it to the strategy.
 * OptionBuilder and BinaryOptionState seed an option's volatility and queue a point-value
 * adjustment. Fields must be set before the callback runs, because most methods read them without
 * null checks.
 */
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Controls.Views;
using IxroLio.UI;
using StrategyPanels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IxroLio.Strategy.Controls
{
  public partial class ctlStrategy : AbstractPartControl
  {
    private sealed partial class StrategyInitializer
    {
      internal void ApplyStrategyDefaults()
      {
        // Without a Strategy2 this method does nothing.
        if(Strategy2 != null)
        {
          ImportPosition.StopStrategy(Strategy2, '̓', 854);
        }
      }
    }
    /// <summary>
    /// Captures one price update so that InvokeRefresh passes exactly these values to
    /// NotifyUnderlyingAlert. The values are fixed when the fields are set, so a newer quote needs
    /// a new instance.
    /// </summary>
    internal sealed class UnderlyingAlertState
    {
      public ctlStrategy owner;
      public object priceSource;
      public Underlying underlying;
      public double bidPrice;
      public double askPrice;
      internal void InvokeRefresh()
      {
        owner.NotifyUnderlyingAlert(priceSource,
          underlying,
          bidPrice,
          askPrice);
      }
    }
    private sealed class TradeNotificationState
    {
      public ctlStrategy owner;
      public Security security;
      public Trade trade;
      /// <summary>
      /// Only forwards the captured security and trade to owner.NotifyTradeOrder.
      /// </summary>
      internal void RemoveTrade()
      {
        owner.NotifyTradeOrder(security,
          trade);
      }
      internal void OnFormClosing(object e,
        FormClosingEventArgs m)
      {
        // DontShowAgain must be read before the next line clears OrderNotificationForm. When the
        // box was not ticked, isInitialized2 becomes true.
        owner.isInitialized2 = !owner.portfolioForm.OrderNotificationForm.DontShowAgain;
        owner.portfolioForm.OrderNotificationForm = null;
      }
    }
    private sealed class OverwriteContext
    {
      public ctlStrategy owner;
      public object sender;
      public StrategiesManagement.EventOnStrategyOverwriteArgs overwriteArgs;
      /// <summary>
      /// Replays the captured sender and overwrite arguments into owner.OnStrategyOverwritten.
      /// </summary>
      internal void HandleStrategyOverwrite()
      {
        owner.OnStrategyOverwritten(sender,
          overwriteArgs);
      }
    }
    /// <summary>
    /// The underlying field is the main underlying remembered earlier. OnWarningCheck compares it
    /// with the strategy's current main underlying to decide whether the chain views need the
    /// strategy reassigned.
    /// </summary>
    internal sealed class SettingsSubmitState
    {
      public Underlying underlying;
      public ctlStrategy owner;
      internal void OnWarningCheck(object e,
        EventArgs m)
      {
        if(owner.strategyHost != null)
        {
          StrategyContext strategy = owner.strategy;
          // A null strategy yields a null main underlying. That counts as a change whenever the
          // remembered underlying was not null.
          Underlying mainUnderlying = strategy == null ? null : SecuritySelectionForm.GetMainUnderlying(strategy, 'ˉ', 766);
          // The chains are reassigned only when the main underlying differs, but the data panel
          // legs below are flagged for a full redraw either way.
          if(mainUnderlying != underlying)
          {
            if(owner.strategyHost.ChainControl != null)
            {
              Resources.Forms.frmPendingOrdersWarning.AssignStrategy<AbstractPartControl, StrategyContext>(owner.strategyHost.ChainControl,
                owner.strategy, 942, 963);
            }
            if(owner.strategyHost.SimpleChainControl != null)
            {
              Resources.Forms.frmPendingOrdersWarning.AssignStrategy<AbstractPartControl, StrategyContext>(owner.strategyHost.SimpleChainControl,
                owner.strategy, 561, 604);
            }
          }
          Resources.Forms.FrmFutureOptionWarning.SetFullRedrawRequired<AbstractPartControl>(owner.strategyHost.DataPanel.Legs,
            true, 1020, '΅');
        }
        // The comparison, what-if and hedging views are handled even when strategyHost is null.
        if(owner.portfolioForm.ComparisonView != null)
        {
          Resources.Forms.frmPendingOrdersWarning.AssignStrategy<AbstractPartControl, StrategyContext>(owner.portfolioForm.ComparisonView.chain,
            owner.strategy, 901, 1000);
          Resources.Forms.FrmFutureOptionWarning.SetFullRedrawRequired<AbstractPartControl>(owner.portfolioForm.ComparisonView.legs,
            true, 209, '¨');
        }
        if(owner.whatIfControl != null)
        {
          Resources.Forms.frmPendingOrdersWarning.AssignStrategy<AbstractPartControl, StrategyContext>(owner.whatIfControl.chain,
            owner.strategy, 642, 751);
          owner.whatIfControl.legs.FullRedrawRequired = true;
        }
        if(owner.portfolioForm.HedgingView != null)
        {
          owner.portfolioForm.HedgingView.settings.legs.FullRedrawRequired = true;
        }
      }
    }
    /// <summary>
    /// Keeps the result of AddUnderlying in added, so the code that ran this callback can read it
    /// afterwards.
    /// </summary>
    internal sealed class AddUnderlyingState
    {
      public ctlStrategy owner;
      public bool added;
      internal void AddUnderlyingCallback()
      {
        added = owner.AddUnderlying();
      }
    }
    internal sealed class FuturesChainLoader
    {
      public ctlStrategy owner;
      public SymbolSelection symbolSelection;
      public IDataFeed dataFeed;
      public Underlying underlying;
      internal void LoadFuturesChain()
      {
        // The locals are typed object and cast with "as" at each use, so a wrong type becomes null
        // instead of throwing.
        object result = null,
          futuresContract = null,
          underlyingSecurity = null,
          possibleUnderlyingFuture = null;
        try
        {
          result = dataFeed.GetFuturesChain(symbolSelection, false);
          // A result that is not a list, or an empty list, skips contract selection, but the
          // redraw flag is still set.
          if(result is IList<SymbolSelection> && ((IList<SymbolSelection>) result).Count > 0)
          {
            ExpiryFilter2 expiryFilter = new ExpiryFilter2();
            expiryFilter.minimumExpiry = ctlPayoff.GetCurrentTime(725, 683);
            futuresContract = ((IList<SymbolSelection>) result).FirstOrDefault(DelegateCache.ExpirySelector.IsCategory20);
            // When this comparison with null holds, the first pick is replaced by the fallback
            // ordering below.
            if(Forms.Strategy.FrmAccountMismatch.AreSymbolsEqual<SymbolSelection, SymbolSelection>(futuresContract as SymbolSelection, null, 736, 667))
            {
              // Fallback: keep contracts that expire after now, take the earliest expiry, and
              // break ties by GetMultiplier, larger first. For example, two contracts with the
              // same expiry and multipliers 50 and 5 give the one with 50.
              futuresContract = ((IList<SymbolSelection>) result).Where(expiryFilter.IsAfterMinimumExpiry)
                .OrderBy<SymbolSelection, DateTime>(DelegateCache.ExpirySelector.GetSymbolExpiry)
                .ThenByDescending<SymbolSelection, double>(DelegateCache.ExpirySelector.GetMultiplier)
                .FirstOrDefault();
            }
            if(Resources.Forms.frmLoadFromPortfolio.IsSymbolSelectionChanged<SymbolSelection, SymbolSelection>(futuresContract as SymbolSelection, null, 937, 'Ύ'))
            {
              underlyingSecurity = SecuritySelectionForm.CreateUnderlying(dataFeed, futuresContract as SymbolSelection, 'ƭ', 'Ƶ');
              // Only an UnderlyingFuture is kept. Any other Underlying created from the symbol is
              // disposed at once.
              if((underlyingSecurity as Underlying) != null)
              {
                possibleUnderlyingFuture = underlyingSecurity as UnderlyingFuture;
                if(possibleUnderlyingFuture is UnderlyingFuture)
                {
                  Resources.Forms.frmStrategySettings.AddUnderlyingFuture(underlying,
                    possibleUnderlyingFuture as UnderlyingFuture, 'Ǚ', 'ƭ');
                  // Real-time data is started before the future is added to the strategy.
                  StrategySummaryControl.StartSecurityRealTime<Security>(possibleUnderlyingFuture as UnderlyingFuture, true, 286, 'Ů');
                  owner.strategy.AddSecurity(possibleUnderlyingFuture as UnderlyingFuture);
                }
                else
                {
                  (underlyingSecurity as Underlying).Dispose();
                }
              }
            }
          }
          // Set only when no exception occurred. A failure is logged and leaves
          // m_fullRedrawRequired unchanged.
          owner.m_fullRedrawRequired = true;
        }
        catch(Exception ex)
        {
          Logger.Iceberg.Error(ex);
        }
      }
    }
    /// <summary>
    /// Same as AddUnderlyingState, but passes the loader's symbolSelection. The loader must be
    /// assigned before AddUnderlyingWithSymbol runs.
    /// </summary>
    internal sealed class ResultHolder
    {
      public bool added;
      public FuturesChainLoader loader;
      internal void AddUnderlyingWithSymbol()
      {
        added = loader.owner.AddUnderlying(loader.symbolSelection);
      }
    }
    private sealed class ExpiryFilter2
    {
      public DateTime minimumExpiry;
      /// <summary>
      /// Used as the Where predicate in LoadFuturesChain, where minimumExpiry is the current time.
      /// </summary>
      internal bool IsAfterMinimumExpiry(SymbolSelection e)
      {
        if(!Resources.ctlStrategyLegs.AreDatesDifferent(Forms.Settings.ctlStrategySettingsCurrencySimple.ႭႼ(e, 599, 568), DateTime.MinValue, 444, 456))
        {
          return false;
        }
        if(!Resources.ctlStrategyLegs.AreDatesDifferent(Forms.Settings.ctlStrategySettingsCurrencySimple.ႭႼ(e, 968, 935), DateTime.MaxValue, 291, 343))
        {
          return false;
        }
        // The comparison is strict. An EffectiveExpiry equal to minimumExpiry is rejected, and so
        // is any contract that has already expired.
        return e.EffectiveExpiry > minimumExpiry;
      }
    }
    private sealed class OptionBuilder
    {
      public ctlStrategy owner;
      public Option option;
      public Action runOnceAction;
      /// <summary>
      /// Collects up to three valid volatility candidates and assigns the smallest to the option.
      /// For candidates 0.25, 0.30 and 0.22 the option gets 0.22. When none is valid,
      /// option.Volatility keeps its previous value.
      /// </summary>
      internal void ScheduleVolatilityUpdate()
      {
        List<double> volatilityList = new List<double>();
        if(StrategySettingsPanel.IsPriceValid(StrategySettingsControl.UnderlyingVolatility<Underlying>(Resources.Forms.frmEnterWhatIfVolatilityMessage.GetMainUnderlying(owner.strategy, '˾', 'ʃ'), 392, 413), '˴', 715))
        {
          volatilityList.Add(StrategySettingsControl.UnderlyingVolatility<Underlying>(Resources.Forms.frmEnterWhatIfVolatilityMessage.GetMainUnderlying(owner.strategy, 'ž', 'ă'), 169, 188));
        }
        if(StrategySettingsPanel.IsPriceValid(Resources.Forms.frmPendingOrdersWarning.GetHistoricalVolatility30<Underlying>(Resources.Forms.frmEnterWhatIfVolatilityMessage.GetMainUnderlying(owner.strategy, 'Ĝ', 'š'), 794, 'Ϳ'), 'Ù', 230))
        {
          volatilityList.Add(Resources.Forms.frmPendingOrdersWarning.GetHistoricalVolatility30<Underlying>(Resources.Forms.frmEnterWhatIfVolatilityMessage.GetMainUnderlying(owner.strategy, 'ǈ', 'Ƶ'), 823, '\u0352'));
        }
        if(FuturesOptionsWarningForm.GetUnderlyingVolatility<Underlying>(Resources.Forms.frmEnterWhatIfVolatilityMessage.GetMainUnderlying(owner.strategy, '¸', 'Å'), 591, 547).IsValidPrice())
        {
          volatilityList.Add(owner.strategy.UserDefinedMainUnderlying.HistoricalVolatility200);
        }
        if(volatilityList.Count > 0)
        {
          option.Volatility = volatilityList.Min();
        }
        // The delegate is created once and stored in runOnceAction, so repeated calls hand
        // AddRunOnceAction the same Action instance.
        owner.strategy.AddRunOnceAction(runOnceAction ?? (runOnceAction = new Action(UpdateOptionPointValue)));
      }
      internal void UpdateOptionPointValue()
      {
        // Divides the resolved security's PointValue by the option's profit/loss price and rounds
        // to a whole number with Math.Round's default to-even rounding. For example, 1000 / 40
        // gives 25, and 1000 / 80 = 12.5 gives 12.
        ImportPosition.ResolveSymbol<Security>(option, 303, 368).PointValue = Math.Round(ImportPosition.ResolveSymbol<Security>(option, 527, 592).PointValue / option.GetProfitLossPrice(ProfitLossPrice.UnderlyingMidAskBidLast));
      }
    }
    private sealed class BinaryOptionState
    {
      public ctlStrategy owner;
      public Option option;
      public Action runOnceAction;
      /// <summary>
      /// Same steps as OptionBuilder.ScheduleVolatilityUpdate: the minimum valid volatility goes to
      /// the option, then the point-value update is queued once.
      /// </summary>
      internal void ScheduleOptionVolatility()
      {
        List<double> volatilityList = new List<double>();
        if(StrategySettingsPanel.IsPriceValid(StrategySettingsControl.UnderlyingVolatility<Underlying>(Resources.Forms.frmEnterWhatIfVolatilityMessage.GetMainUnderlying(owner.strategy, 'Õ', '¨'), 572, 553), 'Ŋ', 373))
        {
          volatilityList.Add(StrategySettingsControl.UnderlyingVolatility<Underlying>(Resources.Forms.frmEnterWhatIfVolatilityMessage.GetMainUnderlying(owner.strategy, '\n', 'w'), 406, 387));
        }
        if(StrategySettingsPanel.IsPriceValid(Resources.Forms.frmPendingOrdersWarning.GetHistoricalVolatility30<Underlying>(Resources.Forms.frmEnterWhatIfVolatilityMessage.GetMainUnderlying(owner.strategy, 'ǿ', 'Ƃ'), 760, 'ʝ'), 'Ĳ', 269))
        {
          volatilityList.Add(Resources.Forms.frmPendingOrdersWarning.GetHistoricalVolatility30<Underlying>(Resources.Forms.frmEnterWhatIfVolatilityMessage.GetMainUnderlying(owner.strategy, 'Ŷ', 'ċ'), 467, 'ƶ'));
        }
        if(FuturesOptionsWarningForm.GetUnderlyingVolatility<Underlying>(Resources.Forms.frmEnterWhatIfVolatilityMessage.GetMainUnderlying(owner.strategy, 'Ǐ', 'Ʋ'), 804, 840).IsValidPrice())
        {
          volatilityList.Add(owner.strategy.UserDefinedMainUnderlying.HistoricalVolatility200);
        }
        if(volatilityList.Count > 0)
        {
          option.Volatility = volatilityList.Min();
        }
        // runOnceAction caches the delegate so it is only allocated on the first call.
        owner.strategy.AddRunOnceAction(runOnceAction ?? (runOnceAction = new Action(UpdateOptionPointValueFromOption)));
      }
      internal void UpdateOptionPointValueFromOption()
      {
        // Same formula as OptionBuilder.UpdateOptionPointValue: PointValue divided by the option's
        // profit/loss price, then rounded.
        ImportPosition.ResolveSymbol<Security>(option, 424, 503).PointValue = Math.Round(ImportPosition.ResolveSymbol<Security>(option, 575, 608).PointValue / option.GetProfitLossPrice(ProfitLossPrice.UnderlyingMidAskBidLast));
      }
    }
    private sealed partial class PendingOptionAction
    {
      public ctlStrategy Owner;
      public Option TargetOption;
      public Action cachedAction;
    }
  }
}
