/*
 * Runs a symbol-picking dialog. Initialize pre-selects the tree node that matches an earlier
 * selection. Search results are filtered, sorted and loaded into a grid tab. OK, or a double-click
 * on a grid row, gathers the chosen symbols from whichever tab is active into multipleSelection
 * and Selection. Both are cleared before being refilled. Showing and hiding search results re-run
 * themselves on the UI thread when called from another thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;
using Node = DevComponents.AdvTree.Node;

namespace SymbolSelection
{
	internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
	{
		public override void Initialize(DataFeed.SymbolSelection currentSelection)
		{
			// With no earlier selection, or one without a primary exchange, nothing is expanded
			// and RunPostLoadingActions is not called.
			if (currentSelection != null && !string.IsNullOrEmpty(currentSelection.PrimaryExchange))
			{
				foreach (Node item in symbolTree.Nodes)
				{
					// Only the first top-level node whose ExchangeDescription ID equals
					// PrimaryExchange is examined. The break after the inner loop stops the outer
					// loop even when no child matched.
					if (!(item is Node) || !((item.Tag as ExchangeDescription)?.ExchangeID == currentSelection.PrimaryExchange))
					{
						continue;
					}
					item.Expand();
					foreach (object item2 in item.Nodes)
					{
						if (!(item2 is Node node))
						{
							continue;
						}
						if (!(node.Tag is SearchInstrumentsDescription searchInstrumentsDescription) || !searchInstrumentsDescription.AssetType.HasValue || !searchInstrumentsDescription.Identifier.HasValue)
						{
							continue;
						}
						if (searchInstrumentsDescription.AssetType.Value.ToString() != currentSelection.SecurityType)
						{
							continue;
						}
						// The double negation means a match when Identifier's text equals
						// LocalSymbol. Together with the AssetType check, that node is selected
						// and scrolled to the middle of the tree.
						if (!(searchInstrumentsDescription.Identifier.Value.ToString() != currentSelection.LocalSymbol))
						{
							symbolTree.SelectedNode = node;
							node.EnsureVisible(eEnsureVisibleOption.Middle);
							break;
						}
					}
					break;
				}
				RunPostLoadingActions();
			}
		}

		protected override void SetSupportMultiple(bool supportMultiple)
		{
			// Grid and tree reconfiguration is skipped when the requested mode equals the base
			// field.
			if (supportMultiple != base.supportMultiple)
			{
				symbolTree.MultiSelect = supportMultiple;
				MarketOrderPanel.ConfigureGridPanel<GridPanel>(primaryGridControl.PrimaryGrid, supportMultiple, '˟', 699);
				GridControlSource.SymbolGrid.PrimaryGrid.MultiSelect = supportMultiple;
				RunPostLoadingActions();
			}
		}

		private void ButtonOk_Click(object sender, EventArgs e)
		{
			AccountDetails accountDetails = GridControlSource.AccountComboBox.SelectedItem as AccountDetails;
			// Without a selected account the click does nothing and the dialog stays open.
			if (accountDetails != null)
			{
				Selection = null;
				multipleSelection.Clear();
				if (GridControlSource.Tabs.SelectedTab == gridTab)
				{
					CollectGridSelection(accountDetails);
				}
				if (GridControlSource.Tabs.SelectedTab == GridControlSource.SymbolsTab)
				{
					CollectAccountSymbols(accountDetails);
				}
				if (GridControlSource.Tabs.SelectedTab == GridControlSource.SelectionTab)
				{
					ApplyAccountSelection(accountDetails);
				}
				if (multipleSelection.Count >= 1)
				{
					// LoadDetailedSymbols can change the list, so the count is checked again
					// before the first entry becomes Selection.
					LoadDetailedSymbols();
					if (multipleSelection.Count > 0)
					{
						Selection = multipleSelection[0];
					}
				}
				base.DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void ShowSearchResults(List<SearchInstrumentsDescription> searchResults)
		{
			// A null or empty result list leaves the grid and tabs as they were.
			if (searchResults == null || searchResults.Count < 1)
			{
				return;
			}
			if (MarketOrderPanel.TryFocusControl<Control>(this, 8, 41) || AccountSettingsControl.IsControlDisposing<Control>(this, 664, 706))
			{
				return;
			}
			if (!base.InvokeRequired)
			{
				primaryGridControl.PrimaryGrid.BeginDataUpdate();
				try
				{
					primaryGridControl.PrimaryGrid.Rows.Clear();
					// Multi-leg option strategies and any context other than the four listed are
					// dropped. Rows are ordered by their asset type's position in AssetTypeList,
					// then by exchange, symbol and description.
					searchResults = searchResults.Where(delegate(SearchInstrumentsDescription row)
					{
						if (row.SearchAssetContext == "Saxo.MultiLegOptionStrategy")
						{
							return false;
						}
						return (row.SearchAssetContext == "Saxo.Instrument" || row.SearchAssetContext == "Saxo.ShareClasses" || row.SearchAssetContext == "Curr.FXSpot" || row.SearchAssetContext == "Curr.FXSwap") ? true : false;
					}).OrderBy((SearchInstrumentsDescription row) => AssetTypeList.IndexOf(row.AssetType.Value)).ThenBy((SearchInstrumentsDescription row) => row.Exchange).ThenBy((SearchInstrumentsDescription row) => row.Symbol)
						.ThenBy((SearchInstrumentsDescription row) => row.Description)
						.ToList();
					foreach (SearchInstrumentsDescription searchResult in searchResults)
					{
						GridRow gridRow = BuildExchangeRow(searchResult);
						// Results for which BuildExchangeRow returns null get no row.
						if (gridRow != null)
						{
							primaryGridControl.PrimaryGrid.Rows.Add(gridRow);
						}
					}
				}
				catch (Exception ex)
				{
					zalneBex.Logger.DFSaxo.Error(ex);
				}
				finally
				{
					// Runs even after a logged exception, so the grid update is always closed and
					// the grid tab is shown.
					primaryGridControl.PrimaryGrid.EndDataUpdate();
					GridControlSource.Tabs.SelectedTab = gridTab;
					gridTab.Visible = true;
				}
			}
			else
			{
				// Off the UI thread, the method re-enters itself through InvokeSafely with the
				// same result list.
				AccountDetailsControl.InvokeSafely<Control, Delegate>(this, new MethodInvoker(delegate
				{
					ShowSearchResults(searchResults);
				}), 356, 308);
			}
		}

		private void CollectGridSelection(AccountDetails accountDetails)
		{
			if (accountDetails != null)
			{
				CollectSelectedSymbols(accountDetails, primaryGridControl.PrimaryGrid.Rows);
			}
		}

		private void PrimaryGrid_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
		{
			if (e == null || e.GridCell == null || e.GridCell.GridRow == null)
			{
				return;
			}
			// The clicked row is selected so CollectGridSelection picks it up. DoEvents lets the
			// selection settle before the OK handler runs.
			primaryGridControl.PrimaryGrid.Select(e.GridCell.GridRow);
			Application.DoEvents();
			ButtonOk_Click(this, EventArgs.Empty);
		}

		private void HideSearchResults()
		{
			if (MarketOrderPanel.TryFocusControl<Control>(this, 579, 610) || AccountSettingsControl.IsControlDisposing<Control>(this, 664, 706))
			{
				return;
			}
			if (!base.InvokeRequired)
			{
				GridControlSource.Tabs.SelectedTab = GridControlSource.SymbolsTab;
				gridTab.Visible = false;
			}
			else
			{
				// Off the UI thread, RefreshGrid is invoked in place of switching tabs here.
				AccountDetailsControl.InvokeSafely<Control, Delegate>(this, new MethodInvoker(RefreshGrid), 866, 818);
			}
		}
	}
}
