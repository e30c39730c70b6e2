/*
 * Adjusts a symbol-selection window's grid, tabs and filter combos when its settings change, and
 * preselects combo entries from broker order parameters. Each setter compares the new value with
 * the current one and, only on a change, adds a small closure object to postLoadingActions and
 * then calls RunPostLoadingActions, so the UI work goes through that shared list.
 * SetShowOnlyPredefined and SetFilterCategory also pass the value to the base setter before
 * queuing; the other queued setters don't. SetGridItemsVisible walks nested grid containers
 * recursively.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

using DataFeed;

using beeUI;

using SymbolManagerConnector;

#endregion

namespace DataImport
{
	internal sealed partial class SettingsHelper : SymbolSelectionWindow
	{

		SymbolSelection symbolSelection;

		SuperTabControl tabControl;
		SuperTabItem symbolTab;
		beeSuperGrid grid;
		ComboBoxEx exchangeCombo;
		ComboBoxEx serviceIdCombo;
		TextBoxX searchBox;

		MarketOrderForm.ControlBag filterCombos;

		#region Initialize

		/// <summary>
		/// Unlike the setters, this queues binding of the given selection without comparing it to
		/// any current state.
		/// </summary>
		public override void Initialize(SymbolSelection initSS)
		{

			postLoadingActions.Add(new Action(new InitializeClosure { Selection = initSS, Owner = this }.BindSelection));
			RunPostLoadingActions();
			return;
		}

		protected override void SetSupportMultiple(bool supportMultipleNew)
		{
			if (supportMultipleNew != supportMultiple)
			{
				postLoadingActions.Add(new Action(new MultiSelectSetter { Owner = this, IsMultiSelect = supportMultipleNew }.ApplyMultiSelect));
				RunPostLoadingActions();
			}
			return;
		}

		//it shows only options or all symbols
		protected override void SetShowOnlyOptions(bool showOnlyOptionsNew)
		{
			if (showOnlyOptionsNew != showOnlyOptions)
			{
				{
					postLoadingActions.Add(new Action(new ShowOnlyOptionsApplier { Owner = this, ShowOnly = showOnlyOptionsNew }.ApplyShowOnlyOptions));
					RunPostLoadingActions();
				}
			}
			return;
		}

		//show only custom products in the symbol list
		protected override void SetShowOnlyCustom(bool showOnlyCustomNew)
		{
			if (showOnlyCustomNew != showOnlyCustom)
			{
				postLoadingActions.Add(new Action(new ShowOnlyCustomApplier { Owner = this, IsCustomOnly = showOnlyCustomNew }.ApplyShowOnlyCustom));
				RunPostLoadingActions();
			}
			return;
		}

		/// <summary>
		/// refresh and show only the predefined symbols
		/// </summary>
		protected override void SetShowOnlyPredefined(bool showOnlyPredefinedNew)
		{
			if (showOnlyPredefinedNew != showOnlyPredefined)
			{
				base.SetShowOnlyPredefined(showOnlyPredefinedNew);
				postLoadingActions.Add(new Action(new ShowOnlyPredefinedClosure { IsVisible = showOnlyPredefinedNew, Owner = this }.UpdateTabVisibility));
				RunPostLoadingActions();
			}
		}

		protected override void SetFilterCategory(int filterCategoryNew)
		{
			if (filterCategoryNew != filterCategory)
			{
				base.SetFilterCategory(filterCategoryNew);
				postLoadingActions.Add(new Action(new FilterCategoryClosure { Owner = this, Index = filterCategoryNew }.InitializeGrid));
				RunPostLoadingActions();
			}
		}

		protected override void SetFilterCategories(IList<int> filterCategoriesNew)
		{
			// The lists are compared as sets, so {1,2} and {2,1,1} count as equal and a change of
			// order or duplicates alone doesn't reach the base setter.
			if (filterCategories != null && filterCategoriesNew != null &&
				filterCategoriesNew.All(filterCategories.Contains) &&
				filterCategories.All(filterCategoriesNew.Contains))
			{
				return;
			}
			// Null new categories are ignored when the current list is null or empty, so clearing
			// an already empty filter does nothing.
			if (filterCategoriesNew == null && (filterCategories == null || filterCategories.Count < 1))
			{
				return;
			}
			base.SetFilterCategories(filterCategoriesNew);
		}

		#endregion

		// selects in the combos the entries matching the broker order parameters
		void PopulateBrokerCombos(BrokerOrderParameters botp)
		{

			// if botp is nothing there's no place to do anything
			if (botp == null)
				return;
		
			// Each loop selects the first item whose key matches and stops there; with no match,
			// the combo keeps its current selection.
			foreach (object ce in exchangeCombo.Items)
			{
				if (ce is NameValuePair pair && pair.Key == botp.FxCcyPair)
				{
					exchangeCombo.SelectedItem = ce;
					break;
				}
			}

			// The contributor combo is matched against FxCcyPair, the same key used for the
			// exchange combo.
			foreach (object ce in filterCombos.ContributorCombo.Items)
			{
				if (ce is NameValuePair pair && pair.Key == botp.FxCcyPair)
				{
					filterCombos.ContributorCombo.SelectedItem = ce;
					break;
				}
			}

			foreach (object ce in filterCombos.IsinCombo.Items)
			{
				if (ce is NameValuePair pair && pair.Key == botp.Isin)
				{
					filterCombos.IsinCombo.SelectedItem = ce;
					break;
				}
			}

			// The market and service ID combos are searched only when their key is non-empty,
			// while the ISIN combo is searched regardless.
			if (!string.IsNullOrEmpty(botp.Isin))
			{
				foreach (object ce in filterCombos.MarketCombo.Items)
				{
					if (ce is NameValuePair pair && pair.Key == botp.Isin)
					{
						filterCombos.MarketCombo.SelectedItem = ce;
						break;
					}
				}
			}

            if (!string.IsNullOrEmpty(botp.ZenvirelMifidServiceID))
            {
				foreach (object ce in serviceIdCombo.Items)
				{
					if (ce is NameValuePair pair && pair.Key == botp.ZenvirelMifidServiceID)
					{
						serviceIdCombo.SelectedItem = ce;
						break;
					}
				}
			}

		}

		protected void SetGridItemsVisible(GridItemsCollection gic, bool visibilityNew)
		{
			foreach (var gridItem in gic)
			{
				// Containers are recursed into before the row check, so an item that is both a
				// container and a GridRowExt has its children handled first.
				if(gridItem is GridContainer GetRow)
				{
					SetGridItemsVisible(GetRow.Rows, visibilityNew); // recursive call
				}
				if (gridItem is GridRowExt gridRow)
				{
					// With true, a row stays visible only if it already is and IsHidden is false;
					// a visible row with IsHidden true becomes hidden. With false, every row is
					// set visible.
					if (visibilityNew)
						gridRow.Visible = (gridRow.Visible && !gridRow.IsHidden);
					else
						gridRow.Visible = true;
				}
			}

		}

	}
}
