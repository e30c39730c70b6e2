/*
 * Copies detail rows from one query into a second, parameterized command, re-keying each row
 * through the supplied map. Rows are read first into a list over ConnectionHolder.Connection2.
 * Then each row whose Kind maps to a positive id is written with one command per row on the same
 * connection. Rows with no mapping, or a mapping of zero or less, are skipped.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;

namespace SecurityGrid
{
	internal static partial class LegendLoader
	{
		static void LoadSectors(Dictionary<int, int> m)
		{
			// A null map ends the method before any query runs.
			if (m == null)
				return;

			// Buffering every row lets the reader close before the per-row commands run on the
			// same connection, which MySQL Connector does not allow while a reader is open.
			var list = new List<DetailRecord>();

			using (var myCommand = new MySqlCommand(LegendForm.DecodeString(174621637, 7, null), ConnectionHolder.Connection2))
			{
				using (var myReader = myCommand.ExecuteReader())
				{
					while (myReader.Read())
					{
						var row = new DetailRecord
						{
							Identifier = myReader.GetInt32(0),
							Index = myReader.GetInt32(1),
							Kind = myReader.GetInt32(2),
							Name = myReader.GetString(3),
							Lot = myReader.GetInt32(6),
							Tick = myReader.GetInt32(7),
							Session = myReader.GetInt32(8)
						};

						// Columns 4 and 5 may be NULL; then Symbol and Exchange are left unset.
						if (!myReader.IsDBNull(4))
							row.Symbol = myReader.GetString(4);

						if (!myReader.IsDBNull(5))
							row.Exchange = myReader.GetString(5);

						list.Add(row);
					}

					myReader.Close();
				}
			}

			foreach (var row in list)
			{
				int masterchartid;

				if (m.TryGetValue(row.Kind, out masterchartid))
				{
					//ok remapped, do nothing
				}
				else
				{
					// Unmapped kinds get -1 so the check below skips them. With m = {3→12}, Kind 3
					// writes with 12 and Kind 5 is skipped.
					masterchartid = -1;
				}

				if (masterchartid <= 0)
					continue;

				// Runs once per kept row, so n kept rows means n round trips.
				using (var cmd = new MySqlCommand(FormSectors.DecodeText(1, null, typeof(FuturesSymbolForm.FuturesChainState), 1750128989), ConnectionHolder.Connection2))
				{
					cmd.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625493, 1, null), MySqlDbType.Int32) { Value = CommissionEditor.GetManagerId(310, 348) });
					cmd.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(11, 3, typeof(BrokerGridPanel.ColumnIndexFilter), 1009689093), MySqlDbType.Int32) { Value = masterchartid });
					cmd.Parameters.Add(new MySqlParameter(LegendForm.DecodeStringAlt(12L, 15, 0, 1476781017), MySqlDbType.String) { Value = row.Name });
					cmd.Parameters.Add(new MySqlParameter(FormSectors.DecodeText(1, null, typeof(WizardForm), 1750128730), MySqlDbType.String) { Value = row.Symbol });
					cmd.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(5, '¾', 659076261, 6), MySqlDbType.String) { Value = row.Exchange });
					cmd.Parameters.Add(new MySqlParameter(BrokersForm.DecodeLookupString(4, 509996322, null), MySqlDbType.Int32) { Value = row.Lot });
					cmd.Parameters.Add(new MySqlParameter(FormSectors.DecodeText(2, null, typeof(GridButtonEditor), 1750128715), MySqlDbType.Int32) { Value = row.Tick });
					cmd.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(30, 'õ', 659077027, 3), MySqlDbType.Int32) { Value = row.Session });

					cmd.ExecuteNonQuery();
				}
			}
		}
	}
}
