/*
 * A dialog edits how one futures symbol links to a group and a broker-costs entry. Group names are
 * read from a local SQLite file into one combo. The existing link and the broker-costs choice are
 * read from the shared MySQL connection in ConnectionHolder.cn. OK either inserts or updates the
 * link inside a transaction, or, in read-only mode, changes only the user's broker-costs choice.
 * Static helpers on the same connection delete cache files, check ownership and run
 * permission-gated single-row statements. Every database path first checks that the shared
 * connection exists and is open, and returns quietly if it is not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using calneVo;
using zalneBex;
using beeUI;
using SymbolManagerConnector;
using DataFeed;
using FormsText = SymbolManager2.Resources.Forms.Common;
using NewSecuritiesText = SymbolManager2.Resources.NewSecurities.Common;

namespace App.Forms
{
	/// <summary>
	/// Modal form for one future. The constructor arguments fix which record and future it works
	/// on. After a successful save, callers read RecordId and DialogResult.
	/// </summary>
	internal sealed class FuturesSymbolForm : MetroForm
	{
		/// <summary>
		/// Future whose link is edited. OK, mapping and cache work do nothing when it is below 1.
		/// </summary>
		private int futureId = -1;
		/// <summary>
		/// Broker-costs id loaded for this future, or -1 if none was found. The read-only OK path
		/// compares the selection to it so it can skip writing an unchanged value.
		/// </summary>
		private int currentBrokerCostsId = -1;
		/// <summary>
		/// Link row id. A value below 1 means no row exists yet, so OK inserts one. InsertRecord
		/// overwrites it with the generated key.
		/// </summary>
		private int recordId = -1;
		/// <summary>
		/// When set, the group cannot be changed and OK only writes the broker-costs choice.
		/// </summary>
		private bool readOnly;
		private IContainer components = null;
		private PanelEx mainPanel;
		private beeTableLayoutPanel tablePanel;
		private Label symbolLabel;
		private ButtonX buttonOk;
		private ButtonX buttonCancel;
		private Label groupLabel;
		private Label brokerCostsLabel;
		private ComboBoxEx brokerCostsCombo;
		private ButtonX buttonRefreshGroups;
		private ComboBoxEx groupCombo;
		private ButtonX buttonChain;

		/// <summary>
		/// Holds the generated key after a new link is saved, or the id passed to the constructor
		/// otherwise.
		/// </summary>
		public int RecordId
		{
			get { return recordId; }
		}

		/// <summary>
		/// The order matters here: both combos must be filled before LoadMapping, because
		/// LoadMapping selects existing items in them. The broker-costs combo stays enabled in
		/// read-only mode because that path still saves it.
		/// </summary>
		public FuturesSymbolForm(int recordId, int futureId, string symbol, bool readOnly)
		{
			InitializeComponent();
			Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OptionsPanel.LookupText(2L, 224314723, null, 7), DataFeedForm2.DecodeText(9, 1071696217, 4)));
			symbolLabel.Text = symbol;
			this.recordId = recordId;
			this.futureId = futureId;
			LoadGroups();
			SymbolComboHelper.FillSymbolCombo(brokerCostsCombo);
			LoadMapping();
			this.readOnly = readOnly;
			groupCombo.Enabled = !readOnly;
			buttonRefreshGroups.Enabled = !readOnly;
		}

		/// <summary>
		/// Rebuilds the group combo from a SQLite database file under the base folder. Three
		/// statements run on the connection before the reading query, and each returned row
		/// contributes its first column as one group name.
		/// </summary>
		private void LoadGroups()
		{
			int maxWidth = 0;
			string databasePath = Path.Combine(FrmDataLogin.GetBaseFolder(827, 792), StringDecoder.Decode('â', 9, 1455498177, 8));
			using (SQLiteConnection connection = new SQLiteConnection(string.Format(SymbolComboHelper.DecryptString(1814563169, 0, 14L, '|'), databasePath)))
			{
				connection.Open();
				using (SQLiteCommand command = new SQLiteCommand(OptionsPanel.LookupText(11L, 224316674, null, 6), connection))
				{
					command.ExecuteNonQuery();
				}
				using (SQLiteCommand command = new SQLiteCommand(SymbolComboHelper.DecryptString(1814563086, 2, 10L, '\u000B'), connection))
				{
					command.ExecuteNonQuery();
				}
				using (SQLiteCommand command = new SQLiteCommand(StringDecoder.Decode('¼', 6, 1455500634, 0), connection))
				{
					command.ExecuteNonQuery();
				}
				try
				{
					// BeginUpdate stops the combo from repainting for each added item. The
					// matching EndUpdate sits in the finally block, so a failed read cannot leave
					// the control frozen.
					groupCombo.BeginUpdate();
					groupCombo.Items.Clear();
					FormBrokerCosts.Prepare(184, 'Ô');
					using (SQLiteCommand command = new SQLiteCommand(StringLookup.Get(961375786, null, 5, 11L), connection))
					{
						using (SQLiteDataReader reader = command.ExecuteReader())
						{
							while (reader.Read())
							{
								string group = reader.GetString(0);
								groupCombo.Items.Add(group);
								// Track the widest group text so the drop-down can be widened
								// without widening the closed combo.
								Size size = TextRenderer.MeasureText(group, Font);
								maxWidth = Math.Max(maxWidth, size.Width);
							}
							reader.Close();
						}
					}
					// Example: a combo 120 pixels wide whose longest group measures 150 pixels
					// gets a drop-down of 150 plus the scroll-bar width (for instance 17) plus 8,
					// which is 175. If no text exceeds 120, the width stays at 120.
					groupCombo.DropDownWidth = groupCombo.Width;
					if (maxWidth > groupCombo.Width)
					{
						groupCombo.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
					}
				}
				catch (Exception ex)
				{
					// A read failure is logged, not rethrown, so the dialog still opens with
					// whatever items were added.
					Logger.DFIWBank.Error(ex);
				}
				finally
				{
					// The first group is selected whenever any exist, including after a partial
					// read. LoadMapping or SelectGroup may replace this default later.
					groupCombo.EndUpdate();
					if (groupCombo.Items.Count > 0)
					{
						groupCombo.SelectedIndex = 0;
					}
				}
				connection.Close();
			}
		}

		/// <summary>
		/// Logs in and out of the feed before rereading the groups. If login fails, the combo is
		/// left as it is. The current selection is saved first and restored afterwards, because
		/// LoadGroups resets the selection to index 0.
		/// </summary>
		private void ButtonRefreshGroupsClick(object sender, EventArgs e)
		{
			Obbeno.Obbeno feed = new Obbeno.Obbeno();
			if (!((IDataFeed)feed).Login(null))
			{
				beeDialogs.ShowTaskError(FormsText.LoginFailedTitle, FormsText.LoginFailedMessage, true, null);
				return;
			}
			((IDataFeed)feed).LogOut();
			string selectedGroup = GetSelectedGroup();
			LoadGroups();
			SelectGroup(selectedGroup);
		}

		private string GetSelectedGroup()
		{
			return groupCombo.SelectedItem as string;
		}

		/// <summary>
		/// Null or empty names are ignored. A name absent from the list also leaves the current
		/// selection unchanged.
		/// </summary>
		private void SelectGroup(string group)
		{
			if (string.IsNullOrEmpty(group))
			{
				return;
			}
			int index = groupCombo.Items.IndexOf(group);
			if (index >= 0)
			{
				groupCombo.SelectedIndex = index;
			}
		}

		/// <summary>
		/// Runs two queries. The first reads a broker-costs id for this future and the current
		/// user. The second reads the stored link row, from which it takes the group in column 0
		/// and a fallback costs id in column 1. Nothing is read for a new record (recordId below
		/// 1).
		/// </summary>
		private void LoadMapping()
		{
			if (recordId < 1)
			{
				return;
			}
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return;
			}
			// Reset first so a missing user row leaves -1, which lets the link row's value fill it
			// in below.
			currentBrokerCostsId = -1;
			using (MySqlCommand command = new MySqlCommand(DataFeedForm2.DecodeText(3, 1071694408, 5), ConnectionHolder.cn))
			{
				MySqlParameter futureParameter = new MySqlParameter(StringLookup.Get(961373795, null, 3, 12L), MySqlDbType.Int32);
				futureParameter.Value = futureId;
				command.Parameters.Add(futureParameter);
				MySqlParameter userParameter = new MySqlParameter(StringLookup.Get(961373803, null, 2, 13L), MySqlDbType.Int32);
				userParameter.Value = UserInfo.SymbolManagerID;
				command.Parameters.Add(userParameter);
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						currentBrokerCostsId = reader.GetInt32(0);
					}
					reader.Close();
				}
			}
			using (MySqlCommand command = new MySqlCommand(OptionsPanel.LookupText(3L, 224317290, null, 2), ConnectionHolder.cn))
			{
				MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 2, 7L, '\u0089'), MySqlDbType.Int32);
				idParameter.Value = recordId;
				command.Parameters.Add(idParameter);
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						SelectGroup(reader.GetString(0));
						// The user-specific value wins. Column 1 is only used when the first query
						// found no row.
						if (currentBrokerCostsId < 0)
						{
							currentBrokerCostsId = reader.GetInt32(1);
						}
						SymbolComboHelper.SelectItemByValue(brokerCostsCombo, currentBrokerCostsId);
					}
					reader.Close();
				}
			}
		}

		/// <summary>
		/// There are two save paths. In editable mode, the link is inserted or updated and change
		/// entries are written, all in one transaction. In read-only mode, only the user's
		/// broker-costs choice is written, and only if it differs from the loaded one. The form
		/// closes with OK only after a successful commit, or when nothing needed saving.
		/// </summary>
		private void ButtonOkClick(object sender, EventArgs e)
		{
			if (futureId < 1)
			{
				return;
			}
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return;
			}
			if (!readOnly)
			{
				// An empty group blocks saving. Focus moves to the combo and the dialog stays
				// open.
				if (string.IsNullOrEmpty(GetSelectedGroup()))
				{
					groupCombo.Focus();
					return;
				}
				bool saved = false;
				// Saved because InsertRecord changes recordId before the commit. The catch block
				// restores it so a retry inserts again instead of updating a row that was rolled
				// back.
				int previousRecordId = recordId;
				using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
				{
					try
					{
						// A record id below 1 means the dialog was opened for a new link;
						// InsertRecord then sets recordId from the generated key, and the broker
						// grid entry is added with it after the commit.
						if (recordId < 1)
						{
							InsertRecord();
						}
						else
						{
							UpdateRecord();
						}
						InsertChangeEntries();
						transaction.Commit();
						saved = true;
					}
					catch (Exception ex)
					{
						transaction.Rollback();
						recordId = previousRecordId;
						Logger.SymbolManager.Error(ex);
						beeDialogs.ShowTaskError(FormsText.ErrorTitle, string.Format(NewSecuritiesText.SaveErrorFormat, calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
					}
				}
				// On failure the error was already shown, so the dialog stays open for another
				// attempt.
				if (!saved)
				{
					return;
				}
				// A previous id below 1 means this save created the row. Only then is the broker
				// grid told about the new record id.
				if (previousRecordId < 1)
				{
					BrokerGridPanel.AddFutureEntry(BrokerGridPanel.BrokersColumns.T3Broker, futureId, recordId);
				}
				// Cache files tied to this future are deleted after the commit, so the next load
				// does not use values from before the change.
				ClearCache();
				DialogResult = DialogResult.OK;
				Close();
				return;
			}
			// Read-only path. A selection value below 1 stops OK without closing the dialog.
			int brokerCostsId = SymbolComboHelper.GetSelectedValue(brokerCostsCombo);
			if (brokerCostsId < 1)
			{
				return;
			}
			// Equal ids mean no change, so the dialog closes with OK without touching the
			// database.
			if (brokerCostsId != currentBrokerCostsId)
			{
				bool updated = false;
				using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
				{
					try
					{
						// Two statements run in one transaction. The first is keyed by future and
						// user. The second adds the chosen costs id. A failure in either one rolls
						// back both.
						using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(1L, 5, 851695304), ConnectionHolder.cn))
						{
							MySqlParameter futureParameter = new MySqlParameter(StringLookup.Get(961373800, null, 8, 10L), MySqlDbType.Int32);
							futureParameter.Value = futureId;
							command.Parameters.Add(futureParameter);
							MySqlParameter userParameter = new MySqlParameter(StringLookup.Get(961373802, null, 3, 12L), MySqlDbType.Int32);
							userParameter.Value = UserInfo.SymbolManagerID;
							command.Parameters.Add(userParameter);
							command.ExecuteNonQuery();
						}
						using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('/', 11, 1455500308, 4), ConnectionHolder.cn))
						{
							MySqlParameter futureParameter = new MySqlParameter(StringLookup.Get(961373798, null, 6, 13L), MySqlDbType.Int32);
							futureParameter.Value = futureId;
							command.Parameters.Add(futureParameter);
							MySqlParameter userParameter = new MySqlParameter(StringLookup.Get(961373805, null, 4, 6L), MySqlDbType.Int32);
							userParameter.Value = UserInfo.SymbolManagerID;
							command.Parameters.Add(userParameter);
							MySqlParameter costsParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564191, 2, 15L, '1'), MySqlDbType.Int32);
							costsParameter.Value = brokerCostsId;
							command.Parameters.Add(costsParameter);
							command.ExecuteNonQuery();
						}
						transaction.Commit();
						updated = true;
					}
					catch (Exception ex)
					{
						transaction.Rollback();
						Logger.SymbolManager.Error(ex);
						beeDialogs.ShowTaskError(FormsText.ErrorTitle, string.Format(NewSecuritiesText.SaveErrorFormat, calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
					}
				}
				if (!updated)
				{
					return;
				}
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Inserts a link row from the current user, the future, the selected group and the
		/// broker-costs value. It then takes the row's generated key as the new recordId. It must
		/// run inside the caller's transaction and try block, which handle rollback.
		/// </summary>
		private void InsertRecord()
		{
			using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(6L, 7, 851695923), ConnectionHolder.cn))
			{
				MySqlParameter userParameter = new MySqlParameter(StringLookup.Get(961373802, null, 3, 5L), MySqlDbType.Int32);
				userParameter.Value = UserInfo.SymbolManagerID;
				command.Parameters.Add(userParameter);
				MySqlParameter futureParameter = new MySqlParameter(StringLookup.Get(961373800, null, 8, 2L), MySqlDbType.Int32);
				futureParameter.Value = futureId;
				command.Parameters.Add(futureParameter);
				MySqlParameter groupParameter = new MySqlParameter(DataFeedForm.LookupText(2L, 6, 851695581), MySqlDbType.MediumText);
				groupParameter.Value = GetSelectedGroup();
				command.Parameters.Add(groupParameter);
				MySqlParameter costsParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 0, 2L, '¥'), MySqlDbType.Int32);
				costsParameter.Value = SymbolComboHelper.GetSelectedValue(brokerCostsCombo);
				command.Parameters.Add(costsParameter);
				command.ExecuteNonQuery();
				// LastInsertedId is a long. The cast assumes the key fits in an int.
				recordId = (int)command.LastInsertedId;
			}
		}

		/// <summary>
		/// Writes the selected group and broker-costs value to the existing row identified by
		/// recordId. It throws to the caller on failure, and the caller rolls back.
		/// </summary>
		private void UpdateRecord()
		{
			using (MySqlCommand command = new MySqlCommand(SymbolComboHelper.DecryptString(1814563410, 8, 2L, '\u0098'), ConnectionHolder.cn))
			{
				MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 3, 12L, 'q'), MySqlDbType.Int32);
				idParameter.Value = recordId;
				command.Parameters.Add(idParameter);
				MySqlParameter groupParameter = new MySqlParameter(DataFeedForm.LookupText(2L, 8, 851695571), MySqlDbType.MediumText);
				groupParameter.Value = GetSelectedGroup();
				command.Parameters.Add(groupParameter);
				MySqlParameter costsParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 5, 4L, '\0'), MySqlDbType.Int32);
				costsParameter.Value = SymbolComboHelper.GetSelectedValue(brokerCostsCombo);
				command.Parameters.Add(costsParameter);
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Writes one row per id returned by ColumnGridPanel.LoadIdSet for this future. A null or
		/// empty set writes nothing. One command is reused: the fixed values, including a single
		/// DateTime.Now shared by all rows, are bound once, and only the id parameter changes on
		/// each execution.
		/// </summary>
		private void InsertChangeEntries()
		{
			HashSet<int> ids = ColumnGridPanel.LoadIdSet(futureId);
			if (ids == null || ids.Count < 1)
			{
				return;
			}
			using (MySqlCommand command = new MySqlCommand(StringLookup.Get(961373826, null, 5, 5L), ConnectionHolder.cn))
			{
				MySqlParameter idParameter = new MySqlParameter(DataFeedForm.LookupText(3L, 2, 851693983), MySqlDbType.Int32);
				MySqlParameter firstParameter = new MySqlParameter(DataFeedForm2.DecodeText(29, 1071696298, 7), MySqlDbType.String);
				firstParameter.Value = DataFeedForm.LookupText(9L, 7, 851694351);
				command.Parameters.Add(firstParameter);
				MySqlParameter secondParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564170, 8, 9L, 'W'), MySqlDbType.String);
				secondParameter.Value = StringDecoder.Decode('w', 12, 1455497949, 5);
				command.Parameters.Add(secondParameter);
				MySqlParameter dateParameter = new MySqlParameter(DataFeedForm2.DecodeText(4, 1071696299, 8), MySqlDbType.DateTime);
				dateParameter.Value = DateTime.Now;
				command.Parameters.Add(dateParameter);
				command.Parameters.Add(idParameter);
				foreach (int id in ids)
				{
					idParameter.Value = id;
					command.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Asks the connected feed for the futures chain of this symbol. It offers the connect
		/// dialog once if the feed is missing, then checks again. The chain request runs on a
		/// background task, and the button is disabled until it finishes.
		/// </summary>
		private void ButtonChainClick(object sender, EventArgs e)
		{
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return;
			}
			IDataFeed dataFeed;
			if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(DataFeedForm.LookupText(6L, 5, 851694349), out dataFeed))
			{
				dataFeed = null;
			}
			if (dataFeed == null)
			{
				using (SymbolManager2.Forms.FrmConnectDataFeed connectForm = new SymbolManager2.Forms.FrmConnectDataFeed())
				{
					connectForm.ShowDialog();
				}
			}
			if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(DataFeedForm.LookupText(12L, 3, 851694347), out dataFeed))
			{
				dataFeed = null;
			}
			if (dataFeed == null)
			{
				beeDialogs.ShowTaskError(FormsText.ErrorTitle, FormsText.DataFeedNotConnected, true, null);
				return;
			}
			// Carries the dialog's current, possibly unsaved, choices rather than the stored link
			// values.
			FuturesSymbol future = new FuturesSymbol
			{
				BrokerCostsID = SymbolComboHelper.GetSelectedValue(brokerCostsCombo),
				T3_Group = GetSelectedGroup()
			};
			// If the query returns no row, the id stays -1 and the other fields keep their
			// defaults, so the feed lookup below receives -1.
			int symbolManagerId = -1;
			using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('4', 1, 1455497764, 5), ConnectionHolder.cn))
			{
				MySqlParameter futureParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564191, 4, 0L, '\u001F'), MySqlDbType.Int32);
				futureParameter.Value = futureId;
				command.Parameters.Add(futureParameter);
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						// Fixed column positions from the query result: 2, 3, 4 and 7.
						symbolManagerId = reader.GetInt32(2);
						future.PointValue = reader.GetDouble(3);
						future.LotSize = reader.GetDouble(4);
						future.TickID = reader.GetInt32(7);
					}
					reader.Close();
				}
			}
			List<BrokerOrderParameters> accounts = dataFeed.GetAllAccounts();
			// Only the first account is passed, and null is passed when the feed reports no
			// accounts.
			SymbolSelection selection = dataFeed.GetSymbolSelectionFromSymbolManagerID(symbolManagerId, accounts == null ? null : accounts.FirstOrDefault());
			if (selection == null)
			{
				beeDialogs.ShowTaskError(FormsText.ErrorTitle, FormsText.SymbolNotFound, true, null);
				return;
			}
			// After this step the list holds exactly this one future, whatever the selection
			// carried before.
			if (selection.FuturesData == null)
			{
				selection.FuturesData = new List<FuturesSymbol>();
			}
			else
			{
				selection.FuturesData.Clear();
			}
			selection.FuturesData.Add(future);
			// Disabled so a second click cannot start another request while one is still running.
			buttonChain.Enabled = false;
			Cursor = Cursors.WaitCursor;
			IList<SymbolSelection> futuresChain = null;
			// If GetFuturesChain throws, the task faults but the continuation still runs.
			// futuresChain stays null in that case, so the user sees the symbol-not-found error.
			Task.Factory.StartNew(() =>
			{
				futuresChain = dataFeed.GetFuturesChain(selection, true);
			}).ContinueWith(task =>
			{
				// The form may have closed while the request was running. Calling Invoke on a
				// disposed form would throw, so the continuation stops here.
				if (IsDisposed || Disposing)
				{
					return;
				}
				// The continuation is not tied to the UI thread, so all control changes are
				// marshalled through Invoke.
				Invoke((MethodInvoker)delegate
				{
					buttonChain.Enabled = true;
					Cursor = Cursors.Default;
					if (futuresChain == null)
					{
						beeDialogs.ShowTaskError(FormsText.ErrorTitle, FormsText.SymbolNotFound, true, null);
						return;
					}
					using (SymbolSelectionForm selectionForm = new SymbolSelectionForm(futuresChain))
					{
						selectionForm.ShowDialog();
					}
				});
			});
		}

		/// <summary>
		/// Deletes the cache files named by ids under a folder inside the base folder, creating
		/// that folder if needed. With onlyThis set, only the file for futureId itself is deleted.
		/// Otherwise the ids come from a query keyed by futureId, zero and negative values are
		/// skipped, and the HashSet removes duplicates.
		/// </summary>
		internal static void ClearCacheFiles(int futureId, bool onlyThis = false)
		{
			if (futureId < 1)
			{
				return;
			}
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return;
			}
			string folder = Path.Combine(FrmDataLogin.GetBaseFolder(458, 489), DataFeedForm.LookupText(0L, 3, 851694703));
			folder = Path.Combine(folder, StringLookup.Get(961375793, null, 0, 7L));
			Directory.CreateDirectory(folder);
			HashSet<int> ids = new HashSet<int>();
			if (onlyThis)
			{
				ids.Add(futureId);
			}
			else
			{
				using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('`', 13, 1455497759, 1), ConnectionHolder.cn))
				{
					MySqlParameter futureParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 6, 0L, '\u0019'), MySqlDbType.Int32);
					futureParameter.Value = futureId;
					command.Parameters.Add(futureParameter);
					using (MySqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							int id = reader.GetInt32(0);
							if (id > 0)
							{
								ids.Add(id);
							}
						}
						reader.Close();
					}
				}
			}
			foreach (int id in ids)
			{
				string file = Path.Combine(folder, id.ToString());
				// Missing files are skipped, so clearing a cache that was never written does
				// nothing.
				if (File.Exists(file))
				{
					File.Delete(file);
				}
			}
		}

		/// <summary>
		/// Clears through the query-based id list, not just this future's own file.
		/// </summary>
		private void ClearCache()
		{
			ClearCacheFiles(futureId, false);
		}

		/// <summary>
		/// Runs one statement on record id. Administrators use a query without a user filter. Other
		/// users get a different query that also binds their SymbolManagerID. The method returns
		/// true only when the commit succeeds and at least one row was affected. For example, a
		/// non-administrator naming another user's row affects 0 rows and gets false.
		/// </summary>
		public static bool TrySaveRecord(int id)
		{
			if (id < 1)
			{
				return false;
			}
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return false;
			}
			string sql = string.Empty;
			MySqlParameter userParameter = null;
			bool committed = false;
			int affected = 0;
			if (SymbolManager2.Resources.Forms.FormLegend.IsAdministrator('3', 40))
			{
				sql = DataFeedForm2.DecodeText(9, 1071694562, 6);
			}
			else
			{
				sql = StringLookup.Get(961375862, null, 7, 6L);
				userParameter = new MySqlParameter(StringLookup.Get(961373802, null, 3, 3L), MySqlDbType.Int32);
				userParameter.Value = UserInfo.SymbolManagerID;
			}
			using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
			{
				try
				{
					using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.cn))
					{
						MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 0, 10L, '{'), MySqlDbType.Int32);
						idParameter.Value = id;
						command.Parameters.Add(idParameter);
						if (userParameter != null)
						{
							command.Parameters.Add(userParameter);
						}
						affected = command.ExecuteNonQuery();
					}
					transaction.Commit();
					committed = true;
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.SymbolManager.Error(ex);
				}
			}
			if (!committed)
			{
				return false;
			}
			return affected > 0;
		}

		/// <summary>
		/// Administrators always get true without a query. Other users get true only if the
		/// record's owner column equals their SymbolManagerID. A missing row leaves ownerId at -1.
		/// </summary>
		public static bool IsUserRecordPresent(int id)
		{
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return false;
			}
			if (id < 1)
			{
				return false;
			}
			if (SymbolManager2.Resources.Forms.FormLegend.IsAdministrator('ʖ', 653))
			{
				return true;
			}
			int ownerId = -1;
			using (MySqlCommand command = new MySqlCommand(StringLookup.Get(961375928, null, 1, 9L), ConnectionHolder.cn))
			{
				MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 7, 4L, 'c'), MySqlDbType.Int32);
				idParameter.Value = id;
				command.Parameters.Add(idParameter);
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						ownerId = reader.GetInt32(0);
					}
					reader.Close();
				}
			}
			return ownerId == UserInfo.SymbolManagerID;
		}

		/// <summary>
		/// Only administrators may run this, and it returns false for everyone else. A userId below
		/// 1 falls back to the current user, so 0 and the default -1 both target
		/// UserInfo.SymbolManagerID. The result is true only when the commit succeeds and at least
		/// one row changes.
		/// </summary>
		public static bool TryInsertOrUpdate(int id, int userId = -1)
		{
			if (id < 1)
			{
				return false;
			}
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return false;
			}
			if (!SymbolManager2.Resources.Forms.FormLegend.IsAdministrator('ͺ', 865))
			{
				return false;
			}
			bool committed = false;
			int affected = 0;
			int targetUserId = userId >= 1 ? userId : UserInfo.SymbolManagerID;
			using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
			{
				try
				{
					using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('=', 5, 1455497963, 6), ConnectionHolder.cn))
					{
						MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564191, 4, 3L, '¿'), MySqlDbType.Int32);
						idParameter.Value = id;
						command.Parameters.Add(idParameter);
						MySqlParameter userParameter = new MySqlParameter(StringLookup.Get(961373800, null, 1, 12L), MySqlDbType.Int32);
						userParameter.Value = targetUserId;
						command.Parameters.Add(userParameter);
						affected = command.ExecuteNonQuery();
					}
					transaction.Commit();
					committed = true;
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.SymbolManager.Error(ex);
				}
			}
			if (!committed)
			{
				return false;
			}
			return affected > 0;
		}

		/// <summary>
		/// Disposes the components container, when one exists, before the base form cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout grid. The symbol label is on row 1. The group combo is on row 2, with
		/// the refresh button below it. Broker costs are on row 4. The Chain, OK and Cancel buttons
		/// are on row 6. Cancel closes the dialog through its DialogResult. OK has no DialogResult
		/// of its own, so the form closes only when ButtonOkClick sets one.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FuturesSymbolForm));
			mainPanel = new PanelEx();
			tablePanel = new beeTableLayoutPanel();
			symbolLabel = new Label();
			buttonOk = new ButtonX();
			buttonCancel = new ButtonX();
			groupLabel = new Label();
			brokerCostsLabel = new Label();
			brokerCostsCombo = new ComboBoxEx();
			buttonRefreshGroups = new ButtonX();
			groupCombo = new ComboBoxEx();
			buttonChain = new ButtonX();
			mainPanel.SuspendLayout();
			tablePanel.SuspendLayout();
			SuspendLayout();

			mainPanel.CanvasColor = Color.Empty;
			mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			mainPanel.Controls.Add(tablePanel);
			mainPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(mainPanel, DataFeedForm.LookupText(11L, 4, 851694391));
			mainPanel.Name = DataFeedForm.LookupText(7L, 4, 851694391);
			mainPanel.Style.Alignment = StringAlignment.Center;
			mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			mainPanel.Style.Border = eBorderType.SingleLine;
			mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			mainPanel.Style.GradientAngle = 90;

			resources.ApplyResources(tablePanel, OptionsPanel.LookupText(15L, 224314375, null, 4));
			tablePanel.Controls.Add(symbolLabel, 1, 1);
			tablePanel.Controls.Add(buttonOk, 3, 6);
			tablePanel.Controls.Add(buttonCancel, 4, 6);
			tablePanel.Controls.Add(groupLabel, 1, 2);
			tablePanel.Controls.Add(brokerCostsLabel, 1, 4);
			tablePanel.Controls.Add(brokerCostsCombo, 3, 4);
			tablePanel.Controls.Add(buttonRefreshGroups, 3, 3);
			tablePanel.Controls.Add(groupCombo, 3, 2);
			tablePanel.Controls.Add(buttonChain, 1, 6);
			tablePanel.Name = OptionsPanel.LookupText(10L, 224314373, null, 6);

			resources.ApplyResources(symbolLabel, OptionsPanel.LookupText(14L, 224313675, null, 0));
			tablePanel.SetColumnSpan(symbolLabel, 4);
			symbolLabel.Name = OptionsPanel.LookupText(13L, 224313675, null, 0);

			buttonOk.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(buttonOk, StringLookup.Get(961374075, null, 1, 8L));
			buttonOk.Name = StringLookup.Get(961374073, null, 3, 3L);
			buttonOk.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonOk.Click += new EventHandler(ButtonOkClick);

			buttonCancel.AccessibleRole = AccessibleRole.PushButton;
			buttonCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(buttonCancel, SymbolComboHelper.DecryptString(1814564123, 8, 0L, 'Ú'));
			buttonCancel.Name = SymbolComboHelper.DecryptString(1814564118, 5, 15L, 'Ï');
			buttonCancel.Style = eDotNetBarStyle.StyleManagerControlled;

			resources.ApplyResources(groupLabel, OptionsPanel.LookupText(12L, 224317224, null, 1));
			tablePanel.SetColumnSpan(groupLabel, 2);
			groupLabel.Name = OptionsPanel.LookupText(6L, 224317225, null, 0);

			resources.ApplyResources(brokerCostsLabel, SymbolComboHelper.DecryptString(1814564303, 1, 5L, 'v'));
			tablePanel.SetColumnSpan(brokerCostsLabel, 2);
			brokerCostsLabel.Name = SymbolComboHelper.DecryptString(1814564300, 2, 12L, 'Y');

			tablePanel.SetColumnSpan(brokerCostsCombo, 2);
			brokerCostsCombo.DisplayMember = OptionsPanel.LookupText(8L, 224314378, null, 5);
			resources.ApplyResources(brokerCostsCombo, OptionsPanel.LookupText(10L, 224313643, null, 2));
			brokerCostsCombo.DrawMode = DrawMode.OwnerDrawFixed;
			brokerCostsCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			brokerCostsCombo.FormattingEnabled = true;
			brokerCostsCombo.Name = OptionsPanel.LookupText(12L, 224313646, null, 7);
			brokerCostsCombo.Style = eDotNetBarStyle.StyleManagerControlled;

			buttonRefreshGroups.AccessibleRole = AccessibleRole.PushButton;
			tablePanel.SetColumnSpan(buttonRefreshGroups, 2);
			resources.ApplyResources(buttonRefreshGroups, StringDecoder.Decode('\u00AD', 11, 1455498396, 5));
			buttonRefreshGroups.Name = StringDecoder.Decode('\u0080', 15, 1455498397, 4);
			buttonRefreshGroups.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonRefreshGroups.Click += new EventHandler(ButtonRefreshGroupsClick);

			tablePanel.SetColumnSpan(groupCombo, 2);
			groupCombo.DisplayMember = OptionsPanel.LookupText(9L, 224314381, null, 2);
			resources.ApplyResources(groupCombo, StringLookup.Get(961373360, null, 5, 11L));
			groupCombo.DrawMode = DrawMode.OwnerDrawFixed;
			groupCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			groupCombo.FormattingEnabled = true;
			groupCombo.Name = StringLookup.Get(961373364, null, 1, 2L);
			groupCombo.Style = eDotNetBarStyle.StyleManagerControlled;

			buttonChain.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(buttonChain, DataFeedForm2.DecodeText(6, 1071697220, 4));
			buttonChain.Name = DataFeedForm2.DecodeText(19, 1071697224, 8);
			buttonChain.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonChain.Click += new EventHandler(ButtonChainClick);

			resources.ApplyResources(this, StringLookup.Get(961374064, null, 6, 11L));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(mainPanel);
			DoubleBuffered = true;
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringLookup.Get(961375888, null, 4, 12L);
			mainPanel.ResumeLayout(false);
			tablePanel.ResumeLayout(false);
			tablePanel.PerformLayout();
			ResumeLayout(false);
		}
	}
}
