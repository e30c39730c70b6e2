/*
 * A symbol selection window built on DataFeed.SymbolSelectionWindow that fills broker, market,
 * sector and symbol lists from SymbolCache and loads securities into a grid. Each setter override
 * checks for a change, adds a lambda to postLoadingActions that touches the grid or tabs through
 * controls, then calls RunPostLoadingActions. ScheduleReload repaints synchronously and then
 * queues LoadSymbolsTimed. LoadSymbolsTimed and ApplyFilterSettings both fill the lists, read
 * securities into the grid and set loading.Value to false before calling RunPostLoadingActions
 * again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using SymbolManagerConnector;

using DataFeed;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

using zalneBex;
using beeUI;

namespace SymbolSelection
{
    internal sealed partial class AssemblyResolver : DataFeed.SymbolSelectionWindow
    {
        private GridRow containerRow;
        private SuperTabControl tabControl;
        private ComboBoxEx sideComboBox;
        private beeDoubleInput numericInput;
        private ComboBoxEx filterComboBox;
        private static bool isInitialized;
        /// <summary>
        /// Holds the grid, tabs, combo boxes and buttons that every queued action and list-filling
        /// method uses.
        /// </summary>
        private SymbolSettingsControl.TabControls controls;

        /// <summary>
        /// Queues selecting the broker combo entry whose value matches the selection's
        /// SMManagerGUID rather than selecting it straight away.
        /// </summary>
        public override void Initialize(DataFeed.SymbolSelection s)
        {
            postLoadingActions.Add(() =>
            {
                SelectComboItemByValue(s.SMManagerGUID);
            });
            RunPostLoadingActions();
        }

        protected override void SetSupportMultiple(bool b)
        {
            if (b != supportMultiple)
            {
                postLoadingActions.Add(() =>
                {
                    // True subscribes OnSupportMultiple to the grid's RowSelected event and false
                    // unsubscribes it.
                    if (b) 
                        controls.Grid.PrimaryGrid.RowSelected += this.OnSupportMultiple;
                    else
                        controls.Grid.PrimaryGrid.RowSelected -= this.OnSupportMultiple;
                });

                RunPostLoadingActions();
            }
        }

        protected override void SetShowOnlyCustom(bool b)
        {
            if (b != showOnlyCustom)
            {
                postLoadingActions.Add(() =>
                {
                    controls.Grid.ShowOnlyCustom = b;
                });

                RunPostLoadingActions();
            }
        }

        protected override void SetShowOnlyPredefined(bool b)
        {
            if (b != showOnlyPredefined)
            {
                base.SetShowOnlyPredefined(b);

                // Removing or restoring the feed tab is queued, so it runs through the same
                // post-loading path as the other grid and tab changes.
                postLoadingActions.Add(() =>
                {
                    // The symbol tab is selected before the feed tab is removed, so the tab being
                    // removed is not the current one; the restore branch checks Contains so the
                    // feed tab is never added twice.
                    if (b)
                    {
                        tabControl.SelectedTab = controls.SymbolTab;
                        tabControl.Tabs.Remove(controls.FeedTab);
                    }
                    else if (!tabControl.Tabs.Contains(controls.FeedTab))
                        tabControl.Tabs.Add(controls.FeedTab);
                });

                RunPostLoadingActions();
            }
        }

        protected override void SetFilterCategory(int b)
        {
            if (b != filterCategory)
            {
                base.SetFilterCategory(b);

                postLoadingActions.Add(() =>
                {
                    controls.Grid.PrimaryGrid.FilterBy(b);
                });

                RunPostLoadingActions();
            }
        }

        protected override void SetFilterCategories(IList<int> filters)
        {
            // Returns early when nothing would change: a null list when no categories are set or
            // the set is empty, or a list holding the same values as the current one in any order.
            // For example, current {3, 5} and new {5, 3} return early, but null over current {2}
            // goes on to pass null on.
            if (filters == null)
            {
                if (filterCategories == null || filterCategories.Count < 1)
                    return;
            }
            else if (filterCategories != null
                && filters.All(f => filterCategories.Contains(f))
                && filterCategories.All(f => filters.Contains(f)))
                return;

            base.SetFilterCategories(filters);

            postLoadingActions.Add(() =>
            {
                controls.Grid.PrimaryGrid.FilterBy(filters);
            });

            RunPostLoadingActions();
        }

        private void PopulateSymbolLists()
        {
            // When called from another thread, the method runs itself again on the UI thread
            // through Invoke and returns, so the combo boxes are only touched on their own thread.
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    PopulateSymbolLists();
                }));

                return;
            }

            try
            {
                // Each combo box is cleared and refilled only when its cache list is non-null and
                // has at least one item, so an empty cache leaves the previous items in place.
                // BeginUpdate and EndUpdate hold back redrawing while items are added.
                if (SymbolCache.MarketItems != null)
                {
                    if (SymbolCache.MarketItems.Count > 0)
                    {
                        filterComboBox.BeginUpdate();
                        filterComboBox.Items.Clear();
                        foreach (var pr in SymbolCache.MarketItems)
                            filterComboBox.Items.Add(pr);
                        filterComboBox.EndUpdate();
                    }
                }

                if (SymbolCache.SectorItems != null)
                {
                    if (SymbolCache.SectorItems.Count > 0)
                    {
                        controls.FeedComboBox.BeginUpdate();
                        controls.FeedComboBox.Items.Clear();
                        foreach (var pr in SymbolCache.SectorItems)
                            controls.FeedComboBox.Items.Add(pr);
                        controls.FeedComboBox.EndUpdate();
                    }
                }

                if (SymbolCache.AllItems != null)
                {
                    if (SymbolCache.AllItems.Count > 0)
                    {
                        sideComboBox.BeginUpdate();
                        sideComboBox.Items.Clear();
                        foreach (var pr in SymbolCache.AllItems)
                            sideComboBox.Items.Add(pr);
                        sideComboBox.EndUpdate();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFBarChart.Error(ex);
            }
        }

        GridRow FindGridRowForSecurity(DataFeed.SymbolSelection s)
        {
            // Returns null for a null selection, a SecurityID of zero or below, or no match; rows
            // that are not GridRowExt are skipped, and the first row with a matching ID is
            // returned.
            if (s == null) return null;

            if (s.SecurityID < 1) return null;

            foreach (GridElement ge in 
                controls.Grid.PrimaryGrid.Rows)
            {
                var r = ge as GridRowExt;
                if (r == null) continue;

                if (r.ID == s.SecurityID)
                    return r as GridRow;
            }

            return null;
        }

        protected void SelectComboItemByValue(string value)
        {
            // A null or empty value selects the first entry. Otherwise values are compared as text
            // ignoring case, and if none matches the current selection stays as it was.
            if (string.IsNullOrEmpty(value))
            {
                controls.BrokerComboBox.SelectedIndex = 0;
                return;
            }

            int count = controls.BrokerComboBox.Items.Count;

            ComboItem cmb_item;
            for (int i = 0; i < count; i++)
            {
                cmb_item = controls.BrokerComboBox.Items[i] as ComboItem;

                if (cmb_item == null) continue;

                string mgui = ConvertToText(cmb_item.Value);

                if (!mgui.EqualsIgnoreCase(value)) continue;

                controls.BrokerComboBox.SelectedIndex = i;
                return;
            }
        }

        #region Disposal actions

        protected override void Dispose(bool b)
        {
            // The components in controls are disposed only on the managed path, when b is true,
            // before the base class disposes.
            if (b)
            {
                if (controls.Components != null)
                    controls.Components.Dispose();
            }

            base.Dispose(b);
        }

        #endregion

        void ScheduleReload()
        {
            // Invalidate followed by Update forces an immediate repaint inside a synchronous
            // Invoke. LoadSymbolsTimed is then queued with BeginInvoke, so it runs on the UI
            // thread after this call returns.
            this.Invoke(new MethodInvoker(() =>
            {
                this.Invalidate();
                this.Update();
            }));

            base.BeginInvoke(new MethodInvoker(LoadSymbolsTimed));
        }

        void LoadSymbolsTimed()
        {
            // The stopwatch times filling the lists, reading the grid and applying grid options,
            // and the elapsed milliseconds are written to the debug log.
            var sw = new Stopwatch();
            sw.Start();

            PopulateSymbolLists();

            SymbolManagerConnector.UnderlyingGrid.ReadSecuritiesFromPreloadedSecurities(
                controls.Grid.PrimaryGrid,
                LoginSettingsPanel.DecodeString(604231487, 4, 13L, 9L));

            ApplyGridOptions(controls.Grid.PrimaryGrid, controls.EnabledCheckBox.Checked);

            // Loading is marked finished before RunPostLoadingActions is called again.
            loading.Value = false;

            RunPostLoadingActions();

            sw.Stop();

            Logger.DFBarChart.DebugFormat(
                LoginSettingsPanel.DecodeString(604231314, 6, 15L, 11L),
                sw.ElapsedMilliseconds.ToString());
        }

        private void RefreshDisplay()
        {
            PrepareHiddenControl(this);
        }

        void ApplyFilterSettings()
        {
            try
            {
                // The cache is reloaded before the lists are filled, so they show the fresh data;
                // the grid read is marshalled to the UI thread with Invoke.
                SymbolCache.Reload(true);

                PopulateSymbolLists();

                this.Invoke(new MethodInvoker(() =>
                {
                    SymbolManagerConnector.UnderlyingGrid.ReadSecuritiesFromPreloadedSecurities(
                        controls.Grid.PrimaryGrid,
                        LoginSettingsPanel.DecodeString(604231484, 7, 10L, 2L));
                }));

                SetShowOnlyCustom(showOnlyCustom);
                SetShowOnlyOptions(showOnlyOptions);
            }
            catch (Exception ex)
            {
                Logger.DFBarChart.Error(ex);
            }

            // Sits outside the try, so loading is cleared and queued actions run even when
            // reloading throws.
            loading.Value = false;

            RunPostLoadingActions();

            // The final Invoke re-enables the apply button, restores the default cursor and
            // repaints, whether or not the reload succeeded.
            this.Invoke(new MethodInvoker(() =>
            {
                controls.ApplyButton.Enabled = true;
                this.Cursor = Cursors.Default;
                base.Invalidate();
                base.Update();
            }));
        }
    }
}
