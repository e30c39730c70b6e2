using zalneBex;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Portfolio.Simulation.Views;
using IxroLio.UI;
using System;
using System.Globalization;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed partial class AlertsPartControl : AbstractPartControl
	{
		/// <summary>
		/// Writes a strategy's current property values into the visible cells of one row. An
		/// exception stops the pass, is logged, and leaves the cells already written with their new
		/// values.
		/// </summary>
		private void PopulateRowCells(GridRow row, StrategyContext strategyContext)
		{
			try
			{
				if (row == null || !PortfolioHistogramControl.IsGridOnScreen<GridContainer>(row, 'ǿ', 'ƚ'))
				{
					return;
				}
				if (strategyContext == null || frmHedgeSettings.Ⴍ(strategyContext, 111, 101))
				{
					return;
				}
				if (portfolio == null)
				{
					return;
				}
				JsonSerializerAdapter.ApplyStandardGridRowStyle<GridRow>(row, 'ϲ', 942);
				foreach (GridColumn column in row.GridPanel.Columns)
				{
					if (ctlSimulationSummary.ႷႷ(column, 634, 602))
					{
						continue;
					}
					if (!column.Visible)
					{
						continue;
					}
					GridCell cell = row.Cells[column];
					if (cell == null)
					{
						continue;
					}
					// Skips the cell being edited so a refresh does not overwrite what the user is
					// typing.
					if (row.SuperGrid.EditorCell == cell)
					{
						continue;
					}
					GenericColumnTag tag = column.Tag as GenericColumnTag;
					if (tag == null || tag.columnID == null)
					{
						continue;
					}
					StrategyContext.Properties property = (StrategyContext.Properties)tag.columnID;
					if (tag.CellType != null)
					{
						object cellValue = null;
						// If the property has no entry in PropertiesMap, the typed cell is set to
						// null.
						if (strategyContext.PropertiesMap.ContainsKey(property))
						{
							cellValue = strategyContext.PropertiesMap[property]();
						}
						PriceGridCell priceCell = cell as PriceGridCell;
						if (priceCell != null)
						{
							priceCell.Value = cellValue;
							ctlStrategiesGrid.ႰႤ(priceCell, 1012, 'Ι');
						}
						PriceGridCell2 priceCell2 = cell as PriceGridCell2;
						if (priceCell2 != null)
						{
							priceCell2.Value = cellValue;
							HedgeHistoryChartPart.ResetPriceGridHighlight<PriceGridCell2>(priceCell2, 'ƴ', 387);
						}
						else if (cell is QuantityGridCell)
						{
							cell.Value = cellValue;
						}
						else if (cell is CurrencyGridCell)
						{
							CurrencyGridCell currencyCell = (CurrencyGridCell)cell;
							string currency = ctlGreeksHistogram.ႨႳ(strategyContext, property, '(', 122) as string;
							ExposureSettingsControl.SetCurrencySymbol<string, CurrencyGridCell>(currencyCell, currency, 731, 'ʳ');
							currencyCell.Value = cellValue;
						}
						else if (cell is ColorGridCell)
						{
							cell.Value = cellValue;
						}
						else if (cell is BooleanGridCell)
						{
							cell.Value = cellValue;
						}
						continue;
					}
					// Property 0 never reads PropertiesMap and always falls through to formatted
					// text.
					if (property != 0 && strategyContext.PropertiesMap.ContainsKey(property))
					{
						object value = strategyContext.PropertiesMap[property]();
						if (StrategyContext.NumericProperties.Contains(property) && value != null)
						{
							double rounded;
							// Rounds by formatting and parsing back, both in invariant culture:
							// format "0.00" turns 1.23456 into 1.23. If the parse fails, the
							// unrounded value stays.
							string formatted = Convert.ToDouble(value).ToString(tag.NumericFormat, CultureInfo.InvariantCulture);
							if (double.TryParse(formatted, NumberStyles.Any, CultureInfo.InvariantCulture, out rounded))
							{
								value = rounded;
							}
						}
						// For these property ids the raw value goes to Tag and the cell's Value is
						// left null.
						switch ((int)property)
						{
							case 14:
							case 44:
							case 45:
							case 71:
							case 87:
							case 88:
								cell.Tag = value;
								value = null;
								break;
						}
						cell.Value = value;
						continue;
					}
					// With no formatter, the cell is cleared to an empty string.
					string text = string.Empty;
					if (strategyContext.FormattedPropertiesMap.ContainsKey(property))
					{
						text = strategyContext.FormattedPropertiesMap[property]();
					}
					cell.Value = text;
					cell.InvalidateStyle();
				}
				if (row.Expanded)
				{
					foreach (GridElement child in row.Rows)
					{
						CellElement cellElement = child as CellElement;
						if (cellElement != null)
						{
							cellElement.RefreshRows();
							continue;
						}
						AlertGridPanel alertPanel = child as AlertGridPanel;
						if (alertPanel != null)
						{
							alertPanel.ClearAlertRows();
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}
	}
}
