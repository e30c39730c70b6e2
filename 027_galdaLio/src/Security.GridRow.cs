/*
 * Refreshes one SuperGrid row from a security's current data. It first derives two flags (whether
 * the trades mix paper trading with the real market, and whether the expiry date falls before the
 * analysis date) and passes them to ApplyGridRowStyle. It then walks the panel's columns, filling
 * three special cell types directly and handing every other tagged cell to UpdateCell. Finally it
 * applies the row font, and any exception is logged.
 */
using zalneBex;
using galdaLio.Misc;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Drawing;

namespace galdaLio
{
	public partial class Security : IDisposable
	{
		#region Methods

		/// <summary>
		/// Updates the given row
		/// </summary>
		/// <param name="row"></param>
		/// <param name="security"></param>
		/// <param name="analysisDate"></param>
		/// <param name="defaultFont"></param>
		public static void UpdateGridRow(GridRow row, Security security, DateTime analysisDate, Font defaultFont = null)
		{
			try
			{
				bool isBidCellAlreadyTraded = false;
				bool isExpiryDate = false;

				// A row without a panel or column list, or a null or disposed security, returns
				// before anything is changed, including the row style.
				if (row == null || row.GridPanel == null || row.GridPanel.Columns == null)
					return;

				if (security == null || security.IsDisposed)
					return;

				#region Update Bid Data

				// When Trades is null the traded flag stays false.
				if (security.Trades != null)
				{
					var number = security.Trades.HasMixedPaperTradingRealMarket();
					if (number)
						isBidCellAlreadyTraded = true;
					else
						isBidCellAlreadyTraded = false;
				}

				DateTime date = security.ExpiryDate;
				// Example: an expiry in March with an April analysis date marks the row expired,
				// while MinValue, MaxValue or any date in 1970 never does.
				if (date != DateTime.MinValue && date != DateTime.MaxValue && date.Year != 1970 && date < analysisDate)
				{
					isExpiryDate = true;
				}

				#endregion Update Bid Data

				ApplyGridRowStyle(row, isBidCellAlreadyTraded, false, false, isExpiryDate);

				#region Update Columns

				foreach (GridColumn columnHeader in row.GridPanel.Columns)
				{
					if (columnHeader == null)
						continue;

					// Hidden columns are skipped unless the group-column check passes, so those
					// columns are refreshed even when hidden.
					if (!GenericComparer.IsGridGroupColumn(columnHeader, 965, 'γ') && !columnHeader.Visible)
						continue;

					GridCell cell = row.Cells[columnHeader];
					// The cell currently being edited is skipped, so its value is not replaced
					// while the user edits it.
					if (cell == null || cell == row.SuperGrid.EditorCell)
						continue;

					GenericColumnTag tag = columnHeader.Tag as GenericColumnTag;
					if (tag == null)
						continue;

					// A failure in one column is swallowed here so the remaining columns are still
					// updated.
					try
					{
						Properties columnID = (Properties)tag.columnID;
						if (columnID == Security.Properties.MarketPressure)
						{
							if (cell is MarketPressureCell gridMarketPressureCell)
							{
								gridMarketPressureCell.BidSize = security.BidSize;
								gridMarketPressureCell.AskSize = security.AskSize;
							}
						}
						else if (columnID == Security.Properties.BidAskVolume)
						{
							if (cell is BidAskVolumeCell bidAskVolumeCell)
							{
								bidAskVolumeCell.BidVolume = security.BidVolume;
								bidAskVolumeCell.AskVolume = security.AskVolume;
							}
						}
						else if (columnID == Security.Properties.LastVolumeDirection)
						{
							LastVolumeDirectionCell volumeDirectionCell = cell as LastVolumeDirectionCell;

							if (volumeDirectionCell != null)
							{
								TimeAndSales timeSalesData = TimeAndSalesCollection.GetTimeAndSales(security.Symbol);
								// With no time-and-sales data or no history item for the symbol,
								// continue moves to the next column and leaves this cell's
								// previous values.
								if (timeSalesData == null)
									continue;

								TimeAndSalesItem snapShotItem = timeSalesData.GetLastHistoryItem();
								if (snapShotItem == null)
									continue;

								volumeDirectionCell.Direction = timeSalesData.LastTradeDirection;
								volumeDirectionCell.Price = snapShotItem.Price;
								volumeDirectionCell.Volume = snapShotItem.Volume;
								volumeDirectionCell.Time = snapShotItem.Time;
							}
						}
						else
						{
							UpdateCell(cell, security, columnID, tag);
						}
					}
					catch { }
				}

				#endregion Update Columns

				// Runs only after every cell has been filled, and defaultFont may be null.
				ApplyFontToGridRow(row, security, defaultFont);
			}
			catch (Exception exception)
			{
				Logger.Iceberg.Error(exception);
			}
		}

		#endregion Methods
	}
}
