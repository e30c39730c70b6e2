/*
 * Keeps a cache that maps contract keys to integer contract IDs, in a concurrent in-memory
 * dictionary backed by an SQLite table in the contracts database. At load, expired rows are
 * deleted and the rest are read into memory. New IDs go into memory and into two pending-write
 * dictionaries. Writes to the database are queued and flushed in batches. A shared lock guards
 * both pending dictionaries, and errors are logged rather than thrown.
 */
namespace IB
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Concurrent;
	using System.Globalization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Text;
	using System.Web;
	using System.Windows.Forms;
	using zalneBex;
	using beeSettings;
	using beeUI;
	using DataFeed;
	using DataFeed.Resources;
	using IB.Resources;
	using IBApi;
	using MySql.Data.MySqlClient;
	using Newtonsoft.Json;
	using DevComponents.DotNetBar.SuperGrid;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Charting.Plugin;
	using SymbolManagerConnector;
	using renlaVel;
	using System.Net.Http;
	using TimeZoneConverter;
	using System.Data.SQLite;

	public partial class IBDataFeed : IDataFeed, EWrapper
	{
		/// <summary>
		/// Takes the connection by ref so the caller's field is set to null once it is disposed.
		/// The attached databases u and r are detached before the connection is closed.
		/// </summary>
		private static void CloseContractsDatabase(ref SQLiteConnection db)
		{
			try
			{
				if (db != null)
				{
					if (db.State == System.Data.ConnectionState.Open)
					{
						using (SQLiteCommand command = new SQLiteCommand("DETACH DATABASE u", db))
						{
							command.ExecWithoutReturn();
						}
						using (SQLiteCommand command = new SQLiteCommand("DETACH DATABASE r", db))
						{
							command.ExecWithoutReturn();
						}
						db.Close();
					}
					db.Dispose();
					db = null;
				}
			}
			catch (Exception ex)
			{
				Logger.DFIB.Error(ex);
			}
		}
		/// <summary>
		/// Does nothing unless the contracts database is open. Rows whose expiry time has already
		/// passed are deleted before the remaining rows are loaded.
		/// </summary>
		private static void ReadContractsCache()
		{
			if (m_contractsDatabase == null || m_contractsDatabase.State != System.Data.ConnectionState.Open)
			{
				return;
			}
			try
			{
				{
					string query = string.Format($"SELECT k, v, expires FROM contract_id_cache WHERE symbol_data = '{RemoteDistributedCacheDB.NOCACHE.ToStringInvariant()}' AND exchange_data = '{RemoteDistributedCacheDB.NOCACHE.ToStringInvariant()}'", DateTime.UtcNow.Date.AddDays(-3));
					using (SQLiteCommand command = new SQLiteCommand(query, m_contractsDatabase))
					{
						command.ExecWithoutReturn();
					}
				}
				{
					using (SQLiteCommand command = new SQLiteCommand("DELETE FROM contract_id_cache WHERE expires < strftime('%Y-%m-%d %H:%M:%f',datetime('now'))", m_contractsDatabase))
					{
						command.ExecWithoutReturn();
					}
				}
				// Rows kept must have an expiry date on or after the date one month back. For
				// example, when run on the 15th, a row expiring on the 15th of the previous month
				// is still kept.
				DateTime oldest = DateTime.UtcNow.AddMonths(-1);
				using (SQLiteCommand command = new SQLiteCommand($"SELECT k, v, expires FROM contract_id_cache WHERE symbol_data = '{RemoteDistributedCacheDB.NOCACHE.ToStringInvariant()}' AND exchange_data = '{RemoteDistributedCacheDB.NOCACHE.ToStringInvariant()}'", m_contractsDatabase))
				{
					using(SQLiteDataReader dataReader = command.ExecQuery())
					{
						while(dataReader.Read())
						{
							string key = dataReader.GetString(0);
							// Skips keys where the NOCACHE marker is followed by a comma, or where
							// a comma followed by the marker ends the key.
							if (key.Matches($"\\{RemoteDistributedCacheDB.NOCACHE}\\,") || key.Matches($"\\,\\{RemoteDistributedCacheDB.NOCACHE}$"))
							{
								continue;
							}
							// A null, empty or unparseable expiry becomes DateTime.MaxValue, so
							// that row is always kept.
							DateTime expires = DateTime.MaxValue;
							string expiresText = dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2);
							if(!string.IsNullOrEmpty(expiresText) && !DateTime.TryParseExact(
								expiresText,
								DateTimeFormatInfo.InvariantInfo.SortableDateTimePattern,
								CultureInfo.InvariantCulture,
								DateTimeStyles.None,
								out expires))
							{
								expires = DateTime.MaxValue;
							}
							if (expires.Date >= oldest.Date)
							{
								int contractId = dataReader.GetInt32(1);
								// On a duplicate key, the ID already in memory is kept.
								m_cacheContractsIDs.AddOrUpdate(key, contractId, (k, v) => v);
							}
						}
						dataReader.Close();
					}
				}
			}
			catch (Exception ex)
			{
				Logger.DFIB.Error(ex);
			}
		}
		/// <summary>
		/// Marked keys are dropped, as at load. Both pending dictionaries take the newest ID and
		/// expiry, while the in-memory map keeps any ID it already holds.
		/// </summary>
		private static void SaveToContractIdCache(string key, int contractId, DateTime expiry)
		{
			if(key.Matches($"\\{RemoteDistributedCacheDB.NOCACHE}\\,") || key.Matches($"\\,\\{RemoteDistributedCacheDB.NOCACHE}$"))
			{
				return;
			}
			var tuple = new Tuple<int, DateTime>(contractId, expiry);
			lock(m_remoteContractsDatabaseLocker)
			{
				m_cacheContractsIDsToSave.AddOrUpdate(key, tuple, (k, v) => tuple);
				m_remoteCacheContractsIDsToSave.AddOrUpdate(key, tuple, (k, v) => tuple);
			}
			m_cacheContractsIDs.AddOrUpdate(key, contractId, (k, v) => v);
		}
		private static void ExecWritesToContractsCache()
		{
			try
			{
				Dictionary<string, Tuple<int, DateTime>> keyValuePairs = null;
				// Copies the pending writes and clears them under the lock, so new saves can be
				// queued while the copy is written outside it. The remote pending dictionary is
				// not cleared here.
				lock(m_remoteContractsDatabaseLocker)
				{
					if (m_cacheContractsIDsToSave == null || m_cacheContractsIDsToSave.Count < 1)
					{
						return;
					}
					keyValuePairs = new Dictionary<string, Tuple<int, DateTime>>(m_cacheContractsIDsToSave);
					m_cacheContractsIDsToSave.Clear();
				}
				if(keyValuePairs.Count < 1)
				{
					return;
				}
				ExecWritesToContractsCache(m_contractsDatabase, keyValuePairs);
			}
			catch (Exception ex)
			{
				Logger.DFIB.Error(ex);
			}
		}
	}
}
