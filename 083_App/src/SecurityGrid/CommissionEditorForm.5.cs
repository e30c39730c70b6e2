/*
 * Three click-driven routines on the commission editor load broker futures data through a data
 * feed looked up by key in DataFeed.DataManager.ConnectedDataFeeds. Each needs
 * ConnectionHolder.Connection2 to be open. If no feed is found, each shows FrmConnectDataFeed
 * modally and looks again before giving up with a message. LoadFuturesSymbolsClick builds a
 * FuturesSymbol from the form's selections and two database queries, then loads the chain on a
 * background task that shares a ChainLoadContext with its continuation. OnTestConnectionClick
 * disables the form around ReloadBrokerFutures, which reloads either one market/type pair or,
 * after confirmation, everything.
 */
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManager2.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SecurityGrid
{
	internal sealed partial class CommissionEditorForm : MetroForm
	{
		private void LoadFuturesSymbolsClick(object m, EventArgs @as)
		{
			// The context carries the feed, selection and result from this method to
			// LoadFuturesChain and OnChainLoaded, so its fields must be filled before the task
			// starts.
			CommissionEditorForm.ChainLoadContext context = new CommissionEditorForm.ChainLoadContext();
			context.Owner = this;
			// Returns silently, with no message, when the database connection is missing or not
			// open.
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(LegendForm.DecodeStringAlt(6L, 10, 4, 1476780863), out context.DataFeed))
			{
				context.DataFeed = null;
			}
			if (context.DataFeed == null)
			{
				using (FrmConnectDataFeed frmConnectDataFeed = new FrmConnectDataFeed())
				{
					frmConnectDataFeed.ShowDialog();
				}
			}
			// The lookup is repeated because the dialog may have connected a feed. The out value
			// is forced to null on failure so the check below treats it as missing.
			if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(LegendForm.DecodeStringAlt(11L, 6, 3, 1476780856), out context.DataFeed))
			{
				context.DataFeed = null;
			}
			if (context.DataFeed == null)
			{
				beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.ႤႷႷ(), SymbolManager2.Resources.Forms.Common.ႼႷ(), true, null);
				return;
			}
			DataFeed.FuturesSymbol futuresSymbol = new DataFeed.FuturesSymbol
			{
				BrokerCostsID = ComboBoxHelper.GetSelectedValue(this.SymbolComboBox),
				IW_Market = this.GetSelectedMarketValue(),
				IW_Type = this.GetSelectedFutureValue(),
				IW_Search = new List<string>()
			};
			// Only checked items become search terms. If none are checked, an empty list is passed
			// on.
			foreach (object obj in this.brokerPanel.checkList.Items)
			{
				ListViewItem listViewItem = (ListViewItem)obj;
				if (listViewItem != null && listViewItem.Checked)
				{
					futuresSymbol.IW_Search.Add(listViewItem.Text);
				}
			}
			// Both stay -1 if the first query returns no row. num is then used as the
			// symbol-manager ID and num2 as the second query's parameter.
			int num = -1;
			int num2 = -1;
			using (MySqlCommand mySqlCommand = new MySqlCommand(BrokersForm.DecodeLookupString(4, 509996576, null), ConnectionHolder.Connection2))
			{
				mySqlCommand.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.Ⴗ(3, null, typeof(CommissionEditorForm.ChainLoadContext), 1750130643), MySqlDbType.Int32)
				{
					Value = this.Code
				});
				using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
				{
					// Only the first row is read. Columns 2 and 6 give the two IDs, and columns 3,
					// 4 and 7 give the point value, lot size and tick ID.
					if (mySqlDataReader.Read())
					{
						num = mySqlDataReader.GetInt32(2);
						futuresSymbol.PointValue = mySqlDataReader.GetDouble(3);
						futuresSymbol.LotSize = mySqlDataReader.GetDouble(4);
						num2 = mySqlDataReader.GetInt32(6);
						futuresSymbol.TickID = mySqlDataReader.GetInt32(7);
					}
					mySqlDataReader.Close();
				}
			}
			using (MySqlCommand mySqlCommand2 = new MySqlCommand(LegendForm.DecodeStringAlt(15L, 4, 6, 1476781611), ConnectionHolder.Connection2))
			{
				mySqlCommand2.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.Ⴗ(5, null, typeof(CommissionEditorForm.ChainLoadContext), 1750130645), MySqlDbType.Int32)
				{
					Value = num2
				});
				using (MySqlDataReader mySqlDataReader2 = mySqlCommand2.ExecuteReader())
				{
					// With no matching row, IB_Currency is left unset.
					if (mySqlDataReader2.Read())
					{
						futuresSymbol.IB_Currency = mySqlDataReader2.GetString(0);
					}
					mySqlDataReader2.Close();
				}
			}
			// The first account from GetAllAccounts is passed. If that call returns null, the
			// null-conditional passes null as the account.
			context.Selection = context.DataFeed.GetSymbolSelectionFromSymbolManagerID(num, context.DataFeed.GetAllAccounts()?.FirstOrDefault<DataFeed.BrokerOrderParameters>());
			if (context.Selection == null)
			{
				beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.ႤႷႷ(), SymbolManager2.Resources.Forms.Common.ႼႣ(), true, null);
				return;
			}
			// Existing FuturesData is cleared so the selection carries exactly the one symbol
			// built above.
			if (context.Selection.FuturesData == null)
			{
				context.Selection.FuturesData = new List<DataFeed.FuturesSymbol>();
			}
			else
			{
				context.Selection.FuturesData.Clear();
			}
			context.Selection.FuturesData.Add(futuresSymbol);
			// Nothing in this method restores the button or cursor once the task is started.
			this.brokerPanel.helpButton.Enabled = false;
			this.Cursor = Cursors.WaitCursor;
			// Cleared before the task starts, so only LoadFuturesChain fills it for this run.
			context.Futures = null;
			Task.Factory.StartNew(new Action(context.LoadFuturesChain)).ContinueWith(new Action<Task>(context.OnChainLoaded));
		}

		private void OnTestConnectionClick(object m, EventArgs @as)
		{
			string market = this.GetSelectedMarketValue();
			string future = this.GetSelectedFutureValue();
			// A targeted reload needs both market and type. Otherwise the user is asked, and only
			// a dialog result of 100 continues with a full reload.
			if (!string.IsNullOrEmpty(market) && !string.IsNullOrEmpty(future))
			{
				base.Enabled = false;
				Application.UseWaitCursor = true;
				// DoEvents lets the disabled form and wait cursor show before the synchronous
				// reload blocks the UI thread.
				Application.DoEvents();
				this.ReloadBrokerFutures(market, future);
			}
			else
			{
				if (beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.NewSecurities.Common.ႷႤ(), SymbolManager2.Resources.NewSecurities.Common.ႷႭ(), new string[]
				{
					SymbolManager2.Resources.Forms.Common.ႤႤႼ(),
					SymbolManager2.Resources.Forms.Common.ႤႷႥ()
				}, null, LegendForm.DecodeStringAlt(13L, 27, 4, 1476781565), LegendForm.DecodeStringAlt(9L, 12, 6, 1476781567), false, LegendForm.DecodeStringAlt(5L, 7, 3, 1476781562)) != 100)
				{
					// On this path the form was never disabled, so returning here leaves nothing
					// to restore.
					return;
				}
				base.Enabled = false;
				Application.UseWaitCursor = true;
				Application.DoEvents();
				this.ReloadBrokerFutures(null, null);
			}
			// Runs after either reload path to undo the disabled state and wait cursor.
			base.Enabled = true;
			Application.UseWaitCursor = false;
			Application.DoEvents();
		}

		private void ReloadBrokerFutures(string m, string @as)
		{
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			DataFeed.IDataFeed dataFeed;
			if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(LegendForm.DecodeStringAlt(6L, 15, 0, 1476780859), out dataFeed))
			{
				dataFeed = null;
			}
			if (dataFeed == null)
			{
				using (FrmConnectDataFeed frmConnectDataFeed = new FrmConnectDataFeed())
				{
					frmConnectDataFeed.ShowDialog();
				}
			}
			if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(LegendForm.DecodeStringAlt(1L, 12, 0, 1476780859), out dataFeed))
			{
				dataFeed = null;
			}
			if (dataFeed == null)
			{
				beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.ႤႷႷ(), SymbolManager2.Resources.Forms.Common.ႼႷ(), true, null);
				return;
			}
			// Reloading needs the LannoVia feed; any other feed type gets the same message as no
			// feed at all.
			LannoVia.LannoVia lannovia = dataFeed as LannoVia.LannoVia;
			if (lannovia == null)
			{
				beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.ႤႷႷ(), SymbolManager2.Resources.Forms.Common.ႼႷ(), true, null);
				return;
			}
			try
			{
				// If either value is empty, PrecaricaFutures reloads everything, SaveRecords gets
				// nulls and LoadSymbolData refreshes the form. The targeted path saves only that
				// pair and does not reload symbol data.
				if (string.IsNullOrEmpty(m) || string.IsNullOrEmpty(@as))
				{
					lannovia.PrecaricaFutures();
					this.SaveRecords(null, null);
					this.LoadSymbolData();
				}
				else
				{
					lannovia.ReloadFutures(m, @as);
					this.SaveRecords(m, @as);
				}
			}
			catch
			{
			}
		}
	}
}
