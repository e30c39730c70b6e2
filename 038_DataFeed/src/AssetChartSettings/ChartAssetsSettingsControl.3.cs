/*
 * Handles the chart assets settings control's events. One handler loads a saved multi-asset
 * selection from a file, and applies it only when every data feed it refers to is connected. The
 * other three handlers rewrite one column across the primary grid's rows. The load handler
 * resolves the data and order symbol of each asset key to feed names, then either reports the
 * feeds to connect or passes the selection to ChangeSectorDataToAnotherProfile. The grid handlers
 * set the quantity mode to Percents or Amount, or copy the pendingValue field into the value
 * column, each inside one BeginDataUpdate/EndDataUpdate pair.
 */
using calneVo;
using beeUI;
using DataFeed;
using DataFeed.Properties;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AssetChartSettings
{
    internal sealed partial class ChartAssetsSettingsControl : IChartSourceAssetsSettingsControl
    {
        private void OnLoadSelectionClick(object sender, EventArgs e)
        {
            OpenFileDialog ofd = DataFeedUtils.GetLoadMultipleAssetProfileDialog();

            // Cancelling the dialog, loading an object of another type, or loading a selection
            // with null Assets each ends the handler without a message.
            if (ofd.ShowDialog() != DialogResult.OK)
                return;

            object o_selection = MultipleAssetsChartSelection.LoadFromFile(ofd.FileName);

            if (!(o_selection is MultipleAssetsChartSelection))
                return;

            MultipleAssetsChartSelection a = (MultipleAssetsChartSelection)o_selection;

            if (a.Assets == null)
                return;

            // A set, so a feed used by several assets, or by both symbols of one asset, is counted
            // and listed once.
            HashSet<string> datafeedsSet = new HashSet<string>();

            foreach (KeyValuePair<ChartSourceAssetElement, QuantityAmountSelection> item in a.Assets)
            {
                object key = item.Key;

                if (key == null)
                    continue;

                if (((ChartSourceAssetElement)key).DataSymbol != null)
                {
                    // A symbol that resolves to no IDataFeed adds nothing here, so it does not
                    // block the load.
                    object o_df = AvailableDataFeeds.GetBySymbolSelection(((ChartSourceAssetElement)key).DataSymbol);

                    if (o_df is IDataFeed)
                        datafeedsSet.Add(((IDataFeed)o_df).DataFeedName);
                }

                if (((ChartSourceAssetElement)key).OrdersSymbol != null)
                {
                    object o_df = AvailableDataFeeds.GetBySymbolSelection(((ChartSourceAssetElement)key).OrdersSymbol);

                    if (o_df is IDataFeed)
                        datafeedsSet.Add(((IDataFeed)o_df).DataFeedName);
                }
            }

            if (!DataManager.CheckAllDataFeedsConnected(datafeedsSet))
            {
                // Names are sorted so the message order is stable, e.g. feeds "B" and "A" are
                // listed as "A" then "B", joined by Strings.Comma.
                string datafeeds_to_connect = string.Join(Strings.Comma, datafeedsSet.OrderBy(p => p));

                string msg = string.Format(DataFeed.Resources.DataFeed.YouNeedToConnectToOtherSystemsFeedsBeforeCopyingLayout__0__YouAreAlreadyConnectedTo__1__, datafeeds_to_connect, DataManager.GetConnectedDataFeeds());

                beeDialogs.ShowTaskError(DataFeed.Resources.DataFeed.ProfileLoadingFailed, msg, true, null);

                return;
            }

            ChangeSectorDataToAnotherProfile(a);
        }

        private void ApplyQuantityAmountMode(object sender, EventArgs e)
        {
            superGrid.PrimaryGrid.BeginDataUpdate();

            foreach (GridElement element in superGrid.PrimaryGrid.Rows)
            {
                // Only GridRow elements carry cells, so any other element in Rows is skipped, and
                // a row with no cell in quantityModeColumn is left unchanged.
                if (!(element is GridRow))
                    continue;

                GridCell column = ((GridRow)element).Cells[quantityModeColumn];

                if (column != null)
                    column.Value = QuantityAmountMode.Percents;
            }

            superGrid.PrimaryGrid.EndDataUpdate();
        }

        private void ResetQuantityAmountMode(object sender, EventArgs e)
        {
            superGrid.PrimaryGrid.BeginDataUpdate();

            foreach (GridElement element in superGrid.PrimaryGrid.Rows)
            {
                if (!(element is GridRow))
                    continue;

                GridCell column = ((GridRow)element).Cells[quantityModeColumn];

                // Same loop as ApplyQuantityAmountMode, but it writes Amount instead of Percents.
                if (column != null)
                    column.Value = QuantityAmountMode.Amount;
            }

            superGrid.PrimaryGrid.EndDataUpdate();
        }

        private void ApplyCellValues(object sender, EventArgs e)
        {
            // NaN in pendingValue means nothing is pending, so the grid is not touched.
            if (double.IsNaN(pendingValue))
                return;

            double value = pendingValue;

            // The field is cleared before the grid is written, so a pending value is applied once.
            // For example, pendingValue 5 fills each value cell with 5 and leaves NaN, and a
            // second call returns at the check above.
            pendingValue = double.NaN;

            superGrid.PrimaryGrid.BeginDataUpdate();

            foreach (GridElement element in superGrid.PrimaryGrid.Rows)
            {
                if (!(element is GridRow))
                    continue;

                GridCell column = ((GridRow)element).Cells[valueColumn];

                if (column != null)
                    column.Value = value;
            }

            superGrid.PrimaryGrid.EndDataUpdate();
        }
    }
}
