/*
 * Detaches securities from a strategy and creates underlyings from symbol selections.
 * DetachSecurity branches on the runtime type. Options are only hidden. Futures and forwards are
 * removed from their parent underlying and reported through NotifyRemovedFromStrategy. Underlyings
 * are taken out of UnderlyingList and can be disposed. RemoveUnusedOptions hides options that have
 * no trades and were not added manually. CreateUnderlying maps a symbol's category to a concrete
 * underlying type. The removal methods share UnderlyingList and set fullRecalcNeeded when the set
 * of securities has changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

using DataFeed;
using beeUI;

using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Underlyings;

namespace galdaLio.Strategies
{
  /// <summary>
  /// An instance of this class describes a strategy.
  /// </summary>
  public partial class StrategyContext : IDisposable
  {
    #region Operations

    /// <summary>
    /// Detach a security from the strategy.
    /// </summary>
    /// <param name="Security"></param>
    /// <param name="dispose"></param>
    /// <returns></returns>
    private bool DetachSecurity(Security Security, bool dispose = true)
    {
      if(Security is null == true) return false;

      // Trade event handlers are removed only from securities that are not yet disposed.
      if(Security.IsDisposed == false)
      {
        Security.OnAddTrade -= FireOnAddTrade;
        Security.OnRemoveTrade -= FireOnRemoveTrade;
      }

      // Detaching the main underlying clears each live child underlying's link to it and resets
      // the moneyness mode. Execution then continues into the type-specific removal below, rather
      // than returning.
      if(Security == UserDefinedMainUnderlying)
      {
        if(Securities is null == false)
          foreach(Security Child in Securities)
          {
            Underlying ChildAsUnderlying = Child as Underlying;

            if(ChildAsUnderlying is null == false && ChildAsUnderlying.IsDisposed == false)
              ChildAsUnderlying.UserDefinedMainUnderlying = null;
          }

        if(Settings != null)
          Settings.MoneynessMode = StrategyMoneynessMode.UNDERLYING_WITH_DIVIDENDS;

        Changed = true;
      }

      Option SecurityAsOption = Security as Option;

      // An option is never removed, only hidden. This succeeds only when its parent underlying is
      // live and belongs to this strategy's UnderlyingList.
      if(SecurityAsOption is null == false)
      {
        Underlying Parent = SecurityAsOption.Underlying;

        if(Parent is null == true || Parent.IsDisposed == true)
          return false;

        if(UnderlyingList.Contains(Parent) == false)
          return false;

        SecurityAsOption.Hidden = true;

        return true;
      }

      UnderlyingFuture SecurityAsFuture = Security as UnderlyingFuture;

      if(SecurityAsFuture is null == false)
      {
        Underlying Parent = SecurityAsFuture.Underlying;

        // If any of these conditions fails, control falls through to the type checks that follow.
        if(Parent is null == false && Parent.IsDisposed == false)
          if(UnderlyingList.Contains(Parent) == true)
            if(Parent.RemoveFuture(SecurityAsFuture, true) == true)
            {
              NotifyRemovedFromStrategy(Security);

              return true;
            }
      }

      UnderlyingForward SecurityAsForward = Security as UnderlyingForward;

      if(SecurityAsForward is null == false)
      {
        Underlying Parent = SecurityAsForward.Underlying;

        if(Parent is null == false && Parent.IsDisposed == false)
          if(UnderlyingList.Contains(Parent) == true)
            if(Parent.RemoveForward(SecurityAsForward, true) == true)
            {
              NotifyRemovedFromStrategy(Security);

              return true;
            }
      }

      Underlying SecurityAsUnderlying = Security as Underlying;

      if(SecurityAsUnderlying is null == false)
      {
        // The download thread is aborted before the underlying leaves the list.
        SecurityAsUnderlying.AbortDownloadThread();

        OptionFutureBinomialCall.LogWarning(OptionFutureBinomialCall.ResolveLogger('ʐ', 705), WarrantPut.DecodeString(4, 35494819, null), SecurityAsUnderlying.Name, 'ʐ', '˨');

        // Result is false when the underlying was not in the list. Even then, fullRecalcNeeded is
        // set and the underlying is still disposed when dispose is true.
        bool Result = UnderlyingList.Remove(SecurityAsUnderlying);

        fullRecalcNeeded = true;

        if(dispose == true)
          SecurityAsUnderlying.Dispose();

        return Result;
      }

      // Any security type not handled above cannot be detached.
      return false;
    }

    /// <summary>
    /// Remove a specific security
    /// </summary>
    /// <param name="id"></param>
    /// <param name="dispose"></param>
    /// <returns></returns>
    public bool RemoveSecurity(Guid id, bool dispose = true)
    {
      IDisposable security = FindSecurity(id);

      // A lookup that yields null or a non-Security counts as success, so removing an unknown id
      // returns true.
      if(security is Security == false)
        return true;

      return RemoveSecurity(security as Security, dispose);
    }

    /// <summary>
    /// Hide the options that are neither traded nor manually added.
    /// </summary>
    /// <returns></returns>
    public bool RemoveUnusedOptions()
    {
      bool result = false;

      // The loop walks a copy of UnderlyingList, so the live list is not the collection being
      // enumerated.
      foreach(Underlying Underlying in new List<Underlying>(UnderlyingList))
      {
        if(Underlying is null == true)
          continue;

        if(Underlying.IsDisposed == true)
          continue;


        // Candidates are gathered in a separate list before any option is changed. An option
        // qualifies when it is live, not manually added, and has zero trades and zero disabled
        // trades. For example, an option with one disabled trade is kept visible.
        List<Option> temp = new List<Option>();

        foreach(Security Security in Underlying.Options)
          if((Security as Option) is null == false)
            if(Security.IsDisposed == false)
              if((Security as Option).ManuallyAdded == false)
                if((Security as Option).Trades.NumberOfTrades == 0)
                  if((Security as Option).Trades.NumberOfDisabledTrades == 0)
                    temp.Add(Security as Option);

        foreach(Option Option in temp)
        {
          // Real-time updates are stopped before the option is hidden.
          Option.StopRealTime(true);
          Option.Hidden = true;

          result = true;
        }
      }

      // A full recalculation is requested only when at least one option was hidden.
      if(result == true)
        fullRecalcNeeded = true;

      return result;
    }


    /// <summary>
    /// Create an underlying.
    /// </summary>
    /// <param name="df"></param>
    /// <param name="symbol"></param>
    /// <returns></returns>
    public static Underlying CreateUnderlying(IDataFeed df, SymbolSelection symbol)
    {
      // A null symbol returns null without showing the error dialog.
      if(symbol == null)
        return null;

      Security Security = null;

      OptionPut.LogDebug(OptionFutureBinomialCall.ResolveLogger('\0', 81), WarrantPut.DecodeString(0, 35493990, null) + symbol.CategoryID.ToString(), 861, 795);

      int Category = symbol.CategoryID;

      // The category is normalised before dispatch. For example, CategoryID 12 becomes 10 and
      // yields an UnderlyingETF, while 0 or -3 becomes 1 and yields an UnderlyingStock.
      if(Category == 12)
        Category = 10;

      if(Category <= 0)
        Category = 1;

      switch(Category)
      {
          case 1:
          case 9:
          case 11:
              Security = new UnderlyingStock(df, symbol); break;

          case 2:
          case 15:
          case 20:
              {
                  Security = UnderlyingFuture.CreateFuture(symbol);

                  Underlying Future = Security as Underlying;

                  if(Future is null == false)
                  {
                      // The symbol's expiry is used unless it is MinValue, MaxValue or in 1970.
                      // Otherwise the expiry is parsed from a key built from the symbol, and a
                      // failed parse leaves ExpiryDate unset.
                      if(symbol.Expiry != DateTime.MinValue && symbol.Expiry != DateTime.MaxValue && symbol.Expiry.Year != 1970)
                          Future.ExpiryDate = symbol.Expiry;
                      else
                      {
                          DateTime Expiry;

                          if(DateTime.TryParseExact(OptionFiniteDiffAmericanCall.BuildOptionKey(symbol, 'f', 36), FXOptionPutWindowBarrierUpIn.LookupString(2, 3, 1070608590), CultureInfo.InvariantCulture, DateTimeStyles.None, out Expiry) == false)
                              Expiry = DateTime.MinValue;

                          if(Expiry != DateTime.MinValue && Expiry != DateTime.MaxValue && Expiry.Year != 1970)
                              Future.ExpiryDate = Expiry;
                      }
                  }

                  break;
              }

          case 3: Security = new UnderlyingIndex(df, symbol); break;
          case 6: Security = new UnderlyingCurrencyCross(df, symbol); break;
          case 7:
          case 16:
              Security = new UnderlyingCurrencyCrossFendetixLinear(df, symbol); break;
          case 8: Security = new UnderlyingBond(df, symbol); break;
          case 10: Security = new UnderlyingETF(df, symbol); break;

          // These categories leave Security null, which leads to the error dialog and a null
          // result.
          case 4:
          case 5:
          case 13:
          case 14:
          case 17:
          case 18:
          case 19:
              break;

          default:
              {
                  // Among the categories without their own case, only 33 produces an underlying.
                  if(Category == 33)
                      Security = new UnderlyingCurrencyCrossFendetixLinear(df, symbol);

                  break;
              }
      }

      // A null result, including a future factory result that is not an Underlying, shows the
      // error dialog and returns null.
      if(!(Security is Underlying))
      {
        beeUI.beeDialogs.ShowTaskMessage(Resources.Strategy.CreateUnderlyingErrorText, Resources.Strategy.CreateUnderlyingErrorCaption, false, null);

        return null;
      }

      return Security as Underlying;
    }


    #endregion
  }
}
