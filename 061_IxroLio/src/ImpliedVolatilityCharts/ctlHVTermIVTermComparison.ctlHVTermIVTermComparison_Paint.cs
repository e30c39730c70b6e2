/*
 * Paints a last-value marker over a chart and refreshes a grid of securities. For the marker, the
 * chart area's and inner plot's percentage positions are turned into a pixel rectangle, which is
 * handed to the marker object together with the chart area's left offset. For the grid, every row
 * tagged with a Security is refilled one cell at a time from that security's property delegate
 * maps. Once all rows are filled, the columns are auto-sized.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using galdaLio;
using zalneBex;
using System.Drawing;

namespace ImpliedVolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChartPanel : IxroLio.UI.AbstractPartControl
    {
        #region Paint Last Value Marker

        /// <summary>
        /// Paint handler. Any failure while measuring or drawing is logged and does not escape the
        /// paint event.
        /// </summary>
        void PaintLastValueMarker(object sender, PaintEventArgs e)
        {
            if (DesignMode)
                return;

            Rectangle rc;

            try
            {
                // ChartArea.Position is given as a percentage of the whole chart. For example, a
                // chart 800 pixels wide with Position.X of 5 gives areaX = 40 pixels.
                float areaX =
                    viewState.Chart.ChartAreas[0].Position.X *
                    (float)viewState.Chart.Size.Width / 100.0f;

                float areaWidth =
                    viewState.Chart.ChartAreas[0].Position.Width *
                    (float)viewState.Chart.Size.Width / 100.0f;

                float areaHeight =
                    viewState.Chart.ChartAreas[0].Position.Height *
                    (float)viewState.Chart.Size.Height / 100.0f;

                // InnerPlotPosition is a percentage of the chart area, not of the chart, so it is
                // scaled by areaWidth or areaHeight. For example, areaWidth 720 with
                // InnerPlotPosition.X of 10 gives x = 72. That value is measured from the area's
                // origin, and the area's own offset is passed separately to the marker as areaX.
                float x = 
                    viewState.Chart.ChartAreas[0].InnerPlotPosition.X * 
                    areaWidth / 100.0f;

                float w =
                    viewState.Chart.ChartAreas[0].InnerPlotPosition.Width *
                    areaWidth / 100.0f;

                float y =
                    viewState.Chart.ChartAreas[0].InnerPlotPosition.Y *
                    areaHeight / 100.0f;

                float h =
                    viewState.Chart.ChartAreas[0].InnerPlotPosition.Height *
                    areaHeight / 100.0f;

                // Each float is rounded to the nearest whole pixel because Rectangle holds only
                // integers.
                rc = new Rectangle(
                    (int)Math.Round(x),
                    (int)Math.Round(y),
                    (int)Math.Round(w),
                    (int)Math.Round(h));

                lastValueMarker.Paint(e.Graphics, Font, rc, (int)Math.Round(areaX));
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }
        #endregion

        #region Fill Security Row

        /// <summary>
        /// Does nothing if the row or the security is null. Hidden columns, untagged columns,
        /// missing cells and the grid's active cell are skipped, so a cell the user is editing is
        /// not overwritten.
        /// </summary>
        void FillSecurityRow(GridRow gridRow, Security security)
        {
            if ((gridRow == null) || (security == null))
                return;

            foreach (GridColumn column in superGrid.PrimaryGrid.Columns)
            {
                if (column == null)
                    continue;

                if (column.Visible == false)
                    continue;

                GridCell cell = gridRow.Cells[column];

                if (cell == null)
                    continue;

                if (cell == gridRow.SuperGrid.ActiveCell)
                    continue;

                GenericColumnTag tag = column.Tag as GenericColumnTag;
                if (tag == null)
                    continue;

                if (tag.columnID == null)
                    continue;

                // The column tag's columnID is cast to a Security.Properties value, which is used
                // as the key into both property maps.
                Security.Properties pid = (Security.Properties)
                    tag.columnID;

                // When the tag has no CellType, the raw value is given to whichever typed cell
                // class matches. Otherwise the cell receives the security's formatted string.
                if (tag.CellType == null)
                {
                    object value = null;

                    // If the map has no entry for this property, value stays null and the cell is
                    // cleared to null.
                    if (security.PropertiesMap.ContainsKey(pid))
                        value = security.PropertiesMap[pid]();

                    PriceGridCell cell1 = cell as PriceGridCell;
                    if (cell1 != null)
                    {
                        cell1.Value = value;
                        cell1.FormatValue();
                    }

                    QuantityGridCell cell2 = cell as QuantityGridCell;
                    if (cell2 != null)
                    {
                        // Only the AverageVolume column follows the trade collection's loading
                        // flag. The flag is written only when it differs from the cell's current
                        // one.
                        if ((pid == Security.Properties.AverageVolume) &&
                            (security.Trades() != null))
                        {
                            bool loading = security.Trades().IsLoading;
                            if (cell2.IsLoading != loading)
                                cell2.IsLoading = loading;
                        }

                        cell2.Value = value;
                    }

                    CurrencyGridCell cell3 = cell as CurrencyGridCell;
                    if (cell3 != null)
                    {
                        cell3.CurrencySymbol =
                            security.GetPropertyCurrencySymbol(pid);

                        cell3.Value = value;
                    }

                    ColorGridCell cell4 = cell as ColorGridCell;
                    if (cell4 != null)
                    {
                        cell4.Value = value;
                    }
                }
                else
                {
                    // Falls back to an empty string when no formatter exists. If the formatter
                    // returns something that is not a string, the "as string" cast leaves the cell
                    // value null.
                    object formatted = string.Empty;
                    if (security.FormattedPropertiesMap.ContainsKey(pid))
                        formatted = security.FormattedPropertiesMap[pid]();

                    cell.Value = formatted as string;
                }
            }
        }

        #endregion

        #region Refresh Security Rows

        /// <summary>
        /// Only rows whose Tag is a Security are refilled, and rows with any other tag are left
        /// untouched.
        /// </summary>
        void RefreshSecurityRows()
        {
            foreach (GridElement element
                in superGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                    continue;

                if (row.Tag == null)
                    continue;

                Security security = row.Tag as Security;

                if (security == null)
                    continue;

                FillSecurityRow(row, security);
            }

            // Runs after every row has been filled, so column widths are based on the new cell
            // contents.
            GridStyle.AutoSizeColumns(this.superGrid.PrimaryGrid, Font);
        }
        #endregion

    }
}
