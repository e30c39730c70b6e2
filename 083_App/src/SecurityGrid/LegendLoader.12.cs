/*
 * Handles left clicks on grid cells, and a click on the bid/ask flag cell writes that cell's value
 * as 1 or 0 to the Securities table through a parameterized MySQL update. Both handlers return
 * quietly when the cell, row, column, column tag or row data is missing or the button is not left.
 * Any exception is logged and leaves the click cancelled. The broker handler also opens the row's
 * record when the column id equals the enum's default value.
 */
#region using

using System;
using System.Diagnostics.Eventing;
using System.Diagnostics.Eventing.Reader;
using System.Diagnostics.PerformanceData;
using System.Diagnostics.SymbolStore;
using System.Diagnostics.Tracing;
using System.Net.WebSockets;
using System.Security.Policy;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using CommonUtils;
using beeNetwork;
using calneVo;
using beeUI;
using SymbolManagerConnector;

using Brokers;
using DataFeed;

using beeSettings;
using Commissions;
using System.Runtime.InteropServices.ComTypes;

using zalneBex;
using System.Web.Security;
using DataUtils;
using System.Net.NetworkInformation;
using Sector_cs;
using DevComponents.AdvTree;
using Bank;

#endregion

namespace SecurityGrid
{
#region Events...

//##############################################################################
//##############################################################################

internal static partial class LegendLoader
	{
	public static void HandleSecurityCellClick(GridCellClickEventArgs m)
		{
		if (m is GridCellClickEventArgs == false) return;

		// Cancel is set before any check, so every early return leaves the click cancelled; only a
		// completed update re-enables it.
		m.Cancel = true;

		try
			{
			var cell = m.GridCell as GridCell;

			if (cell is not GridCell) return;
			if (cell.GridRow is not GridRow) return;
			if (cell.GridColumn is not GridColumn) return;
			if (m.MouseEventArgs is not MouseEventArgs) return;
			if (m.MouseEventArgs.Button != MouseButtons.Left) return;

			GridRowExt row = cell.GridRow as GridRowExt;

			if (row is not GridRowExt) return;

			GenericColumnTag tag = cell.GridColumn.Tag as GenericColumnTag;

			if (tag is not GenericColumnTag) return;

			if ((SecuritiesColumns)tag.columnID == SecuritiesColumns.USE_BIDASK)
				{
				if (cell.SuperGrid is not beeSuperGrid grid) return;

				if (grid.GetCell(cell.GridRow, SecuritiesColumns.OWNER) is not GridCell ownerCell) return;

				// Only a row whose OWNER cell matches the current manager id may change; the int
				// cast throws unless the cell holds an int, and the catch logs that.
				if ((int)ownerCell.Value != CommissionEditor.GetManagerId()) return;

				var b = cell.Value.AsBool();

				using (var command = new MySqlCommand("update Securities set UseBidAsk = ? where SecurityID = ?", ConnectionHolder.Connection2))
					{
					// The Add calls must follow the order of the ? markers: the flag as 1 or 0
					// first, then the security id.
					command.Parameters.Add(new("", MySqlDbType.Int32)).Value = b ? 1 : 0;
					command.Parameters.Add(new("", MySqlDbType.Int32)).Value = row.SecurityID;

					command.ExecuteNonQuery();
					}

				m.Cancel = false;
				}
			}
			
		catch (Exception ex)
			{ m.Cancel = true; Logger.SymbolManager.Error(ex); }
		}

	public static void HandleBrokerCellClick(GridCellClickEventArgs m)
		{
		if (m is GridCellClickEventArgs == false) return;

		// Cancel is not set here, so early returns leave the event as it arrived; only the
		// USE_BIDASK branch cancels.
		try
			{
			var cell = m.GridCell as GridCell;

			if (cell is not GridCell) return;
			if (cell.GridRow is not GridRow) return;
			if (cell.GridColumn is not GridColumn) return;
			if (m.MouseEventArgs is not MouseEventArgs) return;
			if (m.MouseEventArgs.Button != MouseButtons.Left) return;

			PageRecord record = cell.GridRow.Tag as PageRecord;

			if (record is not PageRecord) return;

			GenericColumnTag tag = cell.GridColumn.Tag as GenericColumnTag;

			if (tag is not GenericColumnTag) return;

			var column = (SecuritiesColumns)tag.columnID;

			// A column id equal to the enum's default opens the record instead of editing a cell.
			if (column == default(SecuritiesColumns))
				{
				ConnectionHandler.OpenRecord(record);
				return;
				}

			switch (column)
				{
				case SecuritiesColumns.USE_BIDASK:
					{
					// An enabled record, or one whose Decimals differs from the manager id, keeps
					// the click cancelled and is not written.
					m.Cancel = true;
					if (record.IsEnabled) return;
					if (record.Decimals != CommissionEditor.GetManagerId()) return;

					bool b = cell.Value.AsBool();

					using (var command = new MySqlCommand("update Securities set UseBidAsk = ? where SecurityID = ?", ConnectionHolder.Connection2))
						{
						command.Parameters.Add(new("", MySqlDbType.Int32)).Value = b ? 1 : 0;
						command.Parameters.Add(new("", MySqlDbType.Int32)).Value = record.Id;

						command.ExecuteNonQuery();
						}

					// The in-memory record changes only after the database write returns; if the
					// write throws, the record stays as it was and the click stays cancelled.
					record.UseBidAsk = b;
					m.Cancel = false;
					} break;
				}
			}

		catch (Exception ex)
			{ m.Cancel = true; Logger.SymbolManager.Error(ex); }
		}
	}

#endregion
}
