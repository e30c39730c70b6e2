/*
 * Event handlers for the chart asset settings panel. One loads a saved multi-asset selection from
 * a chosen file, gathers the data feeds its assets need and applies it only when all of them are
 * connected, otherwise showing an error. Two others write a quantity/amount mode into the
 * columnStatus cell of each row, and the last copies the stored amount into each row's amount
 * cell. Every grid edit is wrapped in BeginDataUpdate/EndDataUpdate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Charting
{
    internal sealed partial class ChartSourceAssetsSettingsPanel : IChartSourceAssetsSettingsControl
    {
        private void OnValidateConnectionsClick(object a, EventArgs b)
        {
            // The folder combines the documents folder with a resolved subfolder name and is then
            // passed both to CreateDirectoryInfo and to the dialog call.
            string folder = ExchangeSessionsCollection.CombinePaths<string, string>(BookSettingsControl.GetDocumentsFolder(406, 'Ɠ'), ChartPriceEditor.ResolveAssemblyString(2, null, null, 1947107435), 265, 359) as string;
            AssetChartSelectionForm.CreateDirectoryInfo<string>(folder, '˥', 'ʂ');
            string path = DataFeed.Resources.CtlBaseBook.ReplaceOrOpenDialog<string, string, string>(OrderSideStringConverter.LookupString(7, 1357625512, 6, typeof(DataFeedOrderType)), folder, SingleAssetChartSource.DecodeString(1, 495257769, null), 321, 'Ę') as string;
            // An empty or null path ends the handler with nothing loaded or changed.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            // The as cast gives null if the loaded object is not a MultipleAssetsChartSelection,
            // which the next check then rejects.
            MultipleAssetsChartSelection val = MultipleAssetsChartSelection.LoadFromFile(path) as MultipleAssetsChartSelection;
            if (val == null || val.Assets == null)
            {
                return;
            }

            // A set, so two assets on the same feed add its name only once to the connection check
            // and the error text.
            HashSet<string> val2 = new HashSet<string>();
            foreach (KeyValuePair<ChartSourceAssetElement, QuantityAmountSelection> asset in val.Assets)
            {
                ChartSourceAssetElement key = asset.Key;
                if (key == null)
                {
                    continue;
                }

                if (key.DataSymbol != null)
                {
                    // Symbols with no matching feed add no name and are not checked for
                    // connection.
                    if (AvailableDataFeeds.GetBySymbolSelection(key.DataSymbol) is IDataFeed val3)
                    {
                        val2.Add(val3.DataFeedName);
                    }
                }

                if (key.OrdersSymbol != null)
                {
                    IDataFeed bySymbolSelection = AvailableDataFeeds.GetBySymbolSelection(key.OrdersSymbol);
                    // This continue only skips adding the orders feed, since nothing follows it in
                    // the loop body.
                    if (!(bySymbolSelection is IDataFeed ot))
                    {
                        continue;
                    }

                    val2.Add(ot.DataFeedName);
                }
            }

            if (!DataManager.CheckAllDataFeedsConnected(val2))
            {
                // Names are sorted before joining so the error lists feeds in a fixed order.
                string text = string.Join(ChartPriceEditor.ResolveResourceString(10, 989108710, 4), val2.OrderBy((string x) => x).ToArray());
                beeDialogs.ShowTaskError(DataFeed.Resources.DataFeed.LocalizedText073(), string.Format(DataFeed.Resources.DataFeed.LocalizedText072(), text, DataManager.GetConnectedDataFeeds()), true);
                return;
            }

            // Reached only when every collected feed is reported connected; an asset set with no
            // resolvable feeds gives an empty set here.
            ApplySelection(val);
        }

        private void SetQuantityModeOnRows(object a, EventArgs b)
        {
            ((SuperGridControl)this.assetGrid).PrimaryGrid.BeginDataUpdate();
            foreach (GridRow item in ((SuperGridControl)this.assetGrid).PrimaryGrid.Rows)
            {
                // Null rows and rows whose columnStatus cell is not found are left unchanged.
                if (item == null || !(DataFeedUtils.GetGridCell<GridCellCollection, GridColumn>(OrderEntryPanel.GetRowCells<GridRow>(item, 422, 'ǅ'), columnStatus, 153, '¨') is GridCell gridCell))
                {
                    continue;
                }

                gridCell.Value = QuantityAmountMode.FixedQuantity;
            }

            ((SuperGridControl)this.assetGrid).PrimaryGrid.EndDataUpdate();
        }

        private void SetAmountModeOnRows(object a, EventArgs b)
        {
            ((SuperGridControl)this.assetGrid).PrimaryGrid.BeginDataUpdate();
            foreach (GridRow item in ((SuperGridControl)this.assetGrid).PrimaryGrid.Rows)
            {
                if (item == null || !(DataFeedUtils.GetGridCell<GridCellCollection, GridColumn>(OrderEntryPanel.GetRowCells<GridRow>(item, 796, 'Ϳ'), columnStatus, 889, '͈') is GridCell gridCell))
                {
                    continue;
                }

                gridCell.Value = QuantityAmountMode.Amount;
            }

            ((SuperGridControl)this.assetGrid).PrimaryGrid.EndDataUpdate();
        }

        private void UpdateSplitAmountCells(object a, EventArgs b)
        {
            // Runs only when this.amount passes both the invalid and infinite checks.
            if (!FrmSelectDatafeedMultiple.IsInvalidValue(this.amount, '͘', 879) && !DataFeed.Properties.Resources.IsInfiniteValue(this.amount, '̛', 'ͭ'))
            {
                double num = this.amount;
                // The amount is cleared to NaN before the loop, so a second call finds NaN rather
                // than the old value.
                this.amount = double.NaN;
                ((SuperGridControl)this.assetGrid).PrimaryGrid.BeginDataUpdate();
                foreach (GridElement element in ((SuperGridControl)this.assetGrid).PrimaryGrid.Rows)
                {
                    // Elements that are not GridRow, or lack an amount cell, are skipped.
                    if (!(element is GridRow item) || !(DataFeedUtils.GetGridCell<GridCellCollection, GridColumn>(OrderEntryPanel.GetRowCells<GridRow>(item, 904, 'ϫ'), amountColumn, 109, '\\') is GridCell gridCell))
                    {
                        continue;
                    }

                    // Each row gets the whole value: with an amount of 500 and three rows, every
                    // amount cell becomes 500.
                    gridCell.Value = num;
                }

                ((SuperGridControl)this.assetGrid).PrimaryGrid.EndDataUpdate();
            }
        }
    }
}
