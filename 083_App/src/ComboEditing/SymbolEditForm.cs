/*
 * A dialog for editing one option-chain record tied to a symbol manager ID, read from and written
 * to the shared MySQL connection in ConnectionHolder. The constructor fills the inputs, then
 * LoadData overwrites them from the database when an existing chain ID is given. OK either inserts
 * or updates the record, calls RegisterChanges and clears cached files, all after a transaction
 * commits; in read-only mode it saves only the broker costs choice. The Advanced button builds an
 * options request from the current inputs and asks a connected data feed for an option chain to
 * display. Static helpers create, check ownership of and delete records and remove cached per-ID
 * files, and each returns early unless the connection is open.
 */
#region Using Directives

using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using SymbolManager2.Resources.Forms;

using calneVo;
using beeUI;
using SymbolManagerConnector;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using MySql.Data.MySqlClient;
using DataFeed;

#endregion

namespace ComboEditing
{
	internal sealed class SymbolEditForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		/// <summary>
		/// The symbol manager ID the chain belongs to; OnOk does nothing while it is below 1.
		/// </summary>
		private int m_symbolManagerID = -1;
		/// <summary>
		/// Broker costs ID as last loaded, or -1 when none was found; OnOk's read-only branch
		/// compares the combo selection against it to decide whether a save is needed.
		/// </summary>
		private int m_brokerCosts = -1;
		/// <summary>
		/// A value below 1 marks a new record: LoadData skips loading and OnOk inserts instead of
		/// updating, after which InsertRecord stores the generated key here.
		/// </summary>
		private int m_chainID = -1;
		/// <summary>
		/// Set only after LoadData has run, and checked only by OnOk to pick the full save or the
		/// broker-only save.
		/// </summary>
		private bool m_readOnly = false;

		private IContainer components;
		private PanelEx panelMain;
		private beeTableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.Label labelCaption;
		private System.Windows.Forms.Label labelUnderlyingSecurity;
		private System.Windows.Forms.Label labelBroker;
		private System.Windows.Forms.Label labelChainStyle;
		private System.Windows.Forms.Label labelAdvSearch;
		private System.Windows.Forms.Label labelAdvSearchMarket;
		private System.Windows.Forms.Label labelIntervals;
		private System.Windows.Forms.Label labelMarket;
		private TextBoxX textBoxUnderlyingSecurity;
		private TextBoxX textBoxAdvSearch;
		private TextBoxX textBoxAdvSearchMarket;
		private ComboBoxEx comboBoxBroker;
		private ComboBoxEx comboBoxChainStyle;
		private IntegerInput numericIntervals;
		private ButtonX buttonOk;
		private ButtonX buttonCancel;
		private ButtonX buttonAdvanced;
		private StyleManagerAmbient styleManagerAmbient;

		/// <summary>
		/// After a successful insert this returns the newly generated key rather than the value
		/// passed to the constructor.
		/// </summary>
		public int ItemId => m_chainID;

		/// <summary>
		/// The order of steps matters: the chain style items and the broker list must exist before
		/// LoadData, so that stored indexes and values can be selected, and the defaults set here
		/// remain for a new record because LoadData returns early.
		/// </summary>
		public SymbolEditForm(int chainID, int symbolManagerID, string caption, bool readOnly)
		{
			InitializeComponent();

			Icon = new System.Drawing.Icon(string.Concat(AppDomain.CurrentDomain.BaseDirectory,
				SymbolManager2.Properties.Resources.Ⴍ(2042843744, null, 8),
				ComboItemLookup.ႠႭ(5, 1083013947, 12)));

			labelCaption.Text = caption;

			m_chainID = chainID;
			m_symbolManagerID = symbolManagerID;

			DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colorParameters = BrokerEntryForm.GetMetroColorParameters(94, 'K');
			// Text colour follows the luminance of the generated colour: above 127 (for example
			// 200) gives black text, and 127 or less gives pale yellow.
			labelMarket.ForeColor = FuturesSymbolEditor.GetColorLuminance(FormMarkets.ႠႰ(ref colorParameters, 'Ɨ', 482), 260, 'ī') > 127
				? Color.Black
				: Color.FromArgb(255, 255, 192);

			textBoxUnderlyingSecurity.Text = string.Empty;

			InitPredefinedFunctions();

			textBoxAdvSearch.Text = string.Empty;
			textBoxAdvSearchMarket.Text = string.Empty;
			// Six intervals with the check box cleared is the default; unchecked means OnOk and
			// ExpandSettings send -1 instead of the number.
			numericIntervals.Value = 6;
			numericIntervals.LockUpdateChecked = false;

			ComboItemHelper.LoadComboItems(comboBoxBroker);

			LoadData();

			m_readOnly = readOnly;

			// The broker combo is left enabled on purpose, since read-only mode still lets the
			// user change the broker costs selection in OnOk.
			textBoxUnderlyingSecurity.Enabled = !readOnly;
			comboBoxChainStyle.Enabled = !readOnly;
			textBoxAdvSearch.Enabled = !readOnly;
			textBoxAdvSearchMarket.Enabled = !readOnly;
			numericIntervals.Enabled = !readOnly;

			new ControlKeyBinder(new List<Control>() { textBoxUnderlyingSecurity, comboBoxChainStyle, textBoxAdvSearch, textBoxAdvSearchMarket,
							numericIntervals, comboBoxBroker }, buttonOk, buttonCancel);
		}

