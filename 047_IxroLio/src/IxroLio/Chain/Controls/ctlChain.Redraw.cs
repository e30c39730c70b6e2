/*
 * Redraws a chain control's status and comparison state, with one pass at a time guarded by the
 * planner's IsRefreshing flag. In the default mode, download progress comes from the strategy's
 * main underlying. Other modes ask a download-status handler delegate. The pass then walks the
 * grid's parent rows to collect hidden options for SetComparisonOptions, restyles trading class
 * cells, consumes the pending auto-size request and stops the refresh timer. Column auto-sizing,
 * and a timer callback that triggers it, finish the file.
 */
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using galdaLio.Options;
using galdaLio.Underlyings;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            // TestAndSet moves the flag from false to true. A false result means another pass
            // holds it, so this call draws nothing.
            if (!this.planner.IsRefreshing.TestAndSet(false, true))
            {
                // A flag held for over a minute since NextRefresh is treated as stuck and cleared.
                // For example, 90 seconds gives TotalMinutes 1.5, so the flag is cleared, but this
                // call still returns, and a later call can proceed.
                TimeSpan timeSpan = DateTime.Now - this.planner.NextRefresh;
                if (timeSpan.TotalMinutes > 1.0)
                {
                    this.planner.IsRefreshing.Value = false;
                }
                return;
            }

            try
            {
                // Stamped at the start of the pass so the stale-flag check measures from when this
                // pass took the flag.
                this.planner.NextRefresh = DateTime.Now;

                if (this.ControlMode == default(ChainControlMode))
                {
                    if (this.strategy == null || this.strategy.Underlyings == null || this.strategy.Underlyings.Count < 1)
                    {
                        this.superGrid.PrimaryGrid.NoRowsText = Resources.ctlChain.GetChainString01();
                    }
                    else
                    {
                        Underlying mainUnderlying = this.strategy.MainUnderlying;
                        if (mainUnderlying != null && mainUnderlying.IsDownloadingData)
                        {
                            this.superGrid.PrimaryGrid.NoRowsText = Resources.ctlChain.GetChainString13();
                            this.progressBar.ColorTable = eProgressBarItemColor.Normal;
                            ChainDownloadStatus chainDownloadStatus = mainUnderlying.OptionsChainDownloadStatus;
                            // A missing status or an empty title falls back to the generic
                            // downloading text.
                            string state_message = (chainDownloadStatus != null) ? chainDownloadStatus.Title : null;
                            if (string.IsNullOrEmpty(state_message))
                            {
                                state_message = Resources.ctlChain.GetChainString13();
                            }
                            this.planner.ColumnLabel.Text = state_message;
                            ChainDownloadStatus currentStatus = mainUnderlying.OptionsChainDownloadStatus;
                            this.statusLabel2.Text = (currentStatus != null) ? currentStatus.Message : null;
                            this.contentPanel.Visible = true;
                        }
                        else
                        {
                            this.superGrid.PrimaryGrid.NoRowsText = Resources.ctlChain.GetChainString11();
                            if (this.underlying == null)
                            {
                                // The flag is released before the early return; the finally
                                // block releases it as well.
                                this.planner.IsRefreshing.Value = false;
                                // Chain data is only loaded into an empty grid, so existing rows
                                // are not replaced on each redraw.
                                if (this.strategy.MainUnderlying != null && this.superGrid.PrimaryGrid.Rows.Count < 1)
                                {
                                    this.SetChainData(this.strategy.MainUnderlying, this.strategy.MainUnderlying.OptionsChain, true);
                                }
                                return;
                            }
                        }
                    }
                }
                else
                {
                    bool data_in_progress = false;
                    string update_error = string.Empty;
                    string state_message = string.Empty;
                    // Copied to a local so the null check and the call use the same delegate
                    // reference.
                    OnGetDownloadStatusDelegate ongetDownloadStatusDelegate = this.downloadStatusHandler;
                    if (ongetDownloadStatusDelegate != null)
                    {
                        // The handler fills the three ref values. With no handler they stay false
                        // and empty, so the not-in-progress branch runs.
                        ongetDownloadStatusDelegate(this, ref data_in_progress, ref update_error, ref state_message);
                    }
                    if (data_in_progress)
                    {
                        this.superGrid.PrimaryGrid.NoRowsText = Resources.ctlChain.GetChainString13();
                        this.progressBar.ColorTable = eProgressBarItemColor.Normal;
                        if (string.IsNullOrEmpty(state_message))
                        {
                            state_message = Resources.ctlChain.GetChainString13();
                        }
                        this.planner.ColumnLabel.Text = state_message;
                        this.statusLabel2.Text = update_error;
                        this.contentPanel.Visible = true;
                    }
                    else
                    {
                        this.superGrid.PrimaryGrid.NoRowsText = Resources.ctlChain.GetChainString11();
                    }
                }

                // Only on-screen child rows of visible, expanded parent rows are checked. Each
                // child's Tag is a pair of options, and either side may be null.
                List<Option> list = new List<Option>();
                foreach (GridRow gridRow in this.superGrid.PrimaryGrid.Rows)
                {
                    if (gridRow == null)
                    {
                        continue;
                    }
                    if (gridRow.Visible && gridRow.Expanded)
                    {
                        foreach (GridRow childRow in gridRow.Rows)
                        {
                            if (!childRow.IsOnScreen)
                            {
                                continue;
                            }
                            Tuple<Option, Option> tuple = childRow.Tag as Tuple<Option, Option>;
                            if (tuple == null)
                            {
                                continue;
                            }
                            if (tuple.Item1 != null && tuple.Item1.Hidden)
                            {
                                list.Add(tuple.Item1);
                            }
                            if (tuple.Item2 != null && tuple.Item2.Hidden)
                            {
                                list.Add(tuple.Item2);
                            }
                        }
                    }
                    // This runs for every parent row, expanded or not, whose Tag is an expiry
                    // selection. It is skipped in WhatIf mode.
                    if (!this.WhatIf)
                    {
                        GridCell gridCell = gridRow.Cells[this.columnMap[ChainColumns.TradingClass]];
                        OptionChainTradingClassExpirySelection selection = gridRow.Tag as OptionChainTradingClassExpirySelection;
                        if (selection != null)
                        {
                            this.StyleExpiryCell(gridCell, selection.TradingClass);
                        }
                    }
                }

                this.SetComparisonOptions(list);
                // Counts redraws per control instance: the first call stores 1, and later calls
                // add one.
                instanceIds.AddOrUpdate(this, 1, (chain, count) => count + 1);
                this.planner.RefreshCount = Environment.TickCount;
                // The pending auto-size request moves into autoSizeState and is cleared, so each
                // request is consumed by one redraw.
                this.autoSizeState = this.m_autoSize;
                this.m_autoSize = false;
                if (this.planner.RefreshTimer != null)
                {
                    // Passing -1 for both due time and period stops the refresh timer from firing
                    // again.
                    this.planner.RefreshTimer.Change(-1, -1);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. The finally block still releases the refresh
                // flag.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                this.planner.IsRefreshing.Value = false;
            }
        }

        /// <summary>
        /// Sizes the planner's columns to the current font. It then gives the LastExchange and
        /// Symbol columns, where present, a minimum width equal to the measured width of the sample
        /// text.
        /// </summary>
        protected override void INT_AutoSize()
        {
            beeUI.GridStyle.AutoSizeColumns(
                this.superGrid.PrimaryGrid,
                this.Font,
                this.planner.ColumnIndexes);

            Size s = TextRenderer.MeasureText(Resources.Strings.sample, this.Font);
            // Not every column set holds these two columns: a missing one is skipped.
            this.columnMap.TryGetValue(ChainColumns.LastExchange, out GridColumn gridColumn);
            if (gridColumn != null)
            {
                gridColumn.MinimumWidth = s.Width;
            }
            this.columnMap.TryGetValue(ChainColumns.Symbol, out gridColumn);
            if (gridColumn != null)
            {
                gridColumn.MinimumWidth = s.Width;
            }
            // The message is posted to this control's own window handle, so it is queued and
            // handled after this method returns.
            UIExtensions.PostMessage(this.HWND, 1027U, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Timer callback that ignores its argument. It stops the refresh timer so the timer does
        /// not fire again, then auto-sizes at once.
        /// </summary>
        private void ScheduleAutoSize(object info)
        {
            // Read into a local so the null check and the Change call act on the same timer
            // instance.
            var timer = this.planner.RefreshTimer;
            if (timer != null)
            {
                timer.Change(-1, -1);
            }
            this.ImmediateAutoSize();
        }
    }
}
