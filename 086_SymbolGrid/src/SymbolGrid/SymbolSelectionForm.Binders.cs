/*
 * Nested helper classes each hold a reference to the owning form plus a flag or a selection, and
 * their apply methods push that state onto the form's fields and controls. InitializeState copies
 * a selection into the name box, combos and numeric inputs, and can look up a matching grid row.
 * The three tab binders add, remove or select the results tab and the other tab item. They all
 * edit the same tab control, so whichever binder runs last decides which tabs are left.
 */
using DataFeed;

namespace SymbolGrid
{
    internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
    {
        private sealed partial class InitializeState
        {
            internal void ApplySelection()
            {
                // With no selection the method returns before touching anything, so the form keeps
                // its current values.
                if (this.Selection == null)
                {
                    return;
                }
                this.Owner.selection = this.Selection;
                this.Owner.nameTextBox.Text = this.Selection.Symbol;
                this.Owner.controls.TickCombo.SelectedIndex = this.Selection.OrderType;
                this.Owner.minValueInput.Value = this.Selection.PointValue;
                this.Owner.maxValueInput.Value = this.Selection.LotSize;
                OrderEntryPanel.SetComboItems(this.Owner.controls.SymbolCombo, this.Selection.TickID, 'r', 11);
                OrderEntryPanel.SetComboItems(this.Owner.controls.SessionCombo, this.Selection.BrokerCostsID, 'ɇ', 574);
                OrderEntryPanel.ApplyDisplayFormat(this.Owner.minValueInput, 204, 249);
                OrderEntryPanel.ApplyDisplayFormat(this.Owner.maxValueInput, 204, 249);
                // When the ID is blank, the row lookup is skipped. When the ID equals the resource
                // string, the method returns here, so the filter and broker combos keep their
                // previous choice.
                if (!OrderEntryPanel.IsNullOrBlank(this.Selection.ID, 936, 904))
                {
                    if (OrderRecord.AreEqualStrings(this.Selection.ID, Obbeno.Properties.Resources.Ⴓ(null, 1123797691, 8), 668, 710))
                    {
                        return;
                    }
                    this.Owner.groupRow = this.Owner.FindRowForSelection(this.Selection);
                }
                // IndexOf gives -1 when the deposit is not among the items. In that case the
                // current filter choice stays as it is.
                int num = this.Owner.filterComboBox.Items.IndexOf(this.Selection.BrokerOrderParameters.Deposit);
                if (num >= 0)
                {
                    this.Owner.filterComboBox.SelectedIndex = num;
                }
                // The same rule applies to the account: a value not found in the broker combo
                // leaves its selection unchanged.
                int num2 = this.Owner.controls.BrokerCombo.Items.IndexOf(this.Selection.BrokerOrderParameters.Account);
                if (num2 >= 0)
                {
                    this.Owner.controls.BrokerCombo.SelectedIndex = num2;
                }
            }
        }

        private sealed class MultiSelectBinder
        {
            /// <summary>
            /// Keeps the form's own flag and the grid's MultiSelect setting equal, so both must
            /// always be changed through this method.
            /// </summary>
            internal void ApplyMultiSelect()
            {
                this.Owner.supportMultiple = this.IsMultiSelect;
                this.Owner.grid.PrimaryGrid.MultiSelect = this.IsMultiSelect;
            }

            public SymbolSelectionForm Owner;

            public bool IsMultiSelect;
        }

        private sealed class OptionTabBinder
        {
            internal void ApplyOptionTabs()
            {
                this.Owner.showOnlyOptions = this.OnlyOptions;
                // Row visibility is reapplied with the new flag before the tabs change.
                this.Owner.ApplyRowVisibility(this.Owner.grid.PrimaryGrid.Rows, this.OnlyOptions);
                if (this.OnlyOptions)
                {
                    if (!this.Owner.controls.TabControl.Tabs.Contains(this.Owner.resultsTab))
                    {
                        // The Contains check stops a second copy from being inserted, and index 0
                        // puts the results tab first.
                        this.Owner.controls.TabControl.Tabs.Insert(0, this.Owner.resultsTab);
                    }
                    // The results tab is selected before TabItem is removed, so the tab being
                    // removed is not the selected one at that moment.
                    this.Owner.controls.TabControl.SelectedTab = this.Owner.resultsTab;
                    if (this.Owner.controls.TabControl.Tabs.Contains(this.Owner.controls.TabItem))
                    {
                        this.Owner.controls.TabControl.Tabs.Remove(this.Owner.controls.TabItem);
                    }
                }
                else if (!this.Owner.controls.TabControl.Tabs.Contains(this.Owner.controls.TabItem))
                {
                    this.Owner.controls.TabControl.Tabs.Add(this.Owner.controls.TabItem);
                }
            }

            public SymbolSelectionForm Owner;

            public bool OnlyOptions;
        }

        private sealed class CustomTabBinder
        {
            internal void ApplyCustomTabs()
            {
                this.Owner.showOnlyCustom = this.OnlyCustom;
                if (this.OnlyCustom)
                {
                    if (!this.Owner.controls.TabControl.Tabs.Contains(this.Owner.controls.TabItem))
                    {
                        this.Owner.controls.TabControl.Tabs.Add(this.Owner.controls.TabItem);
                    }
                    this.Owner.controls.TabControl.SelectedTab = this.Owner.controls.TabItem;
                    if (this.Owner.controls.TabControl.Tabs.Contains(this.Owner.resultsTab))
                    {
                        this.Owner.controls.TabControl.Tabs.Remove(this.Owner.resultsTab);
                    }
                }
                else if (!this.Owner.controls.TabControl.Tabs.Contains(this.Owner.resultsTab))
                {
                    this.Owner.controls.TabControl.Tabs.Insert(0, this.Owner.resultsTab);
                }
            }

            public SymbolSelectionForm Owner;

            public bool OnlyCustom;
        }

        private sealed class ShowOnlyPredefinedState
        {
            internal void ApplyTabVisibility()
            {
                // A true flag selects the results tab, drops TabItem and returns early.
                if (this.ShowTabs)
                {
                    this.Owner.controls.TabControl.SelectedTab = this.Owner.resultsTab;
                    this.Owner.controls.TabControl.Tabs.Remove(this.Owner.controls.TabItem);
                    return;
                }
                // Inserting at index 1 places TabItem right after the first tab.
                if (!this.Owner.controls.TabControl.Tabs.Contains(this.Owner.controls.TabItem))
                {
                    this.Owner.controls.TabControl.Tabs.Insert(1, this.Owner.controls.TabItem);
                }
            }

            public bool ShowTabs;

            public SymbolSelectionForm Owner;
        }
    }
}
