/*
 * Builds and reads a grid of chart assets, one row per asset, each with a quantity-or-amount mode
 * and a base value, plus timeframe, bar-count and name inputs. Each row's Tag holds its
 * ChartSourceAssetElement; GetChartSelection reads those tags and the mode and base-value cells
 * back into a MultipleAssetsChartSelection. The grid formatting and style handlers read the same
 * two cells to show the base value as a plain number or as currency, and color it by sign.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DataFeed;
using DataFeed.Resources.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
namespace AssetChartSettings
{
    internal sealed partial class ChartAssetsSettingsControl : IChartSourceAssetsSettingsControl
    {
        /// <summary>
        /// Rows whose Tag is not an asset element or whose base value cannot be read as a number
        /// are left out, not reported. Any other exception is logged and null is returned, so
        /// callers must handle a null selection.
        /// </summary>
        private MultipleAssetsChartSelection GetChartSelection()
        {
            MultipleAssetsChartSelection selection;
            try
            {
                selection = new MultipleAssetsChartSelection();
                foreach (var row in superGrid.PrimaryGrid.Rows.Cast<GridRow>())
                {
                    if (row == null)
                    {
                        continue;
                    }
                    var table = row.Tag as ChartSourceAssetElement;
                    if (table == null)
                    {
                        continue;
                    }
                    // An unreadable mode cell falls back to Quantity, so the row is still kept.
                    var quantityAmount = default(QuantityAmountMode);
                    try
                    {
                        quantityAmount = (QuantityAmountMode)row.Cells[quantityAmountColumn].Value;
                    }
                    catch
                    {
                        quantityAmount = QuantityAmountMode.Quantity;
                    }
                    // Only the field matching the mode is filled; the other keeps its default
                    // (quantity 1 or amount 0).
                    var baseQuantity = 1;
                    var baseAmount = default(double);
                    var baseValue = default(double);
                    try
                    {
                        baseValue = Convert.ToDouble(row.Cells[baseValueColumn].Value);
                    }
                    catch
                    {
                        continue;
                    }
                    if (double.IsNaN(baseValue))
                    {
                        continue;
                    }
                    // Quantity rounds to an integer with Math.Round's default to-even rule, for
                    // example 2.6 gives 3 and 2.5 gives 2.
                    if (quantityAmount == QuantityAmountMode.Quantity)
                    {
                        baseQuantity = (int)Math.Round(baseValue);
                    }
                    else
                    {
                        baseAmount = baseValue;
                    }
                    var parameters = new QuantityAmountSelection {QuantityAmount = quantityAmount, BaseQuantity = baseQuantity, BaseAmount = baseAmount};

                    selection.Assets.Add(table, parameters);
                }
                // The timeframe comes from the combo and the count of periods from numDataPoints,
                // so it depends on TimeframeChanged having set that count.
                var period = (Periodicity)ComboItem.GetComboValue(cbxTimeframe, 3);
                selection.Timeframe = new PeriodicityPair(period, numDataPoints.Value);
                selection.BarsCount = contextMenus.BarsLimitInput.Value;
                selection.Name = txtSaveAs.Text;
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Main.Error(exception);
                selection = null;
            }
            return selection;
        }
        /// <summary>
        /// For minute, tick and hour timeframes the period count is fixed at 1 and locked. Any
        /// other timeframe unlocks the input but keeps its current value.
        /// </summary>
        private void TimeframeChanged(object sender, EventArgs e)
        {
            var timeframe = (Periodicity)ComboItem.GetComboValue(cbxTimeframe, 3);
            switch (timeframe)
            {
                case Periodicity.Min:
                case Periodicity.Tick:
                case Periodicity.Hour:
                    numDataPoints.Value = 1;
                    numDataPoints.Enabled = false;
                    break;
                default:
                    numDataPoints.Enabled = true;
                    break;
            }
        }
        /// <summary>
        /// Adds a row with defaults of Quantity mode and base value 1. Assets or data symbols that
        /// are null are ignored.
        /// </summary>
        private void AddAsset(ChartSourceAssetElement asset)
        {
            if (asset == default || asset.DataSymbol == default)
            {
                return;
            }
            // Cell order must match the grid's column order. The orders feed is shown only when it
            // differs from the data feed, and is otherwise left blank.
            var row = new GridRow(new Object[]{asset.DataSymbol.Name,
                                                asset.DataSymbol.DataFeed,
                                                asset.OrdersSymbol != default ? asset.OrdersSymbol.Symbol : string.Empty,
                                                asset.OrdersSymbol != default && asset.OrdersSymbol.DataFeed != asset.DataSymbol.DataFeed ? asset.OrdersSymbol.DataFeed : string.Empty,
                                                QuantityAmountMode.Quantity,
                                                1});
            row.Tag = asset;
            superGrid.PrimaryGrid.Rows.Add(row);
        }
        /// <summary>
        /// With no saved selection this falls back to the default row; otherwise it restores the
        /// mode and whichever base field that mode uses.
        /// </summary>
        private void AddAsset(ChartSourceAssetElement asset, QuantityAmountSelection selection)
        {
            if (selection == default)
            {
                AddAsset(asset);
                return;
            }
            if (asset == default || asset.DataSymbol == default)
            {
                return;
            }
            var row = new GridRow(new Object[]{
                asset.DataSymbol.Name,
                asset.DataSymbol.DataFeed,
                asset.OrdersSymbol != default ? asset.OrdersSymbol.Symbol : string.Empty,
                asset.OrdersSymbol != default && asset.OrdersSymbol.DataFeed != asset.DataSymbol.DataFeed ? asset.OrdersSymbol.DataFeed : string.Empty,
                selection.QuantityAmount,
                selection.QuantityAmount == QuantityAmountMode.Quantity ? selection.BaseQuantity : selection.BaseAmount});
            row.Tag = asset;
            superGrid.PrimaryGrid.Rows.Add(row);
        }
        /// <summary>
        /// Replaces only the base-value cell's display text. Quantity uses a fixed numeric format,
        /// while an amount is shown as currency. If the row has no asset or no known currency
        /// symbol, the default text is kept.
        /// </summary>
        private void SuperGrid_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == default || e.GridCell == default || e.GridCell.GridRow == default || e.GridCell.GridColumn == default)
            {
                return;
            }
            if (e.GridCell.GridColumn != baseValueColumn)
            {
                return;
            }
            var baseValue = Convert.ToDouble(e.GridCell.Value);
            if (double.IsNaN(baseValue))
            {
                return;
            }
            var quantityAmount = default(QuantityAmountMode);
            try
            {
                quantityAmount = (QuantityAmountMode)e.GridCell.GridRow[quantityAmountColumn].Value;
            }
            catch
            {
                quantityAmount = QuantityAmountMode.Quantity;
            }
            if (quantityAmount == QuantityAmountMode.Quantity)
            {
                e.FormattedValue = baseValue.ToString("ᵅϹ");
                return;
            }
            var table = e.GridCell.GridRow.Tag as ChartSourceAssetElement;
            if (!(table != default))
            {
                return;
            }
            // The orders symbol's currency takes priority, and the data symbol is used only when
            // there is no orders symbol.
            var symbol = table.OrdersSymbol ?? table.DataSymbol;
            string currencySymbol;
            if (symbol == default || !Currencies.TryGetCurrencySymbol(symbol.CurrencyCode, out currencySymbol))
            {
                return;
            }
            e.FormattedValue = baseValue.ToCurrencyString(currencySymbol);
        }
        /// <summary>
        /// Colors the base-value text by sign, but leaves selected states, and any style type from
        /// ReadOnlySelected onward in enum order, unchanged. NaN and infinite values keep the
        /// default color.
        /// </summary>
        private void SuperGrid_GetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == default || e.GridCell == default || e.GridCell.GridRow == default || e.GridCell.GridColumn == default || e.Style == default)
            {
                return;
            }
            if (e.GridCell.GridColumn != baseValueColumn)
            {
                return;
            }
            if (e.StyleType == StyleType.Selected || e.StyleType == StyleType.SelectedMouseOver || e.StyleType >= StyleType.ReadOnlySelected)
            {
                return;
            }
            var baseAmount = Convert.ToDouble(e.GridCell.Value);
            if (double.IsNaN(baseAmount) || double.IsInfinity(baseAmount))
            {
                return;
            }
            // On a light canvas (luminance above 127) the stronger Green and Red are used, and on
            // a dark canvas the paler PaleGreen and Coral.
            var luminance = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance();
            var color = luminance > 127 ? Color.Green : Color.PaleGreen;
            var negativeColor = luminance > 127 ? Color.Red : Color.Coral;
            // Only values above double.Epsilon count as positive; every other value gets the
            // second color.
            e.Style.TextColor = baseAmount > double.Epsilon ? color : negativeColor;
        }
    }
}
