/*
 * Refreshes one SuperGrid row from a StrategyContext, column by column, and then refreshes or
 * clears the nested panels if the row is expanded. Each cell's value comes from a delegate in the
 * context's PropertiesMap, keyed by the column tag's property ID. Typed columns hand the value to
 * their specialised cell class. Other columns may have their value rounded, moved into the cell
 * Tag or replaced by a formatted string. Any exception is logged rather than rethrown.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using IxroLio.UI;
using calneVo;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
   sealed partial class GridPartControl : AbstractPartControl
   {
      #region Data Grid View Methods

      #region Recursive Data Update

      private void PopulateRowCells(GridRow refreshMRow, StrategyContext targetSC)
      {
         try
         {
            // Each guard returns silently, so nothing in the row is touched when the row is null,
            // the container check fails, or the context is null or disposed.
            if (refreshMRow == null)
            {
               return;
            }

            if (!SecurityFactory.IsGridContainerOnScreen(refreshMRow, 'Ǒ', 459))
            {
               return;
            }

            if ((targetSC == null) || targetSC.IsDisposed)
            {
               return;
            }

            if (this.controls.Portfolio != null)
            {
               // The row style is applied only when a portfolio is set, and always before any cell
               // is written.
               OptionPanelState.ApplyGridRowStyle(refreshMRow, 57, 28);
            }

            foreach (GridColumn column in refreshMRow.GridPanel.Columns)
            {
               // Group columns and hidden columns are never refreshed.
               if (PortfolioSettingsPanel4.GetIsGroupColumn(column, 'ʠ', 680) || !column.Visible)
               {
                  continue;
               }

               GridCell cell = refreshMRow.Cells[column];

               // The cell currently in edit mode is skipped, so a refresh does not overwrite its
               // value during editing.
               if ((cell == null) || (cell == refreshMRow.SuperGrid.EditorCell))
               {
                  continue;
               }

               beeUI.GenericColumnTag gtag = column.Tag as beeUI.GenericColumnTag;

               if ((gtag == null) || (gtag.columnID == null))
               {
                  continue;
               }

               #region Refreshing Data Model

               // This cast throws if columnID is not a boxed Properties value; the outer catch
               // then ends the refresh for every remaining column and the nested rows.
               StrategyContext.Properties propertyID = (StrategyContext.Properties)gtag.columnID;
               object value = null;

               #region 1) By Type

               // Typed columns always end with continue and never reach the property-based
               // section. A property missing from the map leaves value null, which clears the
               // cell.
               if (gtag.CellType != null)
               {
                  if (targetSC.PropertiesMap.ContainsKey(propertyID))
                  {
                     value = targetSC.PropertiesMap[propertyID]();
                  }

                  if (cell is PriceGridCell pgCell)
                  {
                     pgCell.Value = value;
                     pgCell.Configure();
                  }

                  if (cell is PriceGridCell2 pg2Cell)
                  {
                     pg2Cell.Value = value;
                     pg2Cell.Configure();
                     continue;
                  }

                  if (cell is QuantityGridCell qCell)
                  {
                     qCell.Value = value;
                     continue;
                  }

                  if (cell is CurrencyGridCell cCell)
                  {
                     // The currency format is applied before the value is assigned, using a symbol
                     // looked up for this context and property.
                     ctlStrategiesGrid.FormatCurrencyForGrid(cCell, PortfolioColorSettingsControl.GetCurrencySymbol(targetSC, propertyID, 644, 667) as string);
                     cCell.Value = value;
                     continue;
                  }

                  if (cell is ColorGridCell clCell)
                  {
                     clCell.Value = value;
                     continue;
                  }

                  if (cell is BooleanGridCell bCell)
                  {
                     bCell.Value = value;
                     continue;
                  }

                  continue;
               }

               #endregion 1) By Type

               #region 2) By Properties

               if (propertyID == StrategyContext.Properties.None)
               {
                  continue;
               }

               if (!targetSC.PropertiesMap.ContainsKey(propertyID))
               {
                  continue;
               }

               value = targetSC.PropertiesMap[propertyID]();

               // Numeric values are rounded by formatting and parsing back with the invariant
               // culture. For example, 3.14159 with NumericFormat "F2" becomes "3.14" and then the
               // double 3.14. If the parse fails, the value is left unchanged.
               if (StrategyContext.NumericProperties.Contains(propertyID) && (value != null))
               {
                  double temp;

                  if (double.TryParse(Convert.ToDouble(value).ToString(gtag.NumericFormat, CultureInfo.InvariantCulture),
                     NumberStyles.Any, CultureInfo.InvariantCulture, out temp))
                  {
                     value = temp;
                  }
               }

               switch (propertyID)
               {
                  // For icon properties the value is stored in the cell Tag and the cell's Value
                  // is set to null.
                  case StrategyContext.Properties.TypeIcon:
                  case StrategyContext.Properties.StatusIcon:
                  case StrategyContext.Properties.AlertIcon:
                  case StrategyContext.Properties.NoteIcon:
                  case StrategyContext.Properties.TrendIcon:
                  case StrategyContext.Properties.FlagIcon:
                     cell.Tag = value;
                     value = null;
                     break;
               }

               cell.Value = value;

               // A formatted entry, when present, replaces the raw value with its string. The cast
               // throws if the delegate returns a non-string.
               if (targetSC.FormattedPropertiesMap.ContainsKey(propertyID))
               {
                  object format = string.Empty;

                  if (targetSC.FormattedPropertiesMap.ContainsKey(propertyID))
                  {
                     format = targetSC.FormattedPropertiesMap[propertyID]();
                  }

                  cell.Value = (string)format;
               }

               // The cell style is invalidated so that it is recomputed for the new value.
               cell.InvalidateStyle();

               #endregion 2) By Properties

               #endregion Refreshing Data Model
            }

            // Only expanded rows touch their children: column panels are refreshed and alert
            // panels are cleared. Other child elements are ignored.
            if (refreshMRow.Expanded)
            {
               foreach (GridElement row in refreshMRow.Rows)
               {
                  if (row is ColumnGridPanel sr)
                  {
                     sr.RefreshRows();
                     continue;
                  }

                  if (row is AlertGridPanel orow)
                  {
                     orow.ClearRows();
                  }
               }
            }
         }
         catch (Exception ex)
         {
            // The error is logged and not rethrown, so callers cannot tell that the row refresh
            // stopped partway.
            Logger.Iceberg.Error(ex);
         }
      }

      #endregion Recursive Data Update

      #endregion Data Grid View Methods
   }
}
