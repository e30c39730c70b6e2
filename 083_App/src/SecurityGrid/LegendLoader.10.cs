/*
 * Loads a security's records from the securities table into child panels under a given grid row,
 * and formats expiry cells as text. FillSecurityRow queries by ID, adds a child panel and a
 * GridRowExt for each record read, then applies row types to the last panel. The two formatting
 * handlers run on a cell-formatting event and act only on cells whose column tag marks the expiry
 * column. The nullable variant reads the date from a PageRecord in the row's Tag instead of the
 * cell's value.
 */
using System;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace SecurityGrid
{
	internal static partial class LegendLoader
	{
		public static void FillSecurityRow(int securityID, GridRow sectorX)
		{
			// An ID below 1 or a null row returns before any query runs.
			if (securityID < 1)
			{
				return;
			}
			if (sectorX == null)
			{
				return;
			}
			string sql = "SELECT * FROM securities Where ID = @ID";
			GridPanel gridPanel = null;
			MySqlDataReader mySqlDataReader = null;
			MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.Connection2);
			try
			{
				// The ID is bound as an Int32 parameter, not spliced into the SQL text.
				command.Parameters.Add(new MySqlParameter("@ID", MySqlDbType.Int32)).Value = securityID;
				mySqlDataReader = command.ExecuteReader();
				try
				{
					while (mySqlDataReader.Read())
					{
						int num = mySqlDataReader.GetInt32(0);
						object text = string.Empty;
						beeSuperGrid beeSuperGrid = sectorX.SuperGrid as beeSuperGrid;
						if (beeSuperGrid != null)
						{
							text = SymbolEditForm.GetCellText(beeSuperGrid, sectorX, (object)SecuritiesColumns.NAME, 528, '\u020F');
						}
						// A new child panel is added for each record read; if it is not a
						// DataGridPanel, that record is skipped but the panel stays.
						gridPanel = DataGridPanel.AddChildPanel(sectorX);
						if (!(gridPanel is DataGridPanel))
						{
							continue;
						}
						// Values are read by position: ordinal 0 is the security ID, 1 the row ID,
						// and 2 to 14 fill the data array, so a change in column order shifts
						// every value.
						int rowID = mySqlDataReader.GetInt32(1);
						object[] data = new object[]
						{
							mySqlDataReader.GetString(2),
							mySqlDataReader.GetDouble(3),
							mySqlDataReader.GetDouble(4),
							mySqlDataReader.GetInt32(5),
							mySqlDataReader.GetInt32(6),
							mySqlDataReader.GetString(7),
							mySqlDataReader.GetString(8),
							mySqlDataReader.GetString(9),
							mySqlDataReader.GetInt32(10),
							mySqlDataReader.GetInt32(11),
							mySqlDataReader.GetInt32(12),
							mySqlDataReader.GetInt32(13),
							mySqlDataReader.GetInt32(14)
						};
						GridRowExt gridRowExt = new GridRowExt(data);
						gridRowExt.Tag = rowID;
						gridRowExt.RowID = rowID;
						gridRowExt.SecurityID = num;
						gridRowExt.SecurityName = text as string;
						// data[12] holds ordinal 14 of the record.
						gridRowExt.OnwerID = (int)data[12];
						gridPanel.Rows.Add(gridRowExt);
					}
					mySqlDataReader.Close();
				}
				finally
				{
					if (mySqlDataReader is MySqlDataReader)
					{
						mySqlDataReader.Dispose();
					}
				}
			}
			finally
			{
				if (command is MySqlCommand)
				{
					command.Dispose();
				}
			}
			// gridPanel is the panel added for the last record, or null if no record was read.
			ApplyRowTypes(gridPanel as DataGridPanel, true);
		}

		public static void FormatDateCell(GridGetCellFormattedValueEventArgs e)
		{
			if (e == null)
			{
				return;
			}
			if (e.GridCell == null)
			{
				return;
			}
			if (e.GridCell.GridRow == null)
			{
				return;
			}
			if (e.GridCell.GridColumn == null)
			{
				return;
			}
			if (e.GridPanel == null)
			{
				return;
			}
			GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (genericColumnTag == null)
			{
				return;
			}
			if ((SecuritiesColumns)genericColumnTag.columnID != SecuritiesColumns.EXPIRY)
			{
				return;
			}
			// A null value, or one that does not cast to DateTime, stays MinValue and shows as
			// empty text; any other date shows as eight digits: year, month, day.
			DateTime dateTime = DateTime.MinValue;
			if (((GridCellEventArgs)e).GridCell.Value != null)
			{
				try
				{
					dateTime = (DateTime)((GridCellEventArgs)e).GridCell.Value;
				}
				catch
				{
					dateTime = DateTime.MinValue;
				}
			}
			e.FormattedValue = ((dateTime != DateTime.MinValue) ? dateTime.ToString("yyyyMMdd") : string.Empty);
		}

		public static void FormatNullableDateCell(GridGetCellFormattedValueEventArgs e)
		{
			if (e == null)
			{
				return;
			}
			if (e.GridCell == null)
			{
				return;
			}
			if (e.GridCell.GridRow == null)
			{
				return;
			}
			if (e.GridCell.GridColumn == null)
			{
				return;
			}
			if (e.GridPanel == null)
			{
				return;
			}
			// A row whose Tag is not a PageRecord leaves FormattedValue unchanged.
			PageRecord pageRecord = e.GridCell.GridRow.Tag as PageRecord;
			if (pageRecord == null)
			{
				return;
			}
			GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (genericColumnTag == null)
			{
				return;
			}
			if ((SecuritiesColumns)genericColumnTag.columnID != SecuritiesColumns.EXPIRY)
			{
				return;
			}
			// A null ExpiryDate shows as empty text.
			e.FormattedValue = (pageRecord.ExpiryDate.HasValue ? pageRecord.ExpiryDate.Value.ToString(CommissionForm.DecodeString(27, '\'', 659076842, 5)) : string.Empty);
		}
	}
}
