using OblaRel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DataImport
{
    internal sealed partial class SettingsHelper : DataFeed.SymbolSelectionWindow
    {
        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.RowStyle GetRowStyle<T0>(T0 rowStyles, int index, short check, char salt) where T0 : System.Windows.Forms.TableLayoutRowStyleCollection
        {
            return rowStyles[index];
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetComboItemHeight<T0>(T0 comboBox, int height, int check, char salt) where T0 : System.Windows.Forms.ComboBox
        {
            comboBox.ItemHeight = height;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetImagePadding<T0, T1>(T0 style, T1 padding, short check, short salt) where T0 : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle where T1 : DevComponents.DotNetBar.SuperGrid.Style.Padding
        {
            style.ImagePadding = padding;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetVisualPadding<T0, T1>(T0 style, T1 padding, short check, char salt) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle where T1 : DevComponents.DotNetBar.SuperGrid.Style.Padding
        {
            style.Padding = padding;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLinePattern<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, short check, short selector) where T0 : DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle
        {
            // Only a key of 11 sets the tree line pattern and only 12 sets the vertical one; any
            // other result of selector XOR check leaves the style unchanged.
            switch ((selector ^ check) - 11)
            {
                case 0:
                    style.TreeLinePattern = pattern;
                    break;

                case 1:
                    style.VerticalLinePattern = pattern;
                    break;
            }
        }

        [System.Serializable]
        internal sealed class CellHandlers
        {
            /// <summary>
            /// Shared instance; both handler fields are static, so every user shares one pair of
            /// handlers.
            /// </summary>
            public static readonly SettingsHelper.CellHandlers Instance = new SettingsHelper.CellHandlers();
            public static System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridGetCellFormattedValueEventArgs> CellFormattedValueHandler;
            public static System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridGetCellStyleEventArgs> CellStyleHandler;

            public CellHandlers()
            {
            }
        }

        private sealed class FilterCategoryClosure
        {
            public SettingsHelper Owner;
            public int Index;
            public FilterCategoryClosure()
            {
            }

            internal void InitializeGrid()
            {
                // Filters rows on the column at index 12 for the group in Index, then selects the
                // row if it is the only one still visible.
                NameValuePair.SearchGroupIndex<beeUI.beeSuperGrid, object, DevComponents.DotNetBar.SuperGrid.GridItemsCollection>(Owner.grid, SymbolDetailsPanel.GetGridRows<DevComponents.DotNetBar.SuperGrid.GridContainer>(AccountTabsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(Owner.grid, 427, 'Ǜ'), 549, 616), Index, (object)(SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns)12, false, 620, 619);
                Owner.grid.AutoSelectRowIfOnlyVisible(Owner.grid.PrimaryGrid);
            }
        }

        private sealed class CategoryFilter
        {
            public SettingsHelper Owner;
            public System.Collections.Generic.IList<int> CategoryIds;
            public CategoryFilter()
            {
            }

            /// <summary>
            /// Checks the owner's current filter list, not the CategoryIds held by this instance.
            /// </summary>
            internal bool IsCategoryIncluded(int categoryId) => Owner.filterCategories.Contains(categoryId);

            internal bool IsCategoryIdIncluded(int categoryId)
            {
                return this.CategoryIds.Contains(categoryId);
            }
        }

        private sealed class InitializeClosure
        {
            public DataFeed.SymbolSelection Selection;
            public SettingsHelper Owner;
            public InitializeClosure()
            {
            }

            internal void BindSelection()
            {
                // A selection equal to null leaves the window and every editor untouched, so the
                // stored symbolSelection keeps its earlier value.
                if (SettingsHelper.AreSymbolSelectionsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(Selection, null, 406, 463))
                {
                    return;
                }
                // The selection is stored before the editors are filled, so anything reading
                // symbolSelection while they change sees the new one.
                Owner.symbolSelection = Selection;
                ControlFinder.Ⴗ<string, System.Windows.Forms.Control>(Owner.searchBox, Selection.Symbol, '͛', 812);
                OblaRel.Properties.Resources.ႳႼ<DevComponents.Editors.DoubleInput>(Owner.filterCombos.Ⴀ, Selection.PointValue, 477, 'ƻ');
                OblaRel.Properties.Resources.ႳႼ<DevComponents.Editors.DoubleInput>(Owner.filterCombos.Ⴜ, Selection.LotSize, 34, 'D');
                SymbolSelectionForm.SetComboItemValue<DevComponents.DotNetBar.Controls.ComboBoxEx>(Owner.filterCombos.ႤႷ, Selection.TickID, 816, 868);
                SymbolSelectionForm.SetComboItemValue<DevComponents.DotNetBar.Controls.ComboBoxEx>(Owner.filterCombos.ႤႤ, Selection.BrokerCostsID, 56, 108);
                // Display formats are applied after the values are set, so they act on the newly
                // loaded point value and lot size.
                NameValuePair.ApplyDisplayFormat<beeUI.beeDoubleInput>(Owner.filterCombos.Ⴀ, 409, 426);
                NameValuePair.ApplyDisplayFormat<beeUI.beeDoubleInput>(Owner.filterCombos.Ⴜ, 776, 827);
                // An ID with no text stops here, after the symbol, point value, lot size, tick and
                // broker cost editors are already filled, so only the row and broker parameters
                // are skipped.
                if (SettingsHelper.HasNoText<string>(Selection.ID, 'ƀ', 'ƭ'))
                {
                    return;
                }
                // A selection whose ID equals this decoded string keeps the editors filled but
                // builds no grid row and leaves the broker combos as they were.
                if (Selection.ID == OrderEntryPanel.DecodeString(679493989, 6, typeof(SettingsHelper.MultiSelectSetter)))
                {
                    return;
                }
                SettingsHelper owner = Owner;
                object row = Owner.CreateSymbolRow(Selection);
                owner.filterCombos.Ⴗ = row as DevComponents.DotNetBar.SuperGrid.GridRow;
                // Broker combos are filled only after the row is created, and only for selections
                // with a usable ID.
                Owner.PopulateBrokerCombos(Selection.BrokerOrderParameters);
            }
        }

        private sealed class MultiSelectSetter
        {
            public SettingsHelper Owner;
            public bool IsMultiSelect;
            public MultiSelectSetter()
            {
            }

            internal void ApplyMultiSelect()
            {
                Owner.supportMultiple = IsMultiSelect;
                // The flag and the grid panel's MultiSelect are set together so the stored state
                // always matches the grid.
                AccountTabsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(Owner.grid, 28, 'l').MultiSelect = IsMultiSelect;
            }
        }

        private sealed class ShowOnlyOptionsApplier
        {
            public SettingsHelper Owner;
            public bool ShowOnly;
            public ShowOnlyOptionsApplier()
            {
            }

            internal void ApplyShowOnlyOptions()
            {
                Owner.showOnlyOptions = this.ShowOnly;
                Owner.SetGridItemsVisible(SymbolDetailsPanel.GetGridRows<DevComponents.DotNetBar.SuperGrid.GridContainer>(AccountTabsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(Owner.grid, 247, '\u0087'), 1001, 932), this.ShowOnly);
                if (this.ShowOnly)
                {
                    // The symbol tab goes back at index 0 only when it is missing, so repeated
                    // calls never add it twice.
                    if (!ProgressForm.ContainsItem<DevComponents.DotNetBar.SubItemsCollection, DevComponents.DotNetBar.BaseItem>(LoginPanel.GetSuperTabItems<DevComponents.DotNetBar.SuperTabControl>(Owner.tabControl, 795, '̏'), Owner.symbolTab, 342, 350))
                    {
                        SymbolGridControl.InsertSubItem<DevComponents.DotNetBar.SubItemsCollection, DevComponents.DotNetBar.BaseItem>(LoginPanel.GetSuperTabItems<DevComponents.DotNetBar.SuperTabControl>(Owner.tabControl, 945, 'Υ'), 0, Owner.symbolTab, 810, 798);
                    }
                    // The symbol tab is selected before the other tab is removed, so the selection
                    // never falls on the tab being taken out.
                    AccountTabsControl.SelectSuperTab<DevComponents.DotNetBar.SuperTabControl, DevComponents.DotNetBar.SuperTabItem>(Owner.tabControl, Owner.symbolTab, 684, 755);
                    if (ProgressForm.ContainsItem<DevComponents.DotNetBar.SubItemsCollection, DevComponents.DotNetBar.BaseItem>(LoginPanel.GetSuperTabItems<DevComponents.DotNetBar.SuperTabControl>(Owner.tabControl, 524, 'Ș'), Owner.filterCombos.Ⴐ, 853, 861))
                    {
                        Owner.tabControl.Tabs.Remove(Owner.filterCombos.Ⴐ);
                    }
                    return;
                }
                // Turning the option-only mode off appends the tab at the end only when it is
                // absent; the symbol tab is left in place.
                if (!Owner.tabControl.Tabs.Contains(Owner.filterCombos.Ⴐ))
                {
                    Owner.tabControl.Tabs.Add(Owner.filterCombos.Ⴐ);
                }
            }
        }

        private sealed class ShowOnlyCustomApplier
        {
            public SettingsHelper Owner;
            public bool IsCustomOnly;
            public ShowOnlyCustomApplier()
            {
            }

            internal void ApplyShowOnlyCustom()
            {
                Owner.showOnlyCustom = IsCustomOnly;
                if (IsCustomOnly)
                {
                    if (!ProgressForm.ContainsItem<DevComponents.DotNetBar.SubItemsCollection, DevComponents.DotNetBar.BaseItem>(LoginPanel.GetSuperTabItems<DevComponents.DotNetBar.SuperTabControl>(Owner.tabControl, 403, 'Ƈ'), Owner.filterCombos.Ⴐ, 318, 310))
                    {
                        LoginPanel.AddSubItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(LoginPanel.GetSuperTabItems<DevComponents.DotNetBar.SuperTabControl>(Owner.tabControl, 527, 'ț'), Owner.filterCombos.Ⴐ, 440, 491);
                    }
                    // The custom tab is selected before the symbol tab is removed, so the control
                    // always keeps a tab selected.
                    AccountTabsControl.SelectSuperTab<DevComponents.DotNetBar.SuperTabControl, DevComponents.DotNetBar.SuperTabItem>(Owner.tabControl, Owner.filterCombos.Ⴐ, 178, 237);
                    if (ProgressForm.ContainsItem<DevComponents.DotNetBar.SubItemsCollection, DevComponents.DotNetBar.BaseItem>(LoginPanel.GetSuperTabItems<DevComponents.DotNetBar.SuperTabControl>(Owner.tabControl, 477, 'ǉ'), Owner.symbolTab, 500, 508))
                    {
                        LoginPanel.GetSuperTabItems<DevComponents.DotNetBar.SuperTabControl>(Owner.tabControl, 937, 'ν').Remove(Owner.symbolTab);
                    }
                    return;
                }
                // Leaving custom-only mode puts the symbol tab back first, at index 0, and only if
                // it is missing.
                if (!Owner.tabControl.Tabs.Contains(Owner.symbolTab))
                {
                    Owner.tabControl.Tabs.Insert(0, Owner.symbolTab);
                }
            }
        }

        private sealed class ShowOnlyPredefinedClosure
        {
            public bool IsVisible;
            public SettingsHelper Owner;
            public ShowOnlyPredefinedClosure()
            {
            }

            internal void UpdateTabVisibility()
            {
                if (IsVisible)
                {
                    // The symbol tab is selected before the other tab is removed, for the same
                    // reason as in the option and custom modes.
                    AccountTabsControl.SelectSuperTab<DevComponents.DotNetBar.SuperTabControl, DevComponents.DotNetBar.SuperTabItem>(Owner.tabControl, Owner.symbolTab, 883, 812);
                    StrategyOrderEditor.RemoveBaseItem<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(LoginPanel.GetSuperTabItems<DevComponents.DotNetBar.SuperTabControl>(Owner.tabControl, 715, '˟'), Owner.filterCombos.Ⴐ, 'ȯ', 620);
                    return;
                }
                // The tab goes back at index 1, after the symbol tab, and only when it is missing.
                if (!LoginPanel.GetSuperTabItems<DevComponents.DotNetBar.SuperTabControl>(Owner.tabControl, 504, 'Ǭ').Contains(Owner.filterCombos.Ⴐ))
                {
                    Owner.tabControl.Tabs.Insert(1, Owner.filterCombos.Ⴐ);
                }
            }
        }
    }

    internal sealed class DateHelpers
    {
        public static System.DateTime ParseDate()
        {
            System.DateTime now = MarketOrderForm.GetDateTimeNow(852, '͙');
            // Fallback value returned when no stored text exists; it is derived from the current
            // time.
            System.DateTime result = OblaRel.frmMIFID2.ႣႷ(ref now, 297, 'Ĕ');
            System.IComparable<string> text = ProgressForm.GetBirthday(760, '˱');
            if (SettingsHelper.HasNoText<string>(text as string, 'ϰ', 'ϝ'))
            {
                return result;
            }
            // The text must match the decoded format exactly, read with the invariant culture so
            // local settings do not change the result.
            if (System.DateTime.TryParseExact(text as string, OrderEntryPanel.DecodeString(679495974, 0, typeof(LoginPanel)), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result))
            {
                return result;
            }
            // Text that does not parse gives today's date at midnight, not the fallback computed
            // above.
            return System.DateTime.Now.Date;
        }

        public DateHelpers()
        {
        }
    }
}
