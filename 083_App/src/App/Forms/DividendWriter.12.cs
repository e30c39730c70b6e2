/*
 * Loads one security record by id from the MySQL connection in ConnectionHolder.Connection2. Four
 * parameterized queries share one id parameter. The first three fill a new cache entry: one marks
 * it active, and two add integer ids from column 0. That entry is then stored in the shared cache
 * and handed to BrokerGridPanel.LoadBrokerSymbols. The fourth query builds the SecurityRecord, and
 * Filter is linked back to the cache entry.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Drawing;
using MySql.Data.MySqlClient;

namespace App.Forms
{
	internal static partial class DividendWriter
	{
		public static DividendWriter.SecurityRecord LoadRecord(int id)
		{
			DividendWriter.LoadContext context = new DividendWriter.LoadContext();
			DividendWriter.SecurityRecord record = null;

			// Returning here comes before any query or cache write, so a missing or closed
			// connection leaves the cache unchanged and yields null.
			if (global::ConnectionHolder.Connection2 == null || global::ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return null;
			}

			object sql = SymbolSelectionForm.ResolveConnectionString(default(SymbolManagerConnector.Connection.ForcedDBPermissions), 446, 'Ƴ');
			// This single parameter object is passed to all four queries, so each binds the same
			// id as Int32.
			MySqlParameter item = new MySqlParameter(SymbolComboHelper.DecryptString(1814564186, 1, 12L, ':'), MySqlDbType.Int32)
			{
				Value = id
			};

			// Each call builds a fresh entry, and the shared cache is written only after all three
			// readers have filled it.
			context.Set = new DividendWriter.CacheEntry();
			using (MySqlDataReader reader = SymbolGridForm.RunReader<string, string>(sql as string, DataFeedForm.LookupText(4L, 0, 851696825), new MySqlParameter[]
			{
				item
			}, 'v', 'g'))
			{
				// Only this single check is made, so at most one row's presence sets isActive.
				if (SymbolManager2.Resources.Forms.FormTicks.Ⴃ<DbDataReader>(reader, 515, 576))
				{
					context.Set.isActive = true;
				}
				OptionChainForm2.CloseReader<DbDataReader>(reader, 'Ʋ', 503);
			}
			using (MySqlDataReader reader2 = SymbolGridForm.RunReader<string, string>(sql as string, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(7L, 224315994, null, 1), new MySqlParameter[]
			{
				item
			}, ',', '='))
			{
				// Each pass adds the int in column 0 to the entry's id list; the next reader does
				// the same for alt ids.
				while (SymbolManager2.Resources.Forms.FormTicks.Ⴃ<DbDataReader>(reader2, 739, 672))
				{
					context.Set.AddId(DataFeedForm2.ReadColumnInt<DbDataReader>(reader2, 0, 561, 'Ȋ'));
				}
				OptionChainForm2.CloseReader<DbDataReader>(reader2, 'Ź', 316);
			}
			using (MySqlDataReader reader3 = SymbolGridForm.RunReader<string, string>(sql as string, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(13L, 224315935, null, 1), new MySqlParameter[]
			{
				item
			}, '\u0019', '\u0008'))
			{
				while (SymbolManager2.Resources.Forms.FormTicks.Ⴃ<DbDataReader>(reader3, 556, 623))
				{
					context.Set.AddAltId(DataFeedForm2.ReadColumnInt<DbDataReader>(reader3, 0, 199, 'ü'));
				}
				OptionChainForm2.CloseReader<DbDataReader>(reader3, 'ϯ', 938);
			}

			// If the key is new, the entry is inserted; if it already exists, the stored value
			// comes from context.GetSet.
			DividendWriter.cache.AddOrUpdate(id, context.Set, context.GetSet);
			BrokerGridPanel.LoadBrokerSymbols(id, context.Set);

			object query;
			// Only the query text depends on this check; both branches feed the same reader call
			// with the same parameter.
			if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('\u0016', 13))
			{
				query = ParameterFactory.ႭႠ(961375736, null, 0, 10L);
			}
			else
			{
				query = BrokerSelectionForm.FormatText<object, string>(SymbolComboHelper.DecryptString(1814561395, 0, 12L, '\u0016'), DataGridForm.ComputeCode('Ƽ', 465), 570, 601);
			}

			using (MySqlDataReader reader4 = SymbolGridForm.RunReader<string, string>(sql as string, query as string, new MySqlParameter[]
			{
				item
			}, 'ë', 'ú'))
			{
				if (SymbolManager2.Resources.Forms.FormTicks.Ⴃ<DbDataReader>(reader4, 524, 591))
				{
					// Fields are read by fixed column ordinals 0 to 17, so reordering the query's
					// columns would shift these values. Only columns 2 and 3 are null-checked
					// below.
					record = new DividendWriter.SecurityRecord
					{
						LotSize = DataFeedForm2.ReadColumnInt<DbDataReader>(reader4, 13, 663, 'ʬ'),
						Isin = ColumnReader.ႣႨ<DbDataReader>(reader4, 6, 938, 949),
						CategoryId = DataFeedForm2.ReadColumnInt<DbDataReader>(reader4, 16, 113, 'J'),
						Market = ColumnReader.ႣႨ<DbDataReader>(reader4, 9, 979, 972),
						Id = DataFeedForm2.ReadColumnInt<DbDataReader>(reader4, 0, 875, '͐'),
						LotScale = SymbolManager2.DataManagerExt.Ⴗ<DbDataReader>(reader4, 5, 678, 702),
						TickSize = DataFeedForm2.ReadColumnInt<DbDataReader>(reader4, 14, 332, 'ŷ'),
						Sector = ColumnReader.ႣႨ<DbDataReader>(reader4, 7, 991, 960),
						Code = ColumnReader.ႣႨ<DbDataReader>(reader4, 1, 192, 223),
						PointValue = DataFeedForm2.ReadColumnInt<DbDataReader>(reader4, 12, 963, 'ϸ'),
						PointScale = reader4.GetDouble(4),
						Owner = reader4.GetInt32(15),
						Category = reader4.GetString(8),
						MarketId = reader4.GetInt32(17),
						Currency = reader4.GetString(10),
						UseBidAsk = (reader4.GetInt32(11) != 0)
					};
					if (!reader4.IsDBNull(2))
					{
						record.Name = reader4.GetString(2);
					}
					if (!reader4.IsDBNull(3))
					{
						record.ExpiryDate = new DateTime?(reader4.GetDateTime(3));
					}
					// Enabled is false for admins, and also false when PointValue equals the
					// user's id. For example, a non-admin with PointValue 7 and id 5 gets true.
					record.Enabled = !calneVo.UserInfo.Admin && !(record.PointValue == calneVo.UserInfo.SymbolManagerID);
					// Filter receives the entry stored above under this id; on a miss it becomes
					// null.
					if (!DividendWriter.cache.TryGetValue(record.Id, out record.Filter))
					{
						record.Filter = null;
					}
				}
				reader4.Close();
			}
			// Null also results when the fourth reader check fails, even though the cache was
			// already updated.
			return record;
		}





	}
}
