/*
 * Applies schema statements stored as resource strings to the cache's SQLite connection. A vacuum
 * and one trigger creation run on their own first; then a series of trigger drops and creates and
 * a finalize statement run inside one transaction, so that group succeeds or fails as a unit.
 * Failures inside the transaction are rolled back and logged rather than rethrown.
 */
using System;
using System.Data.SQLite;
using zalneBex;
using Resources = IQFeed.Resources;

namespace App.Feed
{
	internal sealed partial class ChartDataCache : IDisposable
	{
		private void _ApplyDDL()
		{
			// A null or unopened connection makes the call a silent no-op, so the connection must
			// be open before calling.
			if (Connection == null)
				return;

			if (Connection.State != System.Data.ConnectionState.Open)
				return;

			// SQLite refuses VACUUM inside an open transaction, so it runs before
			// BeginTransaction; errors here and in the next statement are not caught and reach the
			// caller.
			using (var command = new SQLiteCommand(Resources.IQFeed.DDL_VACUUM, Connection))
				command.ExecuteNonQuery();

			using (var command = new SQLiteCommand(Resources.IQFeed.DDL_A_Instrument_CreateTrigger_BUpdate, Connection))
				command.ExecuteNonQuery();

			using (var transaction = Connection.BeginTransaction())
				try
				{
					// Statements run in the listed order, with drops placed ahead of creates so
					// existing triggers are removed before replacements are defined.
					using (var command = new SQLiteCommand(Resources.IQFeed.DDL_I_Instrument_DropTrigger_B_Insert, Connection))
						command.ExecuteNonQuery();

					using (var command = new SQLiteCommand(Resources.IQFeed.DDL_I_Instrument_CreateTrigger_B_Insert, Connection))
						command.ExecuteNonQuery();

					using (var command = new SQLiteCommand(Resources.IQFeed.DDL_D_Instrument_DropTrigger_BUpdate, Connection))
						command.ExecuteNonQuery();

					using (var command = new SQLiteCommand(Resources.IQFeed.DDL_D_Instrument_CreateTrigger_BUpdate, Connection))
						command.ExecuteNonQuery();

					using (var command = new SQLiteCommand(Resources.IQFeed.DDL_D_Instrument_DropTrigger_AInsert, Connection))
						command.ExecuteNonQuery();

					using (var command = new SQLiteCommand(Resources.IQFeed.DDL_D_Instrument_CreateTrigger_ADelete, Connection))
						command.ExecuteNonQuery();

					using (var command = new SQLiteCommand(Resources.IQFeed.DDL_I_ADJOURNAL_ESPD_DropTrigger_BUpdate, Connection))
						command.ExecuteNonQuery();

					using (var command = new SQLiteCommand(Resources.IQFeed.DDL_I_ADJOURNAL_ESPD_CreateTrigger_BEditUpdate, Connection))
						command.ExecuteNonQuery();

					using (var command = new SQLiteCommand(Resources.IQFeed.DDL_I_ADJOURNAL_ESPMD_DropTrigger_BUpdate, Connection))
						command.ExecuteNonQuery();

					using (var command = new SQLiteCommand(Resources.IQFeed.DDL_I_ADJOURNAL_ESPMD_CreateTrigger_BEditUpdate, Connection))
						command.ExecuteNonQuery();

					using (var command = new SQLiteCommand(Resources.IQFeed.DDL_I_DIVIDEND_Instrument_DropTrigger_BUpdate, Connection))
						command.ExecuteNonQuery();

					using (var command = new SQLiteCommand(Resources.IQFeed.DDL_I_DIVIDEND_Instrument_CreateTrigger_BEditUpdate, Connection))
						command.ExecuteNonQuery();

					using (var command = new SQLiteCommand(Resources.IQFeed.DDL_Instrument_Finalize, Connection))
						command.ExecuteNonQuery();

					transaction.Commit();
				}
				catch (Exception ex)
				{
					// Rollback undoes only the statements in this block; the vacuum and the first
					// trigger creation stay applied.
					transaction.Rollback();
					Logger.DFIQFeed.Error(ex);
				}
		}
	}
}
