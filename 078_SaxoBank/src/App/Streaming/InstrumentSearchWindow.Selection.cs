/*
 * Lets the user pick instruments from a tree of exchanges, a results grid or a search tab, and
 * turns that pick into the dialog's selection. Initialize expands the exchange named by an
 * incoming selection and highlights the matching instrument. PopulateResults moves itself onto the
 * UI thread, filters and sorts search results into the grid, then shows the exchange tab.
 * ConfirmSelection reads the chosen account, fills the shared multipleSelection list for the
 * active tab, keeps the first entry as Selection and closes with OK.
 */
using zalneBex;
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SaxoBank;

namespace App.Streaming
{
    using SymbolSelection = DataFeed.SymbolSelection;
	internal sealed partial class InstrumentSearchWindow : SymbolSelectionWindow
	{
		public override void Initialize(SymbolSelection selection)
		{
			if (selection == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(selection.PrimaryExchange))
			{
				return;
			}
			foreach (Node exchangeNode in symbolTree.Nodes)
			{
				if (exchangeNode == null)
				{
					continue;
				}
				ExchangeDescription exchange = exchangeNode.Tag as ExchangeDescription;
				// Only the first exchange whose ExchangeID matches is handled; the break after the
				// inner loop stops the scan even when no instrument matched.
				if (exchange == null || exchange.ExchangeID != selection.PrimaryExchange)
				{
					continue;
				}
				exchangeNode.Expand();
				foreach (Node instrumentNode in exchangeNode.Nodes)
				{
					if (instrumentNode == null)
					{
						continue;
					}
					SearchInstrumentsDescription instrument = instrumentNode.Tag as SearchInstrumentsDescription;
					if (instrument == null || !instrument.AssetType.HasValue || !instrument.Identifier.HasValue)
					{
						continue;
					}
					// Matching uses string forms, so an Identifier of 211 matches a LocalSymbol of
					// "211", and the AssetType enum name must equal SecurityType.
					if (instrument.AssetType.Value.ToString() == selection.SecurityType && instrument.Identifier.Value.ToString() == selection.LocalSymbol)
					{
						symbolTree.SelectedNode = instrumentNode;
						instrumentNode.EnsureVisible(eEnsureVisibleOption.Middle);
						break;
					}
				}
				break;
			}
			RunPostLoadingActions();
		}

		protected override void SetSupportMultiple(bool multiple)
		{
			// Returns early when the requested mode already equals supportMultiple, so grids are
			// only changed on a real switch.
			if (multiple == supportMultiple)
			{
				return;
			}
			symbolTree.MultiSelect = multiple;
			accountGrid.PrimaryGrid.MultiSelect = multiple;
			((SuperGridControl)resultsGrid).PrimaryGrid.MultiSelect = multiple;
			RunPostLoadingActions();
		}

		private void ConfirmSelection(object sender, EventArgs e)
		{
			AccountDetails account = searchState.SymbolComboBox.SelectedItem as AccountDetails;
			if (account == null)
			{
				return;
			}
			// Selection and the list are cleared first, so a confirm that collects nothing still
			// closes with OK but leaves Selection null.
			base.Selection = null;
			multipleSelection.Clear();
			if (searchState.TabControl.SelectedTab == exchangeTab)
			{
				ApplyAccountDetails(account);
			}
			if (searchState.TabControl.SelectedTab == searchState.TabItem)
			{
				AddCheckedNodes(account);
			}
			if (searchState.TabControl.SelectedTab == searchTab)
			{
				ShowAccountSymbols(account);
			}
			if (multipleSelection.Count >= 1)
			{
				LoadSymbols();
				// Count is checked again after LoadSymbols before the first entry becomes the
				// single Selection.
				if (multipleSelection.Count > 0)
				{
					base.Selection = multipleSelection[0];
				}
			}
			base.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void PopulateResults(List<SearchInstrumentsDescription> results)
		{
			// Null or empty results leave the grid and the current tab untouched.
			if (results == null || results.Count < 1)
			{
				return;
			}
			if (IsDisposed || Disposing)
			{
				return;
			}
			// Off the UI thread, the method runs itself again through Invoke with the same list
			// and returns.
			if (base.InvokeRequired)
			{
				Invoke((MethodInvoker)delegate
				{
					PopulateResults(results);
				});
				return;
			}
			accountGrid.PrimaryGrid.BeginDataUpdate();
			try
			{
				accountGrid.PrimaryGrid.Rows.Clear();
				// Option assets are dropped; the rest sort by tradable asset index, then
				// description, exchange id and currency code.
				results = results
					.Where(DelegateCache.Instance.IsNonOptionAsset).OrderBy(DelegateCache.Instance.TradableAssetIndex).ThenBy(DelegateCache.Instance.InstrumentDescription)
					.ThenBy(DelegateCache.Instance.InstrumentExchangeId).ThenBy(DelegateCache.Instance.InstrumentCurrencyCode)
					.ToList();
				foreach (SearchInstrumentsDescription instrument in results)
				{
					GridRow gridRow = CreateInstrumentRow(instrument);
					if (gridRow != null)
					{
						accountGrid.PrimaryGrid.Rows.Add(gridRow);
					}
				}
			}
			catch (Exception ex)
			{
				// After an error, rows already added stay, and finally still ends the update and
				// shows the exchange tab.
				Logger.DFSaxo.Error(ex);
			}
			finally
			{
				accountGrid.PrimaryGrid.EndDataUpdate();
				searchState.TabControl.SelectedTab = exchangeTab;
				exchangeTab.Visible = true;
			}
		}

		private void ApplyAccountDetails(AccountDetails account)
		{
			if (account != null)
			{
				CollectAccountSymbols(account, accountGrid.PrimaryGrid.Rows);
			}
		}

		private void OnResultDoubleClick(object sender, GridCellDoubleClickEventArgs e)
		{
			if (e != null && e.GridCell != null && e.GridCell.GridRow != null)
			{
				// The row is selected before confirming, and DoEvents lets the grid process that
				// selection first.
				accountGrid.PrimaryGrid.Select(e.GridCell.GridRow);
				Application.DoEvents();
				ConfirmSelection(this, EventArgs.Empty);
			}
		}

		private void ShowSearchView()
		{
			if (IsDisposed || Disposing)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				// Off the UI thread this invokes RefreshResults rather than switching tabs here.
				Invoke(new MethodInvoker(RefreshResults));
			}
			else
			{
				searchState.TabControl.SelectedTab = searchState.TabItem;
				exchangeTab.Visible = false;
			}
		}
	}
}
