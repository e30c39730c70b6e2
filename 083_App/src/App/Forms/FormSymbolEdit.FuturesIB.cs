/*
 * Handles the contract editor's futures actions: saving a futures contract definition through a
 * connected data feed, and reloading futures lists. SaveContractClick needs an open Connection2
 * and a connected feed, offering the connect dialog once before giving up. It builds a
 * FuturesSymbol from the combos, the checked search items and two database lookups, then hands it
 * to a FeedLoadState that loads on a background task. RefreshClick disables the form around
 * LoadBankFutures, which reloads either one market and futures pair or everything after the user
 * confirms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using beeUI;
using LannoVia;
using MySql.Data.MySqlClient;
using FormText = SymbolManager2.Resources.Forms.Common;
using NewSecuritiesText = SymbolManager2.Resources.NewSecurities.Common;

namespace App.Forms
{
	internal sealed partial class ContractEditorForm2 : DevComponents.DotNetBar.Metro.MetroForm
	{
		/// <summary>
		/// Returns silently when Connection2 is null or not open; nothing is shown to the user.
		/// </summary>
		private void SaveContractClick(object sender, EventArgs e)
		{
			FeedLoadState state = new FeedLoadState();
			state.Form = this;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(DataFeedForm.LookupText(9L, 1, 851693659), out state.Feed))
			{
				state.Feed = null;
			}
			if (state.Feed == null)
			{
				using (SymbolManager2.Forms.FrmConnectDataFeed frmConnectDataFeed = new SymbolManager2.Forms.FrmConnectDataFeed())
				{
					frmConnectDataFeed.ShowDialog();
				}
			}
			// The feed is looked up again after the connect dialog so that a feed connected there
			// is picked up; if it is still missing, a message is shown and nothing is saved.
			if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(DataFeedForm.LookupText(4L, 3, 851693657), out state.Feed))
			{
				state.Feed = null;
			}
			if (state.Feed == null)
			{
				beeDialogs.ShowTaskMessage(FormText.MessageCaption(), FormText.DataFeedNotConnected(), true, null);
				return;
			}
			DataFeed.FuturesSymbol data = new DataFeed.FuturesSymbol
			{
				BrokerCostsID = SymbolComboHelper.GetSelectedValue(contractState.BrokerCostsCombo),
				IW_Market = GetSelectedValue(),
				IW_Type = GetFuturesValue(),
				IW_Search = new List<string>()
			};
			// Only checked items from the search list end up in IW_Search.
			foreach (ListViewItem item in contractState.SearchList.Items)
			{
				if (item.Checked)
				{
					data.IW_Search.Add(item.Text);
				}
			}
			// Both stay -1 when the first query returns no row, and that -1 is then passed to the
			// second query and to GetSymbolSelectionFromSymbolManagerID.
			int num = -1;
			int symList = -1;
			using (MySqlCommand mySqlCommand = new MySqlCommand(StringDecoder.Decode('È', 1, 1455497767, 6), ConnectionHolder.Connection2))
			{
				mySqlCommand.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 3, 5L, 'Â'), MySqlDbType.Int32)
				{
					Value = contractState.SymbolId
				});
				using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
				{
					if (mySqlDataReader.Read())
					{
						// Columns are read by position (2, 3, 4, 6, 7), so changing the order of
						// the query's result columns would silently change these values.
						num = mySqlDataReader.GetInt32(2);
						data.PointValue = mySqlDataReader.GetDouble(3);
						data.LotSize = mySqlDataReader.GetDouble(4);
						symList = mySqlDataReader.GetInt32(6);
						data.TickID = mySqlDataReader.GetInt32(7);
					}
					mySqlDataReader.Close();
				}
			}
			using (MySqlCommand mySqlCommand2 = new MySqlCommand(DataFeedForm.LookupText(13L, 6, 851695575), ConnectionHolder.Connection2))
			{
				mySqlCommand2.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 6, 9L, ' '), MySqlDbType.Int32)
				{
					Value = symList
				});
				using (MySqlDataReader mySqlDataReader2 = mySqlCommand2.ExecuteReader())
				{
					if (mySqlDataReader2.Read())
					{
						// IB_Currency keeps its default when no row matches symList.
						data.IB_Currency = mySqlDataReader2.GetString(0);
					}
					mySqlDataReader2.Close();
				}
			}
			List<DataFeed.BrokerOrderParameters> accounts = state.Feed.GetAllAccounts();
			// Passes the first account, or null when the account list is null or empty.
			state.Selection = state.Feed.GetSymbolSelectionFromSymbolManagerID(num, accounts?.FirstOrDefault());
			if (state.Selection == null)
			{
				beeDialogs.ShowTaskMessage(FormText.MessageCaption(), FormText.SymbolNotFound(), true, null);
				return;
			}
			// FuturesData is reset so that it holds exactly the one new entry.
			if (state.Selection.FuturesData == null)
			{
				state.Selection.FuturesData = new List<DataFeed.FuturesSymbol>();
			}
			else
			{
				state.Selection.FuturesData.Clear();
			}
			state.Selection.FuturesData.Add(data);
			// The form, feed and selection travel in state to the background work. Result is
			// cleared before the task starts.
			contractState.ConnectButton.Enabled = false;
			Cursor = Cursors.WaitCursor;
			state.Result = null;
			// With default continuation options, OnFuturesLoaded runs after LoadFutures ends,
			// whether it completed or faulted.
			Task.Factory.StartNew(state.LoadFutures).ContinueWith(state.OnFuturesLoaded);
		}

		private void RefreshClick(object sender, EventArgs e)
		{
			string market = GetSelectedValue();
			string futures = GetFuturesValue();
			// With no market or futures selected, the full reload runs only if the choice dialog
			// returns 100. Any other answer returns before the form is disabled.
			if (!string.IsNullOrEmpty(market) && !string.IsNullOrEmpty(futures))
			{
				Enabled = false;
				Application.UseWaitCursor = true;
				// DoEvents lets the disabled form and wait cursor paint before the synchronous
				// reload blocks the UI thread.
				Application.DoEvents();
				LoadBankFutures(market, futures);
			}
			else if (SymbolManager2.Properties.Resources.ShowChoiceDialog(NewSecuritiesText.ReloadFuturesTitle(), NewSecuritiesText.ReloadFuturesText(), new string[2] { FormText.YesButton(), FormText.NoButton() }, null, DataFeedForm.LookupText(0L, 7, 851695586), DataFeedForm.LookupText(12L, 3, 851695590), false, DataFeedForm.LookupText(15L, 3, 851695590), 230, 220) == 100)
			{
				Enabled = false;
				Application.UseWaitCursor = true;
				Application.DoEvents();
				LoadBankFutures(null, null);
			}
			else
			{
				return;
			}
			Enabled = true;
			Application.UseWaitCursor = false;
			Application.DoEvents();
		}

		private void LoadBankFutures(string market, string futures)
		{
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			DataFeed.IDataFeed dataFeed;
			if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(DataFeedForm.LookupText(6L, 0, 851693658), out dataFeed))
			{
				dataFeed = null;
			}
			if (dataFeed == null)
			{
				using (SymbolManager2.Forms.FrmConnectDataFeed frmConnectDataFeed = new SymbolManager2.Forms.FrmConnectDataFeed())
				{
					frmConnectDataFeed.ShowDialog();
				}
			}
			if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(DataFeedForm.LookupText(14L, 3, 851693657), out dataFeed))
			{
				dataFeed = null;
			}
			if (dataFeed == null)
			{
				beeDialogs.ShowTaskMessage(FormText.MessageCaption(), FormText.DataFeedNotConnected(), true, null);
				return;
			}
			// Only a LannoVia feed can reload futures; any other feed type gets the same
			// not-connected message.
			LannoVia bank = dataFeed as LannoVia;
			if (bank == null)
			{
				beeDialogs.ShowTaskMessage(FormText.MessageCaption(), FormText.DataFeedNotConnected(), true, null);
				return;
			}
			// Any exception from the reload or the list refresh is swallowed, so RefreshClick
			// still re-enables the form.
			try
			{
				if (!string.IsNullOrEmpty(market) && !string.IsNullOrEmpty(futures))
				{
					bank.ReloadFutures(market, futures);
					LoadItemsFromDatabase(market, futures);
				}
				else
				{
					// The full reload also calls RefreshRecords, which the single-pair path does
					// not.
					bank.PrecaricaFutures();
					LoadItemsFromDatabase(null, null);
					RefreshRecords();
				}
			}
			catch
			{
			}
		}
	}
}
