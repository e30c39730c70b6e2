/*
 * Edits one symbol record tied to a security and stores it in MySQL through the shared connection
 * in ConnectionHolder.cn. The constructor fills the market list and the broker-costs combo, then
 * LoadData reads the stored version and the symbol row into the controls. OnOkClick takes one of
 * two paths, chosen by model.IsNew (set from costsOnly). One path inserts or updates the symbol
 * and then runs SaveCommissions inside one transaction. The other path only changes the security's
 * broker-costs value. OnOptionChainClick builds an option selection from database rows and form
 * fields and asks a connected data feed for a chain, while the static helpers run single writes or
 * an ownership check without a form instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MySql.Data.MySqlClient;
using beeUI;
using DataFeed;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace App.Forms
{
	internal sealed class SymbolEditForm2 : DevComponents.DotNetBar.Metro.MetroForm
	{
		/// <summary>
		/// A value below 1 means no stored symbol, so LoadData reads nothing and OnOkClick inserts
		/// instead of updating; InsertSymbol replaces it with the new row id.
		/// </summary>
		private Int32 symbolId;
		private IContainer components;
		private beeTableLayoutPanel tableLayoutPanel;
		private Label marketLabel;
		private TextBoxX underlyingMarketTextBox;
		private ComboBoxEx marketComboBox;
		private StyleManagerAmbient styleManagerAmbient;
		/// <summary>
		/// Holds most controls together with Id (the security id), Version (the broker-costs value
		/// loaded from the database) and IsNew (the costs-only switch).
		/// </summary>
		private ContractEditorForm.FormModel model;

		public Int32 SymbolId
		{
			get { return symbolId; }
		}

		/// <summary>
		/// The order matters: InitializeComponent creates the controls that model refers to, and
		/// both FillMarkets and FillSymbolCombo must fill their combos before LoadData tries to
		/// select items in them.
		/// </summary>
		public SymbolEditForm2(Int32 symbolId, Int32 securityId, String caption, Boolean costsOnly)
		{
			model = new ContractEditorForm.FormModel();
			// Sentinel values stay in place if LoadData returns early or finds no rows.
			this.symbolId = -1;
			model.Id = -1;
			model.Version = -1;
			InitializeComponent();
			this.Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OptionsPanel.LookupText(5L, 224314724, caption, 0), DataFeedForm2.DecodeText(18, 1071696222, 3)));
			model.NameLabel.Text = caption;
			this.symbolId = symbolId;
			model.Id = securityId;
			FillMarkets();
			underlyingMarketTextBox.Text = String.Empty;
			model.NameEditor.Text = String.Empty;
			SymbolComboHelper.FillSymbolCombo(model.ExchangeCombo);
			LoadData();
			// In costs-only mode the symbol fields are disabled, so only the broker-costs combo
			// can change and OnOkClick takes the second path.
			model.IsNew = costsOnly;
			marketComboBox.Enabled = !costsOnly;
			underlyingMarketTextBox.Enabled = !costsOnly;
			model.NameEditor.Enabled = !costsOnly;
		}

		/// <summary>
		/// Sizes the drop-down to the widest market name. For example, with a combo 120 px wide and
		/// a longest item of 180 px, DropDownWidth becomes 180 plus the scroll bar width plus 8.
		/// Errors are logged rather than thrown, and EndUpdate in finally keeps the combo from
		/// staying suspended.
		/// </summary>
		private void FillMarkets()
		{
			try
			{
				Int32 maxWidth = 0;
				marketComboBox.BeginUpdate();
				marketComboBox.Items.Clear();
				foreach (String market in OblaRel.OblaRel.DerivateMarkets)
				{
					marketComboBox.Items.Add(market);
					Size size = TextRenderer.MeasureText(market, this.Font);
					maxWidth = Math.Max(maxWidth, size.Width);
				}
				marketComboBox.DropDownWidth = marketComboBox.Width;
				if (maxWidth > marketComboBox.Width)
					marketComboBox.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
				// With at least one item, the first market stays selected unless LoadData picks a
				// stored one.
				if (marketComboBox.Items.Count > 0)
					marketComboBox.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				zalneBex.Logger.SymbolManager.Error(ex);
			}
			finally
			{
				marketComboBox.EndUpdate();
			}
		}

		private void LoadData()
		{
			// A new symbol or a closed connection leaves the fields empty and Version at -1.
			if (symbolId < 1 || ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
				return;

			model.Version = -1;
			// Reads the broker-costs value stored for this security and the current user, and only
			// the first column of the first row is used; with no row, Version stays -1 and the
			// symbol row's column 6 is used further down.
			using (MySqlCommand command = new MySqlCommand(SymbolComboHelper.DecryptString(1814564471, 3, 9L, '\u0089'), ConnectionHolder.cn))
			{
				command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373797, null, 5, 0L), MySqlDbType.Int32) { Value = model.Id });
				command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373802, null, 3, 3L), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
						model.Version = reader.GetInt32(0);
					reader.Close();
				}
			}

			using (MySqlCommand command = new MySqlCommand(StringLookup.Get(961373085, null, 1, 6L), ConnectionHolder.cn))
			{
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 2, 9L, '\u009F'), MySqlDbType.Int32) { Value = symbolId });
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						// Columns are read by position (3 market, 4 underlying market, 7 or 5
						// name, 6 version), so changing the column order of the query breaks these
						// reads.
						SelectMarket(reader.GetString(3));
						if (!reader.IsDBNull(4))
							underlyingMarketTextBox.Text = reader.GetString(4);
						// Column 7 wins over column 5; if both are null the editor stays empty.
						if (!reader.IsDBNull(7))
							model.NameEditor.Text = reader.GetString(7);
						else if (!reader.IsDBNull(5))
							model.NameEditor.Text = reader.GetString(5);
						// This is the fallback used only when the per-user query returned no row.
						if (model.Version < 0)
							model.Version = reader.GetInt32(6);
						// Selects the broker-costs item whose value equals Version.
						SymbolComboHelper.SelectItemByValue(model.ExchangeCombo, model.Version);
					}
					reader.Close();
				}
			}
		}

		/// <summary>
		/// An empty market or one missing from the list leaves the current selection unchanged.
		/// </summary>
		private void SelectMarket(String market)
		{
			if (String.IsNullOrEmpty(market))
				return;
			Int32 index = marketComboBox.Items.IndexOf(market);
			if (index >= 0)
				marketComboBox.SelectedIndex = index;
		}

		/// <summary>
		/// Returns null when nothing is selected or the item is not a string.
		/// </summary>
		private String GetSelectedMarket()
		{
			return marketComboBox.SelectedItem as String;
		}

		private void OnOkClick(Object sender, EventArgs e)
		{
			// Both paths need a stored security id; without one, or without an open connection,
			// the click does nothing and the dialog stays open.
			if (model.Id < 1 || ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
				return;

			if (!model.IsNew)
			{
				// Empty fields stay null rather than becoming empty strings when they are passed
				// to the symbol queries.
				Object underlyingMarket = null;
				Object underlyingStock = null;
				if (!String.IsNullOrEmpty(underlyingMarketTextBox.Text))
					underlyingMarket = underlyingMarketTextBox.Text;
				if (!String.IsNullOrEmpty(model.NameEditor.Text))
					underlyingStock = model.NameEditor.Text;

				Boolean saved = false;
				// InsertSymbol sets symbolId before the commit, so this copy lets a rollback
				// restore it and later tells whether this save created the row.
				Int32 previousSymbolId = symbolId;
				using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
				{
					try
					{
						if (symbolId >= 1)
						{
							UpdateSymbol(underlyingMarket, underlyingStock);
						}
						else
						{
							// InsertSymbol sets symbolId from LastInsertedId, which AddOptionEntry
							// uses after the commit.
							InsertSymbol(underlyingMarket, underlyingStock);
						}
						// Commission rows are written in the same transaction, so a failure there
						// also rolls back the symbol insert or update.
						SaveCommissions();
						transaction.Commit();
						saved = true;
					}
					catch (Exception ex)
					{
						transaction.Rollback();
						symbolId = previousSymbolId;
						zalneBex.Logger.SymbolManager.Error(ex);
						beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.DialogCaption(), String.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorFormat(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, (IWin32Window)null);
					}
				}
				// On failure the error has already been shown and the dialog stays open for
				// another try.
				if (saved)
				{
					// The broker grid entry is added only after a first insert, using the id
					// assigned by the database.
					if (previousSymbolId < 1)
						BrokerGridPanel.AddOptionEntry(BrokerGridPanel.BrokersColumns.ZENVIREL, model.Id, symbolId);
					DialogResult = DialogResult.OK;
					Close();
				}
				return;
			}

			// Costs-only path: a selection below 1 ends the click without saving or closing.
			Int32 brokerCostsId = SymbolComboHelper.GetSelectedValue(model.ExchangeCombo);
			if (brokerCostsId < 1)
				return;

			// An unchanged selection needs no database work and just closes with OK.
			if (brokerCostsId != model.Version)
			{
				Boolean updated = false;
				using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
				{
					try
					{
						// Runs two statements in one transaction, the first keyed by security and
						// user and the second also carrying the chosen value, so either both apply
						// or neither does.
						using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('\u00B6', 9, 1455497591, 4), ConnectionHolder.cn))
						{
							command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373795, null, 3, 12L), MySqlDbType.Int32) { Value = model.Id });
							command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373802, null, 3, 6L), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
							command.ExecuteNonQuery();
						}
						using (MySqlCommand command = new MySqlCommand(StringLookup.Get(961373166, null, 7, 14L), ConnectionHolder.cn))
						{
							command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373792, null, 0, 0L), MySqlDbType.Int32) { Value = model.Id });
							command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373807, null, 6, 7L), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
							command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 5, 13L, '\u00DD'), MySqlDbType.Int32) { Value = brokerCostsId });
							command.ExecuteNonQuery();
						}
						transaction.Commit();
						updated = true;
					}
					catch (Exception ex)
					{
						transaction.Rollback();
						zalneBex.Logger.SymbolManager.Error(ex);
						beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.DialogCaption(), String.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorFormat(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, (IWin32Window)null);
					}
				}
				if (!updated)
					return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Inserts a new symbol row for the current user and security. The stock code is the first
		/// non-empty piece of the name text split on ';', so "ABC;XYZ" and ";ABC" both give "ABC",
		/// and null gives an empty string; the full text is also passed as its own parameter. The
		/// caller owns the transaction.
		/// </summary>
		private void InsertSymbol(Object underlyingMarket, Object underlyingStock)
		{
			String sql = StringDecoder.Decode('W', 15, 1455497352, 1);
			String[] parts = (underlyingStock as String)?.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			String stockCode = parts != null && parts.Length > 0 ? parts[0] : String.Empty;
			using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.cn))
			{
				command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373803, null, 2, 13L), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
				command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373800, null, 8, 12L), MySqlDbType.Int32) { Value = model.Id });
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564544, 2, 11L, 'd'), MySqlDbType.String) { Value = GetSelectedMarket() });
				command.Parameters.Add(new MySqlParameter(StringLookup.Get(961372267, null, 2, 8L), MySqlDbType.String) { Value = underlyingMarket });
				command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(4, 1071697617, 2), MySqlDbType.String) { Value = stockCode });
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 5, 0L, '\u001F'), MySqlDbType.Int32) { Value = SymbolComboHelper.GetSelectedValue(model.ExchangeCombo) });
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564595, 0, 12L, '\u008D'), MySqlDbType.String) { Value = underlyingStock });
				command.ExecuteNonQuery();
				// This id is what OnOkClick later passes to AddOptionEntry.
				symbolId = (Int32)command.LastInsertedId;
			}
		}

		/// <summary>
		/// Updates the row identified by symbolId with the same values InsertSymbol writes, except
		/// the user and security ids, using the same stock-code split.
		/// </summary>
		private void UpdateSymbol(Object underlyingMarket, Object underlyingStock)
		{
			String sql = DataFeedForm.LookupText(8L, 1, 851694330);
			String[] parts = (underlyingStock as String)?.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			String stockCode = parts != null && parts.Length > 0 ? parts[0] : String.Empty;
			using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.cn))
			{
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 2, 15L, '\u00FE'), MySqlDbType.Int32) { Value = symbolId });
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564551, 5, 11L, 'U'), MySqlDbType.String) { Value = GetSelectedMarket() });
				command.Parameters.Add(new MySqlParameter(StringLookup.Get(961372268, null, 5, 12L), MySqlDbType.String) { Value = underlyingMarket });
				command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(12, 1071697618, 1), MySqlDbType.String) { Value = stockCode });
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 5, 5L, '\u00FA'), MySqlDbType.Int32) { Value = SymbolComboHelper.GetSelectedValue(model.ExchangeCombo) });
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564595, 0, 5L, 'E'), MySqlDbType.String) { Value = underlyingStock });
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Writes one row per id returned by LoadIdSet for the security, and an empty or null set
		/// writes nothing. The command and its three fixed parameters are built once, and only
		/// idParameter changes inside the loop. DateTime.Now is therefore read once, so every row
		/// gets the same timestamp.
		/// </summary>
		private void SaveCommissions()
		{
			HashSet<Int32> ids = CommissionGridPanel.LoadIdSet(model.Id);
			if (ids == null || ids.Count < 1)
				return;

			using (MySqlCommand command = new MySqlCommand(StringLookup.Get(961373824, null, 7, 9L), ConnectionHolder.cn))
			{
				MySqlParameter idParameter = new MySqlParameter(DataFeedForm.LookupText(6L, 8, 851693973), MySqlDbType.Int32);
				command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(11, 1071696296, 5), MySqlDbType.String) { Value = DataFeedForm.LookupText(14L, 0, 851693938) });
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564166, 4, 11L, 'i'), MySqlDbType.String) { Value = StringDecoder.Decode('\u00A2', 7, 1455498842, 8) });
				command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(9, 1071696292, 7), MySqlDbType.DateTime) { Value = DateTime.Now });
				command.Parameters.Add(idParameter);
				foreach (Int32 id in ids)
				{
					idParameter.Value = id;
					command.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// If no feed is found, the user is offered the connect dialog, and the dictionary is then
		/// checked again; a second miss shows an error and stops.
		/// </summary>
		private void OnOptionChainClick(Object sender, EventArgs e)
		{
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
				return;

			IDataFeed feed;
			if (!DataManager.ConnectedDataFeeds.TryGetValue(DataFeedForm.LookupText(10L, 6, 851693940), out feed))
				feed = null;
			if (feed == null)
			{
				using (SymbolManager2.Forms.FrmConnectDataFeed connectForm = new SymbolManager2.Forms.FrmConnectDataFeed())
					connectForm.ShowDialog();
			}

			if (!DataManager.ConnectedDataFeeds.TryGetValue(DataFeedForm.LookupText(0L, 0, 851693938), out feed))
				feed = null;
			if (feed == null)
			{
				beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.DialogCaption(), SymbolManager2.Resources.Forms.Common.DataFeedNotConnectedText(), true, (IWin32Window)null);
				return;
			}

			// The broker-costs value comes from the combo on screen, not from Version.
			SymbolSelection selection = new SymbolSelection { OptionsData = new OptionsSymbol { BrokerCostsID = SymbolComboHelper.GetSelectedValue(model.ExchangeCombo) } };
			Int32 underlyingId = -1;
			Int32 optionClass = -1;
			Int32 calcMethod = -1;

			// Reads the security row by position (2 underlying id, 4 point value, 5 lot size, 6
			// style code, 7 method code, 10 tick id); with no row the codes stay -1 and the
			// mappings below set nothing.
			using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(3L, 2, 851694154), ConnectionHolder.cn))
			{
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 2, 7L, '\u00AC'), MySqlDbType.Int32) { Value = model.Id });
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						underlyingId = reader.GetInt32(2);
						selection.OptionsData.PointValue = reader.GetDouble(4);
						selection.OptionsData.LotSize = reader.GetDouble(5);
						optionClass = reader.GetInt32(6);
						calcMethod = reader.GetInt32(7);
						selection.OptionsData.TickID = reader.GetInt32(10);
					}
					reader.Close();
				}
			}

			// Codes other than 0 and 1 leave Style at its default.
			if (optionClass == 0)
				selection.OptionsData.Style = OptionClass.American;
			else if (optionClass == 1)
				selection.OptionsData.Style = OptionClass.European;

			// Method codes outside 0 to 5 leave Method at its default.
			switch (calcMethod)
			{
				case 0:
					selection.OptionsData.Method = OptionCalcMethod.BlackScholes;
					break;
				case 1:
					selection.OptionsData.Method = OptionCalcMethod.Binomial;
					break;
				case 2:
					selection.OptionsData.Method = OptionCalcMethod.BjerksundStensland;
					break;
				case 3:
					selection.OptionsData.Method = OptionCalcMethod.BaroneAdesiWhaley;
					break;
				case 4:
					selection.OptionsData.Method = OptionCalcMethod.Trinomial;
					break;
				case 5:
					selection.OptionsData.Method = OptionCalcMethod.MonteCarlo;
					break;
			}

			// These come from the form as edited, even if they have not been saved.
			selection.OptionsData.Zenvirel_MarketCode = GetSelectedMarket();
			selection.OptionsData.Zenvirel_UnderlyingMarketCode = underlyingMarketTextBox.Text;
			selection.OptionsData.Zenvirel_UnderlyingStockCode = model.NameEditor.Text;

			// Looks up the underlying's symbol text by underlyingId; with no row, selection.Symbol
			// is left unset.
			using (MySqlCommand command = new MySqlCommand(OptionsPanel.LookupText(4L, 224316786, null, 8), ConnectionHolder.cn))
			{
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 7, 14L, '\u00ED'), MySqlDbType.Int32) { Value = underlyingId });
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
						selection.Symbol = reader.GetString(0);
					reader.Close();
				}
			}

			OptionChain chain = null;
			// The form is disabled and DoEvents lets it repaint before the blocking download on
			// the UI thread; finally restores it whether or not the feed throws.
			Enabled = false;
			Cursor = Cursors.WaitCursor;
			Application.DoEvents();
			try
			{
				chain = feed.GetOptionChain(selection, OptionsChainDownloadFlags.Calls | OptionsChainDownloadFlags.Puts, (ChainDownloadProgressDelegate)null);
			}
			catch (Exception ex)
			{
				zalneBex.Logger.SymbolManager.Error(ex);
			}
			finally
			{
				Enabled = true;
				Cursor = Cursors.Default;
			}

			// A thrown exception and an empty result both end here with the same message.
			if (chain == null)
			{
				beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.DialogCaption(), SymbolManager2.Resources.Forms.Common.NoOptionChainText(), true, (IWin32Window)null);
				return;
			}

			using (OptionChainForm3 chainForm = new OptionChainForm3(chain))
				chainForm.ShowDialog();
		}

		/// <summary>
		/// Runs one write for the symbol id inside a transaction. Admins use a statement with only
		/// the id, while other users also pass their own user id. Returns true only if the commit
		/// succeeded and at least one row was affected; an invalid id, a closed connection, an
		/// exception or zero rows all give false.
		/// </summary>
		public static Boolean TrySaveSymbol(Int32 symbolId)
		{
			if (symbolId < 1 || ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
				return false;

			String sql;
			MySqlParameter userParameter = null;
			Boolean done = false;
			Int32 affected = 0;
			if (calneVo.UserInfo.IsAdmin)
			{
				sql = StringDecoder.Decode('\u0087', 13, 1455498215, 1);
			}
			else
			{
				sql = SymbolComboHelper.DecryptString(1814564511, 1, 3L, '\u00A1');
				userParameter = new MySqlParameter(StringLookup.Get(961373807, null, 6, 14L), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID };
			}

			using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
			{
				try
				{
					using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.cn))
					{
						command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564179, 8, 13L, '\u001B'), MySqlDbType.Int32) { Value = symbolId });
						if (userParameter != null)
							command.Parameters.Add(userParameter);
						affected = command.ExecuteNonQuery();
					}
					transaction.Commit();
					done = true;
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					zalneBex.Logger.SymbolManager.Error(ex);
				}
			}
			if (!done)
				return false;
			return affected > 0;
		}

		/// <summary>
		/// A closed connection gives false, while an id below 1 or an admin user gives true without
		/// a query. Otherwise the first column of the symbol row is compared with the current user
		/// id, and a missing row leaves -1.
		/// </summary>
		public static Boolean IsOwnedByCurrentUser(Int32 symbolId)
		{
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
				return false;
			if (symbolId < 1 || calneVo.UserInfo.IsAdmin)
				return true;

			Int32 ownerId = -1;
			using (MySqlCommand command = new MySqlCommand(SymbolComboHelper.DecryptString(1814563163, 0, 15L, '\u00EB'), ConnectionHolder.cn))
			{
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564190, 5, 2L, '\u00AF'), MySqlDbType.Int32) { Value = symbolId });
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
						ownerId = reader.GetInt32(0);
					reader.Close();
				}
			}
			return ownerId == calneVo.UserInfo.SymbolManagerID;
		}

		/// <summary>
		/// Admin-only write that sets a user id on the symbol. An ownerId below 1 falls back to the
		/// current user, so SaveRecord(42) uses the caller's id while SaveRecord(42, 7) uses 7.
		/// Returns true only when the commit succeeded and a row was affected.
		/// </summary>
		public static Boolean SaveRecord(Int32 symbolId, Int32 ownerId = -1)
		{
			if (symbolId < 1 || ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
				return false;
			if (!calneVo.UserInfo.IsAdmin)
				return false;

			Boolean done = false;
			Int32 affected = 0;
			Int32 userId = ownerId >= 1 ? ownerId : calneVo.UserInfo.SymbolManagerID;
			using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
			{
				try
				{
					using (MySqlCommand command = new MySqlCommand(DataFeedForm2.DecodeText(10, 1071697595, 4), ConnectionHolder.cn))
					{
						command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564190, 5, 5L, '\u0012'), MySqlDbType.Int32) { Value = symbolId });
						command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373803, null, 2, 15L), MySqlDbType.Int32) { Value = userId });
						affected = command.ExecuteNonQuery();
					}
					transaction.Commit();
					done = true;
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					zalneBex.Logger.SymbolManager.Error(ex);
				}
			}
			if (!done)
				return false;
			return affected > 0;
		}

		/// <summary>
		/// Releases the components container, which holds the style manager, before the base form
		/// cleanup.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls, stores most of them on model, places them in the table grid,
		/// applies resources and attaches the click handlers, with layout suspended until the end.
		/// The constructor may touch model's controls only after this runs.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolEditForm2));
			model.MainPanel = new PanelEx();
			tableLayoutPanel = new beeTableLayoutPanel();
			model.NameLabel = new Label();
			marketLabel = new Label();
			model.CodeLabel = new Label();
			model.PriceLabel = new Label();
			model.TypeLabel = new Label();
			underlyingMarketTextBox = new TextBoxX();
			model.NameEditor = new TextBoxX();
			model.ExchangeCombo = new ComboBoxEx();
			model.CancelButton = new ButtonX();
			model.OkButton = new ButtonX();
			marketComboBox = new ComboBoxEx();
			model.ClearButton = new ButtonX();
			model.StatusLabel = new Label();
			styleManagerAmbient = new StyleManagerAmbient(components);
			model.MainPanel.SuspendLayout();
			tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			// 
			// MainPanel
			// 
			model.MainPanel.CanvasColor = Color.Empty;
			model.MainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			model.MainPanel.Controls.Add(tableLayoutPanel);
			model.MainPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(model.MainPanel, OptionsPanel.LookupText(5L, 224314374, null, 5));
			model.MainPanel.Name = OptionsPanel.LookupText(11L, 224314375, null, 4);
			model.MainPanel.Style.Alignment = StringAlignment.Center;
			model.MainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			model.MainPanel.Style.Border = eBorderType.SingleLine;
			model.MainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			model.MainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			model.MainPanel.Style.GradientAngle = 90;
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(tableLayoutPanel, DataFeedForm2.DecodeText(3, 1071695873, 6));
			tableLayoutPanel.Controls.Add(model.NameLabel, 1, 1);
			tableLayoutPanel.Controls.Add(marketLabel, 1, 2);
			tableLayoutPanel.Controls.Add(model.CodeLabel, 1, 3);
			tableLayoutPanel.Controls.Add(model.PriceLabel, 1, 4);
			tableLayoutPanel.Controls.Add(model.TypeLabel, 1, 5);
			tableLayoutPanel.Controls.Add(underlyingMarketTextBox, 3, 3);
			tableLayoutPanel.Controls.Add(model.NameEditor, 3, 4);
			tableLayoutPanel.Controls.Add(model.ExchangeCombo, 3, 5);
			tableLayoutPanel.Controls.Add(model.CancelButton, 3, 7);
			tableLayoutPanel.Controls.Add(model.OkButton, 4, 7);
			tableLayoutPanel.Controls.Add(marketComboBox, 3, 2);
			tableLayoutPanel.Controls.Add(model.ClearButton, 1, 7);
			tableLayoutPanel.Controls.Add(model.StatusLabel, 1, 6);
			tableLayoutPanel.Name = DataFeedForm2.DecodeText(30, 1071695878, 1);
			// 
			// NameLabel
			// 
			resources.ApplyResources(model.NameLabel, OptionsPanel.LookupText(9L, 224313678, null, 5));
			tableLayoutPanel.SetColumnSpan(model.NameLabel, 4);
			model.NameLabel.Name = OptionsPanel.LookupText(4L, 224313676, null, 7);
			// 
			// marketLabel
			// 
			resources.ApplyResources(marketLabel, DataFeedForm2.DecodeText(7, 1071697158, 7));
			tableLayoutPanel.SetColumnSpan(marketLabel, 2);
			marketLabel.Name = DataFeedForm2.DecodeText(20, 1071697156, 5);
			// 
			// CodeLabel
			// 
			resources.ApplyResources(model.CodeLabel, SymbolComboHelper.DecryptString(1814564123, 8, 12L, '\t'));
			tableLayoutPanel.SetColumnSpan(model.CodeLabel, 2);
			model.CodeLabel.Name = SymbolComboHelper.DecryptString(1814564114, 1, 3L, '/');
			// 
			// PriceLabel
			// 
			resources.ApplyResources(model.PriceLabel, StringDecoder.Decode('\u008A', 1, 1455498190, 2));
			tableLayoutPanel.SetColumnSpan(model.PriceLabel, 2);
			model.PriceLabel.Name = StringDecoder.Decode('\u0090', 5, 1455498187, 7);
			// 
			// TypeLabel
			// 
			resources.ApplyResources(model.TypeLabel, DataFeedForm.LookupText(4L, 5, 851695058));
			tableLayoutPanel.SetColumnSpan(model.TypeLabel, 2);
			model.TypeLabel.Name = DataFeedForm.LookupText(7L, 7, 851695056);
			// 
			// underlyingMarketTextBox
			// 
			underlyingMarketTextBox.BackColor = Color.White;
			underlyingMarketTextBox.Border.Class = DataFeedForm2.DecodeText(28, 1071696310, 3);
			underlyingMarketTextBox.Border.CornerType = eCornerType.Square;
			tableLayoutPanel.SetColumnSpan(underlyingMarketTextBox, 2);
			underlyingMarketTextBox.DisabledBackColor = Color.White;
			resources.ApplyResources(underlyingMarketTextBox, SymbolComboHelper.DecryptString(1814563182, 5, 13L, '+'));
			underlyingMarketTextBox.ForeColor = Color.Black;
			underlyingMarketTextBox.Name = SymbolComboHelper.DecryptString(1814563179, 0, 3L, '\u00DC');
			underlyingMarketTextBox.PreventEnterBeep = true;
			// 
			// NameEditor
			// 
			model.NameEditor.BackColor = Color.White;
			model.NameEditor.Border.Class = DataFeedForm2.DecodeText(4, 1071696304, 5);
			model.NameEditor.Border.CornerType = eCornerType.Square;
			tableLayoutPanel.SetColumnSpan(model.NameEditor, 2);
			model.NameEditor.DisabledBackColor = Color.White;
			resources.ApplyResources(model.NameEditor, DataFeedForm.LookupText(6L, 4, 851695060));
			model.NameEditor.ForeColor = Color.Black;
			model.NameEditor.Name = DataFeedForm.LookupText(5L, 0, 851695056);
			model.NameEditor.PreventEnterBeep = true;
			// 
			// ExchangeCombo
			// 
			tableLayoutPanel.SetColumnSpan(model.ExchangeCombo, 2);
			model.ExchangeCombo.DisplayMember = OptionsPanel.LookupText(7L, 224314380, null, 3);
			resources.ApplyResources(model.ExchangeCombo, StringLookup.Get(961372244, null, 8, 10L));
			model.ExchangeCombo.DrawMode = DrawMode.OwnerDrawFixed;
			model.ExchangeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			model.ExchangeCombo.ForeColor = Color.Black;
			model.ExchangeCombo.FormattingEnabled = true;
			model.ExchangeCombo.Name = StringLookup.Get(961372250, null, 6, 8L);
			model.ExchangeCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// CancelButton
			// 
			model.CancelButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(model.CancelButton, SymbolComboHelper.DecryptString(1814563182, 0, 2L, '\u00C1'));
			model.CancelButton.Name = SymbolComboHelper.DecryptString(1814563181, 3, 0L, '\u00EB');
			model.CancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			model.CancelButton.Click += new EventHandler(OnOkClick);
			// 
			// OkButton
			// 
			model.OkButton.AccessibleRole = AccessibleRole.PushButton;
			model.OkButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(model.OkButton, DataFeedForm.LookupText(14L, 5, 851695048));
			model.OkButton.Name = DataFeedForm.LookupText(13L, 4, 851695049);
			model.OkButton.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// marketComboBox
			// 
			tableLayoutPanel.SetColumnSpan(marketComboBox, 2);
			marketComboBox.DisplayMember = OptionsPanel.LookupText(4L, 224314380, null, 3);
			resources.ApplyResources(marketComboBox, OptionsPanel.LookupText(6L, 224316722, null, 6));
			marketComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			marketComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			marketComboBox.ForeColor = Color.Black;
			marketComboBox.FormattingEnabled = true;
			marketComboBox.Name = OptionsPanel.LookupText(14L, 224316723, null, 7);
			marketComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// ClearButton
			// 
			model.ClearButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(model.ClearButton, DataFeedForm.LookupText(12L, 5, 851695043));
			model.ClearButton.Name = DataFeedForm.LookupText(13L, 4, 851695042);
			model.ClearButton.Style = eDotNetBarStyle.StyleManagerControlled;
			model.ClearButton.Click += new EventHandler(OnOptionChainClick);
			// 
			// StatusLabel
			// 
			resources.ApplyResources(model.StatusLabel, OptionsPanel.LookupText(2L, 224316724, null, 5));
			tableLayoutPanel.SetColumnSpan(model.StatusLabel, 4);
			model.StatusLabel.Name = OptionsPanel.LookupText(0L, 224316725, null, 4);
			// 
			// SymbolEditForm2
			// 
			resources.ApplyResources(this, StringLookup.Get(961374064, null, 6, 14L));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(model.MainPanel);
			DoubleBuffered = true;
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = OptionsPanel.LookupText(12L, 224316730, null, 4);
			model.MainPanel.ResumeLayout(false);
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}
	}
}
