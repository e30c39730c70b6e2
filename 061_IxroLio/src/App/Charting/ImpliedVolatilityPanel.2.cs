/*
 * Takes bar series and security data from a data feed and shows them in the panel's grid and
 * chart. PublishBarSerie filters incoming series, stores one in gridHost.PendingSerie and posts
 * message 1025 to HWND, so it is handled later through the window's message queue instead of
 * inside the feed callback. BindBarSerie resets the chart titles and attaches a series directly.
 * PaintTriggerLevels draws the mesh view over the chart's plot area. FillGridRow copies security
 * properties into the visible cells of one grid row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using galdaLio;
using beeUI;
using IxroLio.UI;
using IxroLio.Volatility.Controls;

namespace App.Charting
{
	internal sealed partial class ImpliedVolatilityPanel : AbstractPartControl
	{
		/// <summary>
		/// Stops, in order, when the control is disposed or disposing, when either CompareGuids
		/// check returns true, when no current series is bound, or when the series has fewer than 3
		/// bars.
		/// </summary>
		private void PublishBarSerie(Guid slimGripper, DataFeed.BarSerie barSerie)
		{
			if (base.IsDisposed)
			{
				return;
			}
			if (base.Disposing)
			{
				return;
			}
			if (ComparisonPart.CompareGuids(slimGripper, this.contextId, 'ʫ', 757))
			{
				return;
			}
			if (ComparisonPart.CompareGuids(slimGripper, Guid.Empty, 'ʀ', 735))
			{
				return;
			}
			if (this.gridHost.CurrentSerie == null)
			{
				return;
			}
			if (barSerie.Count < 3)
			{
				return;
			}
			// The series is stored before the message is posted, so the handler can read it when
			// the message arrives.
			this.gridHost.PendingSerie.Value = barSerie;
			UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
		}

		private void ProcessTick(Guid slimGripper, DataFeed.Tick tick, int indexHeader)
		{
			if (base.IsDisposed)
			{
				return;
			}
			if (base.Disposing)
			{
				return;
			}
			if (ComparisonPart.CompareGuids(slimGripper, this.contextId, 'α', 1007))
			{
				if (slimGripper == Guid.Empty)
				{
					return;
				}
			}
		}

		/// <summary>
		/// Exceptions are logged rather than rethrown. The titles are changed even when obj is
		/// null, but in that case the grid host keeps its current series.
		/// </summary>
		private void BindBarSerie(DataFeed.BarSerie obj)
		{
			try
			{
				if (base.IsDisposed)
				{
					return;
				}
				if (base.Disposing)
				{
					return;
				}
				// Turns off real-time mode before the title for the main underlying is shown.
				this.gridHost.IsRealTime = false;
				this.chart.Titles[1].Text = this.GetMainUnderlying(strategy, 982, 911).ToString();
				this.chart.Titles[2].Visible = true;
				if (obj != null)
				{
					this.gridHost.BarSerie = obj;
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// Chart positions are percentages of their container, so each one is scaled to pixels.
		/// </summary>
		private void PaintTriggerLevels(object sender, PaintEventArgs e)
		{
			try
			{
				if (base.DesignMode)
				{
					return;
				}
				// For example, a chart 800 px wide with an area at X=10% and Width=80% gives
				// offsetX=80 and areaWidth=640.
				float offsetX = this.chart.ChartAreas[0].Position.X * this.chart.Size.Width / 100f;
				float areaWidth = this.chart.ChartAreas[0].Position.Width * this.chart.Size.Width / 100f;
				float areaHeight = this.chart.ChartAreas[0].Position.Height * this.chart.Size.Height / 100f;
				// Inner plot values are relative to the chart area, so an inner X of 5% gives
				// plotX=32. The area's left offset is passed on separately as offsetX.
				float plotX = this.chart.ChartAreas[0].InnerPlotPosition.X * areaWidth / 100f;
				float plotWidth = this.chart.ChartAreas[0].InnerPlotPosition.Width * areaWidth / 100f;
				float plotY = this.chart.ChartAreas[0].InnerPlotPosition.Y * areaHeight / 100f;
				float plotHeight = this.chart.ChartAreas[0].InnerPlotPosition.Height * areaHeight / 100f;
				Rectangle rectangle = new Rectangle((int)Math.Round((double)plotX), (int)Math.Round((double)plotY), (int)Math.Round((double)plotWidth), (int)Math.Round((double)plotHeight));
				this.gridHost.MeshView.Paint(e.Graphics, base.Font, rectangle, (int)Math.Round((double)offsetX));
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// Returns at once when the row or the security is null.
		/// </summary>
		private void FillGridRow(GridRow gridPanel, Security security)
		{
			if (gridPanel == null)
			{
				return;
			}
			if (security == null)
			{
				return;
			}
			foreach (GridColumn column in this.gridHost.Grid.PrimaryGrid.Columns)
			{
				if (column == null)
				{
					continue;
				}
				if (!column.Visible)
				{
					continue;
				}
				GridCell gridCell = gridPanel.Cells[column];
				if (gridCell == null)
				{
					continue;
				}
				// The active cell is skipped so a value being edited is not overwritten.
				if (gridCell == gridPanel.SuperGrid.ActiveCell)
				{
					continue;
				}
				GenericColumnTag genericColumnTag = column.Tag as GenericColumnTag;
				if (genericColumnTag == null || genericColumnTag.columnID == null)
				{
					continue;
				}
				// The column tag's columnID is the Security property shown in that column.
				Security.Properties securityOption_ = (Security.Properties)genericColumnTag.columnID;
				if (genericColumnTag.CellType != null)
				{
					object obj = null;
					// Properties with no getter in the map leave the cell value null.
					if (security.PropertiesMap.ContainsKey(securityOption_))
					{
						obj = security.PropertiesMap[securityOption_]();
					}
					PriceGridCell priceGridCell = gridCell as PriceGridCell;
					if (priceGridCell != null)
					{
						gridCell.Value = obj;
						VolatilityViewSettings.ApplyPriceStyle(priceGridCell);
					}
					QuantityGridCell quantityGridCell = gridCell as QuantityGridCell;
					if (quantityGridCell != null)
					{
						// For open interest, the cell's position flag is set only when it differs
						// from the trade list's HasOpenPosition.
						if (securityOption_ == Security.Properties.OpenInterest)
						{
							if (this.GetTradeList(security, 168, 156) != null)
							{
								bool hasPosition = this.GetTradeList(security, 860, 872).HasOpenPosition;
								if (quantityGridCell.HasPosition != hasPosition)
								{
									quantityGridCell.HasPosition = hasPosition;
								}
							}
						}
						gridCell.Value = obj;
					}
					CurrencyGridCell currencyGridCell = gridCell as CurrencyGridCell;
					if (currencyGridCell != null)
					{
						currencyGridCell.CurrencySymbol = security.GetPropertyCurrencySymbol(securityOption_);
						gridCell.Value = obj;
					}
					ColorGridCell colorGridCell = gridCell as ColorGridCell;
					if (colorGridCell != null)
					{
						gridCell.Value = obj;
					}
				}
				else
				{
					// Columns with no cell type show formatted text, or an empty string when no
					// formatter exists.
					string text = string.Empty;
					if (security.FormattedPropertiesMap.ContainsKey(securityOption_))
					{
						text = security.FormattedPropertiesMap[securityOption_]();
					}
					gridCell.Value = text;
				}
			}
		}
	}
}
