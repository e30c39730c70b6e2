/*
 * Loads options-chain data for the broker record being edited. It checks that the MySQL connection
 * is open, finds a connected data feed (showing a connect dialog once if none is found) and reads
 * the record's row from the database. That row, lookup tables of security types and currencies,
 * and the values in the form's controls fill an OptionsSymbol whose IB_Symbol describes the
 * contract. The result is attached to the feed's symbol selection in a shared LoadState. The form
 * is then disabled, a progress window is shown, and a background thread runs the chain fetch from
 * that same LoadState.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using MySql.Data.MySqlClient;

namespace ComboEditing
{
	internal sealed partial class BrokerEntryForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		/// <summary>
		/// Every early return happens before the form is disabled, so a failed check leaves the
		/// form usable. A missing or closed database connection ends the method without any
		/// message.
		/// </summary>
		private void LoadFeedData(object sender, EventArgs e)
		{
			// LoadState carries the feed, selection, chain and worker thread between this method
			// and the background fetch, and Owner links it back to this form.
			LoadState state = new LoadState();
			state.Owner = this;
			if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
			{
				return;
			}

			if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193403, 7, typeof(SymbolManager2.Resources.Forms.FuturesPanel), 8), out state.DataFeed))
			{
				state.DataFeed = null;
			}
			// When no feed is found, the connect dialog opens modally and the feed table is
			// checked again. Only a second miss produces the no-data-feed message.
			if (state.DataFeed == null)
			{
				using (SymbolManager2.Forms.FrmConnectDataFeed connectForm = new SymbolManager2.Forms.FrmConnectDataFeed())
				{
					connectForm.ShowDialog();
				}
			}

			if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193403, 7, typeof(ControlKeyBinder.TextBoxHandler), 8), out state.DataFeed))
			{
				state.DataFeed = null;
			}
			if (state.DataFeed == null)
			{
				CommissionEntryForm.ShowMessageForm<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.GetCaption(), SymbolManager2.Resources.Forms.Common.GetNoDataFeedText(), true, null, 512, 628);
				return;
			}

			// FirstOrDefault gives null when the feed reports no accounts, and that null is passed
			// on to the symbol lookup.
			BrokerOrderParameters account = state.DataFeed.GetAllAccounts().FirstOrDefault<BrokerOrderParameters>();
			// The combo's index is cast straight to the enum, so the combo's items must follow the
			// enum's order. An index of -1, meaning nothing is selected, becomes an undefined enum
			// value.
			OptionsSymbol optionsSymbol = new OptionsSymbol
			{
				ChainDownloadMode = (OptionsChainDownloadMode)brokerRecord.chainModeList.SelectedIndex,
				IB_Symbol = new SymbolSelection
				{
					DataFeed = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193398, 10, typeof(BrokerGridPanel.BrokerDataLoader), 5),
					BrokerCostsID = ComboItemHelper.GetSelectedValue(downloadModeCombo),
					BrokerOrderParameters = account
				}
			};

			// These -1 values stay in place when the query returns no row for brokerId. A -1 class
			// or method code matches none of the branches below.
			int symbolManagerId = -1;
			int securityTypeId = -1;
			int optionClassCode = -1;
			int calcMethodCode = -1;

			using (MySqlCommand command = new MySqlCommand(ParameterNames.DecodeString(8, 376852417, null), ConnectionHolder.Connection))
			{
				MySqlParameter idParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193033, 2, typeof(CommissionEntryForm), 8), MySqlDbType.Int32);
				idParameter.Value = brokerId;
				command.Parameters.Add(idParameter);
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					// Only the first row is used. Columns are read by position, so the query's
					// column order must match these indices, and GetInt32 throws on a NULL value.
					if (reader.Read())
					{
						symbolManagerId = reader.GetInt32(2);
						securityTypeId = reader.GetInt32(3);
						optionsSymbol.IB_Symbol.PointValue = SymbolManager2.Resources.Forms.FormCategories.ReadNumber<DbDataReader>(reader, 4, 521, 607);
						optionsSymbol.IB_Symbol.LotSize = SymbolManager2.Resources.Forms.FormCategories.ReadNumber<DbDataReader>(reader, 5, 287, 329);
						optionClassCode = reader.GetInt32(6);
						calcMethodCode = reader.GetInt32(7);
						optionsSymbol.IB_Symbol.CurrencyID = reader.GetInt32(9);
						optionsSymbol.IB_Symbol.TickID = reader.GetInt32(10);
					}
					reader.Close();
				}
			}

			state.Selection = state.DataFeed.GetSymbolSelectionFromSymbolManagerID(symbolManagerId, account);
			// If the feed finds no selection for symbolManagerId, the method stops here with the
			// symbol-not-found message.
			if (state.Selection == null)
			{
				CommissionEntryForm.ShowMessageForm<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.GetCaption(), SymbolManager2.Resources.Forms.Common.GetSymbolNotFoundText(), true, null, 419, 471);
				return;
			}

			// Any code other than 0 or 1 leaves Style at the value a new OptionsSymbol starts
			// with.
			if (optionClassCode == 0)
			{
				optionsSymbol.Style = OptionClass.American;
			}
			else if (optionClassCode == 1)
			{
				optionsSymbol.Style = OptionClass.European;
			}

			// Codes outside 0 to 5, including the -1 default, leave Method unchanged.
			switch (calcMethodCode)
			{
			case 0:
				optionsSymbol.Method = OptionCalcMethod.BS;
				break;
			case 1:
				optionsSymbol.Method = OptionCalcMethod.Black76;
				break;
			case 2:
				optionsSymbol.Method = OptionCalcMethod.CRR;
				break;
			case 3:
				optionsSymbol.Method = OptionCalcMethod.BJ;
				break;
			case 4:
				optionsSymbol.Method = OptionCalcMethod.BAW;
				break;
			case 5:
				optionsSymbol.Method = OptionCalcMethod.Trinomial;
				break;
			}

			// Maps security-type id to name. Rows with a NULL in either column are skipped, and a
			// repeated id makes Dictionary.Add throw.
			Dictionary<int, string> securityTypes = new Dictionary<int, string>();
			using (MySqlCommand command = new MySqlCommand(ParameterNames.DecodeString(8, 376852470, null), ConnectionHolder.Connection))
			{
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						if (reader.IsDBNull(0) || reader.IsDBNull(1))
						{
							continue;
						}
						securityTypes.Add(reader.GetInt32(0), reader.GetString(1));
					}
					reader.Close();
				}
			}

			string securityType;
			// An id missing from the table, such as -1 when no broker row was read, leaves
			// SecurityType as it was.
			if (securityTypes.TryGetValue(securityTypeId, out securityType))
			{
				optionsSymbol.IB_Symbol.SecurityType = securityType;
			}

			// Built the same way as the security-type table and keyed by the CurrencyID read from
			// column 9.
			Dictionary<int, string> currencies = new Dictionary<int, string>();
			using (MySqlCommand command = new MySqlCommand(SymbolManager2.Properties.Resources.DecodeString(2042843518, null, 1), ConnectionHolder.Connection))
			{
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						if (reader.IsDBNull(0) || reader.IsDBNull(1))
						{
							continue;
						}
						currencies.Add(reader.GetInt32(0), reader.GetString(1));
					}
					reader.Close();
				}
			}

			string currency;
			if (currencies.TryGetValue(optionsSymbol.IB_Symbol.CurrencyID, out currency))
			{
				optionsSymbol.IB_Symbol.Currency = currency;
			}

			// The remaining fields come from the form's controls or are set to empty or neutral
			// values: no expiry, right or strike, and a weight of 1.
			optionsSymbol.IB_Symbol.Exchange = codeTextBox.Text;
			optionsSymbol.IB_Symbol.Expiry = DateTime.MinValue;
			optionsSymbol.IB_Symbol.IncludeExpired = false;
			optionsSymbol.IB_Symbol.LocalSymbol = string.Empty;
			optionsSymbol.IB_Symbol.LotSize = optionsSymbol.LotSize;
			optionsSymbol.IB_Symbol.PointValue = optionsSymbol.PointValue;
			optionsSymbol.IB_Symbol.MarketIDs.Clear();
			double multiplier = valueInput.Value;
			// The number format comes from GetNumberFormat rather than the thread's current
			// culture.
			optionsSymbol.IB_Symbol.Multiplier = multiplier.ToString((IFormatProvider)SymbolManager2.DataManagerExt.GetNumberFormat(97, 29));
			optionsSymbol.IB_Symbol.OptionsData = null;
			optionsSymbol.IB_Symbol.OrderType = default(OrderType);
			optionsSymbol.IB_Symbol.PrimaryExchange = brokerRecord.primaryExchangeBox.Text;
			optionsSymbol.IB_Symbol.Right = string.Empty;
			optionsSymbol.IB_Symbol.strExpiry = string.Empty;
			optionsSymbol.IB_Symbol.Strike = 0d;
			optionsSymbol.IB_Symbol.Symbol = nameTextBox.Text;
			optionsSymbol.IB_Symbol.TickID = -1;
			optionsSymbol.IB_Symbol.Timezone = string.Empty;
			optionsSymbol.IB_Symbol.TradingClass = descriptionTextBox.Text;
			optionsSymbol.IB_Symbol.Weight = 1d;
			optionsSymbol.IB_Symbol.StrikeMultiplier = ((DevComponents.Editors.DoubleInput)amountInput).Value;
			optionsSymbol.IB_Symbol.SmartExchangeCombo = brokerRecord.smartComboCheckBox.Checked;

			// The symbol is attached to the selection and OptionChain is cleared before any worker
			// exists.
			state.Selection.OptionsData = optionsSymbol;
			state.OptionChain = null;
			// The form is disabled with a wait cursor while the fetch runs, and this method never
			// re-enables it.
			Enabled = false;
			Cursor = Cursors.WaitCursor;
			state.WorkerThread = null;
			// The progress window receives state.WaitForWorker as its callback, which is bound to
			// the same LoadState that will hold the worker thread.
			brokerRecord.progressForm = new frmProgress(ColumnMappingWizard.DecodeString(1, null, 1188770841), true, new Action(state.WaitForWorker));
			brokerRecord.progressForm.ChangeText(string.Empty);
			brokerRecord.progressForm.NotifySetup(100);
			brokerRecord.progressForm.Show();
			// The fetch runs on its own thread so the UI thread stays free to show the progress
			// window. The thread is stored in state before it starts.
			state.WorkerThread = new Thread(new ThreadStart(state.FetchOptionChain));
			state.WorkerThread.Start();
		}
	}
}
