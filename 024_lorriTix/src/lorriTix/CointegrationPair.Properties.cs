/*
 * Exposes the two legs of a cointegration pair as names, symbol selections, chart selections and
 * order settings. It also declares three events whose add and remove are safe across threads, and
 * releases the pair's resources on disposal. The A leg is read from AssetA and the B leg from
 * Actions. Each getter null-checks its chain and yields an empty string or null when a link is
 * missing. Order settings come from Parent only when it is a ctlCointegrationMonitor.
 * Dispose(true) drops the instance-count entry, disposes the grid and notification, and clears the
 * colour, series and column collections.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using DevComponents.DotNetBar;
using lorriTix.Resources.Forms;
using beeUI;


namespace lorriTix
{
  public partial class CointegrationPair : IDisposable
  {
    /// <summary>
    /// Returns an empty string rather than null when AssetA, its selection or its symbol selection
    /// is missing.
    /// </summary>
    public string AssetAName { get { return AssetA != null && AssetA.selection != null && AssetA.selection.SymbolSelection != null ? AssetA.selection.SymbolSelection.Name : string.Empty; } }
    /// <summary>
    /// The B leg is read from Actions, through the same chain as the A name.
    /// </summary>
    public string AssetBName { get { return Actions != null && Actions.selection != null && Actions.selection.SymbolSelection != null ? Actions.selection.SymbolSelection.Name : string.Empty; } }

    public SymbolSelection AssetASymbol { get { return AssetA != null && AssetA.selection != null ? AssetA.selection.SymbolSelection : null; } }
    public SymbolSelection AssetBSymbol { get { return Actions != null && Actions.selection != null ? Actions.selection.SymbolSelection : null; } }

    public lorriTix.RealMarket.OrdersSymbolSettings AssetAOrdersSettings
    {
      get
      {
        // The variable is typed as ctlCointegrationResult but filled by an as-cast to
        // ctlCointegrationMonitor, so it is null unless Parent is a monitor; in that case null is
        // returned and no settings lookup happens.
        ctlCointegrationResult parent = Parent as ctlCointegrationMonitor;
        return parent is ctlCointegrationMonitor ? ( parent as ctlCointegrationMonitor ).GetSymbolSettings( AssetASymbol ) : null;
      }
    }

    /// <summary>
    /// Same lookup as AssetAOrdersSettings, keyed by the B symbol taken from Actions.
    /// </summary>
    public lorriTix.RealMarket.OrdersSymbolSettings AssetBOrdersSettings
    {
      get
      {
        ctlCointegrationResult parent = Parent as ctlCointegrationMonitor;
        return parent is ctlCointegrationMonitor ? ( parent as ctlCointegrationMonitor ).GetSymbolSettings( AssetBSymbol ) : null;
      }
    }

    /// <summary>
    /// Orders use the symbol configured in the settings when one is set; otherwise they fall back
    /// to the chart symbol, so with no monitor parent this equals AssetASymbol.
    /// </summary>
    public SymbolSelection AssetAOrdersSymbol { get { return AssetAOrdersSettings != null && AssetAOrdersSettings.OrdersSymbol != null ? AssetAOrdersSettings.OrdersSymbol : AssetASymbol; } }
    public SymbolSelection AssetBOrdersSymbol { get { return AssetBOrdersSettings != null && AssetBOrdersSettings.OrdersSymbol != null ? AssetBOrdersSettings.OrdersSymbol : AssetBSymbol; } }

    /// <summary>
    /// The raw selection of the A leg, null when AssetA is absent; AssetASymbol and AssetAName read
    /// through it.
    /// </summary>
    public DataFeed.ChartSelection AssetAChartSelection { get { return AssetA != null ? AssetA.selection : null; 
    } }
    public DataFeed.ChartSelection AssetBChartSelection { get { return Actions != null ? Actions.selection : null; 
    } }

    #region events

    public event OnGetCalculationTypeDelegate.OnValueChanged OnGetCalculationType
    {
      add
      {
        // Takes a snapshot of the current invocation list; delegates are immutable, so Combine
        // builds a new list instead of changing this one.
        OnGetCalculationTypeDelegate.OnValueChanged hasClient = getCalculationTypeHandler;
        OnGetCalculationTypeDelegate.OnValueChanged wantToAdd, willHaveClients;
        // CompareExchange stores the new list only if the field still holds the snapshot. If
        // another thread changed the field in between, the returned value becomes the new snapshot
        // and the loop retries, so a concurrent subscription is not overwritten.
        do
        {
          wantToAdd = hasClient;
          willHaveClients = (OnGetCalculationTypeDelegate.OnValueChanged)System.Delegate.Combine( wantToAdd, value );
        }
        while ( ( hasClient = Interlocked.CompareExchange( ref getCalculationTypeHandler, willHaveClients, wantToAdd ) ) != wantToAdd );
      }
      remove
      {
        OnGetCalculationTypeDelegate.OnValueChanged hasClient = getCalculationTypeHandler;
        OnGetCalculationTypeDelegate.OnValueChanged wantToRemove, willHaveClients;
        do
        {
          wantToRemove = hasClient;
          // Removing a handler that is not subscribed leaves the list as it was; removing the last
          // one yields null, which the field then holds.
          willHaveClients = (OnGetCalculationTypeDelegate.OnValueChanged)System.Delegate.Remove( wantToRemove, value );
        }
        while ( ( hasClient = Interlocked.CompareExchange( ref getCalculationTypeHandler, willHaveClients, wantToRemove ) ) != wantToRemove );
      }
    }

    /// <summary>
    /// Uses the same compare-and-swap loop as OnGetCalculationType, applied to redrawHandler.
    /// </summary>
    public event OnRedrawDelegate OnRedraw
    {
      add
      {
        OnRedrawDelegate hasClient = redrawHandler;
        OnRedrawDelegate wantToAdd, willHaveClients;
        do
        {
          wantToAdd = hasClient;
          willHaveClients = (OnRedrawDelegate)System.Delegate.Combine( wantToAdd, value );
        }
        while ( ( hasClient = Interlocked.CompareExchange( ref redrawHandler, willHaveClients, wantToAdd ) ) != wantToAdd );
      }
      remove
      {
        OnRedrawDelegate hasClient = redrawHandler;
        OnRedrawDelegate wantToRemove, willHaveClients;
        do
        {
          wantToRemove = hasClient;
          willHaveClients = (OnRedrawDelegate)System.Delegate.Remove( wantToRemove, value );
        }
        while ( ( hasClient = Interlocked.CompareExchange( ref redrawHandler, willHaveClients, wantToRemove ) ) != wantToRemove );
      }
    }

    /// <summary>
    /// Uses the same compare-and-swap loop, applied to realMarketUpdatedHandler.
    /// </summary>
    public event OnRealMarketUpdatedDelegate OnRealMarketUpdated
    {
      add
      {
        OnRealMarketUpdatedDelegate hasClient = realMarketUpdatedHandler;
        OnRealMarketUpdatedDelegate wantToAdd, willHaveClients;
        do
        {
          wantToAdd = hasClient;
          willHaveClients = (OnRealMarketUpdatedDelegate)System.Delegate.Combine( wantToAdd, value );
        }
        while ( ( hasClient = Interlocked.CompareExchange( ref realMarketUpdatedHandler, willHaveClients, wantToAdd ) ) != wantToAdd );
      }
      remove
      {
        OnRealMarketUpdatedDelegate hasClient = realMarketUpdatedHandler;
        OnRealMarketUpdatedDelegate wantToRemove, willHaveClients;
        do
        {
          wantToRemove = hasClient;
          willHaveClients = (OnRealMarketUpdatedDelegate)System.Delegate.Remove( wantToRemove, value );
        }
        while ( ( hasClient = Interlocked.CompareExchange( ref realMarketUpdatedHandler, willHaveClients, wantToRemove ) ) != wantToRemove );
      }
    }

    #endregion

    /// <summary>
    /// Runs the managed cleanup path, then tells the runtime not to call a finalizer for this
    /// object.
    /// </summary>
    public void Dispose()
    {
      Dispose( true );

      GC.SuppressFinalize( this );
    }

    /// <summary>
    /// Other managed objects are touched only when disposing is true; the collection clearing after
    /// the if block runs for either value.
    /// </summary>
    protected virtual void Dispose( bool disposing )
    {
      if ( disposing )
      {
        int index;
        // Removes this instance's entry from InstanceCounts and discards the stored value.
        InstanceCounts.TryRemove( this, out index );
        // free other managed objects that implement
        // IDisposable only

        if ( GridView != null )
        {
          // The grid is disposed before its reference is dropped; setting the field to null makes
          // a later pass skip this block.
          GridView.Dispose();
          GridView = null;
        }

        if ( PairState.Notification != null )
        {
          PairState.Notification.Dispose();
          PairState.Notification = null;
        }

        // These references are dropped without disposing the objects they point to.
        Parent = null;
        Results = null;
        AssetA = null;
        Actions = null;

        parameters = null;
        AssetsActions = null;
        template = null;
      }

      // Each collection is cleared before its field is set to null, so any other holder of the
      // same instance sees it empty.
      if ( PairState.ColumnTitles != null )
      {
        PairState.ColumnTitles.Clear();
        PairState.ColumnTitles = null;
      }

      if ( BackgroundColor != null )
      {
        BackgroundColor.Clear();
        BackgroundColor = null;
      }

      if ( ForegroundColor != null )
      {
        ForegroundColor.Clear();
        ForegroundColor = null;
      }

      if ( SelectedBackgroundColor != null )
      {
        SelectedBackgroundColor.Clear();
        SelectedBackgroundColor = null;
      }

      if ( SelectedForegroundColor != null )
      {
        SelectedForegroundColor.Clear();
        SelectedForegroundColor = null;
      }

      if ( invalidSerie0Data != null )
      {
        invalidSerie0Data.Clear();
        invalidSerie0Data = null;
      }

      if ( invalidSerie1Data != null )
      {
        invalidSerie1Data.Clear();
        invalidSerie1Data = null;
      }

      // set the object references to null

      if ( ColumnValues != null )
      {
        ColumnValues.Clear();
        ColumnValues = null;
      }
    }
  }
}
