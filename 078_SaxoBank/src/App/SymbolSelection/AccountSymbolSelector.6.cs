/*
 * Searches for instruments by keyword, asset type and exchange, fills the result grid with them,
 * and turns the rows the user selected into symbol selections for an account. LoadInstruments
 * checks the window and client state, hands off to RestartLoad when called off the UI thread, runs
 * the search, sorts the results, and builds each row through BuildInstrumentRow. OnRefreshTimer
 * stops its timer and then starts a load. RefreshAccountRows walks the grid recursively and
 * appends a symbol for every selected row to multipleSelection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;

namespace App.SymbolSelection
{
	internal sealed partial class AccountSymbolSelector : SymbolSelectionWindow
	{
		#region GetLists
		/// <summary>
		/// Gets the lists.
		/// </summary>
		void LoadInstruments()
		{
			// Any exception during these guard checks abandons the load silently instead of
			// reaching the logger below.
			try
			{
				if (this.IsDisposed)
					return;
				if (null == this.ResultTabItems.TabItem)
					return;
				if (null == client)
					return;
				if (null == client.AllExchanges)
					return;
				if (!client.IsConnected.Value)
					return;

				// Grid work must run on the UI thread, so a call from another thread, such as the
				// timer callback, is marshalled to RestartLoad and this call ends.
				if (InvokeRequired)
				{
					Invoke(new MethodInvoker(RestartLoad));
					return;
				}
			}
			catch
			{
				return;
			}

			// Records whether BeginDataUpdate is still open, so the catch can close it with
			// EndDataUpdate.
			bool updating = false;
			try
			{
				// The panel stays disabled for the load and is re-enabled on the short-keyword,
				// success and error paths.
				this.ResultTabItems.ContentPanel.Enabled = false;

				// Keywords under three characters clear the grid without searching: "AB" empties
				// it, while "ABC" searches.
				if (string.IsNullOrEmpty(this.ResultTabItems._TextBox_Filter.Text) || this.ResultTabItems._TextBox_Filter.Text.Length < 3)
				{
					this.ResultTabItems.Grid.PrimaryGrid.Rows.Clear();
					this.ResultTabItems.ContentPanel.Enabled = true;
					return;
				}

				// DoEvents lets the wait cursor appear before the search blocks the UI thread.
				System.Windows.Forms.Application.UseWaitCursor = true;
				System.Windows.Forms.Application.DoEvents();

				#region Name and Symbol
				// With an asset type selected, SearchInstruments is used; otherwise
				// TordeTroInstruments runs. With no exchange selected, a null ExchangeID is
				// passed.
				Nullable<SaxoBank.AssetType> __asset = null;
				if (assetTypeBox.SelectedItem is SaxoBank.AssetType)
				{
					SaxoBank.AssetType __at = (SaxoBank.AssetType)assetTypeBox.SelectedItem;
					__asset = new Nullable<SaxoBank.AssetType>(__at);
				}

				object _Exchange = exchangeBox.SelectedItem as SaxoBank.ExchangeDescription;
				string _ExchangeID = (_Exchange != null) ? (_Exchange as SaxoBank.ExchangeDescription).ExchangeID : null;

				// " aapl " becomes "AAPL".
				string _Keyword = this.ResultTabItems._TextBox_Filter.Text.Trim().ToUpper();
				#endregion Name and Symbol

				List<SearchInstrumentsDescription> __res = null;
				if (__asset != null)
					__res = this.SearchInstruments(__asset.Value, _ExchangeID, _Keyword);
				else
					__res = this.TordeTroInstruments(_ExchangeID, _Keyword);

				#region Rows
				this.ResultTabItems.Grid.PrimaryGrid.Rows.Clear();
				this.ResultTabItems.Grid.PrimaryGrid.BeginDataUpdate();
				updating = true;

				if (__res != null)
				{
					this.SortInstruments(ref __res);
					// Holds the instruments placed at top level, so the second pass handles only
					// the ones ShouldKeepInstrument rejected.
					List<SearchInstrumentsDescription> alreadyadded = new List<SearchInstrumentsDescription>();

					foreach (SearchInstrumentsDescription __rs in __res)
					{
						if (__rs == null)
							continue;
						if (!this.ShouldKeepInstrument(__rs, __res))
							continue;

						GridRow __row = this.BuildInstrumentRow(__rs);
						if (__row == null)
							continue;

						this.ResultTabItems.Grid.PrimaryGrid.Rows.Add(__row);
						alreadyadded.Add(__rs);
					}
					// Rejected instruments are nested under the GridRow that BuildGridRow returns,
					// or added at top level when it returns anything else.
					foreach (SearchInstrumentsDescription __rs in __res)
					{
						if (__rs == null || alreadyadded.Contains(__rs))
							continue;

						GridRow __row = this.BuildInstrumentRow(__rs);
						if (__row == null)
							continue;
						GridContainer __grcont = this.BuildGridRow(__rs, null);
						if (__grcont is GridRow)
							(__grcont as GridRow).Rows.Add(__row);
						else
							this.ResultTabItems.Grid.PrimaryGrid.Rows.Add(__row);
					}
				}

				// Expanding before EndDataUpdate makes nested rows visible once the grid redraws.
				this.ResultTabItems.Grid.PrimaryGrid.ExpandAll();
				updating = false;
				this.ResultTabItems.Grid.PrimaryGrid.EndDataUpdate();
				#endregion Rows

				#region AllDone
				this.ResultTabItems.ContentPanel.Enabled = true;
				#endregion AllDone
			}
			catch (Exception ex)
			{
				Logger.DFSaxo.Error(ex as Exception);
				if (updating)
					this.ResultTabItems.Grid.PrimaryGrid.EndDataUpdate();
				this.ResultTabItems.ContentPanel.Enabled = true;
			} finally
			{
				// Runs on every exit from the load block, including the short-keyword return, so
				// the cursor is always reset.
				this.ResultTabItems._TextBox_Filter.Focus();
				System.Windows.Forms.Application.UseWaitCursor = false;
				System.Windows.Forms.Application.DoEvents();
			}
		}

		/// <summary>
		/// Gets the instrument.
		/// </summary>
		/// <returns>The grid row of the instrument.</returns>
		private GridRow BuildInstrumentRow(SearchInstrumentsDescription srs)
		{
			// Builds a row of description, symbol, currency, exchange, asset type and identifier.
			// The Tag keeps the source description that CollectSelections reads later. Returns
			// null for null input or on any exception.
			try
			{
				if (srs != null)
				{
					#region Exchange
					string __exchange = srs.ExchangeName;
					// An empty exchange name falls back to a lookup by ExchangeID in
					// client.ExchangeList.
					if (string.IsNullOrEmpty(__exchange))
					{
						#region Get From All Exchanges
						if (null != client.ExchangeList)
						{
							object __exchobj = client.ExchangeList.FirstOrDefault(c => c.ExchangeID == srs.ExchangeID);
							if (__exchobj != null)
							{
								__exchange = (__exchobj as SaxoBank.ExchangeDescription).Name;
							}
						}
						#endregion Get From All Exchanges
					}

					if (!string.IsNullOrEmpty(srs.ExchangeID))
					{
						// Name "Nasdaq" with ID "NASDAQ" gives "Nasdaq<NASDAQ>"; when no name is
						// found the result is "<NASDAQ>".
						__exchange = string.Format("{0}<{1}>", __exchange, srs.ExchangeID).Trim();
					}
					#endregion Exchange

					var __gr = new GridRow(srs.Description, srs.Symbol, srs.CurrencyCode, __exchange,
						srs.AssetType == null ? string.Empty : srs.AssetType.Value.ToString(), srs.Identifier);
					__gr.Tag = srs;
					return __gr;
				}
			}
			catch (Exception ex)
			{
				Logger.DFSaxo.Error(ex as Exception);
			}
			return null;
		}

		void OnRefreshTimer(object c)
		{
			#region Dispose
			if (this.refreshTimer != null)
			{
				// Change(-1, -1) stops further callbacks before the timer is disposed, so the
				// timer fires only once per load.
				this.refreshTimer.Change(-1, -1);
				this.refreshTimer.Dispose();
			}
			#endregion Dispose

			LoadInstruments();
		}
		#endregion GetLists
		#region Fill the List of Symbols
		/// <summary>
		/// Starts from the top-level rows. multipleSelection is appended to here and not cleared.
		/// </summary>
		private void RefreshAccountRows(SaxoBank.AccountDetails accountDetails)
		{
			if (accountDetails == null)
				return;
			CollectSelections(accountDetails, this.ResultTabItems.Grid.PrimaryGrid.Rows);
			return;
		}
		private void CollectSelections(SaxoBank.AccountDetails accountDetails, GridItemsCollection ver = null)
		{
			if (accountDetails == null)
				return;
			if (ver == null)
				return;

			// Only selected rows are resolved; child rows are visited whether or not their parent
			// is selected.
			foreach (var __gel in ver)
			{
				var __row = (GridRow)__gel;
				if (__row == null)
					continue;

				var __srs = __row.Tag as SearchInstrumentsDescription;
				if (__row.IsSelected && __srs != null)
				{
					var __symbol = CreateSelection(__srs, accountDetails);
					if (__symbol != null)
						multipleSelection.Add(__symbol);
				}

				CollectSelections(accountDetails, __row.Rows);
			}
		}
		private DataFeed.SymbolSelection CreateSelection(SearchInstrumentsDescription srs, SaxoBank.AccountDetails accountDetails)
		{
			if (srs == null)
				return null;
			// GetSymbol may return null, and CollectSelections skips such results.
			return srs.GetSymbol(client, accountDetails);
		}
		#endregion Fill the List of Symbols
	}
}
