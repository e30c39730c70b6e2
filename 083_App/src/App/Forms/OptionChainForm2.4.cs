/*
 * Holds helpers for the option chain form: progress updates, showing a chain dialog, and three
 * static routines that run parameterised MySQL commands on ConnectionHolder.Connection2. The UI
 * pair works together: ReportProgress feeds progressForm while it exists, and
 * ShowOptionChainDialog closes and clears it before opening the dialog. The database routines each
 * require an open connection and answer with a bool instead of throwing. The two writes run inside
 * a POTransaction and report success only on commit with rows affected.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace App.Forms
{
	internal sealed partial class OptionChainForm2 : MetroForm
	{
		private void ReportProgress(int value, int maximum, string text)
		{
			// Reads the field once so the null check and the call use the same reference, even if
			// ShowOptionChainDialog clears the field in between.
			frmProgress progress = progressForm;
			if (progress == null)
			{
				// With no progress window, progress updates are dropped silently.
				return;
			}
			SymbolManager2.Resources.Forms.FrmDataLogin.Ⴗ<string, frmProgress>(progress, value, maximum, text, 'Ɗ', 417);
		}

		private void ShowOptionChainDialog(OptionChain chain)
		{
			try
			{
				// Either of these checks returning true ends the call without showing anything.
				if (SymbolManager2.Properties.Resources.Ⴍ<Control>(this, 892, 'ͱ'))
				{
					return;
				}
				if (TextPropertyBinder.Ⴐ<Control>(this, 330, 'Č'))
				{
					return;
				}
				if (InvokeRequired)
				{
					// Re-runs the same call on the control's thread and returns; the lambda
					// captures chain, so the second pass gets the same argument.
					SymbolGridForm.InvokeDelegate<Delegate, Control>(this, new MethodInvoker(() => ShowOptionChainDialog(chain)), '\u0018', 63);
					return;
				}
				if (progressForm != null)
				{
					SymbolManager2.Resources.NewSecurities.Common.Ⴅ<frmProgress>(progressForm, 803, '̢');
					// Clearing the field after the call makes later ReportProgress calls return
					// early.
					progressForm = null;
				}
				GridComboEditor.SetControlEnabled<Control>(this, true, 78, 20);
				ControlStyler.ႨႨ<Control, Cursor>(this, ContractEditorForm.GetWaitCursor(241, 225), 970, 996);
				if (chain == null)
				{
					// A null chain ends here with the FormLegend call given the window and two
					// texts; no dialog is opened.
					SymbolManager2.Resources.Forms.FormLegend.Ⴐ<IWin32Window, string, string>(SymbolManager2.Resources.Forms.Common.ႼႭ(), SymbolManager2.Resources.Forms.Common.ႼႷ(), true, null, 576, 638);
					return;
				}
				// The using disposes the dialog once the modal ShowDialog returns.
				using (OptionChainForm3 dialog = new OptionChainForm3(chain))
				{
					dialog.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed, so no caller sees a failure from either the
				// direct or the invoked path.
				Logger.SymbolManager.Error(ex);
			}
		}

		public static bool SaveOptionChain(int id)
		{
			// An id below 1 fails before the connection is touched; for example, id 0 returns
			// false.
			if (id < 1)
			{
				return false;
			}
			if (ConnectionHolder.Connection2 == null)
			{
				return false;
			}
			if (SymbolManager2.Forms.FormLegend.ႰႠ<DbConnection>(ConnectionHolder.Connection2, 'ɘ', 'ɱ') != ConnectionState.Open)
			{
				return false;
			}
			string sqlQuery;
			MySqlParameter ownerParameter = null;
			bool completed = false;
			int affected = 0;
			// The flag picks the query text; only the else branch builds a second parameter, whose
			// value comes from DataGridForm.ComputeCode.
			if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('ƾ', 421))
			{
				sqlQuery = DataFeedForm.LookupText(11L, 1, 851694232);
			}
			else
			{
				sqlQuery = DataFeedForm2.DecodeText(7, 1071697833, 3);
				ownerParameter = new MySqlParameter(StringLookup.ႭႠ(961373806, null, 7, 8L), MySqlDbType.Int32);
				SymbolManager2.Resources.Forms.BrokersPanel.Ⴈ<DbParameter, object>(ownerParameter, DataGridForm.ComputeCode('ȯ', 578), '̂', 799);
			}
			using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
			{
				try
				{
					using (MySqlCommand command = new MySqlCommand(sqlQuery, ConnectionHolder.Connection2))
					{
						MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 7, 11L, 'a'), MySqlDbType.Int32);
						SymbolManager2.Resources.Forms.BrokersPanel.Ⴈ<DbParameter, object>(idParameter, id, 'ŀ', 349);
						FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(CommandParameters.Ⴐ<MySqlCommand>(command, 665, 'ʑ'), idParameter, 443, 415);
						if (ownerParameter != null)
						{
							FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(CommandParameters.Ⴐ<MySqlCommand>(command, 862, '͖'), ownerParameter, 72, 108);
						}
						affected = ProgressForm.ExecuteCommand<DbCommand>(command, 372, 300);
					}
					// Commit runs only after the command has executed without throwing; any
					// exception skips it and rolls back instead.
					transaction.Commit();
					completed = true;
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.SymbolManager.Error(ex);
				}
			}
			if (!completed)
			{
				return false;
			}
			// A committed command that matched no rows still reports false; for example, affected
			// 0 gives false and affected 1 gives true.
			return affected > 0;
		}

		public static bool IsSessionOwner(int id)
		{
			if (ConnectionHolder.Connection2 == null)
			{
				return false;
			}
			if (SymbolManager2.Forms.FormLegend.ႰႠ<DbConnection>(ConnectionHolder.Connection2, 'ʅ', 'ʬ') != ConnectionState.Open)
			{
				return false;
			}
			// The connection checks come first, so id 0 gives false with no open connection but
			// true with one, and no query runs.
			if (id < 1)
			{
				return true;
			}
			if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('ɩ', 626))
			{
				return true;
			}
			// Stays -1 when the reader returns no row, so that case is true only if
			// UserInfo.SymbolManagerID is also -1.
			int ownerId = -1;
			using (MySqlCommand command = new MySqlCommand(DataFeedForm2.DecodeText(18, 1071697811, 1), ConnectionHolder.Connection2))
			{
				MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564190, 5, 11L, '\u008A'), MySqlDbType.Int32);
				SymbolManager2.Resources.Forms.BrokersPanel.Ⴈ<DbParameter, object>(idParameter, id, 'ą', 280);
				FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(CommandParameters.Ⴐ<MySqlCommand>(command, 228, 'ì'), idParameter, 931, 903);
				using (var reader = FuturesSymbolForm.OpenMySqlReader<MySqlCommand>(command, '\u009F', 'Ë'))
				{
					if (SymbolManager2.Resources.Forms.FormTicks.Ⴃ<DbDataReader>(reader, 955, 1016))
					{
						// Reads only the first column of the first row.
						ownerId = reader.GetInt32(0);
					}
					reader.Close();
				}
			}
			return ownerId == UserInfo.SymbolManagerID;
		}

		public static bool UpdateOptionRecord(int id, int ownerId = -1)
		{
			if (id < 1)
			{
				return false;
			}
			if (ConnectionHolder.Connection2 == null)
			{
				return false;
			}
			if (SymbolManager2.Forms.FormLegend.ႰႠ<DbConnection>(ConnectionHolder.Connection2, 'ē', 'ĺ') != ConnectionState.Open)
			{
				return false;
			}
			// Runs only when this flag is true, which is the branch where SaveOptionChain adds no
			// owner parameter.
			if (!SymbolManager2.Resources.Forms.FormLegend.Ⴓ('Ϫ', 1009))
			{
				return false;
			}
			bool completed = false;
			int affected = 0;
			// Any ownerId below 1 falls back to the computed code; for example, 0 or -1 use
			// ComputeCode, while 5 is used as given.
			int owner = ownerId < 1 ? DataGridForm.ComputeCode('ΰ', 989) : ownerId;
			using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
			{
				try
				{
					using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(12L, 224314311, null, 8), ConnectionHolder.Connection2))
					{
						MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564186, 1, 8L, 'l'), MySqlDbType.Int32);
						SymbolManager2.Resources.Forms.BrokersPanel.Ⴈ<DbParameter, object>(idParameter, id, 'ɡ', 636);
						FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(CommandParameters.Ⴐ<MySqlCommand>(command, 267, 'ă'), idParameter, 374, 338);
						MySqlParameter ownerParameter = new MySqlParameter(StringLookup.ႭႠ(961373804, null, 5, 6L), MySqlDbType.Int32);
						SymbolManager2.Resources.Forms.BrokersPanel.Ⴈ<DbParameter, object>(ownerParameter, owner, 'E', 88);
						FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(CommandParameters.Ⴐ<MySqlCommand>(command, 308, 'ļ'), ownerParameter, 431, 395);
						affected = command.ExecuteNonQuery();
					}
					transaction.Commit();
					completed = true;
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.SymbolManager.Error(ex);
				}
			}
			if (!completed)
			{
				return false;
			}
			return affected > 0;
		}

		protected override void Dispose(bool disposing)
		{
			// Runs only on an explicit dispose, and skips the call when that member is null.
			if (disposing && currentRecord.Ⴓ != null)
			{
				currentRecord.Ⴓ.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
