/*
 * Runs an instrument search for the search box text and fills the results grid, nesting some
 * results under a parent row. ReloadInstruments reads the asset type and exchange selections and
 * fetches a list through SearchInstruments or CollectMatchingInstruments. It sorts the list, then
 * adds rows in two passes: instruments passing MatchesFilter go at the top level, and the rest go
 * under the row FindInstrumentRow locates for them. FindInstrumentRow matches on PrimaryListing
 * against row identifiers, else on GroupID, else searches child rows. Grid changes happen between
 * BeginDataUpdate and EndDataUpdate, and loadingPanel stays disabled while a reload runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;
using SaxoBank.Resources;

namespace SymbolSearch {
	internal sealed partial class SymbolSearchForm : SymbolSelectionWindow {

		#region FindingGridRow

		/// <summary>
		/// Returns the row to hold c as a child, or null; e defaults to the grid's top-level rows.
		/// When c has a PrimaryListing, only a row whose tagged Identifier equals it matches, and
		/// GroupID is not consulted. When c has only a GroupID, a row with the same GroupID
		/// matches. Both of these searches look at one level of e only.
		/// </summary>
		private DevComponents.DotNetBar.SuperGrid.GridRow FindInstrumentRow(SearchInstrumentsDescription c, DevComponents.DotNetBar.SuperGrid.GridItemsCollection e = null) {
			if (c == null) return null;
			if (e == null) {
				e = resultsGrid.PrimaryGrid.Rows;
			}
			if (c.PrimaryListing != null) {
				foreach (DevComponents.DotNetBar.SuperGrid.GridElement cp in e) {
					DevComponents.DotNetBar.SuperGrid.GridRow row = cp as DevComponents.DotNetBar.SuperGrid.GridRow;
					if (row is DevComponents.DotNetBar.SuperGrid.GridRow) {
						SearchInstrumentsDescription cl = row.Tag as SearchInstrumentsDescription;
						if (cl is SearchInstrumentsDescription && cl.Identifier != null && cl.Identifier == c.PrimaryListing) {
							return row;
						}
					}
				}
				return null;
			}
			if (c.GroupID != null) {
				foreach (DevComponents.DotNetBar.SuperGrid.GridElement cp in e) {
					DevComponents.DotNetBar.SuperGrid.GridRow row = cp as DevComponents.DotNetBar.SuperGrid.GridRow;
					if (row is DevComponents.DotNetBar.SuperGrid.GridRow) {
						SearchInstrumentsDescription cl = row.Tag as SearchInstrumentsDescription;
						if (cl is SearchInstrumentsDescription && cl.GroupID != null && cl.GroupID == c.GroupID) {
							return row;
						}
					}
				}
				return null;
			}
			// Reached only when c has neither a PrimaryListing nor a GroupID; each row's child
			// rows are searched with the same c.
			foreach (DevComponents.DotNetBar.SuperGrid.GridElement cp in e) {
				if (cp is GridRow) {
					DevComponents.DotNetBar.SuperGrid.GridRow cr = FindInstrumentRow(c, (cp as DevComponents.DotNetBar.SuperGrid.GridRow).Rows);
					if (cr != null) return cr;
				}
			}
			return null;
		}
		
		#endregion


		#region ReloadInstruments() Populating Grid

		private void ReloadInstruments() {
			// These guards leave without touching the grid when the form is disposing, the client
			// has no connected session, or the call is off the UI thread. An exception thrown
			// inside the guards also ends the call without logging.
			try {
				if (this.IsDisposed || this.Disposing) {
					return;
				}
				if (FlagTable.Owner == null || saxoClient == null || saxoClient.Session == null || !saxoClient.Connected.Value) {
					return;
				}
				if (this.InvokeRequired) {
					this.Invoke(new MethodInvoker(DisposeTimer));
					return;
				}
			}
			catch {
				return;
			}
			bool updating = false;
			try {
				loadingPanel.Enabled = false;
				// Queries of fewer than three characters, such as "ab", and whitespace-only text
				// clear the grid and skip the search.
				if (string.IsNullOrWhiteSpace(searchBox.Text) || searchBox.Text.Length < 3) {
					resultsGrid.PrimaryGrid.Rows.Clear();
					loadingPanel.Enabled = true;
					return;
				}
				Application.UseWaitCursor = true;
				Application.DoEvents();
				// A selected AssetType sends the search through SearchInstruments. Otherwise
				// CollectMatchingInstruments is used. Both receive the exchange id, which is null
				// when no exchange is selected, and the trimmed, lower-cased query.
				AssetType? at = null;
				if (assetTypeCombo.SelectedItem is AssetType) {
					AssetType a = (AssetType)assetTypeCombo.SelectedItem;
					at = new AssetType?(a);
				}
				ExchangeDescription exchange = FlagTable.ExchangeCombo.SelectedItem as ExchangeDescription;
				string exchangeid = (exchange is ExchangeDescription) ? exchange.ExchangeID : null;
				string query = searchBox.Text.Trim().ToLower();
				List<SearchInstrumentsDescription> ls = null;
				if (at != null) {
					ls = SearchInstruments(at.Value, exchangeid, query);
				}
				else {
					ls = CollectMatchingInstruments(exchangeid, query);
				}
				resultsGrid.PrimaryGrid.Rows.Clear();
				resultsGrid.PrimaryGrid.BeginDataUpdate();
				// Records that BeginDataUpdate has run, so the catch block closes the update
				// again.
				updating = true;
				if (ls != null) {
					SortInstruments(ref ls);
					List<SearchInstrumentsDescription> addedInstruments = new List<SearchInstrumentsDescription>();
					foreach (SearchInstrumentsDescription c in ls) {
						if (c is SearchInstrumentsDescription) {
							if (MatchesFilter(c, ls)) {
								DevComponents.DotNetBar.SuperGrid.GridRow r = CreateResultRow(c);
								if (r is DevComponents.DotNetBar.SuperGrid.GridRow) {
									resultsGrid.PrimaryGrid.Rows.Add(r);
									addedInstruments.Add(c);
								}
							}
						}
					}
					// Second pass: instruments not placed above go under the row FindInstrumentRow
					// finds, or at the top level when none matches. Parents must already be in the
					// grid, so this pass has to follow the first.
					foreach (SearchInstrumentsDescription c in ls) {
						if (!(c is SearchInstrumentsDescription) || addedInstruments.Contains(c)) {
							continue;
						}
						DevComponents.DotNetBar.SuperGrid.GridRow r = CreateResultRow(c);
						if (r == null) {
							continue;
						}
						DevComponents.DotNetBar.SuperGrid.GridRow parent = FindInstrumentRow(c, null);
						if (parent is DevComponents.DotNetBar.SuperGrid.GridRow) {
							parent.Rows.Add(r);
						}
						else {
							resultsGrid.PrimaryGrid.Rows.Add(r);
						}
					}
				}
				((DevComponents.DotNetBar.SuperGrid.GridContainer)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)resultsGrid).PrimaryGrid).ExpandAll();
				updating = false;
				((DevComponents.DotNetBar.SuperGrid.SuperGridControl)resultsGrid).PrimaryGrid.EndDataUpdate();
				loadingPanel.Enabled = true;
			}
			catch (Exception ex) {
				Logger.DFSaxo.Error(ex);
				if (updating)
					resultsGrid.PrimaryGrid.EndDataUpdate();
				loadingPanel.Enabled = true;
			}
			finally {
				// After the guards, every exit returns focus to the search box and clears the wait
				// cursor, including the early return for short queries.
				this.searchBox.Focus();
				Application.UseWaitCursor = false;
				Application.DoEvents();
			}
		}
		#endregion
	}
}
