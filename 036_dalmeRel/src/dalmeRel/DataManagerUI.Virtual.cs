/*
 * Refreshes the cells of a virtual watchlist grid after its items change. RefreshWatchlistRows
 * walks every virtual row up to MaxRowIndex and, for each active row whose Tag is a WatchlistItem,
 * calls UpdateRowCells. That method takes the item's pending UpdatedUI flags, resetting them to
 * None, and refreshes only the visible cells whose column depends on those flags. After the walk,
 * a tick-count deadline kept in gridHost.RowCount is checked, and once it has passed it is cleared
 * and a window message is posted. ScrollToMidpoint re-sorts and rebuilds the row set, then posts
 * the midpoint of the rows that were on screen.
 */
using System;
using System.Runtime.CompilerServices;

using lorreRia;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

using static dalmeRel.Resources.frmWatchlistLoadFromPortfolio;
using static dalmeRel.Resources.frmWatchlistMoneyManagement;
using static Support.ControlHelpers;

namespace dalmeRel
{
	public partial class DataManagerUIVirtual : ctlWatchlist
	{
		private static void UpdateRowCells(WatchlistItem item, GridRow row)
		{
			if (item == null || !IsItemActive(item, 'Ĉ', 'Ļ') || row == null || !IsRowActive(row, 149, '¢'))
			{
				return;
			}
			// Set replaces the pending flags with None, and its return value is treated as the
			// flags that were pending, so each batch of changes is acted on once.
			var updated = item.UpdatedUI.Set(WatchlistItem.UpdatedItems.None);
			// With no pending flags the whole row is just redrawn and its container refreshed, and
			// no cell values are recomputed.
			if (updated == WatchlistItem.UpdatedItems.None)
			{
				row.InvalidateRender();
				RefreshContainer(row, 674, 733);
				return;
			}
			foreach (var element in row.Cells)
			{
				if (element is GridCell cell)
				{
					var column = cell.GridColumn;
					if (column == null || !column.Visible)
					{
						continue;
					}
					if (column.Tag is GenericColumnTag tag)
					{
						ColumnId id;
						// If the tag's columnID cannot be cast to ColumnId, that cell is skipped
						// and the rest of the row is still processed.
						try
						{
							id = (ColumnId)tag.columnID;
						}
						catch
						{
							continue;
						}
						switch (id)
						{
							// These columns only get a repaint on Data changes; no cell value is
							// assigned.
							case ColumnId.Chart:
							case ColumnId.RangeBars:
							case ColumnId.CorrelationChart:
							case ColumnId.Seasonality:
								if (updated.HasFlag(WatchlistItem.UpdatedItems.Data))
								{
									cell.InvalidateRender();
								}
								break;
							// PositionValue follows the Fundamentals flag while MarketValue
							// follows Position, even though both take their value from
							// GetMarketValue.
							case ColumnId.PositionValue:
								if (updated.HasFlag(WatchlistItem.UpdatedItems.Fundamentals))
								{
									cell.Value = GetMarketValue(item, 'Ǆ', 404);
								}
								break;
							case ColumnId.Value:
								if (updated.HasFlag(WatchlistItem.UpdatedItems.Quote))
								{
									cell.Value = GetWatchlistItemValue(item, 502, 'ƿ');
								}
								break;
							case ColumnId.MarketValue:
								if (updated.HasFlag(WatchlistItem.UpdatedItems.Position))
								{
									cell.Value = GetMarketValue(item, '˾', 687);
								}
								break;
							// Any one of the three flags is enough: Quote alone still repaints the
							// trend cell.
							case ColumnId.Trend:
								if (updated.HasFlag(WatchlistItem.UpdatedItems.Quote)
									|| updated.HasFlag(WatchlistItem.UpdatedItems.Fundamentals)
									|| updated.HasFlag(WatchlistItem.UpdatedItems.Data))
								{
									cell.InvalidateRender();
								}
								break;
							case ColumnId.Rating:
								if (updated.HasFlag(WatchlistItem.UpdatedItems.Rating))
								{
									cell.InvalidateRender();
								}
								break;
							case ColumnId.IndicatorValue:
								if (updated.HasFlag(WatchlistItem.UpdatedItems.Data))
								{
									cell.Value = GetWatchlistItemValue(item, 702, '˶');
								}
								break;
							case ColumnId.Alert:
							case ColumnId.AlertTime:
								if (updated.HasFlag(WatchlistItem.UpdatedItems.Alerts))
								{
									cell.InvalidateRender();
								}
								break;
							case ColumnId.Script:
							case ColumnId.Formula:
							case ColumnId.Correlation:
							case ColumnId.Pattern:
							case ColumnId.Scanner:
								if (updated.HasFlag(WatchlistItem.UpdatedItems.Data))
								{
									cell.Value = GetColumnValue(item, cell.GridColumn);
									cell.InvalidateRender();
								}
								break;
							default:
								break;
						}
					}
					else if (updated.HasFlag(WatchlistItem.UpdatedItems.Data))
					{
						cell.Value = GetColumnValue(item, cell.GridColumn);
						cell.InvalidateRender();
					}
				}
			}
		}

		private void RefreshWatchlistRows()
		{
			try
			{
				// An empty grid returns here, so the deadline check below is also skipped.
				if (gridHost.MainGrid.PrimaryGrid.VirtualRowCount < 1)
				{
					return;
				}

				int maxRowIndex = gridHost.MainGrid.PrimaryGrid.VirtualRows.MaxRowIndex;
				for (int index = 0; index <= maxRowIndex; index++)
				{
					var row = (GridRow)gridHost.MainGrid.PrimaryGrid.VirtualRows[index];
					if (row == null || !IsRowActive(row, 617, 'ɞ'))
					{
						continue;
					}
					if (row.Tag is WatchlistItem item)
					{
						UpdateRowCells(item, row);
					}
				}

				// int.MinValue marks no pending deadline; it is restored before posting message
				// 1041, so one deadline produces one message.
				if (gridHost.RowCount != int.MinValue)
				{
					if (Environment.TickCount >= gridHost.RowCount)
					{
						gridHost.RowCount = int.MinValue;
						UIExtensions.PostMessage(gridHost.WindowHandle, 1041, IntPtr.Zero, IntPtr.Zero);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged here and do not propagate out of the refresh.
				Logger.Main.Error(ex);
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private void ScrollToMidpoint()
		{
			// The visible range is read before the row count is reset, because the reset discards
			// the current virtual rows.
			int? firstRowIndex = gridHost.MainGrid?.PrimaryGrid?.FirstOnScreenRowIndex;
			int? lastRowIndex = gridHost.MainGrid?.PrimaryGrid?.LastOnScreenRowIndex;
			gridHost.RowLookup.Clear();

			ApplySort();
			// Setting zero first means the count always changes, even when items.Count is
			// unchanged.
			gridHost.MainGrid.PrimaryGrid.VirtualRowCount = 0;

			gridHost.MainGrid.PrimaryGrid.VirtualRowCount = items != null ? items.Count : 0;

			if (firstRowIndex != null && lastRowIndex != null)
			{
				// Rows 10 to 25 give 17.5, which Math.Round rounds to the even value 18; rows 10
				// to 24 give 17.
				var middleRowIndex = (int)Math.Round((firstRowIndex.Value + lastRowIndex.Value) * 0.5);
				UIExtensions.PostMessage(gridHost.WindowHandle, 1045, IntPtr.Zero, (IntPtr)middleRowIndex);
			}
		}
	}
}
