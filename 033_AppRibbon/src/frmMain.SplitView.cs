/*
 * Tears down whatever control a main-form dock tab is hosting when that tab closes. It first waits
 * for the shared AppCounters.PendingOperations counter to reach zero. It then tears the control
 * down according to its type. For several types, when the form is not busy, a check or a task
 * dialog can set Cancel on the event args and return before anything is disposed. Teardown
 * exceptions are logged, not propagated, and the finally block always updates the shared
 * AppCounters.ActiveDockIds list and sessionId, even after a cancellation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using garraTra;
using beeChart;
using zalneBex;
using lorriTix;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using dalmeRel;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using TradingRoom;

namespace App.Ribbon
{
    partial class MainRibbonForm
    {
        #region Eventi Main Form

        private void OnDockTabClosing2(object p, DockTabClosingEventArgs @as)
        {
            // A null argument or a missing dock item returns here, before the try block, so none
            // of the finally bookkeeping runs.
            if (@as == null || @as.DockContainerItem == null)
                return;

            // A null or non-Control result fails the is test and also returns before the try
            // block, leaving ActiveDockIds untouched.
            var component = FindDockContainerControl(@as.DockContainerItem);
            if (!(component is Control))
                return;

            try
            {
                // This reading is the baseline for the timeout check inside the loop.
                int waitStart = RibbonHelp.ReadSettingValue('ȥ', 528);
                // The counter is polled until it reaches zero; teardown starts only once nothing
                // is pending.
                while (brameDor.Resources.UserControls.ctlWelcome.ReadLongAtomic(ref AppCounters.PendingOperations, 'ľ', 'đ') > 0L)
                {
                    // Once two readings differ by more than 10000, the wait stops: an error is
                    // logged with the item text and a dialog is shown. The method returns without
                    // disposing anything and without setting Cancel.
                    if (RibbonHelp.ReadSettingValue('ȼ', 521) - waitStart > 10000)
                    {
                        ctlSidebarExpert.LogError<string, Logger, object>(chartBacktest.GetLogger(55, 123), SplashForm.DecodeString(3L, 'í', 4, 727893268), brameDor.Resources.Forms.frmAbout.GetItemText<BaseItem>(@as.DockContainerItem, 344, 'Ű'), 883, 'ͽ');
                        RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(brameDor.Resources.Forms.Common.GetMessageText(), brameDor.Resources.Forms.frmMain.LocalizedText20(), true, null, 'Ì', 'ä');
                        return;
                    }

                    // Each pass pauses for 10 and runs ExecuteCommand before the counter is polled
                    // again.
                    ThemeSelectorControl.SleepFor(10, 'Ĉ', 371);
                    ThemeSelectorControl.ExecuteCommand('Ñ', 182);
                }

                RibbonIcebergStrategyVolatilityIndex.LogInfo<string, object, Logger>(chartBacktest.GetLogger(709, 649), brameDor.Resources.Forms.frmUIPreview.DecodeString(18, 4, 4, 1081818449), brameDor.Resources.Forms.frmAbout.GetItemText<BaseItem>(@as.DockContainerItem, 210, 'ú'), 832, 800);

                var control = component;
                // Only the first matching type branch runs; any other UserControl falls through to
                // the final else.
                if (control is ctlChart2)
                {
                    #region Chart2

                    var chart = control as ctlChart2;
                    // While isLoaded2 is true, the chart is neither checked nor disposed, and the
                    // flag is cleared below. For example, with isLoaded2 true, one close skips
                    // disposal and the next close disposes normally.
                    if (!isLoaded2)
                    {
                        // When IsBusy is true, the check is short-circuited and the chart is
                        // disposed without asking. When not busy, a false result cancels the
                        // close.
                        if (!IsBusy && !RibbonFile.CanSaveChart<ctlChart2>(chart, 'ˍ', 703))
                        {
                            @as.Cancel = true;
                            return;
                        }

                        RibbonNew.DisposeComponent<Component>(chart, 610, 'Ɍ');
                    }

                    isLoaded2 = false;
                    #endregion Chart2

                }
                else if (control is miraFen.ctlChart chartDX)
                {
                    #region ChartDX

                    // Same isLoaded2 and busy rules as the ctlChart2 branch, using
                    // SaveChangesPending as the check.
                    if (!isLoaded2)
                    {
                        if (!IsBusy && !RibbonIcebergStrategySimpleGridAnalysis.SaveChangesPending<miraFen.ctlChart>(chartDX, 849, 818))
                        {
                            @as.Cancel = true;
                            return;
                        }

                        RibbonNew.DisposeComponent<Component>(chartDX, 100, 'J');
                    }

                    isLoaded2 = false;
                    #endregion ChartDX

                }
                else if (control is ctlWatchlist)
                {
                    #region Watchlist

                    var watchlist = control as ctlWatchlist;
                    if (!isLoaded2)
                    {
                        // A false result while not busy cancels the close before any watchlist
                        // teardown.
                        if (!IsBusy && !ComponentHelpers.CanCloseWatchlist<ctlWatchlist>(watchlist, 'Ϩ', 962))
                        {
                            @as.Cancel = true;
                            return;
                        }

                        // The watchlist actions run before DisposeComponent, while the control is
                        // still alive.
                        LanguageSettingsPanel.RunWatchlistActions<ctlWatchlist>(watchlist, 831, '\u0312');
                        RibbonNew.DisposeComponent<Component>(watchlist, 383, 'ő');
                    }

                    isLoaded2 = false;
                    #endregion Watchlist

                }
                else if (control is NewsReader)
                {
                    #region NewsReader

                    var reader = control as NewsReader;
                    // The news reader goes through CloseNewsReader only; this branch neither
                    // disposes it nor touches isLoaded2.
                    ComponentHelpers.CloseNewsReader<NewsReader>(reader, 'ʰ', 650);
                    #endregion NewsReader

                }
                else if (control is ctlScanner)
                {
                    #region Scanner

                    // Removing the control from the static instances list is the only cleanup
                    // here; the control is not disposed.
                    ctlScanner.instances.Remove(control as ctlScanner);
                    #endregion Scanner

                }
                else if (control is ctlTradingRoom)
                {
                    #region TradingRoom

                    // The chart button is unchecked and the shared trading room instance is
                    // hidden, not disposed.
                    RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(ChartPanel3.ChartButton, false, 342, 'Ě');
                    DataFeedGridForm.ApplyVisibility<ctlTradingRoom>(TradingRoom.TradingRoom.tradingRoom, false, 'Y', '5');
                    #endregion TradingRoom

                }
                else if (control is ctlStrategy)
                {
                    #region Strategy

                    var strategy = control as ctlStrategy;
                    // Stays true when IsBusy is set, so a busy close also closes the simulation
                    // without asking.
                    bool closeSimulation = true;
                    if (!IsBusy)
                    {
                        // With two or more references counted for this strategy's context, no
                        // dialog is shown and the simulation is kept open.
                        if (chartBacktest.CountStrategyReferences<StrategyContext>(RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 419, 424), 'ϟ', 945) >= 2)
                        {
                            closeSimulation = false;
                        }
                        else
                        {
                            var title = brameDor.Resources.Forms.frmAbout.GetItemText<BaseItem>(@as.DockContainerItem, 485, 'Ǎ');
                            int answer = RibbonIcebergStrategyHedgingCharts.RunTaskDialog<string, string, IWin32Window, string, string, string>(
                                RibbonIcebergStrategyGeneral.ResourceText71(),
                                RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(RibbonIcebergStrategyGeneral.ResourceText68(), title, 357, 'Ů'),
                                new string[] { RibbonIcebergStrategyGeneral.ResourceText70(), RibbonIcebergStrategyGeneral.ResourceText64(), RibbonIcebergStrategyGeneral.ResourceText66() },
                                null,
                                brameDor.frmCalcoliRapidi.DecodeString(5, 1569610248, 9),
                                brameDor.frmCalcoliRapidi.DecodeString(8, 1569610245, 8),
                                false,
                                brameDor.frmCalcoliRapidi.DecodeString(0, 1569610253, 0),
                                982, 1019);

                            // Only answers 100 and 101 let the close go on; any other answer, such
                            // as a dismissed dialog, cancels it.
                            if (answer != 100 && answer != 101)
                            {
                                @as.Cancel = true;
                                return;
                            }

                            // Answer 100 saves the strategy file. Answer 101 opens a second
                            // confirmation, which must itself return 100 or the close is
                            // cancelled.
                            if (answer == 100)
                            {
                                SaveStrategyFile(strategy);
                            }
                            else
                            {
                                var confirmTitle = brameDor.Resources.Forms.frmAbout.GetItemText<BaseItem>(@as.DockContainerItem, 197, 'í');
                                if (RibbonIcebergStrategyHedgingCharts.RunTaskDialog<string, string, IWin32Window, string, string, string>(
                                        RibbonIcebergStrategyGeneral.ResourceText71(),
                                        RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(RibbonIcebergStrategyGeneral.ResourceText69(), confirmTitle, 210, 'Ù'),
                                        new string[] { RibbonIcebergStrategyGeneral.ResourceText65(), RibbonIcebergStrategyGeneral.ResourceText67() },
                                        null,
                                        brameDor.frmCalcoliRapidi.DecodeString(2, 1569610255, 19),
                                        brameDor.frmCalcoliRapidi.DecodeString(2, 1569610255, 21),
                                        false,
                                        brameDor.frmCalcoliRapidi.DecodeString(3, 1569610254, 1),
                                        916, 953) != 100)
                                {
                                    @as.Cancel = true;
                                    return;
                                }
                            }
                        }
                    }

                    // Teardown order: windows, then the simulation (only when closeSimulation is
                    // true), then plan, plugins, event unsubscription and finally
                    // RunStrategyAction. The context is fetched again for each call.
                    PowerSavingsPanel.CloseStrategyWindows<StrategyContext>(RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 168, 163), 361, 'ľ');
                    if (closeSimulation)
                        brameDor.Resources.Forms.frmAbout.CloseStrategySimulation<StrategyContext>(RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 216, 211), 1016, 'Ϫ');
                    RibbonIcebergStrategyWhatIf.CloseStrategyPlan<StrategyContext>(RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 355, 360), 160, 'Ñ');
                    SuperGridView.CloseStrategyPlugins<StrategyContext>(RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 736, 747), 862, '\u032B');
                    UnsubscribeEvents(strategy);
                    RibbonIcebergStrategyCharts.RunStrategyAction<ctlStrategy>(strategy, 519, 625);
                    strategy = null;

                    #endregion Strategy
                }
                else if (control is ctlIxroLioPortfolio)
                {
                    #region Portfolio
                    var portfolio = control as ctlIxroLioPortfolio;

                    // When busy, no dialog is shown and the portfolio is disposed directly,
                    // without ConfigurePortfolioPanel.
                    if (!IsBusy)
                    {
                        var title = brameDor.Resources.Forms.frmAbout.GetItemText<BaseItem>(@as.DockContainerItem, 286, 'Ķ');
                        int answer = RibbonIcebergStrategyHedgingCharts.RunTaskDialog<string, string, IWin32Window, string, string, string>(
                            RibbonIcebergPortfolio.GetCloseTitle(),
                            RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(RibbonIcebergPortfolio.GetCloseMessage(), title, 989, 'ϖ'),
                            new string[] { RibbonIcebergPortfolio.GetSaveOption(), RibbonIcebergPortfolio.GetDiscardOption(), RibbonIcebergPortfolio.GetCancelOption() },
                            null,
                            brameDor.frmCalcoliRapidi.DecodeString(5, 1569610248, 15),
                            brameDor.frmCalcoliRapidi.DecodeString(8, 1569610245, 17),
                            false,
                            brameDor.frmCalcoliRapidi.DecodeString(8, 1569610245, 3),
                            778, 807);

                        // 100 runs ConfigurePortfolioPanel(portfolio, false) and then continues to
                        // disposal. 101 skips straight to disposal. Any other answer cancels the
                        // close.
                        if (answer == 100)
                        {
                            ConfigurePortfolioPanel(portfolio, false);
                        }
                        else if (answer != 101)
                        {
                            @as.Cancel = true;
                            return;
                        }
                    }

                    // The data, the BookPositionChanged handler and the control are released in
                    // that order. Removal with a new EventHandler works because delegates compare
                    // equal by target and method.
                    RibbonIcebergStrategyGridAnalysis.DisposePortfolio<PortfolioData>(RibbonIcebergPortfolio.GetPortfolioData<ctlIxroLioPortfolio>(portfolio, 'ɫ', 624), 634, 607);
                    RibbonIcebergSearchSpecificStrategyConversion.RemoveBookPositionChangedHandler<EventHandler, ctlIxroLioPortfolio>(portfolio, new EventHandler(RefreshActivePortfolio), 648, 'ʊ');
                    RibbonNew.DisposeComponent<Component>(portfolio, 406, 'Ƹ');
                    portfolio = null;

                    // Runs after the portfolio is disposed, so the refresh no longer sees it.
                    RefreshOpenStrategies();
                    #endregion
                }
                else if (control is ctlCointegrationResult)
                {
                    var result = control as ctlCointegrationResult;
                    // Every MainRibbonForm key in InstanceCounts is scanned, not only this form,
                    // for spread views whose ParentID equals this result's ID.
                    foreach (MainRibbonForm form in InstanceCounts.Keys)
                    {
                        // Matching items are collected first and closed afterwards, so the dock
                        // item enumeration is finished before any close is queued.
                        List<DockContainerItem> items = new List<DockContainerItem>();
                        foreach (var item in form.GetDockItems())
                        {
                            var view = FindDockContainerControl(item) as ctlSpreadViewControl;
                            // The as cast yields null for any other control type, and the null
                            // check skips it.
                            if (!(view is ctlSpreadViewControl))
                                continue;
                            if (view.ParentID == result.ID)
                                items.Add(item);
                        }
                        foreach (var item in items)
                        {
                            // BeginInvoke queues the close on that form's thread, so child views
                            // close after this handler returns. Meanwhile the result itself is
                            // disposed immediately below.
                            form.BeginInvoke(new MethodInvoker(() =>
                            {
                                form.CloseDockItem(item);
                            }));
                        }
                    }
                    result.Dispose();
                }
                else
                {
                    // A control that is not a UserControl returns here without disposal, and the
                    // finally block still runs.
                    var userControl = control as UserControl;
                    if (userControl == null)
                        return;

                    userControl.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; whatever Cancel value was set before the
                // exception stays as it is.
                Logger.Main.Error(ex);
            }
            finally
            {
                // The nested try keeps bookkeeping failures from escaping the handler; they are
                // logged the same way.
                try
                {
                    // Only a beeDockContainerItem carries a GUID, and RemoveAll drops every copy
                    // of it. For any other item type the list is left unchanged.
                    var dockItem = @as.DockContainerItem as beeDockContainerItem;
                    if (dockItem != null)
                        AppCounters.ActiveDockIds.RemoveAll(id => id == dockItem.GUID);

                    // Example: ActiveDockIds [A, B, C] and closing C leaves [A, B], so sessionId
                    // becomes B and message 1028u is posted. With an empty list, neither happens.
                    if (AppCounters.ActiveDockIds.Count > 0)
                    {
                        sessionId.Set(AppCounters.ActiveDockIds[AppCounters.ActiveDockIds.Count - 1]);
                        UIExtensions.PostMessage(WindowHandle, 1028u, IntPtr.Zero, IntPtr.Zero);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }
        }

        #endregion

    }
}
