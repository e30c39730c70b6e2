/*
 * Backs a symbol selection window: it fills the symbol and session combo boxes from a shared
 * cache, loads securities into a grid, and finds rows or shows and hides them. Changes to the
 * selection, multi-select mode, tab visibility and category filters are wrapped in small state
 * objects. Their apply methods are added to postLoadingActions and then drained by
 * RunPostLoadingActions. RefreshGrid updates the layout synchronously and then queues
 * LoadWithTiming. LoadWithTiming clears the loading flag and drains the queue, so deferred changes
 * run against a loaded grid.
 */
namespace SymbolGrid
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Forms;
    using zalneBex;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.SuperGrid;
    using SymbolManagerConnector;

    internal sealed partial class SymbolSelectionForm : DataFeed.SymbolSelectionWindow
    {
        private global::DevComponents.DotNetBar.SuperGrid.GridRow groupRow;
        private global::DataFeed.SymbolSelection selection;
        private global::System.ComponentModel.IContainer components;
        private global::DevComponents.DotNetBar.SuperTabItem resultsTab;
        private global::DevComponents.DotNetBar.Controls.ComboBoxEx filterComboBox;
        private global::DevComponents.DotNetBar.Controls.TextBoxX filterBox;
        private global::DevComponents.DotNetBar.ButtonX closeButton;
        private global::beeUI.beeDoubleInput minValueInput;
        private global::beeUI.beeDoubleInput maxValueInput;
        private global::DevComponents.DotNetBar.Controls.TextBoxX nameTextBox;
        private global::beeUI.beeSuperGrid grid;
        /// <summary>
        /// Holds the symbol combo, session combo and active check box that the refresh and load
        /// steps below read and fill.
        /// </summary>
        private OrderEntryPanel.ControlSet controls;
        private static readonly object charTable;
        private static readonly global::System.Array charLookup;
        private static readonly object changedEventKey;

        /// <summary>
        /// Either hops to the UI thread or repopulates both combos from SymbolCache. Any exception
        /// is logged and swallowed, so a failure part way through can leave a combo only partly
        /// filled.
        /// </summary>
        private void RefreshComboItems()
        {
            if (InvokeRequired)
            {
                // Invoke blocks while the UI thread re-enters this method through
                // OnRefreshComboItems; the return keeps the calling thread from touching the
                // controls itself.
                this.Invoke(new MethodInvoker(OnRefreshComboItems));
                return;
            }

            // Both cache lists must be non-null and non-empty. If CurrencyItems has zero entries,
            // for example, neither combo is cleared and the old items stay.
            if (SymbolCache.ComboItems != null && SymbolCache.CurrencyItems != null
                && SymbolCache.ComboItems.Count > 0 && SymbolCache.CurrencyItems.Count > 0)
            {
                try
                {
                    LineSplitter.RefreshComboBox<ComboBox>(controls.SymbolCombo, 744, 754);
                    // Items are cleared and re-added in cache order, so duplicates in the cache
                    // appear twice in the list.
                    controls.SymbolCombo.Items.Clear();

                    foreach (var item in SymbolCache.ComboItems)
                    {
                        controls.SymbolCombo.Items.Add(item);
                    }

                    LineSplitter.RefreshComboBox<ComboBox>(controls.SymbolCombo, 851, 840);
                    LineSplitter.RefreshComboBox<ComboBox>(controls.SessionCombo, 404, 398);
                    controls.SessionCombo.Items.Clear();

                    foreach (var item in SymbolCache.CurrencyItems)
                    {
                        controls.SessionCombo.Items.Add(item);
                    }

                    controls.SessionCombo.EndUpdate();
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFBarChart.Error(ex);
                }
            }
        }

        /// <summary>
        /// The selection is applied through the post-loading queue rather than directly, the same
        /// path LoadWithTiming drains once the grid is filled.
        /// </summary>
        public override void Initialize(DataFeed.SymbolSelection symfid)
        {
            InitializeState state = new InitializeState { Selection = symfid, Owner = this };
            postLoadingActions.Add(state.ApplySelection);
            RunPostLoadingActions();
        }

        /// <summary>
        /// A null selection, or a SecurityID of zero or below, counts as no selection and yields
        /// null. Otherwise the first matching row in the primary panel wins, and null is returned
        /// when none matches.
        /// </summary>
        private GridRow FindRowForSelection(DataFeed.SymbolSelection symbolSelection)
        {
            if (symbolSelection == null || symbolSelection.SecurityID <= 0)
            {
                return null;
            }

            foreach (var element in OrderRecord.GetGridRows<GridContainer>(GetPrimaryGridPanel<SuperGridControl>(grid, '\u02C2', 700), '\u03C7', '\u0393').Cast<GridElement>())
            {
                GridRowExt sgr = element as GridRowExt;

                // Elements that are not GridRowExt carry no security ID to compare, so they are
                // skipped.
                if (sgr == null)
                {
                    continue;
                }

                if (ArrayOps.GetSecurityID<GridRowExt>(sgr, 379, 267) == symbolSelection.SecurityID)
                {
                    return sgr;
                }
            }

            return null;
        }

        /// <summary>
        /// Walks a row collection recursively, so rows nested inside containers are reached as
        /// well. An element that is both a container and a row gets both treatments.
        /// </summary>
        protected void ApplyRowVisibility(GridItemsCollection items, bool keepFiltered)
        {
            foreach (var element in items.Cast<GridElement>())
            {
                GridContainer sgc = element as GridContainer;
                if (sgc is GridContainer)
                {
                    ApplyRowVisibility(OrderRecord.GetGridRows<GridContainer>(sgc, '\u0300', '\u0314'), keepFiltered);
                }

                GridRowExt sgr = element as GridRowExt;
                if (sgr is GridRowExt)
                {
                    // Without keepFiltered every row is made visible. With it, a row stays visible
                    // only when both checks are true, and the non-short-circuit & evaluates both.
                    if (!keepFiltered)
                    {
                        SetGridElementVisible<GridElement>(sgr, true, '\u02D0', 720);
                    }
                    else
                    {
                        sgr.Visible = BrokerOrderSelectionWindow.GetVisible<GridElement>(sgr, 970, 921) & ComboBoxExtensions.ႥႣ<GridRowExt>(sgr, '\u03C0', 1010);
                    }
                }
            }
        }

        /// <summary>
        /// Invoke waits until the layout has been refreshed and painted. BeginInvoke then queues
        /// the slower load, so the repaint happens before loading blocks the UI thread.
        /// </summary>
        private void RefreshGrid()
        {
            this.Invoke(new MethodInvoker(UpdateLayout));
            BeginInvoke(new MethodInvoker(LoadWithTiming));
        }

        private void UpdateLayout()
        {
            RefreshControl<Control>(this, '\u0115', 295);
            // Update forces any invalidated areas to paint now instead of waiting for a later
            // paint message.
            this.Update();
        }

        /// <summary>
        /// Times one full load: combos, securities, editability, then the queued actions. The
        /// elapsed milliseconds go to the debug log.
        /// </summary>
        private void LoadWithTiming()
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            RefreshComboItems();

            TryLoadSecurities<GridPanel, string>(GetPrimaryGridPanel<SuperGridControl>(grid, '\u0013', 109), StringTable.DecodeString(null, typeof(ShowOnlyPredefinedState), 466516818, 2), '\u01B3', 454);
            // Grid editability follows the current state of the active check box.
            OrderEntryPanel.SetGridEditable<GridPanel>(GetPrimaryGridPanel<SuperGridControl>(grid, '\u019E', 480), StringTable.GetCheckedValue<CheckBoxX>(controls.ActiveCheckBox, 722, 668), 654, 674);

            // Loading is cleared before the queue is drained, so queued selection and filter
            // actions act on the freshly loaded rows.
            loading.Value = false;
            RunPostLoadingActions();

            stopwatch.Stop();
            Logger.DFObbeno.DebugFormat("", stopwatch.ElapsedMilliseconds.ToString());
        }

        /// <summary>
        /// Gives RefreshComboItems a MethodInvoker-compatible target for the cross-thread call.
        /// </summary>
        private void OnRefreshComboItems()
        {
            RefreshComboItems();
        }

        private void ReportErrors()
        {
            Obbeno.Resources.Errors.ႣႥ<Control>(this, 619, 542);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dropping queued actions keeps deferred work from running against a disposed
                // form. Nulling components prevents a second dispose of the container.
                postLoadingActions.Clear();

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }

        protected override void SetSupportMultiple(bool value)
        {
            MultiSelectBinder binder = new MultiSelectBinder { Owner = this, IsMultiSelect = value };
            // An unchanged value returns without queuing anything, so repeated calls do not stack
            // duplicate actions. Unlike the predefined and category setters, this one does not
            // call the base setter.
            if (binder.IsMultiSelect != supportMultiple)
            {
                postLoadingActions.Add(binder.ApplyMultiSelect);
                RunPostLoadingActions();
            }
        }

        protected override void SetShowOnlyOptions(bool value)
        {
            OptionTabBinder binder = new OptionTabBinder { Owner = this, OnlyOptions = value };
            if (binder.OnlyOptions != showOnlyOptions)
            {
                postLoadingActions.Add(binder.ApplyOptionTabs);
                RunPostLoadingActions();
            }
        }

        protected override void SetShowOnlyCustom(bool value)
        {
            CustomTabBinder binder = new CustomTabBinder { Owner = this, OnlyCustom = value };
            if (binder.OnlyCustom != showOnlyCustom)
            {
                postLoadingActions.Add(binder.ApplyCustomTabs);
                RunPostLoadingActions();
            }
        }

        protected override void SetShowOnlyPredefined(bool value)
        {
            ShowOnlyPredefinedState state = new ShowOnlyPredefinedState { ShowTabs = value, Owner = this };
            if (state.ShowTabs != showOnlyPredefined)
            {
                // The base setter stores the new value first, so a repeat call with the same value
                // is then skipped by the check above.
                base.SetShowOnlyPredefined(state.ShowTabs);
                postLoadingActions.Add(state.ApplyTabVisibility);
                RunPostLoadingActions();
            }
        }

        protected override void SetFilterCategory(int value)
        {
            FilterCategoryState state = new FilterCategoryState { Owner = this, RowIndex = value };
            if (state.RowIndex != filterCategory)
            {
                base.SetFilterCategory(state.RowIndex);
                postLoadingActions.Add(state.SetupGrid);
                RunPostLoadingActions();
            }
        }

        /// <summary>
        /// Compares the new category list with the stored one before storing it and queuing
        /// FilterGroups.
        /// </summary>
        protected override void SetFilterCategories(IList<int> categories)
        {
            CategoryFilterState state = new CategoryFilterState { Owner = this, AllowedIds = categories };

            // A null request while nothing is stored, or only an empty list, means no change. A
            // null request while, for example, category 3 is stored falls through and clears the
            // filter.
            if (state.AllowedIds == null && (filterCategories == null || filterCategories.Count < 1))
            {
                return;
            }

            if (state.AllowedIds != null && filterCategories != null)
            {
                // When every new id passes ContainsCategory and every stored id passes
                // ContainsAllowedId, the lists are treated as equal and nothing is queued. A null
                // on either side skips this test and always applies.
                if (state.AllowedIds.All(state.ContainsCategory) && filterCategories.All(state.ContainsAllowedId))
                {
                    return;
                }
            }

            base.SetFilterCategories(state.AllowedIds);
            postLoadingActions.Add(state.FilterGroups);
            RunPostLoadingActions();
        }
    }
}
