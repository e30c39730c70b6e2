/*
 * Copies legend layout rows from the source id to the target id. It reads all rows for the source
 * into memory, then for each row runs an update query, records the resulting insert id keyed by
 * the row's XOffset, and runs a delete keyed by that same XOffset. Every command uses
 * ConnectionHolder.Connection2. The method returns the XOffset-to-new-id map.
 */
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SecurityGrid
{
	internal static partial class LegendLoader
	{
		#region Members

		private static int CodeColumnIndex;
		private static int pendingCount;
		private static int ExpiryColumnIndex;
		private static int pendingTotal;
		private static Color HighlightColor;
		private static Color DimColor;
		private static ConcurrentDictionary<int, CachedRows> SecurityCacheById;
		#endregion Members
		/// <summary>
		/// Keys are XOffset values, so two rows with the same XOffset make Dictionary.Add throw,
		/// after earlier rows have already been written.
		/// </summary>
		private static Dictionary<int, int> InsertLegendRows(int sourceId, int targetId)
		{
			var idByStratString = new Dictionary<int, int>();
			List<LegendLayoutData> listaelementi = new List<LegendLayoutData>();
			using (var cmd = new MySqlCommand(Queries.GetListaElementiSelect(), ConnectionHolder.Connection2))
			{
				cmd.Parameters.Add(new MySqlParameter("@idWizardCommissioni", MySqlDbType.Int32)).Value = sourceId;
				using (IDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						LegendLayoutData le = new LegendLayoutData()
						{
							XOffset = reader.GetInt32(0),
							YOffset = reader.GetInt32(1),
							Width = reader.GetInt32(2),
							ScaleX = reader.GetDouble(3),
							ScaleY = reader.GetDouble(4),
							Columns = reader.GetInt32(5),
							Rows = reader.GetInt32(6),
							Spacing = reader.GetInt32(7)
						};
						// Rows are buffered first because MySql.Data allows only one open reader
						// per connection, and the later commands share that connection.
						listaelementi.Add(le);
					}
					reader.Close();
				}
			}

			foreach (var le in listaelementi)
			{
				using (var cmdInsert = new MySqlCommand(Queries.GetListaElementiUpdate(), ConnectionHolder.Connection2))
				{
					cmdInsert.Parameters.Add(new MySqlParameter("@idWizardCommissioni", MySqlDbType.Int32)).Value = CommissionEditor.GetManagerId(995, 905);
					// Every row in the loop is written against the same targetId.
					cmdInsert.Parameters.Add(new MySqlParameter("@IdListaElementi", MySqlDbType.Int32)).Value = targetId;
					cmdInsert.Parameters.Add(new MySqlParameter("@listaelementi", MySqlDbType.Double)).Value = le.ScaleX;
					cmdInsert.Parameters.Add(new MySqlParameter("@operator", MySqlDbType.Double)).Value = le.ScaleY;
					cmdInsert.Parameters.Add(new MySqlParameter("@Columns", MySqlDbType.Int32)).Value = le.Columns;
					cmdInsert.Parameters.Add(new MySqlParameter("@Rows", MySqlDbType.Int32)).Value = le.Rows;
					cmdInsert.Parameters.Add(new MySqlParameter("@Spacing", MySqlDbType.Int32)).Value = le.Spacing;
					cmdInsert.ExecuteNonQuery();
					// LastInsertedId is a long, and the cast to int keeps only its low 32 bits.
					idByStratString.Add(le.XOffset, (int)cmdInsert.LastInsertedId);
				}
				using (var cmd = new MySqlCommand(Queries.GetListaElementiDelete(), ConnectionHolder.Connection2))
				{
					cmd.Parameters.Add(new MySqlParameter("@idWizardCommissioni", MySqlDbType.Int32)).Value = le.XOffset;
					cmd.ExecuteNonQuery();
				}
			}
			// An empty source yields an empty map with nothing written.
			return idByStratString;
		}
	}
}
