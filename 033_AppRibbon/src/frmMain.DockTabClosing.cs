/*
 * Handles the closing of a docked tab in the main ribbon form. It first waits, for at most about
 * ten seconds, until lastUpdateTicks is no longer positive. It then looks at the type of the
 * docked control to ask for confirmation, save, detach handlers and dispose it, and cancels the
 * close when the user or the control declines. The chart and watchlist branches read isLoaded2 and
 * isLoaded3, while the strategy and portfolio dialogs are skipped when isLoaded3 is set. Once the
 * try block is entered, the finally block always removes the tab's ID from selectedIds, focuses
 * the most recent remaining one and posts message 1028.
 */
using garraTra;
using zalneBex;
using lorriTix;
using galdaLio;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using dalmeRel;
using IxroLio.Portfolio;
using IxroLio.Strategy.Controls;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        // una tab sta per essere chiusa
        private void OnDockTabClosing(object sender, DevComponents.DotNetBar.DockTabClosingEventArgs e)
        {
            // With no event args or no dock item there is nothing to inspect, so returning here
            // lets the close go ahead uncancelled.
            if (e == null) { return; }
            if (e.DockContainerItem == null) { return; }

            IBindableComponent content = GetDockedContent(e.DockContainerItem);
            // Content that is not a bindable component is closed with no cleanup, and the finally
            // block is skipped too because the try has not started yet.
            if (content == null) { return; }

            try
            {
                // attende la fine dell'aggiornamento in corso
                int start = Environment.TickCount;
                // lastUpdateTicks is read through Interlocked so the 64-bit value is read
                // atomically, and any positive value counts as busy. The loop sleeps for 10 ms and
                // pumps window messages with DoEvents on each pass.
                while (Interlocked.Read(ref lastUpdateTicks) > 0)
                {
                    // TickCount is in milliseconds and the unchecked int subtraction stays correct
                    // across wraparound. With start 5000 and a current value of 15001 the elapsed
                    // time is 10001, so the wait gives up.
                    if (Environment.TickCount - start > 10000)
                    {
                        Logger.Main.Warn(RibbonIcebergIVCompare.DecodeString(8, 0, 2046526115, 13), e.DockContainerItem.Text);
                        global::App.Ribbon.SettingsPanel.ShowTaskErrorForm(Common.TabBusyMessage, frmMain.TabBusyCaption, true, null);
                        // This path logs, shows the busy message and returns without disposing the
                        // content, leaving e.Cancel unchanged.
                        return;
                    }

                    Thread.Sleep(10);
                    Application.DoEvents();
                }

                Logger.Main.Info(frmUIPreview.DecodeString(0, null, 1354107206), e.DockContainerItem.Text);

                // A component that is not a Control becomes null here and matches none of the
                // branches below.
                Control control = content as Control;

                // grafico classico
                if (control is miraFen.ctlChart chart)
                {
                    // When isLoaded2 is false, the chart is disposed if isLoaded3 is set or
                    // CanClose agrees; otherwise the close is cancelled. When isLoaded2 is true,
                    // disposal is skipped.
                    if (!isLoaded2)
                    {
                        if (isLoaded3 || chart.CanClose())
                        {
                            chart.Dispose();
                        }
                        else
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    // This is reached on both non-cancelled paths, so a set isLoaded2 is used up
                    // by this close.
                    isLoaded2 = false;
                }

                // grafico e3 charting
                else if (control is beeChart.ctlChart2 chart2)
                {
                    // Follows the same isLoaded2 and isLoaded3 rule as the classic chart branch.
                    if (!isLoaded2)
                    {
                        if (isLoaded3 || chart2.CanClose())
                        {
                            chart2.Dispose();
                        }
                        else
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    isLoaded2 = false;
                }

                // watchlist
                else if (control is ctlWatchlist watchlist)
                {
                    if (!isLoaded2)
                    {
                        if (isLoaded3 || watchlist.CanClose())
                        {
                            // The watchlist's updates are stopped before it is disposed.
                            watchlist.StopUpdates();
                            watchlist.Dispose();
                        }
                        else
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    isLoaded2 = false;
                }

                // news browser
                else if (control is NewsReader newsReader)
                {
                    newsReader.Close();
                }

                // news scanner
                else if (control is ctlScanner)
                {
                    // The scanner is only removed from the static instances collection and is not
                    // disposed here.
                    ctlScanner.instances.Remove(control as ctlScanner);
                }

                // sala di negoziazione
                else if (control is global::TradingRoom.ctlTradingRoom)
                {
                    // The trading room is only hidden, not disposed, and its ribbon toggle is
                    // unchecked to match.
                    ChartTab.TradingRoomButton.Checked = false;
                    global::TradingRoom.TradingRoom.tradingRoom.Visible = false;
                }

                // strategia
                else if (control is ctlStrategy strategy)
                {
                    if (!isLoaded3)
                    {
                        // A Status of 2 or more is treated as running: answer 100 confirms the
                        // close and any other answer cancels it.
                        if (strategy.Context.Status >= 2)
                        {
                            int answer = MessageDialog.Show(
                                RibbonIcebergStrategyGeneral.CloseStrategyCaption,
                                string.Format(RibbonIcebergStrategyGeneral.CloseRunningStrategyQuestion, e.DockContainerItem.Text),
                                new string[] { RibbonIcebergStrategyGeneral.ConfirmCloseButton, RibbonIcebergStrategyGeneral.KeepOpenButton },
                                null,
                                frmMain_it.DecodeString(1083112266, 13, 7),
                                frmMain_it.DecodeString(1083112267, 0, 6),
                                false,
                                frmMain_it.DecodeString(1083112266, 1, 7));

                            if (answer != 100)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                        else
                        {
                            // Answer 100 saves the strategy file and goes on closing, 101 closes
                            // without saving, and any other answer cancels.
                            int answer = MessageDialog.Show(
                                RibbonIcebergStrategyGeneral.CloseStrategyCaption,
                                string.Format(RibbonIcebergStrategyGeneral.SaveStrategyQuestion, e.DockContainerItem.Text),
                                new string[] { RibbonIcebergStrategyGeneral.SaveButton, RibbonIcebergStrategyGeneral.DontSaveButton, RibbonIcebergStrategyGeneral.CancelButton },
                                null,
                                frmMain_it.DecodeString(1083112266, 15, 7),
                                frmMain_it.DecodeString(1083112264, 8, 5),
                                false,
                                frmMain_it.DecodeString(1083112270, 3, 3));

                            if (answer == 100)
                            {
                                SaveStrategyFile(strategy);
                            }
                            else if (answer != 101)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }

                    // The context is stopped, unsubscribed, cleared of signals and its plugins are
                    // closed before the form's handlers are detached and the control's resources
                    // are released.
                    StrategyContext context = strategy.Context;
                    context.Stop();
                    context.Unsubscribe();
                    context.ClearSignals();
                    context.ClosePlugins();

                    DetachStrategyHandlers(strategy);
                    strategy.ReleaseResources();
                    strategy = null;
                }

                // portafoglio
                else if (control is ctlIxroLioPortfolio portfolio)
                {
                    if (!isLoaded3)
                    {
                        int answer = MessageDialog.Show(
                            RibbonIcebergPortfolio.ClosePortfolioCaption,
                            string.Format(RibbonIcebergPortfolio.SavePortfolioQuestion, e.DockContainerItem.Text),
                            new string[] { RibbonIcebergPortfolio.SaveButton, RibbonIcebergPortfolio.DontSaveButton, RibbonIcebergPortfolio.CancelButton },
                            null,
                            frmMain_it.DecodeString(1083112264, 8, 5),
                            frmMain_it.DecodeString(1083112269, 14, 0),
                            false,
                            frmMain_it.DecodeString(1083112269, 6, 0));

                        // Answer 100 refreshes the portfolio panel with false and goes on closing,
                        // 101 goes on without it, and any other answer cancels.
                        if (answer == 100)
                        {
                            RefreshPortfolioPanel(portfolio, false);
                        }
                        else if (answer != 101)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }

                    // The portfolio data is closed and the PortfolioChanged handler removed before
                    // disposal, and CloseRegisteredWindows runs afterwards.
                    portfolio.Data.Close();
                    portfolio.PortfolioChanged -= OnPortfolioChanged;
                    portfolio.Dispose();
                    portfolio = null;
                    CloseRegisteredWindows();
                }

                // overspread cointegration result
                else if (control is ctlCointegrationResult cointegration)
                {
                    // Closing a cointegration result also closes every spread view whose ParentID
                    // equals this result's ID, in every form that is a key of InstanceCounts.
                    foreach (MainRibbonForm form in InstanceCounts.Keys)
                    {
                        // Matches are collected first so the dock items are not closed while
                        // GetDockItems is still being enumerated.
                        var itemToRemove = new List<DevComponents.DotNetBar.DockContainerItem>();

                        foreach (DevComponents.DotNetBar.DockContainerItem item in form.GetDockItems())
                        {
                            var ctlSpread = GetDockedContent(item) as ctlSpreadViewControl;
                            if (ctlSpread != null && ctlSpread.ParentID == cointegration.ID)
                            {
                                itemToRemove.Add(item);
                            }
                        }

                        foreach (var item in itemToRemove)
                        {
                            // Each close is queued with BeginInvoke on its own form, so it runs
                            // from that form's message loop rather than inside this event. A
                            // hidden item is made visible before CloseDockItemViewControl is
                            // called.
                            form.BeginInvoke((MethodInvoker)delegate
                            {
                                if (item.Visible == false) item.Visible = true;
                                form.CloseDockItemViewControl(item);
                            });
                        }
                    }

                    cointegration.Dispose();
                }

                // usercontrol
                else if (control is UserControl userControl) { userControl.Dispose(); }
            }

            catch (Exception ex) { Logger.Main.Error(ex); }
            finally
            {
                // This runs after every outcome of the try, including a cancelled close, the busy
                // timeout and a caught exception.
                try
                {
                    // parent dock tab removed
                    var closingItem = e.DockContainerItem as beeDockContainerItem;
                    // Only a beeDockContainerItem carries an ID, and RemoveAll drops every
                    // occurrence of it from selectedIds.
                    if (closingItem != null)
                    {
                        // remove identifiers for this tab
                        selectedIds.RemoveAll(id => id == closingItem.ID);
                    }

                    // selectedIds acts as a selection history. For example, closing C in [A, C, B,
                    // C] leaves [A, B], so B is focused.
                    if (selectedIds.Count > 0)
                    {
                        // focus last dock tab selected
                        Guid last = selectedIds[selectedIds.Count - 1];
                        ribbonControl.DockTabs.Set(last);
                    }

                    // Posts message 1028 to the form's own WindowHandle with both parameters set
                    // to zero.
                    UIExtensions.PostMessage(WindowHandle, 1028u, IntPtr.Zero, IntPtr.Zero);
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
            }
        }
    }
}
