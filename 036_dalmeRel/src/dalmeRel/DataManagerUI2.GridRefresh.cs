/*
 * Two event handlers keep a symbol grid up to date. RefreshGrid holds off while isBusy is set, and
 * lets the 100th skipped call through. It then updates cells, resets the Bid, Ask and Last
 * highlights, and recolors each Symbol cell by its pending-order and alert state. It also shows a
 * summed row value in the status label and auto-sizes the columns once. RebuildRowCache drains the
 * queued rowIndexes entries into the RowIndex and BarCount cells, forwards a pending
 * chartSelection once, and pushes the current symbol list to OrderManager.
 */
#pragma warning disable CS0618
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using lorreRia;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace dalmeRel
{
	public partial class DataManagerUI2 : ctlWatchlist, IDisposable
	{
		#region ctlWatchlist Methods

		/// <summary>
		/// Updates the row highlights and the bottom status summary
		/// </summary>
		private void RefreshGrid(object sender, EventArgs e)
		{
			try
			{
				if (this.isBusy)
				{
					// Each call made while busy only counts itself and returns. For example, when
					// pendingCount goes from 99 to 100 it is no longer below 100, so isBusy is
					// cleared and the refresh goes ahead.
					this.pendingCount++;
					if (this.pendingCount < 100)
					{
						return;
					}
					this.isBusy = false;
				}
				// Restarting the count means the next busy period again defers up to 99 calls.
				this.pendingCount = 0;
				// EndDataUpdate sits in the finally block, so the grid leaves data-update mode
				// even when the body throws.
				this.symbolGrid.PrimaryGrid.BeginDataUpdate();
				try
				{
					try
					{
						this.UpdateRowCells();
						bool isRefreshing = dalmeRel.Resources.DataManager.GetThreadSafeBoolValue(this.dataManagerState.IsRefreshing, 835, 862);
						double total = 0.0;
						List<GridRow> rows = null;
						// rows starts as null and is filled by CollectGridRows through the ref
						// parameter.
						this.CollectGridRows(null, ref rows);
						foreach (GridRow row in rows)
						{
							RowTag rowTag = row.Tag as RowTag;
							if (rowTag == null)
							{
								// Rows without a RowTag keep their current colors and add nothing
								// to the total.
								continue;
							}

							// Start from the grid's default colors
							Color backColor = this.symbolGrid.DefaultVisualStyles.CellStyles.Default.Background.Color1;
							Color textColor = this.symbolGrid.DefaultVisualStyles.CellStyles.Default.TextColor;
							Color selectedBackColor = this.symbolGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color1;
							Color selectedTextColor = this.symbolGrid.DefaultVisualStyles.CellStyles.Selected.TextColor;

							// Price cells are reset only while IsHighlightDisabled returns false.
							// The as-casts skip any cell that is missing or is not a
							// PriceGridCell.
							if (!dalmeRel.Resources.frmWatchlistMoneyManagement.IsHighlightDisabled(115, 2))
							{
								PriceGridCell priceCell = this.FindCell(row, ColumnId.Bid) as PriceGridCell;
								if (priceCell != null)
								{
									dalmeRel.Properties.Resources.ResetPriceCell(priceCell, 109, 60);
								}
								priceCell = this.FindCell(row, ColumnId.Ask) as PriceGridCell;
								if (priceCell != null)
								{
									dalmeRel.Properties.Resources.ResetPriceCell(priceCell, 767, 686);
								}
								priceCell = this.FindCell(row, ColumnId.Last) as PriceGridCell;
								if (priceCell != null)
								{
									dalmeRel.Properties.Resources.ResetPriceCell(priceCell, 693, 740);
								}
							}

							// isRefreshing is read once before the loop, so either every tagged
							// row adds to total or none does.
							if (isRefreshing)
							{
								total += dalmeRel.Properties.Resources.GetRowValue(rowTag, 696, '\u029A');
							}

							// Only the first matching case sets the colors: pending orders, then
							// HasQuickAlerts, then any QuickAlerts entries. A row matching none
							// keeps the grid defaults.
							if (dalmeRel.Resources.DataManagerUI2.HasPendingOrdersFor(rowTag, 1008, 955))
							{
								backColor = global::Support.SettingsForm.PickColorPair(639, 521);
								selectedBackColor = global::Support.SettingsForm.PickColorPair(68, 50);
								textColor = global::Support.SettingsForm.PickColor(849, '\u0329');
								selectedTextColor = global::Support.SettingsForm.PickColor(736, '\u0298');
							}
							else if (dalmeRel.Properties.Resources.HasQuickAlerts(rowTag, 367, 269))
							{
								backColor = global::Support.SettingsForm.PickColor(673, '\u02DB');
								selectedBackColor = global::Support.ChartSelectionForm.PickColor(737, 764);
								textColor = global::Support.SettingsForm.PickColor(203, '\u00B3');
								selectedTextColor = global::Support.SettingsForm.PickColor(997, '\u039D');
							}
							else if (rowTag.QuickAlerts.Count > 0)
							{
								backColor = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u0183', 409);
								selectedBackColor = global::Support.SettingsForm.PickColor(399, '\u01F4');
								textColor = global::Support.SettingsForm.PickColor(260, '\u017C');
								selectedTextColor = global::Support.SettingsForm.PickColor(222, '\u00A6');
							}

							GridCell symbolCell = this.FindCell(row, ColumnId.Symbol) as GridCell;
							// Only the default background is compared. Styles are rewritten and
							// repainted only when it differs, so a change limited to text or
							// selected colors is not applied while the background stays the same.
							if (symbolCell != null && symbolCell.CellStyles.Default.Background.Color1 != backColor)
							{
								symbolCell.CellStyles.Default.Background.Color1 = backColor;
								symbolCell.CellStyles.Default.Background.Color2 = backColor;
								symbolCell.CellStyles.Default.TextColor = textColor;
								symbolCell.CellStyles.Selected.Background.Color1 = selectedBackColor;
								symbolCell.CellStyles.Selected.Background.Color2 = selectedBackColor;
								symbolCell.CellStyles.Selected.TextColor = selectedTextColor;
								symbolCell.InvalidateRender();
							}
						}

						if (isRefreshing)
						{
							this.statusLabel.Text = total.ToString(dalmeRel.Resources.DataManager.DecodeString(4, 94398078, 3), CultureInfo.InvariantCulture);
							// Any total within double.Epsilon of zero counts as zero and gets the
							// panel's item text color. Otherwise positive totals are green and
							// negative ones red, with the stronger shade when maxRows is above
							// 127.
							if (Math.Abs(total) < double.Epsilon)
							{
								this.statusLabel.ForeColor = this.bottomPanel.ColorScheme.ItemText;
							}
							else if (total > 0.0)
							{
								this.statusLabel.ForeColor = this.maxRows > 127 ? Color.Green : Color.PaleGreen;
							}
							else
							{
								this.statusLabel.ForeColor = this.maxRows > 127 ? Color.Red : Color.Coral;
							}
						}

						if (DateTime.Now > this.lastRefresh)
						{
							// Setting lastRefresh to DateTime.MaxValue makes the auto-size run
							// only once, until lastRefresh is set again.
							this.lastRefresh = DateTime.MaxValue;
							beeUI.GridStyle.AutoSizeColumns(this.symbolGrid.PrimaryGrid, this.Font, true, RowScope.DisplayedRows);
						}
					}
					catch (Exception ex)
					{
						Logger.Main.Error(ex);
					}
				}
				finally
				{
					// pendingCount2 is incremented on every pass that reached BeginDataUpdate,
					// whether or not the body failed.
					this.pendingCount2++;
					this.symbolGrid.PrimaryGrid.EndDataUpdate();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes the queued row values into the grid and forwards the chart selection and symbol filter
		/// </summary>
		private void RebuildRowCache(object sender, EventArgs e)
		{
			try
			{
				List<RowTag> processed = new List<RowTag>();
				// The outer loop runs again while entries remain, so values queued during a pass
				// are written on a later pass. Keys are removed only after enumeration finishes,
				// so the dictionary is not changed inside the foreach.
				while (this.rowIndexes.Count > 0)
				{
					foreach (KeyValuePair<RowTag, int> current in this.rowIndexes)
					{
						RowTag rowTag = current.Key;
						int value = current.Value;
						if (rowTag == null)
						{
							continue;
						}
						processed.Add(rowTag);
						global::Support.SettingsForm.ChangeBars(rowTag, value, 608, 631);
						GridRow row = this.FindGridRow(rowTag, null) as GridRow;
						this.SetCellValue(row, ColumnId.RowIndex, value, true);
						this.SetCellValue(row, ColumnId.BarCount, dalmeRel.frmDataManagerIndicatorParameters2.GetBarCount(rowTag, 4, 49), true);
					}

					foreach (RowTag rowTag in processed)
					{
						this.rowIndexes.TryRemove(rowTag, out _);
					}
				}

				if (this.chartSelection != null)
				{
					ChartSelection selection = this.chartSelection;
					// chartSelection is cleared before the event fires, so each selection is
					// forwarded once.
					this.chartSelection = null;
					this.FireOnCreateNewChartAskConfirm(selection);
				}

				if (this.OrderManager != null)
				{
					// The filter list is replaced on every run, not merged with the previous one.
					this.OrderManager.FilterSymbols = (IList<string>)this.GetSymbolIdentifiers();
				}
			}
			catch
			{
			}
		}

		#endregion
	}
}
