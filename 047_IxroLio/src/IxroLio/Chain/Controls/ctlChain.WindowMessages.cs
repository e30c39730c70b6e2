/*
 * Tears down the chain control and handles the custom window messages that let other code hand
 * work to the control's UI thread. Dispose detaches the instance from shared registries, waits up
 * to three seconds for the busy flag to clear while still pumping messages, then releases timers,
 * cached data, queued options, strategy and grid event handlers, and the grid itself. WndProc maps
 * private message codes to chain operations. The strategy, chain-data and custom-expiry messages
 * carry no payload themselves: each one takes a value parked in a pending slot on the planner or
 * in chainState and applies it.
 */
#region

using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;

#endregion

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        #region Overriden

        /// <summary>
        /// Cleanup runs only when disposing is true, and any exception from it is logged, so
        /// components and the base class are still disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Removing the instance from the shared registries first keeps other code from
                    // finding this control while it is being taken apart.
                    instances.Remove(this);
                    CloseChainForm();
                    lastTickTime.Decrement();
                    int count;
                    instanceIds.TryRemove(this, out count);

                    #region Await for unlock

                    // Waits at most 3000 ms for isBusy to clear. Application.DoEvents keeps
                    // messages flowing, so work on this thread that holds the flag can finish. On
                    // timeout the error is logged and teardown goes on regardless.
                    int startTime = Environment.TickCount;
                    while (true)
                    {
                        bool idle = true;
                        // The tick difference is computed by subtraction, so it stays correct when
                        // Environment.TickCount wraps past int.MaxValue.
                        if (Environment.TickCount - startTime > 3000)
                        {
                            Logger.Iceberg.Error("Timeout while waiting for the chain to become idle.");
                            break;
                        }

                        if (isBusy.Value)
                        {
                            Logger.Iceberg.Debug("Waiting for the chain to become idle before disposing.");
                            idle = false;
                        }

                        if (idle)
                        {
                            break;
                        }

                        Application.DoEvents();
                        Thread.Sleep(1);
                    }

                    #endregion

                    #region Clear the timer

                    // The timer is disposed before the data below is cleared and then set to null,
                    // so a second pass skips it.
                    if (planner.RefreshTimer != null)
                    {
                        planner.RefreshTimer.Dispose();
                        planner.RefreshTimer = null;
                    }

                    #endregion

                    #region Clear all data

                    ClearChain();
                    expirySelections.Clear();
                    columnMap.Clear();
                    visibleColumns.Clear();
                    hiddenColumns.Clear();
                    defaultColumns.Clear();
                    chooserItems.Clear();

                    underlying = null;
                    CurrentChain = null;
                    planner.ColumnIndexes.Clear();
                    selectedRow = null;
                    planner.SortColumn = null;

                    // SelectedOptions is cleared and set to null under syncLock, so this happens
                    // as one step for any other code that takes the same lock.
                    lock (syncLock)
                    {
                        if (planner.SelectedOptions != null)
                        {
                            planner.SelectedOptions.Clear();
                        }
                        planner.SelectedOptions = null;
                    }

                    // Both option queues are drained and their items discarded, so no queued
                    // option is handled after disposal.
                    Option dequeued;
                    while (planner.OptionQueue.TryDequeue(out dequeued))
                    {
                    }
                    while (optionQueue.TryDequeue(out dequeued))
                    {
                    }

                    planner.ChainSelections = null;
                    strikePrices = null;
                    planner.ElementsById.Clear();
                    EditedTheoreticalVolatilityMultipliers.Clear();
                    onClosedAction = null;
                    onRefreshAction = null;

                    if (planner.OptionList != null)
                    {
                        if (underlying != null)
                        {
                            foreach (Security security in planner.OptionList)
                            {
                                if (security is Option)
                                {
                                    StrategyContext.RemoveOptionPriceAdjustment(underlying, (Option)security, true);
                                }
                            }
                        }

                        // The option list is emptied and then released.
                        planner.OptionList.Clear();
                        planner.OptionList = null;
                    }

                    #endregion

                    #region Unbind strategy

                    // Detaching these handlers stops the strategy from calling back into this
                    // control once it is disposed.
                    if (strategy != null)
                    {
                        strategy.OnSecurityAdded -= SubscribeChainQuotes;
                        strategy.OnMainUnderlyingChanged -= ExecuteStrategy;
                        strategy.OnOptionSetZero -= UpdateOptionState;
                        strategy.OnOptionSetPrices -= SetOptionPrices;
                        strategy.OnOptionSetVolatility -= SetOptionValue;
                    }

                    #endregion

                    #region Unbind events

                    // Grid event handlers are detached before the grid is cleared and disposed, so
                    // clearing its rows does not raise column or formatting callbacks into this
                    // control.
                    if (superGrid != null)
                    {
                        superGrid.ColumnMoved -= RebuildColumnLayout;
                        superGrid.GetCellFormattedValue -= FormatCellValue;
                    }

                    #endregion

                    #region Clear grid

                    if (superGrid != null)
                    {
                        beeSuperGrid.ClearRowsForContainer(superGrid.PrimaryGrid);

                        // The grid is removed from its parent's control collection before it is
                        // disposed. The null-conditional skips this step when the grid has no
                        // parent.
                        var parent = superGrid.Parent;
                        parent?.Controls.Remove(superGrid);

                        superGrid.Dispose();
                    }
                    // Set to null outside the check, so the field ends up null even when the grid
                    // was already missing.
                    superGrid = null;

                    #endregion
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }

        #region WndProc

        protected override void WndProc(ref Message m)
        {
            // The codes are WM_USER (0x0400) plus 1 through 7, the range Windows sets aside for a
            // window class's private messages.
            const int WM_APPLY_STRATEGY = 0x0401, WM_SET_CHAIN_DATA = 0x0402, WM_SHOW_CONTRACT_SIZE = 0x0403,
                WM_REFRESH_SUMMARIES = 0x0404, WM_SET_CUSTOM_EXPIRIES = 0x0405, WM_CLEAR_CHAIN = 0x0406,
                WM_COLLAPSE_ALL = 0x0407;
            // Each handled message returns without calling base.WndProc. Any other message falls
            // through to the default handling at the end.
            switch (m.Msg)
            {
                case WM_APPLY_STRATEGY:
                {
                        Tuple<StrategyContext, bool> pendingStrategy = null;
                        // The second lambda copies the pending tuple out and returns null as the
                        // slot's new value. The null check then means a strategy is applied only
                        // when one was waiting, for example once when two messages arrive for one
                        // stored value.
                        planner.PendingStrategy.TestAndSet(s => s != null,
                            s => { pendingStrategy = s; return null; });

                        if (pendingStrategy != null)
                        {
                            ApplyStrategy(pendingStrategy.Item1, pendingStrategy.Item2);
                        }
                        return;
                }
                case WM_SET_CHAIN_DATA:
                {
                        Tuple<Underlying, OptionChain, bool> pendingChain = null;
                        // Same take-and-clear pattern as the strategy case, using chainState. The
                        // tuple's three items are passed in order to SetChainData.
                        chainState.TestAndSet(c => c != null,
                            c => { pendingChain = c; return null; });

                        if (pendingChain != null)
                        {
                            SetChainData(pendingChain.Item1, pendingChain.Item2, pendingChain.Item3);
                        }
                        return;
                }
                case WM_SHOW_CONTRACT_SIZE:
                {
                        // GetColumn can yield something other than a GridColumn, or nothing, so
                        // the cast is checked before the column is made visible.
                        var column = superGrid.GetColumn(ChainColumns.ContractSize, superGrid.PrimaryGrid) as GridColumn;
                        if (column != null)
                        {
                            column.Visible = true;
                        }
                        return;
                }
                case WM_REFRESH_SUMMARIES:
                {
                        RefreshGridSummaries();
                        return;
                }
                case WM_SET_CUSTOM_EXPIRIES:
                {
                        // Set(null) empties the pending expiries, and its return value is taken as
                        // the expiries to apply. Filter listeners are told only when a non-null
                        // value was waiting.
                        var expiries = planner.PendingChainSelections.Set(null);
                        if (expiries != null)
                        {
                            SetCustomFilterExpiries(expiries);
                            FireOnFiltersChanged();
                        }
                        return;
                }
                case WM_CLEAR_CHAIN:
                {
                        ClearChain();
                        return;
                }
                case WM_COLLAPSE_ALL:
                {
                        CollapseAllExpiries();
                        return;
                }
            }
            // Messages not matched above, including all system messages, go to the base control's
            // handling.
            base.WndProc(ref m);
        }

        #endregion

        #endregion
    }
}
