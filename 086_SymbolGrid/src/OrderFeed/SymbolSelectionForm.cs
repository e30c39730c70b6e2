/*
 * Drives a symbol-picker dialog: a grid of securities, predefined and custom tabs, and combo boxes
 * filled from SymbolCache. Each option setter returns early when the value is unchanged, otherwise
 * queues a lambda in postLoadingActions and calls RunPostLoadingActions. RefreshGrid and
 * reloadSymbols set loading.Value to false before calling RunPostLoadingActions, so work queued
 * while the grid was loading is applied once the rows exist. reloadSymbols runs off the UI thread
 * and sends each grid step to it with Invoke. refreshCombos sends itself to the UI thread when
 * needed.
 */
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace OrderFeed
{
    internal sealed class SymbolSelectionForm : SymbolSelectionWindow
    {
        private System.ComponentModel.IContainer components;

        private DevComponents.DotNetBar.SuperTabItem tabCustom;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboDeposit;
        private DevComponents.DotNetBar.ButtonX btnRefreshSymbols;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSymbol;
        private beeSuperGrid beeSuperGrid;
        private SharedHelpers.FormControls controls;

        /// <summary>
        /// Clears the queued post-loading actions when disposing, so the lambdas no longer hold
        /// references to the grid and tab controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                postLoadingActions.Clear();
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// supportMultiple changes only when the queued action runs, so a second call with the same
        /// new value before that queues a second, identical action.
        /// </summary>
        protected override void SetSupportMultiple(bool value)
        {
            if (value == supportMultiple)
                return;

            // Applies the value to the form's field and to the grid's MultiSelect together,
            // keeping the two in step.
            postLoadingActions.Add(() =>
            {
                supportMultiple = value;
                beeSuperGrid.PrimaryGrid.MultiSelect = value;
            });
            RunPostLoadingActions();
        }

        /// <summary>
        /// Turning the option on forces the predefined tab to the front, selects it and drops the
        /// custom tab. Turning it off re-adds the custom tab at the end but leaves the predefined
        /// tab as it is.
        /// </summary>
        protected override void SetShowOnlyOptions(bool value)
        {
            if (value == showOnlyOptions)
                return;

            postLoadingActions.Add(() =>
            {
                showOnlyOptions = value;
                // Filters grid rows by options before the tabs change, so the predefined tab shows
                // already filtered rows when it is selected.
                SetRowsVisible(beeSuperGrid.PrimaryGrid.Rows, value);

                var tabs = controls.TabControl.Tabs;
                if (value)
                {
                    if (!tabs.Contains(controls.PredefinedTab))
                        tabs.Insert(0, controls.PredefinedTab);

                    controls.TabControl.SelectedTab = controls.PredefinedTab;

                    // The custom tab is removed after the predefined tab is selected, so the
                    // selection never sits on a tab that is being removed.
                    if (tabs.Contains(tabCustom))
                        tabs.Remove(tabCustom);
                }
                else
                {
                    if (!tabs.Contains(tabCustom))
                        tabs.Add(tabCustom);
                }
            });
            RunPostLoadingActions();
        }

        /// <summary>
        /// Mirror of SetShowOnlyOptions for the custom tab: on ensures and selects tabCustom, then
        /// removes the predefined tab. Off puts the predefined tab back at index 0. Grid rows are
        /// not refiltered here.
        /// </summary>
        protected override void SetShowOnlyCustom(bool value)
        {
            if (value == showOnlyCustom)
                return;

            postLoadingActions.Add(() =>
            {
                showOnlyCustom = value;

                var tabs = controls.TabControl.Tabs;
                if (value)
                {
                    if (!tabs.Contains(tabCustom))
                        tabs.Add(tabCustom);

                    controls.TabControl.SelectedTab = tabCustom;

                    if (tabs.Contains(controls.PredefinedTab))
                        tabs.Remove(controls.PredefinedTab);
                }
                else
                {
                    if (!tabs.Contains(controls.PredefinedTab))
                        tabs.Insert(0, controls.PredefinedTab);
                }
            });
            RunPostLoadingActions();
        }

        protected override void SetShowOnlyPredefined(bool value)
        {
            if (value == showOnlyPredefined)
                return;

            // The base setter runs at once, but the tab changes are deferred to the queued action.
            base.SetShowOnlyPredefined(value);
            postLoadingActions.Add(() =>
            {
                if (value)
                {
                    controls.TabControl.SelectedTab = controls.PredefinedTab;
                    controls.TabControl.Tabs.Remove(tabCustom);
                }
                else
                {
                    // Reinserts the custom tab at index 1, directly after the predefined tab,
                    // rather than appending it.
                    if (!controls.TabControl.Tabs.Contains(tabCustom))
                        controls.TabControl.Tabs.Insert(1, tabCustom);
                }
            });
            RunPostLoadingActions();
        }

        protected override void SetFilterCategory(int value)
        {
            if (value == filterCategory)
                return;

            // The base setter runs at once, while the grid search waits in the queue until the
            // rows have loaded.
            base.SetFilterCategory(value);
            postLoadingActions.Add(() =>
            {
                beeSuperGrid.SearchForGroup(beeSuperGrid.PrimaryGrid.Rows, value, UnderlyingGrid.SecuritiesColumns.Category, false);
                // After filtering, the grid may select a row when exactly one is left visible.
                beeSuperGrid.AutoSelectRowIfOnlyVisible(beeSuperGrid.PrimaryGrid);
            });
            RunPostLoadingActions();
        }

        /// <summary>
        /// Skips work when both the new and current lists are null or empty, or when each holds
        /// every member of the other. That test ignores order and repeats, so {3,5} and {5,3,3}
        /// count as equal. An empty new list against a null current list still falls through and is
        /// applied.
        /// </summary>
        protected override void SetFilterCategories(IList<int> value)
        {
            if (value == null && (filterCategories == null || filterCategories.Count < 1))
                return;

            if (value != null && filterCategories != null && value.All(i => filterCategories.Contains(i)) && filterCategories.All(i => value.Contains(i)))
                return;

            base.SetFilterCategories(value);
            postLoadingActions.Add(() =>
            {
                // Each Category cell is tested with matchesCategory against the captured list, not
                // against the field, so later changes to the field do not affect this queued
                // search.
                beeSuperGrid.SearchForGroup(beeSuperGrid.PrimaryGrid.Rows, new Func<object, bool>(cell => matchesCategory(value, cell)), UnderlyingGrid.SecuritiesColumns.Category, false);
                beeSuperGrid.AutoSelectRowIfOnlyVisible(beeSuperGrid.PrimaryGrid);
            });
            RunPostLoadingActions();
        }

        /// <summary>
        /// Normalises a Category cell to an int and checks membership. A null cell or a null list
        /// gives false. Strings are parsed, so "12" matches 12, while "" or "abc" gives false.
        /// Boxed longs are cast down to int. Any other type is unboxed as int, and unboxing needs
        /// an exact boxed int, so a boxed short or decimal throws and gives false.
        /// </summary>
        private static bool matchesCategory(IList<int> categories, object cell)
        {
            if (cell == null)
                return false;

            if (categories == null)
                return false;

            // int.MinValue is only a placeholder. Every path either assigns category or returns
            // before the Contains check.
            int category = int.MinValue;
            if (cell is string)
            {
                var text = cell as string;
                if (string.IsNullOrEmpty(text))
                    return false;

                if (!int.TryParse(text, out category))
                    return false;
            }
            else if (cell is long)
            {
                category = (int)(long)cell;
            }
            else
            {
                try
                {
                    category = (int)cell;
                }
                catch
                {
                    return false;
                }
            }
            return categories.Contains(category);
        }

        /// <summary>
        /// Invoke blocks the calling thread until the UI thread has run this method again.
        /// </summary>
        private void refreshCombos()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(refreshCombos));
                return;
            }

            // Both cached lists must be present and non-empty. If either is missing, both combos
            // keep their current items.
            if (SymbolCache.FuturesComboItems == null || SymbolCache.CurrencyComboItems == null ||
                SymbolCache.FuturesComboItems.Count <= 0 || SymbolCache.CurrencyComboItems.Count <= 0)
                return;

            try
            {
                // The futures list fills the tick combo and the currency list fills the
                // broker-costs combo. BeginUpdate and EndUpdate suppress repainting while the
                // items are replaced.
                controls.TickCombo.BeginUpdate();
                controls.TickCombo.Items.Clear();
                foreach (ComboItem item in SymbolCache.FuturesComboItems)
                    controls.TickCombo.Items.Add(item);
                controls.TickCombo.EndUpdate();

                controls.BrokerCostsCombo.BeginUpdate();
                controls.BrokerCostsCombo.Items.Clear();
                foreach (ComboItem item in SymbolCache.CurrencyComboItems)
                    controls.BrokerCostsCombo.Items.Add(item);
                controls.BrokerCostsCombo.EndUpdate();
            }
            catch (Exception e)
            {
                // Any failure while repopulating is logged and swallowed, so callers such as
                // RefreshGrid continue.
                Logger.DFBarChart.Error(e);
            }
        }

        public override void Initialize(SymbolSelection args)
        {
            // The whole transfer is queued, so controls are filled only after the grid has loaded.
            // A null selection queues a no-op.
            postLoadingActions.Add(() =>
            {
                if (args == null)
                    return;

                controls.CurrentSelection = args;

                txtSymbol.Text = args.Symbol;
                controls.OrderTypeCombo.SelectedIndex = args.OrderType;
                controls.PointValueInput.Value = args.PointValue;
                controls.LotSizeInput.Value = args.LotSize;
                ComboItem.SetComboItem(controls.TickCombo, args.TickID);
                ComboItem.SetComboItem(controls.BrokerCostsCombo, args.BrokerCostsID);
                MarginSummary.ApplyDisplayFormat(controls.PointValueInput, 316, 316);
                MarginSummary.ApplyDisplayFormat(controls.LotSizeInput, 83, 83);

                // Values up to here apply to any selection. Grid row, deposit and account are
                // restored only when the ID is non-empty and differs from the string resolved
                // here.
                if (string.IsNullOrEmpty(args.ID) || args.ID == BrokerSymbolSelectionWindow.ResolveCachedStringB(1, 'õ', 275939868))
                    return;

                controls.SelectedRow = getRootRow(args);

                // IndexOf returns -1 when the deposit is not among the items, and then the current
                // selection is left unchanged. The account combo below works the same way.
                var index = cboDeposit.Items.IndexOf(args.BrokerOrderParameters.Deposit);
                if (index >= 0)
                    cboDeposit.SelectedIndex = index;

                index = controls.AccountCombo.Items.IndexOf(args.BrokerOrderParameters.Account);
                if (index >= 0)
                    controls.AccountCombo.SelectedIndex = index;
            });
            RunPostLoadingActions();
        }

        /// <summary>
        /// Scans only the top-level rows of PrimaryGrid and returns the first GridRowExt whose
        /// SecurityID matches. Nested rows are not searched, and a SecurityID below 1 returns null
        /// without scanning.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.GridRow getRootRow(SymbolSelection symbol)
        {
            if (symbol == null || symbol.SecurityID < 1)
                return null;

            foreach (GridElement row in beeSuperGrid.PrimaryGrid.Rows)
            {
                if (row is GridRowExt && (row as GridRowExt).SecurityID == symbol.SecurityID)
                        return row as GridRowExt;
            }
            return null;
        }

        /// <summary>
        /// Walks the grid depth first, descending into each container's Rows before handling the
        /// element itself. With the option on, the visibility is ANDed with the options test, so
        /// rows hidden by other filters stay hidden. With it off, every GridRowExt is made visible,
        /// which also undoes any other hiding.
        /// </summary>
        protected void SetRowsVisible(DevComponents.DotNetBar.SuperGrid.GridItemsCollection rows, bool showOnlyOptions)
        {
            foreach (GridElement element in rows)
            {
                if (element is DevComponents.DotNetBar.SuperGrid.GridContainer)
                    SetRowsVisible((element as DevComponents.DotNetBar.SuperGrid.GridContainer).Rows, showOnlyOptions);

                var row = element as GridRowExt;
                if (row == null)
                    continue;

                if (showOnlyOptions == true)
                    row.Visible = row.Visible & BrokerSymbolSelectionWindow.HasRowOptions(row, 580, 581);
                else
                    row.Visible = true;
            }
        }

        /// <summary>
        /// The synchronous Invoke repaints the form first. BeginInvoke then queues RefreshGrid
        /// without waiting, so the caller returns before the grid is refreshed.
        /// </summary>
        private void requestGridRefresh()
        {
            Invoke(new MethodInvoker(invalidateForm));
            BeginInvoke(new MethodInvoker(RefreshGrid));
        }

        private void invalidateForm()
        {
            Invalidate();
            Update();
        }

        /// <summary>
        /// Refreshes the combos and re-applies the grid filters, then clears the loading flag and
        /// runs the queued actions, so they see the final rows. The elapsed milliseconds are logged
        /// at debug level.
        /// </summary>
        private void RefreshGrid()
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            this.refreshCombos();
            PropertyGridView.ContainsSecurity(beeSuperGrid.PrimaryGrid, PriceQuote.DecodeString(1267797807, 7, 15), 904, 1003);
            BrokerSymbolSelectionWindow.ApplyPredefinedVisibility(beeSuperGrid.PrimaryGrid, controls.PredefinedCheckBox.Checked, 60, '\\');

            loading.Value = false;
            RunPostLoadingActions();

            stopWatch.Stop();
            Logger.DFObbeno.DebugFormat(BrokerSymbolSelectionWindow.ResolveCachedStringB(2, 'B', 275939859), stopWatch.ElapsedMilliseconds.ToString());
        }

        private void hideForm()
        {
            Hide();
        }

        /// <summary>
        /// The combos are refreshed before the grid is rebound, so queued Initialize actions can
        /// match TickID and BrokerCostsID against the new items.
        /// </summary>
        private void reloadSymbols()
        {
            try
            {
                // Runs off the UI thread. The data-binding step, the filters re-applied to the
                // reloaded rows and the final restore are marshalled with Invoke.
                SymbolCache.Refresh(true);
                refreshCombos();
                Invoke(new MethodInvoker(refreshDataBindingSupport));
                Invoke(new MethodInvoker(() =>
                {
                    SetRowsVisible(beeSuperGrid.PrimaryGrid.Rows, showOnlyOptions);
                    BrokerSymbolSelectionWindow.ApplyPredefinedVisibility(beeSuperGrid.PrimaryGrid, controls.PredefinedCheckBox.Checked, 282, 'ź');
                }));
            }
            catch (Exception e)
            {
                SymbolDetailsPanel.GetLogger(221, 'ß').Error(e);
            }

            // These steps sit outside the try, so the flag is cleared, queued actions run and the
            // button is re-enabled even when the reload throws.
            loading.Value = false;
            RunPostLoadingActions();
            Invoke(new MethodInvoker(restoreAfterReload));
        }

        private void refreshDataBindingSupport()
        {
            SymbolManagerConnector.UnderlyingGrid.ReadSecuritiesFromPreloadedSecurities(beeSuperGrid.PrimaryGrid, PriceQuote.DecodeString(1267797800, 0, 13));
        }

        /// <summary>
        /// Undoes the busy state left during a reload: it re-enables the refresh button, resets the
        /// cursor and repaints.
        /// </summary>
        private void restoreAfterReload()
        {
            btnRefreshSymbols.Enabled = true;
            this.Cursor = Cursors.Default;
            Invalidate();
            Update();
        }

        /// <summary>
        /// Focuses the symbols panel before the early return, so focus moves even when no row is
        /// stored. Otherwise it selects the row, makes its Symbol cell and the row active, and
        /// scrolls it into view.
        /// </summary>
        private void selectCurrentRow()
        {
            controls.SymbolsPanel.Focus();

            if (controls.SelectedRow == null)
                return;

            controls.SelectedRow.IsSelected = true;
            beeSuperGrid.PrimaryGrid.SetActiveCell(SymbolDetailsPanel.GetCell2<object, GridRow, beeSuperGrid>(beeSuperGrid, controls.SelectedRow, UnderlyingGrid.SecuritiesColumns.Symbol, 753, 659));
            beeSuperGrid.PrimaryGrid.SetActiveRow(controls.SelectedRow);
            controls.SelectedRow.EnsureVisible();
        }

        /// <summary>
        /// Holds nine independent double fields, Level1 to Level9, each zero after the empty
        /// constructor.
        /// </summary>
        internal sealed class NumericValues
        {
            internal double Level1;
            internal double Level2;
            internal double Level3;
            internal double Level4;
            internal double Level5;
            internal double Level6;
            internal double Level7;
            internal double Level8;
            internal double Level9;

            internal NumericValues()
            {
            }
        }
    }
}
