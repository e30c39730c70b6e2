/*
 * Holds the state of a chart part and the members that change it from outside. Price-changed
 * subscriptions are added and removed lock-free with compare-and-swap, while the suspended flag is
 * read and written under a lock on the instance. Setting the strategy context, expiry selection or
 * selected index re-attaches the context and clears the cached entry map. The latter two also
 * rebuild the comparison series and redraw the chart when the view is enabled.
 */
namespace App.Charting;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using DataFeed;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Strategies;
using calneVo;

using IxroLio.UI;

internal sealed partial class
ComparisonPart
: AbstractPartControl
{
#region Variables

  /// <summary>
  /// The concurrent queue lets other threads enqueue these tuples without taking a lock.
  /// </summary>
  private readonly ConcurrentQueue<Tuple<Underlying, double, double>>
    pendingQuotes = new();
  private readonly ThreadSafeDouble latestPrice = new();

  private OptionChainTradingClassExpirySelection expirySelection = default!;

  private bool isActive;
  private int currentIndex;
  private StripLine upperStripLine;
  private StripLine lowerStripLine;
  private double lastStrike;
  private ManualResetEvent completionEvent;
  private Dictionary<double, int> strikeIndexes;
  private List<double> strikes;
  private beeUI.HorizontalValueMarker skewMarker;
  private Dictionary<double, double> ivByStrike;
  /// <summary>
  /// Every setter below resets this cache to null whenever the context or selection changes.
  /// </summary>
  private Dictionary<Guid, ChartEntry>? entriesById;
  private double spotPrice;
  private DateTime lastUpdate;

  private Color neutralColor;
  private Color disabledColor;
  private Color positiveColor;
  private Color highlightColor;
  private Color gridColor;
  private Color accentColor;

  private Chart chart;
  private beeUI.beeTableLayoutPanel layoutPanel;
  private Label titleLabel;
  private Label headerLabel;
  private Label statusLabel;
  private Label timeLabel;
  private Label footerLabel;
  private PictureBox logoBox;
  private DevComponents.DotNetBar.PanelEx headerPanel;
  private ContextMenuStrip contextMenu;
  private ToolStripMenuItem resetMenuItem;
  private ToolStripMenuItem contextMenuItem;
  private ChartSeriesAccessor.ChartViewState viewState;
#endregion

#region Events

  private EventHandler<double>? priceChanged;

  public void
  AddPriceChanged
  (EventHandler<double>? d )
  {
    var current = priceChanged;
    EventHandler<double>? previous;
    // The combined list is published only if no other thread changed the field meanwhile. On a
    // race, CompareExchange returns the newer value and the loop retries with it, so no
    // subscription is lost.
    do {
      previous = current;
      var combined = (EventHandler<double>?)Delegate.Combine(previous, d);
      current = Interlocked.CompareExchange(ref priceChanged, combined, previous);
    } while (current != previous);
  }

  public void
  RemovePriceChanged
  (EventHandler<double>? d )
  {
    var current = priceChanged;
    EventHandler<double>? previous;
    // Delegate.Remove returns the list unchanged when d is null or not subscribed, so that case
    // writes back the same value and ends after one pass.
    do {
      previous = current;
      var reduced = (EventHandler<double>?)Delegate.Remove(previous, d);
      current = Interlocked.CompareExchange(ref priceChanged, reduced, previous);
    } while (current != previous);
  }

  /// <summary>
  /// The null-conditional reads the field once, so a concurrent removal of the last handler cannot
  /// cause a call on null.
  /// </summary>
  private void
  RaisePriceChanged
  ( double a ) => priceChanged?.Invoke(this, a);
#endregion

#region Properties

  private bool
  IsSuspended
  ()
  {
    // Reads and writes of Suspended share this lock, so each sees the other thread's latest value.
    lock (this) {
      return viewState.Suspended;
    }
  }

  private void
  SetSuspended
  ( bool value )
  {
    lock (this) {
      viewState.Suspended = value;
    }
  }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public override StrategyContext? StrategyContext
  {
    get => strategy;
    set
    {
      // Unlike the two setters below, this passes false and does not rebuild the series or the
      // chart.
      AttachContext(value, false);
      entriesById = default;
    }
  }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public OptionChainTradingClassExpirySelection
  ExpirySelection
  { get => expirySelection;
    set
    {
      // An equal selection returns early and skips the re-attach and rebuild.
      if (Equals(expirySelection, value))
        return;
      expirySelection = value;
      AttachContext(strategy,
        true);
      entriesById = default;
      BuildCompareSeries();
      // When the view is disabled, the series is still rebuilt but the chart is not redrawn.
      if (viewState.IsEnabled)
        RebuildChart();
    }
  }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public int SelectedIndex
  { get => viewState.SelectedIndex;
    set
    {
      // An unchanged index returns early, so assigning the same value costs nothing.
      if (viewState.SelectedIndex == value) return;
      viewState.SelectedIndex = value;
      AttachContext(strategy,
        true);
      entriesById = default;
      BuildCompareSeries();
      if (viewState.IsEnabled)
        RebuildChart();
    }
  }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public bool IsEnabled
  { get => viewState.IsEnabled; }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public bool IsMonitoring
  {
    get => isActive;
    set => SetMonitoring(value);
  }
#endregion
}
