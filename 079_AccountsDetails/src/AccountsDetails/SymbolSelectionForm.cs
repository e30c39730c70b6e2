/*
 * Lets the user pick a symbol and its MIFID settings from a grid of preloaded securities, tab
 * pages and combo boxes, building on SymbolSelectionWindow. Initialize and the option setters wrap
 * their UI changes in lambdas added to the inherited postLoadingActions list, then call
 * RunPostLoadingActions. LoadGrid and ReloadSymbols clear the inherited loading flag and call
 * RunPostLoadingActions again once the grid is filled. Initialize records the grid row that
 * matches the start selection in matchingGridRow, and SelectMatchingRow later activates that row.
 * Grid loading and combo filling move between threads through Invoke, BeginInvoke and an
 * InvokeRequired check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

using DataFeed;
using SymbolManagerConnector;

namespace AccountsDetails
{
    /// <summary>
    /// A window where the user picks a symbol selection for the MIFID service.
    /// </summary>
    internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
    {
        /// <summary>
        /// Holds the top-level grid row whose security ID matched the start selection. The early
        /// returns in Initialize leave it unchanged. While it is null, SelectMatchingRow only
        /// focuses the search box.
        /// </summary>
        private GridRow matchingGridRow;
        private SymbolSelection initialSelection;
        private SuperTabControl superTabControl;
        private SuperTabItem superTabItemMIFID;
        private ButtonX buttonAddSymbol;
        private ComboBoxEx comboBoxMifidServices;
        private ComboBoxEx cboBoxCashAccounts;
        private ComboBoxEx cboBoxCashAccountsDeriv;
        private TextBoxX textBoxSymbol;
        private beeUI.beeDoubleInput dblInputPointValue;
        private beeUI.beeDoubleInput dblInputLotSize;
        private ComboBoxEx cboBoxTickSize;
        private ComboBoxEx cboBoxBrokerCosts;
        private CheckBoxX chkBoxGroupByUnderlying;
        private LoginPanel.SearchPageControls searchPage;

        public override void Initialize(SymbolSelection startSelection)
        {
            // The whole setup is added to the post-loading queue rather than run here, so the
            // controls are filled through the same path as the other queued changes.
            postLoadingActions.Add(() =>
            {
                if (startSelection == null)
                    return;

                initialSelection = startSelection;

                textBoxSymbol.Text = startSelection.Symbol;
                LoginPanel.ConfigureDoubleInput(dblInputPointValue, startSelection.PointValue, '˞', 'ˢ');
                LoginPanel.ConfigureDoubleInput(dblInputLotSize, startSelection.LotSize, 'ļ', 'Ā');
                StrategyParametersForm.SetComboItem(cboBoxTickSize, startSelection.TickID, 277, 369);
                StrategyParametersForm.SetComboItem(cboBoxBrokerCosts, startSelection.BrokerCostsID, 476, 440);
                ChartOrderPanel.ApplyDisplayFormat(dblInputPointValue, 'ϲ', 907);
                ChartOrderPanel.ApplyDisplayFormat(dblInputLotSize, 'ͪ', 787);

                // An empty ID or the NewSymbol marker keeps the values just copied into the
                // controls. It skips row matching and MIFID service selection.
                if (string.IsNullOrEmpty(startSelection.ID))
                    return;
                if (startSelection.ID == "NewSymbol")
                    return;

                matchingGridRow = findMatchingGridRow(startSelection);
                setMifidService(startSelection.BrokerOrderParameters);
            });
            RunPostLoadingActions();
        }

        protected override void SetSupportMultiple(bool supportMultiple)
        {
            // The stored flag changes only inside the queued action. Until that action runs,
            // another call with the same new value passes this check and queues a second,
            // identical action.
            if (this.supportMultiple == supportMultiple)
                return;

            postLoadingActions.Add(() =>
            {
                this.supportMultiple = supportMultiple;
                searchPage.superGrid.PrimaryGrid.MultiSelect = supportMultiple;
            });
            RunPostLoadingActions();
        }

        protected override void SetShowOnlyOptions(bool showOnlyOptions)
        {
            if (this.showOnlyOptions == showOnlyOptions)
                return;

            postLoadingActions.Add(() =>
            {
                this.showOnlyOptions = showOnlyOptions;
                SetRowsVisibility(searchPage.superGrid.PrimaryGrid.Rows, showOnlyOptions);
                // Options-only mode inserts the MIFID tab at index 0, selects it and drops the
                // search tab. Leaving the mode appends the search tab again but keeps the MIFID
                // tab.
                if (showOnlyOptions)
                {
                    if (!superTabControl.Tabs.Contains(superTabItemMIFID))
                        superTabControl.Tabs.Insert(0, superTabItemMIFID);
                    OblaRel.Properties.Resources.SetSelectedTab<SuperTabItem, SuperTabControl>(superTabControl, superTabItemMIFID, 'ʊ', 'ʰ');
                    if (superTabControl.Tabs.Contains(searchPage.tabItem))
                        superTabControl.Tabs.Remove(searchPage.tabItem);
                }
                else if (!superTabControl.Tabs.Contains(searchPage.tabItem))
                    superTabControl.Tabs.Add(searchPage.tabItem);
            });
            RunPostLoadingActions();
        }

        protected override void SetShowOnlyCustom(bool showOnlyCustom)
        {
            if (this.showOnlyCustom == showOnlyCustom)
                return;

            postLoadingActions.Add(() =>
            {
                this.showOnlyCustom = showOnlyCustom;
                // Mirrors SetShowOnlyOptions with the roles swapped: the search tab is added and
                // selected, and the MIFID tab is removed. Leaving the mode puts the MIFID tab back
                // at index 0.
                if (showOnlyCustom)
                {
                    if (!superTabControl.Tabs.Contains(searchPage.tabItem))
                        superTabControl.Tabs.Add(searchPage.tabItem);
                    OblaRel.Properties.Resources.SetSelectedTab<SuperTabItem, SuperTabControl>(superTabControl, searchPage.tabItem, 'Ƒ', 'ƫ');
                    if (superTabControl.Tabs.Contains(superTabItemMIFID))
                        superTabControl.Tabs.Remove(superTabItemMIFID);
                }
                else if (!superTabControl.Tabs.Contains(superTabItemMIFID))
                    superTabControl.Tabs.Insert(0, superTabItemMIFID);
            });
            RunPostLoadingActions();
        }

        protected override void SetShowOnlyPredefined(bool showOnlyPredefined)
        {
            if (this.showOnlyPredefined == showOnlyPredefined)
                return;

            // The base setter runs at once, and only the tab change is queued.
            base.SetShowOnlyPredefined(showOnlyPredefined);
            postLoadingActions.Add(() =>
            {
                // When predefined-only mode is turned off, the search tab is inserted at index 1,
                // which places it right after the MIFID tab while that tab is first.
                if (showOnlyPredefined)
                {
                    OblaRel.Properties.Resources.SetSelectedTab<SuperTabItem, SuperTabControl>(superTabControl, superTabItemMIFID, 'Ŝ', 'Ŧ');
                    superTabControl.Tabs.Remove(searchPage.tabItem);
                }
                else if (!superTabControl.Tabs.Contains(searchPage.tabItem))
                    superTabControl.Tabs.Insert(1, searchPage.tabItem);
            });
            RunPostLoadingActions();
        }

        protected override void SetFilterCategory(int filterCategory)
        {
            if (this.filterCategory == filterCategory)
                return;

            base.SetFilterCategory(filterCategory);
            postLoadingActions.Add(() =>
            {
                // Filters the grid rows by the CATEGORY column against the given category, then
                // hands the grid to AutoSelectRowIfOnlyVisible.
                StrategyParametersForm.SearchGroupIndex<object, GridItemsCollection, beeUI.beeSuperGrid>(
                    searchPage.superGrid, searchPage.superGrid.PrimaryGrid.Rows, filterCategory,
                    UnderlyingGrid.SecuritiesColumns.CATEGORY, false, 179, 175);
                searchPage.superGrid.AutoSelectRowIfOnlyVisible(searchPage.superGrid.PrimaryGrid);
            });
            RunPostLoadingActions();
        }

        protected override void SetFilterCategories(IList<int> filterCategories)
        {
            // A null list changes nothing while the stored list is null or empty. A null list
            // against a stored list such as {3} is still forwarded.
            if (filterCategories == null && (this.filterCategories == null || this.filterCategories.Count < 1))
                return;

            // Lists are compared as sets, so order and duplicates are ignored. For example, {1,2}
            // against a stored {2,1,1} passes both All checks and is not forwarded, while {1,2}
            // against {1} is forwarded.
            if (filterCategories == null || this.filterCategories == null
                || !filterCategories.All(t => this.filterCategories.Contains(t))
                || !this.filterCategories.All(t => filterCategories.Contains(t)))
                base.SetFilterCategories(filterCategories);
        }

        /// <summary>
        /// Selects, in each of several combo boxes, the first NamedEntry whose Key matches the
        /// matching value from p. Non-NamedEntry items are skipped, and a combo with no match keeps
        /// its current selection. A null p changes nothing.
        /// </summary>
        void setMifidService(BrokerOrderParameters p)
        {
            if (p == null)
                return;

            foreach (object item in searchPage.typeComboBox.Items)
            {
                NamedEntry entry = item as NamedEntry;
                if (entry != null && OblaRel.Properties.Resources.ႳႳ<string, string>(entry.Key, OblaRel.frmMIFID2.GetParameterReference<BrokerOrderParameters>(p, 'ś', 369), 925, 965))
                {
                    searchPage.typeComboBox.SelectedItem = item;
                    break;
                }
            }

            foreach (object item in comboBoxMifidServices.Items)
            {
                NamedEntry entry = item as NamedEntry;
                if (entry != null && OblaRel.Properties.Resources.ႳႳ<string, string>(entry.Key, OblaRel.frmMIFID2.GetParameterReference<BrokerOrderParameters>(p, 'Ǩ', 451), 851, 779))
                {
                    comboBoxMifidServices.SelectedItem = item;
                    break;
                }
            }

            foreach (object item in cboBoxCashAccounts.Items)
            {
                NamedEntry entry = item as NamedEntry;
                if (entry != null && OblaRel.Properties.Resources.ႳႳ<string, string>(entry.Key, ComponentHelpers.ResolveAccountReference<BrokerOrderParameters>(p, 213, '·'), 71, 31))
                {
                    cboBoxCashAccounts.SelectedItem = item;
                    break;
                }
            }

            // The derivatives cash-account combo is searched only when its reference from p is
            // non-empty.
            if (!string.IsNullOrEmpty(OblaRel.frmMIFID2.GetParameterReference<BrokerOrderParameters>(p, '¯', 131)))
            {
                foreach (object item in cboBoxCashAccountsDeriv.Items)
                {
                    NamedEntry entry = item as NamedEntry;
                    if (entry != null && OblaRel.Properties.Resources.ႳႳ<string, string>(entry.Key, OblaRel.frmMIFID2.GetParameterReference<BrokerOrderParameters>(p, 'Ź', 341), 639, 551))
                    {
                        cboBoxCashAccountsDeriv.SelectedItem = item;
                        break;
                    }
                }
            }

            // The sort combo is matched by plain string equality on ZenvirelMifidServiceID. The
            // method stops at the first hit, and an empty ID skips this step.
            if (string.IsNullOrEmpty(p.ZenvirelMifidServiceID))
                return;

            foreach (object item in searchPage.sortComboBox.Items)
            {
                NamedEntry entry = item as NamedEntry;
                if (entry != null && entry.Key == p.ZenvirelMifidServiceID)
                {
                    searchPage.sortComboBox.SelectedItem = item;
                    return;
                }
            }
        }

        /// <summary>
        /// Walks the collection recursively. Rows inside each container are processed before the
        /// container's own row visibility is set.
        /// </summary>
        protected void SetRowsVisibility(GridItemsCollection gridItemsCollection, bool showOnlyOptions)
        {
            foreach (GridElement gridElement in gridItemsCollection)
            {
                GridContainer gridContainer = gridElement as GridContainer;
                if (gridContainer != null)
                {
                    SetRowsVisibility(gridContainer.Rows, showOnlyOptions);
                }
                GridRowExt gridRowExt = gridElement as GridRowExt;
                if (gridRowExt == null)
                    continue;

                // In options-only mode a row stays visible only if it was already visible and
                // HasGridOptions is true for it, so the filter can hide rows but never shows them.
                // Turning the mode off makes every row visible again, including rows hidden for
                // other reasons.
                if (showOnlyOptions)
                {
                    gridRowExt.Visible = gridRowExt.Visible & ChartOrderPanel.HasGridOptions<GridRowExt>(gridRowExt, 382, 313);
                }
                else
                {
                    gridRowExt.Visible = true;
                }
            }
        }

        private GridRow findMatchingGridRow(SymbolSelection b)
        {
            // Returns the first top-level GridRowExt with the same security ID; nested rows are
            // not searched. A SecurityID below 1, such as 0, returns null without scanning.
            if (b == null || b.SecurityID < 1)
                return null;
            foreach (GridElement gridElement in searchPage.superGrid.PrimaryGrid.Rows)
            {
                var gridRowExt = gridElement as GridRowExt;
                if (gridRowExt == null)
                {
                    continue;
                }

                if (SymbolGridPanel.GetSecurityId<GridRowExt>(gridRowExt, 84, '(') == b.SecurityID)
                {
                    return gridRowExt;
                }
            }
            return null;
        }

        private void FillComboBoxes()
        {
            // Off the UI thread, the method re-enters itself through FillComboBoxesOnUiThread and
            // returns, so the combos are touched only on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(FillComboBoxesOnUiThread));
                return;
            }

            // Nothing is filled unless both caches are non-null and hold at least one item. This
            // keeps the existing combo items instead of clearing them to an empty list.
            if (SymbolCache.StockComboItems == null || SymbolCache.FuturesComboItems == null
                || SymbolCache.StockComboItems.Count <= 0 || SymbolCache.FuturesComboItems.Count <= 0)
                return;

            try
            {
                // Tick sizes come from StockComboItems and broker costs from FuturesComboItems. An
                // exception in either loop is logged, and combos filled before it keep their new
                // items.
                BalanceGridControl.ToggleComboBoxUpdate<ComboBox>(cboBoxTickSize, 'ę', 270);
                cboBoxTickSize.Items.Clear();
                foreach (beeUI.ComboItem item in SymbolCache.StockComboItems)
                    cboBoxTickSize.Items.Add(item);
                BalanceGridControl.ToggleComboBoxUpdate<ComboBox>(cboBoxTickSize, 'Β', 906);

                BalanceGridControl.ToggleComboBoxUpdate<ComboBox>(cboBoxBrokerCosts, 'ȃ', 532);
                cboBoxBrokerCosts.Items.Clear();
                foreach (beeUI.ComboItem item in SymbolCache.FuturesComboItems)
                    cboBoxBrokerCosts.Items.Add(item);
                cboBoxBrokerCosts.EndUpdate();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFBarChart.Error(ex);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            // Disposes the search page's component container before the base form tears down its
            // own controls.
            if (isDisposing && (searchPage.components != null))
            {
                searchPage.components.Dispose();
            }
            base.Dispose(isDisposing);
        }

        /// <summary>
        /// The synchronous Invoke repaints the form first. BeginInvoke then queues LoadGrid behind
        /// that paint, so the window appears before the long grid load.
        /// </summary>
        private void StartLoading()
        {
            Invoke(new MethodInvoker(RefreshView));
            BeginInvoke(new MethodInvoker(LoadGrid));
        }

        private void RefreshView()
        {
            Invalidate();
            Update();
        }

        private void LoadGrid()
        {
            // Times the whole load, from combos and securities to grouping and the queued actions,
            // for the debug log line at the end.
            var stopwatch = new Stopwatch();
            stopwatch.Restart();
            FillComboBoxes();
            OblaRel.frmMIFID2.ReadSecuritiesFromPreloadedSecurities<string, GridPanel>(searchPage.superGrid.PrimaryGrid, ComponentHelpers.ResolveCachedString(1714043278, 1, null), 8, 73);
            // Grouping follows the current state of the group-by-underlying check box.
            NamedEntry.ConfigureGridPanel<GridPanel>(searchPage.superGrid.PrimaryGrid, chkBoxGroupByUnderlying.Checked, '\u008B', 156);
            // The flag is cleared before the queued actions run, so they act on the filled grid.
            loading.Value = false;
            RunPostLoadingActions();
            stopwatch.Stop();
            zalneBex.Logger.DFZenvirel.DebugFormat("CreateSymbolGrid finished (took {0} milliseconds)", stopwatch.ElapsedMilliseconds.ToString());
        }

        private void ReloadSymbols()
        {
            // The cache reload runs on the calling thread, and only the grid updates are
            // marshalled to the UI thread.
            try
            {
                SymbolCache.ReloadAll(true);
                FillComboBoxes();
                Invoke(new MethodInvoker(ReadPreloadedSecurities));
                // The option filter is applied again to the reloaded rows; a change still pending
                // runs after loading ends.
                Invoke(new MethodInvoker(() => SetRowsVisibility(searchPage.superGrid.PrimaryGrid.Rows, showOnlyOptions)));
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFZenvirel.Error(ex);
            }
            // Runs even when the reload threw, so the loading state is always cleared, queued
            // actions still run and the add button is re-enabled.
            loading.Value = false;
            RunPostLoadingActions();
            Invoke(new MethodInvoker(FinishLoading));
        }

        private void ReadPreloadedSecurities()
        {
            UnderlyingGrid.ReadSecuritiesFromPreloadedSecurities(searchPage.superGrid.PrimaryGrid, ComponentHelpers.ResolveCachedString(1714043277, 2, null));
        }

        /// <summary>
        /// Re-enables the add-symbol button and sets the cursor returned by GetCursor, then
        /// repaints at once.
        /// </summary>
        private void FinishLoading()
        {
            FeedHelpers.SetControlState<Control>(buttonAddSymbol, true, 'ȝ', 'ȩ');
            this.Cursor = BalanceGridControl.GetCursor(113, 50);
            Invalidate();
            Update();
        }

        private void RefreshControl()
        {
            OblaRel.Properties.Resources.Refresh<Control>(this, 667, 692);
        }

        private void SelectMatchingRow()
        {
            // The search box gets focus even when there is no row to select.
            ComponentHelpers.TryFocusControl<Control>(searchPage.searchTextBox, 438, 501);
            if (matchingGridRow == null)
                return;

            // The row is expanded and its SYMBOL cell made active before the row is set active and
            // scrolled into view.
            OblaRel.Properties.Resources.SetExpanded<GridContainer>(matchingGridRow, true, 631, 518);
            LoginPanel.SetActiveGridCell<GridPanel, GridCell>(
                searchPage.superGrid.PrimaryGrid,
                NamedEntry.GetGridCell<object, GridRow, beeUI.beeSuperGrid>(searchPage.superGrid, matchingGridRow, UnderlyingGrid.SecuritiesColumns.SYMBOL, '̤', 799),
                474, 415);
            searchPage.superGrid.PrimaryGrid.SetActiveRow(matchingGridRow);
            matchingGridRow.EnsureVisible();
        }

        /// <summary>
        /// Parameterless target for the MethodInvoker in FillComboBoxes; on the UI thread the
        /// InvokeRequired check fails and the combos are filled directly.
        /// </summary>
        private void FillComboBoxesOnUiThread()
        {
            FillComboBoxes();
        }

        /// <summary>
        /// Groups references to a data feed and a set of related controls. The shown code only
        /// declares the fields and never assigns them.
        /// </summary>
        internal sealed class ControlSet
        {
            internal OblaRel.OblaRel dataFeed;
            internal System.Windows.Forms.Label label;
            internal ButtonX button;
            internal ComboBoxEx comboBox;
            internal ComboBoxEx secondComboBox;
            internal DevComponents.Editors.IntegerInput integerInput;

            internal ControlSet()
            {
            }
        }
    }
}
