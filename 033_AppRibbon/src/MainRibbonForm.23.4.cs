/*
 * Opens a named strategy in a ribbon form and builds the dock control that hosts it.
 * ShowStrategyWindow can look through every form in FormRefCounts for a docked strategy whose
 * symbol matches the name. If it finds one, it asks the user whether to show that window, open a
 * new one or cancel. Otherwise, or on request, it passes the open to the active instance's
 * ResolveStrategyControl. ActivateStrategyOnUiThread moves itself onto the UI thread when needed.
 * CreateStrategyControl waits for fresh data and checks feed connectivity before it returns a
 * control, and returns null when the context is null or a required feed is disconnected.
 */
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal static void ShowStrategyWindow(object source, string name, bool checkExisting)
        {
            // Returns without doing anything when the check on name reports false, so neither the
            // duplicate search nor the fallback open runs.
            if (!LanguageSelectorControl.PathExists<string>(name, 476, 456))
                return;

            // Without checkExisting the duplicate search is skipped and the strategy opens in the
            // active instance. If there is no active instance, nothing opens.
            if (!checkExisting)
            {
                MainRibbonForm active = GetActiveInstance();
                if (active != null)
                    active.ResolveStrategyControl(source, name, true);
                return;
            }

            // The form and the dock item are kept together because choosing "show existing" must
            // both select the item in that form's bars and bring that form forward.
            System.Tuple<MainRibbonForm, DevComponents.DotNetBar.DockContainerItem> match = null;
            foreach (System.Collections.Generic.KeyValuePair<MainRibbonForm, int> entry in FormRefCounts)
            {
                MainRibbonForm form = entry.Key;
                if (form == null)
                    continue;
                // Forms that fail either disposal check are skipped, so their dock containers are
                // never loaded.
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.CheckDisposed<System.Windows.Forms.Control>(form, '͡', '̙'))
                    continue;
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.CheckDisposing<System.Windows.Forms.Control>(form, 726, '˫'))
                    continue;

                // The loaded containers are cast to a List. A null result makes the loop move on
                // to the next form.
                System.Collections.Generic.List<DevComponents.DotNetBar.DockContainerItem> dockItems = (System.Collections.Generic.List<DevComponents.DotNetBar.DockContainerItem>)form.LoadDockContainers();
                if (dockItems == null)
                    continue;

                foreach (DevComponents.DotNetBar.DockContainerItem item in dockItems)
                {
                    if (item == null)
                        continue;
                    if (brameDor.Resources.Forms.Ribbon.RibbonChartImages.CheckItemDisposed<DevComponents.DotNetBar.BaseItem>(item, 900, 'γ'))
                        continue;

                    IxroLio.Strategy.Controls.ctlStrategy strategy = GetDockedControl(item) as IxroLio.Strategy.Controls.ctlStrategy;
                    if (strategy == null)
                        continue;
                    if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.CheckDisposing<System.Windows.Forms.Control>(strategy, 793, '̤'))
                        continue;
                    if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.CheckDisposed<System.Windows.Forms.Control>(strategy, 'Ɖ', 'Ǳ'))
                        continue;
                    // A candidate needs a strategy context that is present, passes the disposal
                    // check, and has a symbol name the helper finds equal to name. The context is
                    // fetched again for each test.
                    if (StrategyChartPanel.GetStrategy<IxroLio.UI.AbstractPartControl>(strategy, 14, '\u000B') == null)
                        continue;
                    if (ProgressStatusPanel.IsControlDisposed<galdaLio.StrategyContext>(StrategyChartPanel.GetStrategy<IxroLio.UI.AbstractPartControl>(strategy, 263, 'Ă'), 881, 'ͥ'))
                        continue;
                    if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.AreEqual<string, string>(ControlHelpers.GetSymbolName<galdaLio.StrategyContext>(StrategyChartPanel.GetStrategy<IxroLio.UI.AbstractPartControl>(strategy, 545, 'Ȥ'), 'ɟ', 'ȍ'), name, 'ü', '·'))
                        continue;

                    // The first match wins, in the enumeration order of FormRefCounts and then of
                    // each form's dock items.
                    match = new System.Tuple<MainRibbonForm, DevComponents.DotNetBar.DockContainerItem>(form, item);
                    break;
                }

                // Ends the outer form loop as soon as the inner loop has found a match.
                if (match != null)
                    break;
            }

            // When no existing window matches, the strategy opens as new in the active instance,
            // just as it does when checkExisting is false.
            if (match == null || match.Item1 == null || match.Item2 == null)
            {
                MainRibbonForm active = GetActiveInstance();
                if (active != null)
                    active.ResolveStrategyControl(source, name, true);
                return;
            }

            // The dialog shows the duplicate title, a message formatted with the part of name that
            // ResolvePathPart returns, and three buttons: show existing, open new, cancel. The int
            // it returns selects the branch below.
            int choice = StrategyChartPanel.ShowDialog<string, string, string, string, string, System.Windows.Forms.IWin32Window>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetDuplicateTitle(),
                brameDor.Resources.Forms.Ribbon.RibbonNewsReader.FormatText<object, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetDuplicateMessage(), WelcomeControl.ResolvePathPart<string>(name, 319, 'ņ'), 149, 246),
                new string[]
                {
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetShowExistingText(),
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetOpenNewText(),
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetCancelText()
                },
                null,
                brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetText(1162288544, 1, null),
                brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetText(1162288548, 5, null),
                false,
                brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetText(1162288547, 2, null),
                790,
                788);

            // 100 brings back the existing window. 101 opens a new one. Any other value, such as
            // cancel, does nothing.
            if (choice == 100)
            {
                // Walks the bars of the matched form's bar manager to find the bar that holds the
                // matched dock item.
                System.Collections.IEnumerator bars = (System.Collections.IEnumerator)brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetCollectionEnumerator<System.Collections.CollectionBase>(brameDor.Resources.Forms.Ribbon.RibbonTools.GetBars<DevComponents.DotNetBar.DotNetBarManager>(match.Item1.ActiveGroupState.barManager, '\u0017', '%'), 'Ɔ', 450);
                try
                {
                    while (bars.MoveNext())
                    {
                        DevComponents.DotNetBar.Bar bar = (DevComponents.DotNetBar.Bar)bars.Current;
                        if (bar == null)
                            continue;
                        if (brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ContainsItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.GetBarItems<DevComponents.DotNetBar.Bar>(bar, 567, 'ɭ'), match.Item2, '̶', 812))
                        {
                            // Selecting the container item makes its tab the visible one in that
                            // bar. Only the first bar that holds the item is changed.
                            bar.SelectedDockContainerItem = match.Item2;
                            break;
                        }
                    }
                }
                finally
                {
                    // The enumerator is disposed only if it implements IDisposable. The finally
                    // block makes this happen even when the loop throws.
                    System.IDisposable disposable = bars as System.IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }

                // The form is shown only after its tab has been selected, so the existing strategy
                // is what comes into view.
                match.Item1.BringToFront();
                match.Item1.Show();
                return;
            }

            if (choice == 101)
            {
                // Opens a second copy even though a matching window exists.
                MainRibbonForm active = GetActiveInstance();
                if (active != null)
                    active.ResolveStrategyControl(source, name, true);
            }
        }

        /// <summary>
        /// Returns null when context is null or a required feed is disconnected. Callers must check
        /// for null before they dock the result.
        /// </summary>
        private IxroLio.Strategy.Controls.ctlStrategy CreateStrategyControl(galdaLio.StrategyContext context, galdaLio.ChainViewMode viewMode, bool showWarning)
        {
            if (context == null)
                return null;

            // The version read before the request is the baseline. The loop waits for any higher
            // version to show that new data has arrived.
            long initialVersion = brameDor.DataManagerExt.GetDataVersion<galdaLio.StrategyContext>(context, 615, 592);
            brameDor.Resources.Forms.Ribbon.RibbonFile.RequestStrategyData<galdaLio.StrategyContext>(context, true, '´', 'â');
            int startTicks = brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.GetTickCount(403, 405);
            // Polls every 10 units until the version rises or the tick difference passes 5000. For
            // example, with startTicks 1000 and no new data, the loop ends once the tick count
            // reaches 6001. After such a timeout the method goes on with whatever data it has.
            while (brameDor.DataManagerExt.GetDataVersion<galdaLio.StrategyContext>(context, 1018, 973) <= initialVersion
                && brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.GetTickCount(339, 341) - startTicks <= 5000)
            {
                brameDor.Resources.UserControls.ctlWeb.Sleep(10, 'Ǡ', 493);
            }

            if (context.RequiredDataFeeds != null)
            {
                // Null feeds are left out of the name list, so they take no part in the
                // connectivity check.
                System.Collections.Generic.List<string> feedNames = new System.Collections.Generic.List<string>();
                foreach (DataFeed.IDataFeed feed in context.RequiredDataFeeds)
                {
                    if (feed != null)
                        feedNames.Add(feed.DataFeedName);
                }

                if (!DataFeed.DataManager.CheckAllDataFeedsConnected(feedNames))
                {
                    // With showWarning false the method still returns null, but the user gets no
                    // message.
                    if (showWarning)
                    {
                        // The busy state is cleared before the modal message, so the UI does not
                        // stay marked busy while the dialog is open.
                        brameDor.Resources.Forms.Ribbon.RibbonBroker.SetBusyState(false, 'È', 174);
                        // The message lists the required feed names, joined by the separator text,
                        // along with the feeds that DataManager reports as connected.
                        string message = string.Format(brameDor.Resources.Forms.Common.GetFeedsNotConnectedMessage(), (object)calneVo.Extensions.StringListJoin(feedNames, brameDor.Forms.FrmNotifyFeatureTriggerLevels.GetText(3, null, 352863709, null)), (object)DataFeed.DataManager.GetConnectedDataFeeds());
                        beeUI.beeDialogs.ShowTaskMessage(brameDor.Resources.Forms.Common.GetFeedsNotConnectedTitle(), message, true, (System.Windows.Forms.IWin32Window)null);
                    }
                    return null;
                }
            }

            // context is passed by ref, so the constructor may replace the local context before
            // the handlers are attached.
            IxroLio.Strategy.Controls.ctlStrategy strategyControl = new IxroLio.Strategy.Controls.ctlStrategy(ref context, viewMode, true) { Dock = System.Windows.Forms.DockStyle.Fill };
            AttachStrategyHandlers(strategyControl);
            return strategyControl;
        }

        internal void ActivateStrategyOnUiThread(galdaLio.StrategyContext context, galdaLio.ChainViewMode viewMode)
        {
            // The invoker carries the form, the context and the view mode, so the same values can
            // be handed to the marshalled call when this runs off the UI thread.
            MainRibbonForm.ChainViewInvoker invoker = new MainRibbonForm.ChainViewInvoker();
            invoker.MainForm = this;
            invoker.Context = context;
            invoker.ViewMode = viewMode;

            // Ends early if this form fails either disposal check, before any marshalling or
            // control creation happens.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.CheckDisposed<System.Windows.Forms.Control>(this, '2', 'E'))
                return;
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.CheckDisposing<System.Windows.Forms.Control>(this, 910, 'ε'))
                return;

            if (base.InvokeRequired)
            {
                // Off the UI thread the work is passed to invoker.ApplyChainView through the form
                // and this call returns. Nothing below runs on the calling thread.
                WatchlistSettingsPanel.InvokeControl<System.Windows.Forms.Control, System.Delegate>(this, new System.Windows.Forms.MethodInvoker(invoker.ApplyChainView), 333, 353);
                return;
            }

            IxroLio.Strategy.Controls.ctlStrategy strategyControl = CreateStrategyControl(invoker.Context, invoker.ViewMode, true);
            if (strategyControl == null)
                return;

            // Each new strategy gets its own document dock item with a fresh Guid, titled from the
            // strategy context.
            this.CreateDockItem(strategyControl, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.GetStrategyTitle<galdaLio.StrategyContext>(invoker.Context, 381, 295), MainRibbonForm.DockSide.Document, System.Guid.NewGuid());
            // The strategy starts running only after its control is docked, and CloseAllWindows
            // runs last.
            RunStrategyAsync(invoker.Context);
            CloseAllWindows();
        }
    }
}
