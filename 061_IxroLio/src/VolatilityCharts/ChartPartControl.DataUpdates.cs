/*
 * Refreshes the chart and the security grid from incoming data. Chart_PostPaint turns the chart
 * area's percentage positions into a pixel rectangle and hands it to lastValueMarker for drawing.
 * ProcessLoaded filters a loaded bar series, parks it in barSerieHolder and posts a window
 * message, while ProcessRealtime updates the titles and compareData.BarSeries.
 * UpdateDataGridLastValues copies a security's property values into one grid row. The paint and
 * realtime paths log exceptions instead of letting them escape.
 */
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Charts;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace VolatilityCharts
{
	internal sealed partial class ChartPartControl : AbstractPartControl
	{
		private void Chart_PostPaint(object sender, PaintEventArgs e)
		{
			try
			{
				if (DesignMode) return;

				// Only the first chart area is measured, so the marker follows that area alone.
				ChartArea area = chart.ChartAreas[0];
				Size clientSize = chart.ClientSize;

				float areaLength = ctlImpliedCompare.GetPositionValue(area.Position, 'ϣ', 972) * CtlRealTimeImpliedVolatility.GetSizeDimension(ref clientSize, 631, 621) / 100f;
				float areaWidth = IxroLio.Volatility.Forms.FrmTriggerLevels.GetElementWidth<ElementPosition>(area.Position, 451, 'ǐ') * CtlRealTimeImpliedVolatility.GetSizeDimension(ref clientSize, 546, 568) / 100f;

				// InnerPlotPosition is a percentage of the area rather than of the chart, so it is
				// scaled by the area's pixel size. For example, 10% of a 500 px wide area gives x
				// = 50.
				float x = ctlImpliedCompare.GetPositionValue(area.InnerPlotPosition, 'ɖ', 633) * areaWidth / 100f;
				float width = area.InnerPlotPosition.Width * areaWidth / 100f;
				float y = area.InnerPlotPosition.Y * areaLength / 100f;
				float height = area.InnerPlotPosition.Height * areaLength / 100f;

				Rectangle cursorBound = new Rectangle((int)Math.Round(x), (int)Math.Round(y), (int)Math.Round(width), (int)Math.Round(height));
				// The rounded area length goes to the marker alongside the inner plot bounds.
				this.lastValueMarker.Paint(e.Graphics, this.Font, cursorBound, (int)Math.Round(areaLength));
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}

		private void ProcessLoaded(Guid id, BarSerie barSerie)
		{
			if (IsDisposed || Disposing) return;
			// Series loaded for a context other than the current contextId are dropped, as is an
			// empty id.
			if (id != contextId) return;
			if (id == Guid.Empty) return;
			if (compareData.ChartSeries == null) return;
			// A series with fewer than three bars is ignored, and barSerieHolder keeps its
			// previous value.
			if (barSerie.Count < 3) return;

			barSerieHolder.Value = barSerie;
			// The series is not applied here; it waits in barSerieHolder until HWND processes the
			// posted message.
			UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
		}

		private void ProcessTick(Guid id, Tick tick, int index)
		{
		}

		private void ProcessRealtime(BarSerie barSerie)
		{
			try
			{
				if (IsDisposed || Disposing) return;

				forceFullRefresh = false;
				chart.Titles[1].Text = VolatilityViewSettings.GetSecurityName<Security>(IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 776, 768), '͊', '͑');
				chart.Titles[2].Visible = true;

				// A null series still refreshes the titles but leaves the existing
				// compareData.BarSeries in place.
				if (barSerie != null)
				{
					compareData.BarSeries = barSerie;
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}

		private void UpdateDataGridLastValues(GridRow row, Security security)
		{
			if (row == null || security == null)
			{
				return;
			}

			foreach (object item in superGrid.PrimaryGrid.Columns)
			{
				GridColumn column = item as GridColumn;
				if (column == null || !column.Visible) continue;

				GridCell cell = row.Cells[column];
				if (cell == null) continue;
				// The cell being edited is skipped so the refresh does not overwrite user input.
				if (row.SuperGrid.EditorCell == cell) continue;

				var properties = column.Tag as GenericColumnTag;
				if (properties == null || properties.columnID == null) continue;

				Security.Properties propertyType = (Security.Properties)properties.columnID;

				// Typed cells get the raw value from the PropertiesMap delegate, and other cells
				// get the formatted string. A missing key gives null or an empty string
				// respectively.
				if (properties.CellType != null)
				{
					object value = null;
					if (security.PropertiesMap.ContainsKey(propertyType))
					{
						value = security.PropertiesMap[propertyType]();
					}

					// Each cell-type check is independent, and a cell is updated by whichever
					// runtime type it has.
					PriceGridCell priceCell = cell as PriceGridCell;
					if (priceCell != null)
					{
						priceCell.Value = value;
						SerializationExtensions.ResetHighlight<PriceGridCell>(priceCell, 518, 534);
					}

					QuantityGridCell quantityCell = cell as QuantityGridCell;
					if (quantityCell != null)
					{
						if (propertyType == Security.Properties.Quantity && IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetTradeList<Security>(security, 978, 906) != null)
						{
							bool pending = IVCompareDataSerializationSupport.CheckPendingTrades(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetTradeList<Security>(security, 690, 746), 'Q', 7);
							// DisplayPending is assigned only when it changes.
							if (quantityCell.DisplayPending != pending)
							{
								quantityCell.DisplayPending = pending;
							}
						}
						quantityCell.Value = value;
					}

					CurrencyGridCell currencyCell = cell as CurrencyGridCell;
					if (currencyCell != null)
					{
						currencyCell.CurrencySymbol = security.GetPropertyCurrencySymbol(propertyType);
						currencyCell.Value = value;
					}

					ColorGridCell colorCell = cell as ColorGridCell;
					if (colorCell != null)
					{
						colorCell.Value = value;
					}
				}
				else
				{
					object strValue = string.Empty;
					if (security.FormattedPropertiesMap.ContainsKey(propertyType))
					{
						strValue = security.FormattedPropertiesMap[propertyType]();
					}

					cell.Value = (string)strValue;
				}
			}
		}
	}
}
