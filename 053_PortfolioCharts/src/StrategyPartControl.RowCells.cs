/*
 * Rewrites one strategy's summary grid row from the strategy's value getters, then updates the
 * row's child panels if the row is expanded. Each visible, bound column's tag gives a strategy
 * property ID, and the cell gets a raw, rounded or formatted value depending on its cell type and
 * property. Any exception is logged and swallowed, so a failure leaves the row partly updated.
 */
#region Using directives
using System;
using System.Windows.Forms;
using System.Linq;
using System.Globalization;

using beeUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using galdaLio;
using galdaLio.Strategies;

using galdaLio.Portfolio;
using IxroLio.UI;
using zalneBex;
using IxroLio.Portfolio.Resources.Controls;

#endregion

namespace PortfolioCharts
{
	internal sealed partial class StrategyPartControl : AbstractPartControl
	{
		private void BindRowCells(GridRow gsummary, StrategyContext strategy)
		{
			try
			{
				// Returns before touching any cell when the row or strategy is null, when either
				// static check rejects them, or when the host has no portfolio.
				if (gsummary == null || !CurrencyRateControl.GetGridIsOnScreen(gsummary, 510, 444))
					return;
				if (strategy == null || Simulation.ShouldSkipStrategy(strategy, 860, 787))
					return;
				if (gridHost.Portfolio == null)
					return;

				ctlCommitmentPieChart.PrepareRow(gsummary, '\u0172', 511);
				// The enumerator is disposed in the finally block, so it is released even when a
				// cell update throws and control jumps to the outer catch.
				var enumer = gsummary.GridPanel.Columns.GetEnumerator();
				try
				{
					while (enumer.MoveNext())
					{
						var gc = (GridColumn)enumer.Current;
						if (SecurityAdjuster.IsGroupColumnEnabled(gc, '\u0272', 537))
							continue;
						if (!gc.Visible)
							continue;
						var gc2 = gsummary.Cells[gc] as GridCell;
						if (gc2 == null)
							continue;
						// The cell that GetEditorCell returns for this grid is skipped, so its
						// content is left as it is.
						if (CorrelationSettingsControl.GetEditorCell(gsummary.SuperGrid, 54, 81) == gc2)
							continue;
						var columnTag = gc.Tag as GenericColumnTag;
						if (columnTag == null || columnTag.columnID == null)
							continue;
						// Only columns tagged with a GenericColumnTag that has a columnID are
						// bound, and that ID is cast straight to the property enum.
						var columnProperty = (StrategyContext.Properties)columnTag.columnID;

						// Columns with a CellType get the raw getter value, or null if the map has
						// no getter, and then skip the generic path below.
						if (columnTag.CellType != null)
						{
							object value = null;
							if (strategy.PropertiesMap.ContainsKey(columnProperty))
								value = strategy.PropertiesMap[columnProperty]();
							var pGridCell = gc2 as PriceGridCell;
							if (pGridCell != null)
							{
								pGridCell.Value = value;
								RenameStrategyForm.ResetHighlight(pGridCell, '\u03A3', 984);
							}
							var pGridCell2 = gc2 as PriceGridCell2;
							if (pGridCell2 != null)
							{
								pGridCell2.Value = value;
								CorrelationPartControl.ResetHighlight(pGridCell2, 844, '\u0301');
							}
							var sGridCell = gc2 as QuantityGridCell;
							if (sGridCell != null)
							{
								sGridCell.Value = value;
							}
							var cGridCell = gc2 as CurrencyGridCell;
							if (cGridCell != null)
							{
								// The currency symbol is set on the cell before its value is
								// assigned.
								var currencySymbol = PortfolioSettingsControl.GetCurrencySymbol(strategy, columnProperty, 234, '\u00E0');
								CastHelper.SetCurrencySymbol(cGridCell, (string)currencySymbol, 843, '\u0324');
								cGridCell.Value = value;
							}
							var colorCell = gc2 as ColorGridCell;
							if (colorCell != null)
							{
								colorCell.Value = value;
							}
							var boolCell = gc2 as BooleanGridCell;
							if (boolCell != null)
							{
								boolCell.Value = value;
							}
							continue;
						}

						// The enum's default value never binds through the generic path.
						if (columnProperty == default(StrategyContext.Properties))
							continue;
						if (!strategy.PropertiesMap.ContainsKey(columnProperty))
							continue;

						var propertyValue = strategy.PropertiesMap[columnProperty]();
						if (StrategyContext.NumericProperties.Contains(columnProperty))
						{
							if (propertyValue != null)
							{
								// Rounds by format and reparse, both in invariant culture: with a
								// format of "F2", 3.14159 becomes "3.14" and then 3.14. If the
								// parse fails, the unrounded value stays, and a null value is
								// still assigned.
								double number = Convert.ToDouble(propertyValue);
								double rounded;
								if (double.TryParse(number.ToString(columnTag.NumericFormat, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out rounded))
									propertyValue = rounded;
							}
							gc2.Value = propertyValue;
							continue;
						}

						switch (columnProperty)
						{
							// For these properties the object goes into the cell's Tag and its
							// Value is cleared.
							case StrategyContext.Properties.StrategyChart:
							case StrategyContext.Properties.PayoffChart:
							case StrategyContext.Properties.PnLChart:
							case StrategyContext.Properties.Legs:
							case StrategyContext.Properties.Alerts:
							case StrategyContext.Properties.Workflows:
								gc2.Tag = propertyValue;
								gc2.Value = null;
								break;
							default:
								// Other properties show the formatted string, or an empty string
								// when there is no formatter, and the style is invalidated
								// afterwards.
								string formatted = string.Empty;
								if (strategy.FormattedPropertiesMap.ContainsKey(columnProperty))
									formatted = strategy.FormattedPropertiesMap[columnProperty]();
								gc2.Value = formatted;
								gc2.InvalidateStyle();
								break;
						}
					}
				}
				finally
				{
					if (enumer is System.IDisposable)
						(enumer as System.IDisposable).Dispose();
				}
				
				if (gsummary.Expanded)
				{
					// Only ActiveStrategyBinder and WorkflowGridPanel children are touched; any
					// other child row is ignored.
					foreach (var g in gsummary.Rows)
					{
						if (g is ActiveStrategyBinder)
							(g as ActiveStrategyBinder).RefreshRows();
						else if (g is WorkflowGridPanel)
							(g as WorkflowGridPanel).RemoveRows();
					}
				}
				
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}
	}
}
