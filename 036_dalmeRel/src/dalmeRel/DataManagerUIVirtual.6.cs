/*
 * Fills and configures rows of a virtual watchlist grid. When the grid asks for a virtual row,
 * HandleVirtualRow finds the WatchlistItem at that row's index in items. It stores the item in the
 * row's Tag, records the row in gridHost.RowLookup and sets up the row's cell types. It then
 * writes every column's value and styles the micro chart. HandleGetCellValue later reads that Tag
 * to supply a single cell's value, so it can only answer for rows HandleVirtualRow has already
 * tagged. Cell values for both paths come from GetColumnValue.
 */
namespace dalmeRel
{
    using calneVo;
    using lorreRia;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.MicroCharts;
    using DevComponents.DotNetBar.SuperGrid;
    using Support;
    using System;

    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        /// <summary>
        /// Replaces the row's cell in the column with the given id by a new cell of cellType, built
        /// with no constructor arguments. If the column is not found, or the created object is not
        /// a GridCell, the row is left unchanged.
        /// </summary>
        private void SetRowCell(GridRow row, ColumnId columnId, Type cellType)
        {
            object column = dalmeRel.Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(gridHost.MainGrid, columnId, null, 618, 'ȳ');
            if ((column is GridColumn))
            {
                object oldCell = ChartSelectionForm.GetCellAtColumn<GridColumn, GridCellCollection>(dalmeRel.Resources.frmWatchlistMoneyManagement.GetGridCells<GridRow>(row, 343, 'Ň'), column as GridColumn, 'ϙ', 972);
                GridCell newCell = ChartSelectionForm.CreateTypeInstance<Type>(cellType, new object[0], 'ϧ', 1017) as GridCell;
                if ((newCell is GridCell))
                {
                    // The new cell is put in place before the old one is disposed, so the row
                    // never holds a disposed cell.
                    row.Cells[column as GridColumn] = newCell;
                    if ((oldCell is GridCell))
                    {
                        (oldCell as GridCell).Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Styles the row's micro chart as a plain line chart: control lines and the zero line are
        /// off, the high point is lime, the low point is red, and the last point and line are
        /// white. It returns quietly if the row, the cell or the chart control is missing.
        /// </summary>
        private void ConfigureMicroChart(GridRow row)
        {
            if (row == null)
                return;
            GridCell cell = (GridCell)dalmeRel.Resources.DataManagerUI2.GetGridCellAt<object, GridRow, beeSuperGrid>(gridHost.MainGrid, row, ColumnId.MicroChart, 859, 892);
            if (cell == null)
                return;
            // The render control only exists as a micro chart once HandleVirtualRow has given the
            // MicroChart column that render type; otherwise the cast yields null and nothing is
            // styled.
            GridMicroChartEditControl chart = ProgressForm.GetRenderControl<GridCell>(cell, 'ʦ', 654) as GridMicroChartEditControl;
            if (chart == null)
                return;
            dalmeRel.Properties.Resources.SetMicroChartType<MicroChart>(chart, eMicroChartType.Line, 930, 975);
            dalmeRel.Properties.Resources.SetLineChartOptions<LineMicroChartStyle>(dalmeRel.Resources.DataManager.GetLineChartStyle<MicroChart>(chart, 804, '̉'), false, 569, 512);
            ChartSelectionForm.SetDrawControlLine1<LineMicroChartStyle>(dalmeRel.Resources.DataManager.GetLineChartStyle<MicroChart>(chart, 992, 'ύ'), false, 'ň', 371);
            dalmeRel.Resources.DataManager.GetLineChartStyle<MicroChart>(chart, 648, 'ʥ').DrawControlLine2 = false;
            ((MicroChart)chart).LineChartStyle.DrawZeroLine = false;
            ((MicroChart)chart).LineChartStyle.HighPointColor = System.Drawing.Color.Lime;
            ((MicroChart)chart).LineChartStyle.LastPointColor = System.Drawing.Color.White;
            ((MicroChart)chart).LineChartStyle.LineColor = System.Drawing.Color.White;
            ((MicroChart)chart).LineChartStyle.LowPointColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// Runs for each virtual row the grid materialises. It returns without changes unless the
        /// args, the grid row and items exist and the row index maps to a WatchlistItem.
        /// </summary>
        private void HandleVirtualRow(object sender, GridVirtualRowEventArgs args)
        {
            RowBuilder rowBuilder = new RowBuilder();
            rowBuilder.RowArgs = args;
            if (rowBuilder.RowArgs == null)
            {
                return;
            }
            if ((dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetVirtualGridRow<GridVirtualRowEventArgs>(rowBuilder.RowArgs, 970, 987) == null))
            {
                return;
            }
            if (items is null)
            {
                return;
            }
            // The index must fall in [0, items.Count). For example, with 5 items, index 5 is
            // rejected by the second check.
            if ((dalmeRel.Resources.frmWatchlistMoneyManagement.GetVirtualRowIndex<GridVirtualRowEventArgs>(rowBuilder.RowArgs, 495, 446) < 0))
            {
                return;
            }
            if (dalmeRel.Resources.frmWatchlistMoneyManagement.GetVirtualRowIndex<GridVirtualRowEventArgs>(rowBuilder.RowArgs, 504, 425) >= items.Count)
            {
                return;
            }
            object rowItem = items[dalmeRel.Resources.frmWatchlistMoneyManagement.GetVirtualRowIndex<GridVirtualRowEventArgs>(rowBuilder.RowArgs, 230, 183)];
            if (!(rowItem is WatchlistItem))
            {
                return;
            }
            WatchlistItem item = rowItem as WatchlistItem;
            // HandleGetCellValue relies on this Tag to find the item behind a cell.
            ProgressForm.SetTag<GridElement, object>(dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetVirtualGridRow<GridVirtualRowEventArgs>(rowBuilder.RowArgs, 91, 74), item, 535, 'ɧ');
            // The row is stored under its item as key, and rowBuilder.BuildRow is passed as the
            // function used when the item is already present.
            gridHost.RowLookup.AddOrUpdate(item, dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetVirtualGridRow<GridVirtualRowEventArgs>(rowBuilder.RowArgs, 382, 367), new Func<WatchlistItem, GridRow, GridRow>(rowBuilder.BuildRow));

            SetCellRenderType(dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetVirtualGridRow<GridVirtualRowEventArgs>(rowBuilder.RowArgs, 416, 433), ColumnId.Bid, typeof(GridCellEditor));
            SetCellRenderType(dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetVirtualGridRow<GridVirtualRowEventArgs>(rowBuilder.RowArgs, 809, 824), ColumnId.Ask, typeof(GridCellEditor));
            SetCellRenderType(dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetVirtualGridRow<GridVirtualRowEventArgs>(rowBuilder.RowArgs, 555, 570), ColumnId.Last, typeof(GridCellEditor));
            SetCellRenderType(dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetVirtualGridRow<GridVirtualRowEventArgs>(rowBuilder.RowArgs, 932, 949), ColumnId.MicroChart, typeof(GridMicroChartEditControl));
            // The Signal cell type and the three custom cells below are each applied only when
            // their permission check passes. Without it, those columns keep their default cells.
            if (ControlHelpers.HasPermission((UserPermissions)76, 'ē', 258))
            {
                SetCellRenderType(dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetVirtualGridRow<GridVirtualRowEventArgs>(rowBuilder.RowArgs, 32, 49), ColumnId.Signal, typeof(CellRenderer));
            }
            if (ControlHelpers.HasPermission((UserPermissions)85, 't', 101))
            {
                SetRowCell(dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetVirtualGridRow<GridVirtualRowEventArgs>(rowBuilder.RowArgs, 460, 477), ColumnId.BidAskVolume, typeof(BidAskVolumeCell));
                SetRowCell(dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetVirtualGridRow<GridVirtualRowEventArgs>(rowBuilder.RowArgs, 208, 193), ColumnId.MarketPressure, typeof(MarketPressureCell));
                SetRowCell(dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetVirtualGridRow<GridVirtualRowEventArgs>(rowBuilder.RowArgs, 321, 336), ColumnId.LastVolumeDirection, typeof(LastVolumeDirectionCell));
            }
            // Runs after all cell types are set, so values land in the final cells. Columns whose
            // cell is not a GridCell are skipped.
            foreach (GridColumn column in gridHost.MainGrid.PrimaryGrid.Columns)
            {
                object value = GetColumnValue(item, column);
                GridCell cell = rowBuilder.RowArgs.GridRow[column] as GridCell;
                if ((cell is GridCell))
                {
                    cell.Value = value;
                }
            }
            // Called last, once the MicroChart cell and its value exist.
            ConfigureMicroChart(rowBuilder.RowArgs.GridRow);
        }

        /// <summary>
        /// Fills in one cell's value on demand. It walks from the cell to its row and then to the
        /// WatchlistItem in the row's Tag. It leaves args.Value unset if any link is null or the
        /// Tag holds no WatchlistItem.
        /// </summary>
        private void HandleGetCellValue(object sender, GridGetCellValueEventArgs args)
        {
            if ((args) is null)
            {
                return;
            }
            if ((SettingsForm.GetGridCell<GridCellEventArgs>(args, 'Ǜ', 'ǰ')) is null)
            {
                return;
            }
            if ((ChartSelectionForm.GetCellRow<GridCell>(SettingsForm.GetGridCell<GridCellEventArgs>(args, '͈', 'ͣ'), 511, 503)) is null)
            {
                return;
            }
            object item = ((GridElement)ChartSelectionForm.GetCellRow<GridCell>(SettingsForm.GetGridCell<GridCellEventArgs>(args, 'F', 'm'), 614, 622)).Tag as WatchlistItem;
            if (!(item is WatchlistItem))
            {
                return;
            }
            args.Value = GetColumnValue(item as WatchlistItem, (args as GridCellEventArgs).GridCell.GridColumn);
        }
    }
}
