/*
 * Saves this context into a SQLite database file at the given path inside one transaction: setup
 * scripts first, then four save steps in order. A false result or an exception rolls the
 * transaction back, and the method returns false rather than throwing.
 */
using System;
using System.Data.SQLite;
using zalneBex;

namespace galdaLio.Strategies
{
	public partial class StrategyContext : IDisposable
	{
		public bool ExportToFile(string fileName)
		{
			bool res;
			try
			{
				bool completed = true;
				var dbConnection = new SQLiteConnection("data source=" + fileName);
				try
				{
					dbConnection.Open();

					var dbTransaction = dbConnection.BeginTransaction();
					try
					{
						// The || chain stops at the first step that fails, so later steps never
						// run after a failure.
						if (!RunSetupScripts(dbConnection)
							|| !SaveToDatabase(dbConnection)
							|| !TrySaveSettings(dbConnection)
							|| !PersistStrategyData(dbConnection)
							|| !SaveUnderlyings(dbConnection))
						{
							dbTransaction.Rollback();
							// The finally block still disposes the connection on this early
							// return.
							return false;
						}

						dbTransaction.Commit();

					}
					catch (Exception e)
					{
						Logger.Iceberg.Error(e);
						dbTransaction.Rollback();
						completed = false;
					}

					dbConnection.Close();
				}
				finally
				{
					if (dbConnection != null) dbConnection.Dispose();
				}

				res = completed;
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
				res = false;
			}

			return res;
		}
	}
}
