/*
 * Holds the ribbon main form's state: a static instance reference, thread-safe holders and a
 * concurrent queue for values shared across threads, four threading timers, and an import of the
 * Windows SetThreadExecutionState function.
 */
using calneVo;
using lorreRia;
using galdaLio.Strategies;
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Threading;

namespace App.Ribbon
{
  /// <summary>
  /// Represents the trader UI.
  /// </summary>
  internal sealed partial class MainForm : DevComponents.DotNetBar.Metro.MetroAppForm
  {
    #region Members

    private static MainForm instance;

    /// <summary>
    /// Wrapped for cross-thread access, since System.Threading.Timer callbacks run on thread-pool
    /// threads rather than the UI thread.
    /// </summary>
    private static readonly ThreadSafeObject<DateTime> LastUpdated = new ThreadSafeObject<DateTime>();

    private static readonly ConcurrentQueue<string> pendingMessages;

    /// <summary>
    /// Fixed at eight slots; readonly fixes only the array reference, so its elements can still be
    /// replaced.
    /// </summary>
    internal readonly string[] Symbols = new string[8];

    private readonly System.Runtime.InteropServices.HandleRef windowHandle;

    /// <summary>
    /// Stores SymbolsChangedWithPendingOrdersEventArgs
    /// </summary>
    private readonly ThreadSafeObject<SymbolsChangedWithPendingOrdersEventArgs> pendingOrdersState = new ThreadSafeObject<SymbolsChangedWithPendingOrdersEventArgs>();

    private readonly int refreshInterval;

    private bool autoSaveEnabled;

    private System.Threading.Timer refreshTimer;

    private System.Threading.Timer housekeepingTimer;

    private System.Threading.Timer idleTimer;

    private System.Threading.Timer flushTimer;

    private int activeRequests;

    internal bool IsEnabled;

    private DevComponents.DotNetBar.StyleManager styleManager;

    private brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ResultsState finderState;

    #endregion

    #region Methods

    /// <summary>
    /// Returns the previous execution state, or zero on failure; SetLastError lets
    /// Marshal.GetLastWin32Error report the cause.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern ExecutionState SetThreadExecutionState(ExecutionState p0);
    #endregion
  }
}
