/*
 * Keeps a list of strategy extensions without duplicates, flattens the underlyings into one
 * ordered securities list, and promotes a chosen underlying to the front of UnderlyingList.
 * GetOrderedSecuritiesList walks each underlying through CollectSecurities, which numbers
 * securities in visit order. SetMainUnderlying first clears UserDefinedMainUnderlying on every
 * live underlying in Securities. It then links a future, ETF or forward to its parent, moves that
 * parent to index 0, raises the main-underlying event and sets Changed.
 */
using zalneBex;
using elbeRen;
using galdaLio.Portfolio;
using galdaLio;
using galdaLio;
using galdaLio.WhatIf;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;

namespace galdaLio
{
  public partial class StrategyContext : IDisposable
  {
    /// <summary>
    /// A null extension or a null list is ignored, and an extension already in the list is not
    /// added again.
    /// </summary>
    public void AddExtension(StrategyExtension extension)
    {
      if (extensions == null || extension == null)
      {
        return;
      }

      if (!extensions.Contains(extension))
      {
        extensions.Add(extension);
      }
    }

    public void RemoveExtension(StrategyExtension extension)
    {
      if (extensions == null || extension == null)
      {
        return;
      }

      if (extensions.Contains(extension))
      {
        extensions.Remove(extension);
      }
    }

    /// <summary>
    /// Only an exact runtime type match is found, since the comparison is by type name, so a
    /// subclass of extensionType does not match.
    /// </summary>
    public StrategyExtension FindExtension(Type extensionType)
    {
      if (extensionType == null || extensions == null)
      {
        return null;
      }

      // Iterates a snapshot, so the list itself is never enumerated here.
      foreach (StrategyExtension item in new List<StrategyExtension>(extensions))
      {
        if (item == null)
        {
          continue;
        }

        Type type = item.GetType();
        if (type.ToString() == extensionType.ToString())
        {
          return item;
        }
      }

      return null;
    }

    public List<Security> GetOrderedSecuritiesList()
    {
      if (Underlyings == null)
      {
        return null;
      }

      // Keys are the running visit index, so Values come back in insertion order.
      SortedDictionary<int, Security> ordered = new SortedDictionary<int, Security>();
      int index = 0;
      foreach (Underlying item in Underlyings)
      {
        CollectSecurities(item, ref ordered, ref index);
      }

      return new List<Security>(ordered.Values);
    }

    /// <summary>
    /// Adds the underlying, then its futures and forwards (each by expiration, then name)
    /// recursively, then its options by expiration, strike and series. Example: U with future F
    /// holding option O1, and U's own option O2, gives U=0, F=1, O1=2, O2=3.
    /// </summary>
    private static void CollectSecurities(Underlying underlying, ref SortedDictionary<int, Security> ordered, ref int index)
    {
      // A disposed underlying is skipped together with all of its futures, forwards and options.
      if (underlying == null || underlying.IsDisposed || ordered == null)
      {
        return;
      }

      ordered.Add(index++, underlying);

      if (underlying.Futures != null)
      {
        // Futures and forwards recurse, so their own derivatives follow each of them directly.
        foreach (UnderlyingFuture item in from obj in underlying.Futures
                                          orderby obj.Expiration, obj.Name
                                          select obj)
        {
          CollectSecurities(item, ref ordered, ref index);
        }
      }

      if (underlying.Forwards != null)
      {
        foreach (UnderlyingForward item2 in from obj in underlying.Forwards
                                            orderby obj.Expiration, obj.Name
                                            select obj)
        {
          CollectSecurities(item2, ref ordered, ref index);
        }
      }

      if (underlying.Options != null)
      {
        foreach (Option item3 in from obj in underlying.Options
                                 orderby obj.Expiration, obj.Strike, obj.Series
                                 select obj)
        {
          // Disposed options are skipped without using up an index.
          if (item3 == null || item3.IsDisposed)
          {
            continue;
          }

          ordered.Add(index++, item3);
        }
      }
    }

    public void SetMainUnderlying(Underlying underlying)
    {
      if (UnderlyingList == null)
      {
        return;
      }

      zalneBex.Logger.Iceberg.DebugFormat("UnderlyingCount: {0}", UnderlyingList.Count);
      try
      {
        if (Securities != null)
        {
          // Clears any earlier main link on every live underlying, even if the new one is null or
          // not in the list.
          foreach (Security item in Securities)
          {
            Underlying itemUnderlying = item as Underlying;
            if (itemUnderlying != null && !itemUnderlying.IsDisposed)
            {
              itemUnderlying.UserDefinedMainUnderlying = null;
            }
          }
        }

        if (underlying != null)
        {
          // For a future, ETF or forward with a parent, the parent becomes the one moved, and it
          // records the derivative as its main underlying.
          Underlying underlying2 = underlying;
          UnderlyingFuture underlyingFuture = underlying as UnderlyingFuture;
          if (underlyingFuture != null && underlyingFuture.Underlying != null)
          {
            underlying2 = (underlying as UnderlyingFuture).Underlying;
            (underlying as UnderlyingFuture).Underlying.UserDefinedMainUnderlying = (underlying as UnderlyingFuture);
          }

          UnderlyingETF underlyingETF = underlying as UnderlyingETF;
          if (underlyingETF != null && underlyingETF.Underlying != null)
          {
            underlying2 = (underlying as UnderlyingETF).Underlying;
            (underlying as UnderlyingETF).Underlying.UserDefinedMainUnderlying = (underlying as UnderlyingETF);
          }

          UnderlyingForward underlyingForward = underlying as UnderlyingForward;
          if (underlyingForward != null && underlyingForward.Underlying != null)
          {
            underlying2 = (underlying as UnderlyingForward).Underlying;
            (underlying as UnderlyingForward).Underlying.UserDefinedMainUnderlying = (underlying as UnderlyingForward);
          }

          if (UnderlyingList.Contains(underlying2))
          {
            // Snapshot used to restore the original order if the move throws.
            List<Underlying> list = new List<Underlying>(UnderlyingList);
            try
            {
              UnderlyingList.Remove(underlying2);
              UnderlyingList.Insert(0, underlying2);
            }
            catch (Exception ex)
            {
              zalneBex.Logger.Iceberg.Error(ex);
              UnderlyingList.Clear();
              UnderlyingList.AddRange(list);
            }

            // If the move changed the count, an error is logged and the snapshot replaces the
            // list.
            if (UnderlyingList.Count != list.Count)
            {
              zalneBex.Logger.Iceberg.Error(SerializationSupport.DecodeString('ç', 0, 809579657));
              UnderlyingList = list;
            }

            // The event and Changed are raised even when the order was restored, but only when the
            // target was in the list.
            FireOnMainUnderlyingChanged(underlying2);
            Changed = true;
          }
        }
      }
      catch (Exception ex2)
      {
        zalneBex.Logger.Iceberg.Error(ex2);
      }
      finally
      {
        zalneBex.Logger.Iceberg.DebugFormat(ChainViewSettings.LookupString(1243078687, null, 3, typeof(StrategyCalculationMode)), UnderlyingList.Count);
      }
    }
  }
}
