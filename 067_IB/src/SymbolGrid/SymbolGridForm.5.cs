/*
 * Holds small nested helper classes, each of which captures the owning form plus a flag, a
 * category or a selection, and then pushes that value into the form. The helpers switch
 * multi-select on or off, choose which of the general and filter tabs are shown, filter the grid's
 * rows by the Category column, and copy a symbol selection into the editor controls. The caller
 * must fill in the public fields, `owner` above all, before calling Apply or Bind. Each nested
 * class has a static constructor that calls ResourceBootstrap.RegisterResourceResolver before the
 * class is first used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridForm : DataFeed.SymbolSelectionWindow
    {
        /// <summary>
        /// Sets only the button's Checked property. The generic constraint lets any ButtonX subtype
        /// be passed without a cast.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetCheckedState<T0>(T0 button, bool isChecked, char tag1, char tag2)
        where T0 : ButtonX
        {
            button.Checked = isChecked;
        }

        [Serializable]
        internal sealed class GridCellHandlers
        {
            /// <summary>
            /// Created once in the static constructor, and only after the resource resolver is
            /// registered.
            /// </summary>
            public static readonly GridCellHandlers Instance;
            public static EventHandler<GridGetCellFormattedValueEventArgs> CellFormattedValueHandler;
            public static EventHandler<GridGetCellStyleEventArgs> CellStyleHandler;

            [SecuritySafeCritical]
            static GridCellHandlers()
            {
                ResourceBootstrap.RegisterResourceResolver();
                Instance = new GridCellHandlers();
            }
        }

        private sealed class SupportMultipleClosure
        {
            public SymbolGridForm owner;
            public bool enabled;

            [SecuritySafeCritical]
            static SupportMultipleClosure()
            {
                ResourceBootstrap.RegisterResourceResolver();
            }

            /// <summary>
            /// Sets the form's supportMultiple flag and the grid's MultiSelect together, so the two
            /// always agree after this call.
            /// </summary>
            internal void Apply()
            {
                owner.supportMultiple = enabled;
                owner.symbolGrid.PrimaryGrid.MultiSelect = enabled;
            }
        }

        private sealed class ShowOnlyOptionsClosure
        {
            public SymbolGridForm owner;
            public bool enabled;

            [SecuritySafeCritical]
            static ShowOnlyOptionsClosure()
            {
                ResourceBootstrap.RegisterResourceResolver();
            }

            internal void Apply()
            {
                owner.showOnlyOptions = enabled;
                // Runs ProcessGridElements over the primary grid rows with the same flag before
                // the tabs change. This happens whether the flag is true or false.
                owner.ProcessGridElements(owner.symbolGrid.PrimaryGrid.Rows, enabled);
                if (enabled)
                {
                    if (!owner.tabControl.Tabs.Contains(owner.generalTab))
                    {
                        owner.tabControl.Tabs.Insert(0, owner.generalTab);
                    }
                    // The general tab is selected before the filter tab is removed, so the removal
                    // never takes away the tab that is currently selected.
                    owner.tabControl.SelectedTab = owner.generalTab;
                    if (owner.tabControl.Tabs.Contains(owner.filterTab))
                    {
                        owner.tabControl.Tabs.Remove(owner.filterTab);
                    }
                    // The early return stops the disabled branch below from adding the filter tab
                    // back.
                    return;
                }
                // When the flag is off, this only adds the filter tab back at the end of the tabs.
                // The general tab is left as it is.
                if (!owner.tabControl.Tabs.Contains(owner.filterTab))
                {
                    owner.tabControl.Tabs.Add(owner.filterTab);
                }
            }
        }

        private sealed class ShowOnlyCustomClosure
        {
            public SymbolGridForm owner;
            public bool enabled;

            [SecuritySafeCritical]
            static ShowOnlyCustomClosure()
            {
                ResourceBootstrap.RegisterResourceResolver();
            }

            /// <summary>
            /// Mirrors ShowOnlyOptionsClosure with the two tabs swapped. When on, the filter tab is
            /// added at the end, selected, and the general tab removed. When off, the general tab
            /// is put back at index 0 so it stays first.
            /// </summary>
            internal void Apply()
            {
                owner.showOnlyCustom = enabled;
                if (enabled)
                {
                    if (!owner.tabControl.Tabs.Contains(owner.filterTab))
                    {
                        owner.tabControl.Tabs.Add(owner.filterTab);
                    }
                    owner.tabControl.SelectedTab = owner.filterTab;
                    if (owner.tabControl.Tabs.Contains(owner.generalTab))
                    {
                        owner.tabControl.Tabs.Remove(owner.generalTab);
                    }
                    return;
                }
                if (!owner.tabControl.Tabs.Contains(owner.generalTab))
                {
                    owner.tabControl.Tabs.Insert(0, owner.generalTab);
                }
            }
        }

        private sealed class ShowOnlyPredefinedClosure
        {
            public bool enabled;
            public SymbolGridForm owner;

            [SecuritySafeCritical]
            static ShowOnlyPredefinedClosure()
            {
                ResourceBootstrap.RegisterResourceResolver();
            }

            /// <summary>
            /// Unlike the other tab closures, this one stores no flag on the owner. It also calls
            /// Remove without first checking Contains.
            /// </summary>
            internal void Apply()
            {
                if (enabled)
                {
                    owner.tabControl.SelectedTab = owner.generalTab;
                    owner.tabControl.Tabs.Remove(owner.filterTab);
                    return;
                }
                if (!owner.tabControl.Tabs.Contains(owner.filterTab))
                {
                    // Index 1 puts the filter tab straight after the general tab.
                    owner.tabControl.Tabs.Insert(1, owner.filterTab);
                }
            }
        }

        private sealed class FilterCategoryClosure
        {
            public SymbolGridForm owner;
            public int category;

            [SecuritySafeCritical]
            static FilterCategoryClosure()
            {
                ResourceBootstrap.RegisterResourceResolver();
            }

            internal void Apply()
            {
                // Looks up the group for the captured category on the Category column.
                // AutoSelectRowIfOnlyVisible runs afterwards, so it sees the grid after filtering.
                SymbolSelectionSerializer.FindGroupIndex(owner.symbolGrid, owner.symbolGrid.PrimaryGrid.Rows, category, (object)SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Category, false, '̄', 802);
                owner.symbolGrid.AutoSelectRowIfOnlyVisible(owner.symbolGrid.PrimaryGrid);
            }
        }

        private sealed class FilterCategoriesClosure
        {
            public SymbolGridForm owner;
            public IList<int> categories;
            /// <summary>
            /// Holds the cached delegate to Matches. Apply creates it on the first call and reuses
            /// it after that.
            /// </summary>
            public Func<object, bool> matchPredicate;

            [SecuritySafeCritical]
            static FilterCategoriesClosure()
            {
                ResourceBootstrap.RegisterResourceResolver();
            }

            /// <summary>
            /// Checks the form's own filterCategories, not the list held by this closure.
            /// </summary>
            internal bool IsOwnerCategory(int category)
            {
                return owner.filterCategories.Contains(category);
            }

            internal bool IsCategory(int category)
            {
                return categories.Contains(category);
            }

            internal void Apply()
            {
                Func<object, bool> predicate = matchPredicate;
                if (predicate == null)
                {
                    predicate = new Func<object, bool>(Matches);
                    matchPredicate = predicate;
                }
                // Searches the primary grid rows, passing each Category cell value to the
                // predicate. AutoSelectRowIfOnlyVisible then runs on the result.
                owner.symbolGrid.SearchForGroup(owner.symbolGrid.PrimaryGrid.Rows, predicate, (object)SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Category, false);
                owner.symbolGrid.AutoSelectRowIfOnlyVisible(owner.symbolGrid.PrimaryGrid);
            }

            /// <summary>
            /// Turns a Category cell value into an int and tests whether it is in `categories`. A
            /// null value or a null list returns false. For example, "12" gives 12, while "" and
            /// "abc" give false. A long 7L gives 7. A boxed int is unboxed directly.
            /// </summary>
            internal bool Matches(object value)
            {
                if (value == null)
                {
                    return false;
                }
                if (categories == null)
                {
                    return false;
                }
                int category = int.MinValue;
                if (value is string)
                {
                    string text = value as string;
                    if (string.IsNullOrEmpty(text))
                    {
                        return false;
                    }
                    // Parses with int.TryParse and its default culture settings. Text that does
                    // not parse counts as no match.
                    if (!int.TryParse(text, out category))
                    {
                        return false;
                    }
                }
                else if (value is long)
                {
                    category = (int)(long)value;
                }
                else
                {
                    // Unboxing to int needs a boxed int. A boxed short or double throws
                    // InvalidCastException, which is caught here and treated as no match.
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
            }
        }

        private sealed class SelectionBinder
        {
            public DataFeed.SymbolSelection selection;
            public SymbolGridForm owner;

            [SecuritySafeCritical]
            static SelectionBinder()
            {
                ResourceBootstrap.RegisterResourceResolver();
            }

            /// <summary>
            /// Copies every field of the captured selection into the form's editor controls. A null
            /// selection returns at once and leaves the form unchanged. Any exception inside the
            /// try is swallowed, so controls set before the failing step keep their new values.
            /// </summary>
            internal void Bind()
            {
                double multiplier = default(double);
                int accountIndex = default(int);
                if (selection == null)
                {
                    return;
                }
                try
                {
                    // Stored first, so the form keeps the selection even if a later control
                    // assignment throws.
                    owner.symbolSelection = selection;
                    // Parses with the invariant culture and NumberStyles.Any. "100" gives 100,
                    // while empty or unparseable text falls back to 1.
                    if (!double.TryParse(selection.Multiplier, NumberStyles.Any, CultureInfo.InvariantCulture, out multiplier))
                    {
                        multiplier = 1d;
                    }
                    owner.descriptionTextBox.Text = selection.Symbol;
                    // The combo box index comes from FindComboItemIndex, which searches the combo
                    // box's items for the security type.
                    owner.gridState.securityTypeComboBox.SelectedIndex = SymbolGridForm.FindComboItemIndex(owner.gridState.securityTypeComboBox, selection.SecurityType, 'ω', 983);
                    owner.gridState.expiryTextBox.Text = selection.strExpiry;
                    // Uses the invariant culture, so a strike of 12.5 always shows as "12.5"
                    // whatever the user's locale.
                    owner.codeTextBox.Text = selection.Strike.ToString(CultureInfo.InvariantCulture);
                    owner.gridState.rightComboBox.SelectedIndex = SymbolGridForm.FindComboItemIndex(owner.gridState.rightComboBox, selection.Right, 'ʴ', 682);
                    owner.gridState.multiplierInput.Value = multiplier;
                    owner.minPriceInput.Value = selection.PointValue;
                    owner.maxPriceInput.Value = selection.LotSize;
                    owner.filterTextBox2.Text = selection.Exchange;
                    owner.gridState.primaryExchangeTextBox.Text = selection.PrimaryExchange;
                    owner.gridState.localSymbolTextBox.Text = selection.LocalSymbol;
                    owner.gridState.currencyTextBox.Text = selection.Currency;
                    // The category and custom combo boxes are set through
                    // ContractSerializer.ApplyComboItem using the tick ID and the broker costs ID.
                    ContractSerializer.ApplyComboItem(owner.categoryComboBox, selection.TickID, 328, 312);
                    ContractSerializer.ApplyComboItem(owner.customComboBox, selection.BrokerCostsID, 557, 605);
                    owner.notesTextBox.Text = selection.ContractID.ToString();
                    // Called after the values are assigned, so the display format applies to the
                    // final values.
                    owner.gridState.multiplierInput.SetDisplayFormat();
                    owner.minPriceInput.SetDisplayFormat();
                    owner.maxPriceInput.SetDisplayFormat();
                    // The row lookup and the account choice only happen when the selection has a
                    // non-empty ID that differs from the string TypeResolver returns here.
                    if (!string.IsNullOrEmpty(selection.ID) && selection.ID != TypeResolver.ႳႨ(typeof(StartupForm), 1, 1130048515))
                    {
                        owner.currentRow = owner.FindRowForSymbol(selection);
                        if (selection.BrokerOrderParameters != null)
                        {
                            // IndexOf returns -1 when the account is not in the list. The combo
                            // box then keeps its current selection.
                            accountIndex = owner.gridState.accountComboBox.Items.IndexOf(selection.BrokerOrderParameters.Account);
                            if (accountIndex >= 0)
                            {
                                owner.gridState.accountComboBox.SelectedIndex = accountIndex;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Has no members besides the static constructor, which registers the resource resolver.
        /// </summary>
        private sealed class DefaultState
        {
            [SecuritySafeCritical]
            static DefaultState()
            {
                ResourceBootstrap.RegisterResourceResolver();
            }
        }
    }
}
