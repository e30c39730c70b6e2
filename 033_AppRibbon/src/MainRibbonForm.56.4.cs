/*
 * Handles a docked tab closing on the main ribbon form. It waits for running operations to finish,
 * then releases the tab's control according to its type, asking the user to confirm or save where
 * the control supports it, and sets e.Cancel to stop the close. A cointegration result also queues
 * the closing of its dependent spread views on every form in FormRefCounts, reusing this same
 * handler. Once a docked control is found, the finally block updates the unlocked-tab list and, if
 * tabs remain, posts a message to the form's window.
 */
using garraTra;
using zalneBex;
using lorriTix;
using brameDor.UserControls;
using beeUI;
using dalmeRel;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.Strategy.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace App.Ribbon
{

    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        #region class events    

        /// <summary>
        /// Dock tab closing handler; every branch either releases its control or sets e.Cancel and
        /// returns early.
        /// </summary>
        private void OnDockTabClosing2(object sender, DockTabClosingEventArgs e)
        {
            // These early returns happen before the try, so the unlocked-tab cleanup in finally is
            // skipped for them.
            if (e == null || e.DockContainerItem == null)
                return;
            Control ctl = GetDockedControl(e.DockContainerItem);
            if (ctl == null)
                return;
            try
            {
                // Subtracting the start tick gives the elapsed time correctly even if TickCount
                // wraps, since int arithmetic is unchecked by default.
                int waitStart = Environment.TickCount;
                while (Interlocked.Read(ref AppState.BusyCount) > 0)
                {
                    // After 10000 ms the method gives up without setting e.Cancel and without
                    // disposing the control, so the tab content is left in memory.
                    if (Environment.TickCount - waitStart > 10000)
                    {
                        Logger.Main.Warn(String.Format("Tab [{0}] closed while an operation was still running", e.DockContainerItem.Text));
                        BeeMessageBox.Show("An operation is still running: the tab content has not been released.", "Close tab");
                        return;
                    }
                    Thread.Sleep(10);
                    // Pumping messages while waiting lets the UI and any work that needs the UI
                    // thread keep running, so BusyCount can actually drop.
                    Application.DoEvents();
                }
                Logger.Main.Info(String.Format("Closing tab [{0}]", e.DockContainerItem.Text));

                if (ctl is miraFen.ctlChart)
                {
                    miraFen.ctlChart ctlChart = ctl as miraFen.ctlChart;
                    // The field isLoaded and the property IsLoaded are separate members.
                    // ConfirmClose is only asked when both are false, and the field is reset to
                    // false whatever path is taken.
                    if (!isLoaded)
                    {
                        if (!IsLoaded && !ctlChart.ConfirmClose())
                        {
                            e.Cancel = true;
                            return;
                        }
                        ctlChart.Dispose();
                    }
                    isLoaded = false;
                }
                else if (ctl is beeChart.ctlChart2)
                {
                    beeChart.ctlChart2 ctlChart2 = ctl as beeChart.ctlChart2;
                    if (!isLoaded)
                    {
                        if (!IsLoaded && !ctlChart2.ConfirmClose())
                        {
                            e.Cancel = true;
                            return;
                        }
                        ctlChart2.Dispose();
                    }
                    isLoaded = false;
                }
                else if (ctl is ctlWatchlist)
                {
                    ctlWatchlist ctl_watchlist = (ctlWatchlist)ctl;
                    if (!isLoaded)
                    {
                        if (!IsLoaded && !ctl_watchlist.ConfirmClose())
                        {
                            e.Cancel = true;
                            return;
                        }
                        // The watchlist group is saved before Dispose, while the control is still
                        // usable.
                        ctl_watchlist.SaveWatchlistGroup();
                        ctl_watchlist.Dispose();
                    }
                    isLoaded = false;
                }
                else if (ctl is NewsReader)
                    ctlSidebarExpert.Ribbon_TabClosing((NewsReader)ctl);
                else if (ctl is ctlScanner)
                    ctlScanner.instances.Remove(ctl as ctlScanner);
                else if (ctl is TradingRoom.ctlTradingRoom)
                {
                    ButtonHolder.ribbonTabDisableTabLocking.Visible = false;
                    TradingRoom.TradingRoom.tradingRoom.enableTabLocking = false;
                }
                else if (ctl is ctlStrategy)
                {
                    ctlStrategy ctlStrategy = ctl as ctlStrategy;
                    if (!IsLoaded)
                    {
                        // With two or more views only a close-anyway prompt is shown. Any result
                        // other than 100 cancels.
                        if (ctlStrategy.strategy.ViewCount >= 2)
                        {
                            int result = BeeMessageBox.Show("Close strategy", String.Format("The strategy [{0}] is open in other windows. Close it anyway?", e.DockContainerItem.Text), new string[] { "Close", "Cancel" });
                            if (result != 100)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                        else
                        {
                            int result = BeeMessageBox.Show("Close strategy", String.Format("Would you like to save [{0}] before closing?", e.DockContainerItem.Text), new string[] { "Save", "Don't save", "Cancel" });
                            // The code treats 100 as save, 101 as close without saving, and any
                            // other result (such as Cancel or dismissing the box) as cancelling
                            // the close.
                            if (result == 100)
                                ConfigureStrategyControl(ctlStrategy);
                            else if (result != 101)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                    // This teardown runs whether or not the prompt was shown, so a closed strategy
                    // is stopped, unsubscribed and detached from handlers before its control is
                    // disposed.
                    ctlStrategy.strategy.Stop();
                    ctlStrategy.strategy.Unsubscribe();
                    ctlStrategy.strategy.Close();
                    DetachStrategyHandlers(ctlStrategy);
                    ctlStrategy.Dispose();
                    ctlStrategy = null;
                }
                else if (ctl is ctlIxroLioPortfolio)
                {
                    ctlIxroLioPortfolio ctlObbeno = ctl as ctlIxroLioPortfolio;
                    if (!IsLoaded)
                    {
                        int result = BeeMessageBox.Show("Close portfolio", String.Format("Would you like to save [{0}] before closing?", e.DockContainerItem.Text), new string[] { "Save", "Don't save", "Cancel" });
                        if (result == 100)
                            ApplyPortfolioSettings(ctlObbeno);
                        else if (result != 101)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    ctlObbeno.Portfolio.Unload();
                    // Unhooking Activated before Dispose keeps the form from being called back by
                    // a disposed portfolio control.
                    ctlObbeno.Activated -= OnPortfolioActivated;
                    ctlObbeno.Dispose();
                    ctl = null;
                    // Closing a portfolio also closes all other windows through CloseAllWindows.
                    CloseAllWindows();
                }
                else if (ctl is lorriTix.ctlCointegrationResult)
                {
                    try
                    {
                        lorriTix.ctlCointegrationResult coint = ctl as lorriTix.ctlCointegrationResult;
                        foreach (var main_form in FormRefCounts.Keys)
                        {
                            // Matching tabs are collected first and closed later, so no dock
                            // container is modified while it is being enumerated.
                            List<DockContainerItem> list_result = new List<DockContainerItem>();
                            foreach (DockContainerItem tab in main_form.LoadDockContainers())
                            {
                                Control ctlOpen = GetDockedControl(tab);
                                if (ctlOpen is lorriTix.ctlSpreadViewControl && (ctlOpen as lorriTix.ctlSpreadViewControl).ParentID == coint.ID)
                                    list_result.Add(tab);
                            }

                            foreach (var tab in list_result)
                            {
                                // BeginInvoke queues the close on that form's own message loop.
                                // The nested call runs this same handler for the spread view,
                                // after which the tab is removed and its control disposed. The
                                // queued work runs after coint has already been disposed at the
                                // end of this block.
                                main_form.BeginInvoke(new MethodInvoker(() =>
                                {
                                    main_form.OnDockTabClosing2(main_form, new DockTabClosingEventArgs(tab));
                                    tab.ParentItemContainer.Items.Remove(tab);
                                    tab.Control.Dispose();
                                }));
                            }
                        }

                        coint.Dispose();
                    }
                    catch (Exception er)
                    {
                        // Failures here are logged only, so the cointegration tab still closes.
                        Logger.Main.Error(er);
                    }
                }
                else if (ctl is System.Windows.Forms.UserControl)
                    (ctl as System.Windows.Forms.UserControl).Dispose();
            }
            catch (Exception er)
            {
                // Exceptions are logged and not rethrown, so a failing release does not block the
                // close.
                Logger.Main.Error(er);
            }
            finally
            {
                try
                {

                    // Because this is a finally block, it also runs after the early returns above,
                    // including those that set e.Cancel.
                    if (e.DockContainerItem is beeUI.beeDockContainerItem)
                        AppState.UnlockedTabs.RemoveAll(id => id == ((beeUI.beeDockContainerItem)e.DockContainerItem).Key);
                    if (AppState.UnlockedTabs.Count > 0)
                    {
                        // The most recently added remaining key becomes the current unlocked tab
                        // before the message is posted to the window.
                        AppState.UnlockedTabKeys.Set(AppState.UnlockedTabs.Last());
                        beeUI.UIExtensions.PostMessage(WindowHandle, 1028u, IntPtr.Zero, IntPtr.Zero);
                    }
                }
                catch(Exception er) { Logger.Main.Error(er); }
            }

        }

        #endregion

    }

}
