/*
 * Event handlers for the chart's asset settings grid: one loads a saved multi-asset selection from
 * a file the user picks, and three others overwrite one column in every row of the primary grid
 * panel. The loader collects the data feed names that each asset's data and orders symbols resolve
 * to. It calls LoadSelection only when DataManager reports those feeds connected, and otherwise
 * shows an error listing the required and connected feeds. Each bulk edit runs its loop between a
 * BeginDataUpdate on the primary grid panel and EndDataUpdate on the primary grid, so the rows
 * change as one batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;

namespace App.Charting
{
    internal sealed partial class ChartSourceAssetsSettingsPanel : IChartSourceAssetsSettingsControl
    {
        private void ValidateAndLoadSelection(object sender, EventArgs e)
        {
            // Builds the folder that is passed to the open dialog as its starting location; the
            // next call receives the same path before the dialog opens.
            string folder = DataFeed.ChartSources.FrmChartOrderQuantity.CombinePath<string, string>(
                FrmCancelOrderConfirmation.GetText(798, 769),
                DataFeed.ChartSources.FrmChartOrderQuantity.GetText(377482127, 17, 0, 'é'),
                'Y',
                51);
            FrmGenericEditOrder.EnsureDirectory<string>(folder, 995, 986);
            string fileName = OpenInterestDistribution.ChartDataItem.ShowOpenFileDialog<string, string, string>(
                IChartSourceAssetsSettingsControl.GetText(1533701776, 4, 'g'),
                folder,
                OpenInterestOptionPain.GetText(7, 1488752753, 4, typeof(DataFeed.OrderRequest.TextSource)),
                'ʛ',
                728);
            // A cancelled dialog or an empty path ends the handler with nothing changed.
            if (OpenInterestByExpiry.IsNullOrEmpty<string>(fileName, 857, 777))
            {
                return;
            }

            MultipleAssetsChartSelection selection = MultipleAssetsChartSelection.LoadFromFile(fileName);
            // A file that yields no selection, or a selection with no asset map, is ignored
            // without any message.
            if (selection == null || selection.Assets == null)
            {
                return;
            }

            // The set keeps each feed name once, so two assets on one feed, or one asset whose
            // data and orders symbols share a feed, add a single entry.
            HashSet<string> dataFeedNames = new HashSet<string>();
            foreach (KeyValuePair<ChartSourceAssetElement, QuantityAmountSelection> asset in selection.Assets)
            {
                ChartSourceAssetElement element = asset.Key;
                // Entries with a null key are skipped and contribute no feed names.
                if (element == null)
                {
                    continue;
                }

                // A symbol that resolves to no feed adds nothing, so it takes no part in the
                // connection check below.
                if (element.DataSymbol != null)
                {
                    IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(element.DataSymbol);
                    if (dataFeed != null)
                    {
                        dataFeedNames.Add(dataFeed.DataFeedName);
                    }
                }

                if (element.OrdersSymbol != null)
                {
                    IDataFeed ordersFeed = AvailableDataFeeds.GetBySymbolSelection(element.OrdersSymbol);
                    if (ordersFeed != null)
                    {
                        dataFeedNames.Add(ordersFeed.DataFeedName);
                    }
                }
            }

            // If the check fails, nothing is loaded; the error text is built from the collected
            // names, ordered through the normalizer and joined with a separator, followed by the
            // currently connected feeds.
            if (!DataManager.CheckAllDataFeedsConnected(dataFeedNames))
            {
                string requiredFeeds = string.Join(
                    IChartSourceAssetsSettingsControl.GetText(1533701087, 7, '\u0001'),
                    dataFeedNames.OrderBy(InstanceHolder.Instance.Normalize));
                string message = string.Format(
                    DataFeed.Resources.DataFeed.DataFeedsNotConnectedMessage(),
                    requiredFeeds,
                    DataManager.GetConnectedDataFeeds());
                beeDialogs.ShowTaskError(DataFeed.Resources.DataFeed.DataFeedsNotConnectedTitle(), message, true, null);
                return;
            }

            LoadSelection(selection);
        }

        private void ResetGridRows(object sender, EventArgs e)
        {
            // Rows are edited between this begin call and EndDataUpdate at the end of the method;
            // keep the two paired when changing the loop.
            DataFeed.Resources.Forms.Book.BeginDataUpdate<GridPanel>(GetPrimaryGridPanel(gridHost.grid, 954, 907), 984, 935);
            foreach (GridElement element in (CustomCollection<GridElement>)OpenInterestByStrike.ChartDataItem.GetRows<GridContainer>(GetPrimaryGridPanel(gridHost.grid, 805, 788), 'w', 116))
            {
                // Only GridRow elements carry cells; any other element in the row collection is
                // skipped.
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }

                // A row with no cell in the quantity mode column is left unchanged.
                GridCell cell = OpenInterestDistribution.ChartDataItem.GetCell<GridColumn, GridCellCollection>(
                    CtlHistoryParameters.GetCells<GridRow>(row, '̣', '̊'), quantityModeColumn, 495, 441) as GridCell;
                if (cell != null)
                {
                    // Every row that has the cell is set to Amount mode.
                    cell.Value = QuantityAmountMode.Amount;
                }
            }

            gridHost.grid.PrimaryGrid.EndDataUpdate();
        }

        private void ResetGridQuantityModes(object sender, EventArgs e)
        {
            DataFeed.Resources.Forms.Book.BeginDataUpdate<GridPanel>(GetPrimaryGridPanel(gridHost.grid, 184, 137), 251, 132);
            foreach (GridElement element in (CustomCollection<GridElement>)OpenInterestByStrike.ChartDataItem.GetRows<GridContainer>(GetPrimaryGridPanel(gridHost.grid, 182, 135), '²', 177))
            {
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }

                GridCell cell = OpenInterestDistribution.ChartDataItem.GetCell<GridColumn, GridCellCollection>(
                    CtlHistoryParameters.GetCells<GridRow>(row, 'Ά', 'ί'), quantityModeColumn, 50, 100) as GridCell;
                if (cell != null)
                {
                    // Here every row that has the cell is set to FixedQuantity, while
                    // ResetGridRows sets Amount.
                    cell.Value = QuantityAmountMode.FixedQuantity;
                }
            }

            gridHost.grid.PrimaryGrid.EndDataUpdate();
        }

        private void ApplyGridPrice(object sender, EventArgs e)
        {
            // CellValue must pass both checks; an undefined or invalid value returns early and
            // leaves both the grid and CellValue as they were.
            if (OptionChainFilters.IsUndefined(CellValue, 272, 291))
            {
                return;
            }

            if (OrderStatusStringConverter.IsInvalid(CellValue, '1', 12))
            {
                return;
            }

            // The value is copied and CellValue is set to NaN before the loop; for example, a
            // CellValue of 12.5 writes 12.5 into each row's quantity value cell and leaves
            // CellValue as NaN.
            double value = CellValue;
            CellValue = double.NaN;
            DataFeed.Resources.Forms.Book.BeginDataUpdate<GridPanel>(GetPrimaryGridPanel(gridHost.grid, 273, 288), 395, 500);
            foreach (GridElement element in (CustomCollection<GridElement>)OpenInterestByStrike.ChartDataItem.GetRows<GridContainer>(GetPrimaryGridPanel(gridHost.grid, 243, 194), 'Ƀ', 576))
            {
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }

                GridCell cell = OpenInterestDistribution.ChartDataItem.GetCell<GridColumn, GridCellCollection>(
                    CtlHistoryParameters.GetCells<GridRow>(row, 'ʉ', 'ʠ'), quantityValueColumn, 532, 578) as GridCell;
                if (cell != null)
                {
                    cell.Value = value;
                }
            }

            gridHost.grid.PrimaryGrid.EndDataUpdate();
        }
    }
}