		/// <summary>
		/// Fills the chain style combo with three fixed entries. Their position is what gets
		/// stored, because SelectedIndex is saved and later restored by index, so reordering the
		/// array changes the meaning of stored values.
		/// </summary>
		private void InitPredefinedFunctions()
		{
			Array items = new string[] { SymbolManager2.Resources.NewSecurities.Common.Advanced, SymbolManager2.Resources.NewSecurities.Common.MultiSheet, SymbolManager2.Resources.NewSecurities.Common.FullOptionChain };

			comboBoxChainStyle.BeginUpdate();

			try
			{
				int maxWidth = 0;
				comboBoxChainStyle.Items.Clear();

				foreach (var i in items)
				{
					comboBoxChainStyle.Items.Add(i);

					var size = TextRenderer.MeasureText((string)i, this.Font);

					maxWidth = Math.Max(maxWidth, size.Width);
				}

				// The list is widened only when the longest text is wider than the combo; for
				// example, a 120 pixel combo with a 150 pixel item gets 150 plus the scroll bar
				// width plus 8.
				comboBoxChainStyle.DropDownWidth = comboBoxChainStyle.Width;

				if (maxWidth > comboBoxChainStyle.Width)
				{
					comboBoxChainStyle.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
				}

				if (comboBoxChainStyle.Items.Count > 0)
				{
					// Index 0 stays selected unless LoadData finds a valid stored style.
					comboBoxChainStyle.SelectedIndex = 0;
				}
			}
			catch (System.Exception x)
			{
				zalneBex.Logger.SymbolManager.Error(x);
			}
			finally
			{
				// EndUpdate runs in finally so the combo is not left with painting suspended after
				// an exception.
				comboBoxChainStyle.EndUpdate();
			}
		}

		/// <summary>
		/// Loads an existing record in two queries: the first reads the broker costs for the symbol
		/// manager and current user, and the second reads the chain row by column position. It
		/// keeps the constructor defaults for a new record or when the connection is missing or
		/// closed.
		/// </summary>
		private void LoadData()
		{
			if (m_chainID < 1)
				return;

			if (ConnectionHolder.Connection == null)
				return;

			if (ConnectionHolder.Connection.State != ConnectionState.Open)
				return;

			// Reset so a failed first lookup falls through to the value from the chain row.
			m_brokerCosts = -1;

			using (MySqlCommand cmd = new MySqlCommand(ComboItemLookup.ႠႭ(8, 1083014672, 16), ConnectionHolder.Connection))
			{
				cmd.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(3, 376851679, null), MySqlDbType.Int32) { Value = m_symbolManagerID });
				cmd.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(7, 376851574, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

				using (MySqlDataReader rdr = cmd.ExecuteReader())
				{
					if (rdr.Read())
					{
						m_brokerCosts = rdr.GetInt32(0);
					}

					rdr.Close();
				}
			}

