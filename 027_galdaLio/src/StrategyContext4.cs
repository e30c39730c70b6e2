/*
 * Writes this strategy context into a SQLite database file within one transaction. Schema creation
 * and the context, options, strategy data and underlyings savers run in that fixed order on the
 * same connection. The first step that returns false rolls the transaction back, and the export
 * returns false. The transaction is committed only when all five steps succeed.
 */
using beeBook;
using elbeRen;
using elbeRen;
using elbeRen;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using beeTheoreticals.BlackScholes;
using beeTheoreticals.Model;
using DevComponents.DotNetBar.SuperGrid.Style;
using EasyScript;
using System;
using System.CodeDom;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime;
using System.Security.Permissions;
using System.Windows.Forms;

namespace galdaLio
{
	public partial class StrategyContext : IDisposable
	{ 
		public bool ExportToFile(string fileName)
		{
			bool flag;
			DbConnection dbConnection;
			SQLiteTransactionBase sQLiteTransaction;
			bool exportToFile;
			try
			{
				flag = true;
				// The file name goes straight into the connection string, and Version=3 selects
				// the SQLite 3 format.
				dbConnection = new SQLiteConnection(string.Concat("Data Source=", fileName, ";Version=", 3));
				try
				{
					dbConnection.Open();
					sQLiteTransaction = (dbConnection as SQLiteConnection).BeginTransaction();
					try
					{
						// Each step below runs only if every earlier one returned true, so this
						// order is also the order of writes.
						if (!CreateSchema(dbConnection as SQLiteConnection))
						{
							sQLiteTransaction.Rollback();
							exportToFile = false;
							return exportToFile;
						}
						if (!SaveContext(dbConnection as SQLiteConnection))
						{
							sQLiteTransaction.Rollback();
							exportToFile = false;
							return exportToFile;
						}
						if (!SaveOptions(dbConnection as SQLiteConnection))
						{
							sQLiteTransaction.Rollback();
							exportToFile = false;
							return exportToFile;
						}
						if (!SaveStrategyData(dbConnection as SQLiteConnection))
						{
							sQLiteTransaction.Rollback();
							exportToFile = false;
							return exportToFile;
						}
						if (!SaveUnderlyings(dbConnection as SQLiteConnection))
						{
							sQLiteTransaction.Rollback();
							exportToFile = false;
							return exportToFile;
						}
						sQLiteTransaction.Commit();
					}
					catch (Exception exception)
					{
						// An exception from any step is logged, the transaction is rolled back,
						// and flag is cleared so the method reports false.
						object obj = exception;
						zalneBex.Logger.Iceberg.Error(obj as Exception);
						sQLiteTransaction.Rollback();
						flag = false;
					}
					dbConnection.Close();
				}
				finally
				{
					// Disposal happens here even when an early return skipped the Close call
					// above.
					if (dbConnection is SQLiteConnection)
					{
						(dbConnection as SQLiteConnection).Dispose();
					}
				}
				exportToFile = flag;
			}
			catch (Exception exception1)
			{
				object obj1 = exception1;
				zalneBex.Logger.Iceberg.Error(obj1 as Exception);
				exportToFile = false;
			}
			return exportToFile;
		}
	}

}
