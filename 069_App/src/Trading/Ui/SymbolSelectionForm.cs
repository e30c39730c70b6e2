/*
 * Drives a symbol-picking window that shows securities in a SuperGrid with a predefined tab and a
 * custom tab. Each option setter and Initialize put a closure on postLoadingActions and then call
 * RunPostLoadingActions, so a change made while the grid is still loading is applied after the
 * grid is filled. FinishLoading and ReloadSecurities fill the combo boxes and grid, clear the
 * loading flag and then run the queued closures. The tab layout is shared state: the setters add,
 * remove and select tabs in controls.tabControl, and each one checks for presence before adding.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;

namespace Trading.Ui
{
    internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
    {
        private System.ComponentModel.IContainer components;
        private ButtonX okButton;
        private SuperTabItem customTab;
        private TextBoxX symbolTextBox;
        private ComboBoxEx brokerCostsComboBox;
        /// <summary>
        /// Holds the grid, tab control, inputs and the selected SymbolSelection and grid row that
        /// the queued closures read and write.
        /// </summary>
        private LannoVia.Resources.ErrCodes.SymbolFormControls controls;

        /// <summary>
        /// supportMultiple is assigned only inside the queued closure. Until that closure runs, the
        /// check still sees the old value, so a second call with the same new value queues a second
        /// closure.
        /// </summary>
        protected override void SetSupportMultiple(bool b)
        {
            if (b != supportMultiple)
            {
                postLoadingActions.Add(() =>
                {
                    supportMultiple = b;
                    controls.superGrid.PrimaryGrid.MultiSelect = b;
                });
                RunPostLoadingActions();
            }
        }

        /// <summary>
        /// When b is true, rows without options are hidden and only the predefined tab is left.
        /// When b is false, every row is made visible again and the custom tab is appended if it is
        /// absent.
        /// </summary>
        protected override void SetShowOnlyOptions(bool b)
        {
            if (b != showOnlyOptions)
            {
                postLoadingActions.Add(() =>
                {
                    showOnlyOptions = b;
                    SetRowsVisible(controls.superGrid.PrimaryGrid.Rows, b);
                    if (b)
                    {
                        // The predefined tab is put back at the front and selected before the
                        // custom tab is removed, so the selected tab is never the one being taken
                        // out.
                        if (!controls.tabControl.Tabs.Contains(controls.tabItem))
                            controls.tabControl.Tabs.Insert(0, controls.tabItem);
                        controls.tabControl.SelectedTab = controls.tabItem;
                        if (controls.tabControl.Tabs.Contains(customTab))
                            controls.tabControl.Tabs.Remove(customTab);
                    }
                    else if (!controls.tabControl.Tabs.Contains(customTab))
                    {
                        controls.tabControl.Tabs.Add(customTab);
                    }
                });
                RunPostLoadingActions();
            }
        }

        /// <summary>
        /// This mirrors SetShowOnlyOptions with the roles of the two tabs swapped. Turning it off
        /// puts the predefined tab back at index 0 but does not change row visibility.
        /// </summary>
        protected override void SetShowOnlyCustom(bool b)
        {
            if (b != showOnlyCustom)
            {
                postLoadingActions.Add(() =>
                {
                    showOnlyCustom = b;
                    if (b)
                    {
                        if (!controls.tabControl.Tabs.Contains(customTab))
                            controls.tabControl.Tabs.Add(customTab);
                        controls.tabControl.SelectedTab = customTab;
                        if (controls.tabControl.Tabs.Contains(controls.tabItem))
                            controls.tabControl.Tabs.Remove(controls.tabItem);
                    }
                    else if (!controls.tabControl.Tabs.Contains(controls.tabItem))
                    {
                        controls.tabControl.Tabs.Insert(0, controls.tabItem);
                    }
                });
                RunPostLoadingActions();
            }
        }

        /// <summary>
        /// The base setter runs at once, while the tab changes wait in the queue. Removal happens
        /// without a containment check. Re-insertion at index 1 needs at least one tab to be
        /// present when the closure runs.
        /// </summary>
        protected override void SetShowOnlyPredefined(bool b)
        {
            if (b != showOnlyPredefined)
            {
                base.SetShowOnlyPredefined(b);
                postLoadingActions.Add(() =>
                {
                    if (b)
                    {
                        controls.tabControl.SelectedTab = controls.tabItem;
                        controls.tabControl.Tabs.Remove(customTab);
                    }
                    else if (!controls.tabControl.Tabs.Contains(customTab))
                    {
                        controls.tabControl.Tabs.Insert(1, customTab);
                    }
                });
                RunPostLoadingActions();
            }
        }

        /// <summary>
        /// The base setter runs first. The queued closure then regroups the grid by the
        /// FilterCategories column and runs the grid's auto-select helper.
        /// </summary>
        protected override void SetFilterCategory(int b)
        {
            if (b != filterCategory)
            {
                base.SetFilterCategory(b);
                postLoadingActions.Add(() =>
                {
                    QuoteRecord.FindGroupIndex(controls.superGrid, controls.superGrid.PrimaryGrid.Rows, b, (object)UnderlyingGrid.SecuritiesColumns.FilterCategories, false, 828, 857);
                    controls.superGrid.AutoSelectRowIfOnlyVisible(controls.superGrid.PrimaryGrid);
                });
                RunPostLoadingActions();
            }
        }

        /// <summary>
        /// A null list is ignored when no categories are set. A non-null list counts as unchanged
        /// when every element of each list is in the other, so order and repeats do not matter. For
        /// example, {1, 2, 2} matches the current {2, 1} and returns early.
        /// </summary>
        protected override void SetFilterCategories(IList<int> b)
        {
            if (b == null)
            {
                if (filterCategories == null || filterCategories.Count < 1)
                    return;
            }
            else if (filterCategories != null && Enumerable.All(b,
            (x) =>
            {
                return filterCategories.Contains(x);
            }) && Enumerable.All(filterCategories,
            (x) =>
            {
                return b.Contains(x);
            }))
                return;

            base.SetFilterCategories(b);
            postLoadingActions.Add(() =>
            {
                controls.superGrid.SearchForGroup(controls.superGrid.PrimaryGrid.Rows,
                (o) =>
                {
                    // Rows whose category cell is null do not match. Any row fails the filter when
                    // the new category list is null.
                    if (o == null)
                        return false;
                    if (b == null)
                        return false;

                    var intValue = int.MinValue;
                    if (o is string)
                    {
                        var stringValue = o as string;
                        if (string.IsNullOrEmpty(stringValue))
                            return false;
                        // A string category matches only if it parses as an int. For example, "12"
                        // becomes 12, while "abc" or an empty string fails.
                        if (!int.TryParse(stringValue, out intValue))
                            return false;
                    }
                    else if (o is long)
                    {
                        // A long is cast down to int, so values outside the int range wrap before
                        // the comparison.
                        intValue = (int)(long)o;
                    }
                    else
                    {
                        // Unboxing to int succeeds only for a boxed int. Any other boxed type
                        // throws, and the catch makes that row fail instead of aborting the
                        // search.
                        try { intValue = (int)o; }
                        catch { return false; }
                    }

                    return b.Contains(intValue);
                },
                UnderlyingGrid.SecuritiesColumns.FilterCategories, false);
                controls.superGrid.AutoSelectRowIfOnlyVisible(controls.superGrid.PrimaryGrid);
            });
            RunPostLoadingActions();
        }

        public override void Initialize(DataFeed.SymbolSelection s)
        {
            // The whole body is deferred, so the controls are filled only after loading has
            // finished. A null selection queues a closure that does nothing.
            postLoadingActions.Add(new Action(() =>
            {
                if (s == null)
                    return;

                controls.symbolSelection = s;
                symbolTextBox.Text = s.Symbol;
                controls.firstDoubleInput.Value = s.PointValue;
                controls.secondDoubleInput.Value = s.LotSize;
                PropertyGridControl.SetComboItems(controls.secondComboBox, s.TickID, 97, 33);
                PropertyGridControl.SetComboItems(brokerCostsComboBox, s.BrokerCostsID, 576, 512);
                OrderParametersControl.SetDoubleInputFormat(controls.firstDoubleInput, 161, '\u009F');
                OrderParametersControl.SetDoubleInputFormat(controls.secondDoubleInput, 174, '\u0090');

                // If the ID equals this decoded value, the row lookup and account selection are
                // skipped. The text, numeric inputs and combos set above still keep their values.
                if (s.ID == LannoVia.Resources.ErrCodes.DecodeString(268000621, 14, 8, 7))
                    return;

                controls.gridRow = FindGridRow(s);
                // IndexOf returns -1 when the account is not among the items, and then the current
                // combo selection is left as it was.
                int index = controls.firstComboBox.Items.IndexOf(s.BrokerOrderParameters.Account);
                if (index >= 0)
                    controls.firstComboBox.SelectedIndex = index;
            }));

            RunPostLoadingActions();
        }

        /// <summary>
        /// When called off the UI thread, the call is marshalled through ReloadComboItems, which
        /// calls back into this method on the UI thread.
        /// </summary>
        private void LoadComboItems()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ReloadComboItems));
                return;
            }

            // If either cached list is null or empty, both combos keep their current items,
            // because they are only refilled together.
            if (SymbolCache.StockComboItems == null || SymbolCache.FuturesComboItems == null)
                return;
            if (SymbolCache.StockComboItems.Count <= 0 || SymbolCache.FuturesComboItems.Count <= 0)
                return;

            try
            {
                controls.secondComboBox.BeginUpdate();
                controls.secondComboBox.Items.Clear();
                foreach (var tc in SymbolCache.StockComboItems)
                    controls.secondComboBox.Items.Add(tc as beeUI.ComboItem);
                controls.secondComboBox.EndUpdate();

                brokerCostsComboBox.BeginUpdate();
                brokerCostsComboBox.Items.Clear();
                foreach (var tc in SymbolCache.FuturesComboItems)
                    brokerCostsComboBox.Items.Add(tc as beeUI.ComboItem);
                brokerCostsComboBox.EndUpdate();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFBarChart.Error(ex as Exception);
            }
        }

        /// <summary>
        /// The scan looks only at top-level rows, not rows inside group containers, and returns the
        /// first row whose security ID matches. Security IDs below 1 are treated as no selection.
        /// </summary>
        private GridRow FindGridRow(DataFeed.SymbolSelection ss)
        {
            if (ss == null || ss.SecurityID < 1)
                return null;

            foreach (var element in controls.superGrid.PrimaryGrid.Rows)
            {
                var row = element as GridRowExt;
                if (row != null && LannoVia.Properties.Resources.GetSecurityId(row, 'ζ', 'Ί') == ss.SecurityID)
                    return row;
            }
            return null;
        }

        protected void SetRowsVisible(GridItemsCollection c, bool showOptions)
        {
            // Group containers are handled recursively, so nested rows are filtered too.
            foreach (var item in c)
            {
                var ic = item as GridContainer;
                if (ic != null)
                    SetRowsVisible(ic.Rows, showOptions);
                var pm = item as GridRowExt;
                if (pm == null) continue;
                // Filtering ANDs the option check with the current visibility, so a row that is
                // already hidden stays hidden. Clearing the filter shows every row.
                if (showOptions)
                    pm.Visible = pm.Visible & OrderParametersControl.HasGridRowOptions(pm, 194, 149);
                else
                    pm.Visible = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The repaint runs synchronously. FinishLoading is only posted to the message queue, so
        /// the window is drawn before the slow grid fill starts.
        /// </summary>
        private void BeginShowSecurities()
        {
            Invoke(new MethodInvoker(RefreshAndUpdate));
            BeginInvoke(new MethodInvoker(FinishLoading));
        }

        private void RefreshAndUpdate()
        {
            Refresh();
            Update();
        }

        /// <summary>
        /// The Stopwatch times the combo fill, the grid fill, the row-header setup and the queued
        /// closures, and logs the total in milliseconds at debug level.
        /// </summary>
        private void FinishLoading()
        {
            var sw = new Stopwatch();
            sw.Start();
            LoadComboItems();
            PropertyGridControl.ReadPreloadedSecurities(controls.superGrid.PrimaryGrid, OrderEntryPanel.DecodeString('è', 8, 1955416441), 616, 'ɒ');
            LannoVia.Resources.ErrCodes.SetRowHeadersVisible(controls.superGrid.PrimaryGrid, controls.checkBox.Checked, 'ͬ', 790);
            // The loading flag is cleared only after the grid holds its rows, and the queued
            // closures run after that, so they act on filled rows.
            this.loading.Value = false;
            RunPostLoadingActions();
            sw.Stop();
            zalneBex.Logger.DFIWBank.DebugFormat("show: {0}", sw.ElapsedMilliseconds.ToString());
        }

        private void ReloadComboItems()
        {
            LoadComboItems();
        }

        private void RefreshWindow()
        {
            Refresh();
        }

        /// <summary>
        /// This is called off the UI thread, so grid work is sent through Invoke while
        /// LoadComboItems marshals itself.
        /// </summary>
        private void ReloadSecurities()
        {
            try
            {
                SymbolCache.Reload(false);
                LoadComboItems();
                Invoke(new MethodInvoker(ReadSecurities));
                // The option filter is applied again to the reloaded rows, on the UI thread.
                Invoke(new MethodInvoker(() => SetRowsVisible(controls.superGrid.PrimaryGrid.Rows, showOnlyOptions)));
            }
            catch (Exception exc)
            {
                zalneBex.Logger.DFIWBank.Error(exc);
            }

            // These steps run even after a failed reload. The flag is cleared, the pending
            // closures run and the OK button is enabled again, so the window never stays locked.
            loading.Value = false;
            RunPostLoadingActions();
            Invoke(new MethodInvoker(EnableSelection));
        }

        private void ReadSecurities()
        {
            UnderlyingGrid.ReadSecuritiesFromPreloadedSecurities(controls.superGrid.PrimaryGrid, OrderEntryPanel.DecodeString('ô', 6, 1955416439));
        }

        /// <summary>
        /// Invalidate followed by Update forces an immediate repaint with the restored cursor and
        /// the enabled button.
        /// </summary>
        private void EnableSelection()
        {
            okButton.Enabled = true;
            Cursor = Cursors.Default;
            Invalidate();
            Update();
        }

        private void FocusSelectedRow()
        {
            // The text box gets focus even when there is no remembered row. With a row, the row is
            // selected, made the active row, given an active cell in the Symbol column and
            // scrolled into view.
            controls.textBox.Focus();
            if (controls.gridRow == null)
                return;

            controls.gridRow.IsSelected = true;
            OrderParametersControl.SetActiveGridCell(controls.superGrid.PrimaryGrid, ColorHelper.ႳႨ<beeSuperGrid, GridRow, object>(controls.superGrid, controls.gridRow, UnderlyingGrid.SecuritiesColumns.Symbol, 927, 918), 145, 'Û');
            controls.superGrid.PrimaryGrid.SetActiveRow(controls.gridRow);
            controls.gridRow.EnsureVisible();
        }
    }
}