			using (MySqlCommand cmd = new MySqlCommand(ComboItemLookup.ႠႭ(8, 1083014847, 28), ConnectionHolder.Connection))
			{
				cmd.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193033, 11, typeof(ProgressForm.ProgressUpdater), 8), MySqlDbType.Int32) { Value = m_chainID });

				using (MySqlDataReader rdr = cmd.ExecuteReader())
				{
					if (rdr.Read())
					{
						// Column 3 is read with no null check, so the underlying security column
						// must not be null.
						textBoxUnderlyingSecurity.Text = rdr.GetString(3);

						if (!rdr.IsDBNull(4))
							textBoxAdvSearch.Text = rdr.GetString(4);

						if (!rdr.IsDBNull(5))
							textBoxAdvSearchMarket.Text = rdr.GetString(5);

						if (!rdr.IsDBNull(6))
						{
							int intervals = rdr.GetInt32(6);

							// A stored count of at least 1 is shown checked; for example 12 shows
							// 12 checked, while -1 or 0 gives back the default of 6 unchecked.
							if (intervals >= 1)
							{
								numericIntervals.Value = intervals;
								numericIntervals.LockUpdateChecked = true;
							}
							else
							{
								numericIntervals.Value = 6;
								numericIntervals.LockUpdateChecked = false;
							}
						}

						if (!rdr.IsDBNull(7))
						{
							int chainStyle = rdr.GetInt32(7);

							// An index outside the three entries is ignored and index 0 stays
							// selected.
							if (chainStyle >= 0 && chainStyle < comboBoxChainStyle.Items.Count)
								comboBoxChainStyle.SelectedIndex = chainStyle;
						}

						// The per-user broker costs from the first query take priority over column
						// 8 of the chain row.
						if (m_brokerCosts < 0)
							m_brokerCosts = rdr.GetInt32(8);

						ComboItemHelper.SelectItemByValue(comboBoxBroker, m_brokerCosts);
					}

					rdr.Close();
				}
			}
		}

		private void OnOk(object m, System.EventArgs e)
		{
			// Each guard returns with the dialog still open and no message.
			if (m_symbolManagerID < 1)
				return;

			if (ConnectionHolder.Connection == null)
				return;

			if (ConnectionHolder.Connection.State != ConnectionState.Open)
				return;

			if (!m_readOnly)
			{
				// An empty underlying security blocks saving and moves focus to the text box.
				if (string.IsNullOrEmpty(textBoxUnderlyingSecurity.Text))
				{
					textBoxUnderlyingSecurity.Focus();
					return;
				}

				// Empty text boxes are sent as null and an unchecked interval count as -1, the
				// same conventions LoadData reads back.
				object objAdvSearch = null;
				object objAdvSearchMarket = null;
				object intervals = -1;

				if (!string.IsNullOrEmpty(textBoxAdvSearch.Text))
					objAdvSearch = textBoxAdvSearch.Text;

				if (!string.IsNullOrEmpty(textBoxAdvSearchMarket.Text))
					objAdvSearchMarket = textBoxAdvSearchMarket.Text;

				if (numericIntervals.LockUpdateChecked)
					intervals = numericIntervals.Value;

				bool saved = false;
				// Kept so a failure can restore the key InsertRecord may already have set, and so
				// the code after commit knows whether this was an insert.
				int originalChainID = m_chainID;

				using (POTransaction tc = new POTransaction(ConnectionHolder.Connection))
				{
					try
					{
						// A chain ID of 1 or more means an existing row; otherwise a new row is
						// inserted and InsertRecord sets m_chainID from the generated key, which
						// AddOptionEntry uses after the commit.
						if (m_chainID >= 1)
						{
							UpdateRecord(objAdvSearch, objAdvSearchMarket, intervals);
						}
						else
						{
							InsertRecord(objAdvSearch, objAdvSearchMarket, intervals);
						}

						// Runs inside the same transaction, so a failure here also rolls back the
						// insert or update.
						RegisterChanges();

						tc.Commit();
						saved = true;
					}
					catch (Exception ex)
					{
						tc.Rollback();
						m_chainID = originalChainID;
						zalneBex.Logger.SymbolManager.Error(ex);
						beeUI.beeDialogs.ShowTaskError(Common.Title, string.Format(SymbolManager2.Resources.NewSecurities.Common.ႰႰ(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
					}
				}

				// On failure the error was already shown, and the dialog stays open for another
				// attempt.
				if (!saved)
					return;

				// A grid entry is added only for a newly inserted chain, using the key assigned by
				// InsertRecord.
				if (originalChainID < 1)
					BrokerGridPanel.AddOptionEntry(BrokerGridPanel.BrokersColumns.IW, m_symbolManagerID, m_chainID);

				ClearCachedFiles();

				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
				return;
			}

			// Read-only path: only the broker costs selection is saved. With no selection (below
			// 1) the dialog stays open, and an unchanged selection closes with OK without writing.
			int brokerCostsID = ComboItemHelper.GetSelectedValue(comboBoxBroker);

			if (brokerCostsID < 1)
				return;

			if (brokerCostsID != m_brokerCosts)
			{
				bool brokerSaved = false;

				using (POTransaction tc = new POTransaction(ConnectionHolder.Connection))
				{
					try
					{
						// Both commands share one transaction so that they commit together or roll
						// back together.
						using (MySqlCommand cmd = new MySqlCommand(FormLegend.Ⴃ(5, 7L, null, 539263887), ConnectionHolder.Connection))
						{
							cmd.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(7, 376851675, null), MySqlDbType.Int32) { Value = m_symbolManagerID });
							cmd.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(2, 376851571, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

							cmd.ExecuteNonQuery();
						}

						using (MySqlCommand cmd = new MySqlCommand(BrokerCostForm.DecodeString(0, 5L, 1351608684), ConnectionHolder.Connection))
						{
							cmd.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(4, 376851672, null), MySqlDbType.Int32) { Value = m_symbolManagerID });
							cmd.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(6, 376851575, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
							cmd.Parameters.Add(new MySqlParameter(FormLegend.Ⴃ(0, 11L, null, 539264530), MySqlDbType.Int32) { Value = brokerCostsID });

							cmd.ExecuteNonQuery();
						}

						tc.Commit();
						brokerSaved = true;
					}
					catch (Exception ex)
					{
						tc.Rollback();
						zalneBex.Logger.SymbolManager.Error(ex);
						beeUI.beeDialogs.ShowTaskError(Common.Title, string.Format(SymbolManager2.Resources.NewSecurities.Common.ႰႰ(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
					}
				}

				if (!brokerSaved)
					return;
			}

			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Must run inside the caller's transaction on the shared connection; it writes all the
		/// form values and then stores the generated key in m_chainID.
		/// </summary>
		private void InsertRecord(object objAdvSearch, object objAdvSearchMarket, object intervals)
		{
			using (MySqlCommand cmd = new MySqlCommand(SymbolManager2.Properties.Resources.Ⴍ(2042843428, null, 8), ConnectionHolder.Connection))
			{
				cmd.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(1, 376851568, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
				cmd.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(3, 376851679, null), MySqlDbType.Int32) { Value = m_symbolManagerID });
				cmd.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193022, 3, typeof(BrokerGridPanel.ItemIdFilter), 5), MySqlDbType.String) { Value = textBoxUnderlyingSecurity.Text });
				cmd.Parameters.Add(new MySqlParameter(FormLegend.Ⴃ(6, 13L, null, 539263995), MySqlDbType.String) { Value = objAdvSearch });
				cmd.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(2, 376850532, null), MySqlDbType.String) { Value = objAdvSearchMarket });
				cmd.Parameters.Add(new MySqlParameter(ColumnMappingWizard.DecodeString(1, null, 1188771314), MySqlDbType.Double) { Value = intervals });
				cmd.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.Ⴍ(2042844713, null, 2), MySqlDbType.String) { Value = comboBoxChainStyle.SelectedIndex });
				cmd.Parameters.Add(new MySqlParameter(FormLegend.Ⴃ(3, 5L, null, 539264529), MySqlDbType.Int32) { Value = ComboItemHelper.GetSelectedValue(comboBoxBroker) });

				cmd.ExecuteNonQuery();

				m_chainID = (int)cmd.LastInsertedId;
			}
		}

		/// <summary>
		/// Writes the same form values as InsertRecord, keyed by the existing chain ID.
		/// </summary>
		private void UpdateRecord(object objAdvSearch, object objAdvSearchMarket, object intervals)
		{
			using (MySqlCommand cmd = new MySqlCommand(BrokerCostForm.DecodeString(6, 9L, 1351610089), ConnectionHolder.Connection))
			{
				cmd.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193024, 7, typeof(BrokerGridPanel.BrokerQueryContext), 1), MySqlDbType.Int32) { Value = m_chainID });
				cmd.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193016, 1, typeof(BrokerCommissionsForm), 3), MySqlDbType.String) { Value = textBoxUnderlyingSecurity.Text });
				cmd.Parameters.Add(new MySqlParameter(FormLegend.Ⴃ(2, 3L, null, 539263999), MySqlDbType.String) { Value = objAdvSearch });
				cmd.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(5, 376850531, null), MySqlDbType.String) { Value = objAdvSearchMarket });
				cmd.Parameters.Add(new MySqlParameter(ColumnMappingWizard.DecodeString(2, null, 1188771313), MySqlDbType.Double) { Value = intervals });
				cmd.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.Ⴍ(2042844713, null, 2), MySqlDbType.String) { Value = comboBoxChainStyle.SelectedIndex });
				cmd.Parameters.Add(new MySqlParameter(FormLegend.Ⴃ(7, 7L, null, 539264533), MySqlDbType.Int32) { Value = ComboItemHelper.GetSelectedValue(comboBoxBroker) });

				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Runs one command for each ID returned by SecurityGridPanel2.LoadIds; a null or empty set
		/// writes nothing.
		/// </summary>
		private void RegisterChanges()
		{
			HashSet<int> ids = SecurityGridPanel2.LoadIds(m_symbolManagerID);

			if (ids == null)
				return;

			if (ids.Count < 1)
				return;

			using (MySqlCommand cmd = new MySqlCommand(BrokerCostForm.DecodeString(6, 5L, 1351609083), ConnectionHolder.Connection))
			{
				MySqlParameter idParameter = new MySqlParameter(FormLegend.Ⴃ(4, 11L, null, 539264665), MySqlDbType.Int32);

				cmd.Parameters.Add(new MySqlParameter(BrokerCostForm.DecodeString(4, 2L, 1351608834), MySqlDbType.String) { Value = FrmDataLogin.Ⴅ(1857193145, 3, typeof(RecordLoader.ParameterizedQueryRunner), 6) });
				cmd.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.Ⴍ(2042843706, null, 8), MySqlDbType.String) { Value = ComboItemLookup.ႠႭ(2, 1083014706, 13) });
				// DateTime.Now is read once here, so every row written by the loop gets the same
				// timestamp.
				cmd.Parameters.Add(new MySqlParameter(FormLegend.Ⴃ(2, 0L, null, 539264653), MySqlDbType.DateTime) { Value = DateTime.Now });
				cmd.Parameters.Add(idParameter);

				foreach (int id in ids)
				{
					// Only the ID parameter changes between runs, and the same command is reused
					// for each ID.
					idParameter.Value = id;
					cmd.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Tries to get a connected data feed, showing the connect dialog once if none is found,
		/// then looks it up again and gives up with a message if it is still missing.
		/// </summary>
		private void ExpandSettings(object m, System.EventArgs e)
		{
			if (ConnectionHolder.Connection == null)
				return;

			if (ConnectionHolder.Connection.State != ConnectionState.Open)
				return;

			IDataFeed feed;

			if (!DataManager.ConnectedDataFeeds.TryGetValue(FrmDataLogin.Ⴅ(1857193146, 9, typeof(ControlKeyBinder.ComboBoxHandler), 5), out feed))
				feed = null;

			if (feed == null)
			{
				using (SymbolManager2.Forms.FrmConnectDataFeed frmConnect = new SymbolManager2.Forms.FrmConnectDataFeed())
				{
					frmConnect.ShowDialog();
				}
			}

			if (!DataManager.ConnectedDataFeeds.TryGetValue(FrmDataLogin.Ⴅ(1857193149, 1, typeof(FormMarkets), 2), out feed))
				feed = null;

			if (feed == null)
			{
				beeUI.beeDialogs.ShowTaskMessage(Common.Title, Common.ႷႭ(), true, null);

				return;
			}

			DataFeed.OptionsSymbol opt = new OptionsSymbol()
			{
				BrokerCostsID = ComboItemHelper.GetSelectedValue(comboBoxBroker),
			};

			// These stay -1 when the query finds no row, which leaves Style and Method unset and
			// passes -1 to the feed.
			int symbolManagerID = -1;
			int optionClass = -1;
			int calcMethod = -1;

			using (MySqlCommand cmd = new MySqlCommand(ParameterNames.Ⴗ(5, 376852428, null), ConnectionHolder.Connection))
			{
				cmd.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193033, 14, typeof(SymbolManager2.DataManagerExt), 8), MySqlDbType.Int32) { Value = m_symbolManagerID });

				using (MySqlDataReader rdr = cmd.ExecuteReader())
				{
					if (rdr.Read())
					{
						// The ID passed to the feed comes from column 2 of the row, not from
						// m_symbolManagerID.
						symbolManagerID = rdr.GetInt32(2);
						opt.PointValue = rdr.GetDouble(4);
						opt.LotSize = rdr.GetDouble(5);
						optionClass = rdr.GetInt32(6);
						calcMethod = rdr.GetInt32(7);
						opt.TickID = rdr.GetInt32(10);
					}

					rdr.Close();
				}
			}

			// Values other than 0 and 1 leave Style at whatever OptionsSymbol starts with; the
			// same applies to Method for values outside 0 to 5.
			switch (optionClass)
			{
				case 0:
					opt.Style = DataFeed.OptionClass.American;
					break;
				case 1:
					opt.Style = DataFeed.OptionClass.European;
					break;
			}

			switch (calcMethod)
			{
				case 0:
					opt.Method = OptionCalcMethod.NumberOfMonths;
					break;
				case 1:
					opt.Method = OptionCalcMethod.Today;
					break;
				case 2:
					opt.Method = OptionCalcMethod.MonthlyMonthCode;
					break;
				case 3:
					opt.Method = OptionCalcMethod.FirstThreeMonthCode;
					break;
				case 4:
					opt.Method = OptionCalcMethod.ExpirationMonthCode;
					break;
				case 5:
					opt.Method = OptionCalcMethod.AllExpirations;
					break;
			}

			opt.IW_Symbol = textBoxUnderlyingSecurity.Text;
			opt.IW_AdvSearchSymbol = textBoxAdvSearch.Text;
			opt.IW_AdvSearchMarket = textBoxAdvSearchMarket.Text;

			int intervals = -1;

			if (numericIntervals.LockUpdateChecked)
				intervals = numericIntervals.Value;

			opt.IW_AdvSearchNumMonths = intervals;
			opt.IW_OptChainStyles = comboBoxChainStyle.SelectedIndex;

			// Uses the first account, or null when the feed returns no account list or an empty
			// one.
			SymbolSelection symbol_sel = feed.GetSymbolSelectionFromSymbolManagerID(symbolManagerID, feed.GetAllAccounts()?.FirstOrDefault());

			if (symbol_sel == null)
			{
				beeUI.beeDialogs.ShowTaskMessage(Common.Title, Common.CannotExpandOptionChain, true, null);

				return;
			}

			symbol_sel.OptionsData = opt;

			object opt_c = null;

			// The form is disabled with a wait cursor, and DoEvents lets it repaint before the
			// blocking download; finally restores both even when the call throws.
			Enabled = false;

			Cursor = System.Windows.Forms.Cursors.WaitCursor;

			System.Windows.Forms.Application.DoEvents();

			try
			{
				opt_c = feed.GetOptionChain(symbol_sel, OptionsChainDownloadFlags.OnlyQuotes | OptionsChainDownloadFlags.Config, null);
			}
			catch (Exception x)
			{
				zalneBex.Logger.SymbolManager.Error(x);
			}
			finally
			{
				Enabled = true;
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}

			// This also covers a null result left after a logged exception.
			if (!(opt_c is OptionChain))
			{
				beeUI.beeDialogs.ShowTaskMessage(Common.Title, Common.CannotExpandOptionChain, true, null);

				return;
			}

			using (OptionChainForm frm = new OptionChainForm((OptionChain)opt_c))
			{
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Deletes cached files named by decimal ID in a folder under the user folder. With
		/// onlySymbol it removes just the given ID; otherwise it removes the IDs from
		/// SecurityGridPanel2.LoadIds, and a null set deletes nothing.
		/// </summary>
		internal static void ClearSymbolFiles(int symbolManagerID, bool onlySymbol = false)
		{
			if (symbolManagerID < 1)
				return;

			if (ConnectionHolder.Connection == null)
				return;

			if (ConnectionHolder.Connection.State != ConnectionState.Open)
				return;

			string folder = Path.Combine(SymbolSettingsForm2.GetUserFolder('Ͳ', 838), ComboItemLookup.ႠႭ(3, 1083014508, 30));
			folder = Path.Combine(folder, ParameterNames.Ⴗ(4, 376852420, null));

			Common.Ⴍ(folder, '͛', 848);

			HashSet<int> ids = new HashSet<int>();

			if (onlySymbol)
				ids.Add(symbolManagerID);
			else
				ids = SecurityGridPanel2.LoadIds(symbolManagerID);

			if (ids == null)
				return;

			foreach (int id in ids)
			{
				string file = Path.Combine(folder, id.ToString());

				// Missing files are skipped, so repeated calls are harmless.
				if (File.Exists(file))
					File.Delete(file);
			}
		}

		/// <summary>
		/// Always clears the related IDs, not only this symbol.
		/// </summary>
		private void ClearCachedFiles()
		{
			ClearSymbolFiles(m_symbolManagerID, false);
		}

		/// <summary>
		/// Picks one of two statements depending on FormWizardCommissioni.Ⴃ, and only the second
		/// also binds the current user. It returns true only when the commit succeeded and at least
		/// one row was affected, so a statement that matches no row commits and still returns
		/// false.
		/// </summary>
		public static bool TryCreateRecord(int symbolManagerID)
		{
			if (symbolManagerID < 1)
				return false;

			if (ConnectionHolder.Connection == null)
				return false;

			if (ConnectionHolder.Connection.State != ConnectionState.Open)
				return false;

			string sql;
			MySqlParameter userParameter = null;
			bool committed = false;
			int affected = 0;

			if (FormWizardCommissioni.Ⴃ(725, 756))
			{
				sql = SymbolManager2.Properties.Resources.Ⴍ(2042844730, null, 5);
			}
			else
			{
				sql = SymbolManager2.Properties.Resources.Ⴍ(2042844702, null, 8);
				userParameter = new MySqlParameter(ParameterNames.Ⴗ(6, 376851575, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID };
			}

			using (POTransaction tc = new POTransaction(ConnectionHolder.Connection))
			{
				try
				{
					using (MySqlCommand cmd = new MySqlCommand(sql, ConnectionHolder.Connection))
					{
						cmd.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193026, 8, typeof(FormTicks), 3), MySqlDbType.Int32) { Value = symbolManagerID });

						if (userParameter != null)
							cmd.Parameters.Add(userParameter);

						affected = cmd.ExecuteNonQuery();
					}

					tc.Commit();
					committed = true;
				}
				catch (Exception x)
				{
					tc.Rollback();
					// Failures are only logged here, with no dialog, so callers must act on the
					// false result.
					zalneBex.Logger.SymbolManager.Error(x);
				}
			}

			if (!committed)
				return false;

			return affected > 0;
		}

		/// <summary>
		/// Returns true without querying when FormWizardCommissioni.Ⴃ(216, 249) is true. Otherwise
		/// it compares the owner in column 0 with the current user, and a missing row leaves -1.
		/// </summary>
		public static bool IsOwnedByCurrentUser(int symbolManagerID)
		{
			if (ConnectionHolder.Connection == null)
				return false;

			if (ConnectionHolder.Connection.State != ConnectionState.Open)
				return false;

			if (symbolManagerID < 1)
				return false;

			if (FormWizardCommissioni.Ⴃ(216, 249))
				return true;

			int ownerID = -1;

			using (MySqlCommand cmd = new MySqlCommand(ComboItemLookup.ႠႭ(0, 1083014500, 29), ConnectionHolder.Connection))
			{
				cmd.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193028, symbolManagerID, typeof(FuturesSymbolDialog.FuturesChainLoader), 5), MySqlDbType.Int32) { Value = symbolManagerID });

				using (MySqlDataReader rdr = cmd.ExecuteReader())
				{
					if (rdr.Read())
					{
						ownerID = rdr.GetInt32(0);
					}

					rdr.Close();
				}
			}

			return ownerID == UserInfo.SymbolManagerID;
		}

		/// <summary>
		/// Refuses when FormWizardCommissioni.Ⴃ(322, 355) is false. Like TryCreateRecord, it
		/// returns true only when the commit succeeded and at least one row was affected.
		/// </summary>
		public static bool TryDeleteRecord(int symbolManagerID, int userID = -1)
		{
			if (symbolManagerID < 1)
				return false;

			if (ConnectionHolder.Connection == null)
				return false;

			if (ConnectionHolder.Connection.State != ConnectionState.Open)
				return false;

			if (!FormWizardCommissioni.Ⴃ(322, 355))
				return false;

			bool committed = false;
			int affected = 0;

			// A userID below 1, such as the default -1, falls back to the current user.
			int ownerID = userID >= 1 ? userID : UserInfo.SymbolManagerID;

			using (POTransaction tc = new POTransaction(ConnectionHolder.Connection))
			{
				try
				{
					using (MySqlCommand cmd = new MySqlCommand(FrmDataLogin.Ⴅ(1857193916, symbolManagerID, typeof(BrokerGridPanel.BrokerQueryContext), 1), ConnectionHolder.Connection))
					{
						cmd.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193029, 2, typeof(SymbolManager2.Editors.FormIBContractID.f), 4), MySqlDbType.Int32) { Value = symbolManagerID });
						cmd.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(7, 376851574, null), MySqlDbType.Int32) { Value = ownerID });

						affected = cmd.ExecuteNonQuery();
					}

					tc.Commit();
					committed = true;
				}
				catch (Exception x)
				{
					tc.Rollback();
					zalneBex.Logger.SymbolManager.Error(x);
				}
			}

			if (!committed)
				return false;

			return affected > 0;
		}

		/// <summary>
		/// Disposes the designer component container before the base form cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. The interval input allows 1 to 240 and shows a check box whose state
		/// is LockUpdateChecked. Cancel closes through its DialogResult alone, while OK and
		/// Advanced are wired to OnOk and ExpandSettings. The designer value of 1 is replaced by 6
		/// in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolEditForm));
			this.panelMain = new PanelEx();
			this.tableLayoutPanel = new beeTableLayoutPanel();
			this.labelCaption = new System.Windows.Forms.Label();
			this.labelUnderlyingSecurity = new System.Windows.Forms.Label();
			this.labelBroker = new System.Windows.Forms.Label();
			this.textBoxUnderlyingSecurity = new TextBoxX();
			this.comboBoxBroker = new ComboBoxEx();
			this.buttonOk = new ButtonX();
			this.buttonCancel = new ButtonX();
			this.labelChainStyle = new System.Windows.Forms.Label();
			this.comboBoxChainStyle = new ComboBoxEx();
			this.labelAdvSearch = new System.Windows.Forms.Label();
			this.labelAdvSearchMarket = new System.Windows.Forms.Label();
			this.labelIntervals = new System.Windows.Forms.Label();
			this.textBoxAdvSearch = new TextBoxX();
			this.textBoxAdvSearchMarket = new TextBoxX();
			this.numericIntervals = new IntegerInput();
			this.labelMarket = new System.Windows.Forms.Label();
			this.buttonAdvanced = new ButtonX();
			this.styleManagerAmbient = new StyleManagerAmbient(this.components);
			this.panelMain.SuspendLayout();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericIntervals)).BeginInit();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			this.panelMain.CanvasColor = Color.Empty;
			this.panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelMain.Controls.Add(this.tableLayoutPanel);
			this.panelMain.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.panelMain, BrokerCostForm.DecodeString(2, 9L, 1351608950));
			this.panelMain.Name = BrokerCostForm.DecodeString(5, 1L, 1351608945);
			this.panelMain.Style.Alignment = StringAlignment.Center;
			this.panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelMain.Style.Border = eBorderType.SingleLine;
			this.panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelMain.Style.GradientAngle = 90;
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, SymbolManager2.Properties.Resources.Ⴍ(2042843663, null, 0));
			this.tableLayoutPanel.Controls.Add(this.labelCaption, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.labelUnderlyingSecurity, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.labelBroker, 1, 7);
			this.tableLayoutPanel.Controls.Add(this.textBoxUnderlyingSecurity, 3, 2);
			this.tableLayoutPanel.Controls.Add(this.comboBoxBroker, 3, 7);
			this.tableLayoutPanel.Controls.Add(this.buttonOk, 3, 10);
			this.tableLayoutPanel.Controls.Add(this.buttonCancel, 4, 10);
			this.tableLayoutPanel.Controls.Add(this.labelChainStyle, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.comboBoxChainStyle, 3, 3);
			this.tableLayoutPanel.Controls.Add(this.labelAdvSearch, 1, 4);
			this.tableLayoutPanel.Controls.Add(this.labelAdvSearchMarket, 1, 5);
			this.tableLayoutPanel.Controls.Add(this.labelIntervals, 1, 6);
			this.tableLayoutPanel.Controls.Add(this.textBoxAdvSearch, 3, 4);
			this.tableLayoutPanel.Controls.Add(this.textBoxAdvSearchMarket, 3, 5);
			this.tableLayoutPanel.Controls.Add(this.numericIntervals, 3, 6);
			this.tableLayoutPanel.Controls.Add(this.labelMarket, 3, 8);
			this.tableLayoutPanel.Controls.Add(this.buttonAdvanced, 1, 10);
			this.tableLayoutPanel.Name = SymbolManager2.Properties.Resources.Ⴍ(2042843662, null, 1);
			// 
			// labelCaption
			// 
			resources.ApplyResources(this.labelCaption, BrokerCostForm.DecodeString(6, 13L, 1351609316));
			this.tableLayoutPanel.SetColumnSpan(this.labelCaption, 4);
			this.labelCaption.Name = BrokerCostForm.DecodeString(7, 7L, 1351609317);
			// 
			// labelUnderlyingSecurity
			// 
			resources.ApplyResources(this.labelUnderlyingSecurity, FrmDataLogin.Ⴅ(1857193166, 5, typeof(RecordLoader.ExtendedSecurityRecord), 3));
			this.tableLayoutPanel.SetColumnSpan(this.labelUnderlyingSecurity, 2);
			this.labelUnderlyingSecurity.Name = FrmDataLogin.Ⴅ(1857193163, 0, typeof(ContractEditForm), 6);
			// 
			// labelBroker
			// 
			resources.ApplyResources(this.labelBroker, ParameterNames.Ⴗ(8, 376851687, null));
			this.tableLayoutPanel.SetColumnSpan(this.labelBroker, 2);
			this.labelBroker.Name = ParameterNames.Ⴗ(5, 376851690, null);
			// 
			// textBoxUnderlyingSecurity
			// 
			this.textBoxUnderlyingSecurity.BackColor = Color.White;
			this.textBoxUnderlyingSecurity.Border.Class = ParameterNames.Ⴗ(2, 376851697, null);
			this.textBoxUnderlyingSecurity.Border.CornerType = eCornerType.Square;
			this.tableLayoutPanel.SetColumnSpan(this.textBoxUnderlyingSecurity, 2);
			this.textBoxUnderlyingSecurity.DisabledBackColor = Color.White;
			resources.ApplyResources(this.textBoxUnderlyingSecurity, ComboItemLookup.ႠႭ(7, 1083014494, 0));
			this.textBoxUnderlyingSecurity.ForeColor = Color.Black;
			this.textBoxUnderlyingSecurity.Name = ComboItemLookup.ႠႭ(8, 1083014481, 23);
			this.textBoxUnderlyingSecurity.PreventEnterBeep = true;
			// 
			// comboBoxBroker
			// 
			this.tableLayoutPanel.SetColumnSpan(this.comboBoxBroker, 2);
			this.comboBoxBroker.DisplayMember = ColumnMappingWizard.DecodeString(8, null, 1188771428);
			resources.ApplyResources(this.comboBoxBroker, ColumnMappingWizard.DecodeString(0, null, 1188771294));
			this.comboBoxBroker.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBoxBroker.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxBroker.ForeColor = Color.Black;
			this.comboBoxBroker.FormattingEnabled = true;
			this.comboBoxBroker.Name = ColumnMappingWizard.DecodeString(3, null, 1188771293);
			this.comboBoxBroker.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// buttonOk
			// 
			this.buttonOk.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.buttonOk, FormLegend.Ⴃ(8, 3L, null, 539263975));
			this.buttonOk.Name = FormLegend.Ⴃ(1, 6L, null, 539263982);
			this.buttonOk.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonOk.Click += new System.EventHandler(this.OnOk);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleRole = AccessibleRole.PushButton;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, FormLegend.Ⴃ(3, 14L, null, 539262995));
			this.buttonCancel.Name = FormLegend.Ⴃ(4, 1L, null, 539262996);
			this.buttonCancel.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// labelChainStyle
			// 
			resources.ApplyResources(this.labelChainStyle, ComboItemLookup.ႠႭ(1, 1083014487, 2));
			this.tableLayoutPanel.SetColumnSpan(this.labelChainStyle, 2);
			this.labelChainStyle.Name = ComboItemLookup.ႠႭ(2, 1083014484, 20);
			// 
			// comboBoxChainStyle
			// 
			this.tableLayoutPanel.SetColumnSpan(this.comboBoxChainStyle, 2);
			this.comboBoxChainStyle.DisplayMember = ColumnMappingWizard.DecodeString(2, null, 1188771438);
			resources.ApplyResources(this.comboBoxChainStyle, SymbolManager2.Properties.Resources.Ⴍ(2042844888, null, 6));
			this.comboBoxChainStyle.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBoxChainStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxChainStyle.ForeColor = Color.Black;
			this.comboBoxChainStyle.FormattingEnabled = true;
			this.comboBoxChainStyle.Name = SymbolManager2.Properties.Resources.Ⴍ(2042844889, null, 7);
			this.comboBoxChainStyle.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// labelAdvSearch
			// 
			resources.ApplyResources(this.labelAdvSearch, ColumnMappingWizard.DecodeString(3, null, 1188771290));
			this.tableLayoutPanel.SetColumnSpan(this.labelAdvSearch, 2);
			this.labelAdvSearch.Name = ColumnMappingWizard.DecodeString(2, null, 1188771291);
			// 
			// labelAdvSearchMarket
			// 
			resources.ApplyResources(this.labelAdvSearchMarket, ParameterNames.Ⴗ(4, 376850548, null));
			this.tableLayoutPanel.SetColumnSpan(this.labelAdvSearchMarket, 2);
			this.labelAdvSearchMarket.Name = ParameterNames.Ⴗ(2, 376850546, null);
			// 
			// labelIntervals
			// 
			resources.ApplyResources(this.labelIntervals, ComboItemLookup.ႠႭ(1, 1083014482, 7));
			this.tableLayoutPanel.SetColumnSpan(this.labelIntervals, 2);
			this.labelIntervals.Name = ComboItemLookup.ႠႭ(4, 1083014487, 31);
			// 
			// textBoxAdvSearch
			// 
			this.textBoxAdvSearch.BackColor = Color.White;
			this.textBoxAdvSearch.Border.Class = ParameterNames.Ⴗ(1, 376851698, null);
			this.textBoxAdvSearch.Border.CornerType = eCornerType.Square;
			this.tableLayoutPanel.SetColumnSpan(this.textBoxAdvSearch, 2);
			this.textBoxAdvSearch.DisabledBackColor = Color.White;
			resources.ApplyResources(this.textBoxAdvSearch, ColumnMappingWizard.DecodeString(5, null, 1188771281));
			this.textBoxAdvSearch.ForeColor = Color.Black;
			this.textBoxAdvSearch.Name = ColumnMappingWizard.DecodeString(8, null, 1188771292);
			this.textBoxAdvSearch.PreventEnterBeep = true;
			// 
			// textBoxAdvSearchMarket
			// 
			this.textBoxAdvSearchMarket.BackColor = Color.White;
			this.textBoxAdvSearchMarket.Border.Class = ParameterNames.Ⴗ(7, 376851700, null);
			this.textBoxAdvSearchMarket.Border.CornerType = eCornerType.Square;
			this.tableLayoutPanel.SetColumnSpan(this.textBoxAdvSearchMarket, 2);
			this.textBoxAdvSearchMarket.DisabledBackColor = Color.White;
			resources.ApplyResources(this.textBoxAdvSearchMarket, ComboItemLookup.ႠႭ(0, 1083014659, 26));
			this.textBoxAdvSearchMarket.ForeColor = Color.Black;
			this.textBoxAdvSearchMarket.Name = ComboItemLookup.ႠႭ(2, 1083014657, 27);
			this.textBoxAdvSearchMarket.PreventEnterBeep = true;
			// 
			// numericIntervals
			// 
			this.numericIntervals.BackgroundStyle.Class = ComboItemLookup.ႠႭ(6, 1083013217, 2);
			this.numericIntervals.BackgroundStyle.CornerType = eCornerType.Square;
			this.numericIntervals.ButtonFreeText.Shortcut = eShortcut.F2;
			this.tableLayoutPanel.SetColumnSpan(this.numericIntervals, 2);
			resources.ApplyResources(this.numericIntervals, FormLegend.Ⴃ(5, 4L, null, 539263898));
			this.numericIntervals.LockUpdateChecked = false;
			this.numericIntervals.MaxValue = 240;
			this.numericIntervals.MinValue = 1;
			this.numericIntervals.Name = FormLegend.Ⴃ(4, 10L, null, 539263899);
			this.numericIntervals.ShowCheckBox = true;
			this.numericIntervals.ShowUpDown = true;
			this.numericIntervals.Value = 1;
			// 
			// labelMarket
			// 
			resources.ApplyResources(this.labelMarket, ColumnMappingWizard.DecodeString(4, null, 1188771321));
			this.tableLayoutPanel.SetColumnSpan(this.labelMarket, 2);
			this.styleManagerAmbient.SetEnableAmbientSettings(this.labelMarket, eAmbientSettings.All);
			this.labelMarket.Name = ColumnMappingWizard.DecodeString(0, null, 1188771325);
			// 
			// buttonAdvanced
			// 
			this.buttonAdvanced.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.buttonAdvanced, FormLegend.Ⴃ(3, 14L, null, 539263897));
			this.buttonAdvanced.Name = FormLegend.Ⴃ(4, 8L, null, 539263902);
			this.buttonAdvanced.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonAdvanced.Click += new System.EventHandler(this.ExpandSettings);
			// 
			// SymbolEditForm
			// 
			resources.ApplyResources(this, FormLegend.Ⴃ(8, 15L, null, 539264711));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panelMain);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = ComboItemLookup.ႠႭ(2, 1083014442, 8);
			this.panelMain.ResumeLayout(false);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericIntervals)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
