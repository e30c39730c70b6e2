/*
 * A form for picking a symbol from a grid of securities, with tabs for predefined and custom
 * entries, combo boxes filled from SymbolStore, and filters by category and by option rows.
 * Loading starts in BeginLoad, which repaints and then schedules LoadSecurities; LoadSecurities
 * fills the combo boxes, builds the grid rows, clears the loading flag and runs the queued
 * actions. Every setter and Initialize wraps its UI change in a delegate added to
 * postLoadingActions and then calls RunPostLoadingActions, so a change made before the grid exists
 * is held in the queue. ReloadSecurities rebuilds the rows from a fresh store and reapplies the
 * option filter; FocusSelectedRow brings the row found by Initialize into view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SymbolManagerConnector;

namespace SymbolGrid
{
    internal sealed class SymbolSelectionForm : SymbolSelectionWindow
    {
        /// <summary>
        /// Set only inside the action queued by Initialize, so it stays null until that action has
        /// run with a non-null symbol.
        /// </summary>
        private SymbolSelection currentSymbol;
        private IContainer components;
        private SuperTabControl tabControl;
        private SuperTabItem predefinedTab;
        private SuperTabItem customTab;
        private ButtonX selectButton;
        private ComboBoxEx orderTypeComboBox;
        private ComboBoxEx tickComboBox;
        private CheckBoxX showTreeCheckBox;
        /// <summary>
        /// Holds the grid and the input and combo controls that the queued actions read and write.
        /// </summary>
        private ControlHelpers.ControlCache controls;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the queue first means actions that capture controls cannot run after
                // the form's components are disposed.
                postLoadingActions.Clear();

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        void FillComboBoxes()
        {
            // Combo items may only be changed on the UI thread, so a call from another thread
            // re-enters itself through Invoke and returns.
            if (InvokeRequired)
            {
                Invoke((System.Windows.Forms.MethodInvoker)FillComboBoxes);
                return;
            }

            // Both lists must be non-null and non-empty; if either is missing, neither combo box
            // is touched, so the old items stay.
            if (SymbolStore.ComboItems == null || SymbolStore.LoadedComboItems == null ||
                SymbolStore.ComboItems.Count <= 0 || SymbolStore.LoadedComboItems.Count <= 0)
                return;

            try
            {
                // BeginUpdate and EndUpdate bracket each refill so the box redraws once rather
                // than once per added item.
                tickComboBox.BeginUpdate();
                tickComboBox.Items.Clear();

                foreach (beeUI.ComboItem item in SymbolStore.ComboItems)
                    tickComboBox.Items.Add(item);
                tickComboBox.EndUpdate();

                controls.SideBox.BeginUpdate();
                controls.SideBox.Items.Clear();

                foreach (beeUI.ComboItem item in SymbolStore.LoadedComboItems)
                    controls.SideBox.Items.Add(item);
                controls.SideBox.EndUpdate();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFBarChart.Error(ex);
            }
        }

        public override void Initialize(SymbolSelection symbol)
        {
            // Values are copied into the controls only when the queued action runs, so a symbol
            // passed in during loading shows up once loading ends.
            postLoadingActions.Add(delegate
            {
                if (symbol == null)
                    return;

                currentSymbol = symbol;
                controls.NoteBox.Text = symbol.Symbol;
                orderTypeComboBox.SelectedValue = symbol.OrderType;
                controls.PriceInput.Value = symbol.PointValue;
                controls.QuantityInput.Value = symbol.LotSize;
                tickComboBox.Text = symbol.TickID;
                controls.SideBox.Text = symbol.BrokerCostsID;
                // The numeric inputs are told to redraw after their values are set directly.
                controls.PriceInput.UpdateDisplay();
                controls.QuantityInput.UpdateDisplay();

                // An empty ID, or an ID equal to the marker string, stops the work here, so no
                // grid row is looked up and the category and unit boxes keep their selection.
                if (string.IsNullOrEmpty(symbol.ID) ||
                    string.Equals(symbol.ID, Bootstrap.Ⴐ(448981392, typeof(StringSearch.c), 3)))
                    return;

                controls.Row = FindRow(symbol);

                // IndexOf returns -1 when the deposit is not among the items, and the selection is
                // left unchanged in that case; the unit box below follows the same rule.
                int index = controls.CategoryBox.Items.IndexOf(symbol.BrokerOrderParameters.Deposit);
                if (index >= 0)
                    controls.CategoryBox.SelectedIndex = index;

                index = controls.UnitBox.Items.IndexOf(symbol.BrokerOrderParameters.Account);
                if (index >= 0)
                    controls.UnitBox.SelectedIndex = index;
            });
            RunPostLoadingActions();
        }

        /// <summary>
        /// Matches by SecurityID over the top-level rows of the primary grid only, without
        /// descending into nested containers; a null symbol or an ID below 1 gives null at once.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.GridRow FindRow(SymbolSelection symbol)
        {
            if (symbol == null || symbol.SecurityID < 1)
                return null;

            foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in controls.Grid.PrimaryGrid.Rows)
            {
                var row = element as SymbolManagerConnector.GridRowExt;
                if (row != null && row.SecurityID == symbol.SecurityID)
                    return row;
            }

            return null;
        }

        /// <summary>
        /// Walks the rows recursively: a container's child rows are handled before the element
        /// itself is checked as a GridRowExt.
        /// </summary>
        protected void ApplyRowVisibility(
                DevComponents.DotNetBar.SuperGrid.GridItemsCollection rows, bool onlyOptions)
        {
            foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in rows)
            {
                var container = element as DevComponents.DotNetBar.SuperGrid.GridContainer;
                if (container != null)
                    ApplyRowVisibility(container.Rows, onlyOptions);

                var row = element as SymbolManagerConnector.GridRowExt;
                if (row == null)
                    continue;

                if (!onlyOptions)
                {
                    // With the filter off, every row is made visible again, including rows hidden
                    // for other reasons.
                    row.Visible = true;
                    continue;
                }

                // With the filter on, a row stays visible only if it was already visible and is an
                // option, so the filter never reveals a hidden row.
                row.Visible = row.Visible & row.IsOption;
            }
        }

        protected override void SetSupportMultiple(bool value)
        {
            if (value != supportMultiple)
            {
                postLoadingActions.Add(delegate
                {
                    // The field changes only when this action runs, so until then a later call is
                    // compared against the old value.
                    supportMultiple = value;
                    controls.Grid.PrimaryGrid.MultiSelect = value;
                });
                RunPostLoadingActions();
            }
        }

        protected override void SetShowOnlyCustom(bool value)
        {
            if (value != showOnlyCustom)
            {
                postLoadingActions.Add(delegate
                {
                    showOnlyCustom = value;
                    if (value)
                    {
                        if (!tabControl.Tabs.Contains(customTab))
                            tabControl.Tabs.Add(customTab);

                        // The custom tab is selected before the predefined tab is removed, so the
                        // selected tab is never the one being taken away.
                        tabControl.SelectedTab = customTab;

                        if (tabControl.Tabs.Contains(predefinedTab))
                            tabControl.Tabs.Remove(predefinedTab);
                    }
                    else if (!tabControl.Tabs.Contains(predefinedTab))
                    {
                        // Turning the setting off puts the predefined tab back in front and leaves
                        // the custom tab in place.
                        tabControl.Tabs.Insert(0, predefinedTab);
                    }
                });
                RunPostLoadingActions();
            }
        }

        protected override void SetShowOnlyOptions(bool value)
        {
            if (value != showOnlyOptions)
            {
                postLoadingActions.Add(delegate
                {
                    showOnlyOptions = value;
                    // Row visibility is updated on every change, and the tabs then narrow to the
                    // predefined tab when the filter is on.
                    ApplyRowVisibility(controls.Grid.PrimaryGrid.Rows, value);
                    if (value)
                    {
                        if (!tabControl.Tabs.Contains(predefinedTab))
                            tabControl.Tabs.Insert(0, predefinedTab);

                        tabControl.SelectedTab = predefinedTab;

                        if (tabControl.Tabs.Contains(customTab))
                            tabControl.Tabs.Remove(customTab);
                    }
                    else
                    {
                        if (!tabControl.Tabs.Contains(customTab))
                            tabControl.Tabs.Add(customTab);
                    }
                });
                RunPostLoadingActions();
            }
        }

        protected override void SetShowOnlyPredefined(bool value)
        {
            if (value != showOnlyPredefined)
            {
                // The base setter runs at once, while the tab changes wait in the queue.
                base.SetShowOnlyPredefined(value);
                postLoadingActions.Add(delegate
                {
                    if (value)
                    {
                        tabControl.SelectedTab = predefinedTab;
                        tabControl.Tabs.Remove(customTab);
                    }
                    else if (!tabControl.Tabs.Contains(customTab))
                    {
                        // Index 1 puts the custom tab back after the predefined tab.
                        tabControl.Tabs.Insert(1, customTab);
                    }
                });
                RunPostLoadingActions();
            }
        }

        protected override void SetFilterCategories(IList<int> categories)
        {
            // Null new categories count the same as an empty or null current list, so such a call
            // does nothing.
            if (categories == null && (filterCategories == null || filterCategories.Count < 1))
                return;

            // The two lists are compared as sets, ignoring order and repeats; for example {1, 2}
            // and {2, 1, 1} count as equal and the call returns.
            if (categories != null && filterCategories != null &&
                categories.All(category => filterCategories.Contains(category)) &&
                filterCategories.All(category => categories.Contains(category)))
                return;

            base.SetFilterCategories(categories);

            postLoadingActions.Add(delegate
            {
                // Turns a grid cell value into an int category: a string must parse, a long is
                // narrowed, and any other value must unbox as int; for example "12" gives 12, 5L
                // gives 5, and a boxed double throws, is caught and gives false.
                Func<object, bool> matchesCategory = value =>
                {
                    // When the new list is null, no row value matches.
                    if (value == null || categories == null)
                        return false;

                    int category = int.MinValue;
                    var text = value as string;
                    if (text != null)
                    {
                        if (string.IsNullOrEmpty(text) || !int.TryParse(text, out category))
                            return false;
                    }
                    else if (value is long)
                    {
                        category = (int)(long)value;
                    }
                    else
                    {
                        try
                        {
                            category = (int)value;
                        }
                        catch
                        {
                            return false;
                        }
                    }

                    return categories.Contains(category);
                };

                // The grid search is run against the G1 column with this predicate, then the grid
                // may auto-select when one row is left.
                controls.Grid.SearchForGroup(controls.Grid.PrimaryGrid.Rows, matchesCategory,
                    UnderlyingGrid.SecuritiesColumns.G1, false);
                controls.Grid.AutoSelectRowIfOnlyVisible(controls.Grid.PrimaryGrid);
            });
            RunPostLoadingActions();
        }

        protected override void SetFilterCategory(int category)
        {
            // A repeat of the current category is ignored, so no search is queued.
            if (category == filterCategory)
                return;

            base.SetFilterCategory(category);

            postLoadingActions.Add(delegate
            {
                controls.Grid.SearchForGroup(controls.Grid.PrimaryGrid.Rows,
                    category,
                    UnderlyingGrid.SecuritiesColumns.G1,
                    false);
                controls.Grid.AutoSelectRowIfOnlyVisible(controls.Grid.PrimaryGrid);
            });
            RunPostLoadingActions();
        }

        private void BeginLoad()
        {
            // Invoke waits until the form has repainted, and only then is LoadSecurities posted to
            // run later on the UI thread.
            Invoke((System.Windows.Forms.MethodInvoker)delegate
            {
                Invalidate();
                Update();
            });
            BeginInvoke((System.Windows.Forms.MethodInvoker)LoadSecurities);
        }

        private void LoadSecurities()
        {
            // Times the whole load; the elapsed milliseconds go to the debug log at the end.
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            FillComboBoxes();
            UnderlyingGrid.ReadSecuritiesFromPreloadedSecurities(controls.Grid.PrimaryGrid,
                Obbeno.Resources.Obbeno.Ⴄ(2128347112, 8, '½', 5));
            controls.Grid.PrimaryGrid.ShowTreeButtons = showTreeCheckBox.Checked;
            // The loading flag is cleared before the queued actions run, right after the grid rows
            // exist.
            loading.Value = false;
            RunPostLoadingActions();
            stopwatch.Stop();

            zalneBex.Logger.DFObbeno.DebugFormat(CollectionChecks.ႠႥ(29, 7, 1019074950, 12),
                stopwatch.ElapsedMilliseconds.ToString());
        }

        void ReloadSecurities()
        {
            try
            {
                // Reloads the whole store before the combo boxes and grid are refilled from it;
                // Invoke is used for the grid work, so the method can be called from a thread
                // other than the UI thread.
                SymbolStore.ReloadAll(true);
                FillComboBoxes();
                Invoke((MethodInvoker)delegate
                {
                    UnderlyingGrid.ReadSecuritiesFromPreloadedSecurities(controls.Grid.PrimaryGrid,
                        Obbeno.Resources.Obbeno.Ⴄ(2128347104, 0, '5', 3));
                });
                // The option filter is applied again to the rebuilt rows, on the UI thread.
                Invoke((MethodInvoker)delegate
                {
                    ApplyRowVisibility(controls.Grid.PrimaryGrid.Rows, showOnlyOptions);
                    controls.Grid.PrimaryGrid.ShowTreeButtons = showTreeCheckBox.Checked;
                });
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFObbeno.Error(ex);
            }
            // Reached even when the reload threw and was logged, so the loading flag is always
            // cleared and the queue and finish steps still run.
            loading.Value = false;
            RunPostLoadingActions();
            Invoke((MethodInvoker)this.OnLoadingFinished);
        }

        /// <summary>
        /// Shows the select button again, restores the default cursor and forces a repaint.
        /// </summary>
        private void OnLoadingFinished()
        {
            this.selectButton.Visible = true;
            this.Cursor = Cursors.Default;

            this.Invalidate();
            this.Update();
        }

        private void FocusSelectedRow()
        {
            // The value box receives focus even when no row was found.
            controls.ValueBox.Focus();
            if (controls.Row == null)
                return;

            // The row is expanded, its ID cell made active, the row made active, and the grid
            // scrolled so it is on screen.
            controls.Row.Expanded = true;
            controls.Grid.PrimaryGrid.SetActiveCell(
                controls.Grid.GetCell(controls.Row, UnderlyingGrid.SecuritiesColumns.ID));
            controls.Grid.PrimaryGrid.SetActiveRow(controls.Row);
            controls.Row.EnsureVisible();
        }
    }
}
