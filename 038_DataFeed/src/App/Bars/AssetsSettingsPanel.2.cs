/*
 * Turns the rows of the asset grid into a chart selection, and adds, formats and colours those
 * rows. Each row keeps its ChartSourceAssetElement in Tag, which BuildSelection and
 * FormatCellValue read back. BuildSelection takes the asset, its quantity-or-amount mode and its
 * value from each row. It then adds the timeframe, bar count and name from the other inputs. The
 * grid's cell events use the same mode cell to choose how the value column is shown and which text
 * colour it gets.
 */
using System;
using System.Drawing;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace App.Bars
{
    internal sealed partial class AssetsSettingsPanel : IChartSourceAssetsSettingsControl
    {
        /// <summary>
        /// Any exception outside the per-row fallbacks is logged and null is returned instead of a
        /// partial selection.
        /// </summary>
        private MultipleAssetsChartSelection BuildSelection()
        {
            try
            {
                MultipleAssetsChartSelection selection = new MultipleAssetsChartSelection();

                foreach (GridElement element in superGrid.PrimaryGrid.Rows)
                {
                    // Rows that are not GridRow, or whose Tag holds no asset, are left out of the
                    // selection.
                    GridRow row = element as GridRow;
                    if (row == null)
                    {
                        continue;
                    }

                    ChartSourceAssetElement asset = row.Tag as ChartSourceAssetElement;
                    if (asset == null)
                    {
                        continue;
                    }

                    QuantityAmountMode mode = QuantityAmountMode.Qty;
                    // If the mode cell cannot be cast to QuantityAmountMode, the row is read as a
                    // quantity.
                    try
                    {
                        mode = (QuantityAmountMode)row.Cells[gridColumn].Value;
                    }
                    catch
                    {
                        mode = QuantityAmountMode.Qty;
                    }

                    // Only one of these is taken from the value cell, so the other keeps its
                    // default: BaseQuantity stays 1 in amount mode and BaseAmount stays 0 in
                    // quantity mode.
                    int baseQuantity = 1;
                    double baseAmount = 0.0;
                    double value = 0.0;
                    // A row whose value will not convert to double, or converts to NaN, is
                    // skipped, not defaulted.
                    try
                    {
                        value = Convert.ToDouble(row.Cells[valueColumn].Value);
                    }
                    catch
                    {
                        continue;
                    }

                    if (double.IsNaN(value))
                    {
                        continue;
                    }

                    if (mode == QuantityAmountMode.Qty)
                    {
                        // Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
                        baseQuantity = (int)Math.Round(value);
                    }
                    else
                    {
                        baseAmount = value;
                    }

                    QuantityAmountSelection quantity = new QuantityAmountSelection
                    {
                        QuantityAmount = mode,
                        BaseQuantity = baseQuantity,
                        BaseAmount = baseAmount
                    };
                    selection.Assets.Add(asset, quantity);
                }

                // The period count comes from countInput. UpdatePeriodicityInputState holds it at
                // 1 for daily, weekly and monthly periods.
                Periodicity timeframe = (Periodicity)ComboItem.GetComboValue(assetSelector.PeriodicityCombo, 3);
                selection.Timeframe = new PeriodicityPair(timeframe, countInput.Value);
                selection.BarsCount = barsCountInput.Value;
                selection.Name = nameTextBox.Text;
                return selection;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return null;
            }
        }

        private void UpdatePeriodicityInputState(object sender, EventArgs e)
        {
            Periodicity periodicity = (Periodicity)ComboItem.GetComboValue(assetSelector.PeriodicityCombo, 3);
            // Intraday-style periods leave the count editable and keep whatever value it already
            // had.
            if (periodicity != Periodicity.Daily && periodicity != Periodicity.Weekly && periodicity != Periodicity.Monthly)
            {
                countInput.Enabled = true;
                return;
            }

            countInput.Value = 1;
            countInput.Enabled = false;
        }

        private void AddAssetRow(ChartSourceAssetElement asset)
        {
            if (asset == null || asset.DataSymbol == null)
            {
                return;
            }

            // Cells are name, data feed, orders symbol, and the orders feed only when it differs
            // from the data feed. Then come the mode and value, which start as quantity 1.
            GridRow row = new GridRow(asset.DataSymbol.Name, asset.DataSymbol.DataFeed, (asset.OrdersSymbol != null) ? asset.OrdersSymbol.Symbol : string.Empty, (asset.OrdersSymbol != null && asset.OrdersSymbol.DataFeed != asset.DataSymbol.DataFeed) ? asset.OrdersSymbol.DataFeed : string.Empty, QuantityAmountMode.Qty, 1);
            // The tag is how BuildSelection and FormatCellValue get back from a row to its asset.
            row.Tag = asset;
            superGrid.PrimaryGrid.Rows.Add(row);
        }

        private void AddAssetRow(ChartSourceAssetElement asset, QuantityAmountSelection quantity)
        {
            // Without a stored quantity, the row gets the default quantity of 1.
            if (quantity == null)
            {
                AddAssetRow(asset);
                return;
            }

            if (asset == null || asset.DataSymbol == null)
            {
                return;
            }

            // The value cell shows BaseQuantity in quantity mode and BaseAmount otherwise. For
            // example, amount mode with BaseAmount 250.5 shows 250.5.
            GridRow row = new GridRow(asset.DataSymbol.Name, asset.DataSymbol.DataFeed, (asset.OrdersSymbol != null) ? asset.OrdersSymbol.Symbol : string.Empty, (asset.OrdersSymbol != null && asset.OrdersSymbol.DataFeed != asset.DataSymbol.DataFeed) ? asset.OrdersSymbol.DataFeed : string.Empty, quantity.QuantityAmount, (quantity.QuantityAmount == QuantityAmountMode.Qty) ? quantity.BaseQuantity : quantity.BaseAmount);
            row.Tag = asset;
            superGrid.PrimaryGrid.Rows.Add(row);
        }

        private void FormatCellValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
            {
                return;
            }

            // Only the value column is reformatted; all other cells keep the grid's default text.
            if (e.GridCell.GridColumn != valueColumn)
            {
                return;
            }

            double value = Convert.ToDouble(e.GridCell.Value);
            if (double.IsNaN(value))
            {
                return;
            }

            QuantityAmountMode mode = QuantityAmountMode.Qty;
            try
            {
                mode = (QuantityAmountMode)e.GridCell.GridRow[gridColumn].Value;
            }
            catch
            {
                mode = QuantityAmountMode.Qty;
            }

            if (mode == QuantityAmountMode.Qty)
            {
                // Quantities use the format string returned by this call. Amounts are formatted
                // further down.
                e.FormattedValue = value.ToString(OrderBookForm.DecodeText(1059254266, 26, 3L, 7));
                return;
            }

            ChartSourceAssetElement asset = e.GridCell.GridRow.Tag as ChartSourceAssetElement;
            if (asset == null)
            {
                return;
            }

            // The currency follows the orders symbol when there is one, and falls back to the data
            // symbol otherwise.
            SymbolSelection symbol = (asset.OrdersSymbol ?? asset.DataSymbol) as SymbolSelection;
            if (symbol == null)
            {
                return;
            }

            string currencySymbol;
            // If no symbol is known for the currency code, the grid's default text is kept.
            if (Currencies.TryGetCurrencySymbol(symbol.CurrencyCode, out currencySymbol))
            {
                e.FormattedValue = value.ToCurrencyString(currencySymbol);
            }
        }

        private void StyleCell(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.Style == null)
            {
                return;
            }

            if (e.GridCell.GridColumn != valueColumn)
            {
                return;
            }

            StyleType styleType = e.StyleType;
            // Selected states, and every style type from ReadOnlySelected onward in the enum, keep
            // their normal colour. This relies on the enum's declared order.
            if (styleType == StyleType.Selected || styleType == StyleType.SelectedMouseOver || styleType >= StyleType.ReadOnlySelected)
            {
                return;
            }

            double value = Convert.ToDouble(e.GridCell.Value);
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return;
            }

            var parameters = StyleManager.MetroColorGeneratorParameters;
            int luminance = parameters.CanvasColor.Luminance();
            // When the canvas luminance is above 127, Green and Red are used. Otherwise PaleGreen
            // and Coral are used.
            Color positiveColor = (luminance > 127) ? Color.Green : Color.PaleGreen;
            Color negativeColor = (luminance > 127) ? Color.Red : Color.Coral;

            // Only values greater than double.Epsilon get the positive colour. For example, 5 is
            // green, while 0 and -3 both get the negative colour.
            e.Style.TextColor = (value > double.Epsilon) ? positiveColor : negativeColor;
        }
    }
}
