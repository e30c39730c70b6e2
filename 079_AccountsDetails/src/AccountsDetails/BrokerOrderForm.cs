/*
 * Sets up a broker order window that picks symbols and preselects the order's accounts. Initialize
 * passes the selection to the orders control and the selection grid, then ApplyOrderParameters
 * selects combo entries whose NamedEntry key matches the order parameter IDs. The Set* overrides
 * store each mode flag and rearrange the bottom tab strip, adding or removing the custom tab and
 * the expiry picker so each mode shows its own tabs. When the grid exists, grid-related changes
 * are forwarded to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;

namespace AccountsDetails
{
	internal sealed partial class BrokerOrderForm : SymbolSelectionWindow
	{
		/// <summary>
		/// Each combo is searched for the first NamedEntry whose key equals the matching ID. If no
		/// key matches, the combo keeps its current selection. Null parameters change nothing.
		/// </summary>
		private void ApplyOrderParameters(BrokerOrderParameters orderParameters)
		{
			if (orderParameters == null)
			{
				return;
			}

			foreach (var item in bondAccountCombo.Items)
			{
				if (!(item is NamedEntry entry))
					continue;
				if (entry.Key != orderParameters.ZenvirelBondAccountID)
					continue;
				bondAccountCombo.SelectedItem = item;
				break;
			}

			foreach (var item in dossierCombo.Items)
			{
				if (!(item is NamedEntry entry))
					continue;
				if (entry.Key != orderParameters.ZenvirelDossierID)
					continue;
				dossierCombo.SelectedItem = item;
				break;
			}

			foreach (var item in cashAccountCombo.Items)
			{
				if (!(item is NamedEntry entry))
					continue;
				if (entry.Key != orderParameters.ZenvirelCashAccountID)
					continue;
				cashAccountCombo.SelectedItem = item;
				break;
			}

			// The derivative account and MiFID service are looked up only when their IDs are
			// non-empty. An empty ID leaves that combo as it is.
			if (!string.IsNullOrEmpty(orderParameters.ZenvirelDerivateAccountID))
			{
				foreach (var item in resourceHolder.TopLayout.Items)
				{
					if (!(item is NamedEntry entry))
						continue;
					if (entry.Key != orderParameters.ZenvirelDerivateAccountID)
						continue;
					resourceHolder.TopLayout.SelectedItem = item;
					break;
				}
			}

			// Because this is an early return, the MiFID lookup must stay last: any step added
			// below it would be skipped whenever the MiFID ID is empty.
			if (string.IsNullOrEmpty(orderParameters.ZenvirelMifidServiceID))
			{
				return;
			}

			foreach (var item in mifidCombo.Items)
			{
				if (!(item is NamedEntry entry))
					continue;
				if (entry.Key != orderParameters.ZenvirelMifidServiceID)
					continue;
				mifidCombo.SelectedItem = item;
				break;
			}
		}

		protected override void SetSupportMultiple(bool value)
		{
			supportMultiple = value;
			selectionGrid?.SetMultiSelect(value);
		}

		/// <summary>
		/// Returns early when the value is unchanged, so tabs move only on a real change. When
		/// turned on, the custom tab is added at the front and selected before the expiry picker is
		/// removed. When turned off, only the expiry picker is re-added, at the end.
		/// </summary>
		protected override void SetShowOnlyOptions(bool value)
		{
			if (value == showOnlyOptions)
				return;
			showOnlyOptions = value;
			selectionGrid?.SetSuppressUpdates(value);
			if (value)
			{
				if (!resourceHolder.BottomLayout.Tabs.Contains(customTab))
				{
					resourceHolder.BottomLayout.Tabs.Insert(0, customTab);
				}
				resourceHolder.BottomLayout.SelectedTab = customTab;
				if (resourceHolder.BottomLayout.Tabs.Contains(resourceHolder.ExpiryPicker))
				{
					resourceHolder.BottomLayout.Tabs.Remove(resourceHolder.ExpiryPicker);
				}
			}
			else
			{
				if (!resourceHolder.BottomLayout.Tabs.Contains(resourceHolder.ExpiryPicker))
				{
					resourceHolder.BottomLayout.Tabs.Add(resourceHolder.ExpiryPicker);
				}
			}
		}

		/// <summary>
		/// This mirrors SetShowOnlyOptions with the roles swapped: the expiry picker is ensured and
		/// selected, then the custom tab is removed. Turning it off puts the custom tab back at
		/// index 0.
		/// </summary>
		protected override void SetShowOnlyCustom(bool value)
		{
			if (value == this.showOnlyCustom)
				return;
			showOnlyCustom = value;
			if (value)
			{
				if (!resourceHolder.BottomLayout.Tabs.Contains(resourceHolder.ExpiryPicker))
				{
					resourceHolder.BottomLayout.Tabs.Add(resourceHolder.ExpiryPicker);
				}
				resourceHolder.BottomLayout.SelectedTab = resourceHolder.ExpiryPicker;
				if (resourceHolder.BottomLayout.Tabs.Contains(customTab))
				{
					resourceHolder.BottomLayout.Tabs.Remove(customTab);
				}
			}
			else
			{
				if (!resourceHolder.BottomLayout.Tabs.Contains(customTab))
				{
					resourceHolder.BottomLayout.Tabs.Insert(0, customTab);
				}
			}
		}

		/// <summary>
		/// The flag is stored by the base call. Turning it off reinserts the expiry picker at index
		/// 1, just after a custom tab at index 0.
		/// </summary>
		protected override void SetShowOnlyPredefined(bool value)
		{
			if (value == this.showOnlyPredefined)
				return;
			base.SetShowOnlyPredefined(value);
			if (value)
			{
				resourceHolder.BottomLayout.SelectedTab = customTab;
				if (resourceHolder.BottomLayout.Tabs.Contains(resourceHolder.ExpiryPicker))
				{
					resourceHolder.BottomLayout.Tabs.Remove(resourceHolder.ExpiryPicker);
				}
			}
			else
			{
				if (!resourceHolder.BottomLayout.Tabs.Contains(resourceHolder.ExpiryPicker))
				{
					resourceHolder.BottomLayout.Tabs.Insert(1, resourceHolder.ExpiryPicker);
				}
			}
		}

		protected override void SetFilterCategory(int filterCategory)
		{
			if (filterCategory == this.filterCategory)
				return;
			base.SetFilterCategory(filterCategory);
			selectionGrid?.SetCurrentRow(filterCategory);
		}

		/// <summary>
		/// A null list counts as no change when the current list is null or empty. A null list with
		/// a non-empty current list still goes through to the base and the grid.
		/// </summary>
		protected override void SetFilterCategories(IList<int> filterCategories)
		{
			if (filterCategories is null && (this.filterCategories is null || this.filterCategories.Count < 1))
			{
				return;
			}
			// The lists are compared as sets, so order and duplicates are ignored. For example,
			// [1,2,2] and [2,1] count as equal and nothing is updated.
			if (filterCategories is object && this.filterCategories is object
				&& filterCategories.All(id => this.filterCategories.Contains(id))
				&& this.filterCategories.All(id => filterCategories.Contains(id)))
				return;
			base.SetFilterCategories(filterCategories);
			selectionGrid?.SetSelectedSymbols(filterCategories);
		}

		/// <summary>
		/// The selection goes to the orders control and grid before the combos are set, and a null
		/// selection is still passed to both.
		/// </summary>
		public override void Initialize(SymbolSelection selection)
		{
			resourceHolder.OrdersControl?.LoadSelection(selection);
			selectionGrid?.SelectSymbol(selection);

			if (selection != null && selection.BrokerOrderParameters != null)
			{
				ApplyOrderParameters(selection.BrokerOrderParameters);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
